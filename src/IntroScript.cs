/*
 * Runs the title screen. On start it logs session and connectivity analytics, signs into game
 * services if needed and logs a start event. Each Escape press toggles an exit popup: opening it
 * creates a MoPub exit banner, and closing it hides the banners. The shared flag
 * isExitGamePopupActive tracks whether the popup is up. The popup's buttons either quit the app or
 * close the popup, and StaticExitAd opens an external page when online or shows a no-connection
 * alert otherwise.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class IntroScript : MonoBehaviour {


    public GameObject exitGamePanel;
    // Use this for initialization

    void Start()
    {

        AnalyticsEvents();
        // Authentication is skipped when the sign-in flag is already set.
        if(!GameConstants.isGPGSignedIn)
        {
            GameServicesHelper.authenticate();
        }
        GoogleAnalyticsV4.instance.LogEvent("Start", "Start", "Start", 1);
    }


    // quit button to call quit game menu
    void Update()
    {

        // check if the back button ( Escape button in keyboard also) is pressed
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            // checking if the quit game menu is on or off
            if (exitGamePanel.activeInHierarchy)
            {
                // turn off the exit game menu

                if (DeviceSize.isPhone())
                {
                    // Phone and tablet use separate ad unit ids, chosen by DeviceSize.isPhone on
                    // each call.
                    MoPub.showBanner(AdConstants.BANNER_PHONE_ID, false);
                    MoPub.destroyBanner(AdConstants.EXIT_PHONE_ID);
                }
                else
                {
                    MoPub.showBanner(AdConstants.BANNER_TAB_ID, false);
                    MoPub.destroyBanner(AdConstants.EXIT_TAB_ID);
                }

                // The flag is kept in step with the panel's active state here, in the opening
                // branch and in ExitGameNo.
                GameConstants.isExitGamePopupActive = false;
                exitGamePanel.SetActive(false);

                if (DeviceSize.isPhone())
                {
                    MoPub.showBanner(AdConstants.BANNER_PHONE_ID, false);
                    MoPub.showBanner(AdConstants.EXIT_PHONE_ID, false);
                }
                else
                {
                    MoPub.showBanner(AdConstants.BANNER_TAB_ID, false);
                    MoPub.showBanner(AdConstants.EXIT_TAB_ID, false);
                }
            }
            else
            {

                //Exit Setup

                MoPub.createBanner(DeviceSize.isPhone() ? AdConstants.EXIT_PHONE_ID : AdConstants.EXIT_TAB_ID, MoPubAdPosition.TopCenter);

                GameConstants.isExitGamePopupActive = true;
                exitGamePanel.SetActive(true);
            }
        }
    }

    void AnalyticsEvents()
    {
        AnalyticsHelper.LogFireBaseEvent("session_count", "count", GameConstants.sessionCount);
        // Connectivity is logged as a label and value pair, "on" with 1 or "off" with 0, so both
        // states fall under the one "internet" event.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            AnalyticsHelper.LogFireBaseEvent("internet", "on", 1);
        }
        else
        {
            AnalyticsHelper.LogFireBaseEvent("internet", "off", 0);
        }
    }
    public void loadCareerSelection()
    {
        SceneManager.LoadScene("CareerSelectionScreen");
    }
    public void ExitGameYes()
    {

        Application.Quit();
    }

    public void ExitGameNo()
    {

        exitGamePanel.SetActive(false);
        GameConstants.isExitGamePopupActive = false;
        if (DeviceSize.isPhone())
        {
            MoPub.showBanner(AdConstants.BANNER_PHONE_ID, false);
            MoPub.destroyBanner(AdConstants.EXIT_PHONE_ID);
        }
        else
        {
            MoPub.showBanner(AdConstants.BANNER_TAB_ID, false);
            MoPub.destroyBanner(AdConstants.EXIT_TAB_ID);
        }


    }


    public void StaticExitAd()
    {

        // Any reachability other than NotReachable, whether Wi-Fi or carrier data, counts as
        // online.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {
            Application.OpenURL("https://play.google.com/store/apps/details?id=com.example.highschooldt&hl=en");
        }
        else
        {
            Prime31.EtceteraAndroid.showAlert(TextLocalize.getText("nointernetconnection"), TextLocalize.getText("noconnectedtext"), "OK");
        }
    }
}
