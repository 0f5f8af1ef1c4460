// The host's builders for the interview flow's scenes (dress selection, interview, pause, waiting screen, end).
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static Scenes;

/// <summary>
/// Each field holds the component made the last time its scene was built, so tests can reach scene
/// objects through these names. A rebuild replaces the reference, and nothing here clears it.
/// </summary>
public static class FlowScenes
{
    public static IntroductionPopupUI Intro;
    public static DressSelectionUIScript Dress;
    public static DressIconUIScript[] Icons;
    public static CharacterDressScript Character;
    public static DressPurchasePopupScript Purchase;
    public static GameManagerScript Game;
    public static RewindScript Rewind;
    public static PauseScript Pause;
    public static WaitingScreenUIScript Waiting;
    public static TimerUI Timer;
    public static EndScreenUIScript End;

    /// <summary>How many copies of the avatar's prefab stand under PlayerInterviewee.</summary>
    public static int Spawned(string avatar) =>
        GameObject.Find("PlayerInterviewee").GetComponentsInChildren<Transform>().Count(t => t.name == "Interviewee_" + avatar + "(Clone)");

    /// <summary>
    /// Maps the flow's scene names to the builders below in the shared Scenes.Builders table, so
    /// loading one of these names builds that scene. GameTest's constructor drops non-default
    /// entries, so these must be registered after the base constructor has run.
    /// </summary>
    public static void Register()
    {
        Builders["DressSelectionScreen"] = BuildDressSelection;
        Builders["InterviewScene1"] = BuildInterview;
        Builders["PauseScene"] = () => Pause = Host.Make<PauseScript>("PauseScript");
        Builders["WaitingScreen"] = BuildWaiting;
        Builders["EndScene"] = BuildEnd;
    }

    /// <summary>
    /// Builds the dress selection scene under one canvas. The intro popup starts shown, while the
    /// pre-loading screen, dress screen and purchase popup start hidden. The player character, its
    /// six outfits, the six dress icons and the scene's out-of-values prompt are wired to the
    /// scripts that reference them.
    /// </summary>
    static void BuildDressSelection()
    {
        var canvas = Obj("Canvas").transform;
        var popup = Obj("IntroductionPopup", canvas);
        var preLoading = Obj("PreLoadingDressScreen", canvas, false);
        var screen = Obj("DressSelectionScreen", canvas, false).transform;
        var player = Obj("PlayerInterviewee");
        Character = Obj("Character", player.transform).AddComponent<CharacterDressScript>();
        Character.gameObject.AddComponent<SpriteRenderer>();
        Character.characterName = "B1";
        var outfits = Character.gameObject.AddComponent<DressScript>();
        outfits.dresses = new GameObject[6];
        // Outfit slot n (zero-based) holds the object named Outfit n+1, so dresses[0] is Outfit1.
        for (int n = 0; n < 6; n++) outfits.dresses[n] = Obj("Outfit" + (n + 1), Character.transform);
        Intro = Host.Make<IntroductionPopupUI>("IntroductionPopupUI", canvas, s =>
        {
            s.IntroductionPopup = popup;
            s.CompanyNameText = Ui<Text>("CompanyName", popup.transform);
            s.CompanyTypeText = Ui<Text>("CompanyType", popup.transform);
            s.JobProfileText = Ui<Text>("JobProfile", popup.transform);
            s.InterviewerText = Ui<Text>("Interviewer", popup.transform);
            s.interviewRoundText = Ui<Text>("Round", popup.transform);
            s.InterviewLogo = Ui<Image>("InterviewLogo", popup.transform);
            s.logoJobProfileText = Ui<Text>("LogoJobProfile", popup.transform);
            s.mentorImages = new Sprite[2];
            s.mentorImage = Ui<Image>("Mentor", popup.transform);
            s.preLoadingDressScreen = preLoading;
            s.preLoadingDressText = Localized("PreLoadingText", preLoading.transform);
        });
        var purchase = Obj("PurchasePopup", canvas, false);
        Purchase = purchase.AddComponent<DressPurchasePopupScript>();
        Purchase.dressPurchasePopupText = Ui<Text>("Text", purchase.transform);
        Purchase.dressPurchasePriceText = Ui<Text>("Price", purchase.transform);
        Purchase.avatarParent = player;
        Dress = Host.Make<DressSelectionUIScript>("DressSelectionUIScript", canvas, s =>
        {
            s.dressSelectionScreen = screen.gameObject;
            s.purchasePopup = purchase;
            s.nextButton = Obj("NextButton", screen);
            s.buyButton = Obj("BuyButton", screen);
            s.notPerfectDressPopup = Obj("NotPerfectDressPopup", canvas, false);
        });
        Icons = new DressIconUIScript[6];
        for (int n = 1; n <= 6; n++)
        {
            var icon = Obj("Dress" + n, screen);
            // Children are created in this order, so Highlight, DressImage, PricePanel and
            // PerfectBadge sit at child indices 0 to 3. The next lines rely on index 1 being
            // DressImage and index 2 being PricePanel.
            foreach (var part in new[] { "Highlight", "DressImage", "PricePanel", "PerfectBadge" }) Obj(part, icon.transform);
            icon.transform.GetChild(1).gameObject.AddComponent<Image>();
            Obj("Coin", icon.transform.GetChild(2));
            Ui<Text>("Price", icon.transform.GetChild(2));
            icon.AddComponent<Button>();
            Icons[n - 1] = icon.AddComponent<DressIconUIScript>();
            // Button numbers run from 1 to 6 while the array is zero-based, so Icons[0] is button
            // 1.
            Icons[n - 1].currentDressButtonNumber = n;
        }
        // Scenes.OutOfValues points at the prompt of whichever scene was built last; the interview
        // and waiting builders replace it the same way.
        OutOfValues = BuildOutOfValues(canvas);
    }

