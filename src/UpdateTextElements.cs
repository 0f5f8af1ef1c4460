/*
 * Whenever the UPDATE_TEXT message arrives, this re-enables every TextLocalize under the object so
 * each one refreshes, listening only while the object is enabled.
 */
using UnityEngine;

public class UpdateTextElements : MonoBehaviour {

    private TextLocalize[] textArray;

    private void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.UPDATE_TEXT, UpdateText);
        Messenger.MarkAsPermanent(MessengerConstants.UPDATE_TEXT);
    }

    private void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.UPDATE_TEXT, UpdateText);
    }

    private void UpdateText(string s)
    {
        // Looked up again on each message, so children added later are included. The string
        // argument is ignored.
        textArray = GetComponentsInChildren<TextLocalize>();

        foreach (var v in textArray)
        {
            // Switching enabled off and on runs each component's OnDisable and OnEnable again.
            v.enabled = false;
            v.enabled = true;
        }
    }
}
