// Stand-in for the store-price helper: the ten pack prices a store would report. No store here, so all empty.
public static class G2WIAPHelper
{
    public static string[] DynamicPrices = { "", "", "", "", "", "", "", "", "", "" };
}
