// Stand-in for the Unity Ads SDK, namespace UnityEngine.Advertisements. No network and no ads: each
// call prints what the real SDK would do.
using System;

namespace UnityEngine.Advertisements
{
    public static class Advertisement
    {
        static string gameId;

        public static void Initialize(string gameId)
        {
            Console.WriteLine("Unity Ads: initialises for game " + gameId);
            Advertisement.gameId = gameId;
        }

        public static void Show()
        {
            Console.WriteLine(gameId == null ? "Unity Ads: not initialised, shows nothing" : "Unity Ads: shows the default placement");
        }
    }
}
