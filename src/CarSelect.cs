/*
 * Runs a vehicle selection screen in which one entry of the guns array is shown at a time, indexed
 * by ID, together with its gunsInfo panel, its stat bars and its price. Ownership is kept in
 * PlayerPrefs as "Car<n>" set to 3, the coin balance in "Coins" and the chosen index in "CarID".
 * The navigation methods hide the current entry, move ID, show the new one and refresh the Lock
 * and Buy buttons from that key. Update spins the shown model with the mouse and pins it to
 * spawnPoint, or to sidePointWhileSettings while settingOn is true. The remaining methods handle
 * buying with coins, rotating ads on back, rewarded coin videos and asynchronous scene loading
 * with progress.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections;
using UnityEngine.SceneManagement;
using ChartboostSDK;
using UnityEngine.Advertisements;

public class CarSelect : MonoBehaviour 
{
	public float speed;
	public AudioSource charbtn;
	public GameObject backbtn;
	public GameObject homebtn;
	public GameObject charcterWindow;
	public GameObject LevelSelectionMood;
	public GameObject CharacterSelection;
	public Transform spawnPoint;
	public Transform sidePointWhileSettings;
	public Transform spawnPoint2;
	public string LevelNameDay="MainLevel";
	public string LevelNameNight="MainLevel";
	bool settingOn;
	bool settingOff;
	public GameObject[] guns;
	public GameObject[] gunsInfo;
	public GameObject[] lockimages;
	/// <summary>
	/// Price in coins for each car index, compared with "Coins" in BuyCar and shown in CarValue; it
	/// is read by ID, so it needs an entry for every index of guns.
	/// </summary>
	public int[] Values;
	public GameObject Lock;
	public GameObject Shop;
	public GameObject Buy;
	public Image damageImg;
	public Image accuracyImg;
	public Image stabilityImg;
	/// <summary>
	/// Static, so it keeps its value across instances of this component; AdsOnBackButton cycles it
	/// through 0, 1, 2.
	/// </summary>
	public static int adsCounter=0;
	/// <summary>
	/// Index shared by guns, gunsInfo, lockimages and Values; every method here reads the shown car
	/// through it.
	/// </summary>
	int ID;
	public Text TotalScore;
	public Text CarValue;
	public AudioSource buttonAudioSource;
	AsyncOperation ao;
	public GameObject Loading;
	public Image loadingRadial;
	public Text loadingText;

	[Header("Rewarded Video")]
	[Space(2)]
	public GameObject inappScreen;
	public GameObject yesRewardedVideo;
	public GameObject noRewardedVideo;
	GameObject tempG;
	void OnEnable()
	{
		// Car 0 is marked owned once per save, and FirstRun is set to 3 so this block does not run
		// again.
		if(PlayerPrefs.GetInt("FirstRun")!=3)
		{
			PlayerPrefs.SetInt("Car0",3);
			PlayerPrefs.SetInt ("FirstRun", 3);
		}
		foreach (GameObject a in guns)
		{
			a.SetActive (false);
		}
		// ID still holds the index shown last time, so that car's info panel is hidden before ID
		// is reset to 0.
		gunsInfo[ID].SetActive (false);
		ID = 0;
		SetGunProperties (ID);
		gunsInfo[ID].SetActive (true);
		guns[ID].SetActive (true);
		CheckForLocks();
		guns [ID].transform.position = spawnPoint.position;
		gunsInfo[ID].SetActive (true);
		TotalScore.text = PlayerPrefs.GetInt ("Coins").ToString ();
		CarValue.text = Values [ID].ToString ();
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			Lock.SetActive (false);
			Buy.SetActive (false);
		} 
		else 
		{
			Lock.SetActive (true);
			Buy.SetActive (true);
		}
	}
	void Start()
	{
		charbtn = GetComponent<AudioSource> ();
	}
	void Update()
	{
		speed += Time.deltaTime;
		// Horizontal mouse movement turns the model about its Y axis each frame.
		guns[ID].transform.Rotate (new Vector3(0,  Input.GetAxis ("Mouse X"), 0*speed));
		// Each frame the model is placed at the side point while settingOn is true, and at
		// spawnPoint otherwise; scale and rotation step toward that point's values.
		if (settingOn==true) 
		{
			guns [ID].transform.position = sidePointWhileSettings.position;
			guns [ID].transform.position = Vector3.MoveTowards (guns [ID].transform.position, sidePointWhileSettings.position, Time.deltaTime * 10f);
			guns [ID].transform.localScale = Vector3.MoveTowards (guns [ID].transform.localScale, sidePointWhileSettings.localScale, Time.deltaTime*30);
			guns [ID].transform.rotation = Quaternion.RotateTowards (guns [ID].transform.rotation, sidePointWhileSettings.rotation, Time.deltaTime * 30f);
		} 
		else if (settingOn==false) 
		{
			guns [ID].transform.position = spawnPoint.position;
			guns [ID].transform.position = Vector3.MoveTowards (guns [ID].transform.position, spawnPoint.position, Time.deltaTime * 5f);
			guns [ID].transform.localScale = Vector3.MoveTowards (guns [ID].transform.localScale, spawnPoint.localScale, Time.deltaTime*30);
			guns [ID].transform.rotation = Quaternion.RotateTowards (guns [ID].transform.rotation, spawnPoint.rotation, Time.deltaTime * 30f);
		}

	}
	public void NextCar()
	{
		buttonAudioSource.Play ();
		guns[ID].SetActive (false);
		gunsInfo[ID].SetActive (false);
		// Clamped at the last index, so pressing next on the final car shows that car again.
		if (ID < guns.Length-1)
		{
			ID ++;
		}
		guns[ID].SetActive (true);
		guns [ID].transform.position = spawnPoint.position;
		gunsInfo[ID].SetActive (true);
		SetGunProperties (ID);
		// The shown index is saved as "CarID" even when that car is still locked.
		PlayerPrefs.SetInt ("CarID",ID);
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			Lock.SetActive (false);
			Buy.SetActive (false);
		} 
		else 
		{
			Lock.SetActive (true);
			Buy.SetActive (true);
		}
		CarValue.text = Values[ID].ToString();
	}
	public void CustomCharacter(int index)
	{
		buttonAudioSource.Play ();
		guns [index].SetActive (true);
		guns[index].transform.position = spawnPoint.position;
		gunsInfo[index].SetActive (true);
		SetGunProperties (index);
		PlayerPrefs.SetInt ("CarID",index);
		if (PlayerPrefs.GetInt ("Car" + index.ToString ()) == 3) 
		{
			charcterWindow.SetActive (false);
			Debug.Log ("sdsf");
			Shop.SetActive (false);
			settingOn = false;
			Lock.SetActive (false);
			Buy.SetActive (false);
			// The car shown before is hidden, then ID takes the new index and its car stays shown.
			guns[ID].SetActive (false);
			ID = index;
			guns[ID].SetActive (true);
		} 
		else 
		{
			SelectCar ();
			ID = index;
			guns[ID].SetActive (true);
			Lock.SetActive (true);
			Buy.SetActive (true);
			// With settingOn true, Update moves the locked car to sidePointWhileSettings.
			settingOn = true;
		}
		CarValue.text = Values [index].ToString ();
	}
	public void SelectedCar()
	{
		PlayerPrefs.SetInt ("CarID", ID);
	}
	public void UnLockAllCharacters()
	{
		for (int i = 0; i < guns.Length; i++) 
		{
			// Marks every car index as owned, then refreshes the lock icons and the lock and buy
			// buttons for the car on show.
			PlayerPrefs.SetInt ("Car" + i.ToString (), 3);
		}
		CheckForLocks();
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			Lock.SetActive (false);
			Buy.SetActive (false);
		} 
		else 
		{
			Lock.SetActive (true);
			Buy.SetActive (true);
		}
		CarValue.text = Values [ID].ToString ();
	}

	public void CheckForLocks()
	{
		for (int i = 0; i < guns.Length; i++) 
		{
			// Only hides lock images of owned cars; images of unowned cars keep whatever state
			// they had.
			if (PlayerPrefs.GetInt ("Car" + i) == 3) 
			{
				lockimages [i].SetActive (false);
			} 
			else 
			{
			}	
		}
	}
	public void PrevCar()
	{
		charbtn.Play ();
		guns[ID].SetActive (false);
		gunsInfo[ID].SetActive (false);
		// Clamped at 0, so pressing previous on the first car shows it again.
		if (ID > 0)
		{
			ID --;
		}
		guns[ID].SetActive (true);
		gunsInfo[ID].SetActive (true);
		guns [ID].transform.position = spawnPoint.position;
		SetGunProperties (ID);
		PlayerPrefs.SetInt ("CarID",ID);
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			Lock.SetActive (false);
			Buy.SetActive (false);
		} 
		else 
		{
			Lock.SetActive (true);
			Buy.SetActive (true);
		}
		CarValue.text = Values[ID].ToString();
	}
	/// <summary>
	/// Jumps straight to a given index; unlike NextCar and PrevCar it writes no "CarID" and leaves
	/// the position to Update.
	/// </summary>
	public void GetGunIndex(int gunID)
	{
		charbtn.Play ();
		guns[ID].SetActive (false);
		gunsInfo[ID].SetActive (false);
		ID = gunID;
		guns[ID].SetActive (true);
		gunsInfo[ID].SetActive (true);
		SetGunProperties (ID);
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			Lock.SetActive (false);
			Buy.SetActive (false);
		} 
		else 
		{
			Lock.SetActive (true);
			Buy.SetActive (true);
		}
		CarValue.text = Values[ID].ToString();
	}
	/// <summary>
	/// Fill amounts run from 0 to 1; an index above 4 leaves the three bars as they were.
	/// </summary>
	public void SetGunProperties(int gunID)
	{
		if (gunID == 0) 
		{
			damageImg.fillAmount = 0.35f;
			accuracyImg.fillAmount = 0.4f;
			stabilityImg.fillAmount = 0.4f;
		} 
		else if (gunID == 1) 
		{
			damageImg.fillAmount = 0.45f;
			accuracyImg.fillAmount = 0.5f;
			stabilityImg.fillAmount = 0.46f;
		} 
		else if (gunID == 2) 
		{
			damageImg.fillAmount = 0.52f;
			accuracyImg.fillAmount = 0.55f;
			stabilityImg.fillAmount = 0.54f;
		} 
		else if (gunID == 3) 
		{
			damageImg.fillAmount = 0.8f;
			accuracyImg.fillAmount = 0.8f;
			stabilityImg.fillAmount = 0.8f;
		} 
		else if (gunID == 4) 
		{
			damageImg.fillAmount = 0.9f;
			accuracyImg.fillAmount = 0.8f;
			stabilityImg.fillAmount = 1;
		} 

	}
	public void CharacterWhileSetting(bool value)
	{
		// Update reads this flag every frame to choose where the model goes.
		settingOn=value;
	}
	/// <summary>
	/// For an owned car it saves ID as "CarID"; otherwise it opens the character window and
	/// vibrates. In both cases all cars are hidden first.
	/// </summary>
	public void SelectCar()
	{
		buttonAudioSource.Play ();
		HideAllCharacters ();
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			PlayerPrefs.SetInt ("CarID", ID);
			Debug.Log (PlayerPrefs.GetInt ("CarID"));
		} 
		else 
		{
			charcterWindow.SetActive (true);
			Handheld.Vibrate ();
		}
	}
	public void BuyCar()
	{
		// A price equal to the balance is enough. Example: price 500 with 700 coins marks the car
		// owned and leaves 200.
		if (Values [ID] <= PlayerPrefs.GetInt ("Coins")) 
		{
			PlayerPrefs.SetInt ("Car" + ID.ToString (), 3);
			PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") - Values [ID]);
			charbtn.Play ();
			lockimages [ID].SetActive (false);
			Lock.SetActive (false);
			Buy.SetActive (false);
			TotalScore.text = PlayerPrefs.GetInt ("Coins").ToString ();
		} 
		else 
		{
			// With too few coins every car is hidden and the shop opens instead.
			HideAllCharacters ();
			Shop.SetActive (true);
			Handheld.Vibrate ();
		}
	}
	public void HideAllCharacters()
	{
		for (int j = 0; j < guns.Length; j++) 
		{
			guns [j].SetActive (false);
		}
	}
	public void ResumeSelectedCharacters()
	{
		settingOn = false;
		buttonAudioSource.Play ();
		guns[ID].SetActive (true);
		gunsInfo[ID].SetActive (true);
		SetGunProperties (ID);
		PlayerPrefs.SetInt ("CarID", ID);
		if (PlayerPrefs.GetInt ("Car" + ID.ToString ()) == 3) 
		{
			Lock.SetActive (false);
			Buy.SetActive (false);
		} 
		else 
		{
			Lock.SetActive (true);
			Buy.SetActive (true);
		}
		CarValue.text = Values[ID].ToString();
	}

	public void AdsOnBackButton()
	{
		// The first call while "backBtnAdCounter" is 0 only sets it to 3 and shows no ad; later
		// calls rotate ads unless "ShowAds" is 3.
		if (PlayerPrefs.GetInt ("backBtnAdCounter") == 0) 
		{
			PlayerPrefs.SetInt ("backBtnAdCounter", 3);
		} 
		else 
		{
			if (PlayerPrefs.GetInt ("ShowAds") != 3) 
			{
				// Step 0 shows a Unity ad if one is ready, else an AdMob interstitial; step 1
				// shows AdMob; step 2 shows Chartboost if an interstitial is cached, else AdMob
				// while caching one for the next round; then the cycle returns to 0.
				if (adsCounter == 0) 
				{
					if (Advertisement.IsReady ()) 
					{
						AdsManager.instance.ShowUnityAd ();
					} 
					else 
					{
						AdsManager.instance.ShowAdmobInterstitial ();
					}

					adsCounter = 1;
				} 
				else if (adsCounter==1) 
				{
					AdsManager.instance.ShowAdmobInterstitial ();

					adsCounter = 2;
				} 
				else if (adsCounter==2) 
				{
					if (Chartboost.hasInterstitial (CBLocation.Default)) 
					{
						AdsManager.instance.ShowChartboostInterstitial ();
					} 
					else 
					{
						AdsManager.instance.ShowAdmobInterstitial ();
						Chartboost.cacheInterstitial (CBLocation.Default);
					}
					adsCounter = 0;
				}
			}
		}
	}
	public void GetFreeCoins()
	{
		buttonAudioSource.Play ();
		// Tries a Unity rewarded video first, then an AdMob rewarded video, and opens the
		// no-reward panel if neither is available.
		if (Advertisement.IsReady ())
		{
			AdsManager.instance.ShowUnityRewardedVideoForCharacterSelectCoins();
		} 
		else if (AdsManager.instance.rewardBasedVideo.IsLoaded ()) 
		{
			AdsManager.instance.ShowAdmobRewardBasedVideo ((int)AdsManager.Rewards.CharacterSelectCoins);
		}
		else 
		{
			NoCharacterSelectionReward ();
		}		
	}
	void GoogleRewardPlayer()
	{
		// Adds 100 coins, so a balance of 250 becomes 350, then shows the success panel and the
		// new total.
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		Shop.SetActive (false);
		inappScreen.SetActive (true);
		yesRewardedVideo.SetActive (true);
		TotalScore.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}
	/// <summary>
	/// Grants the same 100-coin reward as GoogleRewardPlayer and closes the shop.
	/// </summary>
	public void YesCharacterSelectionReward()
	{
		PlayerPrefs.SetInt ("Coins", PlayerPrefs.GetInt ("Coins") + 100);
		Shop.SetActive (false);
		inappScreen.SetActive (true);
		yesRewardedVideo.SetActive (true);
		TotalScore.text = PlayerPrefs.GetInt ("Coins").ToString ();
	}
	public void NoCharacterSelectionReward()
	{
		// Closes the shop and opens the in-app screen with its no-reward panel.
		Shop.SetActive (false);
		inappScreen.SetActive (true);
		noRewardedVideo.SetActive (true);
	}


	IEnumerator LoadTheLevel(int a)
	{
		// Each frame copies the load progress to the radial fill and the percentage; a progress of
		// 0.45 shows "45%".
		ao = SceneManager.LoadSceneAsync (a); 
		while (!ao.isDone) 
		{
			loadingRadial.fillAmount = ao.progress;
			loadingText.text = (int)(ao.progress * 100) + "%";
			// When progress reads exactly 0.9 the display jumps to 100% and scene activation is
			// allowed; the loop then runs until the load reports done.
			if (ao.progress == 0.9f)
			{
				loadingRadial.fillAmount = 1;
				loadingText.text = 100 + "%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
	/// <summary>
	/// Same loading loop for a scene given by name, updating only the percentage text.
	/// </summary>
	IEnumerator LoadTheLevel(string a)
	{
		ao = SceneManager.LoadSceneAsync (a); 
		while (!ao.isDone) 
		{
			loadingText.text = (int)(ao.progress * 100) + "%";
			if (ao.progress == 0.9f)
			{
				loadingText.text = 100 + "%";
				ao.allowSceneActivation = true;
			}
			yield return null;
		}
	}
}
