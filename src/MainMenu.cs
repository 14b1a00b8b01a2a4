using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using GoogleMobileAds;
using GoogleMobileAds.Api;

public class MainMenu : MonoBehaviour
{
    public GameObject Loading;
    public GameObject MainMenuOBJ;
    public GameObject CarSelectOBJ;
    public GameObject buttonAS;
    public GameObject musicAS;
    public AudioSource buttonAudioSource;
    public Text scoreText;

    private bool playerReward;

    public int xx = 1280;
    public int yy = 720;

    public string name = "Enter Name";

    [Header("Name Manager")]
    [Space(2.0f)]
    public GameObject nameDialouge;
    public TextTyper nameText;
    public GameObject nameInput;
    public GameObject okButton;
    public GameObject skipButton;

    [Header("In App")]
    [Space(2.0f)]
    public GameObject inappScreen;
    public GameObject yesRewardedVideo;
    public GameObject noRewardedVideo;
    public GameObject unlockAll;
    public GameObject yesUnlockedAll;
    public GameObject removeAds;
    public GameObject yesRemoveAds;
    public GameObject inappFailed;
    public GameObject inappOpenWindow;

    private void OnEnable()
    {
        Screen.SetResolution(xx, yy, true);

        if (AdsManager.instance != null)
        {
            AdsManager.instance.HideAdMobBanner();
        }
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
        CheckFotInitialSound();
        CheckForQualitySettings();
        CheckForResolutionSetting();
    }
    void Start()
    {

    }

    public void InitializeName()
    {
        if (PlayerPrefs.GetInt("NameSet") != 3)
        {
            nameDialouge.SetActive(true);
            Invoke("EnterNameMethod", 0.2f);
            Invoke("ActiveButtons", 4.0f);
        }
    }
    void EnterNameMethod()
    {
        nameText.StartTexting("enter your name !");
    }
    void ActiveButtons()
    {
        nameInput.SetActive(true);
        skipButton.SetActive(true);
        okButton.SetActive(true);
    }
    public void SetName()
    {
        buttonAudioSource.Play();
        if (nameInput.GetComponent<InputField>().text == string.Empty)
        {
            Handheld.Vibrate();
        }
        else
        {
            name = nameInput.GetComponent<InputField>().text;
            PlayerPrefs.SetString("Player", name);
            PlayerPrefs.SetInt("NameSet", 3);
            nameDialouge.SetActive(false);
        }
    }

    private void CheckFotInitialSound()
    {
        if (PlayerPrefs.GetInt("AmbientSound") == 3)
        {
            buttonAS.SetActive(true);
        }
        else
        {
            buttonAS.SetActive(false);
        }
        if (PlayerPrefs.GetInt("AmbientMusic") == 3)
        {
            musicAS.SetActive(true);
        }
        else
        {
            musicAS.SetActive(false);
        }
    }

    void CheckForQualitySettings()
    {
        int temp = PlayerPrefs.GetInt("Quality");
        if (temp == 0)
        {
            QualitySettings.SetQualityLevel(temp, false);
        }
        if (temp == 3)
        {
            QualitySettings.SetQualityLevel(temp, false);
        }
        if (temp == 5)
        {
            QualitySettings.SetQualityLevel(temp, false);
        }
    }
    void CheckForResolutionSetting()
    {
    }

    private void Update()
    {
        if (Input.GetKeyDown(KeyCode.Escape))
            Exit();

        if ((AdsManager.instance != null) && (AdsManager.instance.mainMenuReward))
        {
            AdsManager.instance.mainMenuReward = false;
            GoogleRewardPlayer();
        }
    }

    public void GetFreeCoins()
    {
        buttonAudioSource.Play();

        if (Advertisement.IsReady())
        {
            AdsManager.instance.ShowUnityRewardedVideoForMainMenu();
        }
        else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
        {
            AdsManager.instance.ShowAdmobRewardBasedVideo((int)AdsManager.Rewards.MainMenuCoins);
        }
        else
        {
            NoMainMenuReward();
        }
    }

    public void YesMainMenuReward()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        inappScreen.SetActive(true);
        yesRewardedVideo.SetActive(true);
        scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
    }
    public void ChestOpenReward()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    void GoogleRewardPlayer()
    {
        PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
        inappScreen.SetActive(true);
        yesRewardedVideo.SetActive(true);
        scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
    }

    public void NoMainMenuReward()
    {
        inappScreen.SetActive(true);
        noRewardedVideo.SetActive(true);
    }

    public void InappUnlockAll()
    {
        PurchaseManager.instance.BuyUnlockAll();
    }
    public void InappRemoveAds()
    {
        PurchaseManager.instance.BuyNoAds();
    }

    public void UnLockAllCharactersLevels()
    {
        for (int i = 0; i < 10; i++)
        {
            PlayerPrefs.SetInt("Car" + i.ToString(), 3);
        }

        PlayerPrefs.SetInt("EpisodeLevelNum1", 10);
        PlayerPrefs.SetInt("EpisodeLevelNum2", 10);
        PlayerPrefs.SetInt("EpisodeLevelNum3", 10);
    }
    public void UnLockAllLevels()
    {
    }


    public void InappFailed()
    {
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        inappOpenWindow.SetActive(false);
        inappFailed.SetActive(true);
    }
    public void YesNoAdsPurchased()
    {
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(true);
        inappFailed.SetActive(false);
        inappOpenWindow.SetActive(false);
    }
    public void YesUnlockAllPurchased()
    {
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(true);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        inappFailed.SetActive(false);
        inappOpenWindow.SetActive(false);
    }
    public void InappFailedButton()
    {
        inappScreen.SetActive(false);
        unlockAll.SetActive(false);
        yesUnlockedAll.SetActive(false);
        removeAds.SetActive(false);
        yesRemoveAds.SetActive(false);
        inappFailed.SetActive(false);
    }



    public void Exit()
    {
        buttonAudioSource.Play();

        Application.Quit();
    }

    public void RateUs()
    {
        buttonAudioSource.Play();

#if UNITY_ANDROID
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + Application.identifier);
#endif
    }
    public void Promotion(string s)
    {
        buttonAudioSource.Play();

#if UNITY_ANDROID
        Application.OpenURL("http://play.google.com/store/apps/details?id=" + s);
#endif
    }

    public void MoreGames()
    {
        buttonAudioSource.Play();

#if UNITY_ANDROID
        Application.OpenURL("https://play.google.com/store/apps/developer?id=Example+Studio");
#endif

    }

    public void FaceBook()
    {
        buttonAudioSource.Play();
#if UNITY_ANDROID
        Application.OpenURL("https://www.facebook.com/examplestudio/");
#endif
    }

    public void ToggleObject(GameObject target)
    {
        buttonAudioSource.Play();
        target.SetActive(!target.activeSelf);
    }

    public void LoadLevel(string name)
    {
        buttonAudioSource.Play();
        Loading.SetActive(true);
        SceneManager.LoadScene(name);
    }
    public void OpenURL(string val)
    {
        buttonAudioSource.Play();
        Application.OpenURL(val);
    }
}
