/*
 * Covers the small scene helpers: aspect and phone detection, Messenger listeners across scene
 * loads, and the back event from the career list. It also covers background sprites, menu option
 * order, the popup's back-key flag and dress switching. Several tests build a lone component with
 * Host.Make instead of loading a scene.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class ScreenHelpersTests : GameTest
{
    [Fact]
    public void ScreenHelpers_PreloaderDetectsTheScreenAndSceneLoadsDropOnlyPassingListeners()
    {
        // The aspect is set before Launch so that the preloader's DeviceSize reads 4:3.
        Camera.main.aspect = 4f / 3f;
        Launch();
        string heard = "";
        Messenger.AddListener("Passing", () => heard += "passing ");
        Messenger.AddListener("Kept", () => heard += "kept ");
        // Only the listener marked permanent survives the career list load, so heard ends as "kept
        // ".
        Messenger.MarkAsPermanent("Kept");
        Load("CareerSelectionScreen");
        Messenger.Broadcast("Passing");
        Messenger.Broadcast("Kept");
        Messenger.Broadcast(MessengerConstants.BACK_BUTTON_TAPPED, "CareerSelection");
        // The back event from the career list reaches IntroScene once a frame has run.
        Host.Frame();

        Assert.Equal(DeviceSize.ScreenAspect.ASPECT_4_3, DeviceSize.m_curAspectRatio);
        Assert.True(DeviceSize.isPhone());
        Assert.Equal("kept ", heard);
        Assert.Equal("IntroScene", SceneManager.GetActiveScene().name);
    }

    [Theory]
    [InlineData(16f / 9f, DeviceSize.ScreenAspect.ASPECT_427_240)]
    [InlineData(1.705f, DeviceSize.ScreenAspect.ASPECT_128_75)]
    [InlineData(1.6f, DeviceSize.ScreenAspect.ASPECT_16_10)]
    public void Aspect_IsTheLastRatioWithinTwoPercent(float aspect, DeviceSize.ScreenAspect expected)
    {
        // When several ratios lie within 2 %, the later one wins: 16/9 ≈ 1.778 lands on 427:240 ≈
        // 1.779, and 1.705 lands on 128:75 ≈ 1.707.
        Camera.main.aspect = aspect;
        Host.Make<DeviceSize>("DeviceSize");
        Assert.Equal(expected, DeviceSize.m_curAspectRatio);
    }

    [Theory]
    [InlineData(600, 250, 100f, true)]
    [InlineData(1536, 2048, 264f, false)]
    public void Device_IsATabletOnlyAboveSixAndAHalfInches(int width, int height, float dpi, bool phone)
    {
        DisplayMetricsAndroid.WidthPixels = width;
        DisplayMetricsAndroid.HeightPixels = height;
        DisplayMetricsAndroid.XDPI = DisplayMetricsAndroid.YDPI = dpi;
        // 600×250 at 100 dpi is 6 by 2.5 inches, exactly 6.5 across, and stays a phone; 1536×2048
        // at 264 dpi is about 5.8 by 7.8 inches, 9.7 across, which makes a tablet.
        Assert.Equal(phone, DeviceSize.isPhone());
    }

    [Fact]
    public void Background_LoadsTheNamedSpriteKeepsItWithNoNameAndReloadsItsCopiedName()
    {
        var own = Sprite.Create(new Texture2D(1, 1), new Rect(), new Vector2());
        var named = Host.Make<BGScript>("BG", null, s => { s.gameObject.AddComponent<SpriteRenderer>(); s.bgName = "BGTest"; });
        var unnamed = Host.Make<BGScript>("BG2", null, s => s.gameObject.AddComponent<SpriteRenderer>().sprite = own);
        var shown = named.GetComponent<SpriteRenderer>();
        Assert.Equal((3, 2), (shown.sprite.texture.width, shown.sprite.texture.height));
        Assert.Same(own, unnamed.GetComponent<SpriteRenderer>().sprite);

        named.copyName();
        shown.sprite = own;
        // copyName keeps the name BGTest, so loadBG brings the named sprite back after it was
        // replaced.
        named.loadBG();
        Assert.Equal("BGTest", shown.sprite.name);
    }

    [Fact]
    public void MenuOptions_TakeTheFirstTwoPlacesOnEveryEnable()
    {
        var menu = Scenes.Obj("Menu", null, false);
        var other = Scenes.Obj("Other", menu.transform).transform;
        var randomizer = menu.AddComponent<MenuRandomizerScript>();
        randomizer.option1 = Scenes.Obj("Option1", menu.transform).transform;
        randomizer.option2 = Scenes.Obj("Option2", menu.transform).transform;
        // Runs five enables because the option order can differ each time; the two options must
        // take places 0 and 1 in some order, and the other child moves to 2.
        for (int i = 0; i < 5; i++)
        {
            menu.SetActive(true);
            Assert.Equal(new[] { 0, 1 }, new[] { randomizer.option1.GetSiblingIndex(), randomizer.option2.GetSiblingIndex() }.OrderBy(x => x));
            Assert.Equal(2, other.GetSiblingIndex());
            menu.SetActive(false);
        }
    }

    [Fact]
    public void Popup_SetsTheFlagWhileEnabledAndTheBackKeyWaitsForIt()
    {
        Launch();
        RALVENIXBackButtonHelper.isSettingsOn = true;
        var popup = Host.Make<PopupScript>("Popup");
        Host.Frame(0.02f, KeyCode.Escape);
        Assert.True(RALVENIXBackButtonHelper.ispopupOn);
        Assert.True(RALVENIXBackButtonHelper.isSettingsOn);

        popup.gameObject.SetActive(false);
        // While the popup is enabled, the back key leaves the settings flag set; once the popup is
        // disabled, back clears both flags.
        Host.Frame(0.02f, KeyCode.Escape);
        Assert.False(RALVENIXBackButtonHelper.ispopupOn);
        Assert.False(RALVENIXBackButtonHelper.isSettingsOn);
    }

    [Fact]
    public void Dress_NumberShowsThatDressAndHidesTheOthers()
    {
        var dresses = Enumerable.Range(1, 3).Select(i => Scenes.Obj("Dress" + i)).ToArray();
        Host.Make<DressScript>("Character", null, s => s.dresses = dresses);
        Messenger.Broadcast(MessengerConstants.DRESS_SELECTED, 2);
        Messenger.Broadcast(MessengerConstants.DRESS_SELECTED, 3);
        // Dress numbers are 1-based: selecting 3 shows dresses[2] and hides the rest, including
        // dress 2 shown before.
        Assert.Equal(new[] { false, false, true }, dresses.Select(d => d.activeSelf));
    }
}
