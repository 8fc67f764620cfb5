// Stand-in for the AppLovin SDK's global static class. No network and no ads: each call prints what
// the real SDK would do.
using System;

public static class AppLovin
{
    public static void SetSdkKey(string key) { Console.WriteLine("AppLovin: takes the SDK key " + key); }
    public static void InitializeSdk() { Console.WriteLine("AppLovin: initialises"); }
    public static void PreloadInterstitial() { Console.WriteLine("AppLovin: preloads an interstitial"); }
    public static void LoadRewardedInterstitial() { Console.WriteLine("AppLovin: loads a rewarded interstitial"); }
    public static void ShowInterstitial() { Console.WriteLine("AppLovin: shows an interstitial"); }
    public static void ShowRewardedInterstitial() { Console.WriteLine("AppLovin: shows a rewarded interstitial"); }
}
