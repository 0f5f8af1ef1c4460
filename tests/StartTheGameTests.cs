/*
 * Launches the game and checks what a first start stores: three careers with their base values,
 * the device language, career progress and the intro scene. It also checks that a later start
 * keeps that progress and adds one to the session count.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class StartTheGameTests : GameTest
{
    [Fact]
    public void StartTheGame_OnAFrenchDevice_StoresCareersInFrenchOpensCareerZeroAndLoadsIntro()
    {
        Application.systemLanguage = SystemLanguage.French;
        Launch();

        Assert.Equal(new[] { "SoftwareEngineer", "DataAnalyst", "SalesLead" }, PlayerPrefsX.GetStringArray("CareerSaveNames"));
        Assert.Equal(new[] { 5, 5, 5 }, PlayerPrefsX.GetIntArray("CareerFinalBaseValue"));
        Assert.Equal("French", GameConstants.currentLanguage);
        Assert.Equal("Ingénieur logiciel", TextLocalize.getText("job_profile_SoftwareEngineer"));
        // The first career is opened at status 0, while the second stays at -1.
        Assert.Equal(0, CareerConstants.getCurrentCareerStatus(0));
        Assert.Equal(-1, CareerConstants.getCurrentCareerStatus(1));
        Assert.False(GameConstants.isFirstTime);
        Assert.Equal(2, GameConstants.sessionCount);
        Assert.Equal("IntroScene", SceneManager.GetActiveScene().name);
        Assert.NotNull(Scenes.Intro);
    }

    [Theory]
    [InlineData(SystemLanguage.French, true, "Italian", "Responsabile vendite")]
    [InlineData(SystemLanguage.German, false, "", "Sales Lead")]
    public void Language_OverrideWinsAndUnknownLanguagesFallBackToEnglish(SystemLanguage device, bool overridden, string chosen, string salesLead)
    {
        Application.systemLanguage = device;
        // With an override, the stored choice Italian wins over the French device language;
        // without one, German falls back to English text.
        GameConstants.hasOverriddenLanguage = overridden;
        GameConstants.currentLanguage = chosen;
        Launch();

        Assert.Equal(salesLead, TextLocalize.getText("job_profile_SalesLead"));
    }

    [Fact]
    public void SecondStart_KeepsCareerProgressAndCountsTheSession()
    {
        Launch();
        CareerConstants.setCurrentCareerStatus(0, 4);
        // A new Preloader plus one frame starts the game again over the saved data, so status 4
        // must survive and the session count goes from 2 to 3.
        Host.Make<PreloaderScript>("Preloader");
        Host.Frame();

        Assert.Equal(4, CareerConstants.getCurrentCareerStatus(0));
        Assert.Equal(3, GameConstants.sessionCount);
    }
}
