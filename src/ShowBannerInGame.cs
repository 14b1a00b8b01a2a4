/*
 * Shows the banner ad while this object is enabled and hides it on disable, doing nothing when no
 * AdsManager instance exists.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class ShowBannerInGame : MonoBehaviour {

    void OnEnable()
    {
        if(AdsManager.instance != null)
        {
            AdsManager.instance.ShowAdModBanner();
        }
        
    }

    void OnDisable()
    {
        if (AdsManager.instance != null)
        {
            AdsManager.instance.HideAdMobBanner();
        }
    
    }
}
