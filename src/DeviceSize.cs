/*
 * Classifies the main camera's aspect ratio once on Awake into a static enum field. Also offers a
 * static phone-or-tablet test based on the physical screen diagonal from Android display metrics.
 * The object survives scene loads, and other scripts read the results through static fields.
 */
using UnityEngine;

public class DeviceSize : MonoBehaviour
{
    public enum ScreenAspect
    {
        ASPECT_3_2,
        ASPECT_4_3,
        ASPECT_5_3,
        ASPECT_16_9,
        ASPECT_16_10,
        ASPECT_80_47,
        ASPECT_128_69,
        ASPECT_128_75,
        ASPECT_427_240
    };

    private static float screenWidth;
    private static float screenHeight;
    public static double devSize;

    public static ScreenAspect m_curAspectRatio;

    static bool isAspectRatio(int W, int H)
    {
        // Relative tolerance of 2%: for aspect 1.777 against 16:9, (16 - 1.777*9) / 9 is about
        // 0.0008, so it matches.
        if (Mathf.Abs((W - Camera.main.aspect * H) / H) <= 0.02f)
        {
            return true;
        }
        return false;
    }

    void detectAspectRatio()
    {
        // These are separate ifs, not else-ifs, so the last matching ratio wins and no match
        // leaves the default ASPECT_3_2. A 16:9 screen also matches 427:240 (off by about 0.0014)
        // and ends as ASPECT_427_240.
        if (isAspectRatio(3, 2))
            m_curAspectRatio = ScreenAspect.ASPECT_3_2;

        if (isAspectRatio(4, 3))
            m_curAspectRatio = ScreenAspect.ASPECT_4_3;

        if (isAspectRatio(5, 3))
            m_curAspectRatio = ScreenAspect.ASPECT_5_3;

        if (isAspectRatio(16, 9))
            m_curAspectRatio = ScreenAspect.ASPECT_16_9;

        if (isAspectRatio(16, 10))
            m_curAspectRatio = ScreenAspect.ASPECT_16_10;

        if (isAspectRatio(80, 47))
            m_curAspectRatio = ScreenAspect.ASPECT_80_47;

        if (isAspectRatio(128, 69))
            m_curAspectRatio = ScreenAspect.ASPECT_128_69;

        if (isAspectRatio(128, 75))
            m_curAspectRatio = ScreenAspect.ASPECT_128_75;

        if (isAspectRatio(427, 240))
            m_curAspectRatio = ScreenAspect.ASPECT_427_240;
    }

    public static bool isPhone()
    {
        screenWidth = DisplayMetricsAndroid.WidthPixels / DisplayMetricsAndroid.XDPI;
        screenHeight = DisplayMetricsAndroid.HeightPixels / DisplayMetricsAndroid.YDPI;

        // Diagonal in inches, from pixels divided by dots per inch. Example: 1080x1920 at 420 dpi
        // gives 2.57 by 4.57 inches and a diagonal of about 5.24, so it counts as a phone; above
        // 6.5 counts as a tablet.
        devSize = Mathf.Sqrt(Mathf.Pow(screenWidth, 2) + Mathf.Pow(screenHeight, 2));

        if (devSize > 6.5)
            return false;

        return true;
    }

    void Awake()
    {
        
        DontDestroyOnLoad(gameObject);
        detectAspectRatio();
    }

    void Start()
    {
        Debug.Log("Aspect Ratio: " + m_curAspectRatio);
    }
}
