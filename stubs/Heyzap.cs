// Stand-in for the Heyzap ads SDK, namespace Heyzap. No network and no ads: each call prints what the
// real SDK would do. The interstitial is available once the SDK has started; the rewarded
// (incentivized) ad after Fetch, until it is shown.
using System;

namespace Heyzap
{
    public static class HeyzapAds
    {
        public const int FLAG_NO_OPTIONS = 0;
        internal static bool started;

        public static void Start(string publisherId, int options)
        {
            Console.WriteLine("Heyzap: starts for publisher " + publisherId);
            started = true;
        }

        public static void ShowMediationTestSuite() { Console.WriteLine("Heyzap: opens the mediation test suite"); }
    }

    public static class HZInterstitialAd
    {
        public static bool IsAvailable() { return HeyzapAds.started; }

        public static void Show()
        {
            Console.WriteLine(IsAvailable() ? "Heyzap: shows an interstitial" : "Heyzap: has no interstitial to show");
        }
    }

    public static class HZIncentivizedAd
    {
        static bool fetched;

        public static void Fetch()
        {
            Console.WriteLine("Heyzap: fetches a rewarded video");
            fetched = true;
        }

        public static bool IsAvailable() { return fetched; }

        public static void Show()
        {
            Console.WriteLine(fetched ? "Heyzap: shows the rewarded video" : "Heyzap: has no rewarded video to show");
            fetched = false;
        }
    }

    public static class HZBannerAd
    {
        public static void show(string position) { Console.WriteLine("Heyzap: shows a banner at the " + position); }
    }
}
