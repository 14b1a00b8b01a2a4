/*
 * Drives the level selection menu: it hides per-episode lock overlays for the levels unlocked in
 * saved progress, stores the chosen episode and level, and loads that episode's scene
 * asynchronously. Game1 to Game3 must run before LoadLevel or UnLockAllLevels, since both act only
 * on the saved Episode value, and LoadLevel relies on the unlocked counts that CheckLocks fills in
 * on enable. It also grants 100 coins for rewarded videos from whichever ad network is ready,
 * saves the night mode toggle, and cycles interstitial ads across networks on the back button.
 */
using System.Collections;
 using System.Collections.Generic;
 using UnityEngine;
 using UnityEngine.UI;
 using UnityEngine.SceneManagement;
 using UnityEngine.Advertisements;
 using GoogleMobileAds;
 using GoogleMobileAds.Api;
 using ChartboostSDK;
 
 public class LevelSelect : MonoBehaviour {
 	
 	public GameObject[] episodeOneLocks;
 	public GameObject[] episodeTwoLocks;
 	public GameObject[] episodeThreeLocks;
 	public Text scoreText;
 	[Tooltip("Used to Lock Levels.")]
 	public int temp1;
     public int temp2;
 	public int temp3;
 	public GameObject LevelSelectMenu;
 	public GameObject CarSelectMenu;
     /// <summary>
     /// Static, so the interstitial rotation position survives this menu being disabled or its
     /// scene being reloaded during the same run.
     /// </summary>
     public static int adsCounter = 0;
 	
 	public Toggle nightMode;
 	
 	public Text[] bestTime;
  
     public string LevelNameDay = "MainLevel";
     public string LevelNameNight = "MainLevel";
  
     public AudioSource buttonAudioSource;
 
     [Header ("In App Menu")]
     [Space (2.0f)]
 	public GameObject inappScreen;
 	public GameObject yesRewardedVideo;
 	public GameObject noRewardedVideo;
 
 	int ID;
  
     AsyncOperation ao;
  
     public GameObject Loading;
     public Image loadingRadial;
     public Text loadingText;
  
     void OnEnable()
     {
 		// A saved value of 3 marks night mode as on, matching what SaveNightMode writes.
 		if (PlayerPrefs.GetInt("NightMode") == 3)
 		{
 			nightMode.isOn = true;
 		}
 		else
 		{
 			nightMode.isOn = false;
 		}
 		
                 CheckLocks();
 		
 				scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
                 
     }
 
     void Update()
     {
         if ((AdsManager.instance != null) && (AdsManager.instance.levelSelectionReward))
         {
                 // The flag is cleared before paying out, so each reward raised by AdsManager
                 // grants coins once.
                 AdsManager.instance.levelSelectionReward = false;
                 GoogleRewardPlayer();
         }
     }
 
     public void CheckLocks()
     {
 					    temp1 = PlayerPrefs.GetInt("EpisodeLevelNum1");
                         // Clamping keeps the loop below from indexing past the array. Example: a
                         // saved count of 3 with 10 locks visits i = 0 to 3 and hides locks 0, 1
                         // and 2, because the inner test skips i equal to the count.
                         if (temp1 > episodeOneLocks.Length)
                         {
                                  temp1 = episodeOneLocks.Length;
                         }
                         for (int i = 0; i <= temp1; i++) {
                                 if (temp1 > i) {
                                         episodeOneLocks [i].SetActive (false);
                                 }
                         }
                         
                         temp2 = PlayerPrefs.GetInt ("EpisodeLevelNum2");
                         if (temp2 > episodeTwoLocks.Length)
                         {
                                  temp2 = episodeTwoLocks.Length;
                         }
                         for (int i = 0; i <= temp2; i++) {
                                 if (temp2 > i) {
                                         episodeTwoLocks [i].SetActive (false);
                                 }
                         }
                         
                         temp3 = PlayerPrefs.GetInt ("EpisodeLevelNum3");
                         if (temp3 > episodeThreeLocks.Length)
                         {
                                  temp3 = episodeThreeLocks.Length;
                         }
                         for (int i = 0; i <= temp3; i++) {
                                 if (temp3 > i) {
                                         episodeThreeLocks [i].SetActive (false);
                                 }
                         }
     }
 
     public void GetFreeCoins()
     {
         buttonAudioSource.Play();
 
         // Tries Unity Ads first, then an AdMob rewarded video, and shows the no-reward panel when
         // neither is ready.
         if (Advertisement.IsReady())
         {
        		AdsManager.instance.ShowUnityRewardedVideoForLevelSelection();
         }
         else if (AdsManager.instance.rewardBasedVideo.IsLoaded())
         {
         		AdsManager.instance.ShowAdmobRewardBasedVideo((int)AdsManager.Rewards.LevelSelectionCoins);
         }
         else
         {
               NoLevelSelectReward();
         }
     }
 
     /// <summary>
     /// Adds 100 coins to the saved total, shows the success panel and refreshes the coin text;
     /// GoogleRewardPlayer below does the same for the AdMob path.
     /// </summary>
     public void YesLevelSelectReward()
     {
 			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
 			inappScreen.SetActive(true);
 			yesRewardedVideo.SetActive(true);
 			scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
     }
     void GoogleRewardPlayer()
     {
 			PlayerPrefs.SetInt("Coins", PlayerPrefs.GetInt("Coins") + 100);
 			inappScreen.SetActive(true);
 			yesRewardedVideo.SetActive(true);
 			scoreText.text = PlayerPrefs.GetInt("Coins").ToString();
     }
     public void NoLevelSelectReward()
     {
 			inappScreen.SetActive(true);
 			noRewardedVideo.SetActive(true);
     }
 
     public void UnLockAllLevels()
     {
 		if (PlayerPrefs.GetInt("Episode") == 1)
 		{
 						// Marks every level of the current episode unlocked by saving the lock
 						// count, then hides all its locks; other episodes are left untouched.
 						PlayerPrefs.SetInt ("EpisodeLevelNum1", episodeOneLocks.Length);
                         	temp1 = PlayerPrefs.GetInt("EpisodeLevelNum1");
                         for (int i = 0; i <= temp1; i++) {
                                 if (temp1 > i) {
                                         episodeOneLocks [i].SetActive (false);
                                 }
                         }
 		}
 
 		if (PlayerPrefs.GetInt("Episode") == 2)
 		{
 						PlayerPrefs.SetInt ("EpisodeLevelNum2", episodeTwoLocks.Length);
                         	temp2 = PlayerPrefs.GetInt("EpisodeLevelNum2");
                         for (int i = 0; i <= temp2; i++) {
                                 if (temp2 > i) {
                                         episodeTwoLocks [i].SetActive (false);
                                 }
                         }
 		}
 		
 		if (PlayerPrefs.GetInt("Episode") == 3)
 		{
 						PlayerPrefs.SetInt ("EpisodeLevelNum3", episodeThreeLocks.Length);
                         	temp3 = PlayerPrefs.GetInt("EpisodeLevelNum3");
                         for (int i = 0; i <= temp3; i++) {
                                 if (temp3 > i) {
                                         episodeThreeLocks [i].SetActive (false);
                                 }
                         }
 		}
     }
 
 	public void Game1()
 	{
 		PlayerPrefs.SetInt ("Episode", 1);
 	}
 
 	public void Game2()
 	{
 		PlayerPrefs.SetInt ("Episode", 2);
 	}
 
 	public void Game3()
 	{
 		PlayerPrefs.SetInt ("Episode", 3);
 	}
 
     public void LoadLevel(int id) {
 		
 		if (PlayerPrefs.GetInt ("Episode") == 1)
 		{
 			    // A locked level only vibrates; for example, with temp1 = 3 only ids 0 to 2 load.
 			    // The id is saved under the episode's level key, which the level scene reads on
 			    // start.
 			    if (id < temp1)
                 {
 				PlayerPrefs.SetInt ("EpisodeLevelIDOne", id);
                     	// Overwriting LevelNameDay also changes the scene that SelectCar later
                     	// loads in day mode.
                     	LevelNameDay = "Game 1";
                         StartCoroutine(LoadTheLevel(LevelNameDay));
                         Loading.SetActive(true);
                         LevelSelectMenu.SetActive(false);
                 }
                 else
                 {
                     Handheld.Vibrate();
                 }
                 buttonAudioSource.Play();
 		}
 
 		if (PlayerPrefs.GetInt ("Episode") == 2)
 		{
 		    if (id < temp2)
                 {
 				PlayerPrefs.SetInt ("EpisodeLevelIDTwo", id);
                     	LevelNameDay = "Game 2";
                         StartCoroutine(LoadTheLevel(LevelNameDay));
                         Loading.SetActive(true);
                         LevelSelectMenu.SetActive(false);
                 }
                 else
                 {
                     Handheld.Vibrate();
                 }
                 buttonAudioSource.Play();
 		}
 		
 		if (PlayerPrefs.GetInt ("Episode") == 3)
 		{
 			if (id < temp3)
 		    {
 				PlayerPrefs.SetInt ("EpisodeLevelIDThree", id);
                     	LevelNameDay = "Game 3";
                         StartCoroutine(LoadTheLevel(LevelNameDay));
                         Loading.SetActive(true);
                         LevelSelectMenu.SetActive(false);
                 }
                 else
                 {
                     Handheld.Vibrate();
                 }
                 buttonAudioSource.Play();
 		}
     }
  
 	public void SetNightMode()
 	{
 		buttonAudioSource.Play();
 		
 		StartCoroutine(SaveNightMode());
 		
 	}
     IEnumerator SaveNightMode()
     {
     	// The toggle is read only after this 0.3 second wait, then saved as 3 for on or 0 for off.
     	yield return new WaitForSeconds(0.3f);
     	
     	if (nightMode.isOn)
 		{
 			PlayerPrefs.SetInt("NightMode", 3);
 		}
 		else
 		{
 			PlayerPrefs.SetInt("NightMode", 0);
 		}
     }
     
  
     public void AdsOnBackButton()
     {
 		// A ShowAds value of 3 turns interstitials off here. Otherwise adsCounter cycles 0, 1, 2,
 		// 0: step 0 uses Unity Ads if ready, else AdMob; step 1 uses AdMob; step 2 uses Chartboost
 		// if an interstitial is cached, else AdMob while asking Chartboost to cache one for the
 		// next round.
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
 					Chartboost.cacheInterstitial(CBLocation.Default);
 				}
                 adsCounter = 0;
             }
 		}
     }
 
 	public void SelectCar()
 	{
		buttonAudioSource.Play();
		// The car is playable only when its saved key holds 3, the value MainMenu writes when
		// unlocking all cars; the night mode setting then picks which scene name loads.
		if (PlayerPrefs.GetInt("Car"+ ID.ToString()) == 3)
		{
			if (PlayerPrefs.GetInt("NightMode") == 3)
			{
				StartCoroutine(LoadTheLevel(LevelNameNight));
			}
			else
			{
				StartCoroutine(LoadTheLevel(LevelNameDay));
			}
		}
		else
		{
			Handheld.Vibrate();
		}
	}
  
     /// <summary>
     /// Starts the asynchronous load by build index and keeps the operation in ao; the string
     /// overload below does the same by scene name.
     /// </summary>
     IEnumerator LoadTheLevel(int a) {
     	
                 ao = SceneManager.LoadSceneAsync(a);
                 yield return null;
  
     }
     IEnumerator LoadTheLevel(string a) 
     {
                 ao = SceneManager.LoadSceneAsync(a);
                 yield return null;
  
     }
 
  
 	public void MyLoadLevel(int id)
 	{
 		
 	}
 }
