/*
 * Exercises the buttons of a career after its interview, with statuses as these tests use them: 0
 * open, 1 waiting for the result, 2 waiting to reapply, 3 result ready, 4 hired. After and
 * InProgressSince set up career 1 and open the list; each test then taps a button and checks
 * coins, invites, the popup shown and the scene reached. Speed-ups are priced by interviewer, 500
 * credits after HR and 650 after Technical, and a wait older than its length turns into the next
 * status when the list opens.
 */
using UnityEngine;
using Xunit;

public class CareerStatusActionsTests : CareerScreenTest
{
    /// <summary>Career 1 after its interview with the given interviewer: status, wait start and coins, then the list.</summary>
    static void After(string interviewer, int status, int coins, int invites = 0)
    {
        Launch();
        GameConstants.currentInterviewNumber = 1;
        CareerConstants.currentSelectedInterviewer = interviewer;
        CareerConstants.setCurrentCareerStatus(1, status);
        // A timer object is made only for the status whose wait it runs: ResultTimer for 1,
        // ReApplyResultTimer for 2.
        if (status == 1) Host.Make<ResultTimer>("ResultTimer");
        if (status == 2) Host.Make<ReApplyResultTimer>("ReApplyResultTimer");
        StoreConstants.totalCoins = coins;
        StoreConstants.totalInterviews = invites;
        Play();
        Host.Frame();
    }

    [Fact]
    public void CareerStatusActions_InProgressSpeedUp_ShowsThePriceChargesItAndOpensTheResult()
    {
        // 600 credits against the HR price of 500 leaves the 100 checked below.
        After("HR", 1, 600);
        Click(1, "SpeedUpButton");
        var inProgress = Status<InProgressScript>();
        Assert.True(inProgress.speedUpHRPopup.activeSelf);
        Assert.Equal("500", inProgress.speedUpHRText.text);

        inProgress.SpeedUpProcess("HR");
        Host.Frame();
        Assert.Equal(100, StoreConstants.totalCoins);
        Assert.Equal("EndScene", Active);
    }

    [Theory]
    [InlineData(700, 50, "EndScene", "")]
    [InlineData(600, 600, "CareerSelectionScreen", "Get more credits")]
    public void TechnicalSpeedUp_ChargesItsOwnPrice_OrOpensOutOfCredits(int coins, int left, string scene, string prompt)
    {
        After("Technical", 1, coins);
        Click(1, "SpeedUpButton");
        var inProgress = Status<InProgressScript>();
        Assert.True(inProgress.speedUpTechnicalPopup.activeSelf);
        Assert.Equal("650", inProgress.speedUpTechnicalText.text);

        inProgress.SpeedUpProcess("Technical");
        Host.Frame();
        Assert.Equal(left, StoreConstants.totalCoins);
        Assert.Equal(scene, Active);
        Assert.Equal(prompt, Prompt);
    }

    /// <summary>Career 1 in progress under a result wait of the given minutes that began secondsAgo, then the list.</summary>
    static void InProgressSince(int minutes, int secondsAgo)
    {
        Launch();
        DynamicConstants.WaitingTimeResultMinutes = minutes;
        CareerConstants.setCurrentCareerStatus(1, 1);
        StoreStart(1, "WaitForResult", secondsAgo);
        Play();
        Host.Frame();
    }

    [Theory]
    [InlineData(0, 30)]
    [InlineData(5, 3630)]
    public void InProgressTimer_OlderThanTheWait_MakesTheResultReady_WhichOneClickOpens(int minutes, int secondsAgo)
    {
        InProgressSince(minutes, secondsAgo);

        // Opening the list is expected to move the expired wait from status 1 to 3.
        Assert.Equal(3, CareerConstants.getCurrentCareerStatus(1));
        Assert.Equal("ResultButton", Shown(1));
        int clicks = 0;
        // Counts CAREER_SELECTED broadcasts, so a double dispatch from one click would show as 2.
        Messenger.AddListener<int, int>(MessengerConstants.CAREER_SELECTED, (status, career) => clicks++);
        Click(1, "ResultButton");
        Assert.Equal(1, clicks);
    }

    [Fact]
    public void InProgressTimer_ShowsTheMinutesAndSecondsLeft()
    {
        InProgressSince(5, 150);

        Assert.Equal("SpeedUpButton", Shown(1));
        // Two adjacent values are accepted, since a second may pass between storing the start and
        // reading the timer text.
        Assert.Contains(Items[1].GetComponentInChildren<ChapterTimerUI>().minute.text, new[] { "02:45", "02:44" });
    }

