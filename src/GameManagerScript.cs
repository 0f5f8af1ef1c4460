/*
 * Sets up an interview scene. Awake finds the named scene objects, shows the HR or technical
 * interviewer chosen earlier, then instantiates the player avatar twice (normal and zoomed) and
 * the matching interviewer prefab, broadcasting a dress key after the player spawn and after the
 * interviewer spawn. OnEnable subscribes to rewind and back-button messages and enables the Fungus
 * CameraManager, which loadChapterSelect disables again before leaving. The static
 * gameManagerScript accessor is assigned only in Start, so code that reads it before Start gets
 * null. isLastSelectedAnswerRight is the shared flag that ResultsScript writes after each answer.
 */
using UnityEngine;
using Fungus;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class GameManagerScript : MonoBehaviour {

	// Interviewer objects
	public GameObject HRObject;
	public GameObject technicalObject;
	
	//Interview Object
	private GameObject HRInterviewer;
	private GameObject TechincalInterviewer;
	private GameObject PlayerInterviewee;
	
	
	private GameObject spawnedHR; // HR object spawned after selection
	private GameObject spawnedTechnical; // Technical Object Spawned after selection
	private GameObject spawnedPlayer; // Player Object Spawned after selection
    private GameObject spawnedPlayerZoom;

    private GameObject currentOngoingInterview; // Ongoing Interview where we need to spawn objects
    private GameObject playerZoomed;
    private GameObject rewindButton;

    public bool isLastSelectedAnswerRight;

    private static GameManagerScript _gameManagerScript;

    public static GameManagerScript gameManagerScript
    {
        get
        {

            return _gameManagerScript;
        }
    }

    /// <summary>
    /// Unity runs this after Awake on the same object, so the interview objects are already spawned
    /// when the listeners are added.
    /// </summary>
    void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.TOGGLE_REWIND, ToggleRewind);
        // keep this as permanent so that even while changing scenes this event gets welcomed
        Messenger.MarkAsPermanent(MessengerConstants.TOGGLE_REWIND);


        Messenger.AddListener<string>(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY, PauseHandler);
        // keep this as permanent so that even while changing scenes this event gets welcomed
        Messenger.MarkAsPermanent(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY);

        // This is enabled on entry and disabled again in loadChapterSelect, so the two calls must
        // stay paired.
        FungusManager.Instance.gameObject.GetComponent<CameraManager>().enabled = true;
        GameConstants.currentGameState = GameStates.IN_GAME;

    }
    void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.TOGGLE_REWIND, ToggleRewind);

        Messenger.RemoveListener<string>(MessengerConstants.BACK_BUTTON_REVERSE_NOTIFY, PauseHandler);

    }
	void Start () {

		// initializing this game manager script when star of the game
		_gameManagerScript=this;
	}

    void Awake()
    {

		// Order matters: init must find the anchor objects before LoadInterviewer toggles them and
		// the spawn methods parent new instances under them.
		init ();
		LoadInterviewer ();
		SpawnPlayerFromResource();
		SpawnInterviewerFromResource();
	    AnalyticEvents();
	}

    void AnalyticEvents()
    {
    }
    
	void init()
	{

		// Finding the interview objects
		HRInterviewer = GameObject.Find("HRInterviewer");
		TechincalInterviewer = GameObject.Find("TechnicalInterviewer");
		PlayerInterviewee = GameObject.Find("PlayerInterviewee");
        playerZoomed = GameObject.Find("PlayerZoomed");
        currentOngoingInterview = GameObject.Find("Careers");
        rewindButton = GameObject.Find("RewindButton");
        // The rewind button starts hidden; it has to be found while still active, because Find
        // cannot see it afterward.
        rewindButton.GetComponent<Button>().gameObject.SetActive(false);
		Debug.Log("MARKS"+CareerConstants.totalMarks);
	}

    void ToggleRewind(string toggle)
    {
        if(toggle == "off")
        {
            
        }
    }

	void LoadInterviewer()
	{

        // Any value other than "HR" takes the technical branch here, while
        // SpawnInterviewerFromResource tests both names exactly.
        if (CareerConstants.currentSelectedInterviewer == "HR")
        {
            HRObject.SetActive(true);
            HRInterviewer.SetActive(true);
            TechincalInterviewer.SetActive(false);
        }
        else
        {
            technicalObject.SetActive(true);
            TechincalInterviewer.SetActive(true);
            HRInterviewer.SetActive(false);
        }
    }

	void SpawnPlayerFromResource()
	{
		
		// The prefab path is built from the avatar id, e.g. selectedAvatar 3 gives
		// "Interviewees/Interviewee_3". Passing false to SetParent keeps the prefab's local
		// position, rotation and scale under the new parent.
		spawnedPlayer = Instantiate(Resources.Load("Interviewees/Interviewee_" + GameConstants.selectedAvatar)) as GameObject;
		spawnedPlayer.transform.SetParent(PlayerInterviewee.transform, false);
        // A second, separate instance fills the zoomed view, so both views can show the avatar at
        // once.
        spawnedPlayerZoom = Instantiate(Resources.Load("Interviewees/Interviewee_" + GameConstants.selectedAvatar)) as GameObject;
        spawnedPlayerZoom.transform.SetParent(playerZoomed.transform, false);

        // This is broadcast after both copies exist, so listeners they add while enabling can
        // receive the dress key.
        Messenger.Broadcast<string>(MessengerConstants.WEAR_DRESS, CareerConstants.selectedDress);
    }
    
    void SpawnInterviewerFromResource()
    {
        Debug.Log("CURRENT INTERVIEW NUMBER" + GameConstants.currentInterviewNumber);
        // Only the exact values "HR" or "Technical" spawn an interviewer; any other value spawns
        // none and sends no dress message.
        if(CareerConstants.currentSelectedInterviewer == "HR")
        {
            spawnedHR = Instantiate(Resources.Load("Interviewers/HR/HR_" + CareerConstants.getCareerNameForLoading(GameConstants.currentInterviewNumber)))as GameObject;
            spawnedHR.transform.SetParent(HRInterviewer.transform, false);
            // The job profile becomes a dress key by lowering its case and turning spaces into
            // underscores, e.g. "Sales Manager" gives "hr_sales_manager_dress".
            string tkey = DynamicHelper.getJobProfiles(GameConstants.currentInterviewNumber).ToLower();
            tkey = tkey.Replace(" ", "_");
            Messenger.Broadcast<string>(MessengerConstants.WEAR_DRESS, "hr_"+tkey+"_dress");
        }
            
            
        else if(CareerConstants.currentSelectedInterviewer == "Technical")
        {
            spawnedTechnical = Instantiate(Resources.Load("Interviewers/Technical/Technical_" + CareerConstants.getCareerNameForLoading(GameConstants.currentInterviewNumber)))as GameObject;
            spawnedTechnical.transform.SetParent(TechincalInterviewer.transform, false);
            string tkey = DynamicHelper.getJobProfiles(GameConstants.currentInterviewNumber).ToLower();
            tkey = tkey.Replace(" ", "_");
            Messenger.Broadcast<string>(MessengerConstants.WEAR_DRESS, "technical_" + tkey + "_dress");
        }
           
    }

    public void loadChapterSelect()
    {
        FungusManager.Instance.gameObject.GetComponent<CameraManager>().enabled = false;
        SceneManager.LoadScene("CareerSelectionScreen");
    }

    public void showPauseScreen()
    {
        RALVENIXBackButtonHelper.isPauseOn = true;
        SceneManager.LoadSceneAsync("PauseScene", LoadSceneMode.Additive);
    }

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
    public void PauseHandler(string s)
    {

        // Only the "PauseOff" message opens the pause scene; other values are ignored.
        if (s == "PauseOff")
        {
            showPauseScreen();
        }
    }
}
