/*
 * Fills the interview introduction popup for the interview in GameConstants.currentInterviewNumber
 * and routes the player onward. Start builds the texts, the mentor image and the logo through
 * initUI and loadLogo, then sets the game state to dress selection. continueButtonHandler either
 * jumps straight into the interview scene or shows a loading screen whose coroutine opens dress
 * selection after three seconds, and it logs analytics on both paths.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class IntroductionPopupUI : MonoBehaviour
{
    public GameObject IntroductionPopup;
    public Text CompanyNameText;
    public Text CompanyTypeText;
    public Text JobProfileText;
    public Text InterviewerText;
    public Image InterviewLogo;

    public GameObject preLoadingDressScreen;
    public Text preLoadingDressText;

    public Sprite[] mentorImages;
    public Image mentorImage;

    public Text logoJobProfileText;
    public Text interviewRoundText;
    // Use this for initialization
    void Start()
    {
        initUI();
        GameConstants.currentGameState = GameStates.DRESS_SELECTION;
    }
     private void initUI(){
        CompanyNameText.text = TextLocalize.getText("companynametext")+" "+DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber);
        CompanyTypeText.text = "Company Type: " + TextLocalize.getText("company_type_"+ DynamicHelper.getSaveName(GameConstants.currentInterviewNumber));
        JobProfileText.text = "Job Profile: " + TextLocalize.getText("job_profile_"+ DynamicHelper.getSaveName(GameConstants.currentInterviewNumber));
        logoJobProfileText.text = TextLocalize.getText("job_profile_" + DynamicHelper.getSaveName(GameConstants.currentInterviewNumber));
        preLoadingDressText.text = DynamicHelper.getPreDressLoadingLines(GameConstants.currentInterviewNumber);
        // Once the key is set, switching the object off and on runs its components' OnDisable and
        // OnEnable callbacks.
        preLoadingDressText.GetComponent<TextLocalize>().key  = "loading"+ DynamicHelper.getSaveName(GameConstants.currentInterviewNumber);
        preLoadingDressText.gameObject.SetActive(false);
        preLoadingDressText.gameObject.SetActive(true);
        
        // Only the exact string "HR" gives round 1 and the interviewer1_ key; any other value
        // shows round 2 and interviewer2_.
        if(CareerConstants.currentSelectedInterviewer == "HR"){
        interviewRoundText.text = TextLocalize.getText("interviewround")+" 1";
        InterviewerText.text = "Interviewer: " + TextLocalize.getText("interviewer1_"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber));
        } else {
        interviewRoundText.text = TextLocalize.getText("interviewround")+" 2";
        InterviewerText.text = "Interviewer: " + TextLocalize.getText("interviewer2_"+DynamicHelper.getSaveName(GameConstants.currentInterviewNumber));
        }
      // A "g" anywhere in the avatar name selects mentorImages[1], otherwise index 0, so the array
      // needs at least two sprites.
      if(GameConstants.selectedAvatar.Contains("g")){
            mentorImage.sprite = mentorImages[1];
        }else{
            mentorImage.sprite = mentorImages[0];
        }
        loadLogo();
    }
    private void loadLogo(){
        string jobProfile = DynamicHelper.getJobProfiles(GameConstants.currentInterviewNumber);
        // Every space is stripped to form the Resources path, so "Sales Manager" would load
        // "CompanyLogos/SalesManager". Resources.Load returns null when no sprite is found there.
        jobProfile = jobProfile.Replace(" ", string.Empty);
        InterviewLogo.sprite = Resources.Load<Sprite>("CompanyLogos/" + jobProfile);
    }

    public void continueButtonHandler()
    {
        CareerConstants.currentSelectedDressNumber = 1;
        CareerConstants.totalMarks = 0;
        // For the first interview with HR, the dress screen is skipped and the full dress marks
        // are granted directly.
        if (GameConstants.currentInterviewNumber == 0 && CareerConstants.currentSelectedInterviewer == "HR")
        {
            CareerConstants.totalMarks += CareerConstants.MARKS_FOR_PERFECT_DRESS;
            CareerConstants.dressMarks = CareerConstants.MARKS_FOR_PERFECT_DRESS;
            SceneManager.LoadScene("InterviewScene1");
        }
        else
        {
            IntroductionPopup.SetActive(false);
            preLoadingDressScreen.SetActive(true);
            // The coroutine is started by name, so renaming loadDressScreen breaks this call
            // without a compile error.
            StartCoroutine("loadDressScreen");
        }

        AnalyticEvents();
    }

    private void AnalyticEvents()
    {
        // The play count is logged before it is incremented.
        AnalyticsHelper.LogFireBaseEvent("gameplay", "gplay_count", GameConstants.totalGameplays);
        GameConstants.totalGameplays++;
        MiscGAHelper.level_start(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber).ToLower(), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), StoreConstants.totalCoins, StoreConstants.totalInterviews, GameConstants.currentInterviewNumber, GameConstants.last_applied_state);
    }
    IEnumerator loadDressScreen(){
        yield return new WaitForSeconds(3f);
        preLoadingDressScreen.SetActive(false);
        DressSelectionUIScript.dressSelectionUIScript.dressSelectionScreen.SetActive(true);
        DressSelectionUIScript.dressSelectionUIScript.init();
    }

    public void backButtonHandler()
    {
        Messenger.Broadcast<string>(MessengerConstants.BACK_BUTTON_TAPPED, "DressSelection");
    }
}
