/*
 * Holds game tuning values (prices, rewards, starting balances and wait durations) as static
 * properties backed by PlayerPrefs, each with a hard-coded fallback returned while its key has
 * never been written. Every setter saves at once, so a written value replaces the fallback for all
 * later reads, including after a restart. Keys are global rather than per career, and all shown
 * members are static, so no instance of this MonoBehaviour is needed to use them.
 */
using UnityEngine;

public class DynamicConstants : MonoBehaviour {
    //============================ dynamic versioning ============================
    public static int dynamicVersion_careers {
        get {
            return PlayerPrefs.GetInt("dynamicVersion_careers", -1);
        }
        set {
            PlayerPrefs.SetInt("dynamicVersion_careers", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Fallback of 2000 when no starting balance has been stored.
    /// </summary>
    public static int starting_credits {
        get {
            return PlayerPrefs.GetInt ("starting_credits", 2000);
        }
        set {
            PlayerPrefs.SetInt ("starting_credits",value);
            PlayerPrefs.Save ();
        }
    }

    /// <summary>
    /// Fallback of 2 invites.
    /// </summary>
    public static int starting_invites {
        get {
            return PlayerPrefs.GetInt ("starting_invites", 2);
        }
        set {
            PlayerPrefs.SetInt ("starting_invites",value);
            PlayerPrefs.Save ();
        }
    }

    /// <summary>
    /// One price with a fallback of 500, applied to every dress number.
    /// </summary>
    public static int dress_price {
        get {
            return PlayerPrefs.GetInt ("dress_price", 500);
        }
        set {
            PlayerPrefs.SetInt ("dress_price",value);
            PlayerPrefs.Save ();
        }
    }

    /// <summary>
    /// Fallbacks of 25, 50 and 100 equal the MARKS_ fields in CareerConstants, but the two are
    /// separate: writing these keys leaves those fields unchanged.
    /// </summary>
    public static int default_dress_marks {
        get {
            return PlayerPrefs.GetInt("default_dress_marks", 25);
        }
        set {
            PlayerPrefs.SetInt("default_dress_marks", value);
            PlayerPrefs.Save();
        }
    }

    public static int paid_dress_marks {
        get {
            return PlayerPrefs.GetInt("paid_dress_marks", 50);
        }
        set {
            PlayerPrefs.SetInt("paid_dress_marks", value);
            PlayerPrefs.Save();
        }
    }
    public static int perfect_dress_marks {
        get {
            return PlayerPrefs.GetInt("perfect_dress_marks", 100);
        }
        set {
            PlayerPrefs.SetInt("perfect_dress_marks", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// A single integer with fallback 1, stored apart from the split result and reapply fields
    /// below.
    /// </summary>
    public static int WaitingTime {
        get {
            return PlayerPrefs.GetInt("WaitingTime", 1);
        }
        set {
            PlayerPrefs.SetInt("WaitingTime", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The result wait is split across minutes and seconds; fallbacks 0 and 15 give 0*60+15 = 15
    /// seconds.
    /// </summary>
    public static int WaitingTimeResultMinutes {
        get {
            return PlayerPrefs.GetInt("WaitingTimeResultMinutes", 0);
        }
        set {
            PlayerPrefs.SetInt("WaitingTimeResultMinutes", value);
            PlayerPrefs.Save();
        }
    }
    public static int WaitingTimeResultSeconds {
        get {
            return PlayerPrefs.GetInt("WaitingTimeResultSeconds", 15);
        }
        set {
            PlayerPrefs.SetInt("WaitingTimeResultSeconds", value);
            PlayerPrefs.Save();
        }
    }
    /// <summary>
    /// The reapply wait is split into hours, minutes and seconds; fallbacks 0, 0 and 15 give
    /// 0*3600+0*60+15 = 15 seconds.
    /// </summary>
    public static int WaitingTimeReApplyHours {
        get {
            return PlayerPrefs.GetInt("WaitingTimeReApplyHours", 0);
        }
        set {
            PlayerPrefs.SetInt("WaitingTimeReApplyHours", value);
            PlayerPrefs.Save();
        }
    }
    public static int WaitingTimeReApplyMinutes {
        get {
            return PlayerPrefs.GetInt("WaitingTimeReApplyMinutes", 0);
        }
        set {
            PlayerPrefs.SetInt("WaitingTimeReApplyMinutes", value);
            PlayerPrefs.Save();
        }
    }
    public static int WaitingTimeReApplySeconds {
        get {
            return PlayerPrefs.GetInt("WaitingTimeReApplySeconds", 15);
        }
        set {
            PlayerPrefs.SetInt("WaitingTimeReApplySeconds", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// The HR rewind fallback is 200, below the technical round's 300.
    /// </summary>
    public static int HR_Rewind_Price {
        get {
            return PlayerPrefs.GetInt("HR_Rewind_Price", 200);
        }
        set {
            PlayerPrefs.SetInt("HR_Rewind_Price", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// HR speed-up base fallback of 500, against 650 for the technical round.
    /// </summary>
    public static int HR_Base_SpeedUp_Cost {
        get {
            return PlayerPrefs.GetInt("HR_Base_SpeedUp_Cost", 500);
        }
        set {
            PlayerPrefs.SetInt("HR_Base_SpeedUp_Cost", value);
            PlayerPrefs.Save();
        }
    }

    public static int Technical_Rewind_Price {
        get {
            return PlayerPrefs.GetInt("Technical_Rewind_Price", 300);
        }
        set {
            PlayerPrefs.SetInt("Technical_Rewind_Price", value);
            PlayerPrefs.Save();
        }
    }

    public static int Technical_Base_SpeedUp_Cost {
        get {
            return PlayerPrefs.GetInt("Technical_Base_SpeedUp_Cost", 650);
        }
        set {
            PlayerPrefs.SetInt("Technical_Base_SpeedUp_Cost", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Fallback of 1 offline play.
    /// </summary>
    public static int offlinePlaysAllowed {
        get {
            return PlayerPrefs.GetInt("offlinePlaysAllowed", 1);
        }
        set {
            PlayerPrefs.SetInt("offlinePlaysAllowed", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Written with PlayerPrefsX.SetBool and read back with GetBool, falling back to false, so ads
    /// read as off until the key is written.
    /// </summary>
    public static bool showInGameAds {
        get {
            return PlayerPrefsX.GetBool("showInGameAds", false);
        }
        set {
            PlayerPrefsX.SetBool("showInGameAds", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Fallback of one invite granted as the level-end reward.
    /// </summary>
    public static int levelEndInviteReward {
        get {
            return PlayerPrefs.GetInt("levelEndInviteReward", 1);
        }
        set {
            PlayerPrefs.SetInt("levelEndInviteReward", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Increments of 50 for HR and 75 for technical, stored separately from the rewind prices they
    /// sit beside.
    /// </summary>
    public static int hrRewindIncrement {
        get {
            return PlayerPrefs.GetInt("hrRewindIncrement", 50);
        }
        set {
            PlayerPrefs.SetInt("hrRewindIncrement", value);
            PlayerPrefs.Save();
        }
    }

    public static int technicalRewindIncrement {
        get {
            return PlayerPrefs.GetInt("technicalRewindIncrement", 75);
        }
        set {
            PlayerPrefs.SetInt("technicalRewindIncrement", value);
            PlayerPrefs.Save();
        }
    }
}
