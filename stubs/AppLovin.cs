// Stand-in for the AppLovin SDK's global static class. No network and no ads: each call prints what
// the real SDK would do; a rewarded interstitial is ready after its load and used up by its show.
using System;

public static class AppLovin
{
    static bool rewardedLoaded;

    public static void SetSdkKey(string key) { Console.WriteLine("AppLovin: takes the SDK key " + key); }
    public static void InitializeSdk() { Console.WriteLine("AppLovin: initialises"); }
    public static void PreloadInterstitial() { Console.WriteLine("AppLovin: preloads an interstitial"); }
    public static void LoadRewardedInterstitial() { Console.WriteLine("AppLovin: loads a rewarded interstitial"); rewardedLoaded = true; }
    public static bool IsIncentInterstitialReady() { return rewardedLoaded; }
    public static void ShowInterstitial() { Console.WriteLine("AppLovin: shows an interstitial"); }
    public static void ShowRewardedInterstitial() { Console.WriteLine("AppLovin: shows a rewarded interstitial"); rewardedLoaded = false; }
}