    /// <summary>
    /// Builds the interview scene: empty holders for the interviewers and the player, hidden HR and
    /// technical objects handed to the game manager, a results object, and the rewind script with
    /// its hidden popup, tutorial and price label.
    /// </summary>
    static void BuildInterview()
    {
        var hr = Obj("HRObject", null, false);
        var technical = Obj("TechnicalObject", null, false);
        foreach (var name in new[] { "HRInterviewer", "TechnicalInterviewer", "PlayerInterviewee", "PlayerZoomed", "Careers" }) Obj(name);
        // The rewind button exists at build time, but InterviewTests expect GameObject.Find to no
        // longer return it once the scene has loaded.
        Ui<Button>("RewindButton");
        Game = Host.Make<GameManagerScript>("GameManager", null, g => { g.HRObject = hr; g.technicalObject = technical; });
        Host.Make<ResultsScript>("Results");
        Rewind = Host.Make<RewindScript>("Rewind", null, r =>
        {
            r.rewindPopup = Obj("RewindPopup", null, false);
            r.rewindTutorial = Obj("RewindTutorial", null, false);
            r.rewindPriceText = Ui<Text>("Price", r.rewindPopup.transform);
        });
        OutOfValues = BuildOutOfValues(Obj("Canvas").transform);
    }

    /// <summary>
    /// Builds the waiting screen: the result timer, the waiting UI with its hidden loading screen
    /// and speed-up price, the minute and second labels, and the scene's out-of-values prompt.
    /// </summary>
    static void BuildWaiting()
    {
        Host.Make<ResultTimer>("ResultTimer");
        Waiting = Host.Make<WaitingScreenUIScript>("WaitingScreen", null, w =>
        {
            w.loadingScreen = Obj("Loading", null, false);
            w.speedUpPriceText = Ui<Text>("SpeedUpPrice");
        });
        Timer = Host.Make<TimerUI>("Timer", null, t => { t.minute = Ui<Text>("Minute"); t.sec = Ui<Text>("Sec"); });
        OutOfValues = BuildOutOfValues(Obj("Canvas").transform);
    }

    /// <summary>
    /// Builds the end scene: the hidden rate-us panel, four hidden result panels (HR and technical,
    /// win and lose), and the shown buttons. Score and reward labels sit on the panels that display
    /// them.
    /// </summary>
    static void BuildEnd()
    {
        var canvas = Obj("Canvas").transform;
        Host.Make<RateUsScript>("RateUs", canvas, r => r.rateUsPanel = Obj("RateUsPanel", canvas, false));
        // Every end-scene object is a child of the canvas and is hidden unless active is passed as
        // true.
        GameObject Panel(string name, bool active = false) => Obj(name, canvas, active);
        End = Host.Make<EndScreenUIScript>("EndScreen", canvas, e =>
        {
            e.hrWinObject = Panel("HRWin");
            e.hrLoseObject = Panel("HRLose");
            e.technicalWinObject = Panel("TechnicalWin");
            e.technicalLoseObject = Panel("TechnicalLose");
            // Each lose panel carries its own re-apply timer; ResultTests expect a failed result
            // to schedule the re-apply notification.
            e.hrLoseObject.AddComponent<ReApplyResultTimer>();
            e.technicalLoseObject.AddComponent<ReApplyResultTimer>();
            e.replayButton = Panel("ReplayButton", true);
            e.nextButton = Panel("NextButton", true);
            // Score and reward labels live on the technical win panel, and the lose score on the
            // technical lose panel; the HR panels get no labels.
            e.scoreText = Ui<Text>("Score", e.technicalWinObject.transform);
            e.endRewardText = Ui<Text>("Reward", e.technicalWinObject.transform);
            e.loseScoreText = Ui<Text>("LoseScore", e.technicalLoseObject.transform);
            e.watchAVideoButton = Panel("WatchAVideo", true);
            e.doubleVideoText = Panel("DoubleVideoText", true);
        });
    }
}

/// <summary>Tests of the interview flow: the game launched, a career (1, Data Analyst) chosen, flow scenes registered.</summary>
public abstract class FlowTest : GameTest
{
    /// <summary>
    /// Runs after GameTest's constructor has reset the game and dropped non-default builders. It
    /// then registers the flow scenes, launches into the intro and sets career 1 to status 0.
    /// </summary>
    protected FlowTest()
    {
        FlowScenes.Register();
        Launch();
        GameConstants.currentInterviewNumber = 1;
        CareerConstants.setCurrentCareerStatus(1, 0);
    }

}
