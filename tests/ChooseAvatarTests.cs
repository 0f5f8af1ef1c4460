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

        Screen.GetComponent<AvatarSelectionScript>().selectAvatar("girl2");
        Screen.GetComponent<MentorSelectionScript>().continueSelected();
        Assert.False(Screen.activeSelf);
        Assert.Equal("girl2", GameConstants.selectedAvatar);

        Scenes.CareerSelection.BackButtonHandler();
        Host.Frame();
        Host.Frame();
        Play();
        Assert.False(Screen.activeSelf);
    }

    [Theory]
    [InlineData("B2", "Mentor0")]
    [InlineData("girl1", "Mentor1")]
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
