/*
 * Turns back requests into scene changes. A tap broadcasts BACK_BUTTON_TAPPED with a screen name,
 * and BackButtonHandler either unloads the Settings or Store scene or loads the previous full
 * scene. The Escape key is handled in Update and is ignored while a popup or the avatar screen is
 * open.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

/// <summary>
/// Handles back taps and the Escape key in every scene; made once in the Preloader scene.
/// </summary>
public class RALVENIXBackButtonHelper : MonoBehaviour
{
    public static bool isAvatarOn, isPauseOn, ispopupOn, isSettingsOn;

    void Awake()
    {
        // The helper outlives scene loads, so it keeps handling back requests after the Preloader
        // scene is gone.
        DontDestroyOnLoad(gameObject);
    }

    void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.BACK_BUTTON_TAPPED, BackButtonHandler);
        Messenger.MarkAsPermanent(MessengerConstants.BACK_BUTTON_TAPPED);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.BACK_BUTTON_TAPPED, BackButtonHandler);
    }

    public void BackButtonHandler(string s)
    {
        if (s == "Settings")
        {
            isSettingsOn = false;
            SceneManager.UnloadSceneAsync("SettingsScene");
        }
        else if (s == "Store")
        {
            StoreConstants.isStoreLoaded = false;
            SceneManager.UnloadSceneAsync("Store");
        }
        else if (s == "DressSelection")
        {
            SceneManager.LoadScene("CareerSelectionScreen");
        }
        else if (s == "CareerSelection")
        {
            SceneManager.LoadScene("IntroScene");
        }
    }

    void Update()
    {
        if (!Input.GetKeyDown(KeyCode.Escape) || ispopupOn || isAvatarOn)
        {
            return;
        }
        // Settings is checked before Store, so if both are open, Escape closes Settings first.
        if (isSettingsOn)
        {
            BackButtonHandler("Settings");
        }
        else if (StoreConstants.isStoreLoaded)
        {
            BackButtonHandler("Store");
        }
        else if (GameConstants.currentGameState == GameStates.IN_GAME)
        {
            // In game, Escape changes no scene. It only broadcasts whether the pause screen is on.
            Messenger.Broadcast<string>(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY, isPauseOn ? "PauseOn" : "PauseOff");
        }
    }
}
