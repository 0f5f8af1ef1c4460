/*
 * Holds the game's shared state as static members. Counters and flags that must survive restarts
 * are properties stored in PlayerPrefs, PlayerPrefsX for bools, or P31Prefs. Each getter falls
 * back to a default for its key, and each setter saves immediately. Plain static fields hold
 * session state that resets on every launch. isNetConnected also shows an Android alert when there
 * is no connection.
 */
using System;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;
using Prime31;

public static class GameConstants
{
	/// <summary>
	/// Only checks that Application.internetReachability reports some network route, not that a
	/// server answers. When there is none it also shows a native alert with localized texts, so
	/// callers get a UI side effect along with the false.
	/// </summary>
	public static bool isNetConnected ()
	{
		if (Application.internetReachability != NetworkReachability.NotReachable) {

			return true;

		} else {		
			EtceteraAndroid.showAlert (TextLocalize.getText ("nointernetconnection"), TextLocalize.getText ("noconnectedtext"), "OK");
			return false;
		}
	}
	#region PLAYER_PREFS
	/// <summary>
	/// These flags are ordinary static fields, not preferences, so they return to false on every
	/// launch.
	/// </summary>
	public static bool isPNSURLOpened = false;

	public static bool isADIDProvided = false;

	public static bool isInterstitialLoaded = false;
	public static bool isInterstitialRequested = false;

