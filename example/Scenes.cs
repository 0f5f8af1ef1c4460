// The engine's part for the scenes the start goes through: each builder makes the objects a scene
// would hold and sets their public fields, as the scene file would. Tests build on these too.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

/// <summary>
/// Holds the scene builders and the objects the last build made, so Program and tests can reach
/// them without searching by name.
/// </summary>
public static class Scenes
{
    /// <summary>
    /// Keyed by scene name. A loaded scene with no entry, such as Preloader, gets nothing built, so
    /// a test that loads another scene must add its builder here first.
    /// </summary>
    public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>
    {
        { "IntroScene", () => BuildIntro() },
        { "CareerSelectionScreen", () => BuildCareerSelection() },
    };

    /// <summary>
    /// Each builder overwrites its field on every load. Once the scene unloads, the old object is
    /// destroyed, so the field compares equal to null even though the reference is still held.
    /// </summary>
    public static IntroScript Intro;
    public static ChapterSelectionUIScript CareerSelection;
    public static CareerStatusParent Status;
    public static InfiniteScroll CareerList;
    public static OutOfValuesScript OutOfValues;

    /// <summary>Builds each scene as it loads.</summary>
    public static void Register()
    {
        // Each call adds another handler, so calling Register twice builds every scene twice.
        // Host.Reset clears sceneLoaded, so Register must be called again after a reset.
        SceneManager.sceneLoaded += (scene, mode) =>
        {
            // The handler runs while SceneManager is still loading the scene, so every object a
            // builder creates belongs to that scene and is destroyed when the scene unloads.
            if (Builders.TryGetValue(scene.name, out var build)) build();
        };
    }

    /// <summary>
    /// The object is deactivated before any component is added to it. With active false, components
    /// added later get no Awake or OnEnable until something activates the object.
    /// </summary>
    public static GameObject Obj(string name, Transform parent = null, bool active = true)
    {
        var go = new GameObject(name);
        if (parent != null) go.transform.SetParent(parent, false);
        go.SetActive(active);
        return go;
    }

    /// <summary>
    /// With active false, the new component stays dormant until the object or a parent makes it
    /// active.
    /// </summary>
    public static T Ui<T>(string name, Transform parent = null, bool active = true) where T : Component
    {
        return Obj(name, parent, active).AddComponent<T>();
    }

    /// <summary>A text whose key TextLocalize fills in.</summary>
    public static Text Localized(string name, Transform parent, bool active = true)
    {
        var text = Ui<Text>(name, parent, active);
        // TextLocalize is added after the Text, so when the object is active, any Awake or
        // OnEnable it has already finds the Text on the object.
        text.gameObject.AddComponent<TextLocalize>();
        return text;
    }

    public static void BuildPreloader()
    {
        // Host.Make activates each object before returning, so these wake one after another in
        // this order, and PreloaderScript wakes last, with the other four already in place.
        Host.Make<MessengerHelper>("MessengerHelper");
        Host.Make<DateMaster>("DateMaster");
        Host.Make<DeviceSize>("DeviceSize");
        Host.Make<RALVENIXBackButtonHelper>("BackButtonHelper");
        Host.Make<PreloaderScript>("Preloader");
    }

    public static void BuildIntro()
    {
        // The panel is built first and left inactive, so the setup can hand it to IntroScript
        // before IntroScript wakes.
        var exitPanel = Obj("ExitGamePanel", null, false);
        Intro = Host.Make<IntroScript>("IntroScript", null, s => s.exitGamePanel = exitPanel);
    }

    public static void BuildCareerSelection()
    {
        var canvas = Obj("Canvas").transform;
        // The avatar screen starts inactive, so its mentor and avatar scripts wake only when the
        // screen is shown, and by then their fields are set.
        var avatarScreen = Obj("AvatarSelectionScreen", canvas, false);
        var mentor = avatarScreen.AddComponent<MentorSelectionScript>();
        avatarScreen.AddComponent<AvatarSelectionScript>();
        mentor.mentorImages = new[] { new Sprite { name = "Mentor0" }, new Sprite { name = "Mentor1" } };
        mentor.mentorImage = Ui<Image>("MentorImage", avatarScreen.transform);
        var featurePopup = Obj("FeatureYourCompanyPopup", canvas, false);
        CareerSelection = Host.Make<ChapterSelectionUIScript>("ChapterSelectionUIScript", canvas, s =>
        {
            s.avatarSelectionScreen = avatarScreen;
            s.featureYourCompanyPopup = featurePopup;
        });

        var scroll = Ui<ScrollRect>("CareerScroll", canvas);
        // Content stays inactive until it is activated after the list fields are set, so the
        // list's scripts wake with itemBase and instantiateItemCount already in place.
        var content = Obj("Content", scroll.transform, false);
        content.AddComponent<ItemControllerLimited>();
        CareerList = content.GetComponent<InfiniteScroll>();
        CareerList.itemBase = BuildCareerItem(content.transform).transform as RectTransform;
        // The number of items is the length of the CareerSaveNames array that CareerListLoader
        // stored. For example, three save names give three items, so that array must be stored
        // before this scene loads.
        CareerList.instantiateItemCount = PlayerPrefsX.GetStringArray("CareerSaveNames").Length;
        content.SetActive(true);

        BuildStatusDispatcher(canvas);
        OutOfValues = BuildOutOfValues(canvas);
    }

