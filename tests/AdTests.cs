/*
 * Checks the three ad scripts through what they print to the console: AdManager's single instance
 * that survives scene loads and its AdMob and AppLovin calls, HeyZapAdscCall's start-up of its
 * networks and each of its show methods, and AdsManager's Chartboost ads, which only print after a
 * frame has run. Each test reads the captured output with Printed, which counts exact line
 * matches, so the wording of a message matters as much as whether it appears.
 */
using UnityEngine;
using Xunit;

public class AdTests : GameTest
{
    [Fact]
    public void AdManager_OneInstanceSurvivesLoadsAndShowsItsAds()
    {
        // The base constructor clears AdManager's private static field by reflection, so no
        // instance is left over from an earlier test.
        Assert.Null(AdManager.Instance);
        Menu();
        AdManager ads = AdManager.Instance;
        // Renaming the first object makes the second menu load checkable: if a second AdManager
        // were kept, an object named AdManager would be found again.
        GameObject.Find("AdManager").name = "Kept";
        Menu();
        Assert.Null(GameObject.Find("AdManager"));
        Assert.Same(ads, GameObject.Find("Kept").GetComponent<AdManager>());
        Assert.Same(ads, AdManager.Instance);

        // Loads are counted before showing because the menu load may already have requested an
        // interstitial, so the later check is relative to this count.
        int loads = Printed("AdMob: loads an interstitial for ADMOB_INTERSTITIAL_ID");
        ads.ShowAdMobInterstitial();
        Assert.Equal(1, Printed("AdMob: shows the interstitial ADMOB_INTERSTITIAL_ID"));
        Assert.NotEqual(0, Printed("Interstitial Ad Opened"));
        // The test expects this second call to print no second show line, but one more load line
        // than before the first show.
        ads.ShowAdMobInterstitial();
        Assert.Equal(1, Printed("AdMob: shows the interstitial ADMOB_INTERSTITIAL_ID"));
        Assert.Equal(loads + 1, Printed("AdMob: loads an interstitial for ADMOB_INTERSTITIAL_ID"));

        ads.ShowAdMobBanner();
        ads.HideAdMobBanner();
        ads.showApplovin();
        ads.showApplovinRewardedVideo();
        foreach (string line in new[] { "AdMob: loads a banner for ADMOB_BANNER_ID", "AdMob: shows the banner at the Top", "AdMob: hides the banner", "AdMob: destroys the banner", "AppLovin: shows a rewarded interstitial" })
            Assert.Equal(1, Printed(line));
        Assert.Equal(1, Printed("AppLovin: shows an interstitial"));
    }

    [Fact]
    public void HeyZapAdscCall_StartsTheNetworksAndShowsEachAd()
    {
        // HeyZapAdscCall is taken from the menu scene, so its start, fetch, cache and initialise
        // lines come from that scene's load.
        Menu();
        HeyZapAdscCall ads = GameObject.Find("HeyZapAdscCall").GetComponent<HeyZapAdscCall>();
        ads.ShowHeyzapInterstitialAd();
        ads.ShowAdmobeBannerAd();
        ads.ShowAdmobeRewardedVideo();
        // Rewarded video and Chartboost are called twice, yet each of their lines is expected
        // exactly once.
        ads.ShowAdmobeRewardedVideo();
        ads.ShowChartboostAd();
        ads.ShowChartboostAd();
        ads.ShowUnityAd();
        ads.ShowApplovinAd();
        ads.ShowMediationTest();
        foreach (string line in new[]
        {
            "Heyzap: starts for publisher YOUR_HEYZAP_PUBLISHER_ID", "Heyzap: fetches a rewarded video",
            "Chartboost: caches the interstitial at Default", "Unity Ads: initialises for game UNITY_ADS_GAME_ID",
            HeyzapInterstitial, "Heyzap: shows a banner at the top", "Heyzap: shows the rewarded video",
            "Chartboost: shows the cached interstitial at Default", "Unity Ads: shows the default placement",
            "AppLovin: shows an interstitial", "Heyzap: opens the mediation test suite",
        })
            Assert.Equal(1, Printed(line));
    }

    [Fact]
    public void AdsManager_ShowsChartboostAdsOnlyOnceCachedAtStart()
    {
        // The script is added to a new object rather than loaded with a scene, so nothing has run
        // a frame for it yet.
        AdsManager ads = new GameObject("Ads").AddComponent<AdsManager>();
        ads.ShowChartboostInterstitialAds();
        ads.ShowChartboostMoreApps();
        // The sum before any frame is a baseline, whatever its value, and a second try must not
        // raise it.
        int shown = Printed("Chartboost: shows the cached interstitial at Default") + Printed("Chartboost: shows the cached more-apps page at Default");
        ads.ShowChartboostInterstitialAds();
        ads.ShowChartboostMoreApps();
        Assert.Equal(shown, Printed("Chartboost: shows the cached interstitial at Default") + Printed("Chartboost: shows the cached more-apps page at Default"));

        // After one frame each Chartboost call prints, so the combined count rises by exactly two.
        Engine.Step(Frame);
        ads.ShowChartboostInterstitialAds();
        ads.ShowChartboostMoreApps();
        Assert.Equal(shown + 2, Printed("Chartboost: shows the cached interstitial at Default") + Printed("Chartboost: shows the cached more-apps page at Default"));
        ads.ShowSuperSonicVideoAds();
        ads.ShowSuperSonicInterstitialAds();
        Assert.Equal((1, 1), (Printed("Showing SuperSonic Rewarded Videos"), Printed("Showing SuperSonic Interstitial Ads")));
    }
}