	/// <summary>
	/// Reads 60 until a value is stored. Each assignment writes and saves at once, so an increment
	/// such as InterstitialTimer++ reads, adds one and flushes in one step.
	/// </summary>
	public static int InterstitialTimer {
		get {
			return PlayerPrefs.GetInt ("InterstitialTimer", 60);
		}
		set { 
			PlayerPrefs.SetInt ("InterstitialTimer", value);
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Starts at 1, not 0, so the first session reads 1 before any increment; a later
	/// sessionCount++ gives 2 and saves.
	/// </summary>
	public static int sessionCount {
		get {
			return PlayerPrefs.GetInt ("sessionCount", 1);
		}
		set { 
			PlayerPrefs.SetInt ("sessionCount", value);
			PlayerPrefs.Save ();
		}
	}

	public static int totalGameplays {
		get {
			return PlayerPrefs.GetInt ("totalGameplays", 1);
		}
		set { 
			PlayerPrefs.SetInt ("totalGameplays", value);
			PlayerPrefs.Save ();
		}
	}

	public static bool isExitGamePopupActive = false;

	public static int totalInterviewsGiven {
		get {
			return PlayerPrefs.GetInt ("totalInterviewsGiven", 0);
		}
		set { 
			PlayerPrefs.SetInt ("totalInterviewsGiven", value);
			PlayerPrefs.Save ();
		}
	}

	public static int offlinePlays {
		get {
			return PlayerPrefs.GetInt ("offlinePlays", 0);
		}
		set { 
			PlayerPrefs.SetInt ("offlinePlays", value);
			PlayerPrefs.Save ();
		}
	}

	public static bool isGPGSignedIn = false;

	/// <summary>
	/// Stored through PlayerPrefsX; a missing key reads as false, so nothing is asked for until
	/// code sets it true.
	/// </summary>
	public static bool askLocationPermission {
		get {
			return PlayerPrefsX.GetBool ("askLocationPermission", false);
		}
		set {
			PlayerPrefsX.SetBool ("askLocationPermission", value);	
			PlayerPrefs.Save ();
		}
	}

	public static bool isOfflineValuesReloaded {
		get {
			return PlayerPrefsX.GetBool ("isOfflineValuesReloaded", false);
		}
		set {
			PlayerPrefsX.SetBool ("isOfflineValuesReloaded", value);	
			PlayerPrefs.Save ();
		}
	}


	/// <summary>
	/// Reads "B1" when no avatar has been stored yet.
	/// </summary>
	public static string selectedAvatar {
		get {
			return PlayerPrefs.GetString ("selectedAvatar", "B1");
		}
		set { 
			PlayerPrefs.SetString ("selectedAvatar", value);
			PlayerPrefs.Save ();
		}
	}

	public static bool isDynamicConstantsLoaded {
		get {
			return PlayerPrefsX.GetBool ("isDynamicConstantsLoaded", false);
		}
		set {
			PlayerPrefsX.SetBool ("isDynamicConstantsLoaded", value);	
			PlayerPrefs.Save ();
		}
	}

	public static bool isAvatarSelected {
		get {
			return PlayerPrefsX.GetBool ("isAvatarSelected", false);
		}
		set {
			PlayerPrefsX.SetBool ("isAvatarSelected", value);	
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// Defaults to true, so a fresh install reads true until some code stores false.
	/// </summary>
	public static bool isFirstTime {
		get {
			return PlayerPrefsX.GetBool ("isFirstTime", true);
		}
		set {
			PlayerPrefsX.SetBool ("isFirstTime", value);	
			PlayerPrefs.Save ();
		}
	}

	public static int RateUsPopupCount {
		get {
			return PlayerPrefs.GetInt ("RateUsPopupCount", 0);
		}
		set {
			PlayerPrefs.SetInt ("RateUsPopupCount", value);	
			PlayerPrefs.Save ();
		}
	}

	public static int RateUsWinCount {
		get {
			return PlayerPrefs.GetInt ("RateUsWinCount", 0);
		}
		set {
			PlayerPrefs.SetInt ("RateUsWinCount", value);	
			PlayerPrefs.Save ();
		}
	}

	public static bool RateUsDone {
		get {
			return PlayerPrefsX.GetBool ("RateUsDone", false);
		}
		set {
			PlayerPrefsX.SetBool ("RateUsDone", value);	
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// The three day flags are independent keys, each false until set.
	/// </summary>
	public static bool PopupShownDay_1 {
		get {
			return PlayerPrefsX.GetBool ("PopupShownDay_1", false);
		}
		set {
			PlayerPrefsX.SetBool ("PopupShownDay_1", value);	
			PlayerPrefs.Save ();
		}
	}

	public static bool PopupShownDay_2 {
		get {
			return PlayerPrefsX.GetBool ("PopupShownDay_2", false);
		}
		set {
			PlayerPrefsX.SetBool ("PopupShownDay_2", value);	
			PlayerPrefs.Save ();
		}
	}

	public static bool PopupShownDay_3 {
		get {
			return PlayerPrefsX.GetBool ("PopupShownDay_3", false);
		}
		set {
			PlayerPrefsX.SetBool ("PopupShownDay_3", value);	
			PlayerPrefs.Save ();
		}
	}

	public static bool NoAdsPurchased {
		get {
			return PlayerPrefsX.GetBool ("NoAdsPurchased", false);
		}
		set {
			PlayerPrefsX.SetBool ("NoAdsPurchased", value);	
			PlayerPrefs.Save ();
		}
	}

	/// <summary>
	/// These addresses are plain fields, so reassigning them lasts only until exit, unlike the
	/// stored values above.
	/// </summary>
	public static string dynamicDataLink = "http://s01.pelbero.com/games/init?game_id=interview_academy_android";
	public static string careerDynamicURL = "http://www.ralnovan.com/dynamic_values/interview_academy/careerlist.json";
	#endregion

	/// <summary>
	/// Not persisted: the interview number restarts at 1 and the game state at the enum's default
	/// on each launch.
	/// </summary>
	public static int currentInterviewNumber = 1;	public static GameStates currentGameState;
	public static bool isShowingLocationPermission = true;


	/// <summary>
	/// Stored through P31Prefs with no default given here, but the setter still calls
	/// PlayerPrefs.Save after writing.
	/// </summary>
	public static string currentLanguage {
		get {
			return P31Prefs.getString ("currentLanguage");
		}
		set {
			P31Prefs.setString ("currentLanguage", value);
			PlayerPrefs.Save ();
		}
	}

	public static bool hasOverriddenLanguage {
		get {
			return P31Prefs.getBool ("hasOverriddenLanguage");
		}
		set {
			P31Prefs.setBool ("hasOverriddenLanguage", value);
			PlayerPrefs.Save ();
		}
	}
	/// <summary>
	/// Fixed in code rather than read from the build settings.
	/// </summary>
	public static String APPVersion = "1.1";

	public static string last_applied_state = "apply";

	//DEFAULT SKU's

	public static string IAP_COINPACK_1 = "com.ralnovan.ia.coinpack_1";
	public static string IAP_COINPACK_2 = "com.ralnovan.ia.coinpack_2";
	public static string IAP_COINPACK_3 = "com.ralnovan.ia.coinpack_3";
	public static string IAP_COINPACK_4 = "com.ralnovan.ia.coinpack_4";
	public static string IAP_COINPACK_5 = "com.ralnovan.ia.coinpack_5";

	/// <summary>
	/// Like the coin pack IDs above, these product IDs are reassignable fields, and any runtime
	/// change is not persisted.
	/// </summary>
	public static string IAP_INVITESPACK_1 = "com.ralnovan.ia.invitespack_1";
	public static string IAP_INVITESPACK_2 = "com.ralnovan.ia.invitespack_2";
	public static string IAP_INVITESPACK_3 = "com.ralnovan.ia.invitespack_3";
	public static string IAP_INVITESPACK_4 = "com.ralnovan.ia.invitespack_4";
	public static string IAP_INVITESPACK_5 = "com.ralnovan.ia.invitespack_5";

}
