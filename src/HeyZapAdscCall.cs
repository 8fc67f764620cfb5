using UnityEngine;
using ChartboostSDK;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Heyzap;



public class HeyZapAdscCall : MonoBehaviour
{
    /// <summary>
    /// Set in the Inspector; Awake passes it to Unity Ads, so it must be filled before the scene
    /// loads.
    /// </summary>
    public  string unityAdID;

    private static HeyZapAdscCall instance = null;

    public static HeyZapAdscCall Instance
    {
        get
        {
            if (instance == null)
            {
                instance = new HeyZapAdscCall();
            }
            return instance;
        }
    }

    /// <summary>
    /// Awake runs before any Start in the scene, so every network begins loading before another
    /// script asks for an ad.
    /// </summary>
    void Awake()
    {
        instance = this;
        HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS); //Important -replace the string with your publisher ID

        //initizers for heyzap incentivized ads
        HZIncentivizedAd.Fetch();
        //initizers for chatboost
        Chartboost.cacheInterstitial(CBLocation.Default);
        //Intializers For unity adds
        Advertisement.Initialize(unityAdID);
     
       
    }
	// Use this for initialization
	void Start()
	{
      
       
	}
	
	// Update is called once per frame
    void Update()
    {

      
    }

    public void ShowHeyzapInterstitialAd()
    {
   
       
        if (HZInterstitialAd.IsAvailable())
        {
            HZInterstitialAd.Show();

        }
        else
        {
            HZInterstitialAd.Show();
        }

    }

    public void ShowAdmobeRewardedVideo()
    {
        // Shows the incentivized ad fetched in Awake, once it is ready.
        if (HZIncentivizedAd.IsAvailable())
        {
            HZIncentivizedAd.Show();
        }
    }



    public void ShowAdmobeBannerAd()
    {
      // The banner is anchored to the top of the screen.
      HZBannerAd.show("top");
    }


    public void ShowChartboostAd()
    {
    
        // The interstitial cached in Awake may still be loading; when none is ready, nothing is
        // shown.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }

    }
    public void ShowVungleAd()
    {

    }


    #region unityads

    public void ShowUnityAd()
    {
        // Shows the default placement and relies on the Initialize call made in Awake.
        Advertisement.Show();
    }

    #endregion
    public void ShowApplovinAd()
    {
        AppLovin.ShowInterstitial();
    }

    public void ShowMediationTest()
    {
        //open mediation test suite

        HeyzapAds.ShowMediationTestSuite();
    }
}
