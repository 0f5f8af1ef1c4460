/*
 * Holds the achievement ID strings and a count of completed interviews that persists in
 * PlayerPrefs under the key totalCompletedInterviews.
 */
using UnityEngine;

public class AchievementConstants
{
    // Achievement Data
    public static string BRIGHT_FELLA = "YOUR_ACHIEVEMENT_ID_BRIGHT_FELLA";
    public static string KEEN_KRACKER = "YOUR_ACHIEVEMENT_ID_KEEN_KRACKER";
    public static string GO_GETTER = "YOUR_ACHIEVEMENT_ID_GO_GETTER";
    public static string EXCEPTIONAL_TALENT = "YOUR_ACHIEVEMENT_ID_EXCEPTIONAL_TALENT";
    public static string PERFECT_LOOK = "YOUR_ACHIEVEMENT_ID_PERFECT_LOOK";
    public static string FAST_MOVER = "YOUR_ACHIEVEMENT_ID_FAST_MOVER";
    public static string EAGER_BEAVER= "YOUR_ACHIEVEMENT_ID_EAGER_BEAVER";


    public static int totalCompletedInterviews
    {
        get
        {
           
            // Returns 0 when the key has never been written.
            return PlayerPrefs.GetInt("totalCompletedInterviews", 0);
        }

        set
        {
            PlayerPrefs.SetInt("totalCompletedInterviews", value);
            // Save writes to disk right away, so a new count is kept even if the app is killed
            // before it quits.
            PlayerPrefs.Save();
        }
    }



}
