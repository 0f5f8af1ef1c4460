/*
 * Handles the pause menu. It resumes by unloading PauseScene, or leaves for career selection,
 * settings or a restart, clearing the shared pause flag on most paths. While enabled, a
 * back-button message "PauseOn" takes the resume path.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class PauseScript : MonoBehaviour
{

    public PauseScript()
    {
    }

    void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY, PauseHandler);
        Messenger.MarkAsPermanent(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY, PauseHandler);
    }

    public void PauseHandler(string s)
    {
        if (s == "PauseOn")
        {
            resumeGame();
            RALVENIXBackButtonHelper.isPauseOn = false;
        }
    }

    public void resumeGame()
    {
        RALVENIXBackButtonHelper.isPauseOn = false;
        SceneManager.UnloadSceneAsync("PauseScene");
    }

    public void homeButtonHandler()
    {
        
        RALVENIXBackButtonHelper.isPauseOn = false;
        // May show an interstitial before the single-mode load replaces every open scene,
        // PauseScene included.
        RALVENIXAdHelper.CheckForInterstitial();
        SceneManager.LoadScene("CareerSelectionScreen");
    }


    public void SettingsScreenHandler()
    {
        AnalyticsHelper.LogFireBaseEvent("settings");
        // Settings load additively on top, so the pause and game scenes stay loaded and the pause
        // flag stays set.
        SceneManager.LoadSceneAsync("SettingsScene", LoadSceneMode.Additive);
    }

    public void RestartGame()
    {
        RALVENIXBackButtonHelper.isPauseOn = false;
        // A single-mode load of InterviewScene1 discards all open scenes and restarts from that
        // scene.
        SceneManager.LoadScene("InterviewScene1");
    }
}
