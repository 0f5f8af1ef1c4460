/*
 * Collects player feedback text plus an age group and gender picked from dropdowns, and posts them
 * as a form to a fixed endpoint. openFeebackPanel shows the panel and hides ad banners when a
 * connection is reported. Update enables the submit button only while the text holds a non-space
 * character. feedback() triggers sendfeedback, which builds the form from GetAge and GetGender and
 * hands the request to the startupdating coroutine; that coroutine waits for the reply, logs it,
 * clears the text and restores the banners. Start must fill the dropdowns before their indices
 * mean anything to GetAge and GetGender.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.Networking;
using Prime31;


public class FeedbackScript : MonoBehaviour
{
    /// <summary>
    /// Static handle to the most recently awakened instance; it is assigned in Awake, so other
    /// scripts must not read it before that has run.
    /// </summary>
    public static FeedbackScript feedbackScript;
    public InputField feedbackText;
    public InputField emailText;
	public Button submitButton;
    public Text SubmitButtonText;
	/// <summary>
	/// Recomputed every frame in Update; true when the feedback text contains at least one
	/// character other than a space.
	/// </summary>
	private bool hasOneKey;
    public Dropdown age;
    public Dropdown gender;
	public GameObject feedbackPanel;
	private string uploadurl = "http://s01.feedback.example/feedback/submit";

	private void Awake(){
		feedbackScript = this;
        print("good here");
	}
    /// <summary>
    /// Does nothing when GameConstants.isNetConnected() is false; otherwise opens the panel and
    /// calls showBanner with false for both the banner id and the exit id of the current device
    /// size.
    /// </summary>
    public void openFeebackPanel(){
		
        if(GameConstants.isNetConnected()){
            feedbackPanel.SetActive(true);
            if(DeviceSize.isPhone()){
              MoPub.showBanner(AdConstants.BANNER_PHONE_ID, false);
			  MoPub.showBanner(AdConstants.EXIT_PHONE_ID, false);
            }else{
               MoPub.showBanner(AdConstants.BANNER_TAB_ID, false);
			   MoPub.showBanner(AdConstants.EXIT_TAB_ID, false);
            }
        }
      
	}
	void Start()
	{
		// The button starts disabled and faded to quarter alpha; Update re-evaluates it every
		// frame from the text.
		submitButton.interactable = false;
        print("age "+age.value);
		gender.ClearOptions();
		submitButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.25f);
		SubmitButtonText.GetComponent<Text>().color= new Color(0f, 0f, 0f, 0.25f);
		var gender_opt = new List<Dropdown.OptionData>();

        var gender_opt1 = new Dropdown.OptionData();
		gender_opt1.text = "Boy";
		var gender_opt2 = new Dropdown.OptionData();
		gender_opt2.text = "Girl";
		var choose_opt = new Dropdown.OptionData();
		choose_opt.text = "<CHOOSE>";
        gender.transform.GetChild(0).GetComponent<Text>().text = TextLocalize.getText("iamtext");
		// The option order fixes the indices GetGender decodes: 0 is the <CHOOSE> placeholder, 1
		// is Girl ("F") and 2 is Boy ("M").
		gender_opt.Add(choose_opt);
		gender_opt.Add(gender_opt2);
		gender_opt.Add(gender_opt1);
		gender.value = 0;
		gender.AddOptions(gender_opt);
		gender.RefreshShownValue();
		age.ClearOptions();
		var age_opt = new List<Dropdown.OptionData>();
		var age_opt1 = new Dropdown.OptionData();
		age_opt1.text = "Below 13";
		var age_opt2 = new Dropdown.OptionData();
		age_opt2.text = "13 - 16";
		var age_opt3 = new Dropdown.OptionData();
		age_opt3.text = "17 - 20";
		var age_opt4 = new Dropdown.OptionData();
		age_opt4.text = "Above 21";
        age.transform.GetChild(0).GetComponent<Text>().text = "My age group is";
		// The same placeholder object sits at index 0, then the ranges 1 to 4 in the order GetAge
		// maps them; choosing "17 - 20" gives value 3 and the form value "17-20".
		age_opt.Add(choose_opt);
		age_opt.Add(age_opt1);
		age_opt.Add(age_opt2);
		age_opt.Add(age_opt3);
		age_opt.Add(age_opt4);
		age.value =0;
		age.AddOptions(age_opt);
		age.RefreshShownValue();
	}

	void  OnDisable()
	{
	}

	void  OnEnable()
	{
		 
    }

    public void feedback()
    {

        // The request is only sent when some reachability is reported, but the panel is closed,
        // both dropdowns are reset to the placeholder and the success alert is shown in either
        // case.
        if (Application.internetReachability != NetworkReachability.NotReachable)
        {

            sendfeedback(feedbackText.text, "interview_academy_android");
        }
        feedbackPanel.SetActive(false);
        age.value = 0;
        gender.value = 0;
        string[] buttons = new string[1];
        buttons[0] = "OK";
       EtceteraAndroid.showAlert(TextLocalize.getText("successtext"), TextLocalize.getText("feedbacksuccess"), "OK");
        print("HELLO");
    }

	void  Update()
	{
		if (Input.GetKeyDown(KeyCode.A))
		{
			print(GetAge());
		}
		if (Input.GetKeyDown(KeyCode.F))
		{
			print(GetGender());
		}
        // The if/else just below turns the button on, but the hasOneKey block after it decides the
        // state that remains: "   " leaves it disabled, while " a" enables it.
        hasOneKey = false;
        var charArray = feedbackText.text.ToCharArray();
        if(feedbackText.text != null) { 
				submitButton.interactable = true;
				submitButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
				SubmitButtonText.GetComponent<Text>().color= new Color(0f, 0f, 0f, 1f);
			foreach (var chr in charArray)
				if (chr != ' ')
					hasOneKey = true;
		}
		else
		{
				submitButton.interactable = true;
				submitButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
				SubmitButtonText.GetComponent<Text>().color= new Color(0f, 0f, 0f, 1f);
		}
        if (hasOneKey)
		{
			submitButton.interactable = true;
				submitButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 1f);
				SubmitButtonText.GetComponent<Text>().color= new Color(0f, 0f, 0f, 1f);
		}
		else
		{
			submitButton.interactable = false;
				submitButton.GetComponent<Image>().color = new Color(1f, 1f, 1f, 0.25f);
				SubmitButtonText.GetComponent<Text>().color= new Color(0f, 0f, 0f, 0.25f);
		}
	}
	
	/// <summary>
	/// Maps the age dropdown index to the form value; 0 (the placeholder) or any index above 4
	/// yields "NONE".
	/// </summary>
	private string GetAge()
	{
		if (age.value == 1)
			return "Below13";
		if (age.value == 2)
			return "13-16";
		if (age.value == 3)
			return "17-20";
		if (age.value == 4)
			return "Above21";
		return "NONE";
	}
	
	/// <summary>
	/// Index 1 is Girl and 2 is Boy in the list built by Start; anything else, including the
	/// placeholder, yields "X".
	/// </summary>
	private string GetGender()
	{
		if (gender.value == 1)
			return "F";
		if (gender.value == 2)
			return "M";
		return "X";
	}
	

	/// <summary>
	/// Reads the dropdowns at call time, so it has to run before feedback() resets them to 0, as it
	/// does there. The WWW request starts when it is constructed; the coroutine only waits on it.
	/// </summary>
	public void  sendfeedback(string feedback , string gameid )
	{
        WWWForm form = new WWWForm();
        form.AddField("game_id", gameid);
        form.AddField("feedback", feedback);
        form.AddField("age_group", GetAge());
        form.AddField("gender", GetGender());
        form.AddField("v", GameConstants.APPVersion + "");
        form.AddField("device", SystemInfo.deviceModel);
        WWW feedback_submission = new WWW(uploadurl, form);
        StartCoroutine(startupdating(feedback_submission));
    }

	/// <summary>
	/// Translates an iOS hardware identifier into a readable name; for example, "iPhone8,4" gives
	/// "iphone se". Checks run top to bottom and the first match wins, and any model that is not
	/// listed, non-iOS ones included, returns "unknown".
	/// </summary>
	public string GetSimplifiedDeviceName()
	{
		if (SystemInfo.deviceModel == "iPad1,1")
			return "ipad 1";
		if (SystemInfo.deviceModel == "iPad2,3" || SystemInfo.deviceModel == "iPad2,1" || SystemInfo.deviceModel == "iPad2,2" || SystemInfo.deviceModel == "iPad2,4")
			return "ipad 2";
		if (SystemInfo.deviceModel == "iPad3,1" || SystemInfo.deviceModel == "iPad3,2" || SystemInfo.deviceModel == "iPad3,3")
			return "ipad 3";
		if (SystemInfo.deviceModel == "iPad3,4" || SystemInfo.deviceModel == "iPad3,5" || SystemInfo.deviceModel == "iPad3,6")
			return "ipad 4";
		if (SystemInfo.deviceModel == "iPad4,1" || SystemInfo.deviceModel == "iPad4,2" || SystemInfo.deviceModel == "iPad4,3")
			return "ipad air";
		if (SystemInfo.deviceModel == "iPad5,3" || SystemInfo.deviceModel == "iPad5,4")
			return "ipad air 2";
		if (SystemInfo.deviceModel == "iPad6,7" || SystemInfo.deviceModel == "iPad6,8")
			return "ipad pro 12.9inch";
		if (SystemInfo.deviceModel == "iPad6,3" || SystemInfo.deviceModel == "iPad6,4")
			return "ipad pro 9.7inch";
		if (SystemInfo.deviceModel == "iPad2,5" || SystemInfo.deviceModel == "iPad2,6" || SystemInfo.deviceModel == "iPad2,7")
			return "ipad mini";
		if (SystemInfo.deviceModel == "iPad4,4" || SystemInfo.deviceModel == "iPad4,5" || SystemInfo.deviceModel == "iPad4,6")
			return "ipad mini 2";
		if (SystemInfo.deviceModel == "iPad4,7" || SystemInfo.deviceModel == "iPad4,8" || SystemInfo.deviceModel == "iPad4,9")
			return "ipad mini 3";
		if (SystemInfo.deviceModel == "iPad5,1" || SystemInfo.deviceModel == "iPad5,2")
			return "ipad mini 4";
		if (SystemInfo.deviceModel == "iPhone1,1")
			return "iphone";
		if (SystemInfo.deviceModel == "iPhone1,2")
			return "iphone 3g";
		if (SystemInfo.deviceModel == "iPhone2,1")
			return "iphone 3gs";
		if (SystemInfo.deviceModel == "iPhone3,1" || SystemInfo.deviceModel == "iPhone3,2" || SystemInfo.deviceModel == "iPhone3,3")
			return "iphone 4";
		if (SystemInfo.deviceModel == "iPhone4,1")
			return "iphone 4s";
		if (SystemInfo.deviceModel == "iPhone5,1" || SystemInfo.deviceModel == "iPhone5,2")
			return "iphone 5";
		if (SystemInfo.deviceModel == "iPhone5,3" || SystemInfo.deviceModel == "iPhone5,4")
			return "iphone 5c";
		if (SystemInfo.deviceModel == "iPhone6,1" || SystemInfo.deviceModel == "iPhone6,2")
			return "iphone 5s";
		if (SystemInfo.deviceModel == "iPhone7,2")
			return "iphone 6";
		if (SystemInfo.deviceModel == "iPhone7,1")
			return "iphone 6 plus";
		if (SystemInfo.deviceModel == "iPhone8,1")
			return "iphone 6s";
		if (SystemInfo.deviceModel == "iPhone8,2")
			return "iphone 6s plus";
		if (SystemInfo.deviceModel == "iPhone8,4")
			return "iphone se";
		if (SystemInfo.deviceModel == "iPod1,1")
			return "ipod touch";
		if (SystemInfo.deviceModel == "iPod2,1")
			return "ipod touch 2g";
		if (SystemInfo.deviceModel == "iPod3,1")
			return "ipod touch 3g";
		if (SystemInfo.deviceModel == "iPod1,1")
			return "ipod touch";
		if (SystemInfo.deviceModel == "iPod4,1")
			return "ipod touch 4g";
		if (SystemInfo.deviceModel == "iPod5,1")
			return "ipod touch 5g";
		if (SystemInfo.deviceModel == "iPod7,1")
			return "ipod touch 6g";
		
		return "unknown";
	}

	/// <summary>
	/// Yielding the WWW suspends until the request completes, and error is null on success. Either
	/// way the panel is closed, the text is cleared, and showBanner gets true for the banner id and
	/// false for the exit id.
	/// </summary>
	private IEnumerator startupdating(WWW www)
	{
       
        yield return www;
        if (www.error == null)
		{
			Debug.Log("WWW Ok!: " + www.text);
		}
		else
		{
			Debug.Log("WWW Error: " + www.error);
		}
		Debug.Log("WWW " );
		feedbackPanel.SetActive(false);
		feedbackText.text = string.Empty;

        if (DeviceSize.isPhone())
        {
            MoPub.showBanner(AdConstants.BANNER_PHONE_ID, true);
            MoPub.showBanner(AdConstants.EXIT_PHONE_ID, false);
        }
        else
        {
            MoPub.showBanner(AdConstants.BANNER_TAB_ID, true);
            MoPub.showBanner(AdConstants.EXIT_TAB_ID, false);
        }
    }

    /// <summary>
    /// Closes the panel without sending and restores the banners the same way startupdating does.
    /// </summary>
    public void HideFeedBackPanel()
    {

        feedbackPanel.SetActive(false);
        if (DeviceSize.isPhone())
        {
            MoPub.showBanner(AdConstants.BANNER_PHONE_ID, true);
            MoPub.showBanner(AdConstants.EXIT_PHONE_ID, false);
        }
        else
        {
            MoPub.showBanner(AdConstants.BANNER_TAB_ID, true);
            MoPub.showBanner(AdConstants.EXIT_TAB_ID, false);
        }
    }
}
