/*
 * Counts down a chapter button's wait for an interview result and, when it runs out, moves that
 * career on. getValues reads six PlayerPrefs ints (year to second) under the same "CurrentX" +
 * save name + interviewer + "WaitForResult" pattern that ResultTimer writes, keyed by the parent
 * ChapterButtonScript's careerOption. Update then rebuilds that start time each frame, subtracts
 * it from now and from the configured wait, and shows what is left. Once the chosen value goes
 * negative it clears isWaitingTimerOn, sets the career status to 3, re-initialises the parent
 * button and sends an analytics event.
 */
using UnityEngine;
using UnityEngine.UI;
using Fungus;

public class ChapterTimerUI : MonoBehaviour
{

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


    void OnEnable()
    {

        getValues();


    }
    public void getValues()
    {
		Debug.Log ("CHAPTER TIMER UI"+GetComponentInParent<ChapterButtonScript> ().careerOption+" "+CareerConstants.currentSelectedInterviewer);
        // The key must match the one written when the wait started; missing keys read as 0, and
        // DateTime rejects year, month or day 0, so Update needs these values to have been stored
        // first.
        string saveName = DynamicHelper.getSaveName(GetComponentInParent<ChapterButtonScript>().careerOption) + CareerConstants.getCurrentSelectedInterviewer(GetComponentInParent<ChapterButtonScript>().careerOption) + "WaitForResult";
        storedYear = PlayerPrefs.GetInt("CurrentYear" + saveName);
        storedMonth = PlayerPrefs.GetInt("CurrentMonth" + saveName);
        storedDay = PlayerPrefs.GetInt("CurrentDay" + saveName);
        storedHour = PlayerPrefs.GetInt("CurrentHour" + saveName);
        storedMinute = PlayerPrefs.GetInt("CurrentMinute" + saveName);
        storedSeconds = PlayerPrefs.GetInt("CurrentSeconds" + saveName);

    }
	
    // Update is called once per frame
    void Update()
    {
        System.DateTime storedDateforTimer = new System.DateTime(storedYear, storedMonth, storedDay, storedHour, storedMinute, storedSeconds);
        System.DateTime currentTime;

        // Rebuilding now from whole parts drops the sub-second fraction, so the difference is in
        // whole seconds like the stored start time.
        currentTime = new System.DateTime(System.DateTime.Now.Year, System.DateTime.Now.Month, System.DateTime.Now.Day, System.DateTime.Now.Hour, System.DateTime.Now.Minute, System.DateTime.Now.Second);

        System.TimeSpan diffResult = currentTime.Subtract(storedDateforTimer);

        // The whole span counts, e.g. a 5 minute wait with 2:30 elapsed shows 02:30, and a wait
        // left for hours is over.
        System.TimeSpan left = new System.TimeSpan(0, DynamicConstants.WaitingTimeResultMinutes, DynamicConstants.WaitingTimeResultSeconds) - diffResult;
        // Floor rather than truncation makes mins negative as soon as the wait passes: 30 s
        // overdue gives TotalMinutes -0.5, so mins is -1 and secs is -30, while 1:30 left gives 1
        // and 30, shown as "01:30".
        mins = (int)System.Math.Floor(left.TotalMinutes);
        secs = left.Seconds;

        string temp = System.String.Format("{0:00}:{1:00}", mins, secs);

        // When mins is negative the label is not written, so it keeps its last value.
        if (mins >= 0)
        {
            minute.text = temp;
        }

        System.TimeSpan diff = System.TimeSpan.FromSeconds(10f);
        diff = diff.Subtract(System.TimeSpan.FromSeconds(1f));
        string timertemp = string.Format("{0:D2}h:{1:D2}m:{2:D2}s",
            diff.Hours,
            diff.Minutes,
            diff.Seconds);

        int time = 0;

        // With a zero-minute wait the seconds part decides; with a seconds setting of exactly 60,
        // time stays 0 and the block below does not run.
        if (DynamicConstants.WaitingTimeResultMinutes == 0)
        {
            if (DynamicConstants.WaitingTimeResultSeconds != 60)
            {
                time = secs;
            }
                
        }
        else
        {
                time = mins;
        }
        if (time < 0)
        {
            Debug.Log("TIMER OVER");
            CareerConstants.isWaitingTimerOn = false;
           
            int option = GetComponentInParent<ChapterButtonScript>().careerOption;
            // Status codes seen across these files are 0 on the first run in PreloaderScript, 1
            // when TimerUI starts waiting and 3 here when the wait is over.
            CareerConstants.setCurrentCareerStatus(option, 3);
            GetComponentInParent<ChapterButtonScript>().Init();
            MiscGAHelper.result_ready_auto(CareerConstants.getCurrentSelectedInterviewer(option), DynamicHelper.getCompanyName(option));
        }




    }
}
