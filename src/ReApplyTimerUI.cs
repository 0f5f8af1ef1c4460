/*
 * Counts down the reapply wait for one chapter button and unlocks reapplying when it ends or when
 * a CAN_REAPPLY message names this button's career. getValues reads the start time that
 * ReApplyResultTimer stored, and Update computes the time left in the same way as the result
 * timers. Both the local expiry and the message go through ResetReapplyTimer, which sets
 * CanReApply, hides the countdown and speed-up objects and re-initialises the parent button.
 */
using UnityEngine;
using UnityEngine.UI;

public class ReApplyTimerUI : MonoBehaviour
{
    public Text hour;

    public Text minute;

    public Text sec;

    public GameObject speedUpObject;

    public GameObject timeImageObject;

    private int mins;

    private int secs;

    private int hours;

    private int storedYear;

    private int storedMonth;

    private int storedDay;

    private int storedHour;

    private int storedMinute;

    private int storedSeconds;

    private bool disabledReapplySpeedUp = false;

	void OnEnable ()
	{
        // The listener is added on each enable and removed in OnDisable, so an enabled instance
        // holds one subscription.
        Messenger.AddListener<int>(MessengerConstants.CAN_REAPPLY, ResetReapplyTimer);
        Messenger.MarkAsPermanent(MessengerConstants.CAN_REAPPLY);

        getValues();
	}
    void OnDisable()
    {
        Messenger.RemoveListener<int>(MessengerConstants.CAN_REAPPLY, ResetReapplyTimer);
    }

	public void getValues ()
	{
        var saveName = DynamicHelper.getSaveName(GetComponentInParent<ChapterButtonScript> ().careerOption) + CareerConstants.getCurrentSelectedInterviewer (GetComponentInParent<ChapterButtonScript> ().careerOption) + "ReApply";

		this.storedYear = PlayerPrefs.GetInt ("CurrentYear" + saveName);
		this.storedMonth = PlayerPrefs.GetInt ("CurrentMonth" + saveName);
		this.storedDay = PlayerPrefs.GetInt ("CurrentDay" + saveName);
		this.storedHour = PlayerPrefs.GetInt ("CurrentHour" + saveName);
		this.storedMinute = PlayerPrefs.GetInt ("CurrentMinute" + saveName);
		this.storedSeconds = PlayerPrefs.GetInt ("CurrentSeconds" + saveName);
	}
    void Update()
    {
        var storedDateforTimer = new System.DateTime(storedYear, storedMonth, storedDay, storedHour, storedMinute, storedSeconds);
        System.DateTime currentTime;

        currentTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);

        var diffResult = currentTime.Subtract (storedDateforTimer);

        this.hours = (DynamicConstants.WaitingTimeReApplyHours) - diffResult.Hours;

        var left = new System.TimeSpan(0, DynamicConstants.WaitingTimeReApplyMinutes, DynamicConstants.WaitingTimeReApplySeconds) - diffResult;

        // Floor makes mins -1 once the wait has passed by even a second, and while mins is
        // negative the label keeps its last text.
        this.mins = (int)System.Math.Floor(left.TotalMinutes);

        this.secs = left.Seconds;

        var temp = System.String.Format ("{0:00}:{1:00}", this.mins, this.secs);

        if (this.mins >= 0) {
            minute.text = temp;
        }

        var diff = System.TimeSpan.FromSeconds(10f);

        diff = diff.Subtract(System.TimeSpan.FromSeconds(1f));

        var timertemp = string.Format("{0:D2}h:{1:D2}m:{2:D2}s", diff.Hours, diff.Minutes, diff.Seconds);

        int time = 0;
        if (DynamicConstants.WaitingTimeReApplyMinutes == 0)
        {
            if (DynamicConstants.WaitingTimeReApplySeconds != 60)
            {
                time = secs;
            }
        }
        else
        {
            time = mins;
        }
        // The flag lets only the first expiry call the reset; nothing shown sets it back to false,
        // so it stays set after the component is disabled and enabled again.
        if (time < 0 && !disabledReapplySpeedUp) {
            Debug.Log("TIMER OVER" + this.mins);
            disabledReapplySpeedUp = true;
            ResetReapplyTimer(GetComponentInParent<ChapterButtonScript>().careerOption);
        }
    }

    /// <summary>
    /// Broadcasts carry a career option, and only the button whose careerOption matches reacts, so
    /// one message does not unlock every chapter.
    /// </summary>
    void ResetReapplyTimer(int option)
    {
        if (option == GetComponentInParent<ChapterButtonScript>().careerOption)
        {
            CareerConstants.CanReApply = true;
            speedUpObject.SetActive(false);
            minute.gameObject.SetActive(false);
            timeImageObject.SetActive(false);
            
            GetComponentInParent<ChapterButtonScript>().Init();
        }
    }
}
