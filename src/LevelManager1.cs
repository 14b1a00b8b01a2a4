 /*
  * Level setup variant that keeps the spawn point hidden until SpawnPlayer, which spawns the saved
  * car and starts movement, both camera followers and the enemy wave system.
  */
 using UnityEngine;
 
 public class LevelManager1 : MonoBehaviour
 {
 	public float minutes;
 	public string objective;
 	public int levelCash;
 	public GameObject[] player;
 	public GameObject enemyWaveSystem;
 	public bool haveCutScene;
 	public bool mustWatchCutScene;
 	public Transform spawnPoint;
 	
 	public bool useTime = true;
 	public float seconds = 59;
 
 	public int skipTime = 4;
 	
     void Start()
     {
 		spawnPoint.gameObject.SetActive(false);
 		
                 // Without a cutscene the objective is set at once; with a skippable one,
                 // SkipCutScene ends it after skipTime seconds (4 by default).
                 if (!haveCutScene)
         {
 
             CutSceneCompleted();
             GameStateManager.instance.SetLevelObjective(levelCash, useTime, seconds, minutes, objective);
 
         }
 		else
 		{
 			if (!mustWatchCutScene)
 			{
 				Invoke("SkipCutScene", skipTime);
 			}
             GameStateManager.instance.SetLevelObjectiveForCutScene(levelCash, useTime, seconds, minutes, objective, mustWatchCutScene);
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
 		spawnPoint.gameObject.SetActive(true);
 		int index = PlayerPrefs.GetInt("CarID");
         Instantiate(player[index], spawnPoint.transform.position, spawnPoint.transform.rotation);
         // Deferred through Invoke, so both followers start after this method has spawned the car.
         Invoke("StartCameraFollow", 0);
         FindObjectOfType <PlayerMovement>().MyStart();
 		enemyWaveSystem.SetActive(true);
 		
     }
 
 	void StartCameraFollow()
 	{
 				FindObjectOfType<CameraFollow>().MyStart();
 				FindObjectOfType<Schi_Fi_Cam_Follow>().MyStart();
 	}
 }
