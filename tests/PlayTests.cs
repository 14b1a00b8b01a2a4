/*
 * Covers play inside a level started by StartLevel. The tests check the countdown timer and
 * winning by clearing enemies or by the KeypadEnter key. They also check the rate prompt, skipping
 * levels, stamina use across wins, pausing, failing, the navigation buttons and the in-app and ad
 * panels. Results are read from screen objects, Time.timeScale, prefs such as Coins, Stamina and
 * EpisodeLevelNum1, and the host's record of sounds and URLs.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class PlayTests : GameTest
{
    [Fact]
    public void TimerWrapsTheMinuteSoundsTheAlarmOnceAndEndsAtZero()
    {
        GameStateManager game = StartLevel();
        game.minutes = 1;
        game.seconds = 0;
        // Starting from one minute and zero seconds, two steps must wrap the minute and show
        // "00:58".
        EngineHost.Step(0.05f, 2);
        Assert.Equal("00:58", game.timeText.text);
        // With about ten seconds left, 11 seconds of play must fire the alarm once and play the
        // lose effect once. The fail screen must then show "Time Over." with the clock held at
        // "00:00".
        game.seconds = 10.2f;
        Seconds(11f);
        Assert.Equal(1, Logged("AudioSource.PlayOneShot alarm"));
        Assert.Equal(1, Logged("AudioSource.PlayOneShot loseEffect"));
        Assert.True(game.levelFailScreen.activeSelf);
        Assert.Equal("Time Over.", game.timesUpText.text);
        Assert.Equal("00:00", game.timeText.text);
    }

    [Fact]
    public void LastEnemyGoneWinsTheNewestLevelAndPays()
    {
        GameStateManager game = StartLevel(9);
        // Level index 9 is started with progress 10, so this win is on the newest unlocked level
        // and must raise progress to 11.
        PlayerPrefs.SetInt("EpisodeLevelNum1", 10);
        PlayerPrefs.SetInt("Coins", 100);
        // Every enemy is deactivated to end the wave. The enemy panel must stay up through 10
        // seconds and be gone by then, and the completed screen must follow by 12.
        foreach (GameObject enemy in GameObject.FindGameObjectsWithTag("Enemy"))
        {
            enemy.SetActive(false);
        }
        EngineHost.Step(0.05f);
        EnemyScript script = Find<EnemyScript>();
        Assert.True(script.panel.activeSelf);
        Seconds(10f);
        Assert.False(script.panel.activeSelf);
        Assert.False(game.levelCompletedScreen.activeSelf);
        Seconds(2f);
        Assert.True(game.levelCompletedScreen.activeSelf);
        // The win must pause time, raise coins from 100 to 150 and leave stamina at 0.8 with the
        // rate prompt closed. Doubling then adds 100 more, for 250.
        Assert.True(Time.timeScale < 0.001f);
        Assert.Equal(11, PlayerPrefs.GetInt("EpisodeLevelNum1"));
        Assert.True(game.congrates.activeSelf);
        Assert.Equal(0.8f, PlayerPrefs.GetFloat("Stamina"), 3);
        Assert.Equal(150, PlayerPrefs.GetInt("Coins"));
        Assert.False(game.gameRateScreen.activeSelf);

        game.DoubleTheReward();
        Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
        Assert.True(game.yesDoubleReward.activeSelf);
    }

    [Fact]
    public void RatePromptShowsOnEveryThirdWinUntilRated()
    {
        GameStateManager game = StartLevel();
        // The rate screen stays closed for the first two KeypadEnter wins and opens on the third.
        for (int win = 1; win <= 3; win++)
        {
            Assert.False(game.gameRateScreen.activeSelf);
            EngineHost.PressKey(KeyCode.KeypadEnter);
            EngineHost.Step(0.05f);
        }
        Assert.True(game.gameRateScreen.activeSelf);
        // After YesRate opens the store page, three more wins must not show the prompt again.
        game.YesRate();
        Assert.Equal(1, Logged("Application.OpenURL http://play.google.com/store/apps/details?id=com.example.carcombat"));
        game.gameRateScreen.SetActive(false);
        for (int win = 0; win < 3; win++)
        {
            game.LevelCompleted();
        }
        Assert.False(game.gameRateScreen.activeSelf);
    }

    [Fact]
    public void SkippingAnOlderLevelUnlocksNothingAndStaminaStopsAtZero()
    {
        GameStateManager game = StartLevel(0);
        // Level index 0 with progress 3 is an older level, so skipping it must leave progress at
        // 3. A stamina of 0.1 must drop to 0 rather than below.
        PlayerPrefs.SetInt("EpisodeLevelNum1", 3);
        PlayerPrefs.SetFloat("Stamina", 0.1f);
        game.SkipTheLevel();
        Assert.False(game.gameObjectiveScreen.activeSelf);
        Assert.True(game.levelCompletedScreen.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("EpisodeLevelNum1"));
        Assert.Equal(0f, PlayerPrefs.GetFloat("Stamina"));
    }

    [Fact]
    public void FiveWinsFromFullStaminaEmptyTheBarAndTheNextLoadOpensTheResumeWindow()
    {
        StartLevel();
        // Each round starts play, wins with KeypadEnter and reloads "Game 1". Five wins from 1.0
        // at 0.2 each leave stamina at 0, so the reload that follows opens the resume window.
        for (int win = 0; win < 5; win++)
        {
            GameStateManager.instance.OkButton();
            EngineHost.PressKey(KeyCode.KeypadEnter);
            EngineHost.Step(0.05f);
            SceneManager.LoadScene("Game 1");
            EngineHost.Step(0.05f);
        }
        Assert.Equal(0f, PlayerPrefs.GetFloat("Stamina"));
        Assert.True(GameStateManager.instance.resumeWindow.activeSelf);
    }

    [Fact]
    public void PauseFailAndEveryNavigationButtonLoadsItsSceneAfterTwoSeconds()
    {
        // ShowAds is set to 3, and "Level Selection" is registered with a GameStateManager so the
        // Levels button can be followed to it.
        PlayerPrefs.SetInt("ShowAds", 3);
        EngineHost.RegisterScene("Level Selection", () => Scenes.Script<GameStateManager>("GSM", typeof(AudioSource)));
        GameStateManager game = StartLevel(10);
        // Both skip buttons are forced on first, so the asserts show that failing hides the fail
        // skip button and pausing hides the pause skip button at these level indexes.
        game.PauseSkipBtn.SetActive(true);
        game.FailedSkipBtn.SetActive(true);
        game.LevelFailed();
        Assert.True(game.levelFailScreen.activeSelf);
        Assert.False(game.FailedSkipBtn.activeSelf);
        PlayerPrefs.SetInt("EpisodeLevelIDOne", 11);
        game.PauseGame();
        Assert.True(game.gamePauseScreen.activeSelf);
        Assert.False(game.PauseSkipBtn.activeSelf);
        game.ResumeGame();
        Assert.False(game.gamePauseScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        PlayerPrefs.SetInt("EpisodeLevelIDOne", 8);
        game.PauseGame();
        // Retry shows loading at once, but the reload, seen as a new GameStateManager instance,
        // must come between 1.9 and 2.05 seconds.
        game.RetryButton();
        Assert.True(game.loading.activeSelf);
        Seconds(1.9f);
        Assert.Same(game, GameStateManager.instance);
        Seconds(0.15f);
        Assert.NotSame(game, GameStateManager.instance);
        // NextButton must move the saved index from 8 to 9, and two seconds later the loaded level
        // shows Levels[9].
        GameStateManager.instance.NextButton();
        Assert.Equal(9, PlayerPrefs.GetInt("EpisodeLevelIDOne"));
        Seconds(2.05f);
        Assert.True(Find<LevelLoader1>().Levels[9].activeSelf);
        GameStateManager.instance.LevelsButton();
        Seconds(2.05f);
        Assert.Equal("Level Selection", Scene());
        GameStateManager.instance.MainMenuButton();
        Seconds(2.05f);
        Assert.Equal(Scenes.Menu, Scene());
    }

    [Fact]
    public void InAppAndAdPanelsSwitchAndWatchedVideosPayOnTheLevelScreen()
    {
        StartGame();
        GameStateManager game = StartLevel();
        game.InappFailed();
        Assert.True(game.inappFailed.activeSelf);
        game.YesUnlockAllPurchased();
        Assert.False(game.inappFailed.activeSelf);
        Assert.True(game.yesUnlockedAll.activeSelf);
        game.YesNoAdsPurchased();
        Assert.False(game.yesUnlockedAll.activeSelf);
        Assert.True(game.yesRemoveAds.activeSelf);
        game.RewardedVideoFailed();
        Assert.False(game.yesRemoveAds.activeSelf);
        Assert.True(game.noGameplayAd.activeSelf);
        // Time.timeScale is lowered first, so the assert shows that GameplayAdFailed sets it back
        // to 1.
        Time.timeScale = 0.01f;
        game.GameplayAdFailed();
        Assert.False(game.inappScreen.activeSelf);
        Assert.Equal(1f, Time.timeScale);

        // The double-reward video must bring coins to 200. Skipping by video must then complete
        // the level and bring the total to 250.
        game.DoubleRewardVideo();
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
        Assert.True(game.inappScreen.activeSelf);
        game.SkipLevelWatchVideo();
        Assert.False(game.inappScreen.activeSelf);
        Assert.True(game.levelCompletedScreen.activeSelf);
        Assert.Equal(250, PlayerPrefs.GetInt("Coins"));
    }
}
