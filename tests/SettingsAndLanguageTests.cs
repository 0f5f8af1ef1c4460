/*
 * Drives the settings screen through a hand-built SettingsScene. BuildSettings puts language
 * toggles, a confirmation popup, a feedback form and two localized texts on one canvas, and the
 * constructor registers it under its scene name with the store builder next to it. The static
 * fields hold handles to the built components, so tests can switch toggles and call handlers
 * directly. The tests change the language outside and inside a game, press Escape with settings
 * open over the store, and open links with and without a network.
 */
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class SettingsAndLanguageTests : GameTest
{
    /// <summary>
    /// Each BuildSettings run overwrites these, so they refer to the last built scene.
    /// </summary>
    public static SettingsScript Settings;
    public static LanguageSelectionScript Language;
    public static FeedbackScript Feedback;
    public static Text[] Texts;

    public SettingsAndLanguageTests()
    {
        Scenes.Builders["SettingsScene"] = BuildSettings;
        // The Store builder is registered here too because the Escape test opens Store and
        // SettingsScene together.
        Scenes.Builders["Store"] = StoreTests.BuildStore;
    }

    /// <summary>The SettingsScene: language toggles and popup, feedback form, texts under UpdateTextElements.</summary>
    public static void BuildSettings()
    {
        // The root stays switched off until every field is wired, and SetActive(true) at the end
        // wakes all components at once with their references already set.
        var root = Scenes.Obj("SettingsCanvas", null, false).transform;
        Settings = root.gameObject.AddComponent<SettingsScript>();
        var language = Language = root.gameObject.AddComponent<LanguageSelectionScript>();
        language.popup = Scenes.Obj("LanguagePopup", root, false);
        // The toggle order fixes the indexes the tests use: 0 is English, 3 French and 4 Italian.
        language.languageToggles = new[] { "English", "Portuguese", "Spanish", "French", "Italian" }.Select(name =>
        {
            var toggle = Scenes.Ui<Toggle>(name, root);
            // Only switching a toggle on asks for a change, and each lambda captures its own
            // toggle's language name.
            toggle.onValueChanged.AddListener(on => { if (on) language.changeLanguage(name); });
            return toggle;
        }).ToArray();

        var form = Feedback = Scenes.Obj("Feedback", root).AddComponent<FeedbackScript>();
        var panel = (form.feedbackPanel = Scenes.Obj("FeedbackPanel", root, false)).transform;
        form.feedbackText = Scenes.Ui<InputField>("FeedbackText", panel);
        form.emailText = Scenes.Ui<InputField>("EmailText", panel);
        form.submitButton = Scenes.Ui<Button>("SubmitButton", panel);
        form.submitButton.gameObject.AddComponent<Image>();
        form.SubmitButtonText = Scenes.Ui<Text>("SubmitButtonText", form.submitButton.transform);
        Scenes.Ui<Text>("Label", (form.age = Scenes.Ui<Dropdown>("Age", panel)).transform);
        Scenes.Ui<Text>("Label", (form.gender = Scenes.Ui<Dropdown>("Gender", panel)).transform);

        var texts = Scenes.Obj("Texts", root).AddComponent<UpdateTextElements>().transform;
        Texts = new[] { Scenes.Localized("credits", texts), Scenes.Localized("invites", texts) };
        // Each text's localization key is its object name, so the text named credits looks up the
        // credits key.
        foreach (var text in Texts) text.GetComponent<TextLocalize>().key = text.name;
        root.gameObject.SetActive(true);
    }

    public static void OpenFromTheCareerList()
    {
        Launch();
        Load("CareerSelectionScreen");
        Scenes.CareerSelection.showSettingsScreen();
        // One frame lets the load finish and the second runs the new scene's first Update.
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void SettingsAndLanguage_FromTheCareerList_FrenchAppliesAtOnceAndBackClosesSettings()
    {
        OpenFromTheCareerList();
        Assert.True(RALVENIXBackButtonHelper.isSettingsOn);
        // English is selected by default and no override is stored yet.
        Assert.True(Language.languageToggles[0].isOn);
        Assert.False(GameConstants.hasOverriddenLanguage);

        // Outside a game the French toggle applies at once: the language is set, the override is
        // flagged, the popup stays hidden and both texts are localized again.
        Language.languageToggles[3].isOn = true;
        Assert.Equal(("French", true, false), (GameConstants.currentLanguage, GameConstants.hasOverriddenLanguage, Language.popup.activeSelf));
        Assert.Equal(new[] { "Crédits", "Invitations" }, Texts.Select(t => t.text));

        // The back handler unloads the settings scene and clears the settings flag that the first
        // assert checked.
        Settings.backButtonHandler();
        Host.Frame();
        Assert.False(SceneManager.GetSceneByName("SettingsScene").isLoaded);
        Assert.False(RALVENIXBackButtonHelper.isSettingsOn);
    }

    [Theory]
    [InlineData(true, "Italian", "Crediti")]
    [InlineData(false, "English", "Credits")]
    public void Language_InAGame_ChangesOnlyWhenThePopupIsConfirmed(bool confirm, string language, string credits)
    {
        Launch();
        GameConstants.currentGameState = GameStates.IN_GAME;
        StoreTests.OpenAdditive("SettingsScene");
        // In a game, picking Italian only opens the popup, and language and text stay English
        // until the choice is answered.
        Language.languageToggles[4].isOn = true;
        Assert.Equal((true, "English", "Credits"), (Language.popup.activeSelf, GameConstants.currentLanguage, Texts[0].text));

        // Confirming applies Italian and closes the popup, while cancelling closes it and keeps
        // English.
        if (confirm) Language.confirmedLanguage(); else Language.CancelLanguageSelection();
        Assert.Equal((false, language, credits), (Language.popup.activeSelf, GameConstants.currentLanguage, Texts[0].text));
    }

    [Fact]
    public void Escape_ClosesSettingsFirstThenTheStore()
    {
        Launch();
        Load("CareerSelectionScreen");
        StoreTests.OpenAdditive("Store");
        StoreTests.OpenAdditive("SettingsScene");
        // The first Escape closes only SettingsScene, which was opened last, and the Store stays
        // loaded until the second press.
        Host.Frame(0.02f, KeyCode.Escape);
        Assert.Equal((false, true), (SceneManager.GetSceneByName("SettingsScene").isLoaded, SceneManager.GetSceneByName("Store").isLoaded));

        Host.Frame(0.02f, KeyCode.Escape);
        Assert.Equal((false, false), (SceneManager.GetSceneByName("Store").isLoaded, StoreConstants.isStoreLoaded));
    }

    [Theory]
    [InlineData(true)]
    [InlineData(false)]
    public void Links_OpenOnlyOnlineElseTheNoInternetAlert(bool online)
    {
        StoreTests.OpenAdditive("SettingsScene");
        // The offline state set here holds for both link calls below.
        if (!online) Application.internetReachability = NetworkReachability.NotReachable;
        Settings.MoreGames();
        Settings.PrivacyPolicy();
        // Online, MoreGames and PrivacyPolicy each open one link; offline, each raises one alert
        // instead, so the counts are 2 and 0 one way or 0 and 2 the other.
        Assert.Equal(online ? 2 : 0, Host.OpenedURLs.Count(url => url.StartsWith("http://www.studio.example/")));
        Assert.Equal(online ? 0 : 2, EtceteraAndroid.Alerts.Count);
    }
}
