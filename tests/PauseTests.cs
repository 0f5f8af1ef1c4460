/*
 * Checks that the back key in the interview loads the pause scene alongside it and sets the pause
 * flag. It also checks that back again, resume, home and restart each close the pause, and that an
 * open rewind popup blocks pausing.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;
using static FlowScenes;

public class PauseTests : FlowTest
{
    /// <summary>
    /// True while the pause scene is loaded; the active scene stays InterviewScene1 meanwhile.
    /// </summary>
    static bool Paused => SceneManager.GetSceneByName("PauseScene").isLoaded;
    static void Back() { Host.Frame(0.02f, KeyCode.Escape); }

    [Fact]
    public void Pause_BackInGameOpensThePauseSceneAndBackAgainOrResumeClosesIt()
    {
        Load("InterviewScene1");
        Back();
        Assert.True(Paused);
        Assert.True(RALVENIXBackButtonHelper.isPauseOn);
        Assert.NotNull(Pause);

        Back();
        Assert.False(Paused);
        Assert.False(RALVENIXBackButtonHelper.isPauseOn);
        Assert.Equal("InterviewScene1", Active);

        Back();
        Pause.resumeGame();
        Host.Frame();
        Assert.False(Paused);
        Assert.NotNull(GameObject.Find("GameManager"));
    }

    [Theory]
    [InlineData("home", "CareerSelectionScreen")]
    [InlineData("restart", "InterviewScene1")]
    public void PauseButtons_LeaveThePauseForTheirScene(string button, string scene)
    {
        Load("InterviewScene1");
        Back();
        if (button == "home") Pause.homeButtonHandler(); else Pause.RestartGame();
        Host.Frame();

        Assert.Equal(scene, Active);
        Assert.False(Paused);
        Assert.False(RALVENIXBackButtonHelper.isPauseOn);
        Back();
        // After restart the player is back in the interview, so back pauses again; after home, on
        // the career list, it does not.
        Assert.Equal(button == "restart", Paused);
    }

    [Fact]
    public void BackWhileTheRewindPopupIsOpen_DoesNotPause()
    {
        Load("InterviewScene1");
        CareerConstants.currentQuestionNumber = 1;
        Rewind.showRewindPopup();
        // With the rewind popup open, the back key is expected not to pause; after CancelRewind it
        // pauses again.
        Back();
        Assert.False(Paused);

        Rewind.CancelRewind();
        Back();
        Assert.True(Paused);
    }
}
