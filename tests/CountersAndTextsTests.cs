/*
 * Checks that the store's coin and invite counters show every change to StoreConstants without a
 * manual refresh, and that texts in the settings scene follow the language chosen there and the
 * UPDATE_TEXT broadcast.
 */
using UnityEngine;
using Xunit;

public class CountersAndTextsTests : GameTest
{
    static (string, string) Counters { get { return (StoreTests.Coins.text, StoreTests.Invites.text); } }

    /// <summary>
    /// Registers the store and settings builders under their scene names, so loading either scene
    /// builds the test copy.
    /// </summary>
    public CountersAndTextsTests()
    {
        Scenes.Builders["Store"] = StoreTests.BuildStore;
        Scenes.Builders["SettingsScene"] = SettingsAndLanguageTests.BuildSettings;
    }

    [Fact]
    public void CountersAndTexts_CountersFollowEveryChangeAndTextsFollowTheLanguage()
    {
        StoreConstants.totalCoins = 40;
        StoreConstants.totalInterviews = 3;
        Launch();
        Load("CareerSelectionScreen");
        Scenes.CareerSelection.loadStore("credits");
        Host.Frame();
        Host.Frame();
        Assert.Equal(("40", "3"), Counters);

        // addCoins adds 500 credits: 40 + 500 = 540.
        Scenes.CareerSelection.addCoins();
        Assert.Equal(("540", "3"), Counters);
        // Only the stored value changes here; the counter is expected to follow it at once.
        StoreConstants.totalInterviews--;
        Assert.Equal(("540", "2"), Counters);

        Scenes.CareerSelection.showSettingsScreen();
        Host.Frame();
        Host.Frame();
        SettingsAndLanguageTests.Language.languageToggles[2].isOn = true;
        Assert.Equal("Créditos", SettingsAndLanguageTests.Texts[0].text);
    }

    [Fact]
    public void UpdateText_ReappliesTheActiveTextsUnderItAndSkipsHiddenOnes()
    {
        StoreTests.OpenAdditive("SettingsScene");
        var texts = SettingsAndLanguageTests.Texts;
        texts[0].text = texts[1].text = "stale";
        texts[1].gameObject.SetActive(false);
        // Only the active text is rewritten; the hidden one keeps "stale".
        Messenger.Broadcast(MessengerConstants.UPDATE_TEXT, "UpdateText");
        Assert.Equal(("Credits", "stale"), (texts[0].text, texts[1].text));
    }
}
