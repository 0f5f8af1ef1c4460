/*
 * Drives the interview scene through the Fungus save manager and the Messenger MenuChoice event.
 * The tests check which interviewer and avatar clones are spawned, how answers change the marks,
 * and what a rewind costs and undoes. The expected numbers show a right answer adding 20 marks and
 * a wrong one adding none. A rewind costs 250 coins in the HR round and 375 in the technical
 * round.
 */
using Fungus;
using UnityEngine;
using Xunit;
using static FlowScenes;

public class InterviewTests : FlowTest
{
    /// <summary>Answers as the flowchart asks: a save point and the rewind save, then the choice.</summary>
    static void Answer(string text)
    {
        FungusManager.Instance.SaveManager.AddSavePoint(text);
        Rewind.saveForRewind();
        Messenger.Broadcast<string>("MenuChoice", text);
    }
    /// <summary>
    /// Hides FlowScenes.Spawned. It returns the name of the first child under the named holder, so
    /// that holder must exist and already have a child.
    /// </summary>
    static string Spawned(string holder) => GameObject.Find(holder).transform.GetChild(0).name;

    [Fact]
    public void Interview_SpawnsInterviewerAndPlayer_ScoresRightAnswers_RewindChargesAndTakesMarksBack()
    {
        CareerConstants.totalMarks = 50;
        Load("InterviewScene1");
        Assert.Equal("HR_Data_Analyst(Clone)", Spawned("HRInterviewer"));
        Assert.Equal("Interviewee_B1(Clone)", Spawned("PlayerInterviewee"));
        Assert.Equal("Interviewee_B1(Clone)", Spawned("PlayerZoomed"));
        Assert.Null(GameObject.Find("TechnicalInterviewer"));
        Assert.Null(GameObject.Find("RewindButton"));

        Answer("wrong: I like long lunches");
        Assert.Equal(50, CareerConstants.totalMarks);
        Answer("right: I ship on time");
        Assert.Equal(70, CareerConstants.totalMarks);

        StoreConstants.totalCoins = 1000;
        Rewind.showRewindPopup();
        Assert.Equal("250", Rewind.rewindPriceText.text);
        // 1000 − 250 leaves 750 coins, and the last right answer's 20 marks come off, taking the
        // total from 70 back to 50.
        Rewind.RewindFunction();
        Assert.Equal(750, StoreConstants.totalCoins);
        Assert.Equal(50, CareerConstants.totalMarks);
        Assert.False(Rewind.rewindPopup.activeSelf);
        Assert.Equal(1, CareerConstants.currentQuestionNumber);
    }

    [Theory]
    [InlineData("right", 40)]
    [InlineData("wrong", 20)]
    public void Rewind_TakesBackOnlyARightLastAnswer(string last, int before)
    {
        Load("InterviewScene1");
        StoreConstants.totalCoins = 250;
        Answer("right");
        // Two right answers give 40, and rewinding leaves 20. A right answer then a wrong one
        // gives 20, and the rewind keeps 20, so only a right last answer is taken back. All 250
        // coins are spent either way.
        Answer(last);
        Assert.Equal(before, CareerConstants.totalMarks);
        Rewind.RewindFunction();

        Assert.Equal(20, CareerConstants.totalMarks);
        Assert.Equal(0, StoreConstants.totalCoins);
    }

    [Fact]
    public void TechnicalRound_SpawnsTheTechnicalInterviewerAndRewindsAtItsPrice()
    {
        CareerConstants.currentSelectedInterviewer = "Technical";
        Load("InterviewScene1");
        Assert.Equal("Technical_Data_Analyst(Clone)", Spawned("TechnicalInterviewer"));
        Assert.Null(GameObject.Find("HRInterviewer"));

        StoreConstants.totalCoins = 400;
        Answer("wrong");
        Answer("wrong");
        Rewind.RewindFunction();
        // The technical rewind costs 375 coins: 400 − 375 = 25.
        Assert.Equal(25, StoreConstants.totalCoins);
    }

    [Theory]
    [InlineData(199, true)]
    [InlineData(250, false)]
    public void RewindWithoutEnoughCreditsOrASave_KeepsMarksAndCredits(int coins, bool saved)
    {
        Load("InterviewScene1");
        StoreConstants.totalCoins = coins;
        // Without a save, the choice is broadcast directly, skipping both the save point and the
        // rewind save.
        if (saved) Answer("right"); else Messenger.Broadcast<string>("MenuChoice", "right");
        Rewind.showRewindPopup();
        Rewind.RewindFunction();

        // With 199 coins, short of the 250 price, the out-of-values prompt opens. With 250 coins
        // but no save, no prompt appears. In both cases the coins, the 20 marks and question 1
        // stay.
        Assert.Equal(saved, Scenes.OutOfValues.groupObject.activeSelf);
        Assert.Equal(coins, StoreConstants.totalCoins);
        Assert.Equal(20, CareerConstants.totalMarks);
        Assert.Equal(1, CareerConstants.currentQuestionNumber);
    }
}
