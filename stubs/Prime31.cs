// Stand-in for the Prime31 Android plug-ins: native alerts and notifications (recorded), P31Prefs
// (over UnityEngine.PlayerPrefs) and billing, which answers unpaid unless a test asks otherwise.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Prime31
{
    public static class EtceteraAndroid
    {
        public static List<(string title, string message)> Alerts = new List<(string, string)>();
        public static List<(long secondsFromNow, string title, string subtitle)> Notifications = new List<(long, string, string)>();

        /// <summary>
        /// Only records title and message and shows nothing, whereas the plug-in shows a native
        /// alert dialog.
        /// </summary>
        public static void showAlert(string title, string message, string positiveButton) { Alerts.Add((title, message)); }

        /// <summary>
        /// Records only delay, title and subtitle and shows nothing; tickerText, extraData and
        /// requestCode are ignored, whereas the plug-in schedules a real local notification.
        /// </summary>
        public static void scheduleNotification(long secondsFromNow, string title, string subtitle, string tickerText, string extraData, int requestCode)
        {
            Notifications.Add((secondsFromNow, title, subtitle));
        }
    }

    public static class P31Prefs
    {
        public static string getString(string key) { return PlayerPrefs.GetString(key, ""); }
        public static void setString(string key, string value) { PlayerPrefs.SetString(key, value); }
        public static bool getBool(string key) { return PlayerPrefs.GetInt(key, 0) == 1; }
        public static void setBool(string key, bool value) { PlayerPrefs.SetInt(key, value ? 1 : 0); }
        public static int getInt(string key, int defaultValue = 0) { return PlayerPrefs.GetInt(key, defaultValue); }
        public static void setInt(string key, int value) { PlayerPrefs.SetInt(key, value); }
    }

    public static class IAP
    {
        public static List<string> Purchases = new List<string>();
        static bool succeedNext;

        // Test-only: the next purchase (and only that one) completes as paid.
        public static void SucceedNextPurchase() { succeedNext = true; }
        public static void Reset() { Purchases.Clear(); succeedNext = false; }

        public static void purchaseConsumableProduct(string productId, Action<bool, string> completionHandler)
        {
            Purchases.Add(productId);
            bool paid = succeedNext;
            succeedNext = false;
            completionHandler(paid, paid ? "" : "billing unavailable: no store on this device");
        }
    }

    public static class GoogleIAB
    {
        public static List<string> Consumed = new List<string>();

        public static void consumeProduct(string sku) { Consumed.Add(sku); }
    }
}
