using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Firebase.Analytics;
using Prime31;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts as a fresh install on a new device: no objects, no prefs, no records.</summary>
public abstract class GameTest
{
    static readonly Dictionary<string, Action> defaultBuilders = new Dictionary<string, Action>(Scenes.Builders);

    protected GameTest()
    {
        Host.Reset();
        foreach (var scene in Scenes.Builders.Keys.Except(defaultBuilders.Keys).ToList()) Scenes.Builders.Remove(scene);
        Messenger.ClearAll();
        MoPub.Reset();
        IAP.Reset();
        GameServicesHelper.Reset();
        EtceteraAndroid.Alerts.Clear();
        EtceteraAndroid.Notifications.Clear();
        GoogleIAB.Consumed.Clear();
        FirebaseAnalytics.Events.Clear();
        GoogleAnalyticsV4.Events.Clear();
        DisplayMetricsAndroid.WidthPixels = 1080;
        DisplayMetricsAndroid.HeightPixels = 1920;
        DisplayMetricsAndroid.XDPI = DisplayMetricsAndroid.YDPI = 420f;
        // The game's static state, as a new launch has it.
        GameConstants.currentInterviewNumber = 1;
        GameConstants.currentGameState = default(GameStates);
        GameConstants.isExitGamePopupActive = false;
        StoreConstants.isStoreLoaded = false;
        StoreConstants.CURRENT_STORE_SCREEN = "credits";
        RALVENIXBackButtonHelper.isAvatarOn = RALVENIXBackButtonHelper.isPauseOn = false;
        RALVENIXBackButtonHelper.ispopupOn = RALVENIXBackButtonHelper.isSettingsOn = false;
        MiscGAHelper.isSelectContentTriggered = MiscGAHelper.isInProgressTriggered = false;
        CareerConstants.currentQuestionNumber = 0;
        CareerConstants.currentSelectedDressNumber = 1;
        typeof(AnalyticsHelper).GetField("currentEvent", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, string.Empty);
        ((System.Collections.IList)typeof(AnalyticsHelper).GetField("listOfParams", BindingFlags.NonPublic | BindingFlags.Static).GetValue(null)).Clear();
        TextLocalization.Init();
        TextLocalization.SelectLanguage("English");
        Scenes.Register();
    }

    /// <summary>Starts the game from the Preloader scene and runs it into the intro.</summary>
    protected static void Launch()
    {
        Scenes.BuildPreloader();
        Host.Frame();
        Host.Frame();
    }

    /// <summary>Loads a scene (built by its Scenes builder) and runs its first frame.</summary>
    protected static void Load(string scene)
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(scene);
        Host.Frame();
        Host.Frame();
    }

    protected static string Active => UnityEngine.SceneManagement.SceneManager.GetActiveScene().name;

    /// <summary>Stores a wait's start ("WaitForResult" or "ReApply") as ResultTimer and ReApplyResultTimer do.</summary>
    protected static void StoreStart(int career, string wait, int secondsAgo)
    {
        var t = DateTime.Now.AddSeconds(-secondsAgo);
        string key = DynamicHelper.getSaveName(career) + CareerConstants.getCurrentSelectedInterviewer(career) + wait;
        PlayerPrefs.SetInt("CurrentYear" + key, t.Year);
        PlayerPrefs.SetInt("CurrentMonth" + key, t.Month);
        PlayerPrefs.SetInt("CurrentDay" + key, t.Day);
        PlayerPrefs.SetInt("CurrentHour" + key, t.Hour);
        PlayerPrefs.SetInt("CurrentMinute" + key, t.Minute);
        PlayerPrefs.SetInt("CurrentSeconds" + key, t.Second);
    }
}
