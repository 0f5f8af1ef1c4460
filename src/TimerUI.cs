/*
 * Shows the result wait during an interview and sends the player to EndScene when it ends. Start
 * calls getValues, which deletes the Fungus history and rewind save, reads the stored start time
 * under the "WaitForResult" key for the current interview and sets the career status to 1. Update
 * computes the time left each frame in the same way as ChapterTimerUI and writes minutes and
 * seconds to separate labels. When time runs out it clears isWaitingTimerOn and loads EndScene.
 */
using UnityEngine;
using UnityEngine.UI;
using Fungus;

public class TimerUI : MonoBehaviour {

	public Text hour;

	public Text minute;

	public Text sec;

	int mins;

	int secs;

	int hours;

	int storedYear;

	int storedMonth;

	int storedDay;

	int storedHour;

	int storedMinute;

	int storedSeconds;


	// Use this for initialization
	void Start () {
		this.getValues ();
	}

	public void getValues ()
	{
		// Once the rewind save is deleted, RewindFunction finds no data and will not load or
		// charge.
		SaveManager saveManager = FungusManager.Instance.SaveManager;
		saveManager.ClearHistory();
		saveManager.Delete(SaveMenu.instance.saveDataKey);
        Debug.Log("GET VALUES IN TIMER"+GameConstants.currentInterviewNumber+" "+ CareerConstants.currentSelectedInterviewer);
        var saveName = DynamicHelper.getSaveName(GameConstants.currentInterviewNumber) + CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber) +"WaitForResult";
        this.storedYear = PlayerPrefs.GetInt("CurrentYear" + saveName);
        this.storedMonth = PlayerPrefs.GetInt("CurrentMonth" + saveName);
        this.storedDay = PlayerPrefs.GetInt("CurrentDay" + saveName);
        this.storedHour = PlayerPrefs.GetInt("CurrentHour" + saveName);
        this.storedMinute = PlayerPrefs.GetInt("CurrentMinute" + saveName);
        this.storedSeconds = PlayerPrefs.GetInt("CurrentSeconds" + saveName);
        CareerConstants.setCurrentCareerStatus(GameConstants.currentInterviewNumber, 1);
	}
	
	// Update is called once per frame
	void Update () {
		Debug.Log ("TIME IN UI"+this.storedYear+" "+this.storedMonth+" "+this.storedDay
		+" "+this.storedHour+" "+this.storedMinute+" "+this.storedSeconds);
		// The stored values must form a valid date; keys that were never written read as 0, which
		// DateTime rejects.
		var storedDateforTimer = new System.DateTime (this.storedYear, this.storedMonth, this.storedDay, this.storedHour, this.storedMinute, this.storedSeconds);
		System.DateTime currentTime;

		currentTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);


		var diffResult = currentTime.Subtract (storedDateforTimer);

		var left = new System.TimeSpan (0, DynamicConstants.WaitingTimeResultMinutes, DynamicConstants.WaitingTimeResultSeconds) - diffResult;
		this.mins = (int)System.Math.Floor (left.TotalMinutes);
		this.secs = left.Seconds;

		if (this.mins >= 0) {
			// A "00" format has no effect on a string argument, so 4 minutes shows as "4 min", not
			// "04 min".
			this.minute.text = string.Format ("{0:00}", this.mins.ToString () + " min");
		}
		// secs is the seconds part of the time left, from -59 to 59; -1 is shown as "0".
		if (this.secs != 60) {
			if (this.secs != -1) {
				// As above, the padding is ignored, so 7 seconds shows as ": 7".
				this.sec.text = string.Format (": {0:00}", this.secs.ToString ());
			} else {
				this.sec.text = string.Format (": {0:00}", "0");
			}
		} else {
			
			this.sec.text = "00";
		}



		System.TimeSpan diff = System.TimeSpan.FromSeconds (10f);

		diff = diff.Subtract (System.TimeSpan.FromSeconds (1f));

		string temp = string.Format ("{0:D2}h:{1:D2}m:{2:D2}s",
			diff.Hours,
			diff.Minutes,
			diff.Seconds);

        int time = 0;
		// This choice matches ChapterTimerUI: the seconds part decides for a zero-minute wait, and
		// the minutes part decides otherwise.
		if (DynamicConstants.WaitingTimeResultMinutes == 0) {
			if (DynamicConstants.WaitingTimeResultSeconds != 60) {
				time = secs;
			}
				
		} else {
			time = mins;
		}
		if (time < 0) {
			
			Debug.Log ("TIMER OVER");
			CareerConstants.isWaitingTimerOn = false;

            UnityEngine.SceneManagement.SceneManager.LoadScene("EndScene");
		}

	
	}
}
