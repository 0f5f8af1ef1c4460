/*
 * Handles a career whose interview is in progress. A click opens an HR or a technical speed-up
 * popup that shows the speed-up price, chosen by CareerConstants.currentSelectedInterviewer.
 * SpeedUpProcess pays that price in coins, adds it to coins spent, logs analytics, turns the
 * waiting timer off and loads EndScene. With too few coins it broadcasts OUT_OF_VALUES for credits
 * instead. Only the technical branch also unlocks an achievement. CancelSpeedUpPopup closes the
 * popup that matches the interviewer string.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class InProgressScript : CareerStatusParent
{
    public GameObject speedUpHRPopup, speedUpTechnicalPopup;

    public Text speedUpHRText, speedUpTechnicalText;

    public override void statusClicked(int option)
    {
        careerOption = option;
        SpeedUpResultFunction();

    }

    void SpeedUpResultFunction()
    {

        GameConstants.currentInterviewNumber = careerOption;

        // Any value other than exactly "HR" is treated as technical.
        if (CareerConstants.currentSelectedInterviewer == "HR")
        {
            speedUpHRPopup.SetActive(true);
            speedUpHRText.text = DynamicHelper.getSpeedUpPrice().ToString();
            MiscGAHelper.inprogress("hr", DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber);
        }
        else
        {
            speedUpTechnicalPopup.SetActive(true);
            speedUpTechnicalText.text = DynamicHelper.getSpeedUpPrice().ToString();
            MiscGAHelper.inprogress("technical", DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber);
        }


    }


    public void SpeedUpProcess(string interviewer)
    {
        // Cleared before the coin check, so it resets whether or not the purchase succeeds.
        MiscGAHelper.isInProgressTriggered = false;
        if (interviewer == "HR")
        {
            // For example, with 50 coins and a price of 40, 10 coins remain and coinsSpent grows
            // by 40. With 30 coins, nothing is deducted.
            if (StoreConstants.totalCoins >= DynamicHelper.getSpeedUpPrice())
            {
                GameConstants.currentInterviewNumber = careerOption;
                StoreConstants.totalCoins -= DynamicHelper.getSpeedUpPrice();
                StoreConstants.coinsSpent += DynamicHelper.getSpeedUpPrice();
                MiscGAHelper.speedup("hr", DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber, DynamicHelper.getSpeedUpPrice());
                MiscGAHelper.spend_virtual_currency("speedup", "credits", DynamicHelper.getSpeedUpPrice(), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber));
                CareerConstants.isWaitingTimerOn = false;
                SceneManager.LoadScene("EndScene");
            }
            else
            {
                Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "credits");
            }
        }
        else
        {
            if (StoreConstants.totalCoins >= DynamicHelper.getSpeedUpPrice())
            {

                GameConstants.currentInterviewNumber = careerOption;
                StoreConstants.totalCoins -= DynamicHelper.getSpeedUpPrice();
                StoreConstants.coinsSpent += DynamicHelper.getSpeedUpPrice();
                MiscGAHelper.speedup("technical", DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber, DynamicHelper.getSpeedUpPrice());
                MiscGAHelper.spend_virtual_currency("speedup", "credits", DynamicHelper.getSpeedUpPrice(), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber));
                CareerConstants.isWaitingTimerOn = false;


                // Only the technical speed-up unlocks EAGER_BEAVER.
                GameServicesHelper.UnlockAchievements(AchievementConstants.EAGER_BEAVER);

                SceneManager.LoadScene("EndScene");
            }
            else
            {
                Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "credits");
            }
        }
    }


    public void CancelSpeedUpPopup(string interviewer)
    {
        MiscGAHelper.isInProgressTriggered = false;
        // Any string other than "HR" closes the technical popup.
        if (interviewer == "HR")
        {
            speedUpHRPopup.SetActive(false);
        }
        else
        {
            speedUpTechnicalPopup.SetActive(false);
        }
    }


}
