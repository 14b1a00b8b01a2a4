/*
 * Runs the flow of one gameplay scene through its UI screens: the objective intro, timed play,
 * pause, completion and failure, plus ads, in-app result panels and scene changes. Progress is
 * kept in PlayerPrefs (stamina, coins, each episode's unlocked count and current level ID), so a
 * level's outcome carries into the next scene load, where the level loaders read the same level-ID
 * keys. A level's setup calls SetLevelObjective or SetLevelObjectiveForCutScene to store the cash
 * reward and time limit, then OkButton or SkipCutScene starts play. Update then drives the
 * countdown, and the level ends in LevelCompleted, LevelFailed or TimeFailed. Screens that halt
 * play set Time.timeScale to a near-zero value, so each scene change first puts it back to 1.
 */
using ChartboostSDK;
using System.Collections;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class GameStateManager : MonoBehaviour
{
    /// <summary>
    /// Static handle assigned in Awake; the most recently awakened manager replaces any earlier
    /// one.
    /// </summary>
    public static GameStateManager instance;

    // Stamina Window
    [Header("Stamina Window")][Space(2)]
    public GameObject powerBar;
    public GameObject resumeWindow;
    public Image staminaBar;
    /// <summary>
    /// Copy of the stamina value in PlayerPrefs, refreshed by LevelCompleted after each
    /// completion's deduction.
    /// </summary>
    public float staminaLevel;
    bool check;

    // Common Objects
    [Header("Common Objects")][Space(2)]
    public GameObject OBJECTIVESKIPBTN;
    public GameObject PauseSkipBtn;
    public GameObject FailedSkipBtn;
    public GameObject retrybtn;
    public GameObject congrates;
    public AudioSource buttonAudioSource, bellbutton;
    public AudioSource bgMusicAudioSource;
    private float startTimeForStars;

    // Objective
    [Header("Objective")][Space(2)]
    public GameObject gameObjectiveScreen;
    public GameObject gameObjectivePanelWithoutCutScene;
    public GameObject gameObjectivePanelWithCutScene;
    public TextTyper objectiveTextTyper;
    public TextTyper objectiveTextTyperwithOutCutScene;
    public GameObject objectiveButtonSBG;


    // General Game Play
    [Header("General Game Play")][Space(2)]
    public GameObject pauseButton;
    public GameObject rewardVideoBtn;
    /// <summary>
    /// True from an objective that asked for a time limit until the level ends; while it is true,
    /// Update calls TimeDown every frame.
    /// </summary>
    bool useTimeLimit = false;
    public GameObject timeBar;
    public Text timeText;
    /// <summary>
    /// Whole minutes left; seconds counts down the current minute using Time.deltaTime.
    /// </summary>
    public float minutes;
    AudioSource source;
    public AudioClip winEffect, loseEffect, alarm;
    /// <summary>
    /// Makes the low-time alarm play only once; nothing in this class clears it.
    /// </summary>
    bool alarmCheck;
    public GameObject fadeImg;

    // Pause Menu
    [Header("Pause Menu")][Space(2)]
    public GameObject gamePauseScreen;
    public Toggle ambientSound;
    public Toggle ambientMusic;

    // Level Completed
    [Header("Level Completed")][Space(2)]
    public GameObject levelCompletedScreen;
    public GameObject gameRateScreen;
    public int levelCash;
    public Text currentEarnedCash;
    /// <summary>
    /// Static, so the count survives scene reloads; LevelCompleted shows the rate screen when 4 %
    /// rateScreenCounter equals 1, which first happens at 3.
    /// </summary>
    public static int rateScreenCounter = 1;

    //Level Failed
    [Header("Level Failed")][Space(2)]
    public GameObject levelFailScreen;
    public Text timesUpText;

    // In App Menus
    [Header("In App Menus")][Space(2)]
    public GameObject inappScreen;
    public GameObject unlockAll;
    public GameObject yesUnlockedAll;
    public GameObject skipLevel;
    public GameObject yesSkipLevel;
    public GameObject removeAds;
    public GameObject yesRemoveAds;
    public GameObject doubleReward;
    public GameObject yesDoubleReward;
    public GameObject inappFailed;
    public GameObject yesGameplayAd;
    public GameObject noGameplayAd;
    /// <summary>
    /// Slot in the interstitial rotation used by DisplayAds (0, 1, 2, then back to 0); static, so
    /// the rotation carries across scenes.
    /// </summary>
    public static int adsCounter;

    public GameObject loadingAd;

    // Local Gameplay
    [Header("Local Gameplay")][Space(2)]
    bool localGameVariables;

    // Loading
    [Header("Loading")][Space(2)]
    AsyncOperation ao;
    public GameObject loading;
    public Image loadingRadial;
    public Text loadingText;
    public string mainMenuSceneName = "CanvasScene";
    public string levelSceneName = "Level Selection";

    /// <summary>
    /// Seconds left in the current minute; level setup overwrites this together with minutes.
    /// </summary>
    public float seconds = 59;

    /// <summary>
    /// Runs after Awake and again each time the component is re-enabled, loading the saved stamina
    /// into the bar; a missing key reads as 0, which Update then treats as empty.
    /// </summary>
    void OnEnable()
    {
        
        staminaBar.fillAmount = PlayerPrefs.GetFloat("Stamina");
        if (staminaBar.fillAmount < 1)
        {
            Debug.Log("you can play the game ");
        }

        if (staminaBar.fillAmount >= 1)
        {
            Debug.Log("you cant play the game untill stamina recover");
           

        }
    }

    void Awake()
    {
        instance = this;
    }

    /// <summary>
    /// Hides the power bar, time bar and reward button until OkButton or SkipCutScene starts play,
    /// restores the sound toggles from PlayerPrefs and totals the starting time.
    /// </summary>
    void Start()
    {
        powerBar.SetActive(false);
        source = GetComponent<AudioSource>();
        timeBar.SetActive(false);
        objectiveButtonSBG.SetActive(true);

        rewardVideoBtn.SetActive(false);
        CheckSoundToggles();
        CheckTimeInitially();
    }

    /// <summary>
    /// Shows the cut-scene objective panel, types out the objective text and stores the level's
    /// cash reward and time limit; when canSkipCutScene is true, the objective buttons appear after
    /// 3 seconds of scaled time.
    /// </summary>
    public void SetLevelObjectiveForCutScene(int getLevelCash, bool getUseTime, float getSeconds, float getMinutes, string getLevelObj, bool canSkipCutScene)
    {
        // The skip button is hidden when any of the three episode level IDs is 10, not only the
        // current episode's.
        if (PlayerPrefs.GetInt("EpisodeLevelIDOne") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDThree") == 10)
        {
            OBJECTIVESKIPBTN.SetActive(false);
        }
        gameObjectiveScreen.SetActive(true);
        gameObjectivePanelWithCutScene.SetActive(true);

        useTimeLimit = getUseTime;
        levelCash = getLevelCash;
        seconds = getSeconds;
        minutes = getMinutes;

        if (canSkipCutScene)
        {
            Invoke("ObjShowButtonsBG", 3f);
        }
        objectiveTextTyper.StartTexting(getLevelObj);

        // Brings time back to normal speed in case an earlier screen left it near zero; the Invoke
        // above counts scaled time and would otherwise wait far longer than 3 seconds.
        Time.timeScale = 1;
    }

    public void ShowPlayButtonDuringObj()
    {
        Invoke("ObjShowButtonsBG", 3f);
    }

    /// <summary>
    /// Same setup as the cut-scene variant, but it shows the plain objective panel and its buttons
    /// at once instead of after a delay.
    /// </summary>
    public void SetLevelObjective(int getLevelCash, bool getUseTime, float getSeconds, float getMinutes, string getLevelObj)
    {
        if (PlayerPrefs.GetInt("EpisodeLevelIDOne") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDThree") == 10)
        {
            OBJECTIVESKIPBTN.SetActive(false);
        }
        useTimeLimit = getUseTime;
        levelCash = getLevelCash;
        seconds = getSeconds;
        minutes = getMinutes;

        gameObjectiveScreen.SetActive(true);
        gameObjectivePanelWithoutCutScene.SetActive(true);
        objectiveButtonSBG.SetActive(true);
        objectiveTextTyperwithOutCutScene.StartTexting(getLevelObj);

        Time.timeScale = 1;
    }

    void ObjShowButtonsBG()
    {
        objectiveButtonSBG.SetActive(true);
    }

    public void CutSceneCompleted()
    {
        gameObjectiveScreen.SetActive(true);
        objectiveButtonSBG.SetActive(true);
    }

    /// <summary>
    /// Runs the countdown, reacts to empty stamina and lets Keypad Enter complete the level
    /// directly.
    /// </summary>
    void Update()
    {
        if (useTimeLimit)
        {
            TimeDown();
        }

        // Once the bar reaches 0, the resume window is shown and 0 is written back to PlayerPrefs
        // on every frame that the bar stays empty.
        if (staminaBar.fillAmount <= 0)
        {

            resumeWindow.SetActive(true);
            PlayerPrefs.SetFloat("Stamina", 0);
        }

        if (Input.GetKeyDown(KeyCode.KeypadEnter))
        {
            LevelCompleted();
        }

    }

    /// <summary>
    /// Stops the countdown, may show the rate screen, advances the episode's unlocked count,
    /// deducts stamina, pays levelCash into Coins and shows the completed screen with time nearly
    /// frozen.
    /// </summary>
    public void LevelCompleted()
    {
        useTimeLimit = false;



        // Checked only until YesRate stores 3 under RateGame. Tracing from 1: 4%1 and 4%2 are 0,
        // so nothing shows; 4%3 is 1, so the screen shows and the counter resets to 0, which the
        // increment below turns back into 1. The screen therefore appears on every third
        // completion.
        if (PlayerPrefs.GetInt("RateGame") < 1)
        {
            if (4 % rateScreenCounter == 1)
            {
                gameRateScreen.SetActive(true);
                rateScreenCounter = 0;
            }
        }

        rateScreenCounter++;

        // Unlocks the next level only when the finished one is the newest unlocked: with
        // EpisodeLevelNum1 = 3 and EpisodeLevelIDOne = 2 the count becomes 4, while replaying ID 0
        // leaves it at 3.
        if (PlayerPrefs.GetInt("Episode") == 1 && PlayerPrefs.GetInt("EpisodeLevelIDOne") + 1 == PlayerPrefs.GetInt("EpisodeLevelNum1"))
        {
            PlayerPrefs.SetInt("EpisodeLevelNum1", PlayerPrefs.GetInt("EpisodeLevelNum1") + 1);
        }
        if (PlayerPrefs.GetInt("Episode") == 2 && PlayerPrefs.GetInt("EpisodeLevelIDTwo") + 1 == PlayerPrefs.GetInt("EpisodeLevelNum2"))
        {
            PlayerPrefs.SetInt("EpisodeLevelNum2", PlayerPrefs.GetInt("EpisodeLevelNum2") + 1);
        }
        if (PlayerPrefs.GetInt("Episode") == 3 && PlayerPrefs.GetInt("EpisodeLevelIDThree") + 1 == PlayerPrefs.GetInt("EpisodeLevelNum3"))
        {
            PlayerPrefs.SetInt("EpisodeLevelNum3", PlayerPrefs.GetInt("EpisodeLevelNum3") + 1);
        }

        // At level ID 9 of the current episode, the congratulations object is shown and the retry
        // button is hidden.
        if (PlayerPrefs.GetInt("Episode") == 1)
        {
            if (PlayerPrefs.GetInt("EpisodeLevelIDOne") == 9)
            {
                congrates.SetActive(true);
                retrybtn.SetActive(false);
            }
        }

        if (PlayerPrefs.GetInt("Episode") == 2)
        {
            if (PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 9)
            {
                congrates.SetActive(true);
                retrybtn.SetActive(false);
            }
        }
        if (PlayerPrefs.GetInt("Episode") == 3)
        {
            if (PlayerPrefs.GetInt("EpisodeLevelIDThree") == 9)
            {
                congrates.SetActive(true);
                retrybtn.SetActive(false);
            }
        }

        Debug.Log(PlayerPrefs.GetFloat("Stamina"));
        // Each completion costs 0.2 stamina. From 1.0 it takes five completions to empty: the
        // clamp stores 0 for anything below 0.01, which catches float rounding on either side of zero.
        PlayerPrefs.SetFloat("Stamina", PlayerPrefs.GetFloat("Stamina") - 0.2f);
        if (PlayerPrefs.GetFloat("Stamina") < 0.01f)
        {
            PlayerPrefs.SetFloat("Stamina", 0f);
        }
        Debug.Log(PlayerPrefs.GetFloat("Stamina"));


        staminaLevel = PlayerPrefs.GetFloat("Stamina");
        staminaBar.fillAmount = staminaLevel;


        // Coins are paid once here; DoubleTheReward later adds twice levelCash on top, so a level
        // worth 50 pays 150 in total while its label shows 100.
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + levelCash);
        currentEarnedCash.text = levelCash.ToString();

        levelCompletedScreen.SetActive(true);
        // Near zero rather than zero; RetryButton, MainMenuButton, LevelsButton and NextButton set
        // it back to 1 before their timed waits.
        Time.timeScale = 0.000001f;
    }

    /// <summary>
    /// Credits twice levelCash and switches the in-app screen to the double-reward success panel.
    /// </summary>
    public void DoubleTheReward()
    {
        inappScreen.SetActive(true);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(true);
        int x = levelCash * 2;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + x);
        currentEarnedCash.text = "Cash earned : " + x.ToString();
    }
    /// <summary>
    /// Same crediting and panel changes as DoubleTheReward.
    /// </summary>
    void GoogleRewardDouble()
    {
        inappScreen.SetActive(true);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(true);
        int x = levelCash * 2;
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + x);
        currentEarnedCash.text = "Cash earned : " + x.ToString();
    }

    /// <summary>
    /// Hides the objective, failure and pause screens and every in-app panel, then runs the full
    /// completion path, so a skip still costs stamina, pays levelCash and can unlock the next
    /// level.
    /// </summary>
    public void SkipTheLevel()
    {
        gameObjectiveScreen.SetActive(false);
        levelFailScreen.SetActive(false);
        gamePauseScreen.SetActive(false);
        InappFailedButton();
        LevelCompleted();
    }
    void GoogleRewardSkipLevel()
    {
        gameObjectiveScreen.SetActive(false);
        levelFailScreen.SetActive(false);
        gamePauseScreen.SetActive(false);
        InappFailedButton();
        LevelCompleted();
    }

    /// <summary>
    /// Shows the failure screen with an empty reason and stops the countdown; unlike PauseGame and
    /// LevelCompleted, it leaves time at normal speed.
    /// </summary>
    public void LevelFailed()
    {
        if (PlayerPrefs.GetInt("EpisodeLevelIDOne") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDThree") == 10)
        {
            FailedSkipBtn.SetActive(false);
        }
        Time.timeScale = 1;
        useTimeLimit = false;
        levelFailScreen.SetActive(true);
        timesUpText.text = string.Empty;
    }

    /// <summary>
    /// Reached from TimeDown when minutes and seconds both reach 0; shows the failure screen with a
    /// time-over reason and pins the clock text at 00:00.
    /// </summary>
    public void TimeFailed()
    {
        Time.timeScale = 1;
        useTimeLimit = false;
        levelFailScreen.SetActive(true);
        timesUpText.text = "Time Over.";
        timeText.text = "00:00";
    }

    /// <summary>
    /// Shows an interstitial from the rotation, then opens the pause screen; the skip button is
    /// hidden at level ID 10 or 11 in any episode.
    /// </summary>
    public void PauseGame()
    {
        DisplayAds();
        if (PlayerPrefs.GetInt("EpisodeLevelIDOne") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDThree") == 10 || PlayerPrefs.GetInt("EpisodeLevelIDOne") == 11 || PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 11 || PlayerPrefs.GetInt("EpisodeLevelIDThree") == 11)
        {
            PauseSkipBtn.SetActive(false);
        }
        gamePauseScreen.SetActive(true);

        Time.timeScale = 0.00001f;
    }
    public void OnFadeImage()
    {
        fadeImg.SetActive(true);
    }
    /// <summary>
    /// Starts play after the objective: restores normal time, shows the power bar and the pause and
    /// reward buttons, and shows the time bar only when a limit was set. It then asks the scene's
    /// LevelManager to spawn the player before marking the cut scene done.
    /// </summary>
    public void OkButton()
    {
        powerBar.SetActive(true);
        Time.timeScale = 1f;
        if (useTimeLimit)
            timeBar.SetActive(true);
        else
            timeBar.SetActive(false);

        pauseButton.SetActive(true);
        bellbutton.Play();
        FindObjectOfType<LevelManager>().SpawnPlayer();

        rewardVideoBtn.SetActive(true);
        pauseButton.SetActive(true);
        FindObjectOfType<LevelManager>().CutSceneCompleted();
        gameObjectiveScreen.SetActive(false);
    }
    /// <summary>
    /// Same start as OkButton, but without the power bar, the bell or the player spawn.
    /// </summary>
    public void SkipCutScene()
    {
        Time.timeScale = 1f;
        if (useTimeLimit)
            timeBar.SetActive(true);
        else
            timeBar.SetActive(false);

        rewardVideoBtn.SetActive(true);
        pauseButton.SetActive(true);
        FindObjectOfType<LevelManager>().CutSceneCompleted();
        gameObjectiveScreen.SetActive(false);
    }
    public void ResumeGame()
    {
        Time.timeScale = 1f;
        gamePauseScreen.SetActive(false);
    }

    /// <summary>
    /// Each scene-change button shows an interstitial and the loading screen, then restores normal
    /// time before starting its coroutine; WaitForSeconds uses scaled time, so at a scale of
    /// 0.00001 the 2-second wait would last about 200000 real seconds.
    /// </summary>
    public void RetryButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(RetryMethod());
    }
    IEnumerator RetryMethod()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(SceneManager.GetActiveScene().name);
    }

    public void MainMenuButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(MainMenuMethod());
    }
    IEnumerator MainMenuMethod()
    {
        yield return new WaitForSeconds(2f);
        SceneManager.LoadScene(mainMenuSceneName);
        Time.timeScale = 1;
    }

    public void LevelsButton()
    {
        DisplayAds();
        loading.SetActive(true);
        Time.timeScale = 1;
        StartCoroutine(LevelsMethod());
    }
    IEnumerator LevelsMethod()
    {
        yield return new WaitForSeconds(2f);
        Debug.Log(levelSceneName);
        SceneManager.LoadScene(levelSceneName);
    }

    /// <summary>
    /// Moves the current episode's level ID forward by one before loading, so the reloaded episode
    /// scene opens the next level; Episode values other than 1 to 3 change nothing and load
    /// nothing.
    /// </summary>
    public void NextButton()
    {
        DisplayAds();
        if (PlayerPrefs.GetInt("Episode") == 1)
            PlayerPrefs.SetInt("EpisodeLevelIDOne", PlayerPrefs.GetInt("EpisodeLevelIDOne") + 1);
        if (PlayerPrefs.GetInt("Episode") == 2)
            PlayerPrefs.SetInt("EpisodeLevelIDTwo", PlayerPrefs.GetInt("EpisodeLevelIDTwo") + 1);
        if (PlayerPrefs.GetInt("Episode") == 3)
            PlayerPrefs.SetInt("EpisodeLevelIDThree", PlayerPrefs.GetInt("EpisodeLevelIDThree") + 1);

        loading.SetActive(true);
        Time.timeScale = 1f;
        StartCoroutine(NextMethod());
    }

    IEnumerator NextMethod()
    {

        yield return new WaitForSeconds(2f);

        if (PlayerPrefs.GetInt("Episode") == 1)
            SceneManager.LoadScene("Game 1");
        if (PlayerPrefs.GetInt("Episode") == 2)
            SceneManager.LoadScene("Game 2");
        if (PlayerPrefs.GetInt("Episode") == 3)
            SceneManager.LoadScene("Game 3");
    }

    /// <summary>
    /// Storing 3 under RateGame stops LevelCompleted from showing the rate screen again; it then
    /// opens the store page for this app's identifier.
    /// </summary>
    public void YesRate()
    {
        PlayerPrefs.SetInt("RateGame", 3);
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
    }

    /// <summary>
    /// Helpers for UI events that pass in a target object; ToggleObject flips the object's own
    /// active flag, regardless of whether a parent is inactive.
    /// </summary>
    public void SetTrue(GameObject target)
    {
        target.SetActive(true);
    }
    public void SetFalse(GameObject target)
    {
        target.SetActive(false);
    }
    public void ToggleObject(GameObject target)
    {
        target.SetActive(!target.activeSelf);
    }

    #region Sounds

    /// <summary>
    /// Stores 3 for on and 0 for off, and enables or disables the button-sound object to match.
    /// </summary>
    public void Set_AmbientSound()
    {
        if (ambientSound.isOn)
        {
            PlayerPrefs.SetInt("AmbientSound", 3);
        }
        else
        {
            PlayerPrefs.SetInt("AmbientSound", 0);
        }

        buttonAudioSource.gameObject.SetActive(ambientSound.isOn);
    }
    public void Set_AmbientMusic()
    {
        if (ambientMusic.isOn)
        {
            PlayerPrefs.SetInt("AmbientMusic", 3);
        }
        else
        {
            PlayerPrefs.SetInt("AmbientMusic", 0);
        }
        bgMusicAudioSource.gameObject.SetActive(ambientMusic.isOn);
    }
    /// <summary>
    /// Only a stored 3 turns a toggle on, so a missing key, which reads as 0, starts both sound
    /// toggles off.
    /// </summary>
    void CheckSoundToggles()
    {
        if (PlayerPrefs.GetInt("AmbientSound") == 3)
        {
            ambientSound.isOn = true;
        }
        else
        {
            ambientSound.isOn = false;
        }

        if (PlayerPrefs.GetInt("AmbientMusic") == 3)
        {
            ambientMusic.isOn = true;
        }
        else
        {
            ambientMusic.isOn = false;
        }
    }

    #endregion

    #region Ads
    /// <summary>
    /// Does nothing while ShowAds holds 3. Otherwise it cycles through three slots: slot 0 prefers
    /// a ready Unity ad, slot 1 always uses an AdMob interstitial, and slot 2 prefers a cached
    /// Chartboost interstitial; each fallback is AdMob.
    /// </summary>
    void DisplayAds()
    {
        if (PlayerPrefs.GetInt("ShowAds") != 3)
        {
            if (adsCounter == 0)
            {
                if (Advertisement.IsReady())
                {
                    AdsManager.instance.ShowUnityAd();
                }
                else
                {
                    AdsManager.instance.ShowAdmobInterstitial();
                }
                adsCounter = 1;
            }
            else if (adsCounter == 1)
            {
                AdsManager.instance.ShowAdmobInterstitial();
                adsCounter = 2;
            }
            else if (adsCounter == 2)
            {
                if (Chartboost.hasInterstitial(CBLocation.Default))
                {
                    AdsManager.instance.ShowChartboostInterstitial();
                }
                else
                {
                    AdsManager.instance.ShowAdmobInterstitial();
                }
                adsCounter = 0;
            }
        }
    }

    /// <summary>
    /// Tries Unity Ads first, then a loaded AdMob rewarded video tagged with the coin reward, and
    /// shows the no-video panel when neither is available; SkipLevelWatchVideo and
    /// DoubleRewardVideo follow the same order.
    /// </summary>
    public void PlayRewardVideos()
    {
        buttonAudioSource.Play();
        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForGameplayCoins();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo((int)AdsManager.Rewards.GameplayCoins);
        }
        else
        {
            RewardedVideoFailed();
        }
    }

    /// <summary>
    /// Adds a flat 100 coins and shows the reward success panel.
    /// </summary>
    public void GetRewardedForGameplayCoins()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);

        inappScreen.SetActive(true);
        yesGameplayAd.SetActive(true);
    }
    void GoogleReawardPlayerNative()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);

        inappScreen.SetActive(true);
        yesGameplayAd.SetActive(true);
    }

    public void SkipLevelWatchVideo()
    {
        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForSkipLevel();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo((int)AdsManager.Rewards.SkipLevel);
        }
        else
        {
            RewardedVideoFailed();
        }
    }
    public void DoubleRewardVideo()
    {
        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForDoubleReward();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo((int)AdsManager.Rewards.DoubleReward);
        }
        else
        {
            RewardedVideoFailed();
        }
    }

    #endregion

    /// <summary>
    /// Each in-app result method hides all offer and confirmation panels and shows only its own;
    /// InappFailedButton also closes the whole in-app screen and both gameplay-ad panels.
    /// </summary>
    public void InappFailed()
    {
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        skipLevel.SetActive(false);
        yesSkipLevel.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(false);

        inappFailed.SetActive(true);
    }
    public void YesNoAdsPurchased()
    {
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        skipLevel.SetActive(false);
        yesSkipLevel.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(true);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(false);

        inappFailed.SetActive(false);
    }
    public void YesUnlockAllPurchased()
    {
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(true);
        skipLevel.SetActive(false);
        yesSkipLevel.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(false);

        inappFailed.SetActive(false);
    }
    public void InappFailedButton()
    {
        inappScreen.SetActive(false);
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        skipLevel.SetActive(false);
        yesSkipLevel.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(false);
        inappFailed.SetActive(false);
        noGameplayAd.SetActive(false);
        yesGameplayAd.SetActive(false);
    }

    /// <summary>
    /// Closes the gameplay-ad panels and returns time to normal speed.
    /// </summary>
    public void GameplayAdFailed()
    {
        inappScreen.SetActive(false);
        yesGameplayAd.SetActive(false);
        noGameplayAd.SetActive(false);
        Time.timeScale = 1f;
    }
    /// <summary>
    /// Opens the in-app screen with only the no-video panel showing among those it sets;
    /// yesGameplayAd is left as it was.
    /// </summary>
    public void RewardedVideoFailed()
    {
        inappScreen.SetActive(true);
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        skipLevel.SetActive(false);
        yesSkipLevel.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        doubleReward.SetActive(false);
        yesDoubleReward.SetActive(false);
        inappFailed.SetActive(false);
        noGameplayAd.SetActive(true);
    }
    #region Timer
    /// <summary>
    /// Called every frame while a time limit runs.
    /// </summary>
    public void TimeDown()
    {
        // When the current minute runs out, a minute is borrowed: with minutes at 2, the clock
        // resumes from 1:59. With no minutes left, both values are held at 0, which the final
        // check turns into TimeFailed.
        if (seconds <= 0)
        {
            seconds = 59;
            if (minutes >= 1)
            {
                minutes--;
            }
            else
            {
                minutes = 0;
                seconds = 0;
                timeText.text = minutes.ToString("f0") + ":0" + seconds.ToString("f0");
            }
        }
        else
        {
            seconds = seconds - Time.deltaTime;

            string minText, secText;

            // Both parts are padded to two digits: 5 minutes and 7.8 seconds render as 05:07, with
            // the seconds floored rather than rounded.
            if (minutes < 10)
            { 
                minText = "0" + minutes.ToString();
            }
            else minText = minutes.ToString();

            if (seconds < 10)
            {
                secText = "0" + Mathf.FloorToInt(seconds).ToString();
            }
            else
            {
                secText = Mathf.FloorToInt(seconds).ToString();
            }


            timeText.text = minText + ":" + secText;
        }
        // In the last minute, the alarm sounds once as seconds fall to 10 or below.
        if (minutes <= 0 && seconds <= 10)
        {
            if (!alarmCheck)
            {
                alarmCheck = true;
                source.PlayOneShot(alarm);
            }
        }
        // Plays the lose sound and ends the level; TimeFailed clears useTimeLimit, so this runs
        // only once.
        if (minutes <= 0 && seconds <= 0)
        {
            source.PlayOneShot(loseEffect);
            TimeFailed();
        }
    }
    #endregion

    /// <summary>
    /// Totals the time limit in whole seconds and skips parts that are not positive: 2 minutes and
    /// 59 seconds give 179, and 0 minutes and 30.4 seconds give 30. It runs in Start, so it uses
    /// whatever minutes and seconds hold at that moment.
    /// </summary>
    void CheckTimeInitially()
    {
        startTimeForStars = 0;

        if (minutes > 0)
        {
            startTimeForStars = startTimeForStars + (minutes * 60);
        }
        if (seconds > 0)
        {
            startTimeForStars = startTimeForStars + seconds;
        }

        startTimeForStars = Mathf.Round(startTimeForStars);
    }

    /// <summary>
    /// Loads a scene asynchronously by build index and mirrors its progress on the radial image and
    /// as a whole percentage (0.45 shows 45%); when progress is exactly 0.9, both read full and
    /// scene activation is allowed.
    /// </summary>
    IEnumerator LoadTheLevel(int a)
    {
        ao = SceneManager.LoadSceneAsync(a);
        while (!ao.isDone)
        {
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = (int)(ao.progress * 100) + "%";
            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1f;
                loadingText.text = 100 + "%";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
    /// <summary>
    /// Same as the build-index overload, but finds the scene by name.
    /// </summary>
    IEnumerator LoadTheLevel(string a)
    {
        ao = SceneManager.LoadSceneAsync(a);
        while (!ao.isDone)
        {
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = (int)(ao.progress * 100) + "%";
            if (ao.progress == 0.9f)
            {
                loadingRadial.fillAmount = 1f;
                loadingText.text = 100 + "%";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
