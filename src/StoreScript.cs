/*
 * Sells five coin packs and five invite packs through in-app purchase. Each Buy method logs an
 * analytics "get" event with the pack's price, and if GameConstants.isNetConnected reports a
 * connection it starts a consumable purchase whose completion callback runs later. On failure the
 * callback only logs the error. On success it consumes the product, adds the pack's amount to
 * totalCoins or totalInterviews, marks ads as purchased, removes banners and logs a "buy" event.
 * DynamicPrices is read by position: entries 0 to 4 serve coin packs 1 to 5 and entries 5 to 9
 * serve invite packs 1 to 5.
 */
using UnityEngine;
using Prime31;
using System;
using UnityEngine.SceneManagement;
public class StoreScript : MonoBehaviour {

    public static string IAP_Source = string.Empty;

    /// <summary>
    /// The get event is logged before the connectivity check, so it is recorded even when offline
    /// and no purchase starts.
    /// </summary>
    public void BuyCoinPack_1()
    {
        MiscGAHelper.iap_get("credit_pack_1", G2WIAPHelper.DynamicPrices[0]);
        if (GameConstants.isNetConnected())
        {
            // The item requested and the product consumed in the handler are the same constant, so
            // the consumed product is the one bought.
            string item = GameConstants.IAP_COINPACK_1;
            // The handler captures no locals and reads only static members at the moment it runs.
            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                // This log runs inside the callback, so it marks completion rather than the start
                // of the purchase.
                Debug.Log("Purchasing: " + GameConstants.IAP_COINPACK_1);
                // Any unsuccessful result takes this branch whatever the error text, so nothing is
                // granted; a successful one goes straight to the reward.
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    // Only the error text is logged; totals, flags and banners stay unchanged.
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    // Consuming the product lets the same pack be bought again, and it is done
                    // before the coins are added.
                    GoogleIAB.consumeProduct(GameConstants.IAP_COINPACK_1);
                    // Coins grow by the pack amount with no upper bound, e.g. a total of 100 and a
                    // CoinPack_1 of 500 gives 600.
                    StoreConstants.totalCoins += StoreConstants.CoinPack_1;
                    // Any coin or invite pack purchase also sets NoAdsPurchased and destroys
                    // banners, so buying any pack removes ads.
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    // The buy event repeats the pack name and DynamicPrices index used by the get
                    // event, so the two can be matched.
                    MiscGAHelper.iap_buy("credit_pack_1", G2WIAPHelper.DynamicPrices[0]);
                }
            };
            // This returns as soon as the purchase starts; the coins appear only after the handler
            // above runs.
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }
    }
    /// <summary>
    /// Coin pack 2 follows the same flow with DynamicPrices[1] and adds CoinPack_2 to totalCoins on
    /// success.
    /// </summary>
    public void BuyCoinPack_2()
    {
        MiscGAHelper.iap_get("credit_pack_2", G2WIAPHelper.DynamicPrices[1]);
        // When isNetConnected is false, the method ends after the analytics event and gives the
        // player no message.
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_COINPACK_2;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_COINPACK_2);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_COINPACK_2);
                    StoreConstants.totalCoins += StoreConstants.CoinPack_2;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("credit_pack_2", G2WIAPHelper.DynamicPrices[1]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }
    /// <summary>
    /// Coin pack 3 reads DynamicPrices[2] for both analytics events and adds CoinPack_3 to
    /// totalCoins on success.
    /// </summary>
    public void BuyCoinPack_3()
    {
        MiscGAHelper.iap_get("credit_pack_3", G2WIAPHelper.DynamicPrices[2]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_COINPACK_3;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_COINPACK_3);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_COINPACK_3);
                    StoreConstants.totalCoins += StoreConstants.CoinPack_3;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("credit_pack_3", G2WIAPHelper.DynamicPrices[2]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }
    /// <summary>
    /// Coin pack 4 reads DynamicPrices[3] for both analytics events and adds CoinPack_4 to
    /// totalCoins on success.
    /// </summary>
    public void BuyCoinPack_4()
    {
        MiscGAHelper.iap_get("credit_pack_4", G2WIAPHelper.DynamicPrices[3]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_COINPACK_4;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_COINPACK_4);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_COINPACK_4);
                    StoreConstants.totalCoins += StoreConstants.CoinPack_4;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("credit_pack_4", G2WIAPHelper.DynamicPrices[3]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }
    /// <summary>
    /// Coin pack 5 uses DynamicPrices[4], the last coin entry, and adds CoinPack_5 to totalCoins on
    /// success.
    /// </summary>
    public void BuyCoinPack_5()
    {
        MiscGAHelper.iap_get("credit_pack_5", G2WIAPHelper.DynamicPrices[4]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_COINPACK_5;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_COINPACK_5);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_COINPACK_5);
                    StoreConstants.totalCoins += StoreConstants.CoinPack_5;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("credit_pack_5", G2WIAPHelper.DynamicPrices[4]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }
    /// <summary>
    /// Invite packs follow the coin pack flow but credit totalInterviews instead of totalCoins;
    /// their prices continue at index 5 of DynamicPrices.
    /// </summary>
    public void BuyInvitePack_1()
    {
        MiscGAHelper.iap_get("invite_pack_1", G2WIAPHelper.DynamicPrices[5]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_INVITESPACK_1;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_INVITESPACK_1);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_INVITESPACK_1);
                    // Invites are counted in totalInterviews, e.g. 3 existing plus an
                    // InterviewPack_1 of 5 gives 8.
                    StoreConstants.totalInterviews += StoreConstants.InterviewPack_1;
                    // Invite purchases turn off ads too, the same as coin packs.
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("invite_pack_1", G2WIAPHelper.DynamicPrices[5]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }

    }

    /// <summary>
    /// Invite pack 2 reads DynamicPrices[6] for both analytics events and adds InterviewPack_2 on
    /// success.
    /// </summary>
    public void BuyInvitePack_2()
    {
        MiscGAHelper.iap_get("invite_pack_2", G2WIAPHelper.DynamicPrices[6]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_INVITESPACK_2;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_INVITESPACK_2);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_INVITESPACK_2);
                    StoreConstants.totalInterviews += StoreConstants.InterviewPack_2;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("invite_pack_2", G2WIAPHelper.DynamicPrices[6]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }

    /// <summary>
    /// Invite pack 3 reads DynamicPrices[7] for both analytics events and adds InterviewPack_3 on
    /// success.
    /// </summary>
    public void BuyInvitePack_3()
    {
        MiscGAHelper.iap_get("invite_pack_3", G2WIAPHelper.DynamicPrices[7]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_INVITESPACK_3;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_INVITESPACK_3);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_INVITESPACK_3);
                    StoreConstants.totalInterviews += StoreConstants.InterviewPack_3;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("invite_pack_3", G2WIAPHelper.DynamicPrices[7]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }


    /// <summary>
    /// Invite pack 4 reads DynamicPrices[8] for both analytics events and adds InterviewPack_4 on
    /// success.
    /// </summary>
    public void BuyInvitePack_4()
    {
        MiscGAHelper.iap_get("invite_pack_4", G2WIAPHelper.DynamicPrices[8]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_INVITESPACK_4;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_INVITESPACK_4);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_INVITESPACK_4);
                    StoreConstants.totalInterviews += StoreConstants.InterviewPack_4;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("invite_pack_4", G2WIAPHelper.DynamicPrices[8]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }

    /// <summary>
    /// Invite pack 5 uses DynamicPrices[9], the highest index read here, so the array needs at
    /// least ten entries.
    /// </summary>
    public void BuyInvitePack_5()
    {
        MiscGAHelper.iap_get("invite_pack_5", G2WIAPHelper.DynamicPrices[9]);
        if (GameConstants.isNetConnected())
        {
            string item = GameConstants.IAP_INVITESPACK_5;

            Action<bool, string> purchaseCompletionHandler = ( didSucceed, error ) =>
            {
                Debug.Log("Purchasing: " + GameConstants.IAP_INVITESPACK_5);
                if (!didSucceed && (error != string.Empty || String.IsNullOrEmpty(error)))
                {
                    Debug.Log("Purchase Error: " + error);
                }
                else
                {
                    GoogleIAB.consumeProduct(GameConstants.IAP_INVITESPACK_5);
                    StoreConstants.totalInterviews += StoreConstants.InterviewPack_5;
                    GameConstants.NoAdsPurchased = true;
                    RALVENIXAdHelper.destroyBanners();
                    MiscGAHelper.iap_buy("invite_pack_5", G2WIAPHelper.DynamicPrices[9]);
                }
            };
            IAP.purchaseConsumableProduct(item, purchaseCompletionHandler);
        }


    }


}
