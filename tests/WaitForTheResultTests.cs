/*
 * Checks the waiting screen shown before a result: a single notification, the countdown, opening
 * EndScene once the wait is over, and paying credits to speed up. Each StoreStart call passes a
 * number of seconds, and the countdowns asserted after it fit a start that many seconds back.
 */
using System;
using Prime31;
using UnityEngine;
using Xunit;
using static FlowScenes;

public class WaitForTheResultTests : FlowTest
{
    [Fact]
    public void WaitForTheResult_StartsOnceCountsDownAndOpensTheResultWhenOver()
    {
        Load("WaitingScreen");
        // One notification 15 seconds out, which marks the default wait.
        Assert.Equal("Your result is ready!", Assert.Single(EtceteraAndroid.Notifications).subtitle);
        Assert.Equal(15, EtceteraAndroid.Notifications[0].secondsFromNow);
        Assert.Equal(1, CareerConstants.getCurrentCareerStatus(1));
        Assert.Equal("500", Waiting.speedUpPriceText.text);
        Assert.Equal("0 min", Timer.minute.text);
        Assert.Contains(Timer.sec.text, new[] { ": 15", ": 14" });

        // Twenty seconds is past the 15-second wait, so the second visit goes straight to EndScene
        // and adds no new notification.
        StoreStart(1, "WaitForResult", 20);
        Load("WaitingScreen");
        Assert.Single(EtceteraAndroid.Notifications);
        Assert.Equal("EndScene", Active);
        Assert.False(CareerConstants.isWaitingTimerOn);
    }

    [Fact]
    public void ASecondVisitBeforeTheEnd_KeepsTheStartAndTheCountdown()
    {
        Load("WaitingScreen");
        StoreStart(1, "WaitForResult", 5);
        Load("WaitingScreen");

        Assert.Single(EtceteraAndroid.Notifications);
        Assert.Equal("WaitingScreen", Active);
        // Fifteen minus 5 leaves 10 seconds; 9 allows for a second ticking over during the test.
        Assert.Contains(Timer.sec.text, new[] { ": 10", ": 9" });
    }

    [Fact]
    public void AWaitInMinutes_NotifiesAtItsEnd_CountsDownAndIsOverAnHourLater()
    {
        DynamicConstants.WaitingTimeResultMinutes = 5;
        Load("WaitingScreen");
        // Five minutes is 300 seconds, and with the 15 from the default case that gives 315.
        Assert.Equal(315, Assert.Single(EtceteraAndroid.Notifications).secondsFromNow);

        StoreStart(1, "WaitForResult", 150);
        Load("WaitingScreen");
        // 315 minus 150 leaves 165 seconds, shown as 2 min and : 45.
        Assert.Equal("2 min", Timer.minute.text);
        Assert.Contains(Timer.sec.text, new[] { ": 45", ": 44" });

        // 3630 seconds is far past the 315-second wait, so the result opens.
        StoreStart(1, "WaitForResult", 3630);
        Load("WaitingScreen");
        Assert.Equal("EndScene", Active);
    }

    /// <summary>
    /// HR costs 500, leaving 0; Technical costs 650, leaving 50 of 700.
    /// </summary>
    [Theory]
    [InlineData("HR", 500, 0)]
    [InlineData("Technical", 700, 50)]
    public void SpeedUp_ChargesTheRoundsPriceAndOpensTheResult(string interviewer, int coins, int left)
    {
        CareerConstants.currentSelectedInterviewer = interviewer;
        StoreConstants.totalCoins = coins;
        Load("WaitingScreen");
        Waiting.loadEndScene();
        Host.Frame();

        Assert.Equal("EndScene", Active);
        Assert.Equal(left, StoreConstants.totalCoins);
        Assert.Contains(AchievementConstants.EAGER_BEAVER, GameServicesHelper.UnlockedAchievements);
        Assert.False(CareerConstants.isWaitingTimerOn);
    }

    [Fact]
    public void SpeedUpWithoutEnoughCredits_OpensOutOfCreditsAndKeepsWaiting()
    {
        CareerConstants.currentSelectedInterviewer = "Technical";
        // 649 is one below the Technical price of 650, so nothing is charged, the out-of-credits
        // group opens and the timer keeps running.
        StoreConstants.totalCoins = 649;
        Load("WaitingScreen");
        Waiting.loadEndScene();
        Host.Frame();

        Assert.Equal("WaitingScreen", Active);
        Assert.Equal(649, StoreConstants.totalCoins);
        Assert.True(Scenes.OutOfValues.groupObject.activeSelf);
        Assert.True(CareerConstants.isWaitingTimerOn);
    }
}
