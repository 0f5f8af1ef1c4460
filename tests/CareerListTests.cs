/*
 * Checks what each career entry shows once the list is opened: its localized job profile, the one
 * visible button for its status, the final score on a hired career, and the avatar screen that
 * appears on the first visit.
 */
using System.Linq;
using UnityEngine;
using Xunit;

public class CareerListTests : CareerScreenTest
{
    [Fact]
    public void CareerList_ShowsEachCareersLocalizedProfileScoreAndStatusButton_AndTheAvatarScreen()
    {
        Application.systemLanguage = SystemLanguage.French;
        Launch();
        GameConstants.currentInterviewNumber = 2;
        // Career 2 is made hired with a final score of 84, so only it shows ImproveButton and the
        // 84.
        CareerConstants.setCurrentCareerStatus(2, 4);
        CareerConstants.finalPercent = "84";
        Play();

        Assert.Equal(new[] { "Ingénieur logiciel", "Analyste de données", "Responsable des ventes" }, Items.Select(i => i.companyNameText.text));
        Assert.Equal(new[] { "ApplyButton", "ApplyButton + Lock", "ImproveButton" }, Items.Select(i => Scenes.ShownButton(i.gameObject)));
        Assert.Equal(new[] { "", "", "84" }, Items.Select(i => i.improveButtonFinalText.text));
        Assert.True(Scenes.CareerSelection.avatarSelectionScreen.activeSelf);
    }

    [Theory]
    [InlineData(1, "SpeedUpButton")]
    [InlineData(2, "ReApplyButton")]
    [InlineData(3, "ResultButton")]
    public void WaitingStatuses_ShowTheirOneButton_WhileTheWaitRuns(int status, string shown)
    {
        Launch();
        CareerConstants.setCurrentCareerStatus(1, status);
        // Both waits start now, so neither has run out and the status set above is expected to
        // stay unchanged after the extra frame.
        StoreStart(1, "WaitForResult", 0);
        StoreStart(1, "ReApply", 0);
        Play();
        Host.Frame();

        Assert.Equal(shown, Shown(1));
        Assert.Equal(status, CareerConstants.getCurrentCareerStatus(1));
    }
}
