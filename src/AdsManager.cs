using System;
using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;
using ChartboostSDK;

/// <summary>
/// Shows every ad of the game: Unity Ads, AdMob and Chartboost. Lives from the first scene on.
/// A watched rewarded video pays through the screen that asked for it.
/// </summary>
public class AdsManager : MonoBehaviour
{
    /// <summary>
    /// Set in Awake, so the last AdsManager to wake is the one every screen reaches through
    /// instance.
    /// </summary>
    public static AdsManager instance;

    /// <summary>What a rewarded video pays for.</summary>
    public enum Rewards
    {
        GameplayCoins,
        SkipLevel,
        DoubleReward,
        /// <summary>
        /// Screens pass these numbers to ShowAdmobRewardBasedVideo as an int, so they must not
        /// change; 3 names no member and pays nothing.
        /// </summary>
        CharacterSelectCoins = 4,
        MainMenuCoins = 5,
        LevelSelectionCoins = 6,
    }

    public RewardBasedVideoAd rewardBasedVideo;
    // Raised by an AdMob reward; MainMenu and LevelSelect poll them in Update.
    public bool mainMenuReward;
    public bool levelSelectionReward;

    InterstitialAd interstitial;
    BannerView banner;
    /// <summary>
    /// The reward of the latest AdMob request. A second request before the first pays overwrites
    /// it, so both pay the second kind.
    /// </summary>
    Rewards admobReward;

    void Awake()
    {
        instance = this;
        // Kept across scene loads, because the menus and the level all reach it through instance.
        DontDestroyOnLoad(gameObject);
    }

    void Start()
    {
        Advertisement.Initialize();

        rewardBasedVideo = new RewardBasedVideoAd();
        // Subscribed once. The same object is reloaded after each show, so the handler stays
        // attached.
        rewardBasedVideo.OnAdRewarded += HandleRewardBasedVideoRewarded;
        rewardBasedVideo.LoadAd();

        interstitial = new InterstitialAd();
        interstitial.LoadAd();

        banner = new BannerView();
        banner.LoadAd();

        Chartboost.cacheInterstitial(CBLocation.Default);
    }

    #region Interstitials and banner

    public void ShowUnityAd()
    {
        Advertisement.Show("video", null);
    }

    public void ShowAdmobInterstitial()
    {
        interstitial.Show();
        // Loads the next one straight away, so a later call has one ready.
        interstitial.LoadAd();
    }

    public void ShowChartboostInterstitial()
    {
        Chartboost.showInterstitial(CBLocation.Default);
    }

    public void ShowAdModBanner()
    {
        // A bought "remove ads" (ShowAds 3) keeps the banner away.
        if (PlayerPrefs.GetInt("ShowAds") != 3)
        {
            banner.Show();
        }
    }

    public void HideAdMobBanner()
    {
        banner.Hide();
    }

    #endregion

    #region Unity rewarded videos

    public void ShowUnityRewardedVideoForGameplayCoins()
    {
        ShowUnityRewardedVideo(Rewards.GameplayCoins);
    }

    public void ShowUnityRewardedVideoForSkipLevel()
    {
        ShowUnityRewardedVideo(Rewards.SkipLevel);
    }

    public void ShowUnityRewardedVideoForDoubleReward()
    {
        ShowUnityRewardedVideo(Rewards.DoubleReward);
    }

    public void ShowUnityRewardedVideoForCharacterSelectCoins()
    {
        ShowUnityRewardedVideo(Rewards.CharacterSelectCoins);
    }

    public void ShowUnityRewardedVideoForMainMenu()
    {
        ShowUnityRewardedVideo(Rewards.MainMenuCoins);
    }

    public void ShowUnityRewardedVideoForLevelSelection()
    {
        ShowUnityRewardedVideo(Rewards.LevelSelectionCoins);
    }

    void ShowUnityRewardedVideo(Rewards reward)
    {
        // The reward is captured for each call, so each Unity video pays what it was asked for.
        Advertisement.Show("rewardedVideo", result =>
        {
            // Only a video watched to the end pays.
            if (result == ShowResult.Finished)
            {
                PayUnityReward(reward);
            }
        });
    }

    /// <summary>
    /// The asking screen must be active when the video ends. FindObjectOfType skips inactive
    /// objects, and a null result throws here.
    /// </summary>
    void PayUnityReward(Rewards reward)
    {
        switch (reward)
        {
            case Rewards.GameplayCoins:
                GameStateManager.instance.GetRewardedForGameplayCoins();
                break;
            case Rewards.SkipLevel:
                GameStateManager.instance.SkipTheLevel();
                break;
            case Rewards.DoubleReward:
                GameStateManager.instance.DoubleTheReward();
                break;
            case Rewards.CharacterSelectCoins:
                FindObjectOfType<CarSelect>().YesCharacterSelectionReward();
                break;
            case Rewards.MainMenuCoins:
                FindObjectOfType<MainMenu>().YesMainMenuReward();
                break;
            case Rewards.LevelSelectionCoins:
                FindObjectOfType<LevelSelect>().YesLevelSelectReward();
                break;
        }
    }

    #endregion

    #region AdMob rewarded video

    public void ShowAdmobRewardBasedVideo(int reward)
    {
        admobReward = (Rewards)reward;
        rewardBasedVideo.Show();
        rewardBasedVideo.LoadAd();
    }

    /// <summary>
    /// The screens' AdMob receivers are private, so they are reached by message; the main menu and
    /// level select pick up their flag in Update.
    /// </summary>
    void HandleRewardBasedVideoRewarded(object sender, EventArgs args)
    {
        // Message names must match the receivers' method names letter for letter, because
        // SendMessage finds them by string.
        switch (admobReward)
        {
            case Rewards.GameplayCoins:
                GameStateManager.instance.SendMessage("GoogleReawardPlayerNative");
                break;
            case Rewards.SkipLevel:
                GameStateManager.instance.SendMessage("GoogleRewardSkipLevel");
                break;
            case Rewards.DoubleReward:
                GameStateManager.instance.SendMessage("GoogleRewardDouble");
                break;
            case Rewards.CharacterSelectCoins:
                FindObjectOfType<CarSelect>().SendMessage("GoogleRewardPlayer");
                break;
            case Rewards.MainMenuCoins:
                mainMenuReward = true;
                break;
            case Rewards.LevelSelectionCoins:
                levelSelectionReward = true;
                break;
        }
    }

    #endregion
}
