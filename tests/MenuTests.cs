/*
 * Drives the main menu through the shared StartGame helper. Re-enabling the menu must reapply
 * saved coins, sound, quality and screen settings. Its buttons quit, open store and social links
 * and load scenes. The name dialog types a prompt and saves a name that the name loader and top
 * bar then show, the chest counts down and pays coins, and a purchase made without
 * AppStore.PayNext first is expected to fail.
 */
using System.Threading;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuAppliesSettingsOnEnableAndItsButtonsQuitOpenLinksAndLoad()
    {
        MainMenu menu = StartGame();
        PlayerPrefs.SetInt("AmbientSound", 1);
        PlayerPrefs.SetInt("Quality", 5);
        PlayerPrefs.SetInt("Coins", 250);
        // Turning the object off and on runs its enable logic again, so the prefs written just
        // above take effect.
        menu.gameObject.SetActive(false);
        menu.gameObject.SetActive(true);
        Assert.Equal("250", menu.scoreText.text);
        Assert.Equal(SleepTimeout.NeverSleep, Screen.sleepTimeout);
        // The counts of 2 cover the enable done by StartGame and this one. The quality line for
        // level 5 appears once, because 5 was saved only before the second enable.
        Assert.Equal(2, Logged("Screen.SetResolution 1280x720"));
        Assert.Equal(2, Logged("AdMob: banner hidden"));
        // An AmbientSound value of 1 must turn the button sound object off while the music object
        // stays on.
        Assert.False(menu.buttonAS.activeSelf);
        Assert.True(menu.musicAS.activeSelf);
        Assert.Equal(1, Logged("QualitySettings.SetQualityLevel 5"));

        EngineHost.PressKey(KeyCode.Escape);
        EngineHost.Step(0.05f);
        Assert.Equal(1, Logged("Application.Quit"));
        menu.RateUs();
        menu.Promotion("com.other");
        menu.MoreGames();
        menu.FaceBook();
        menu.OpenURL("https://x.org");
        // The URLs are compared in call order. Substring(20) strips the "Application.OpenURL "
        // prefix, which is 20 characters long.
        Assert.Equal(new[]
        {
            "http://play.google.com/store/apps/details?id=com.example.carcombat",
            "http://play.google.com/store/apps/details?id=com.other",
            "https://play.google.com/store/apps/developer?id=Example+Studio",
            "https://www.facebook.com/examplestudio/",
            "https://x.org",
        }, EngineHost.Record.FindAll(l => l.StartsWith("Application.OpenURL ")).ConvertAll(l => l.Substring(20)));

        menu.LoadLevel("Game 1");
        Assert.True(menu.Loading.activeSelf);
        Assert.Equal("Game 1", Scene());
    }

    [Fact]
    public void NameDialogTypesThenAsksAndSavesANameThatTheBarsShow()
    {
        MainMenu menu = StartGame();
        menu.InitializeName();
        Assert.True(menu.nameDialouge.activeSelf);
        // At 1.2 s the prompt text is complete but OK is still hidden. By 4.05 s the input, OK and
        // skip buttons must all be shown.
        Seconds(1.2f);
        Assert.Equal("enter your name !", menu.nameText.GetComponent<Text>().text);
        Assert.False(menu.okButton.activeSelf);
        Seconds(2.85f);
        Assert.True(menu.nameInput.activeSelf && menu.okButton.activeSelf && menu.skipButton.activeSelf);

        // With the input still empty, SetName must vibrate once and keep the dialog open. After
        // "Ace" is typed, it saves NameSet as 3 and closes the dialog.
        menu.SetName();
        Assert.Equal(1, Logged("Handheld.Vibrate"));
        Assert.True(menu.nameDialouge.activeSelf);
        menu.nameInput.GetComponent<InputField>().text = "Ace";
        menu.SetName();
        Assert.Equal(3, PlayerPrefs.GetInt("NameSet"));
        Assert.False(menu.nameDialouge.activeSelf);

        PlayerPrefs.SetInt("EpisodeLevelIDOne", 3);
        TopBarScript bar = Find<TopBarScript>();
        // With check set and the bar enabled again, a saved EpisodeLevelIDOne of 3 must show level
        // "4" and fill both level bars to 0.4, which is (3 + 1) / 10.
        bar.check = true;
        bar.gameObject.SetActive(false);
        bar.gameObject.SetActive(true);
        Build(() => Scenes.Script<NameLoader>("Name", typeof(Text)));
        Assert.Equal("Ace", Find<NameLoader>().GetComponent<Text>().text);
        Assert.Equal("Ace", bar.nameText.text);
        Assert.Equal(0.4f, bar.levelBar[0].fillAmount, 4);
        Assert.Equal(0.4f, bar.levelBar[1].fillAmount, 4);
        Assert.Equal("4", bar.levelCount.text);
    }

    [Fact]
    public void ChestCountsDownToReadyAndPaysCoins()
    {
        MainMenu menu = StartGame();
        Chest chest = Find<Chest>();
        Button button = chest.GetComponent<Button>();
        // A 300 ms wait keeps the countdown short. The timer must read zero hours, zero minutes
        // and two-digit seconds, and a real 320 ms sleep is needed before it reads "ready" and the
        // button works again.
        chest.msToWait = 300;
        chest.ChestClick();
        Assert.False(button.interactable);
        EngineHost.Step(0.05f);
        Assert.Matches("^0 h 0 m 0[0-9] s $", chest.chestTimer.text);
        Assert.False(button.IsInteractable());
        Thread.Sleep(320);
        EngineHost.Step(0.05f);
        Assert.Equal("ready", chest.chestTimer.text);
        Assert.True(button.interactable);

        chest.animatedCoins.SetActive(true);
        chest.Animatedcoint();
        // The coin animation must still be active at 2.9 s and gone by 3.0 s.
        Seconds(2.9f);
        Assert.True(chest.animatedCoins.activeSelf);
        Seconds(0.1f);
        Assert.False(chest.animatedCoins.activeSelf);
        // The chest reward must bring coins to 200 and show the same number in the score text.
        menu.ChestOpenReward();
        Assert.Equal("200", menu.scoreText.text);
        Assert.Equal(200, PlayerPrefs.GetInt("Coins"));
    }

    [Fact]
    public void UnpaidPurchaseShowsFailedAndPaidOnesUnlockAllOrRemoveAds()
    {
        MainMenu menu = StartGame();
        // With no PayNext first, the purchase shows the failure panel and Car1 stays unowned at 0.
        menu.InappUnlockAll();
        Assert.True(menu.inappFailed.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("Car1"));

        UnityEngine.Purchasing.AppStore.PayNext();
        menu.InappUnlockAll();
        // A paid unlock-all must save ownership 3 for cars up to Car9 and set episode three's
        // progress to 10.
        Assert.Equal(3, PlayerPrefs.GetInt("Car9"));
        Assert.Equal(10, PlayerPrefs.GetInt("EpisodeLevelNum3"));
        Assert.True(menu.yesUnlockedAll.activeSelf);
        Assert.False(menu.inappFailed.activeSelf);

        menu.inappScreen.SetActive(true);
        UnityEngine.Purchasing.AppStore.PayNext();
        menu.InappRemoveAds();
        Assert.Equal(3, PlayerPrefs.GetInt("ShowAds"));
        Assert.True(menu.yesRemoveAds.activeSelf);
        Build(() => Scenes.Script<InAppButtons>("NoAdsButton").prefName = "ShowAds");
        // Once ShowAds is 3, an InAppButtons with that prefName is expected to be gone when it
        // starts, so Find returns null.
        Assert.Null(Find<InAppButtons>());

        menu.InappFailedButton();
        Assert.False(menu.inappScreen.activeSelf || menu.yesRemoveAds.activeSelf);
    }
}
