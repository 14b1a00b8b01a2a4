using UnityEngine;
using Xunit;

public class SplashTests : GameTest
{
    [Fact]
    public void FirstLaunchSeedsDefaultsAndLoadsTheMenuAfterTheDelay()
    {
        UnityEngine.SceneManagement.SceneManager.LoadScene(Scenes.First);
        Splash splash = Find<Splash>();
        Assert.False(splash.loadingRadial.gameObject.activeSelf);
        Seconds(2.9f);
        Assert.Equal(Scenes.First, Scene());
        Assert.Equal(3, PlayerPrefs.GetInt("FirstRun"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));
        Assert.Matches("^fighter-[0-9]{4,5}$", PlayerPrefs.GetString("Player"));
        Seconds(0.2f);
        Assert.Equal(Scenes.Menu, Scene());
    }
}
