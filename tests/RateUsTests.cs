/*
 * Checks when the rate-us panel appears: on the first day after three wins, and on play days two
 * and three without wins, never twice in a row. Rate Later keeps the stored first-play date. Rate
 * Now opens the store page when online and shows an alert offline, leaving RateUsDone false.
 */
using System;
using Prime31;
using UnityEngine;
using Xunit;

public class RateUsTests : GameTest
{
    static GameObject panel;

    /// <summary>
    /// A negative daysAgo stores no date, so the launch runs as a first session; otherwise the
    /// first-play date is written as DateTime.ToBinary text. The panel is created after Launch, and
    /// the script's first frame runs before returning.
    /// </summary>
    static RateUsScript StartWithRateUs(int daysAgo = -1)
    {
        if (daysAgo >= 0) PlayerPrefs.SetString("DateString", DateTime.Now.AddDays(-daysAgo).ToBinary().ToString());
        Launch();
        panel = Scenes.Obj("RateUsPanel", null, false);
        var rateUs = Host.Make<RateUsScript>("RateUs", null, s => s.rateUsPanel = panel);
        Host.Frame();
        return rateUs;
    }

    /// <summary>Asks as a won result does; tells whether the panel came up.</summary>
    static bool Check()
    {
        // Hiding the panel first means the result reflects only this call.
        panel.SetActive(false);
        RateUsScript.rateUsScript.CheckForRateUsPopup();
        return panel.activeSelf;
    }

    [Fact]
    public void RateUs_DayOneAfterThreeWinsShowsOnceAndRateNowOpensTheStorePage()
    {
        var rateUs = StartWithRateUs();
        GameConstants.RateUsWinCount = 2;
        Assert.False(Check());
        GameConstants.RateUsWinCount = 3;
        Assert.True(Check());
        // The phone banner is hidden while the panel is up.
        Assert.False(MoPub.BannerShown[AdConstants.BANNER_PHONE_ID]);
        Assert.False(Check());

        rateUs.RateUsNow();
        Assert.False(panel.activeSelf);
        Assert.True(GameConstants.RateUsDone);
        Assert.Equal(new[] { "market://details?id=com.ralnovan.interviewacademy" }, Host.OpenedURLs);
    }

    [Fact]
    public void FirstSession_StoresTheFirstPlayDate()
    {
        StartWithRateUs();
        var stored = DateTime.FromBinary(Convert.ToInt64(PlayerPrefs.GetString("DateString", "0")));
        Assert.InRange((DateTime.Now - stored).TotalMinutes, 0, 1);
    }

    [Theory]
    [InlineData(1, true)]
    [InlineData(2, true)]
    [InlineData(3, false)]
    public void LaterDays_ShowOnceOnDaysTwoAndThreeWithoutWins_LaterKeepsItAndTheFirstDateStays(int daysAgo, bool shown)
    {
        // One and two days ago are play days two and three and show the panel; three days ago is
        // day four and does not.
        var rateUs = StartWithRateUs(daysAgo);
        string firstDate = PlayerPrefs.GetString("DateString");
        Assert.Equal(shown, Check());
        rateUs.RateUsLater();
        Assert.False(panel.activeSelf);
        Assert.False(GameConstants.RateUsDone);
        Assert.False(Check());
        Assert.Equal(firstDate, PlayerPrefs.GetString("DateString"));
    }

    [Fact]
    public void RateNow_Offline_ShowsTheAlertAndKeepsAsking()
    {
        var rateUs = StartWithRateUs(1);
        Assert.True(Check());
        Application.internetReachability = NetworkReachability.NotReachable;
        rateUs.RateUsNow();

        Assert.False(panel.activeSelf);
        Assert.False(GameConstants.RateUsDone);
        Assert.Empty(Host.OpenedURLs);
        Assert.Equal("No internet connection", Assert.Single(EtceteraAndroid.Alerts).title);
    }
}
