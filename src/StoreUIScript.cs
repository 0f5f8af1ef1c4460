/*
 * Sets up the store screen. It marks the store as loaded, hides the phone or tablet ads, opens the
 * tab named in StoreConstants.CURRENT_STORE_SCREEN, and fills ten price and ten quantity labels.
 * Switching tabs first resets both tabs to the inactive look, then highlights one.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class StoreUIScript : MonoBehaviour {


    public GameObject creditsPanel, invitesPanel;
    public Button creditsButton, invitesButton;
    public Sprite[] tabButtonImages;

    Text inviteButtonColor, creditButtonColor;
    public Text[] dynamicPricesText;
    public Text[] dynamicValuesText;

	void Start ()
    {
        

        StoreConstants.isStoreLoaded = true;
        HideBanners();

        // These labels must be found before toggleStoreTabs runs, because DeactivateTabs sets
        // their colours.
        inviteButtonColor = invitesButton.gameObject.GetComponentInChildren<Text>();
        creditButtonColor = creditsButton.gameObject.GetComponentInChildren<Text>();
        toggleStoreTabs(StoreConstants.CURRENT_STORE_SCREEN);
        UpdateValues();
    }

    void HideBanners()
    {
        if(DeviceSize.isPhone())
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

    void UpdateValues()
    {
        int[] coinPacks = { StoreConstants.CoinPack_1, StoreConstants.CoinPack_2, StoreConstants.CoinPack_3, StoreConstants.CoinPack_4, StoreConstants.CoinPack_5 };
        int[] invitePacks = { StoreConstants.InterviewPack_1, StoreConstants.InterviewPack_2, StoreConstants.InterviewPack_3, StoreConstants.InterviewPack_4, StoreConstants.InterviewPack_5 };
        // dynamicPricesText, dynamicValuesText and G2WIAPHelper.DynamicPrices each need at least
        // ten entries, or indexing throws.
        for (int i = 0; i <= 9; i++)
        {
            dynamicPricesText[i].text = G2WIAPHelper.DynamicPrices[i];
            
           // Slots 0–4 are credit packs CoinPack_1..5. Slots 5–9 are invite packs
           // InterviewPack_1..5; for example, slot 7 reads InterviewPack_3, 75 until set.
           if( i < 5)
           {
               // Quantity, a space, then the localized word: a pack of 100 reads "100 " followed
               // by the "credits" text.
               dynamicValuesText[i].text = coinPacks[i].ToString() + " " + TextLocalize.getText("credits");
                Debug.Log("TEXT IN BOX" + dynamicValuesText[i].text + ""+ StoreConstants.CoinPack_1 + TextLocalize.getText("credits"));
           }
            else
           {
               dynamicValuesText[i].text = invitePacks[i - 5].ToString() + " " + TextLocalize.getText("invites");
               Debug.Log("TEXT IN BOX" + dynamicValuesText[i].text );
           }

        }
    }

    public void toggleStoreTabs(string tabname)
    {
        DeactivateTabs();

        // An unknown tab name leaves both tabs inactive and CURRENT_STORE_SCREEN unchanged.
        if(tabname == "credits")
        {
            // tabButtonImages[0] is the active tab sprite and [1] the inactive one; white text
            // marks the active tab and cyan the inactive one.
            creditsButton.image.sprite = tabButtonImages[0];
            StoreConstants.CURRENT_STORE_SCREEN = "credits";
            creditsPanel.SetActive(true);
            creditButtonColor.color = Color.white;

        }
        else if (tabname == "invites")
        {      
            invitesButton.image.sprite = tabButtonImages[0];
            StoreConstants.CURRENT_STORE_SCREEN = "invites";
            invitesPanel.SetActive(true);
            inviteButtonColor.color = Color.white;
        }
    }

    public void DeactivateTabs()
    {
        creditButtonColor.color = Color.cyan;
        inviteButtonColor.color = Color.cyan;
        creditsButton.image.sprite = tabButtonImages[1];
        invitesButton.image.sprite = tabButtonImages[1];
        
        creditsPanel.SetActive(false);
        invitesPanel.SetActive(false);
        
    }

    public void backButtonHandler()
    {
        // Back navigation is broadcast with "Store" as the source; this script does not unload the
        // scene itself.
        Messenger.Broadcast<string>(MessengerConstants.BACK_BUTTON_TAPPED, "Store");
    }
}
