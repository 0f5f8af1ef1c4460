/*
 * Reads per-career configuration arrays stored in PlayerPrefs through PlayerPrefsX, indexing each
 * by career number. Also derives speed-up and rewind prices for the current interview from the
 * selected interviewer type. Each call loads the whole array again, and an index past its end
 * throws.
 */
using UnityEngine;

public class DynamicHelper
{
    public static string getCompanyName(int careerno)
    {
        return PlayerPrefsX.GetStringArray("CareerCompanyNames")[careerno];
    }

    public static string getCompanyType(int careerno)
    {
        return PlayerPrefsX.GetStringArray("CareerCompanyTypes")[careerno];
    }

    public static string getJobProfiles(int careerno)
    {
        return PlayerPrefsX.GetStringArray("CareerJobProfiles")[careerno];
    }

    public static string getCurrentInterviewer(int careerno)
    {
        Debug.Log("CURRENT SELECTED INTERVIWER IS" + CareerConstants.currentSelectedInterviewer);
        // Any interviewer value other than exactly "HR" reads the second array, so "Technical",
        // null or a misspelt value all take the technical path.
        if (CareerConstants.currentSelectedInterviewer == "HR")
            return PlayerPrefsX.GetStringArray("CareerInterviewer1")[careerno];
        else
            return PlayerPrefsX.GetStringArray("CareerInterviewer2")[careerno];
    }

    public static string getPreDressLoadingLines(int careerno)
    {
        return PlayerPrefsX.GetStringArray("CareerPreLoadingLines")[careerno];
    }

    public static string getSaveName(int careerno)
    {
        return PlayerPrefsX.GetStringArray("CareerSaveNames")[careerno];
    }

    public static int getFinalBaseValue(int careerno)
    {
        return PlayerPrefsX.GetIntArray("CareerFinalBaseValue")[careerno];
    }

    public static int getHrRewindPrice(int careerno)
    {
        return PlayerPrefsX.GetIntArray("CareerHrRewindPrice")[careerno];
    }


    public static int getTechnicalRewindPrice(int careerno)
    {
        return PlayerPrefsX.GetIntArray("CareerTechnicalRewindPrice")[careerno];
    }

    public static int getHrSpeedUpPrice(int careerno)
    {
        return PlayerPrefsX.GetIntArray("CareerHrSpeedUpPrice")[careerno];
    }

    public static int getTechnicalSpeedUpPrice(int careerno)
    {
        return PlayerPrefsX.GetIntArray("CareerTechnicalSpeedUpPrice")[careerno];
    }

    public static int getPerfectDressNo(int careerno)
    {
        // The same HR-or-other split chooses which perfect-dress table applies.
        if (CareerConstants.currentSelectedInterviewer == "HR")
            return PlayerPrefsX.GetIntArray("CareerPerfectDresses1")[careerno];
        else
            return PlayerPrefsX.GetIntArray("CareerPerfectDresses2")[careerno];
    }

    /// <summary>
    /// Takes no career number and uses GameConstants.currentInterviewNumber, so that must be set
    /// before the call.
    /// </summary>
    public static int getSpeedUpPrice()
    {
        if (CareerConstants.currentSelectedInterviewer == "HR")
            return getHrSpeedUpPrice(GameConstants.currentInterviewNumber);
        else
            return getTechnicalSpeedUpPrice(GameConstants.currentInterviewNumber);
    }

    public static int getRewindPrice()
    {
        if (CareerConstants.currentSelectedInterviewer == "HR")
        {
           // Price grows by one increment for each question after the first. Example: base 20,
           // increment 5 and question 3 give 20 + 2*5 = 30; question 1 gives the base, and
           // question 0 gives the base minus one increment.
           return getHrRewindPrice(GameConstants.currentInterviewNumber) + (CareerConstants.currentQuestionNumber - 1) * DynamicConstants.hrRewindIncrement;
        }
        else
        {
            return getTechnicalRewindPrice(GameConstants.currentInterviewNumber) + (CareerConstants.currentQuestionNumber - 1) * DynamicConstants.technicalRewindIncrement;
        }
    }
}
