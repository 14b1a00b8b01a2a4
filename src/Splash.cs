/*
 * Prepares saved settings on the splash screen and then moves to the main menu. Awake can wipe all
 * PlayerPrefs, seeds defaults on first run, and hides the loading widgets. It then schedules
 * LoadMainMenu after startDelay seconds, which shows those widgets and loads CanvasScene.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

    /// <summary>
    /// When set, every saved preference is erased before the first-run check, so the defaults are
    /// seeded again.
    /// </summary>
    public bool deleteAll;
    public int startDelay = 3;
    public int startingScore = 100;

    [Header("Loading")]
    [Space(2)]
    private AsyncOperation ao;
    public GameObject Loading;
    public Image loadingRadial;
    public Text loadingText;

    void Awake()
    {
        if (deleteAll)
        {
            PlayerPrefs.DeleteAll();
        }

        // GetInt returns 0 for a missing key, so this runs only while FirstRun has never been
        // stored; writing a nonzero value stops it from repeating.
        if (PlayerPrefs.GetInt("FirstRun") == 0)
        {
            PlayerPrefs.SetInt("FirstRun", 3);
           
            PlayerPrefs.SetInt("Episode", 1);

            PlayerPrefs.SetInt("EpisodeLevelNum1", 1);
           
            
            PlayerPrefs.SetInt("EpisodeLevelNum2", 1);

            PlayerPrefs.SetInt("EpisodeLevelNum3", 1);
            PlayerPrefs.SetInt("AmbientSound", 3);
            PlayerPrefs.SetInt("AmbientMusic", 3);
            PlayerPrefs.SetInt("Senstivity", 3);
         
            PlayerPrefs.SetInt("Car0",  3);
            
            // Random.Range with ints excludes the upper bound, so names run from fighter-1254 to
            // fighter-32147.
            PlayerPrefs.SetString("Player", ("fighter-" + Random.Range(1254, 32148)));
           
            PlayerPrefs.SetInt("backBtnAdCounter", 0);
            // New players start with startingScore coins, which is 100 unless changed in the
            // inspector.
            PlayerPrefs.SetInt("Coins", startingScore);
            PlayerPrefs.SetFloat("Stamina", 1f);
            PlayerPrefs.SetFloat("LevelPlay", 0f);
       

       
        }

        loadingRadial.gameObject.SetActive(false);
        loadingText.gameObject.SetActive(false);
        Invoke("LoadMainMenu", startDelay);
    }

    void LoadMainMenu()
    {
        loadingRadial.gameObject.SetActive(true);
        loadingText.gameObject.SetActive(true);

        SceneManager.LoadScene("CanvasScene");
    }


    /// <summary>
    /// Same per-frame display as in MissionLoader: the fill and truncated percent follow progress
    /// until it equals 0.9, then 100% is shown and scene activation is allowed.
    /// </summary>
    private IEnumerator LoadTheLevel(int a)
    {
        ao = SceneManager.LoadSceneAsync(a);
        while (!ao.isDone)
        {
            loadingRadial.fillAmount = ao.progress;
            loadingText.text = ((int)(ao.progress * 100f)) + "%";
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
