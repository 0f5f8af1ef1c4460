/*
 * Runs the waiting screen between interviews. Start resets the question counter, shows the
 * speed-up price, logs a level-end event and sets the game state. Speeding up spends coins and
 * loads EndScene, or with too few coins broadcasts OUT_OF_VALUES. Other buttons return to career
 * selection or add the store scene on top.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class WaitingScreenUIScript : MonoBehaviour {

    public GameObject loadingScreen;
    public Text speedUpPriceText;
	void Start () {

        // Counts an offline play; loadEndScene takes one off whenever speed-up is tapped while
        // offline, whether or not the purchase succeeds.
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameConstants.offlinePlays++;
        }

        CareerConstants.currentQuestionNumber = 0;
        speedUpPriceText.text = DynamicHelper.getSpeedUpPrice().ToString();

        // Finishing a technical interview clears the HR-result flag; after an HR interview it
        // stays as it was.
        if (CareerConstants.currentSelectedInterviewer == "Technical")
           { CareerConstants.hasSeenHR_Result = false; }

        MiscGAHelper.level_end(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), StoreConstants.totalCoins, StoreConstants.totalInterviews, GameConstants.currentInterviewNumber);   
        GameConstants.currentGameState = GameStates.WAITING_SCREEN;
	}

    public void loadEndScene()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameConstants.offlinePlays--;
        }

        // The price is looked up again on each use, with the same result within this method.
        // Example: 120 coins and a price of 50 leave 70 coins and add 50 to coinsSpent.
        if(StoreConstants.totalCoins >= DynamicHelper.getSpeedUpPrice())
        {
            CareerConstants.isWaitingTimerOn = false;
            StoreConstants.totalCoins -= DynamicHelper.getSpeedUpPrice();
            StoreConstants.coinsSpent += DynamicHelper.getSpeedUpPrice();
            MiscGAHelper.spend_virtual_currency("speedup", "credits", DynamicHelper.getSpeedUpPrice(), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber));
            MiscGAHelper.speedup(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber, DynamicHelper.getSpeedUpPrice());
            GameServicesHelper.UnlockAchievements(AchievementConstants.EAGER_BEAVER);
            SceneManager.LoadScene("EndScene");
        }
        else
        {
            // OutOfValuesScript handles this message by showing the credits popup and setting the
            // store tab to credits.
            Messenger.Broadcast<string>(MessengerConstants.OUT_OF_VALUES, "credits");
        }
    }

    public void loadCareerSelection()
    {
        MiscGAHelper.wait(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber);
        RALVENIXAdHelper.CheckForInterstitial();
        SceneManager.LoadScene("CareerSelectionScreen");
    }


    public void loadStore(string storetype)
    {

        if(storetype == "invites")
        {
            // The tab is set before loading so StoreUIScript's Start opens it; any other storetype
            // keeps the previous tab but still loads the store additively.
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
}
