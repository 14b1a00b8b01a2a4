/*
 * Checks the splash scene. On a first launch it writes default prefs and moves to the menu after
 * about three seconds. A later launch keeps saved progress unless deleteAll is set, which wipes
 * the prefs and writes the defaults again.
 */
using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void FirstLaunchSeedsDefaultsAndLoadsTheMenuAfterTheDelay()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        Splash splash = Find<Splash>();
        // The loading radial starts hidden. By 2.9 s the defaults exist but the scene has not
        // changed, and by 3.1 s the loading text shows and the menu is loaded.
        Assert.False(splash.loadingRadial.gameObject.activeSelf);
        Seconds(2.9f);
        Assert.Equal(Scenes.First, Scene());
        Assert.Equal(3, PlayerPrefs.GetInt("FirstRun"));
        Assert.Equal(1, PlayerPrefs.GetInt("EpisodeLevelNum3"));
        Assert.Equal(3, PlayerPrefs.GetInt("Car0"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1f, PlayerPrefs.GetFloat("Stamina"));
        // The default player name is "fighter-" followed by four or five digits.
        Assert.Matches("^fighter-[0-9]{4,5}$", PlayerPrefs.GetString("Player"));
        Seconds(0.2f);
        Assert.True(splash.loadingText.gameObject.activeSelf);
        Assert.Equal(Scenes.Menu, Scene());
    }

    [Fact]
    public void LaterLaunchKeepsProgressAndDeleteAllWipesFirst()
    {
        PlayerPrefs.SetInt("FirstRun", 3);
        PlayerPrefs.SetInt("Coins", 500);
        PlayerPrefs.SetInt("NameSet", 3);
        Build(() => Scenes.Script<Splash>("Splash"));
        Assert.Equal(500, PlayerPrefs.GetInt("Coins"));

        // With deleteAll, coins fall from 500 back to the default 100 and NameSet is cleared to 0.
        Build(() => Scenes.Script<Splash>("Splash").deleteAll = true);
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("NameSet"));
    }
}
