/*
 * Checks the intro screen reached by Launch: the Escape key toggles the exit panel and its exit
 * banner, the panel's No and Yes buttons quit or stay, the exit ad link opens only online, and the
 * play button moves to the career list.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class IntroScreenTests : GameTest
{
    static GameObject Panel => Scenes.Intro.exitGamePanel;

    [Fact]
    public void IntroScreen_EscapeOpensAndClosesTheExitPanel_PlayLoadsTheCareerList()
    {
        Launch();
        // One 0.02-second frame with Escape pressed acts as the device back key.
        Host.Frame(0.02f, KeyCode.Escape);
        Assert.True(Panel.activeSelf);
        Assert.True(GameConstants.isExitGamePopupActive);
        // The base setup's 1080×1920 screen at 420 dpi counts as a phone, so the phone exit banner
        // is created.
        Assert.Equal(new[] { AdConstants.EXIT_PHONE_ID }, MoPub.BannersCreated);

        Host.Frame(0.02f, KeyCode.Escape);
        Assert.False(Panel.activeSelf);
        Assert.False(GameConstants.isExitGamePopupActive);
        Assert.Contains(AdConstants.EXIT_PHONE_ID, MoPub.BannersDestroyed);

        Scenes.Intro.loadCareerSelection();
        Host.Frame();
        Assert.Equal("CareerSelectionScreen", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(false)]
    [InlineData(true)]
    public void ExitPanel_NoClosesItWithTheDevicesExitBanner_YesQuits(bool tablet)
    {
        // At 160 dpi the same 1080×1920 screen measures 6.75 by 12 inches, about 13.8 inches
        // across, so it counts as a tablet and the tablet banner is expected.
        if (tablet) DisplayMetricsAndroid.XDPI = DisplayMetricsAndroid.YDPI = 160f;
        string exitBanner = tablet ? AdConstants.EXIT_TAB_ID : AdConstants.EXIT_PHONE_ID;
        Launch();
        Host.Frame(0.02f, KeyCode.Escape);
        Assert.Equal(new[] { exitBanner }, MoPub.BannersCreated);

        Scenes.Intro.ExitGameNo();
        Assert.False(Panel.activeSelf);
        Assert.Equal(new[] { exitBanner }, MoPub.BannersDestroyed);
        Assert.False(Host.QuitCalled);

        Host.Frame(0.02f, KeyCode.Escape);
        Scenes.Intro.ExitGameYes();
        Assert.True(Host.QuitCalled);
    }

    [Theory]
    [InlineData(NetworkReachability.ReachableViaLocalAreaNetwork, 1, 0)]
    [InlineData(NetworkReachability.NotReachable, 0, 1)]
    public void ExitAd_OpensItsLinkOnlyOnline_OfflineAlerts(NetworkReachability net, int links, int alerts)
    {
        Launch();
        Application.internetReachability = net;
        Scenes.Intro.StaticExitAd();
        Assert.Equal(links, Host.OpenedURLs.Count);
        Assert.Equal(alerts, Prime31.EtceteraAndroid.Alerts.Count);
    }
}