    /// <summary>The career list's item template: the five named buttons, the lock and the texts.</summary>
    static GameObject BuildCareerItem(Transform parent)
    {
        // The template stays inactive. GetComponentsInChildren skips inactive objects by default,
        // so Program's listing sees only the active copies and never the template.
        var item = Obj("CareerItem", parent, false);
        var ui = item.AddComponent<ChapterButtonUIScript>();
        item.AddComponent<ChapterButtonScript>();
        ui.companyLogoSprite = Ui<Image>("CompanyLogo", item.transform);
        ui.companyNameText = Ui<Text>("CompanyName", item.transform);
        var improve = Ui<Button>("ImproveButton", item.transform);
        ui.improveButtonFinalText = Ui<Text>("FinalScore", improve.transform);
        var speedUp = Ui<Button>("SpeedUpButton", item.transform);
        // The timer is built inactive and its Minute text is assigned before activation, so it
        // wakes with the text set. The text is a sibling of the timer under the button, not its
        // child.
        var timer = Obj("Timer", speedUp.transform, false).AddComponent<ChapterTimerUI>();
        timer.minute = Ui<Text>("Minute", speedUp.transform);
        timer.gameObject.SetActive(true);
        var reApply = Ui<Button>("ReApplyButton", item.transform);
        var reApplyTimer = Obj("ReApplyTimer", reApply.transform, false).AddComponent<ReApplyTimerUI>();
        reApplyTimer.minute = Ui<Text>("Minute", reApply.transform);
        reApplyTimer.speedUpObject = Obj("SpeedUp", reApply.transform);
        reApplyTimer.timeImageObject = Obj("TimeImage", reApply.transform);
        reApplyTimer.gameObject.SetActive(true);
        var result = Ui<Button>("ResultButton", item.transform);
        ui.resultReadyText = Localized("ResultReadyText", result.transform);
        Ui<Button>("ApplyButton", item.transform);
        Ui<Image>("Lock", item.transform);
        return item;
    }

    /// <summary>The object that takes CAREER_SELECTED: the five status scripts and their popups.</summary>
    public static void BuildStatusDispatcher(Transform canvas)
    {
        // The status object stays inactive while the popups and texts of ApplyNewScript,
        // InProgressScript and ReApplyScript are filled in. Those scripts must already be on the
        // object once CareerStatusParent is added, or these GetComponent calls return null.
        var go = Obj("CareerStatus", canvas, false);
        Status = go.AddComponent<CareerStatusParent>();
        var apply = go.GetComponent<ApplyNewScript>();
        apply.interviewLockPopup = Obj("InterviewLockPopup", canvas, false);
        apply.interviewLogo = Ui<Image>("InterviewLogo", apply.interviewLockPopup.transform);
        apply.jobProfileText = Ui<Text>("JobProfile", apply.interviewLockPopup.transform);
        apply.offlinePopup = Obj("OfflinePopup", canvas, false);
        var inProgress = go.GetComponent<InProgressScript>();
        inProgress.speedUpHRPopup = Obj("SpeedUpHRPopup", canvas, false);
        inProgress.speedUpTechnicalPopup = Obj("SpeedUpTechnicalPopup", canvas, false);
        inProgress.speedUpHRText = Ui<Text>("Price", inProgress.speedUpHRPopup.transform);
        inProgress.speedUpTechnicalText = Ui<Text>("Price", inProgress.speedUpTechnicalPopup.transform);
        var reApply = go.GetComponent<ReApplyScript>();
        reApply.reApplySpeedUpPopup = Obj("ReApplySpeedUpPopup", canvas, false);
        reApply.reApplyPopup = Obj("ReApplyPopup", canvas, false);
        reApply.reApplySpeedUpText = Ui<Text>("Price", reApply.reApplySpeedUpPopup.transform);
        go.SetActive(true);
    }

    /// <summary>The out-of-credits/invites prompt that OUT_OF_VALUES opens.</summary>
    public static OutOfValuesScript BuildOutOfValues(Transform canvas)
    {
        // The group is made before Make, so the setup can place the image and texts under it while
        // OutOfValuesScript is still inactive. valueImages is a two-slot array whose entries stay
        // null.
        var group = Obj("OutOfValues", canvas, false);
        return Host.Make<OutOfValuesScript>("OutOfValuesScript", canvas, s =>
        {
            s.groupObject = group;
            s.valueImage = Ui<Image>("ValueImage", group.transform);
            s.valueImages = new Sprite[2];
            s.valueText = Localized("ValueText", group.transform);
            s.valueButtonText = Localized("ValueButtonText", group.transform);
        });
    }

    /// <summary>The name of the one status button a career entry shows, with " + Lock" when locked.</summary>
    public static string ShownButton(GameObject item)
    {
        // Only direct children are checked. Lock is an Image, not a Button, so the first loop
        // skips it. Several active buttons run together, as in "ImproveButtonApplyButton", and no
        // active button gives "".
        string shown = "";
        foreach (Transform child in item.transform)
            if (child.gameObject.activeSelf && child.GetComponent<Button>() != null) shown += child.name;
        // For example, an active ApplyButton and an active Lock give "ApplyButton + Lock".
        foreach (Transform child in item.transform)
            if (child.name == "Lock" && child.gameObject.activeSelf) shown += " + Lock";
        return shown;
    }
}
