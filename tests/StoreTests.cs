/*
 * Checks the store scene built by BuildStore: switching tabs, the ten price and amount slots, the
 * credit and invite counters, and buying through the billing test doubles. Static handles let the
 * tests call store methods directly. OpenAdditive, which the settings tests also use, loads a
 * scene on top of the current one and advances two frames. DynamicPrices is static, so Dispose
 * puts back the value captured when the type loaded, and a price list set by one test does not
 * carry into the next.
 */
using System;
using System.Linq;
using Prime31;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

public class StoreTests : GameTest, IDisposable
{
    public static StoreUIScript UI;
    public static StoreScript Shop;
    public static Text Coins, Invites;
    static readonly string[] NoPrices = G2WIAPHelper.DynamicPrices;

    public StoreTests() { Scenes.Builders["Store"] = BuildStore; }
    public void Dispose() { G2WIAPHelper.DynamicPrices = NoPrices; }

    /// <summary>The Store scene: tabs, ten price and amount slots, credit and invite counters.</summary>
    public static void BuildStore()
    {
        var root = Scenes.Obj("StoreCanvas", null, false).transform;
        Shop = root.gameObject.AddComponent<StoreScript>();
        UI = root.gameObject.AddComponent<StoreUIScript>();
        UI.creditsPanel = Scenes.Obj("CreditsPanel", root);
        UI.invitesPanel = Scenes.Obj("InvitesPanel", root);
        UI.creditsButton = Scenes.Ui<Button>("CreditsButton", root);
        UI.invitesButton = Scenes.Ui<Button>("InvitesButton", root);
        // Each tab button gets an Image for its sprite and a child Text whose colour marks the
        // selected tab.
        foreach (var tab in new[] { UI.creditsButton, UI.invitesButton }) { tab.gameObject.AddComponent<Image>(); Scenes.Ui<Text>("Text", tab.transform); }
        UI.tabButtonImages = new[] { new Sprite(), new Sprite() };
        // Ten slots of each kind: the first five show credit packs and the last five show invite
        // packs, as the first test asserts.
        UI.dynamicPricesText = Enumerable.Range(0, 10).Select(i => Scenes.Ui<Text>("Price" + i, root)).ToArray();
        UI.dynamicValuesText = Enumerable.Range(0, 10).Select(i => Scenes.Ui<Text>("Amount" + i, root)).ToArray();
        Coins = Scenes.Ui<Text>("Coins", root);
        Invites = Scenes.Ui<Text>("Invites", root);
        Coins.gameObject.AddComponent<UpdateValue>().type = UpdateValue.ValueType.Coin;
        Invites.gameObject.AddComponent<UpdateValue>().type = UpdateValue.ValueType.Interviews;
        root.gameObject.SetActive(true);
    }

    /// <summary>Loads a scene additively and runs it to its first Update.</summary>
    public static void OpenAdditive(string scene)
    {
        // The load only starts here; the first frame lets it finish and the second runs the new
        // scene's first Update.
        SceneManager.LoadSceneAsync(scene, LoadSceneMode.Additive);
        Host.Frame();
        Host.Frame();
    }

    [Fact]
    public void Store_FromTheCareerList_OpensOnInvitesShowsPacksAndGrantsNothingUnpaid()
    {
        // Prices $1 to $10, one per slot, show that the price texts are copied in order.
        G2WIAPHelper.DynamicPrices = Enumerable.Range(1, 10).Select(i => "$" + i).ToArray();
        Launch();
        Load("CareerSelectionScreen");
        // Opening with "invites" selects the invite tab instead of the default credits tab.
        Scenes.CareerSelection.loadStore("invites");
        Host.Frame();
        Host.Frame();

        Assert.Equal((true, false), (UI.invitesPanel.activeSelf, UI.creditsPanel.activeSelf));
        // The selected tab shows sprite 0 with white text, and the Tabs test shows the unselected
        // look is sprite 1 with cyan text.
        Assert.Equal((UI.tabButtonImages[0], Color.white), (UI.invitesButton.image.sprite, UI.invitesButton.GetComponentInChildren<Text>().color));
        Assert.Equal(G2WIAPHelper.DynamicPrices, UI.dynamicPricesText.Select(t => t.text));
        Assert.Equal(new[] { 250, 600, 1500, 1500, 1500 }.Select(n => n + " Credits").Concat(new[] { 15, 35, 75, 75, 75 }.Select(n => n + " Invites")),
            UI.dynamicValuesText.Select(t => t.text));

        // Without SucceedNextPurchase the purchase is requested, but no invites or no-ads are
        // granted.
        Shop.BuyInvitePack_1();
        Assert.Equal(new[] { GameConstants.IAP_INVITESPACK_1 }, IAP.Purchases);
        Assert.Equal((0, false), (StoreConstants.totalInterviews, GameConstants.NoAdsPurchased));

        UI.backButtonHandler();
        Host.Frame();
        Assert.Equal((false, false), (SceneManager.GetSceneByName("Store").isLoaded, StoreConstants.isStoreLoaded));
        Assert.True(SceneManager.GetSceneByName("CareerSelectionScreen").isLoaded);
    }

