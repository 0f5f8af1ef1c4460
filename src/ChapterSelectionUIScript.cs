/*
 * Drives the career selection screen. On start it marks the game state, opens the avatar picker
 * only if needed, and wipes interview progress and the Fungus save slot so the next interview
 * begins fresh. Button handlers then set shared static choices, such as the interviewer type or
 * the store tab, before they load the interview scene or layer the settings or store scenes on
 * top.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Fungus;
using Prime31;

public class ChapterSelectionUIScript : MonoBehaviour {

	public GameObject avatarSelectionScreen;
    public GameObject featureYourCompanyPopup;
    // Use this for initialization
    void Start () {
        GameConstants.currentGameState = GameStates.CAREER_SELECTION;
        // The avatar picker opens only when no avatar has been chosen yet.
        if (GameConstants.isAvatarSelected)
        {
            avatarSelectionScreen.SetActive(false);
        }
        else
        {
            avatarSelectionScreen.SetActive(true);
        }
        CareerConstants.currentQuestionNumber = 0;
        SaveManager saveManager = FungusManager.Instance.SaveManager;
        saveManager.ClearHistory();

        // The delete runs only when a SaveMenu instance exists, since its key names the slot to
        // remove.
        if (SaveMenu.instance != null)
        {
            Debug.Log("SAVE MENU CLEARED" + SaveMenu.instance.saveDataKey);

            saveManager.Delete(SaveMenu.instance.saveDataKey);
        }
    }

	public void selectedCareer(string careername)
	{
		// Only the exact string "HR" selects the HR interviewer; any other value, including null,
		// falls through to Technical.
		if(careername == "HR")
		{
			CareerConstants.currentSelectedInterviewer = "HR";
		}
		else
		{
			CareerConstants.currentSelectedInterviewer = "Technical";
		}
		loadLevel();
	}
	
	public void loadLevel()
	{
        SceneManager.LoadScene("InterviewScene1");
	}

    public string getCareerName()
    {
        return string.Empty;
    }

    //Avatar Methods
    
    public void showAvatarSelectionScreen()
    {
        RALVENIXBackButtonHelper.isAvatarOn = true;
        avatarSelectionScreen.SetActive(true);
    }

    public void showSettingsScreen()
    {
        AnalyticsHelper.LogFireBaseEvent("settings");
        SceneManager.LoadSceneAsync("SettingsScene", LoadSceneMode.Additive); 
    }

    public void loadStore(string storetype)
    {
        // An unknown store type still opens the store, but CURRENT_STORE_SCREEN keeps its previous
        // value.
        if (storetype == "invites")
        {
            StoreConstants.CURRENT_STORE_SCREEN = "invites";
            MiscGAHelper.open_store("invite_store");

        }
        else if (storetype == "credits")
        {
            StoreConstants.CURRENT_STORE_SCREEN = "credits";
            MiscGAHelper.open_store("credit_store");

        }
        SceneManager.LoadSceneAsync("Store", LoadSceneMode.Additive);

    }
    public void featureYourCompanyHandler()
    {
        featureYourCompanyPopup.SetActive(true);
    }
    public void featureYourCompanyHandlerOkay()
    {
        featureYourCompanyPopup.SetActive(false);
    }
    public void showAchievements()
    {
        GameServicesHelper.showAchievements();
    }
    
    public void BackButtonHandler()
    {
        Messenger.Broadcast<string>(MessengerConstants.BACK_BUTTON_TAPPED,"CareerSelection");
    }
    public void addCoins()
    {
        StoreConstants.totalCoins += 500;
    }
    

}
