/*
 * Static helpers that send gameplay, store and purchase analytics. Each public method takes the
 * event's values as arguments and calls AnalyticsHelper.LogFireBaseEvent once per parameter,
 * passing the same event name and one parameter name and value each time. Company-type arguments
 * are first normalized by getProperCompanyName. select_content and inprogress log only once,
 * because each is gated by its own public static flag. The flags are never cleared in this class.
 */
using System;
using UnityEngine;
using Firebase;
using Firebase.Analytics;

public class MiscGAHelper : MonoBehaviour
{
    /// <summary>
    /// Set by select_content after its first logging. Later calls log nothing until other code sets
    /// this back to false.
    /// </summary>
    public static bool isSelectContentTriggered;
    /// <summary>
    /// Same one-shot gate as isSelectContentTriggered, but used by inprogress.
    /// </summary>
    public static bool isInProgressTriggered;

    /// <summary>
    /// Lowercases and turns each space into an underscore, for example "Big Tech Co" becomes
    /// "big_tech_co". A null argument throws at ToLower, so callers must pass a non-null string.
    /// </summary>
    static string getProperCompanyName(string company)
    {
        string companyFormat = company.ToLower();
        companyFormat = companyFormat.Replace(" ", "_");
        return companyFormat;
    }

    /// <summary>
    /// Only company_name is normalized. The item and currency names are sent exactly as given.
    /// </summary>
    public static void spend_virtual_currency(string item_name, string virtual_currency_name, int value, string company_name)
    {
        company_name = getProperCompanyName(company_name);
        AnalyticsHelper.LogFireBaseEvent("spend_virtual_currency", "item_name", item_name);
        AnalyticsHelper.LogFireBaseEvent("spend_virtual_currency", "virtual_currency_name", virtual_currency_name);
        AnalyticsHelper.LogFireBaseEvent("spend_virtual_currency", "value", value);
        AnalyticsHelper.LogFireBaseEvent("spend_virtual_currency", "company_name", company_name);
    }

    /// <summary>
    /// Here item_id, not a company argument, goes through the company-name normalizer.
    /// </summary>
    public static void select_content(string content_type, string item_id, int interview_order)
    {
        // Because the flag is static, this check holds across all callers and scenes for as long
        // as the app runs.
        if (!isSelectContentTriggered)
        {
            item_id = getProperCompanyName(item_id);
            AnalyticsHelper.LogFireBaseEvent("select_content", "content_type", content_type);
            AnalyticsHelper.LogFireBaseEvent("select_content", "item_id", item_id);
            AnalyticsHelper.LogFireBaseEvent("select_content", "interview_order", interview_order);
            // The flag is set only after all three calls, so it stays false if one of them throws.
            isSelectContentTriggered = true;
        }
    }

