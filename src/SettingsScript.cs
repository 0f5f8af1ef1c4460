/*
 * Backs the settings scene. Enabling it sets the back-button helper's settings flag, and the back
 * button broadcasts a "Settings" back message. The external links open only when GameConstants
 * reports a network connection and do nothing otherwise.
 */
using UnityEngine;
using Prime31;
using UnityEngine.SceneManagement;

public class SettingsScript : MonoBehaviour
{


    void OnEnable()
    {

        RALVENIXBackButtonHelper.isSettingsOn = true;

    }
    public void backButtonHandler()
    {
        Messenger.Broadcast<string>(MessengerConstants.BACK_BUTTON_TAPPED, "Settings");
    }
    public void ShowAchievements()
    {
        GameServicesHelper.showAchievements();
    }

    public void MoreGames()
    {

        if (GameConstants.isNetConnected())
        {
            Application.OpenURL("http://www.studio.example/?utm_source=game&utm_medium=interview_academy_android&utm_campaign=android_more_games");
        }
    }
    public void PrivacyPolicy()
    {

        if (GameConstants.isNetConnected())
        {
            Application.OpenURL("http://www.studio.example/corporate/privacy-policy-mobile.asp");
        }
    }

    
}
