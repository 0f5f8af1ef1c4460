/*
 * Fills the visuals of one career entry. UpdateButtonUI passes the career index to the sibling
 * ChapterButtonScript and runs its Init, then sets the localized job title, the logo sprite, the
 * percent text and the result label. OnEnable must already have cached that component before
 * UpdateButtonUI runs.
 */
using UnityEngine;
using UnityEngine.UI;

public class ChapterButtonUIScript : MonoBehaviour 
{

    public Image companyLogoSprite;
    public Text companyNameText;
    int currentButtonNumber;

    ChapterButtonScript chapterButtonScript;

    public Text improveButtonFinalText;
    public Text resultReadyText;

    // Use this for initialization
    void OnEnable () 
    {
        chapterButtonScript = GetComponent<ChapterButtonScript>();    
    }

    public void UpdateButtonUI(int careercount)
    {
        currentButtonNumber = careercount;

        chapterButtonScript.careerOption = careercount;
        chapterButtonScript.Init();
        string jobProfile = DynamicHelper.getJobProfiles(careercount);
        companyNameText.text = TextLocalize.getText("job_profile_" + DynamicHelper.getSaveName(careercount));

		// Spaces are stripped for the resource path, so a profile "Sales Lead" loads
		// "CompanyLogos/SalesLead". A missing sprite makes Resources.Load return null.
		jobProfile = jobProfile.Replace(" ", string.Empty);
		companyLogoSprite.sprite = Resources.Load<Sprite>("CompanyLogos/" + jobProfile);

        improveButtonFinalText.text = CareerConstants.GetPercent(careercount);
		// Once the HR result has been seen, the label reads "nextround"; until then it reads
		// "resultready".
		if (CareerConstants.GetHRResultSeenStatus (careercount)) 
		{
			MiscHelper.LocalizeTextWithKey (resultReadyText.gameObject, "nextround");
		}
		else {
			MiscHelper.LocalizeTextWithKey (resultReadyText.gameObject, "resultready");
		}

    }
}