    /// <summary>
    /// attempt is logged as a string, while the balances and interview_order are logged as ints.
    /// </summary>
    public static void level_start(string round, string company, int opening_credit_balance, int opening_invites_balance, int interview_order, string attempt)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("level_start", "round", round);
        AnalyticsHelper.LogFireBaseEvent("level_start", "company", company);
        AnalyticsHelper.LogFireBaseEvent("level_start", "opening_credit_balance", opening_credit_balance);
        AnalyticsHelper.LogFireBaseEvent("level_start", "opening_invites_balance", opening_invites_balance);
        AnalyticsHelper.LogFireBaseEvent("level_start", "interview_order", interview_order);
        AnalyticsHelper.LogFireBaseEvent("level_start", "attempt", attempt);
    }

    /// <summary>
    /// Logs one outfit_next event group per call. There is no one-shot gate, so repeated calls log
    /// repeatedly.
    /// </summary>
    public static void outfit_next(string round, string company, int outfit_id, int interview_order)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("outfit_next", "round", round);
        AnalyticsHelper.LogFireBaseEvent("outfit_next", "company", company);
        AnalyticsHelper.LogFireBaseEvent("outfit_next", "outfit_id", outfit_id);
        AnalyticsHelper.LogFireBaseEvent("outfit_next", "interview_order", interview_order);
    }

    public static void level_end(string round, string company, int closing_credit_balance, int closing_invites_balance, int interview_order)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("level_end", "round", round);
        AnalyticsHelper.LogFireBaseEvent("level_end", "company", company);
        AnalyticsHelper.LogFireBaseEvent("level_end", "closing_credit_balance", closing_credit_balance);
        AnalyticsHelper.LogFireBaseEvent("level_end", "closing_invites_balance", closing_invites_balance);
        AnalyticsHelper.LogFireBaseEvent("level_end", "interview_order", interview_order);
    }

    public static void wait(string round, string company, int interview_order)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("wait", "round", round);
        AnalyticsHelper.LogFireBaseEvent("wait", "company", company);
        AnalyticsHelper.LogFireBaseEvent("wait", "interview_order", interview_order);
    }

    public static void speedup(string round, string company, int interview_order, int speedup_cost)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("speedup", "round", round);
        AnalyticsHelper.LogFireBaseEvent("speedup", "company", company);
        AnalyticsHelper.LogFireBaseEvent("speedup", "interview_order", interview_order);
        AnalyticsHelper.LogFireBaseEvent("speedup", "speedup_cost", speedup_cost);
    }

    /// <summary>
    /// Like select_content, this logs at most once until isInProgressTriggered is cleared
    /// elsewhere.
    /// </summary>
    public static void inprogress(string round, string company, int interview_order)
    {
        if (!isInProgressTriggered)
        {
            company = getProperCompanyName(company);
            AnalyticsHelper.LogFireBaseEvent("inprogress", "round", round);
            AnalyticsHelper.LogFireBaseEvent("inprogress", "company", company);
            AnalyticsHelper.LogFireBaseEvent("inprogress", "interview_order", interview_order);
            isInProgressTriggered = true;
        }
    }

    /// <summary>
    /// result is logged as a string and score as an int, alongside the closing balances.
    /// </summary>
    public static void result_ready(string round, string company, int interview_order, string result, int score, int closing_credit_balance, int closing_invites_balance)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "round", round);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "company", company);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "interview_order", interview_order);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "result", result);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "score", score);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "closing_credit_balance", closing_credit_balance);
        AnalyticsHelper.LogFireBaseEvent("result_ready", "closing_invites_balance", closing_invites_balance);
    }

    public static void result_ready_auto(string round, string company)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("result_ready_auto", "round", round);
        AnalyticsHelper.LogFireBaseEvent("result_ready_auto", "company", company);
    }

    public static void rewind_tap(string round, string company)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("rewind_tap", "round", round);
        AnalyticsHelper.LogFireBaseEvent("rewind_tap", "company", company);
    }

    public static void rewind_yes(string round, string company, int rewind_cost)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("rewind_yes", "round", round);
        AnalyticsHelper.LogFireBaseEvent("rewind_yes", "company", company);
        AnalyticsHelper.LogFireBaseEvent("rewind_yes", "rewind_cost", rewind_cost);
    }

    /// <summary>
    /// iap_price is a string, so any price formatting must be done by the caller. Neither IAP
    /// method normalizes its names.
    /// </summary>
    public static void iap_get(string iap_name, string iap_price)
    {
        AnalyticsHelper.LogFireBaseEvent("iap_get", "iap_name", iap_name);
        AnalyticsHelper.LogFireBaseEvent("iap_get", "iap_price", iap_price);
    }

    public static void iap_buy(string iap_name, string iap_price)
    {
        AnalyticsHelper.LogFireBaseEvent("iap_buy", "iap_name", iap_name);
        AnalyticsHelper.LogFireBaseEvent("iap_buy", "iap_price", iap_price);
    }

    /// <summary>
    /// Logs only the normalized company name under the double_coins event.
    /// </summary>
    public static void double_coins(string company)
    {
        company = getProperCompanyName(company);
        AnalyticsHelper.LogFireBaseEvent("double_coins", "company", company);
    }

    /// <summary>
    /// Here the store type is used as the parameter name, and the constant "junk" is sent as its
    /// value.
    /// </summary>
    public static void open_store(string type)
    {
        AnalyticsHelper.LogFireBaseEvent("open_store", type, "junk");
    }
}
