/*
 * Shows a rate-us panel on days one to three of play, at most once per day, and hides the MoPub ad
 * while the panel is up. The buttons either dismiss the panel or open the store listing when
 * online. The static accessor returns the instance set in Start, so it is null until a
 * RateUsScript has started.
 */
using UnityEngine;
using Prime31;

public class RateUsScript : MonoBehaviour
{
    public GameObject rateUsPanel;
    private static RateUsScript _rateUsScript;
    public static RateUsScript rateUsScript{ 
        get { return _rateUsScript;}
    }
	void Start ()
	{
        _rateUsScript = this;
	}

    public void CheckForRateUsPopup()
    {
       // Within this method each day flag allows one increment, so the count can reach three here.
       if(GameConstants.RateUsPopupCount <= 3)
       {
            // The day number comes from DateMaster and is 1 on the first-run day; day 0 or day 4
            // onward match no case. DateMaster.instance must exist.
            switch ((int)(DateMaster.instance.returnDays()))
            {
                case 1:
                    // Only day 1 also needs at least three counted wins.
                    if (GameConstants.RateUsWinCount >= 3 && GameConstants.PopupShownDay_1 == false)
                    {
                        rateUsPanel.SetActive(true);
                        // Tablets pass the interstitial tab ID and phones the banner ID; false
                        // hides that ad while the panel shows.
                        MoPub.showBanner(!DeviceSize.isPhone()?AdConstants.INTERSTITIAL_TAB_ID:AdConstants.BANNER_PHONE_ID, false);   
                        GameConstants.PopupShownDay_1 = true;
                        GameConstants.RateUsPopupCount++;
                    }
                    break;
                case 2:
                    if (GameConstants.PopupShownDay_2 == false)
                    {
                        rateUsPanel.SetActive(true);
                        MoPub.showBanner(!DeviceSize.isPhone() ? AdConstants.INTERSTITIAL_TAB_ID : AdConstants.BANNER_PHONE_ID, false);
                        GameConstants.PopupShownDay_2 = true;
                        GameConstants.RateUsPopupCount++;
                    }
                    break;
                case 3:
                    if (GameConstants.PopupShownDay_3 == false)
                    {
                        rateUsPanel.SetActive(true);
                        MoPub.showBanner(!DeviceSize.isPhone() ? AdConstants.INTERSTITIAL_TAB_ID : AdConstants.BANNER_PHONE_ID, false);
                        GameConstants.PopupShownDay_3 = true;
                        GameConstants.RateUsPopupCount++;
                    }
                    break;
            }
        }
    }

    public void RateUsLater()
    {
        rateUsPanel.SetActive(false);
        MoPub.showBanner(!DeviceSize.isPhone() ? AdConstants.INTERSTITIAL_TAB_ID : AdConstants.BANNER_PHONE_ID, true);
    }

    public void RateUsNow()
    {
        rateUsPanel.SetActive(false);
        // The panel closes either way; when offline, an alert shows, the ad stays hidden and
        // RateUsDone is left unchanged.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            rateUsPanel.SetActive(false);
            MoPub.showBanner(!DeviceSize.isPhone() ? AdConstants.INTERSTITIAL_TAB_ID : AdConstants.BANNER_PHONE_ID, true);
            GameConstants.RateUsDone = true;
            // The market scheme opens the Android store app's page for the named package.
            Application.OpenURL("market://details?id=com.ralnovan.interviewacademy");
        }
        else
        {
            EtceteraAndroid.showAlert(TextLocalize.getText("nointernetconnection"), TextLocalize.getText("noconnectedtext"), "OK");
        }
    }
}
