/*
 * Runs the rewind popup using a Fungus SaveManager snapshot kept under SaveMenu's key.
 * saveForRewind stores the snapshot, and RewindFunction, if the player has enough coins, loads it,
 * takes back the marks for a right answer, charges the price, logs analytics and steps the
 * question number back by one. The popup and tutorial set and clear the back-button pause flag,
 * and quitting deletes the snapshot and the save history.
 */
using UnityEngine;
using Fungus;
using UnityEngine.UI;

public class RewindScript : MonoBehaviour {
    public GameObject rewindPopup;
    public GameObject rewindTutorial;
    public Text rewindPriceText;

	void Awake(){
	}

	/// <summary>
	/// Deleting on quit means a rewind snapshot never carries over into the next session.
	/// </summary>
	void OnApplicationQuit(){
		DeleteSaves ();
	}
	private void DeleteSaves(){
		SaveManager saveManager = FungusManager.Instance.SaveManager;
		saveManager.ClearHistory();
		saveManager.Delete(SaveMenu.instance.saveDataKey);
		Debug.Log ("DELETED EVERYTHING");

	}
	public void showRewindPopup(){
		// The shown price comes from the same getRewindPrice that RewindFunction charges.
		rewindPriceText.text = DynamicHelper.getRewindPrice ().ToString ();
		RALVENIXBackButtonHelper.isPauseOn = true;
		MiscGAHelper.rewind_tap (CareerConstants.getCurrentSelectedInterviewer (GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName (GameConstants.currentInterviewNumber));
        rewindPopup.SetActive(true);
	}
	public void CancelRewind(){		
		RALVENIXBackButtonHelper.isPauseOn = false;
		rewindPopup.SetActive (false);
	}
	public void RewindFunction(){
		Debug.Log ("INSIDE REWIND FUNCTION");
		// When coins fall short, an OUT_OF_VALUES message with "credits" is sent, and the popup
		// and pause flag are left as they are.
		if(StoreConstants.totalCoins>=DynamicHelper.getRewindPrice()){
		
			Debug.Log ("INSIDE REWIND FUNCTION CONDITION");
			SaveManager saveManager = FungusManager.Instance.SaveManager;
			// With no save, nothing is loaded or charged and the question number stays.
			if( saveManager.SaveDataExists( SaveMenu.instance.saveDataKey ) )
			{
			saveManager.Load(SaveMenu.instance.saveDataKey);
			// Marks earned for a right last answer are removed, so answering that question again
			// cannot count it twice.
			if (GameManagerScript.gameManagerScript.isLastSelectedAnswerRight) {
				CareerConstants.totalMarks -= CareerConstants.MARKS_FOR_RIGHT_ANSWER;
			}
			StoreConstants.totalCoins-=DynamicHelper.getRewindPrice();
			// coinsSpent keeps a running total beside the balance that is deducted.
			StoreConstants.coinsSpent +=DynamicHelper.getRewindPrice();
			AnalyticEvents();
			CareerConstants.currentQuestionNumber--;
			}
			rewindPopup.SetActive(false);
			rewindTutorial.SetActive (false);
			RALVENIXBackButtonHelper.isPauseOn = false;
		}else{
			
			Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES,"credits");
			
		}
		
	}
	private void AnalyticEvents(){
		MiscGAHelper.spend_virtual_currency ("rewind", "credits", DynamicHelper.getRewindPrice (), DynamicHelper.getCompanyName (GameConstants.currentInterviewNumber));
		MiscGAHelper.rewind_yes (CareerConstants.getCurrentSelectedInterviewer (GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName (GameConstants.currentInterviewNumber), DynamicHelper.getRewindPrice ());
	}
	public void saveForRewind(){
		SaveManager saveManager = FungusManager.Instance.SaveManager;
		Debug.Log ("SAVE MANAGER"+saveManager.NumSavePoints);
		// With no save points nothing is written, and any earlier snapshot under the key stays.
		if (saveManager.NumSavePoints > 0) {
			saveManager.Save (SaveMenu.instance.saveDataKey);
		}
	}
	public void showTutorial()
	{
		rewindTutorial.SetActive (true);
		RALVENIXBackButtonHelper.isPauseOn = true;
	}
	public void hideTutorial()
	{
		rewindTutorial.SetActive (false);
		RALVENIXBackButtonHelper.isPauseOn = false;
	}
}
