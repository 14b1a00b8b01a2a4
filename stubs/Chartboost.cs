// Stand-in of the Chartboost network, not the network itself: no network is reached. An
// interstitial is there once the game has cached one; showing uses it up.
using UnityEngine;

namespace ChartboostSDK
{
    public class CBLocation
    {
        public static readonly CBLocation Default = new CBLocation();
    }

    public static class Chartboost
    {
        static bool cached;

        public static bool hasInterstitial(CBLocation location)
        {
            return cached;
        }

        public static void cacheInterstitial(CBLocation location)
        {
            cached = true;
        }

        public static void showInterstitial(CBLocation location)
        {
            if (cached)
            {
                cached = false;
                Debug.Log("Chartboost: interstitial shown");
            }
        }
    }
}
