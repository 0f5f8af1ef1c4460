using UnityEngine;

/// <summary>
/// Constants related to the ad unit IDs, update this before moving to production
/// </summary>
public static class AdConstants
{
    // BANNER AD IDS
    public static string BANNER_PHONE_ID = "YOUR_BANNER_PHONE_AD_UNIT_ID";
    /// <summary>
    /// These are static fields rather than const, so they can be reassigned at runtime and are not
    /// copied into other assemblies.
    /// </summary>
    public static string BANNER_TAB_ID = "YOUR_BANNER_TAB_AD_UNIT_ID";

    // INTERSTITIAL AD IDS
    public static string INTERSTITIAL_PHONE_ID = "YOUR_INTERSTITIAL_PHONE_AD_UNIT_ID";
    public static string INTERSTITIAL_TAB_ID = "YOUR_INTERSTITIAL_TAB_AD_UNIT_ID";

    // EXIT DIALOG AD IDS
    public static string EXIT_PHONE_ID = "YOUR_EXIT_PHONE_AD_UNIT_ID";
    public static string EXIT_TAB_ID = "YOUR_EXIT_TAB_AD_UNIT_ID";

    // Conversion Tracking
    public static string IRONSOURCE_AD_ID = "YOUR_IRONSOURCE_APP_KEY";
}
