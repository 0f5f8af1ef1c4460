/*
 * When it is enabled while a reapply is allowed, schedules an Android notification for the end of
 * the reapply wait and stores the current local time under a key ending in "ReApply".
 * ReApplyTimerUI reads that time back to count down. Clearing CanReApply makes later enables do
 * nothing until ReApplyTimerUI sets it true again.
 */
using UnityEngine;

public class ReApplyResultTimer : MonoBehaviour
{
    public void OnEnable()
    {
        if (CareerConstants.CanReApply)
        {
            // The delay is in seconds; for example, 2 minutes and 30 seconds gives 150.
            var seconds = (DynamicConstants.WaitingTimeReApplyMinutes * 60) + DynamicConstants.WaitingTimeReApplySeconds;
            Prime31.EtceteraAndroid.scheduleNotification(seconds, "Interview Academy", "You can reapply again!", "You can reapply again!", "No extra data", -1);

            var saveName = DynamicHelper.getSaveName(GameConstants.currentInterviewNumber) + CareerConstants.currentSelectedInterviewer + "ReApply";

            PlayerPrefs.SetInt("CurrentHour" + saveName, System.DateTime.Now.Hour);
            PlayerPrefs.SetInt("CurrentMinute" + saveName, System.DateTime.Now.Minute);
            PlayerPrefs.SetInt("CurrentSeconds" + saveName, System.DateTime.Now.Second);
            PlayerPrefs.SetInt("CurrentDay" + saveName, System.DateTime.Now.Day);
            PlayerPrefs.SetInt("CurrentMonth" + saveName, System.DateTime.Now.Month);
            PlayerPrefs.SetInt("CurrentYear" + saveName, System.DateTime.Now.Year);

            CareerConstants.CanReApply = false;
        }
    }
}
