/// <summary>
/// Shows and removes ads through MoPub.
/// </summary>
public static class RALVENIXAdHelper
{
    public static void CheckForInterstitial()
    {
        if (DynamicConstants.showInGameAds && !GameConstants.NoAdsPurchased)
        {
            MoPub.showInterstitialAd(DeviceSize.isPhone() ? AdConstants.INTERSTITIAL_PHONE_ID : AdConstants.INTERSTITIAL_TAB_ID);
        }
    }

    public static void ShowRewardedVideo(string placement, string data)
    {
        // Removed first, so a video that was never watched leaves no second handler behind.
        MoPub.onRewardedVideoReceivedReward -= RewardedVideoHandler;
        MoPub.onRewardedVideoReceivedReward += RewardedVideoHandler;
        MoPub.showRewardedVideo(placement);
    }

    /// <summary>
    /// The placement is passed as the ad unit id, so the id that comes back is the placement.
    /// </summary>
    static void RewardedVideoHandler(string adUnitId)
    {
        MoPub.onRewardedVideoReceivedReward -= RewardedVideoHandler;
        Messenger.Broadcast<string>(MessengerConstants.REWARDED_VIDEO_WATCHED, adUnitId);
    }

    public static void destroyBanners()
    {
        MoPub.destroyBanner(AdConstants.BANNER_PHONE_ID);
        MoPub.destroyBanner(AdConstants.BANNER_TAB_ID);
    }
}
