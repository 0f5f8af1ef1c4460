/*
 * Controls the dress selection screen and exposes itself through a static accessor that icons and
 * the purchase popup use for the shared next, buy and popup objects. Start registers the instance
 * and sets the selected dress name to dress 1. init spawns the avatar under the PlayerInterviewee
 * object and broadcasts WEAR_DRESS for dress 1. loadInterview adds the dress marks and opens the
 * interview scene, except for dress 1, where it first shows a warning popup whose confirm handler
 * does the same.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class DressSelectionUIScript : MonoBehaviour
{
    public GameObject dressSelectionScreen;
    GameObject PlayerInterviewee;
    GameObject spawnedPlayer;

    public GameObject purchasePopup;

	public GameObject nextButton;
	public GameObject buyButton;

    public GameObject notPerfectDressPopup;

    private static DressSelectionUIScript _dressselectionuiscript;

    /// <summary>
    /// Assigned only in Start, so it is null before then, and the last instance to start wins.
    /// </summary>
    public static DressSelectionUIScript dressSelectionUIScript // Make it singleton
    {
        get { return _dressselectionuiscript; }
    }

    void Start()
    {
        _dressselectionuiscript = this;
        // Only the dress name is reset here; currentSelectedDressNumber keeps whatever value it
        // had.
        CareerConstants.selectedDress = GameConstants.selectedAvatar + "_dress1";
    }

    public void init()
    {
        PlayerInterviewee = GameObject.Find("PlayerInterviewee");
        SpawnPlayerFromResource();
        Messenger.Broadcast<string>(MessengerConstants.WEAR_DRESS, GameConstants.selectedAvatar + "_dress1");
    }

    public void loadInterview()
    {
        Debug.Log("INSIDE LOAD INTERVIEW" + CareerConstants.currentSelectedDressNumber + " " + GameConstants.currentInterviewNumber);
        // Dress 1 adds no marks yet. The warning popup waits for NotPerfectDressPopupHandler, and
        // the analytics call below runs in both branches.
        if (CareerConstants.currentSelectedDressNumber == 1)
        {
            notPerfectDressPopup.SetActive(true);
            nextButton.SetActive(false);
        }
        else
        {
            AssignDressMarks();
            SceneManager.LoadScene("InterviewScene1");
        }
        AnalyticEvents();
    }

    public void NotPerfectDressPopupHandler()
    {
        AssignDressMarks();
        SceneManager.LoadScene("InterviewScene1");
    }

    /// <summary>
    /// Marks are chosen in order: dress 1 default, then the perfect dress, then any other paid
    /// dress. Because dress 1 is checked first, it gets default marks even if it were the perfect
    /// one.
    /// </summary>
    void AssignDressMarks()
    {
        if (CareerConstants.currentSelectedDressNumber == 1)
        {
            CareerConstants.totalMarks += DynamicConstants.default_dress_marks;
            CareerConstants.dressMarks = DynamicConstants.default_dress_marks;
        }
        else if (CareerConstants.currentSelectedDressNumber == DynamicHelper.getPerfectDressNo(GameConstants.currentInterviewNumber))
        {
            CareerConstants.totalMarks += DynamicConstants.perfect_dress_marks;
            CareerConstants.dressMarks = DynamicConstants.perfect_dress_marks;
        }
        else
        {
            CareerConstants.totalMarks += DynamicConstants.paid_dress_marks;
            CareerConstants.dressMarks = DynamicConstants.paid_dress_marks;
        }
    }

    public void CloseNotPerfectDressPopup()
    {
        notPerfectDressPopup.SetActive(false);
        nextButton.SetActive(true);
    }

    void SpawnPlayerFromResource()
    {
        // The prefab path follows the avatar, as in "Interviewees/Interviewee_girl". Passing false
        // keeps its local placement under the parent.
        spawnedPlayer = (GameObject)GameObject.Instantiate(Resources.Load("Interviewees/Interviewee_" + GameConstants.selectedAvatar));
        spawnedPlayer.transform.SetParent(PlayerInterviewee.transform, false);
    }

    public void ShowPurchasePopup()
    {
        purchasePopup.SetActive(true);
    }

    void AnalyticEvents()
    {
        MiscGAHelper.outfit_next(CareerConstants.getCurrentSelectedInterviewer(GameConstants.currentInterviewNumber).ToLower(), DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber), CareerConstants.currentSelectedDressNumber, GameConstants.currentInterviewNumber);
    }
    /// <summary>
    /// Any other store type leaves CURRENT_STORE_SCREEN unchanged but still loads the Store scene
    /// on top of this one.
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
