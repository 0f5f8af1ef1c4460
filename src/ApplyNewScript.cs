/*
 * Handles a career in the apply-new state. It starts only when the device is online or the player
 * still has offline plays left. It then either starts the interview or, for a locked career, shows
 * an unlock popup with the job label and company logo. unlockCareer spends one interview invite to
 * unlock the career and start it, and broadcasts OUT_OF_VALUES for invites when none are left.
 * Starting an interview sets the career status to 0, resets total marks, records "apply" as the
 * last applied state and loads DressSelectionScreen.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
public class ApplyNewScript : CareerStatusParent
{
    public GameObject interviewLockPopup;
    public Image interviewLogo;
    public Text jobProfileText;
    public GameObject offlinePopup;

    public override void statusClicked(int option)
    {
        careerOption = option;
        Debug.Log("STATUS CLICKED");
        checkIfCareerUnlocked();
    }

    void showOfflinePopup()
    {
        offlinePopup.SetActive(true);
    }

    void checkIfCareerUnlocked()
    {
        // Either condition is enough. With offlinePlays 2 and 3 allowed, it goes on with no
        // connection. At 3 of 3 and offline, the offline popup shows instead.
        if (GameConstants.offlinePlays < DynamicConstants.offlinePlaysAllowed || Application.internetReachability != NetworkReachability.NotReachable)
        {
            // Set before the lock check so the analytics calls on both branches report this career
            // number.
            GameConstants.currentInterviewNumber = careerOption;
           Debug.Log("OFFLINE PLAYS" + GameConstants.offlinePlays + " " + DynamicConstants.offlinePlaysAllowed);
            // A status of -1 marks a locked career. Any other status lets the interview start.
            if (CareerConstants.getCurrentCareerStatus(careerOption) != -1)
            {
                CareerConstants.setCurrentCareerStatus(careerOption, 0);

                CareerConstants.totalMarks = 0;
                MiscGAHelper.select_content("unlocked", DynamicHelper.getCompanyName(careerOption), GameConstants.currentInterviewNumber);
                GameConstants.last_applied_state = "apply";
                SceneManager.LoadScene("DressSelectionScreen");
            }
            else
            {
                interviewLockPopup.SetActive(true);
                MiscGAHelper.select_content("locked", DynamicHelper.getCompanyName(careerOption), GameConstants.currentInterviewNumber);
                // Uses the careerOption just stored by statusClicked to choose the label and logo.
                UpdatePopupUI();
            }
        }
        else
        {
            Debug.Log("OFFLINE PLAYS IN POPUP" + GameConstants.offlinePlays + " " + DynamicConstants.offlinePlaysAllowed);

            showOfflinePopup();
        }
    }

    public void unlockCareer()
    {
        if (StoreConstants.totalInterviews >= 1)
        {
            CareerConstants.setCurrentCareerStatus(careerOption, 0);

            CareerConstants.totalMarks = 0;
            StoreConstants.totalInterviews--;
            GameConstants.totalInterviewsGiven++;
            AnalyticsHelper.LogFireBaseEvent("unlock_interview","company",DynamicHelper.getCompanyName(careerOption));
            GameConstants.last_applied_state = "apply";
            SceneManager.LoadScene("DressSelectionScreen");
        }
        else
        {
            Messenger.Broadcast(MessengerConstants.OUT_OF_VALUES, "invites");
        }
        // The select-content flag is cleared whether or not the unlock went through.
        MiscGAHelper.isSelectContentTriggered = false;
    }

    void UpdatePopupUI()
    {
        string jobProfile = DynamicHelper.getJobProfiles(careerOption);
        // The label comes from a localization key built from the career's save name, while the
        // logo comes from its job profile.
        jobProfileText.text = TextLocalize.getText("job_profile_" + DynamicHelper.getSaveName(careerOption));
        // Spaces are removed so the profile matches a sprite path. For example, "Data Analyst"
        // loads CompanyLogos/DataAnalyst.
        jobProfile = jobProfile.Replace(" ", string.Empty);
        interviewLogo.sprite = Resources.Load<Sprite>("CompanyLogos/"+jobProfile);
    }

    public void hidePopup()
    {
        MiscGAHelper.isSelectContentTriggered = false;
        interviewLockPopup.SetActive(false);
    }
}
