/*
 * Reads the career table from the careerlist text asset and copies each of its fourteen arrays,
 * seven of strings and seven of ints, into PlayerPrefsX under a key equal to the field's name. It
 * then saves PlayerPrefs so the arrays persist. The field names therefore double as storage keys,
 * and renaming a field moves its data to a new key.
 */
using UnityEngine;

/// <summary>
/// Stores the career arrays from Resources/careerlist.json under the PlayerPrefsX keys DynamicHelper reads.
/// </summary>
public static class CareerListLoader
{
    [System.Serializable]
    public class CareerList
    {
        public string[] CareerCompanyNames, CareerCompanyTypes, CareerJobProfiles, CareerInterviewer1, CareerInterviewer2, CareerPreLoadingLines, CareerSaveNames;
        public int[] CareerFinalBaseValue, CareerHrRewindPrice, CareerTechnicalRewindPrice, CareerHrSpeedUpPrice, CareerTechnicalSpeedUpPrice, CareerPerfectDresses1, CareerPerfectDresses2;
    }

    public static void LoadCareerList()
    {
        CareerList c = JsonUtility.FromJson<CareerList>(Resources.Load<TextAsset>("careerlist").text);
        PlayerPrefsX.SetStringArray(nameof(c.CareerCompanyNames), c.CareerCompanyNames);
        PlayerPrefsX.SetStringArray(nameof(c.CareerCompanyTypes), c.CareerCompanyTypes);
        PlayerPrefsX.SetStringArray(nameof(c.CareerJobProfiles), c.CareerJobProfiles);
        PlayerPrefsX.SetStringArray(nameof(c.CareerInterviewer1), c.CareerInterviewer1);
        PlayerPrefsX.SetStringArray(nameof(c.CareerInterviewer2), c.CareerInterviewer2);
        PlayerPrefsX.SetStringArray(nameof(c.CareerPreLoadingLines), c.CareerPreLoadingLines);
        // Scenes.BuildCareerSelection reads this array's length to decide how many career items to
        // make.
        PlayerPrefsX.SetStringArray(nameof(c.CareerSaveNames), c.CareerSaveNames);
        PlayerPrefsX.SetIntArray(nameof(c.CareerFinalBaseValue), c.CareerFinalBaseValue);
        PlayerPrefsX.SetIntArray(nameof(c.CareerHrRewindPrice), c.CareerHrRewindPrice);
        PlayerPrefsX.SetIntArray(nameof(c.CareerTechnicalRewindPrice), c.CareerTechnicalRewindPrice);
        PlayerPrefsX.SetIntArray(nameof(c.CareerHrSpeedUpPrice), c.CareerHrSpeedUpPrice);
        PlayerPrefsX.SetIntArray(nameof(c.CareerTechnicalSpeedUpPrice), c.CareerTechnicalSpeedUpPrice);
        PlayerPrefsX.SetIntArray(nameof(c.CareerPerfectDresses1), c.CareerPerfectDresses1);
        PlayerPrefsX.SetIntArray(nameof(c.CareerPerfectDresses2), c.CareerPerfectDresses2);
        // This writes every array set above to storage in one step.
        PlayerPrefs.Save();
    }
}
