/*
 * Shows an out-of-credits or out-of-invites popup when an OUT_OF_VALUES message arrives. It sets
 * the image, texts and localization keys, and records in StoreConstants.CURRENT_STORE_SCREEN which
 * tab the store should open. The listener exists only while this component is enabled.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class OutOfValuesScript : MonoBehaviour
{

    public GameObject groupObject;
    public Image valueImage;
    public Sprite[] valueImages;
    public Text valueText;
    public Text valueButtonText;

    void OnEnable()
    {
        Messenger.AddListener<string>(MessengerConstants.OUT_OF_VALUES, LoadValues);
        Messenger.MarkAsPermanent(MessengerConstants.OUT_OF_VALUES);
    }

    void OnDisable()
    {
        Messenger.RemoveListener<string>(MessengerConstants.OUT_OF_VALUES, LoadValues);
    }

    void LoadValues(string s)
    {
       
        // The group is shown for any message; a value other than "credits" or "invites" leaves the
        // image and texts as they were.
        groupObject.SetActive(true);
        if (s == "credits")
            initCredits();
        else if (s == "invites")
            initInvites();
    }

    void initCredits()
    {
        valueImage.sprite = valueImages[0];
        valueImage.SetNativeSize();

        // Literal text is set first; localizeText then changes the localization keys on the same
        // labels.
        valueText.text = "Oops, you are out of credits";
        valueButtonText.text = "GET MORE CREDITS";
        localizeText("credits");
        // StoreUIScript's Start opens the tab named by this value.
        StoreConstants.CURRENT_STORE_SCREEN = "credits";
    }

    void localizeText(string s)
    {
        if (s == "credits") {
            valueText.GetComponent<TextLocalize>().key = "outofcredits";
            valueButtonText.GetComponent<TextLocalize>().key = "getmorecredits";
            // Turning each text object off and on fires its OnDisable and OnEnable again, so
            // components on it run their enable logic after the key change.
            valueText.gameObject.SetActive(false);
            valueText.gameObject.SetActive(true);
            valueButtonText.gameObject.SetActive(false);
            valueButtonText.gameObject.SetActive(true);
        }
        else
        {
            // Any argument other than "credits" selects the invite keys.
            valueText.GetComponent<TextLocalize>().key = "outofinvites";
            valueButtonText.GetComponent<TextLocalize>().key = "getmoreinvites";
            valueText.gameObject.SetActive(false);
            valueText.gameObject.SetActive(true);
            valueButtonText.gameObject.SetActive(false);
            valueButtonText.gameObject.SetActive(true);

        }
    }

    void initInvites()
    {
        valueImage.sprite = valueImages[1];
        valueImage.SetNativeSize();

        valueText.text = "You are out of Invites!\nGet hired to earn an invite";
        valueButtonText.text = "GET MORE INVITES";
        localizeText("invites");
        StoreConstants.CURRENT_STORE_SCREEN = "invites";
    }



}