    [Fact]
    public void Tabs_CreditsByDefaultAndTheTabButtonsSwitch()
    {
        OpenAdditive("Store");
        Assert.Equal((true, false, Color.cyan), (UI.creditsPanel.activeSelf, UI.invitesPanel.activeSelf, UI.invitesButton.GetComponentInChildren<Text>().color));
        UI.toggleStoreTabs("invites");
        Assert.Equal((false, true, "invites"), (UI.creditsPanel.activeSelf, UI.invitesPanel.activeSelf, StoreConstants.CURRENT_STORE_SCREEN));
        Assert.Equal((UI.tabButtonImages[1], Color.cyan), (UI.creditsButton.image.sprite, UI.creditsButton.GetComponentInChildren<Text>().color));
    }

    [Theory]
    [InlineData("CoinPack_1", 250)]
    [InlineData("CoinPack_2", 600)]
    [InlineData("CoinPack_3", 1500)]
    [InlineData("CoinPack_4", 1500)]
    [InlineData("CoinPack_5", 1500)]
    [InlineData("InvitePack_1", 15)]
    [InlineData("InvitePack_2", 35)]
    [InlineData("InvitePack_3", 75)]
    [InlineData("InvitePack_4", 75)]
    [InlineData("InvitePack_5", 75)]
    public void Buy_AsksBillingOnlyOnlineAndGrantsItsPackOnlyWhenPaid(string pack, int amount)
    {
        OpenAdditive("Store");
        // The product id comes from the pack name: InvitePack_2 lowercases to invitepack_2 and
        // becomes invitespack_2 after the prefix, while coin packs are only lowercased.
        string product = "com.ralnovan.ia." + pack.ToLower().Replace("invite", "invites");
        // Reflection picks the matching Buy method, so one theory covers all ten packs.
        Action buy = () => typeof(StoreScript).GetMethod("Buy" + pack).Invoke(Shop, null);
        // Offline, no billing request is made and exactly one alert is raised.
        Application.internetReachability = NetworkReachability.NotReachable;
        buy();
        Assert.Empty(IAP.Purchases);
        Assert.Single(EtceteraAndroid.Alerts);

        // Online but unpaid, the request is logged, yet no coins, invites or no-ads are granted,
        // nothing is consumed and no banner is destroyed.
        Application.internetReachability = NetworkReachability.ReachableViaCarrierDataNetwork;
        buy();
        Assert.Equal((0, 0, false), (StoreConstants.totalCoins, StoreConstants.totalInterviews, GameConstants.NoAdsPurchased));
        Assert.Empty(GoogleIAB.Consumed.Concat(MoPub.BannersDestroyed));

        // Only the paid attempt is consumed and granted, so Purchases holds two entries and
        // Consumed holds one; any paid pack also turns on NoAdsPurchased and destroys both
        // banners.
        IAP.SucceedNextPurchase();
        buy();
        Assert.Equal(new[] { product, product }, IAP.Purchases);
        Assert.Equal(new[] { product }, GoogleIAB.Consumed);
        Assert.Equal(pack.StartsWith("Coin") ? (amount, 0, true) : (0, amount, true), (StoreConstants.totalCoins, StoreConstants.totalInterviews, GameConstants.NoAdsPurchased));
        Assert.Equal(new[] { AdConstants.BANNER_PHONE_ID, AdConstants.BANNER_TAB_ID }, MoPub.BannersDestroyed);
    }
}
