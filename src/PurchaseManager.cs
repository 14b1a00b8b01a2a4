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
        AppStore.Buy(unlockAllProduct, paid =>
        {
            MainMenu menu = FindObjectOfType<MainMenu>();
            if (!paid)
            {
                menu.InappFailed();
                return;
            }
            menu.UnLockAllCharactersLevels();
            menu.YesUnlockAllPurchased();
        });
    }

    public void BuyNoAds()
    {
        AppStore.Buy(noAdsProduct, paid =>
        {
            MainMenu menu = FindObjectOfType<MainMenu>();
            if (!paid)
            {
                menu.InappFailed();
                return;
            }
            // Every ad call reads ShowAds; 3 turns them off.
            PlayerPrefs.SetInt("ShowAds", 3);
            AdsManager.instance.HideAdMobBanner();
            menu.YesNoAdsPurchased();
        });
    }
}
