/*
 * Walks the intro popup and the dress screen of a career. The popup names the company, job,
 * interviewer and round; the dress screen appears 3 s after continuing; picking a dress moves the
 * highlight and the worn dress, and buying the perfect dress costs 500 credits. The dress marks
 * carried into InterviewScene1 are 100 for the bought perfect dress, 25 for the default dress
 * after confirming, 50 for an owned dress that is not the perfect one, and 100 when the HR round
 * of career 0 skips the screen.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static FlowScenes;

public class DressUpTests : FlowTest
{
    /// <summary>
    /// Reads the first child of each icon, the highlight, as a bool per dress.
    /// </summary>
    static bool[] Highlights => Icons.Select(i => i.transform.GetChild(0).gameObject.activeSelf).ToArray();

    static void OpenDressScreen()
    {
        Load("DressSelectionScreen");
        Intro.continueButtonHandler();
        Host.Frame(3f);
    }

    /// <summary>
    /// Dress numbers start at 1, so Pick(3) clicks Icons[2].
    /// </summary>
    static void Pick(int dress) { Icons[dress - 1].GetComponent<UnityEngine.UI.Button>().onClick.Invoke(); }

    [Fact]
    public void DressUp_PopupThenDressScreen_BuyThePerfectDressAndGoToTheInterview()
    {
        Load("DressSelectionScreen");
        Assert.Equal("Company: Numbrook Analytics", Intro.CompanyNameText.text);
        Assert.Equal("Company Type: Data Services", Intro.CompanyTypeText.text);
        Assert.Equal("Job Profile: Data Analyst", Intro.JobProfileText.text);
        Assert.Equal("Interviewer: Ravi Dunmore", Intro.InterviewerText.text);
        Assert.Equal("Interview Round 1", Intro.interviewRoundText.text);

        Intro.continueButtonHandler();
        // At 2.9 s the screen is still hidden; the next 0.1 s reaches the 3 s at which it shows.
        Host.Frame(2.9f);
        Assert.False(Dress.dressSelectionScreen.activeSelf);
        Host.Frame(0.1f);
        Assert.True(Dress.dressSelectionScreen.activeSelf);
        Assert.Equal("b1_dress1", Character.dressName);
        Assert.Equal(1, Spawned("B1"));

        // 600 credits against the 500 price leaves the 100 checked after buying.
        StoreConstants.totalCoins = 600;
        Pick(3);
        Assert.Equal(new[] { false, false, true, false, false, false }, Highlights);
        Assert.Equal("b1_dress3", Character.dressName);
        Assert.Equal(new[] { false, false, true, false, false, false }, Character.GetComponent<DressScript>().dresses.Select(d => d.activeSelf));
        Assert.True(Dress.buyButton.activeSelf);
        Dress.ShowPurchasePopup();
        Assert.Equal("Do you want to buy the perfect outfit?", Purchase.dressPurchasePopupText.text);
        Purchase.DressPurchaseHandler();
        Assert.Equal(100, StoreConstants.totalCoins);
        Assert.True(Dress.nextButton.activeSelf);
        // Child 2 of the bought dress's icon is hidden once the purchase completes.
        Assert.False(Icons[2].transform.GetChild(2).gameObject.activeSelf);

        Dress.loadInterview();
        Host.Frame();
        Assert.Equal("InterviewScene1", Active);
        Assert.Equal(100, CareerConstants.totalMarks);
        Assert.Equal(100, CareerConstants.dressMarks);
    }

    [Fact]
    public void TutorialCareerHRRound_SkipsTheDressScreenWithFullDressMarks()
    {
        // Career 0 with the default HR interviewer takes the skip path straight into the
        // interview.
        GameConstants.currentInterviewNumber = 0;
        Load("DressSelectionScreen");
        Intro.continueButtonHandler();
        Host.Frame();

        Assert.Equal("InterviewScene1", Active);
        Assert.Equal(100, CareerConstants.dressMarks);
        Assert.Equal(100, CareerConstants.totalMarks);
    }

    [Fact]
    public void TechnicalRound_PopupNamesTheSecondInterviewerAndRound()
    {
        CareerConstants.currentSelectedInterviewer = "Technical";
        Load("DressSelectionScreen");

        Assert.Equal("Interviewer: Elena Furrow", Intro.InterviewerText.text);
        Assert.Equal("Interview Round 2", Intro.interviewRoundText.text);
    }

    [Fact]
    public void BuyingWithoutEnoughCredits_OpensOutOfCreditsAndBuysNothing()
    {
        OpenDressScreen();
        // 499 is one credit short, so nothing is bought and the buy button stays.
        StoreConstants.totalCoins = 499;
        Pick(4);
        Dress.ShowPurchasePopup();
        Purchase.DressPurchaseHandler();

        Assert.Equal(499, StoreConstants.totalCoins);
        Assert.True(Scenes.OutOfValues.groupObject.activeSelf);
        Assert.Equal("credits", StoreConstants.CURRENT_STORE_SCREEN);
        Assert.False(CareerConstants.isDressAlreadyPurchased(4));
        Assert.True(Dress.buyButton.activeSelf);
    }

    [Fact]
    public void DefaultDress_AsksFirstThenAddsDefaultMarks()
    {
        OpenDressScreen();
        // Marks are zeroed so the 25 checked later comes from the dress alone.
        CareerConstants.totalMarks = 0;
        Pick(2);
        // Dress 2 is picked before dress 1, so the highlight has to move back to the first icon.
        Pick(1);
        Assert.Equal(new[] { true, false, false, false, false, false }, Highlights);
        Dress.loadInterview();
        Host.Frame();
        Assert.True(Dress.notPerfectDressPopup.activeSelf);
        Assert.Equal("DressSelectionScreen", Active);

        Dress.NotPerfectDressPopupHandler();
        Host.Frame();
        Assert.Equal("InterviewScene1", Active);
        Assert.Equal(25, CareerConstants.totalMarks);
        Assert.Equal(25, CareerConstants.dressMarks);
    }

    [Fact]
    public void OwnedDressThatIsNotPerfect_GoesStraightOnWithPaidMarks()
    {
        // Dress 5 is owned before the screen opens, so it needs no purchase and gives 50 marks.
        CareerConstants.SetDressPurchaseStatus(5);
        OpenDressScreen();
        Assert.False(Icons[4].transform.GetChild(2).gameObject.activeSelf);
        Assert.True(Icons[2].transform.GetChild(3).gameObject.activeSelf);
        Pick(5);
        Assert.True(Dress.nextButton.activeSelf);
        Dress.loadInterview();
        Host.Frame();

        Assert.Equal("InterviewScene1", Active);
        Assert.Equal(50, CareerConstants.dressMarks);
    }
}
