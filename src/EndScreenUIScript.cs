/*
 * Scores a finished interview and shows its result. Start registers the static instance and
 * computes totalPercent, weighting dress marks one quarter and the remaining marks three quarters.
 * It then shows one of four panels by pass or fail and interviewer type. Each result writes the
 * career status that ChapterButtonScript reads: 3 after an HR pass, 4 after a technical pass, and
 * 2 after any fail. A technical pass also pays coins and invites, and a rewarded video message
 * adds that coin reward a second time. The Next button routes by the stored status.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;


public class EndScreenUIScript : MonoBehaviour
{
    public GameObject hrWinObject;
    public GameObject hrLoseObject;
    public GameObject technicalWinObject;
    public GameObject technicalLoseObject;
    public GameObject replayButton;
    public GameObject nextButton;


    public double totalPercent;
    public Text scoreText;
    public Text endRewardText;
    public Text loseScoreText;
    public int reward;

    private static EndScreenUIScript _endScreenUIScript;
    public GameObject watchAVideoButton;
    public GameObject doubleVideoText;
    public static EndScreenUIScript endScreenUIScript // Make it singleton
    {
        get { return _endScreenUIScript; }
    }
    void Start()
    {
        _endScreenUIScript = this;
        initUI();
        GameConstants.currentGameState = GameStates.END_SCREEN;
        // The question counter is reset so the next interview starts from its first question.
        CareerConstants.currentQuestionNumber = 0;
    }

    void initUI()
    {
        CalculateResult();
        UpdateUI();
    }

    void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.REWARDED_VIDEO_WATCHED, RewardedVideoHandler);
        Messenger.MarkAsPermanent(MessengerConstants.REWARDED_VIDEO_WATCHED);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.REWARDED_VIDEO_WATCHED, RewardedVideoHandler);
    }

    /// <summary>
    /// The argument is ignored. reward is paid again, so a reward of 30 adds 30 more coins and the
    /// text shows 60.
    /// </summary>
    void RewardedVideoHandler(string s)
    {
        StoreConstants.totalCoins += reward;
        watchAVideoButton.SetActive(false);
        doubleVideoText.SetActive(false);
        endRewardText.text = (reward * 2).ToString();
    }

    void CalculateResult()
    {
        Debug.Log("INSIDE RESULT" + CareerConstants.totalMarks + " " + CareerConstants.dressMarks);
        // totalMarks includes the dress marks, so they are subtracted first. Example: total 70
        // with dress 20 gives interview 50, which becomes 37.5, and dress 5, for 42.5 percent, a
        // fail.
        double interviewMarks = CareerConstants.totalMarks - CareerConstants.dressMarks;
        double dressMarks = CareerConstants.dressMarks;

        interviewMarks = (interviewMarks * 3) / 4;
        dressMarks = dressMarks / 4;

        // The percent assumes marks already lie on a 0 to 100 scale.
        totalPercent = dressMarks + interviewMarks;
        Debug.Log("RESULT" + dressMarks + " " + interviewMarks + " " + totalPercent);
    }

    void UpdateUI()
    {
        // Exactly 50 passes.
        if (totalPercent >= 50) // Win
        {
            // Any interviewer other than "HR" is handled as technical.
            if (CareerConstants.currentSelectedInterviewer == "HR")
            {
                ShowHRWinResult();
            }
            else
            {
                ShowTechnicalWinResult();
            }
        }
        else // Lose
        {
            if (CareerConstants.currentSelectedInterviewer == "HR")
            {
                ShowHRLoseResult();
            }
            else
            {
                ShowTechincalLoseResult();
            }
        }
    }

    void ShowHRWinResult()
    {
        hrWinObject.SetActive(true);
        // Status 3 shows the Result button in the career list, and nextButtonHandler sends the
        // player to the dress screen.
        CareerConstants.setCurrentCareerStatus(GameConstants.currentInterviewNumber, 3);
        CareerConstants.hasSeenHR_Result = true;
        GameConstants.RateUsWinCount++;
        MiscGAHelper.result_ready(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber),GameConstants.currentInterviewNumber, "hired", (int)System.Math.Round(totalPercent), StoreConstants.totalCoins, StoreConstants.totalInterviews);
        // After an HR pass the next round for this career is technical.
        CareerConstants.currentSelectedInterviewer = "Technical";
        if (!GameConstants.RateUsDone)
        {
            RateUsScript.rateUsScript.CheckForRateUsPopup();
        }
    }

    void ShowHRLoseResult()
    {
        hrLoseObject.SetActive(true);
        CareerConstants.setCurrentCareerStatus(GameConstants.currentInterviewNumber, 2);

        MiscGAHelper.result_ready(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber, "rejected", (int)System.Math.Round(totalPercent), StoreConstants.totalCoins, StoreConstants.totalInterviews);
    }

    void ShowTechnicalWinResult()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameConstants.offlinePlays++;
        }
        technicalWinObject.SetActive(true);
        // The double is printed unformatted, so 42.5 shows as "42.5 %".
        scoreText.text = totalPercent.ToString() + " %";
        CareerConstants.finalPercent = totalPercent.ToString();


        // Credits are paid before the analytics call, so the reported coin total includes this
        // reward.
        GiveCredits();
        // Status 4 shows the Improve button in the career list.
        CareerConstants.setCurrentCareerStatus(GameConstants.currentInterviewNumber, 4);

        MiscGAHelper.result_ready(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber, "hired", (int)System.Math.Round(totalPercent), StoreConstants.totalCoins, StoreConstants.totalInterviews);

        GameConstants.RateUsWinCount++;
        if (!GameConstants.RateUsDone)
        {
            RateUsScript.rateUsScript.CheckForRateUsPopup();
        }
        CheckForAchievements();
    }

    void ShowTechincalLoseResult()
    {
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            GameConstants.offlinePlays++;
        }
        technicalLoseObject.SetActive(true);
        loseScoreText.text = totalPercent.ToString() + " %";
        CareerConstants.finalPercent = totalPercent.ToString();
        // Status 2 shows the ReApply button in the career list.
        CareerConstants.setCurrentCareerStatus(GameConstants.currentInterviewNumber, 2);

        MiscGAHelper.result_ready(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), GameConstants.currentInterviewNumber, "rejected", (int)System.Math.Round(totalPercent), StoreConstants.totalCoins, StoreConstants.totalInterviews);
    }

    void CheckForAchievements()
    {
        // The counter rises only on technical wins. Each achievement fires when the count equals
        // exactly 1, 4, 7 or 10.
        AchievementConstants.totalCompletedInterviews++;
        if (AchievementConstants.totalCompletedInterviews == 1)
        {
            GameServicesHelper.UnlockAchievements(AchievementConstants.BRIGHT_FELLA);
        }
        if (AchievementConstants.totalCompletedInterviews == 4)
        {
            GameServicesHelper.UnlockAchievements(AchievementConstants.KEEN_KRACKER);
        }
        if (AchievementConstants.totalCompletedInterviews == 7)
        {
            GameServicesHelper.UnlockAchievements(AchievementConstants.GO_GETTER);
        }
        if (AchievementConstants.totalCompletedInterviews == 10)
        {
            GameServicesHelper.UnlockAchievements(AchievementConstants.EXCEPTIONAL_TALENT);
        }
    }

    public void GiveCredits()
    {
        // Example: 80 percent with a base value of 0.5 gives 40 coins. Math.Round rounds halves to
        // even, so 42.5 becomes 42.
        double credit = totalPercent * DynamicHelper.getFinalBaseValue(GameConstants.currentInterviewNumber);
        reward = (int)System.Math.Round(credit);
        Debug.Log("reward in the end" + totalPercent + " " + DynamicHelper.getFinalBaseValue(GameConstants.currentInterviewNumber));
        endRewardText.text = reward.ToString();
        StoreConstants.totalCoins += reward;
        // Invites grow by a fixed amount whatever the score.
        StoreConstants.totalInterviews += DynamicConstants.levelEndInviteReward;
    }

    public void DoubleCoins()
    {
        MiscGAHelper.double_coins(DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber));
        // The coins are added only when REWARDED_VIDEO_WATCHED arrives and RewardedVideoHandler
        // runs.
        RALVENIXAdHelper.ShowRewardedVideo("double_bonus", string.Empty);
    }

    public void HomeButtonHandler()
    {
        RALVENIXAdHelper.CheckForInterstitial();
        SceneManager.LoadScene("CareerSelectionScreen");
    }


    public void nextButtonHandler()
    {
        // Status 4 or 2 returns to the career list, and status 3 goes to dress selection. Any
        // other status makes this button do nothing.
        if (CareerConstants.getCurrentCareerStatus(GameConstants.currentInterviewNumber) == 4 || CareerConstants.getCurrentCareerStatus(GameConstants.currentInterviewNumber) == 2)
        {
            SceneManager.LoadScene("CareerSelectionScreen");
        }
        else if (CareerConstants.getCurrentCareerStatus(GameConstants.currentInterviewNumber) == 3)
        {
            SceneManager.LoadScene("DressSelectionScreen");
        }
    }

    public void showSettingsScreen()
    {
        AnalyticsHelper.LogFireBaseEvent("settings");
        // The additive load keeps the end screen underneath the settings scene.
        SceneManager.LoadSceneAsync("SettingsScene", LoadSceneMode.Additive);
    }
    /// <summary>
    /// This matches the store loader on the dress screen: a store type other than the two known
    /// ones still opens the Store without changing its screen.
    /// </summary>
    public void loadStore(string storetype)
    {
        if (storetype == "invites")
        {
            StoreConstants.CURRENT_STORE_SCREEN = "invites";
            MiscGAHelper.open_store("invite_store");
        }
        else if (storetype == "credits")
        {
            StoreConstants.CURRENT_STORE_SCREEN = "credits";
            MiscGAHelper.open_store("credit_store");
        }
        SceneManager.LoadSceneAsync("Store", LoadSceneMode.Additive);
    }
}
