/*
 * Names the string IDs used with Messenger broadcasts, so senders and listeners refer to the same
 * event. StoreConstants, for example, broadcasts VALUE_UPDATE with a (string, int) pair whenever
 * coins or interviews change.
 */
using System;
using UnityEngine.UI;

public class MessengerConstants
{
	#region Messenger IDs

	/// <summary>
	/// A listener matches a broadcast only by an equal string, so every value here must stay
	/// distinct; renaming a value changes the ID for all users.
	/// </summary>
	public static String DISABLE_BACK_PANEL = "DisableBackPanel";
	public static String CAREER_SELECTED = "CareerSelected";
	public static String VALUE_UPDATE = "ValueUpdate";
	public static String BACK_BUTTON_TAPPED = "BackButtonTapped";
	public static String BACK_BUTTON_REVERSE_NOTIFY = "BackButtonReverse";
	public static String TUTORIAL_FINISHED = "TutorialFinished";
	public static String BACK_FROM_STORE = "BackFromStore";
	public static String SOUND_CHANGED = "SOUND_CHANGED";
	public static String START_TIMER = "TimerStart";
	public static String AWARD_TIMER = "AwardTimer";
	public static String AVATAR_CONTINUE_TAPPED = "AvatarContinueTapped";
	public static String DRESS_SELECTED = "dressSelected";
	public static String OUT_OF_VALUES = "OutOfValues";
	public static String TOGGLE_REWIND = "ToggleRewind";
	public static String TOGGLE_DRESS_SELECTION = "ToggleDressSelection";
	public static String WEAR_DRESS = "WearDress";
	public static String UPDATE_DRESSUI = "UpdateDressUI";
	public static String CAN_REAPPLY = "CanReapply";
	public static String REWARDED_VIDEO_WATCHED = "RewardedVideoWatched";
	public static String UPDATE_TEXT = "UpdateText";
	#endregion
}
