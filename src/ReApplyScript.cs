/*
 * Handles a career the player can re-apply to. A click opens the re-apply popup when
 * CareerConstants.CanReApply is set, and otherwise a wait popup that offers a coin speed-up.
 * ReApplySpeedUp pays the speed-up price, broadcasts CAN_REAPPLY for the current interview and
 * switches to the re-apply popup. ReApply spends one interview invite, sets the career status to 0
 * and loads DressSelectionScreen with "reapply" as the last applied state. Either purchase
 * broadcasts OUT_OF_VALUES when coins or invites run short.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
public class ReApplyScript : CareerStatusParent
{       
    public GameObject reApplySpeedUpPopup;
    public GameObject reApplyPopup;
    public Text reApplySpeedUpText;


    void OnEnable()
    {

        // The price label is refreshed each time the object is enabled.
        reApplySpeedUpText.text = DynamicHelper.getSpeedUpPrice().ToString();
       Debug.Log("REAPPLY"+careerOption+CareerConstants.CanReApply);
    }

    void OnDisable()
    {
        
    }
    public override void statusClicked(int option)
    {
        careerOption = option;
        ReApplyHandler();
    }

    void ReApplyHandler()
    {

        GameConstants.currentInterviewNumber = careerOption;

        Debug.Log("REAPPLY"+careerOption+CareerConstants.CanReApply);
        if (CareerConstants.CanReApply)
        {
            reApplyPopup.SetActive(true);
            reApplySpeedUpText.text = DynamicHelper.getSpeedUpPrice().ToString();
        }
        else
        {
            reApplySpeedUpPopup.SetActive(true);
        }
    }

    public void CancelReApplyWaitPopup()
    {
        reApplySpeedUpPopup.SetActive(false);
    }

    public void CancelReApplyPopup()
    {
        reApplyPopup.SetActive(false);
    }

    public void ReApplySpeedUp()
    {

        if (StoreConstants.totalCoins >= DynamicHelper.getSpeedUpPrice())
        {
            GameConstants.currentInterviewNumber = careerOption;
            StoreConstants.totalCoins -= DynamicHelper.getSpeedUpPrice();
            StoreConstants.coinsSpent += DynamicHelper.getSpeedUpPrice();
            // The wait popup closes and the re-apply popup opens only after this broadcast.
            Messenger.Broadcast(MessengerConstants.CAN_REAPPLY, GameConstants.currentInterviewNumber);
            MiscGAHelper.spend_virtual_currency("rewind","credits", DynamicHelper.getSpeedUpPrice(), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber));
            reApplySpeedUpPopup.SetActive(false);
            reApplyPopup.SetActive(true);

        }
        else
        {
            Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "credits");

        }
    }


    public void ReApply()
    {
        // For example, with one invite left the count drops to 0 and the interview starts. With
        // zero invites, the out-of-values message is sent instead.
        if (StoreConstants.totalInterviews >= 1)
        {
            CareerConstants.setCurrentCareerStatus(careerOption, 0);

            // Cleared so that the next click on this status shows the wait popup again.
            CareerConstants.CanReApply = false;
            StoreConstants.totalInterviews--;
            GameConstants.last_applied_state = "reapply";
            SceneManager.LoadScene("DressSelectionScreen");
        }
        else
        {
            Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "invites");

        }
    }


}
