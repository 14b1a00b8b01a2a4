 /*
  * Sets up a level scene. On start it reads the saved episode and level keys to decide whether the
  * enemy wave system runs yet, spawns the saved car at the spawn point and shows the cutscene.
  * SpawnPlayer is the later step: it wakes the enemies, starts the wave system held back for level
  * ID 10, and swaps the cutscene for the spawn point. It then starts input and camera following,
  * creating a camera from Resources when none exists.
  */
 using UnityEngine;
 
 public class LevelManager : MonoBehaviour
 {
 	public float minutes;
 	public string objective;
 	public int levelCash;
 	public GameObject[] player;
 	public GameObject enemyWaveSystem;
 	public bool haveCutScene;
 	public bool mustWatchCutScene;
 	public Transform spawnPoint;
 	public GameObject cutscene;
 	public bool useTime = true;
 	public float seconds = 59;
 
 	public int skipTime = 4;
 
 	public bool createGameCamera;
 	public bool createInputManager;
 	public bool createUI;
 
     void Start()
     {
 		// For the current episode, level ID 10 keeps the wave system off until SpawnPlayer turns
 		// it on, and any other ID starts it now; an episode outside 1 to 3 leaves it as it was set
 		// in the scene.
 		if (PlayerPrefs.GetInt("Episode") == 1)
         {
 			if (PlayerPrefs.GetInt("EpisodeLevelIDOne") == 10)
 			{
 				enemyWaveSystem.SetActive(false);
 			}
 			else
 			{
 				Debug.Log(PlayerPrefs.GetInt("CarID"));
 				enemyWaveSystem.SetActive(true);
 			}
         }
		if (PlayerPrefs.GetInt("Episode") == 2)
         {
			if (PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 10)
			{
				enemyWaveSystem.SetActive(false);
			}
			else
			{
				Debug.Log(PlayerPrefs.GetInt("CarID"));
				enemyWaveSystem.SetActive(true);
			}
         }
		if (PlayerPrefs.GetInt("Episode") == 3)
        {
			if (PlayerPrefs.GetInt("EpisodeLevelIDThree") == 10)
			{
				enemyWaveSystem.SetActive(false);
			}
			else
			{
				Debug.Log(PlayerPrefs.GetInt("CarID"));
				enemyWaveSystem.SetActive(true);
			}
        }
		Debug.Log(PlayerPrefs.GetInt("CarID"));
         // The saved CarID indexes the player prefab array, so it must be below player.Length.
         Instantiate(player[PlayerPrefs.GetInt("CarID")], spawnPoint.transform.position, spawnPoint.transform.rotation);
         FindObjectOfType <PlayerMovement>().MyStart();
 
 		cutscene.SetActive(true);
 		spawnPoint.gameObject.SetActive(false);
 		
                 // The objective is set here only when there is no cutscene and the saved Stamina
                 // is above zero.
                 if (!haveCutScene && PlayerPrefs.GetFloat("Stamina")>0)
         {
 
             CutSceneCompleted();
             GameStateManager.instance.SetLevelObjective(levelCash, useTime, seconds, minutes, objective);
 
         }
                 
     }
 
 	void SkipCutScene()
 	{
         GameStateManager.instance.CutSceneCompleted();
 	}
     public void CutSceneCompleted()
     {
     }
 	
 	public void SpawnPlayer()
     {
 		GameObject[] enemies  = GameObject.FindGameObjectsWithTag("Enemy");
         for (int i = 0; i < enemies.Length; i++) {
             enemies[i].GetComponent<EnemyAI>().OnStart();
         }
 		if (PlayerPrefs.GetInt("Episode") == 1 && PlayerPrefs.GetInt("EpisodeLevelIDOne") == 10)
 		{
 			enemyWaveSystem.SetActive(true);
 		}
 		if (PlayerPrefs.GetInt("Episode") == 2 && PlayerPrefs.GetInt("EpisodeLevelIDTwo") == 10)
 		{
 			enemyWaveSystem.SetActive(true);
 		}
 		if (PlayerPrefs.GetInt("Episode") == 3 && PlayerPrefs.GetInt("EpisodeLevelIDThree") == 10)
 		{
 			enemyWaveSystem.SetActive(true);
 		}
 		createGameCamera = true;
 		cutscene.SetActive(false);
 		createUI = true;
         
 		
 		spawnPoint.gameObject.SetActive(true);
 		// Scheduled through Invoke instead of called inline, so it runs after this method returns,
 		// when the camera created below can already be found.
 		Invoke("StartCameraFollow", 0);
         FindObjectOfType<InputManager>().MyStart();
         if (!FindObjectOfType<CameraFollow>() && createGameCamera)
         {
             Instantiate(Resources.Load("GameCamera"), Vector3.zero, Quaternion.identity);
         }
     }
 
 	void StartCameraFollow()
 	{
 				FindObjectOfType<CameraFollow>().MyStart();
 	}
 
 	void method2()
 	{
 			FindObjectOfType<EnemyActions>().sightDistance = 10f;
 	}
 }
