// Stand-in for the Chartboost SDK, namespace ChartboostSDK. No network and no ads: each call prints
// what the real SDK would do; an ad is there only after its cache call, and showing uses it up.
using System;
using System.Collections.Generic;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation("Default");
        readonly string name;

        CBLocation(string name) { this.name = name; }
        public override string ToString() { return name; }
    }

    public static class Chartboost
    {
        static readonly HashSet<string> cached = new HashSet<string>();

        public static void cacheInterstitial(CBLocation location) { Cache("interstitial", location); }
        public static bool hasInterstitial(CBLocation location) { return cached.Contains("interstitial at " + location); }
        public static void showInterstitial(CBLocation location) { Show("interstitial", location); }
        public static void cacheMoreApps(CBLocation location) { Cache("more-apps page", location); }
        public static bool hasMoreApps(CBLocation location) { return cached.Contains("more-apps page at " + location); }
        public static void showMoreApps(CBLocation location) { Show("more-apps page", location); }

        static void Cache(string kind, CBLocation location)
        {
            Console.WriteLine("Chartboost: caches the " + kind + " at " + location);
            cached.Add(kind + " at " + location);
        }

        static void Show(string kind, CBLocation location)
        {
            Console.WriteLine(cached.Remove(kind + " at " + location)
                ? "Chartboost: shows the cached " + kind + " at " + location
                : "Chartboost: has no " + kind + " cached at " + location);
        }
    }
}
