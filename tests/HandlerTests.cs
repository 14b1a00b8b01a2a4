/*
 * Checks small in-game handlers on the engine host: sound and music toggles saved in player prefs,
 * the stamina power bar and resume window, the banner, rotating pictures, and helpers that hide,
 * show or toggle objects. Each test builds or loads a scene through the shared GameTest helpers
 * and drives it with direct calls and host steps. It then checks which objects are active, the
 * saved prefs and the lines in the host's record.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

public class HandlerTests : GameTest
{
    [Fact]
    public void SoundTogglesReadThePrefsThenSaveAndSwitchTheSources()
    {
        // Both prefs are written before the level starts, so the toggles are expected to start on
        // from the saved value 3.
        PlayerPrefs.SetInt("AmbientSound", 3);
        PlayerPrefs.SetInt("AmbientMusic", 3);
        GameStateManager game = StartLevel();
        Assert.True(game.ambientSound.isOn);
        Assert.True(game.ambientMusic.isOn);
        game.ambientSound.isOn = false;
        // Setting isOn by itself is not what is checked; the handler call after it must save 0 and
        // switch the button source off.
        game.Set_AmbientSound();
        Assert.Equal(0, PlayerPrefs.GetInt("AmbientSound"));
        Assert.False(game.buttonAudioSource.gameObject.activeSelf);
        game.ambientSound.isOn = true;
        game.Set_AmbientSound();
        Assert.Equal(3, PlayerPrefs.GetInt("AmbientSound"));
        Assert.True(game.buttonAudioSource.gameObject.activeSelf);
        game.ambientMusic.isOn = false;
        game.Set_AmbientMusic();
        Assert.Equal(0, PlayerPrefs.GetInt("AmbientMusic"));
        Assert.False(game.bgMusicAudioSource.gameObject.activeSelf);
    }

    [Fact]
    public void EmptyStaminaOpensTheResumeWindowAndThePowerBarRefillsOverTime()
    {
        Build(() => Scenes.Script<GameStateManager>("GSM", typeof(AudioSource)));
        Assert.True(GameStateManager.instance.resumeWindow.activeSelf);

        SceneManager.LoadScene(Scenes.Menu);
        PowerBar bar = Find<PowerBar>();
        // With a negative wait, one step is expected to leave the episode button disabled and save
        // a stamina of 0.2.
        bar.msToWait = -1f;
        EngineHost.Step(0.05f);
        Assert.False(bar.episodeBtn.interactable);
        Assert.Equal(0.2f, PlayerPrefs.GetFloat("Stamina"), 3);
        bar.msToWait = 300f;
        EngineHost.Step(0.05f);
        Assert.StartsWith("power will increase after", bar.chestTimer.text);
        // A real 350 ms sleep covers the 300 ms wait instead of host steps. The next step is then
        // expected to raise stamina from 0.2 to 0.4 and enable the button again.
        System.Threading.Thread.Sleep(350);
        EngineHost.Step(0.05f);
        Assert.True(bar.episodeBtn.interactable);
        Assert.Equal(0.4f, PlayerPrefs.GetFloat("Stamina"), 3);
    }

    [Fact]
    public void BannerShowsWhileTheObjectIsEnabled()
    {
        StartGame();
        // Clearing the record makes the count of exactly one "banner shown" line refer to the
        // component built next.
        EngineHost.Record.Clear();
        Build(() => Scenes.Script<ShowBannerInGame>("Banner"));
        Assert.Equal(1, Logged("AdMob: banner shown"));
        Find<ShowBannerInGame>().gameObject.SetActive(false);
        Assert.Equal(1, Logged("AdMob: banner hidden"));
    }

    [Fact]
    public void PictureChangesEveryTwoAndAHalfSecondsAndOneRandomImageShowsWhileEnabled()
    {
        GameObject[] images = null;
        Build(() =>
        {
            Scenes.Script<RandomImages>("Pictures");
            images = Scenes.Script<RandomlyImagesOn>("Images").randomimage = Scenes.Objects<GameObject>("image", 3);
        });
        // The last recorded line is the draw made at build time, and the test requires it not to
        // be pic0.
        string first = EngineHost.Record[^1];
        Assert.NotEqual("GUI.DrawTexture pic0", first);
        Seconds(2.4f);
        // The same picture must be drawn 49 times over the next 2.4 seconds, so no switch happens
        // before 2.5 seconds. Once 2.6 seconds have passed, the last draw must show a different
        // picture.
        Assert.Equal(49, Logged(first));
        Seconds(0.2f);
        Assert.NotEqual(first, EngineHost.Record[^1]);

        // Exactly one of the three images must be active while the component is enabled, and
        // disabling its object must turn all of them off.
        Assert.Single(images, i => i.activeSelf);
        Find<RandomlyImagesOn>().gameObject.SetActive(false);
        Assert.DoesNotContain(images, i => i.activeSelf);
    }

    [Fact]
    public void SmallHandlersHideShowAndToggleTheirTargets()
    {
        Build(() =>
        {
            Scenes.Script<HideItem>("Item");
            Scenes.Script<OnOffManager>("OnOff");
            Scenes.Script<profesionalmood>("Pro");
            Scenes.Script<GameStateManager>("GSM", typeof(AudioSource));
        });
        // Just building profesionalmood is expected to save 3 under "professional".
        Assert.Equal(3, PlayerPrefs.GetInt("professional"));
        GameObject target = Find<HideItem>().gameObject;
        OnOffManager onOff = Find<OnOffManager>();
        GameStateManager game = GameStateManager.instance;
        target.GetComponent<HideItem>().Hide();
        Assert.False(target.activeSelf);
        onOff.SetActive(target);
        Assert.True(target.activeSelf);
        onOff.SetFasle(target);
        Assert.False(target.activeSelf);
        onOff.SetActiveSound();
        // The record is not cleared in this test, so the count of 3 covers every button-source
        // play logged so far, not just the one from this call.
        Assert.Equal(3, Logged("AudioSource.Play buttonAudioSource"));
        // ToggleObject is checked both ways: here it turns the inactive target on, and after
        // SetFalse and SetTrue it turns the active target off.
        game.ToggleObject(target);
        Assert.True(target.activeSelf);
        game.SetFalse(target);
        Assert.False(target.activeSelf);
        game.SetTrue(target);
        Assert.True(target.activeSelf);
        game.ToggleObject(target);
        Assert.False(target.activeSelf);
    }
}
