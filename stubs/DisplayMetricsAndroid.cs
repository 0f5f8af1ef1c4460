// Stand-in for the DisplayMetricsAndroid device plug-in: screen pixels and DPI, settable by the host.
// Defaults: 1080x1920 at 420 dpi, about a 5.2 inch phone.
public static class DisplayMetricsAndroid
{
    public static int WidthPixels { get; set; } = 1080;
    public static int HeightPixels { get; set; } = 1920;
    public static float XDPI { get; set; } = 420f;
    public static float YDPI { get; set; } = 420f;
}
