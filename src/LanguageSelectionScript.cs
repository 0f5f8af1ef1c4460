/*
 * Keeps a set of language toggles in step with GameConstants.currentLanguage and applies a new
 * choice. Toggle indices map to 0 English, 1 Portuguese, 2 Spanish, 3 French and 4 Italian.
 * changeLanguage stores a pending choice in tempLanguage, then either asks for confirmation
 * through the popup (only while in game) or applies it at once. confirmedLanguage commits
 * tempLanguage, reinitialises localization, selects the language and broadcasts a text update.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class LanguageSelectionScript : MonoBehaviour
{
    public Toggle[] languageToggles;
    public GameObject popup;
    /// <summary>
    /// Pending language, reset to the committed one on each enable and on cancel.
    /// </summary>
    private string tempLanguage;
    /// <summary>
    /// Zero until Start finishes; while it is zero, changeLanguage ignores every call.
    /// </summary>
    private int tempcounter;

    void OnEnable()
    {
        if (popup != null)
        {
            popup.SetActive(false);
        }
        tempLanguage = GameConstants.currentLanguage;
    }

    void Start()
    {
        tempLanguage = GameConstants.currentLanguage;
        if(GameConstants.currentLanguage == "French"){
            languageToggles[3].isOn = true;
        }else if(GameConstants.currentLanguage == "Italian"){
            languageToggles[4].isOn = true;
        }else if(GameConstants.currentLanguage == "Spanish"){
            languageToggles[2].isOn = true;
        }else if(GameConstants.currentLanguage == "Portuguese"){
            languageToggles[1].isOn = true;
        }else {
            languageToggles[0].isOn = true;
        }
        // Incremented only after the saved language's toggle is switched on, so any toggle
        // callback raised above that reaches changeLanguage is ignored.
        tempcounter++;
    }

    public void changeLanguage(string language)
    {
        // Choosing the language that is already pending does nothing.
        if (tempcounter != 0 && language != tempLanguage)
        {
            // Confirmation is asked only when a popup is assigned and the state is IN_GAME. The
            // choice waits in tempLanguage until confirmedLanguage or CancelLanguageSelection
            // runs.
            if (popup != null && GameConstants.currentGameState == GameStates.IN_GAME)
            {
                popup.SetActive(true);
                tempLanguage = language;
            }
            else
            {
                tempLanguage = language;
                confirmedLanguage();
            }
        }
    }

    public void confirmedLanguage()
    {
        Debug.Log("INSIDE CONFIRMED LANGUAGE");
        if (popup != null)
        {
            popup.SetActive(false);
        }
        // Marks the language as chosen by the player before localization is reinitialised and
        // switched.
        GameConstants.hasOverriddenLanguage = true;
        TextLocalization.Init();
        if (tempLanguage == "French")
        {
            languageToggles[3].Set(true, false);
            GameConstants.currentLanguage = "French";
            AnalyticsHelper.LogFireBaseEvent("change_language","language", GameConstants.currentLanguage.ToLower());
            // Missing or null reference errors from the switch are logged and swallowed, so the
            // update broadcast still goes out. Any other exception is rethrown with its stack
            // trace intact.
            try{
            TextLocalization.SelectLanguage("French");
            }catch(System.Exception ex){
                 if (ex is MissingReferenceException || ex is System.NullReferenceException)
            {
                Debug.Log("Error Message");
            }
            else
            {
                throw;
            }
            }
        }
        else if (tempLanguage == "Italian")
        {
            languageToggles[4].Set(true, false);
            GameConstants.currentLanguage = "Italian";
            AnalyticsHelper.LogFireBaseEvent("change_language", "language", GameConstants.currentLanguage.ToLower());
            try{
            TextLocalization.SelectLanguage("Italian");
            }catch(System.Exception ex){
                 if (ex is MissingReferenceException || ex is System.NullReferenceException)
            {
                Debug.Log("Error Message");
            }
            else
            {
                throw;
            }
            }
        }
        else if (tempLanguage == "Spanish")
        {
            languageToggles[2].Set(true, false);
            GameConstants.currentLanguage = "Spanish";
            AnalyticsHelper.LogFireBaseEvent("change_language", "language", GameConstants.currentLanguage.ToLower());
            try{
            TextLocalization.SelectLanguage("Spanish");
            }catch(System.Exception ex){
                 if (ex is MissingReferenceException || ex is System.NullReferenceException)
            {
                Debug.Log("Error Message");
            }
            else
            {
                throw;
            }
            }
        }
        else if (tempLanguage == "Portuguese")
        {
            languageToggles[1].Set(true, false);
            GameConstants.currentLanguage = "Portuguese";
            AnalyticsHelper.LogFireBaseEvent("change_language", "language", GameConstants.currentLanguage.ToLower());
             try{
            TextLocalization.SelectLanguage("Portuguese");
             }catch(System.Exception ex){
                 if (ex is MissingReferenceException || ex is System.NullReferenceException)
            {
                Debug.Log("Error Message");
            }
            else
            {
                throw;
            }
            }
        }
        else
        {
            // Any unrecognised pending value falls back to English.
            languageToggles[0].Set(true, false);
            GameConstants.currentLanguage = "English";
            AnalyticsHelper.LogFireBaseEvent("change_language", "language", GameConstants.currentLanguage.ToLower());
            try{
            TextLocalization.SelectLanguage("English");
            }catch(System.Exception ex){
                 if (ex is MissingReferenceException || ex is System.NullReferenceException)
            {
                Debug.Log("Error Message");
            }
            else
            {
                throw;
            }
            }
        }
        Messenger.Broadcast<string>(MessengerConstants.UPDATE_TEXT, "UpdateText");
    }

    public void CancelLanguageSelection()
    {
        // Reapplies the committed language through the full confirm path, which also hides the
        // popup, logs the analytics event again and broadcasts a text update.
        tempLanguage = GameConstants.currentLanguage;
        confirmedLanguage();
    }

    public void RestartGame()
    {
        // The pause flag is cleared before the interview scene is reloaded.
        RALVENIXBackButtonHelper.isPauseOn = false;
        SceneManager.LoadScene("InterviewScene1");
    }

}
