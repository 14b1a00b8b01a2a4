/*
 * Checks where reward and interstitial ads come from on each screen. Unity's Advertisement is
 * tried first. When it is withdrawn, the AdMob rewarded video held by AdsManager is used. When
 * both are withdrawn, a no-video screen shows. Each test starts from the clean engine that
 * GameTest's constructor builds, reaches the menu with StartGame and the level with StartLevel. It
 * reads coins from PlayerPrefs, from screen text, or from the engine's record of logged lines.
 */
using System.Linq;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

public class AdsTests : GameTest
{
    [Fact]
    public void MenuFreeCoinsTryUnityThenAdMobElseShowNoReward()
    {
        MainMenu menu = StartGame();
        menu.GetFreeCoins();
        // From here on each rewarded video adds 100 coins: 200 after Unity Ads, then 300 after
        // AdMob.
        Assert.Equal(1, Logged("Unity Ads: rewardedVideo shown"));
        Assert.Equal("200", menu.scoreText.text);
        Assert.True(menu.inappScreen.activeSelf && menu.yesRewardedVideo.activeSelf);

        Advertisement.Withdraw();
        menu.GetFreeCoins();
        Assert.Equal(1, Logged("AdMob: rewarded video shown"));
        // The AdMob reward is checked only after Seconds(0.1f) runs two frames of 0.05 seconds,
        // since ceil(0.1 / 0.05 - 0.001) = 2.
        Seconds(0.1f);
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));

        // With both providers withdrawn the menu shows its no-video screen and the coins stay at
        // 300.
        AdsManager.instance.rewardBasedVideo.Withdraw();
        menu.GetFreeCoins();
        Assert.True(menu.noRewardedVideo.activeSelf);
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void ShowroomAndLevelSelectFreeCoinsPayFromUnityAndAdMob()
    {
        MainMenu menu = StartGame();
        CarSelect car = menu.CarSelectOBJ.GetComponent<CarSelect>();
        LevelSelect levels = car.LevelSelectionMood.GetComponent<LevelSelect>();
        menu.ToggleObject(menu.CarSelectOBJ);
        car.Shop.SetActive(true);
        car.GetFreeCoins();
        Assert.Equal("200", car.TotalScore.text);
        Assert.False(car.Shop.activeSelf);
        Assert.True(car.yesRewardedVideo.activeSelf);
        Advertisement.Withdraw();
        car.GetFreeCoins();
        Assert.Equal("300", car.TotalScore.text);

        menu.ToggleObject(levels.gameObject);
        EngineHost.Step(0.05f);
        levels.GetFreeCoins();
        EngineHost.Step(0.05f);
        Assert.Equal("400", levels.scoreText.text);
        Assert.True(levels.yesRewardedVideo.activeSelf);
        // Initialize undoes the earlier Withdraw, so Unity Ads is available again before the fifth
        // reward, at 500.
        Advertisement.Initialize();
        levels.GetFreeCoins();
        Assert.Equal("500", levels.scoreText.text);
        AdsManager.instance.rewardBasedVideo.Withdraw();
        Advertisement.Withdraw();
        car.GetFreeCoins();
        levels.GetFreeCoins();
        Assert.True(car.noRewardedVideo.activeSelf && levels.noRewardedVideo.activeSelf);
    }

    [Fact]
    public void InPlayRewardVideosPayThroughUnityAndTheAdMobReceivers()
    {
        StartGame();
        GameStateManager game = StartLevel();
        game.PlayRewardVideos();
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.True(game.yesGameplayAd.activeSelf);
        Advertisement.Withdraw();
        game.PlayRewardVideos();
        Assert.Equal(300, PlayerPrefs.GetInt("Coins"));
        game.DoubleRewardVideo();
        Assert.Equal(400, PlayerPrefs.GetInt("Coins"));
        Assert.True(game.yesDoubleReward.activeSelf);
        game.SkipLevelWatchVideo();
        Assert.True(game.levelCompletedScreen.activeSelf);
        // Skipping the level pays 50 coins, from 400 to 450, and opens the level-completed screen.
        Assert.Equal(450, PlayerPrefs.GetInt("Coins"));
        AdsManager.instance.rewardBasedVideo.Withdraw();
        game.PlayRewardVideos();
        Assert.True(game.noGameplayAd.activeSelf);
    }

    /// <summary>
    /// Calls one button handler the given number of times in a row.
    /// </summary>
    static void Press(System.Action button, int times)
    {
        for (int i = 0; i < times; i++)
        {
            button();
        }
    }

    [Fact]
    public void InterstitialsRotateUnityAdMobChartboostUnlessAdsAreRemoved()
    {
        MainMenu menu = StartGame();
        CarSelect car = menu.CarSelectOBJ.GetComponent<CarSelect>();
        LevelSelect levels = car.LevelSelectionMood.GetComponent<LevelSelect>();
        Press(car.AdsOnBackButton, 4);
        Assert.Equal(3, PlayerPrefs.GetInt("backBtnAdCounter"));
        Advertisement.Withdraw();
        Press(car.AdsOnBackButton, 3);
        Press(levels.AdsOnBackButton, 6);
        GameStateManager game = StartLevel();
        Advertisement.Initialize();
        Press(game.PauseGame, 6);
        PlayerPrefs.SetInt("ShowAds", 3);
        car.AdsOnBackButton();
        levels.AdsOnBackButton();
        game.PauseGame();
        // Keeps, in order, the record lines that end in "al shown" or "video shown" and joins
        // their first letters, such as U for a "Unity Ads: ..." line and A for an "AdMob: ..."
        // line, so the string fixes which provider served each ad across the whole test.
        Assert.Equal("UACAAAAACAAAUACUAA", string.Concat(EngineHost.Record
            .Where(l => l.EndsWith("al shown") || l.EndsWith("video shown")).Select(l => l[0])));
    }
}
