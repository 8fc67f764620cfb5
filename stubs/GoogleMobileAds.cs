// Stand-in for the Google Mobile Ads (AdMob) plugin, namespace GoogleMobileAds.Api. No network and no
// ads: each call prints what the real SDK would do and keeps the state that the callers check.
using System;

namespace GoogleMobileAds.Api
{
    public class AdRequest
    {
        public class Builder
        {
            public AdRequest Build() { return new AdRequest(); }
        }
    }

    /// <summary>Loaded after LoadAd; Show uses it up, opening and then closing it as the player
    /// would.</summary>
    public class InterstitialAd
    {
        readonly string adUnitId;
        bool loaded;

        public event EventHandler<EventArgs> AdLoaded, AdFailedToLoad, AdOpened, AdClosing, AdClosed, AdLeftApplication;

        public InterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }

        public void LoadAd(AdRequest request)
        {
            Console.WriteLine("AdMob: loads an interstitial for " + adUnitId);
            loaded = true;
            AdLoaded?.Invoke(this, EventArgs.Empty);
        }

        public bool IsLoaded() { return loaded; }

        public void Show()
        {
            if (!loaded) return;
            Console.WriteLine("AdMob: shows the interstitial " + adUnitId);
            loaded = false;
            AdOpened?.Invoke(this, EventArgs.Empty);
            AdClosing?.Invoke(this, EventArgs.Empty);
            AdClosed?.Invoke(this, EventArgs.Empty);
        }
    }

    public enum AdPosition { Top }

    public class AdSize
    {
        public static readonly AdSize Banner = new AdSize();
    }

    public class BannerView
    {
        readonly string adUnitId;
        readonly AdPosition position;

        public BannerView(string adUnitId, AdSize size, AdPosition position)
        {
            this.adUnitId = adUnitId;
            this.position = position;
        }

        public void LoadAd(AdRequest request) { Console.WriteLine("AdMob: loads a banner for " + adUnitId); }
        public void Show() { Console.WriteLine("AdMob: shows the banner at the " + position); }
        public void Hide() { Console.WriteLine("AdMob: hides the banner"); }
        public void Destroy() { Console.WriteLine("AdMob: destroys the banner"); }
    }
}
