/*
 * Checks the avatar screen shown over the career list. On the first visit it opens with Mentor0;
 * choosing an avatar and continuing stores it and keeps the screen closed on later visits, and
 * that avatar is the one spawned once in dress selection and the interview. Reopening the screen
 * shows the mentor that belongs to the chosen avatar, and RALVENIXBackButtonHelper.isAvatarOn
 * stays set until an avatar is chosen.
 */
using UnityEngine;
using Xunit;

public class ChooseAvatarTests : CareerScreenTest
{
    static GameObject Screen => Scenes.CareerSelection.avatarSelectionScreen;
    static string Mentor => Screen.GetComponent<MentorSelectionScript>().mentorImage.sprite.name;

    [Fact]
    public void ChooseAvatar_StoresTheAvatar_ContinueClosesTheScreen_NextVisitKeepsItClosed()
    {
        Launch();
        Play();
        Assert.True(Screen.activeSelf);
        Assert.Equal("Mentor0", Mentor);

        Screen.GetComponent<AvatarSelectionScript>().selectAvatar("g1");
        Screen.GetComponent<MentorSelectionScript>().continueSelected();
        Assert.False(Screen.activeSelf);
        Assert.Equal("g1", GameConstants.selectedAvatar);

        // Goes back to the intro and lets the change run for two frames, so Play can open the list
        // again.
        Scenes.CareerSelection.BackButtonHandler();
        Host.Frame();
        Host.Frame();
        Play();
        Assert.False(Screen.activeSelf);

        FlowScenes.Register();
        // One invite is enough to unlock career 2 and reach dress selection with the stored
        // avatar.
        StoreConstants.totalInterviews = 1;
        Click(2, "ApplyButton");
        Status<ApplyNewScript>().unlockCareer();
        Host.Frame();
        FlowScenes.Intro.continueButtonHandler();
        // Three seconds is how long the dress screen takes to appear after the intro popup (see
        // DressUpTests).
        Host.Frame(3f);
        Assert.Equal(1, FlowScenes.Spawned("g1"));
        FlowScenes.Dress.loadInterview();
        FlowScenes.Dress.NotPerfectDressPopupHandler();
        Host.Frame();
        Assert.Equal("InterviewScene1", Active);
        // The count is still 1 after the interview loads, so the avatar is not spawned a second
        // time.
        Assert.Equal(1, FlowScenes.Spawned("g1"));
    }

    [Theory]
    [InlineData("B1", "Mentor0")]
    [InlineData("g1", "Mentor1")]
    public void ReopenedAvatarScreen_ShowsTheChosenAvatarsMentor_AndChoosingFreesTheBackKey(string avatar, string mentor)
    {
        Launch();
        Play();
        Screen.GetComponent<AvatarSelectionScript>().selectAvatar(avatar);
        Screen.GetComponent<MentorSelectionScript>().continueSelected();

        Scenes.CareerSelection.showAvatarSelectionScreen();
        Assert.Equal(mentor, Mentor);
        Assert.True(RALVENIXBackButtonHelper.isAvatarOn);
        Screen.GetComponent<AvatarSelectionScript>().selectAvatar(avatar);
        Assert.False(RALVENIXBackButtonHelper.isAvatarOn);
    }
}
