/*
 * Drives one thumbnail button in the dress picker, identified by currentDressButtonNumber. On
 * enable it subscribes to the highlight and purchase-update messages, finds its child objects by
 * position, and sets its thumbnail, price, perfect-dress marker and, for dress 1, the default
 * highlight. A click broadcasts the choice so every icon updates its highlight, tells listeners
 * which dress to wear, and sets the shared next and buy buttons by whether the dress is free or
 * owned. currentDressButtonNumber must be set before enable, and for dress 1 the
 * DressSelectionUIScript instance must already be registered.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressIconUIScript : MonoBehaviour
{
    public int currentDressButtonNumber;

    GameObject highLightImage;
    GameObject perfectDressImage;
    GameObject pricePanel;
    GameObject dressObject;
    Text dressPrice;
    string dressName;

    void OnEnable()
    {
        Messenger.AddListener<int>(MessengerConstants.TOGGLE_DRESS_SELECTION, SetHightlight);
        Messenger.MarkAsPermanent(MessengerConstants.TOGGLE_DRESS_SELECTION);
        Messenger.AddListener<int>(MessengerConstants.UPDATE_DRESSUI, UpdateUI);
        Messenger.MarkAsPermanent(MessengerConstants.UPDATE_DRESSUI);

        AssignVariables();
        AddButtonListeners();
        SetPerfectDress();
        SetupFirstDress();
        AssignDresses();
    }

    /// <summary>
    /// Removing both listeners keeps a disabled icon from reacting to broadcasts from the others.
    /// </summary>
    void OnDisable()
    {
        Messenger.RemoveListener<int>(MessengerConstants.TOGGLE_DRESS_SELECTION, SetHightlight);
        Messenger.RemoveListener<int>(MessengerConstants.UPDATE_DRESSUI, UpdateUI);
    }

    void AssignVariables()
    {
        // Depends on child order: 0 is the highlight, 1 the dress image, 2 the price panel and 3
        // the perfect marker. The price text is child 1 of the price panel, so reordering the
        // hierarchy breaks these lookups.
        highLightImage = transform.GetChild(0).gameObject;
        dressObject = transform.GetChild(1).gameObject;
        pricePanel = transform.GetChild(2).gameObject;
        perfectDressImage = transform.GetChild(3).gameObject;
        dressPrice = pricePanel.transform.GetChild(1).GetComponent<Text>();
    }

    void UpdateUI(int dressno)
    {
        // The broadcast dress number is ignored. Every icon rechecks its own purchase state, so
        // only bought dresses lose their price panel.
        if (CareerConstants.isDressAlreadyPurchased(currentDressButtonNumber))
        {
            pricePanel.SetActive(false);
        }
    }

    void AddButtonListeners()
    {
        // Clearing first stops repeated enables from stacking script-added listeners. The closure
        // reads currentDressButtonNumber at click time.
        GetComponent<Button>().onClick.RemoveAllListeners();
        GetComponent<Button>().onClick.AddListener(() => { SelectDress(currentDressButtonNumber); });
    }

    void SetupFirstDress()
    {
        highLightImage.SetActive(false);

        // Dress 1 counts as free and preselected: it is highlighted, shows no price, and starts
        // with Next visible and Buy hidden.
        if (currentDressButtonNumber == 1)
        {
            highLightImage.SetActive(true);
            pricePanel.SetActive(false);
            DressSelectionUIScript.dressSelectionUIScript.nextButton.SetActive(true);
            DressSelectionUIScript.dressSelectionUIScript.buyButton.SetActive(false);
        }
    }

    void AssignDresses()
    {
        // For avatar "girl" and button 3, the thumbnail name is "girl_dress3_thumb".
        dressName = GameConstants.selectedAvatar + "_dress" + currentDressButtonNumber.ToString() + "_thumb";
        dressObject.GetComponent<Image>().sprite = GetSpriteFromResourcesNew(dressName);

        if (CareerConstants.isDressAlreadyPurchased(currentDressButtonNumber))
        {
            pricePanel.SetActive(false);
        }

        // Every icon shows the same single price, whichever dress it holds.
        dressPrice.text = DynamicConstants.dress_price.ToString();
    }

    void SetPerfectDress()
    {
        perfectDressImage.SetActive(false);
        if (currentDressButtonNumber == DynamicHelper.getPerfectDressNo(GameConstants.currentInterviewNumber))
        {
            perfectDressImage.SetActive(true);
        }
    }

    void SetHightlight(int selecteddressnumber)
    {
        if (selecteddressnumber == currentDressButtonNumber)
        {
            highLightImage.SetActive(true);
        }
        else
        {
            highLightImage.SetActive(false);
        }
    }

    void SelectDress(int selecteddressnumber)
    {
        CareerConstants.currentSelectedDressNumber = selecteddressnumber;
        // The highlight message goes out first, so each icon's SetHightlight turns its highlight
        // on only when the number matches its own.
        Messenger.Broadcast<int>(MessengerConstants.TOGGLE_DRESS_SELECTION, selecteddressnumber);
        Messenger.Broadcast<int>(MessengerConstants.DRESS_SELECTED, selecteddressnumber);
        // The worn dress name drops the "_thumb" suffix, giving "girl_dress3" for the example
        // above.
        string newDressName = (GameConstants.selectedAvatar + "_dress" + currentDressButtonNumber.ToString());
        Messenger.Broadcast<string>(MessengerConstants.WEAR_DRESS, newDressName);
        CareerConstants.selectedDress = newDressName;
        // Free dress 1 or an owned dress lets the player continue; any other dress swaps Next for
        // Buy.
        if (selecteddressnumber == 1 || CareerConstants.isDressAlreadyPurchased(currentDressButtonNumber))
        {
            DressSelectionUIScript.dressSelectionUIScript.nextButton.SetActive(true);
            DressSelectionUIScript.dressSelectionUIScript.buyButton.SetActive(false);
        }
        else
        {
            DressSelectionUIScript.dressSelectionUIScript.nextButton.SetActive(false);
            DressSelectionUIScript.dressSelectionUIScript.buyButton.SetActive(true);
        }
    }

    Sprite GetSpriteFromResourcesNew(string name)
    {
        // A byte asset under "dressthumbs/" is tried first. When none exists, a Sprite with the
        // bare name at the Resources root is loaded, which is null if that is missing too.
        TextAsset selected = Resources.Load("dressthumbs/" + name, typeof(TextAsset)) as TextAsset;
        if (selected == null)
        {
            return Resources.Load<Sprite>(name);
        }
        else
        {
            // The Base64 round trip gives back the same bytes. LoadImage resizes the 1x1 texture
            // to the decoded image, and the sprite covers it fully with a centered pivot.
            string encodedBytes = System.Convert.ToBase64String(selected.bytes);
            Texture2D tex = new Texture2D(1, 1, TextureFormat.ARGB32, false);
            tex.LoadImage(System.Convert.FromBase64String(encodedBytes));
            Sprite sprite = Sprite.Create(tex, new Rect(0.0f, 0.0f, tex.width, tex.height), new Vector2(0.5f, 0.5f));
            return sprite;
        }
    }
}
