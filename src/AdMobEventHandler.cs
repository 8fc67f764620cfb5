using System;
using UnityEngine;

/// <summary>
/// Static handlers with the (object, EventArgs) signature of an ad event. They only write to the
/// log and change no state.
/// </summary>
public class AdMobEventHandler
{

    /// <summary>
    /// Logs only. Nothing else reacts to a load, a failure or a close.
    /// </summary>
    public static void HandleAdLoaded(object sender, EventArgs args)
    {
        Debug.Log("HandleAdLoaded event received.");
    }

    public static void HandleAdFailedToLoad(object sender, EventArgs args)
    {
        Debug.Log("Interstitial Failed to load");
    }

    public static void HandleAdOpened(object sender, EventArgs args)
    {
        Debug.Log("Interstitial Ad Opened");
    }

    // Event handler when the user is about to return to the application.
    public static void HandleAdClosing(object sender, EventArgs args)
    {
        Debug.Log("Interstitial Ad Closing");
    }

    // Ad event fired when the ad we closed.
    public static void HandleAdClosed(object sender, EventArgs args)
    {
        Debug.Log("Interstitial Ad Closed");
    }

    // Event handler when the ad click took user outside of application
    public static void HandleAdLeftApplication(object sender, EventArgs args)
    {
        Debug.Log("Interstitial Ad Left Application");
    }

}
