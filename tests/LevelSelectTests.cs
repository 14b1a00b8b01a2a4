/*
 * Tests the level selection panel, reached from the main menu through the car-select object. Saved
 * prefs must become lock icons, the night toggle and the coin text. Episode buttons and the
 * unlock-all call must change the locks, and loading a level, night mode or a car must move to
 * another scene. Locked choices are expected to vibrate and leave the menu scene loaded.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class LevelSelectTests : GameTest
{
    /// <summary>
    /// Loads the menu scene and goes from MainMenu to CarSelect to its level-selection object. It
    /// returns that LevelSelect without showing it.
    /// </summary>
    static LevelSelect Levels()
    {
        SceneManager.LoadScene(Scenes.Menu);
        return Find<MainMenu>().CarSelectOBJ.GetComponent<CarSelect>().LevelSelectionMood.GetComponent<LevelSelect>();
    }

    static LevelSelect Show(LevelSelect levels)
    {
        // Lock state is checked only after the panel is toggled on and one step has run, so tests
        // call this before asserting on locks.
        Find<MainMenu>().ToggleObject(levels.gameObject);
        EngineHost.Step(0.05f);
        return levels;
    }

    [Fact]
    public void ShowsSavedStateUnlocksTheEpisodeAndLoadsAnUnlockedLevel()
    {
        PlayerPrefs.SetInt("NightMode", 3);
        PlayerPrefs.SetInt("EpisodeLevelNum1", 3);
        PlayerPrefs.SetInt("EpisodeLevelNum2", 2);
        PlayerPrefs.SetInt("Coins", 250);
        LevelSelect levels = Levels();
        // Every episode-two lock is forced on first. The asserts can then show that opening the
        // panel clears locks below the saved progress: progress 3 clears episode-one lock 2 but
        // not lock 3, and progress 2 clears episode-two lock 1 but not lock 2.
        foreach (GameObject l in levels.episodeTwoLocks)
        {
            l.SetActive(true);
        }
        Show(levels);
        Assert.True(levels.nightMode.isOn);
        Assert.Equal("250", levels.scoreText.text);
        Assert.False(levels.episodeOneLocks[2].activeSelf);
        Assert.True(levels.episodeOneLocks[3].activeSelf);
        Assert.False(levels.episodeTwoLocks[1].activeSelf);
        Assert.True(levels.episodeTwoLocks[2].activeSelf);

        levels.Game3();
        Assert.Equal(3, PlayerPrefs.GetInt("Episode"));
        levels.Game2();
        // UnLockAllLevels is called while episode two is selected. It must clear that episode's
        // last lock, lock 9, and leave episode one's lock 3 on.
        levels.UnLockAllLevels();
        Assert.False(levels.episodeTwoLocks[9].activeSelf);
        Assert.True(levels.episodeOneLocks[3].activeSelf);
        levels.Game1();
        // Level 2 of episode one is open because EpisodeLevelNum1 is 3. Its index is saved under
        // EpisodeLevelIDOne, the loading object shows, and "Game 1" must be loaded within five
        // steps.
        levels.LoadLevel(2);
        Assert.Equal(2, PlayerPrefs.GetInt("EpisodeLevelIDOne"));
        Assert.True(levels.Loading.activeSelf);
        EngineHost.Step(0.05f, 5);
        Assert.Equal("Game 1", Scene());
    }

    [Fact]
    public void NightModeIsSavedAfterAMomentAndAnOwnedCarLoadsTheNightWorld()
    {
        PlayerPrefs.SetInt("Car0", 3);
        EngineHost.RegisterScene("Night", () => { });
        LevelSelect levels = Show(Levels());
        levels.LevelNameNight = "Night";
        levels.nightMode.isOn = true;
        levels.SetNightMode();
        // The pref is still 0 at 0.25 s and is 3 by 0.35 s, so the night-mode save is expected to
        // land between those times.
        Seconds(0.25f);
        Assert.Equal(0, PlayerPrefs.GetInt("NightMode"));
        Seconds(0.1f);
        Assert.Equal(3, PlayerPrefs.GetInt("NightMode"));
        levels.SelectCar();
        EngineHost.Step(0.05f, 5);
        Assert.Equal("Night", Scene());
    }

    [Fact]
    public void LockedLevelAndUnownedCarVibrateAndLoadNothing()
    {
        // A progress of 2 leaves level 2 locked, and Car0 is never marked owned. Both the level
        // and the car choice must therefore vibrate, for two vibrations in total, and load
        // nothing.
        PlayerPrefs.SetInt("Episode", 1);
        PlayerPrefs.SetInt("EpisodeLevelNum1", 2);
        LevelSelect levels = Show(Levels());
        levels.LoadLevel(2);
        levels.SelectCar();
        EngineHost.Step(0.05f, 5);
        Assert.Equal(2, Logged("Handheld.Vibrate"));
        Assert.False(levels.Loading.activeSelf);
        Assert.Equal(Scenes.Menu, Scene());
    }
}
