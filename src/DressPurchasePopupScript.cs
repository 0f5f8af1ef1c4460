/*
 * Backs the popup that confirms buying the dress in CareerConstants.currentSelectedDressNumber.
 * Each enable refreshes the shown price and chooses a prompt by whether the dress is owned and
 * whether it is the perfect dress for the current interview. Confirming with enough coins marks
 * the dress bought, charges the price and broadcasts UPDATE_DRESSUI so icons hide their price
 * panels. With too few coins, it hides the avatar and broadcasts OUT_OF_VALUES.
 */
using UnityEngine;
using UnityEngine.UI;

public class DressPurchasePopupScript : MonoBehaviour
{
    public Text dressPurchasePopupText;
    public Text dressPurchasePriceText;

    public GameObject avatarParent;


    void OnEnable()
    {
        dressPurchasePriceText.text = DynamicConstants.dress_price.ToString();
        UpdateText();
    }

    public void PopupCancelHandler()
    {
        DressSelectionUIScript.dressSelectionUIScript.purchasePopup.SetActive(false);
    }

    /// <summary>
    /// Three cases set text: unowned and perfect, unowned and not perfect, and owned but not
    /// perfect. An owned perfect dress leaves the text as it was before.
    /// </summary>
    void UpdateText()
    {
        if (!CareerConstants.isDressAlreadyPurchased(CareerConstants.currentSelectedDressNumber))
        {
            Debug.Log("CHECK DRESS POPUP PERFECT TEST" + CareerConstants.currentSelectedDressNumber + " " + DynamicHelper.getPerfectDressNo(GameConstants.currentInterviewNumber));
            if (CareerConstants.currentSelectedDressNumber == DynamicHelper.getPerfectDressNo(GameConstants.currentInterviewNumber))
            {
                dressPurchasePopupText.text = "Do you want to buy the perfect outfit?";
            }
            else
            {
                dressPurchasePopupText.text = "This outfit is not perfect! Do you still want to buy it?";
            }
        }
        else
        {
            if (CareerConstants.currentSelectedDressNumber != DynamicHelper.getPerfectDressNo(GameConstants.currentInterviewNumber))
            {
                dressPurchasePopupText.text = "It's good, but not great! Are you sure you want to go ahead with it?";
            }
        }
    }

    public void DressPurchaseHandler()
    {
        // Equal counts as enough: 100 coins against a price of 100 buys the dress and leaves 0.
        if (StoreConstants.totalCoins >= DynamicConstants.dress_price)
        {
            // The dress is marked bought before the broadcast so that each icon's UpdateUI sees
            // the new state when it rechecks.
            CareerConstants.SetDressPurchaseStatus(CareerConstants.currentSelectedDressNumber);
            StoreConstants.totalCoins -= DynamicConstants.dress_price;
            StoreConstants.coinsSpent += DynamicConstants.dress_price;
            
            MiscGAHelper.spend_virtual_currency("outfit", "credits", DynamicConstants.dress_price, DynamicHelper.getCompanyName(GameConstants.currentInterviewNumber));
            DressSelectionUIScript.dressSelectionUIScript.nextButton.SetActive(true);
            DressSelectionUIScript.dressSelectionUIScript.buyButton.SetActive(false);
            DressSelectionUIScript.dressSelectionUIScript.purchasePopup.SetActive(false);

            Messenger.Broadcast<int>(MessengerConstants.UPDATE_DRESSUI, CareerConstants.currentSelectedDressNumber);
            // This unlocks on every successful purchase, whichever dress it is.
            GameServicesHelper.UnlockAchievements(AchievementConstants.PERFECT_LOOK);
        }
        else
        {
            avatarParent.SetActive(false);
            Messenger.Broadcast<string>(MessengerConstants.OUT_OF_VALUES, "credits");
        }
    }
}
