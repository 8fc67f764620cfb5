/*
 * Caches Chartboost interstitial and more-apps content at the default location when the component
 * starts, then lets other code show either kind on request. A show request does something only if
 * content for that location is already cached.
 */
using UnityEngine;


using ChartboostSDK;

public class AdsManager : MonoBehaviour
{
    /*****************************
	* This Class Controls Ads
	*****************************/
	
	
    #region Start
    // Use this for initialization
    void Start()
    {
        // Caching in Start gives the show methods below content to find; a show call made before
        // the cache fills does nothing.
        Chartboost.cacheMoreApps(CBLocation.Default);

        Chartboost.cacheInterstitial(CBLocation.Default);
    }
    #endregion

    #region ShowChartboostAds
    public void ShowChartboostInterstitialAds()
    {
        Debug.Log("Showing Chartboost Static Ads");
        // The has-check guards the show call, so a request with nothing cached only writes the log
        // line and returns.
        if (Chartboost.hasInterstitial(CBLocation.Default))
        {
            Chartboost.showInterstitial(CBLocation.Default);
        }
    }
	public void ShowChartboostMoreApps()
    {
        Debug.Log("Showing More Apps");
        if (Chartboost.hasMoreApps(CBLocation.Default))
        {
            Chartboost.showMoreApps(CBLocation.Default);
        }
    }
    #endregion
	
	#region ShowLeadBolt
    
    public void ShowLeadboltInterstitialAds()
    {
        
    }
    public void ShowLeadboltVideoAds()
    {
        
    }
    #endregion
    
	#region ShowSuperSonic
    public void ShowSuperSonicVideoAds()
    {
        Debug.Log("Showing SuperSonic Rewarded Videos");
    }
    public void ShowSuperSonicInterstitialAds()
    {
        Debug.Log("Showing SuperSonic Interstitial Ads");
    }
    #endregion
    void OnApplicationPause(bool isPaused)
    {
    }
}
