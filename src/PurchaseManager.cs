using System;
using UnityEngine;
using UnityEngine.Purchasing;

/// <summary>
/// Sells "unlock all" and "remove ads" through the app store and answers on the main menu.
/// </summary>
public class PurchaseManager : MonoBehaviour
{
    public static PurchaseManager instance;

    public string unlockAllProduct = "unlock_all";
    public string noAdsProduct = "no_ads";

    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(gameObject);
    }

    public void BuyUnlockAll()
    {
        Buy(unlockAllProduct, menu =>
        {
            menu.UnLockAllCharactersLevels();
            menu.YesUnlockAllPurchased();
        });
    }

    public void BuyNoAds()
    {
        Buy(noAdsProduct, menu =>
        {
            // Every ad call reads ShowAds; 3 turns them off.
            PlayerPrefs.SetInt("ShowAds", 3);
            AdsManager.instance.HideAdMobBanner();
            menu.YesNoAdsPurchased();
        });
    }

    /// <summary>Asks the store; a paid product is delivered on the main menu, else its failed panel shows.</summary>
    void Buy(string product, Action<MainMenu> deliver)
    {
        AppStore.Buy(product, paid =>
        {
            MainMenu menu = FindObjectOfType<MainMenu>();
            if (paid)
            {
                deliver(menu);
            }
            else
            {
                menu.InappFailed();
            }
        });
    }
}
