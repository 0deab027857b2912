using UnityEngine;
using UnityEngine.UI;

public class AGameUtils : MonoBehaviour
{
    public static string PACKAGE_NAME = "com.cyravo.driving.offroad.truck.simulator";
    public static string MORE_APPS_URL = "market://search?q=pub:CyraVo";

    /// <summary>
    /// Opens the app's Play Store page.
    /// </summary>
    public static void rateUsLink()
    {
        // The store page is keyed by PACKAGE_NAME, so that value must match the published package
        // id.
        var url = "https://play.google.com/store/apps/details?id="+ PACKAGE_NAME + "&hl=en";
        Application.OpenURL(url);
    }

    /// <summary>
    /// Opens the Play Store page for all the apps published by CyraVo.
    /// </summary>
    public static void moreAppsLink()
    {
        Application.OpenURL(MORE_APPS_URL);
    }
}
