/*
 * Startup step that loads the career list and localisation, picks a UI language, sets the
 * first-run career status, counts the session and then loads IntroScene.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class PreloaderScript : MonoBehaviour {
	// Use this for initialization
	void Start () {
		CareerListLoader.LoadCareerList ();
		TextLocalization.Init ();
		Debug.Log("LANGUAGE"+Application.systemLanguage.ToString());
		// Unless the player chose a language, the system language's enum name is stored, for
		// example "French".
		if(!GameConstants.hasOverriddenLanguage){
			GameConstants.currentLanguage = (Application.systemLanguage.ToString ());

		}
		// Only French, Italian, Spanish and Portuguese get their own tables, and any other name,
		// such as "German", falls back to English.
		if (GameConstants.currentLanguage == "French") {
			TextLocalization.SelectLanguage ("French");
		} else if (GameConstants.currentLanguage == "Italian") {
			TextLocalization.SelectLanguage ("Italian");
		} else if (GameConstants.currentLanguage == "Spanish") {
			TextLocalization.SelectLanguage ("Spanish");
		} else if (GameConstants.currentLanguage == "Portuguese") {
			TextLocalization.SelectLanguage ("Portuguese");
		} else {
			TextLocalization.SelectLanguage ("English");

		}
		if(GameConstants.isFirstTime){
			CareerConstants.setCurrentCareerStatus(0,0);
			GameConstants.isFirstTime = false;
		}
		// The stored name is logged in lower case, so a fallback run still logs "german" rather
		// than "english".
		AnalyticsHelper.LogFireBaseEvent ("game_language", "language", GameConstants.currentLanguage.ToLower());
		GameConstants.sessionCount++;
		SceneManager.LoadScene ("IntroScene");
	}

}
