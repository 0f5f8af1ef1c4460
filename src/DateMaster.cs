/*
 * Keeps one persistent instance that stores the first-run date in PlayerPrefs and reports how many
 * days have passed since then, counting the first day as day 1.
 */
using System;
using UnityEngine;

public class DateMaster : MonoBehaviour
{

    DateTime currentDate;
    DateTime oldDate;

    public static DateMaster instance;

    void Awake()
    {
        if (instance != null)
        {
            Destroy(gameObject);
            return;
        }
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    private long temp;
    void Start()
    {
        currentDate = System.DateTime.Now;
        // The default is now, so the first run saves today; later runs read the stored date and
        // write the same value back.
        oldDate = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("DateString", System.DateTime.Now.ToBinary().ToString())));
        PlayerPrefs.SetString("DateString", oldDate.ToBinary().ToString());
    }

    public double returnDays()
    {
        var result = currentDate - oldDate;
        double totalDays = result.TotalDays;
        // Truncates, then adds one: 0.4 days gives 1 and 1.2 days gives 2; currentDate is set once
        // in Start, so the count stays fixed for the session.
        int s = (int)totalDays + 1;
        return s;
    }
    void OnApplicationPause(bool pauseStatus)
    {
    }
}
