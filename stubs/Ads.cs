// Stand-in for the ad services, which are not rebuilt here: the AppTracker Android SDK's static
// calls, and the AdMob plug-in component on the objects AdmobMIRETRAObject (banner) and
// AdmobVNTISInterstitialObject (interstitial). They show nothing; they keep what was asked.
using System.Collections.Generic;
using UnityEngine;

public static class AppTrackerAndroid {
    public static string sessionKey;
    public static readonly List<string> cachedModules = new List<string>();
    public static readonly List<string> loadedModules = new List<string>();

    public static void startSession(string apiKey) { sessionKey = apiKey; }
    public static void loadModuleToCache(string module) { cachedModules.Add(module); }
    public static void loadModule(string module) { loadedModules.Add(module); }
}

public class AdmobPlugin : MonoBehaviour {
    public bool bannerShown;
    public int interstitialsShown;

    public void showBanner() { bannerShown = true; }
    public void hideBanner() { bannerShown = false; }
    public void showInterstitial() { interstitialsShown++; }
}
