// Stand-in of the AdMob network (Google Mobile Ads), not the network itself: no network is
// reached. An ad is there once the game has loaded one; showing uses it up and plays it to the
// end at once, and a rewarded video then reports the reward.
using System;
using UnityEngine;

namespace GoogleMobileAds
{
}

namespace GoogleMobileAds.Api
{
    public class RewardBasedVideoAd
    {
        bool loaded;

        public event EventHandler OnAdRewarded;

        public void LoadAd()
        {
            loaded = true;
        }

        public bool IsLoaded()
        {
            return loaded;
        }

        public void Show()
        {
            if (!loaded)
            {
                return;
            }
            loaded = false;
            Debug.Log("AdMob: rewarded video shown");
            OnAdRewarded?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>For a test's own call: the video is gone until the next load.</summary>
        public void Withdraw()
        {
            loaded = false;
        }
    }

    public class InterstitialAd
    {
        bool loaded;

        public void LoadAd()
        {
            loaded = true;
        }

        public void Show()
        {
            if (loaded)
            {
                loaded = false;
                Debug.Log("AdMob: interstitial shown");
            }
        }
    }

    public class BannerView
    {
        bool loaded;

        public void LoadAd()
        {
            loaded = true;
        }

        public void Show()
        {
            if (loaded)
            {
                Debug.Log("AdMob: banner shown");
            }
        }

        public void Hide()
        {
            Debug.Log("AdMob: banner hidden");
        }
    }
}
