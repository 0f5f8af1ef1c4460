/*
 * Checks the out-of-values prompt on the career list: which image, text key and button key it
 * shows for missing invites or credits, and which tab the store then opens on.
 */
using UnityEngine;
using Xunit;

public class OutOfValuesTests : GameTest
{
    static OutOfValuesScript Prompt { get { return Scenes.OutOfValues; } }

    /// <summary>
    /// The base constructor drops non-default builders, so the store builder is registered again
    /// for each test.
    /// </summary>
    public OutOfValuesTests() { Scenes.Builders["Store"] = StoreTests.BuildStore; }

    static void OpenCareerList()
    {
        Launch();
        Load("CareerSelectionScreen");
        // Index 0 is the credits image and index 1 the invites image, as AssertPrompt's callers
        // expect.
        Prompt.valueImages = new[] { new Sprite(), new Sprite() };
    }

    static void AssertPrompt(int image, string textKey, string buttonKey, string storeTab)
    {
        Assert.True(Prompt.groupObject.activeSelf);
        Assert.Same(Prompt.valueImages[image], Prompt.valueImage.sprite);
        Assert.Equal((textKey, buttonKey, storeTab), (Prompt.valueText.GetComponent<TextLocalize>().key,
            Prompt.valueButtonText.GetComponent<TextLocalize>().key, StoreConstants.CURRENT_STORE_SCREEN));
    }

    [Fact]
    public void OutOfValues_UnlockingWithoutInvites_PromptsForInvitesAndTheStoreOpensOnInvites()
    {
        OpenCareerList();
        Messenger.Broadcast(MessengerConstants.CAREER_SELECTED, 0, 1);
        Scenes.Status.GetComponent<ApplyNewScript>().unlockCareer();
        AssertPrompt(1, "outofinvites", "getmoreinvites", "invites");

        StoreTests.OpenAdditive("Store");
        Assert.True(StoreTests.UI.invitesPanel.activeSelf);
    }

    [Fact]
    public void OutOfCredits_AfterAnInvitesPrompt_ShowsTheCreditsPromptAndPointsTheStoreAtCredits()
    {
        OpenCareerList();
        Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "invites");
        // A credits prompt that follows an invites prompt overwrites the image, both keys and the
        // store tab.
        Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "credits");
        AssertPrompt(0, "outofcredits", "getmorecredits", "credits");
    }
}
