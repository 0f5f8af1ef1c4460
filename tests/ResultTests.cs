/*
 * Checks the end scene's result for career 1 by setting the interviewer, total marks and dress
 * marks, then loading EndScene. The tests cover which panel shows and the career status: 3 after
 * an HR pass, 4 after a hire, 2 after a rejection. They also cover score and reward text, coins,
 * achievements, the re-apply notification and where each button leads.
 */
using Prime31;
using UnityEngine;
using Xunit;
using static FlowScenes;

public class ResultTests : FlowTest
{
    /// <summary>Opens the result of an interview with these marks, as the waiting screen's end does.</summary>
    internal static void Result(string interviewer, int total, int dress)
    {
        CareerConstants.currentSelectedInterviewer = interviewer;
        CareerConstants.totalMarks = total;
        CareerConstants.dressMarks = dress;
        Load("EndScene");
    }

    [Fact]
    public void Result_HRPassOpensTheTechnicalRound_TechnicalPassPaysAndHires()
    {
        // 180 interview marks and 100 dress marks pass HR; the interviewer switches to Technical,
        // and Next leads to dress selection for the next round.
        Result("HR", 180, 100);
        Assert.True(End.hrWinObject.activeSelf);
        Assert.Equal(3, CareerConstants.getCurrentCareerStatus(1));
        Assert.Equal("Technical", CareerConstants.currentSelectedInterviewer);
        End.nextButtonHandler();
        Host.Frame();
        Assert.Equal("DressSelectionScreen", Active);

        StoreConstants.totalCoins = 10;
        Result("Technical", 180, 100);
        Assert.True(End.technicalWinObject.activeSelf);
        Assert.Equal("85 %", End.scoreText.text);
        Assert.Equal("425", End.endRewardText.text);
        // 180 and 100 give 85 %, paying 425 coins on top of the 10 held, 435 in all.
        Assert.Equal(435, StoreConstants.totalCoins);
        Assert.Equal(1, StoreConstants.totalInterviews);
        Assert.Equal(4, CareerConstants.getCurrentCareerStatus(1));
        Assert.Equal(new[] { AchievementConstants.BRIGHT_FELLA }, GameServicesHelper.UnlockedAchievements);
        End.nextButtonHandler();
        Host.Frame();
        Assert.Equal("CareerSelectionScreen", Active);
    }

    [Theory]
    [InlineData("HR", 65, 25)]
    [InlineData("Technical", 75, 50)]
    public void Fail_RejectsAndStartsTheReapplyWait(string interviewer, int total, int dress)
    {
        DynamicConstants.WaitingTimeReApplyMinutes = 1;
        Result(interviewer, total, dress);

        Assert.Equal(2, CareerConstants.getCurrentCareerStatus(1));
        Assert.True((interviewer == "HR" ? End.hrLoseObject : End.technicalLoseObject).activeSelf);
        Assert.False(End.hrWinObject.activeSelf || End.technicalWinObject.activeSelf);
        // A one-minute re-apply wait is expected to schedule the notification 75 seconds ahead.
        Assert.Equal(("You can reapply again!", 75), (Assert.Single(EtceteraAndroid.Notifications).subtitle, EtceteraAndroid.Notifications[0].secondsFromNow));
        Assert.False(CareerConstants.CanReApply);
        Assert.Equal(0, StoreConstants.totalCoins);
        End.nextButtonHandler();
        Host.Frame();
        Assert.Equal("CareerSelectionScreen", Active);
    }

    [Theory]
    [InlineData(120, 100, "40 %", 2)]
    [InlineData(85, 25, "51.25 %", 4)]
    public void Percent_IsThreeQuartersInterviewAndAQuarterDress(int total, int dress, string percent, int status)
    {
        Result("Technical", total, dress);

        // The score is read from the win panel's label on a hire and from the lose panel's label
        // otherwise. 85 and 25 reach 51.25 % and hire; 120 and 100 give 40 % and are rejected.
        Assert.Equal(percent, status == 4 ? End.scoreText.text : End.loseScoreText.text);
        Assert.Equal(status, CareerConstants.getCurrentCareerStatus(1));
    }

    [Theory]
    [InlineData(0, "BRIGHT_FELLA")]
    [InlineData(3, "KEEN_KRACKER")]
    [InlineData(6, "GO_GETTER")]
    [InlineData(9, "EXCEPTIONAL_TALENT")]
    [InlineData(1, null)]
    public void Hires_UnlockTheirAchievementsAtOneFourSevenAndTen(int before, string achievement)
    {
        // Hires number 1, 4, 7 and 10 unlock BRIGHT_FELLA, KEEN_KRACKER, GO_GETTER and
        // EXCEPTIONAL_TALENT. A second hire unlocks nothing, and the count rises by one each time.
        AchievementConstants.totalCompletedInterviews = before;
        Result("Technical", 180, 100);

        Assert.Equal(before + 1, AchievementConstants.totalCompletedInterviews);
        Assert.Equal(achievement == null ? new string[0] : new[] { "YOUR_ACHIEVEMENT_ID_" + achievement }, GameServicesHelper.UnlockedAchievements);
    }

    [Fact]
    public void Home_ShowsAnInterstitialWhenAdsAreOnAndGoesToTheCareerList()
    {
        DynamicConstants.showInGameAds = true;
        Result("HR", 100, 100);
        End.HomeButtonHandler();
        Host.Frame();

        Assert.Equal("CareerSelectionScreen", Active);
        // With in-game ads on, Home shows the phone interstitial and then goes to the career list.
        Assert.Equal(new[] { AdConstants.INTERSTITIAL_PHONE_ID }, MoPub.InterstitialsShown);
    }
}
