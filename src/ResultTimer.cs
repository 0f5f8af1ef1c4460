/*
 * On Awake, when no result wait is running, schedules a "result ready" notification for the
 * configured wait and stores the current local time as six ints under a key ending in
 * "WaitForResult". Setting isWaitingTimerOn stops later Awakes from restarting the clock.
 * ChapterTimerUI and TimerUI read that time back and clear the flag when the countdown ends.
 */
using UnityEngine;
using Prime31;


public class ResultTimer : MonoBehaviour
{
    public void Awake()
    {
        if (!CareerConstants.isWaitingTimerOn)
        {
			Debug.Log ("RESULT TIMER"+GameConstants.currentInterviewNumber+" "+CareerConstants.currentSelectedInterviewer);

            // Minutes and seconds are combined into seconds; for example, 5 minutes and 0 seconds
            // gives a 300-second notification delay.
            var seconds = (DynamicConstants.WaitingTimeResultMinutes * 60) + DynamicConstants.WaitingTimeResultSeconds;
            Prime31.EtceteraAndroid.scheduleNotification(seconds, "Interview Academy", "Your result is ready!", "Your result is ready!", "No extra data", -1);

            var saveName = DynamicHelper.getSaveName(GameConstants.currentInterviewNumber) + CareerConstants.currentSelectedInterviewer + "WaitForResult";

			PlayerPrefs.SetInt ("CurrentHour" + saveName, System.DateTime.Now.Hour);
			PlayerPrefs.SetInt ("CurrentMinute" + saveName, System.DateTime.Now.Minute);
			PlayerPrefs.SetInt ("CurrentSeconds" + saveName, System.DateTime.Now.Second);
			PlayerPrefs.SetInt ("CurrentDay" + saveName, System.DateTime.Now.Day);
			PlayerPrefs.SetInt ("CurrentMonth" + saveName, System.DateTime.Now.Month);
			PlayerPrefs.SetInt ("CurrentYear" + saveName, System.DateTime.Now.Year);
            CareerConstants.isWaitingTimerOn = true;

            Debug.Log("TIMER VALUES SET");
        }
    }
}
