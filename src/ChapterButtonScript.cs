/*
 * Sets up one career entry button. Init finds the child buttons and the lock image by name, hides
 * every action button, and then shows the one that matches the career's stored status before it
 * wires the click handlers. Each click broadcasts CAREER_SELECTED with a fixed option code and
 * careerOption. careerOption must be set before Init, because the status lookup reads it at once,
 * while the click closures read it again at click time.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChapterButtonScript : MonoBehaviour 
{

	public int careerOption;
	Button improveButton;
	Button speedUpButton;
	Button reApplyButton;
	Button resultButton;
	Button applyButton;
	Image lockObject;

	void OnEnable () 
	{
	}

	void Start ()
	{
		
	}

	public void Init ()
	{
		assignButtons ();
		DisableButtons ();
		SetCareerStatus ();
		AddButtonListeners ();

	}
	void assignButtons()
	{
		// This call does not include inactive children, so buttons hidden by an earlier Init are
		// not returned again. Their fields keep the references found the first time.
		Button[] ButtonChildren = gameObject.GetComponentsInChildren<Button>();
		foreach (Button button in ButtonChildren) 
		{
			// Names must match exactly. Any button not found before the first Init leaves its
			// field null for DisableButtons and the later steps. When names repeat, the last match
			// wins.
			if (button.name == "ImproveButton") 
			{
				improveButton = button;
			}
			if (button.name == "SpeedUpButton") 
			{
				speedUpButton = button;
			}
			if (button.name == "ReApplyButton") 
			{
				reApplyButton = button;
			}
			if (button.name == "ResultButton") 
			{
				resultButton = button;
			}
			if (button.name == "ApplyButton") 
			{
				applyButton = button;
			}
		}

		// Buttons usually carry Image components too, so this list holds more than the lock. Only
		// an image named "Lock" is kept.
		Image[] ImageChildren = gameObject.GetComponentsInChildren<Image>();
		foreach (Image image in ImageChildren) 
		{
			if (image.name == "Lock") 
			{
				lockObject = image;
			}

		}
	}
	void DisableButtons()
	{
		improveButton.gameObject.SetActive (false);
		speedUpButton.gameObject.SetActive (false);
		reApplyButton.gameObject.SetActive (false);
		resultButton.gameObject.SetActive (false);
		applyButton.gameObject.SetActive (false);
	}
	/// <summary>
	/// Status maps to the visible button: -1 shows Apply with the lock, 0 shows Apply, 1 SpeedUp, 2
	/// ReApply, 3 Result and 4 Improve. Any other value leaves every button hidden and the lock as
	/// it was, because DisableButtons never touches the lock.
	/// </summary>
	void SetCareerStatus()
	{
		if (CareerConstants.getCurrentCareerStatus (careerOption) == -1) 
		{
			applyButton.gameObject.SetActive (true);
			lockObject.gameObject.SetActive (true);
	

		}

		if (CareerConstants.getCurrentCareerStatus (careerOption) == 0) 
		{
			applyButton.gameObject.SetActive (true);
			lockObject.gameObject.SetActive (false);
		}

		if (CareerConstants.getCurrentCareerStatus (careerOption) == 1) 
		{
			speedUpButton.gameObject.SetActive (true);
			lockObject.gameObject.SetActive (false);
		}
		if (CareerConstants.getCurrentCareerStatus (careerOption) == 2) 
		{
			reApplyButton.gameObject.SetActive (true);
			lockObject.gameObject.SetActive (false);
		}
		if (CareerConstants.getCurrentCareerStatus (careerOption) == 3) 
		{
			resultButton.gameObject.SetActive (true);
			lockObject.gameObject.SetActive (false);
		}
		if (CareerConstants.getCurrentCareerStatus (careerOption) == 4) 
		{
			improveButton.gameObject.SetActive (true);
			lockObject.gameObject.SetActive (false);
		}
	}

	/// <summary>
	/// Each call to Init replaces the listeners, so a click fires CAREER_SELECTED once however often
	/// Init runs.
	/// </summary>
	void AddButtonListeners()
	{
		applyButton.onClick.RemoveAllListeners ();
		speedUpButton.onClick.RemoveAllListeners ();
		reApplyButton.onClick.RemoveAllListeners ();
		resultButton.onClick.RemoveAllListeners ();
		improveButton.onClick.RemoveAllListeners ();
		// Each option code matches the status that shows the button, except Apply, which sends 0
		// for both the -1 and 0 statuses. For example, career 5 at status 2 sends (2, 5).
		applyButton.onClick.AddListener (() => {CheckCareerStatus(0,careerOption); });
		speedUpButton.onClick.AddListener (() => {CheckCareerStatus(1,careerOption); });
		reApplyButton.onClick.AddListener (() => {CheckCareerStatus(2,careerOption); });
		resultButton.onClick.AddListener (() => {CheckCareerStatus(3,careerOption); });
		improveButton.onClick.AddListener (() => {CheckCareerStatus(4,careerOption); });
	
	}


	void CheckCareerStatus ( int optionSelected, int careerNo)
	{
		Debug.Log ("bUTTON CLICKED IN CAREER STATUS");
		Messenger.Broadcast<int,int> (MessengerConstants.CAREER_SELECTED, optionSelected, careerNo);
	}


}
