/*
 * Persists per-career interview progress in Unity PlayerPrefs, building each key from a prefix
 * plus DynamicHelper.getSaveName of a career number; the waiting-timer and reapply flags also
 * append the current interviewer. Most properties read GameConstants.currentInterviewNumber on
 * every access, so that number must be set before they are read or written, or another career's
 * values are touched. The methods taking careerno read the same keys for any career, so progress
 * can be listed without switching the current interview. Every setter except the dress purchase
 * flag calls PlayerPrefs.Save at once.
 */
using UnityEngine;

public class CareerConstants {
    public static int MARKS_FOR_RIGHT_ANSWER = 20;

    /// <summary>
    /// Held only in memory, unlike the PlayerPrefs-backed properties below.
    /// </summary>
    public static int currentQuestionNumber = 0;
    public static int currentSelectedDressNumber = 1; //dress to display

    public static int MARKS_DEFAULT_DRESS = 25;
    public static int MARKS_FOR_PAID_DRESS = 50;
    public static int MARKS_FOR_PERFECT_DRESS = 100;

    /// <summary>
    /// Indexes the stored "CareerJobProfiles" array, so a careerno past its end throws; only spaces
    /// are replaced, so "Data Analyst" becomes "Data_Analyst".
    /// </summary>
    public static string getCareerNameForLoading (int careerno) {
        string careerName = PlayerPrefsX.GetStringArray("CareerJobProfiles")[careerno];
        careerName = careerName.Replace(" ", "_");
        return careerName;
    }
    /// <summary>
    /// Returns -1 when no status was ever stored for this career, which separates an untouched
    /// career from any saved status.
    /// </summary>
    public static int getCurrentCareerStatus(int careerno) {
        return PlayerPrefs.GetInt ("Career"+DynamicHelper.getSaveName(careerno)+"Status", -1);
    }

    public static void setCurrentCareerStatus(int careerno, int status) {
        Debug.Log ("SET CAREER CURRENT STATUS" + careerno + " " + status);
        PlayerPrefs.SetInt ("Career"+DynamicHelper.getSaveName(careerno)+"Status", status);
        PlayerPrefs.Save ();
    }

    /// <summary>
    /// Keyed by career and interviewer, so each interviewer of a career keeps its own flag; reads
    /// false until written.
    /// </summary>
    public static bool isWaitingTimerOn {
        get {
            return PlayerPrefsX.GetBool("isWaitingTimerOn"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+ DynamicHelper.getCurrentInterviewer (GameConstants.currentInterviewNumber),false);
        }
        set {
            PlayerPrefsX.SetBool("isWaitingTimerOn"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+ DynamicHelper.getCurrentInterviewer (GameConstants.currentInterviewNumber),value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Defaults to true, so a career and interviewer pair with nothing stored counts as able to
    /// reapply.
    /// </summary>
    public static bool CanReApply {
        get {
            return PlayerPrefsX.GetBool("CanReApply"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+ DynamicHelper.getCurrentInterviewer (GameConstants.currentInterviewNumber),true);
        }
        set {
            PlayerPrefsX.SetBool("CanReApply"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+ DynamicHelper.getCurrentInterviewer (GameConstants.currentInterviewNumber),value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Keyed by career only, without the interviewer part used by the two flags above.
    /// </summary>
    public static bool isHRRoundDone {
        get {
            return PlayerPrefsX.GetBool("isHRRoundDone"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber), false);
        }
        set {
            PlayerPrefsX.SetBool("isHRRoundDone"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber), value);
            PlayerPrefs.Save();
        }
    }

    public static bool hasSeenHR_Result {
        get {
            return PlayerPrefsX.GetBool("hasSeenHR_Result"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber), false);
        }
        set {
            PlayerPrefsX.SetBool("hasSeenHR_Result"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber), value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Reads the same key as hasSeenHR_Result, but for any career rather than the current
    /// interview.
    /// </summary>
    public static bool GetHRResultSeenStatus(int careerno) {
        return PlayerPrefsX.GetBool("hasSeenHR_Result"+DynamicHelper.getSaveName(careerno), false);
    }

    /// <summary>
    /// Reads as "HR" when nothing is stored for the current career.
    /// </summary>
    public static string currentSelectedInterviewer {
        get {
            return PlayerPrefs.GetString("currentSelectedInterviewer"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber), "HR");
        }
        set {
            Debug.Log("INSIDE CURRENT INTERVIEWER" + GameConstants.currentInterviewNumber);

            PlayerPrefs.SetString("currentSelectedInterviewer"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber), value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Same key and "HR" fallback as currentSelectedInterviewer, for any career.
    /// </summary>
    public static string getCurrentSelectedInterviewer(int careerno) {
        return PlayerPrefs.GetString("currentSelectedInterviewer"+DynamicHelper.getSaveName(careerno), "HR");
    }


    /// <summary>
    /// A single global key shared by all careers, unlike the per-career values around it.
    /// </summary>
    public static string selectedDress {
        get {
            return PlayerPrefs.GetString("selectedDress");
        }
        set {
            PlayerPrefs.SetString("selectedDress", value);
            PlayerPrefs.Save();
        }
    }

    /// <summary>
    /// Keyed by selected avatar and dress number, so each avatar tracks its own purchases; dress 3
    /// is stored under the avatar value followed by "dress3".
    /// </summary>
    public static bool isDressAlreadyPurchased(int dressno){
        return PlayerPrefsX.GetBool(GameConstants.selectedAvatar+"dress"+dressno, false);
    }

    /// <summary>
    /// Only ever writes true, and leaves writing to disk to a later PlayerPrefs.Save.
    /// </summary>
    public static void SetDressPurchaseStatus(int dressno){
        PlayerPrefsX.SetBool(GameConstants.selectedAvatar+"dress"+dressno,true);
    }

    /// <summary>
    /// Per-career total that reads 0 until first written.
    /// </summary>
    public static int totalMarks {
        get {
            return PlayerPrefs.GetInt(DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+"Marks", 0);
        }
        set {
            PlayerPrefs.SetInt(DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+"Marks", value);
            PlayerPrefs.Save ();
        }
    }

    public static int dressMarks {
        get {
            return PlayerPrefs.GetInt(DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+"DressMarks", 0);
        }
        set {
            PlayerPrefs.SetInt(DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+"DressMarks", value);
            PlayerPrefs.Save ();
        }
    }

    /// <summary>
    /// Kept as text; reads string.Empty when no percent has been written for the current career.
    /// </summary>
    public static string finalPercent {
        get {
            return PlayerPrefs.GetString(DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+"finalPercent", string.Empty);
        }
        set {
            PlayerPrefs.SetString(DynamicHelper.getSaveName(GameConstants.currentInterviewNumber)+"finalPercent", value);
            PlayerPrefs.Save ();
        }
    }

    /// <summary>
    /// Same key as finalPercent, read for any career.
    /// </summary>
    public static string GetPercent(int careerno) {
        return PlayerPrefs.GetString(DynamicHelper.getSaveName(careerno)+"finalPercent", string.Empty);
    }
}
