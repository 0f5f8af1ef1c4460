// Stand-in for the MoPub ads plug-in: records banners, interstitials and rewarded videos;
// a rewarded video completes at once.
using System;
using System.Collections.Generic;

public enum MoPubAdPosition { TopCenter, BottomCenter }

public static class MoPub
{
    public static Dictionary<string, bool> BannerShown = new Dictionary<string, bool>();
    public static List<string> BannersCreated = new List<string>();
    public static List<string> BannersDestroyed = new List<string>();
    public static List<string> InterstitialsShown = new List<string>();
    public static List<string> RewardedShown = new List<string>();

    public static event Action<string> onRewardedVideoReceivedReward;

    public static void Reset()
    {
        BannerShown.Clear(); BannersCreated.Clear(); BannersDestroyed.Clear();
        InterstitialsShown.Clear(); RewardedShown.Clear();
    }

    public static void createBanner(string adUnitId, MoPubAdPosition position) { BannersCreated.Add(adUnitId); BannerShown[adUnitId] = true; }
    public static void showBanner(string adUnitId, bool shouldShow) { BannerShown[adUnitId] = shouldShow; }
    public static void destroyBanner(string adUnitId) { BannersDestroyed.Add(adUnitId); BannerShown.Remove(adUnitId); }
    public static void showInterstitialAd(string adUnitId) { InterstitialsShown.Add(adUnitId); }

    public static void showRewardedVideo(string adUnitId)
    {
        RewardedShown.Add(adUnitId);
        onRewardedVideoReceivedReward?.Invoke(adUnitId);
    }
}