    [Theory]
    [InlineData(false, "Result Ready", "EndScene")]
    [InlineData(true, "Next Round", "DressSelectionScreen")]
    public void ResultReady_OpensTheResult_OrAfterTheHRResultTheNextRound(bool hrSeen, string label, string scene)
    {
        Launch();
        GameConstants.currentInterviewNumber = 2;
        CareerConstants.hasSeenHR_Result = hrSeen;
        CareerConstants.setCurrentCareerStatus(2, 3);
        Play();
        Assert.Equal(label, Items[2].resultReadyText.text);

        Click(2, "ResultButton");
        Assert.Equal(2, GameConstants.currentInterviewNumber);
        Assert.Equal(scene, Active);
    }

    [Fact]
    public void ReApply_WaitCanBeSpedUp_ThenSpendsAnInvite()
    {
        After("HR", 2, 600, 1);
        // Opening the list with career 1 waiting to reapply is expected to schedule exactly one
        // notification.
        Assert.Single(Prime31.EtceteraAndroid.Notifications);
        Click(1, "ReApplyButton");
        var reApply = Status<ReApplyScript>();
        Assert.True(reApply.reApplySpeedUpPopup.activeSelf);
        Assert.Equal("500", reApply.reApplySpeedUpText.text);

        // 600 - 500 = 100 credits, and the speed-up popup gives way to the reapply popup.
        reApply.ReApplySpeedUp();
        Assert.Equal(100, StoreConstants.totalCoins);
        Assert.False(reApply.reApplySpeedUpPopup.activeSelf);
        Assert.True(reApply.reApplyPopup.activeSelf);

        reApply.ReApply();
        Host.Frame();
        // The one invite is spent and career 1 is reset to status 0.
        Assert.Equal(0, StoreConstants.totalInterviews);
        Assert.Equal(0, CareerConstants.getCurrentCareerStatus(1));
        Assert.Equal("DressSelectionScreen", Active);
    }

    [Fact]
    public void ReApplySpeedUp_WithTooFewCredits_OpensOutOfCreditsAndKeepsTheWait()
    {
        // 499 credits is one short of the 500 price, so nothing is charged and the reapply popup
        // stays closed.
        After("HR", 2, 499, 1);
        Click(1, "ReApplyButton");
        Status<ReApplyScript>().ReApplySpeedUp();

        Assert.Equal(499, StoreConstants.totalCoins);
        Assert.Equal("Get more credits", Prompt);
        Assert.False(Status<ReApplyScript>().reApplyPopup.activeSelf);
    }

    [Theory]
    [InlineData(0, 30)]
    [InlineData(5, 3630)]
    public void ReApplyTimer_OlderThanTheWait_OpensReapplyAtOnce_WhichNeedsAnInvite(int minutes, int secondsAgo)
    {
        Launch();
        DynamicConstants.WaitingTimeReApplyMinutes = minutes;
        GameConstants.currentInterviewNumber = 1;
        // CanReApply starts false; the expired wait alone is expected to open the reapply popup
        // without the speed-up step.
        CareerConstants.CanReApply = false;
        CareerConstants.setCurrentCareerStatus(1, 2);
        StoreStart(1, "ReApply", secondsAgo);
        Play();
        Host.Frame();
        Click(1, "ReApplyButton");
        var reApply = Status<ReApplyScript>();
        Assert.True(reApply.reApplyPopup.activeSelf);
        Assert.False(reApply.reApplySpeedUpPopup.activeSelf);

        reApply.ReApply();
        Host.Frame();
        // Reapplying is expected to stop at the out-of-invites prompt, leaving status 2 and the
        // list in place.
        Assert.Equal("Get more invites", Prompt);
        Assert.Equal(2, CareerConstants.getCurrentCareerStatus(1));
        Assert.Equal("CareerSelectionScreen", Active);
    }

    [Fact]
    public void Improve_OnAHiredCareer_RestartsThatCareerWithHR()
    {
        Launch();
        SetMarks(0, 40);
        // Marks are saved for two careers so the test can show that Improve clears only the career
        // it restarts.
        SetMarks(2, 90);
        CareerConstants.currentSelectedInterviewer = "Technical";
        CareerConstants.setCurrentCareerStatus(2, 4);
        Play();
        Click(2, "ImproveButton");

        Assert.Equal(2, GameConstants.currentInterviewNumber);
        Assert.Equal(0, Marks(2));
        Assert.Equal(40, Marks(0));
        // The interviewer, set to Technical above, goes back to HR for the restarted career.
        Assert.Equal("HR", CareerConstants.getCurrentSelectedInterviewer(2));
        Assert.Equal("improve", GameConstants.last_applied_state);
        Assert.Equal("DressSelectionScreen", Active);
    }
}
