// Stand-in of the Unity Ads network, not the network itself: no network is reached. Once the
// game has initialized it, it has an ad and stays ready; showing plays the video to the end at
// once and reports the result.
using System;

namespace UnityEngine.Advertisements
{
    public enum ShowResult
    {
        Finished,
        Failed,
    }

    public static class Advertisement
    {
        static bool ready;

        public static void Initialize()
        {
            ready = true;
        }

        public static bool IsReady()
        {
            return ready;
        }

        public static void Show(string placementId, Action<ShowResult> resultCallback)
        {
            Debug.Log("Unity Ads: " + placementId + (ready ? " shown" : " not ready"));
            resultCallback?.Invoke(ready ? ShowResult.Finished : ShowResult.Failed);
        }

        /// <summary>For a test's own call: the network has no ad until it is initialized again.</summary>
        public static void Withdraw()
        {
            ready = false;
        }
    }
}
