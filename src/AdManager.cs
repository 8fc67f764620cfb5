/*
 * Keeps one persistent object that shows AdMob banners and interstitials and AppLovin
 * interstitials and rewarded ads. Awake requests an AdMob interstitial using the first entry of
 * Admobeinter and attaches the static AdMobEventHandler callbacks to it. Start initializes
 * AppLovin and preloads its ads. Callers reach the object through Instance and call its show
 * methods.
 */
using UnityEngine;
using GoogleMobileAds.Api;
public class AdManager : MonoBehaviour
{
    InterstitialAd interstitial;
	BannerView bannerView;
    public string adMobId;
	public string[] Admobeinter;

	/// <summary>
	/// Set by the first Awake to run; any later copy destroys its own GameObject.
	/// </summary>
	private static AdManager instance = null;
	public static AdManager Instance
	{
		get
		{
			// Until an Awake has set the field, this searches the scene on every call and does not
			// store the result.
			if(instance == null)
			{
				return FindObjectOfType<AdManager>();
			}
			return instance;
		}
	}

	void Awake()
	{
        // LoadInterstial must come before RegisterAdMobEvents, because the handlers attach to the
        // interstitial object it creates. This also runs on copies that are destroyed below.
        LoadInterstial(0);
        RegisterAdMobEvents();

        if (instance == null)
		{
			instance = this;
			DontDestroyOnLoad(this);
		}
		else if (this != instance)
		{
			Destroy (this.gameObject);
		}
	}

    void Start()
    {
        AppLovin.SetSdkKey("YOUR_APPLOVIN_SDK_KEY");
        AppLovin.InitializeSdk();
        AppLovin.PreloadInterstitial();
        AppLovin.LoadRewardedInterstitial();
    }
    


    public  void LoadInterstial(int k)
    {
        // Each call replaces the field with a new ad object, so RegisterAdMobEvents must run again
        // to attach handlers to it. k must be a valid index into Admobeinter.
        interstitial = new InterstitialAd(Admobeinter[k]) ;
        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }
    

    private void RegisterAdMobEvents()
	{
        interstitial.AdLoaded += AdMobEventHandler.HandleAdLoaded;
        interstitial.AdFailedToLoad += AdMobEventHandler.HandleAdFailedToLoad;
        interstitial.AdOpened += AdMobEventHandler.HandleAdOpened;
        interstitial.AdClosing += AdMobEventHandler.HandleAdClosing;
        interstitial.AdClosed += AdMobEventHandler.HandleAdClosed;
        interstitial.AdLeftApplication += AdMobEventHandler.HandleAdLeftApplication;
    }

    public void ShowAdMobBanner()
    {
        // Builds a new top banner on every call. HideAdMobBanner hides and destroys it but leaves
        // the field set.
        bannerView = new BannerView(adMobId, AdSize.Banner, AdPosition.Top);
        bannerView.LoadAd(new AdRequest.Builder().Build());
        bannerView.Show();
    }
    

    public void HideAdMobBanner()
    {
        if (bannerView == null)
            return;
        bannerView.Hide();
        bannerView.Destroy();
    }

    public void ShowAdMobInterstitial()
    {
        // When the ad is not ready, nothing is shown on this call; a fresh ad is requested at
        // index 0, with the events registered on it.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
            
        }else
        {
          
            LoadInterstial(0);
            RegisterAdMobEvents();
               
           
        }
    }


    public void showApplovin()
    {
        AppLovin.ShowInterstitial();
    }
    public void showApplovinRewardedVideo()
    {
        // Falls back to a plain interstitial when no rewarded ad is ready.
        if (AppLovin.IsIncentInterstitialReady())
            AppLovin.ShowRewardedInterstitial();
        else
            AppLovin.ShowInterstitial();
    }

  

    #region AppLovin Ad Events.

    private void onModuleLoaded(string placement)
    {
        print("Ad successfully loaded");
        
    }

    private void onModuleClosed(string placement)
    {
        // Requests a new AdMob interstitial at index 0 so one is loading before the next show
        // call.
        LoadInterstial(0);

    }

    private void onModuleFailed(string placement, string error, bool cached)
    {
        if (cached)
            print("Ad failed to cache");
        else
            print("Ad failed to load");
           
    }

    private void onModuleCached(string placement)
    {
        print("Ad successfully cached");
    }

    private void onMediaFinished(bool viewCompleted)
    {
        if (viewCompleted)
        {
            
        }
    }
    #endregion


}
