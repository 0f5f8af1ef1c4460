/*
 * Checks the Firebase analytics events the game sends, read back from FirebaseAnalytics.Events.
 * The Sent helper renders one event as "name:key=value,..." so a whole event can be compared as
 * one string. The tests cover the inprogress and select_content events logged from taps on the
 * career list, a gameplay counter logged on each play, and the batching in
 * AnalyticsHelper.LogFireBaseEvent, where parameters of one category collect until a different
 * category arrives.
 */
using System.Linq;
using Firebase.Analytics;
using Xunit;

public class AnalyticsTests : GameTest
{
    static string Sent(int index = -1)
    {
        // A negative index counts back from the end: with 5 events the default -1 reads index 4,
        // the last event sent.
        var e = FirebaseAnalytics.Events[index < 0 ? FirebaseAnalytics.Events.Count + index : index];
        // The L suffix marks long values, so an int logged as long (interview_order=1L) is told
        // apart from the string "1".
        return e.name + ":" + string.Join(",", e.parameters.Select(p => p.Name + "=" + p.Value + (p.Value is long ? "L" : "")));
    }

    [Fact]
    public void Analytics_SpeedUpTapLogsInProgressOnceUntilThePopupIsCancelled()
    {
        Launch();
        CareerConstants.setCurrentCareerStatus(1, 1);
        Load("CareerSelectionScreen");
        // The second tap comes while the speed-up popup is still open and is expected to add no
        // parameters; the third tap comes after the cancel and is expected to add them again.
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 1, 1);
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 1, 1);
        Scenes.Status.GetComponent<InProgressScript>().CancelSpeedUpPopup("HR");
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 1, 1);
        // At this point the inprogress parameters are still held in the batch; opening the store
        // is expected to send them as exactly one event.
        int before = FirebaseAnalytics.Events.Count;
        Scenes.CareerSelection.loadStore("credits");

        Assert.Equal(before + 1, FirebaseAnalytics.Events.Count);
        const string once = "round=hr,company=numbrook_analytics,interview_order=1L";
        // Two copies of the parameter set, one for the first tap and one for the tap after
        // cancelling.
        Assert.Equal("inprogress:" + once + "," + once, Sent());
    }

    [Fact]
    public void GameplayEvent_CountsEachPlay()
    {
        FlowScenes.Register();
        Launch();
        // Each pass loads dress selection and continues past the intro popup, so two plays are
        // expected to log gameplay with counts 1 and 2.
        for (int play = 0; play < 2; play++) { Load("DressSelectionScreen"); FlowScenes.Intro.continueButtonHandler(); }

        var counts = Enumerable.Range(0, FirebaseAnalytics.Events.Count).Select(i => Sent(i)).Where(e => e.StartsWith("gameplay:"));
        Assert.Equal(new[] { "gameplay:gplay_count=1L", "gameplay:gplay_count=2L" }, counts);
    }

    [Fact]
    public void Batch_IsSentWhenTheCategoryChanges_IntsAsLong_PlainEventsAtOnce()
    {
        AnalyticsHelper.LogFireBaseEvent("a", "x", "1");
        AnalyticsHelper.LogFireBaseEvent("a", "n", 2);
        // "settings" has no parameters and goes out at once, while the pending "a" batch is still
        // held back.
        AnalyticsHelper.LogFireBaseEvent("settings");
        Assert.Equal("settings:", Sent());
        AnalyticsHelper.LogFireBaseEvent("b", "y", "z");
        // "b" sends the "a" batch and "c" sends the "b" batch; "c" is still pending, so only three
        // events exist. The int 2 comes out as 2L.
        AnalyticsHelper.LogFireBaseEvent("c", "k", 3);

        Assert.Equal(new[] { "settings:", "a:x=1,n=2L", "b:y=z" }, Enumerable.Range(0, 3).Select(i => Sent(i)));
    }

    [Fact]
    public void SelectContent_FiresOnceUntilTheLockPopupIsHidden()
    {
        Launch();
        Load("CareerSelectionScreen");
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 0, 1);
        // Career 2 is tapped while the lock popup of career 1 is open, and only the tap after
        // hidePopup is expected to log it.
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 0, 2);
        Scenes.Status.GetComponent<ApplyNewScript>().hidePopup();
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 0, 2);
        Scenes.CareerSelection.loadStore("credits");

        Assert.Equal("select_content:content_type=locked,item_id=numbrook_analytics,interview_order=1L,content_type=locked,item_id=coralgate_goods,interview_order=2L", Sent());
    }
}
