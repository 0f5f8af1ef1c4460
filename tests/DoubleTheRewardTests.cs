/*
 * Checks that the rewarded video on the result screen doubles the reward only while that screen is
 * still open.
 */
using Xunit;
using static FlowScenes;

public class DoubleTheRewardTests : FlowTest
{
    [Fact]
    public void DoubleTheReward_TheRewardedVideoPaysTheRewardAgain()
    {
        ResultTests.Result("Technical", 180, 100);
        End.DoubleCoins();

        Assert.Equal(new[] { "double_bonus" }, MoPub.RewardedShown);
        // The Technical result paid 425, as the second test shows, and the video pays it again:
        // 425 + 425 = 850.
        Assert.Equal(850, StoreConstants.totalCoins);
        Assert.Equal("850", End.endRewardText.text);
        Assert.False(End.watchAVideoButton.activeSelf);
        Assert.False(End.doubleVideoText.activeSelf);
    }

    [Fact]
    public void AVideoWatchedAfterLeavingTheResult_PaysNothing()
    {
        ResultTests.Result("Technical", 180, 100);
        End.HomeButtonHandler();
        UnityEngine.Host.Frame();
        // The video completes after leaving the result, and the coins stay at the 425 already
        // paid.
        RALVENIXAdHelper.ShowRewardedVideo("double_bonus", string.Empty);

        Assert.Equal(425, StoreConstants.totalCoins);
    }
}
