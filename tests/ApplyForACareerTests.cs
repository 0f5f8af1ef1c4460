/*
 * Drives the Apply button of a career entry on the list that Play opens and checks where it leads.
 * An open career resets its saved marks and moves to dress selection, a locked career shows the
 * lock popup and stays on the list, unlocking spends one invite or opens the out-of-invites
 * prompt, and offline play is blocked by the offline popup once GameConstants.offlinePlays allows
 * no more.
 */
using UnityEngine;
using Xunit;

public class ApplyForACareerTests : CareerScreenTest
{
    [Fact]
    public void ApplyForACareer_OpenCareer_ResetsItsMarksAndLoadsDressSelection()
    {
        Launch();
        // Saves 60 marks for career 0, so the later checks can see whether Apply reset them to 0
        // or left them.
        SetMarks(0, 60);
        Play();
        Click(0, "ApplyButton");

        Assert.Equal(0, Marks(0));
        Assert.Equal(0, GameConstants.currentInterviewNumber);
        Assert.Equal("DressSelectionScreen", Active);
    }

    [Fact]
    public void LockedCareer_ShowsTheLockPopupWithItsJobProfile_AndStaysOnTheList()
    {
        // French makes the popup read its job profile from the French column of the localization
        // table.
        Application.systemLanguage = SystemLanguage.French;
        Launch();
        SetMarks(0, 60);
        Play();
        Click(1, "ApplyButton");

        var apply = Status<ApplyNewScript>();
        Assert.True(apply.interviewLockPopup.activeSelf);
        Assert.Equal("Analyste de données", apply.jobProfileText.text);
        Assert.Equal("CareerSelectionScreen", Active);
        Assert.Equal(60, Marks(0));
    }

    [Theory]
    [InlineData(2, 1, 0, "DressSelectionScreen", "")]
    [InlineData(0, 0, -1, "CareerSelectionScreen", "Get more invites")]
    public void UnlockCareer_SpendsOneInvite_OrOpensOutOfInvites(int invites, int left, int status, string scene, string prompt)
    {
        Launch();
        StoreConstants.totalInterviews = invites;
        Play();
        Click(2, "ApplyButton");
        Status<ApplyNewScript>().unlockCareer();
        // Lets the scene change take effect before Active is read.
        Host.Frame();

        Assert.Equal(left, StoreConstants.totalInterviews);
        Assert.Equal(status, CareerConstants.getCurrentCareerStatus(2));
        Assert.Equal(scene, Active);
        Assert.Equal(prompt, Prompt);
    }

    [Theory]
    [InlineData(1, NetworkReachability.NotReachable, true)]
    [InlineData(0, NetworkReachability.NotReachable, false)]
    [InlineData(5, NetworkReachability.ReachableViaCarrierDataNetwork, false)]
    public void Offline_PastTheAllowedPlays_ShowsTheOfflinePopupInstead(int offlinePlays, NetworkReachability net, bool blocked)
    {
        Launch();
        GameConstants.offlinePlays = offlinePlays;
        Application.internetReachability = net;
        Play();
        Click(0, "ApplyButton");

        Assert.Equal(blocked, Status<ApplyNewScript>().offlinePopup.activeSelf);
        Assert.Equal(blocked ? "CareerSelectionScreen" : "DressSelectionScreen", Active);
    }
}
