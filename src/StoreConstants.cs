/*
 * Keeps store and currency state as static properties. The balances use P31Prefs and broadcast
 * VALUE_UPDATE so the UI refreshes, and coinsSpent can unlock an achievement. Pack sizes and
 * rewarded-video amounts are stored in PlayerPrefs with built-in defaults. Every setter saves
 * right away.
 */
using UnityEngine;
using UnityEngine.UI;
using Prime31;

public class StoreConstants
{
	/// <summary>
	/// Plain static field, so it reads false again after each launch.
	/// </summary>
	public static bool isStoreLoaded = false;

	#region CURRENCY VALUES

	public static int totalCoins {
		get {
			return P31Prefs.getInt ("totalCoins", 0);
		}
		// Listeners receive VALUE_UPDATE with "coins" and the new total before PlayerPrefs.Save
		// runs, so they see the value already written to P31Prefs.
		set {
			Debug.Log ("coins are not there" + value);
			P31Prefs.setInt ("totalCoins", value);
			Messenger.Broadcast<string,int> (MessengerConstants.VALUE_UPDATE, "coins", value);
			PlayerPrefs.Save ();
		}
	}

	public static int coinsSpent {
		get {
			return P31Prefs.getInt ("coinsSpent", 0);
		}
		// The unlock call runs on every assignment at or above 5000, not only when the threshold
		// is crossed. Going from 4900 to 5100 triggers it, and so does every later purchase.
		set {
			P31Prefs.setInt ("coinsSpent", value);
			if (value >= 5000)
				GameServicesHelper.UnlockAchievements (AchievementConstants.FAST_MOVER);
			PlayerPrefs.Save ();
		}
	}

	public static int totalInterviews {
		get {
			return P31Prefs.getInt ("totalInterviews", 0);
		}
		// Broadcasts the tag "interviews" in the same VALUE_UPDATE message that coins use, so
		// listeners must tell the two apart by the string argument.
		set {
			P31Prefs.setInt ("totalInterviews", value);

			Messenger.Broadcast<string,int> (MessengerConstants.VALUE_UPDATE, "interviews", value);
			Debug.Log ("......settotalMoves " + value);
			PlayerPrefs.Save ();
		}
	}

	#endregion

	#region StoreData
	//Coin Packs
	/// <summary>
	/// Coin Pack quantities
	/// </summary>
	public static int CoinPack_Free {
		// Defaults are 25 free, then 250, 600 and 1500 for packs 1 to 3; packs 4 and 5 also
		// default to 1500 until overwritten.
		get {
			return PlayerPrefs.GetInt ("CoinPack_Free", 25);
		}
		set { 
			PlayerPrefs.SetInt ("CoinPack_Free", value);
			PlayerPrefs.Save ();
		}
	}

	public static int CoinPack_1 {
		get {
			return PlayerPrefs.GetInt ("CoinPack_1", 250);
		}
		set { 
			Debug.Log ("SET COIN PACK 1 VALUE" + value);
			PlayerPrefs.SetInt ("CoinPack_1", value);
			PlayerPrefs.Save ();
		}
	}

	public static int CoinPack_2 {
		get {
			return PlayerPrefs.GetInt ("CoinPack_2", 600);
		}
		set { 
			PlayerPrefs.SetInt ("CoinPack_2", value);
			PlayerPrefs.Save ();
		}
	}

	public static int CoinPack_3 {
		get {
			return PlayerPrefs.GetInt ("CoinPack_3", 1500);
		}
		set { 
			PlayerPrefs.SetInt ("CoinPack_3", value);
			PlayerPrefs.Save ();
		}
	}

	public static int CoinPack_4 {
		get {
			return PlayerPrefs.GetInt ("CoinPack_4", 1500);
		}
		set { 
			PlayerPrefs.SetInt ("CoinPack_4", value);
			PlayerPrefs.Save ();
		}
	}

	public static int CoinPack_5 {
		get {
			return PlayerPrefs.GetInt ("CoinPack_5", 1500);
		}
		set { 
			PlayerPrefs.SetInt ("CoinPack_5", value);
			PlayerPrefs.Save ();
		}
	}


	//Interview Packs
	/// <summary>
	/// Interview packs quantity
	/// </summary>
	public static int InterviewPack_Free {
		// Interview pack defaults: 2 free, then 15, 35 and 75, with packs 4 and 5 also at 75.
		get {
			return PlayerPrefs.GetInt ("InterviewPack_Free", 2);
		}
		set { 
			PlayerPrefs.SetInt ("InterviewPack_Free", value);
			PlayerPrefs.Save ();
		}
	}

	public static int InterviewPack_1 {
		get {
			return PlayerPrefs.GetInt ("InterviewPack_1", 15);
		}
		set { 
			PlayerPrefs.SetInt ("InterviewPack_1", value);
			PlayerPrefs.Save ();
		}
	}

	public static int InterviewPack_2 {
		get {
			return PlayerPrefs.GetInt ("InterviewPack_2", 35);
		}
		set { 
			PlayerPrefs.SetInt ("InterviewPack_2", value);
			PlayerPrefs.Save ();
		}
	}

	public static int InterviewPack_3 {
		get {
			return PlayerPrefs.GetInt ("InterviewPack_3", 75);
		}
		set { 
			PlayerPrefs.SetInt ("InterviewPack_3", value);
			PlayerPrefs.Save ();
		}
	}

	public static int InterviewPack_4 {
		get {
			return PlayerPrefs.GetInt ("InterviewPack_4", 75);
		}
		set { 
			PlayerPrefs.SetInt ("InterviewPack_4", value);
			PlayerPrefs.Save ();
		}
	}

	public static int InterviewPack_5 {
		get {
			return PlayerPrefs.GetInt ("InterviewPack_5", 75);
		}
		set { 
			PlayerPrefs.SetInt ("InterviewPack_5", value);
			PlayerPrefs.Save ();
		}
	}


	//Rewarded Video Data
	/// <summary>
	/// Rewarded Videos quantity
	/// </summary>
	public static int Rewarded_Interviews {
		// Amounts granted for a rewarded video: 2 interviews and 25 coins unless a stored value
		// overrides them.
		get {
			return PlayerPrefs.GetInt ("Rewarded_Interviews", 2);
		}
		set { 
			PlayerPrefs.SetInt ("Rewarded_Interviews", value);
			PlayerPrefs.Save ();
		}
	}

	public static int Rewarded_Coins {
		get {
			return PlayerPrefs.GetInt ("Rewarded_Coins", 25);
		}
		set { 
			PlayerPrefs.SetInt ("Rewarded_Coins", value);
			PlayerPrefs.Save ();
		}
	}

	#endregion

	/// <summary>
	/// Both are session fields that start as "credits" and true on each launch.
	/// </summary>
	public static string CURRENT_STORE_SCREEN = "credits";
	public static bool showCoinScreen = true;
}
