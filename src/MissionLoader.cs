/*
 * Runs a mission trigger point. On start it reads the saved level number for its mission type.
 * When the player enters its trigger, it hides its own mesh, shows Don and an objectives panel
 * typed out for that level, saves a level index, and reveals the accept button three seconds
 * later. Leaving the trigger undoes all of that and cancels the pending button. LoadLevel records
 * which mission type was chosen and loads levelName, while the two LoadTheLevel coroutines drive
 * an async load with a progress display.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using UnityEngine.SceneManagement;

public class MissionLoader : MonoBehaviour {

    /// <summary>
    /// Saved level number for this mission, read once in Start; OnTriggerEnter maps it to an
    /// objective entry and a saved level index.
    /// </summary>
    int levelCounter;

    public GameObject Don;
    MeshRenderer mymeshrendrer;

    public enum MissionsType
    {
        missionL,
        missionS,
    }

    /// <summary>
    /// Selects which saved counter key Start reads and which flag LoadLevel sets.
    /// </summary>
    public MissionsType mission;

    public GameObject panel;
    public TextTyper objectiveTextTyper;
    public GameObject acceptButton;

    public string levelName;
    string whatPrefs;

    /// <summary>
    /// Objective text per level: entry n-1 is shown for saved level n, and levels 0 and 1 both use
    /// entry 0, so the array needs as many entries as the highest saved level reached.
    /// </summary>
    [Header("Objectives")]
    [Space(2)]
    public string[] objectives;

	// Use this for initialization
	void Start () {
        mymeshrendrer = GetComponent<MeshRenderer>();
        // The panel and accept button start hidden and appear only through the trigger.
        panel.SetActive(false);
        acceptButton.SetActive(false);

        if (mission == MissionsType.missionL)
        {
            // PlayerPrefs.GetInt returns 0 for a missing key, which OnTriggerEnter treats the same
            // as level 1.
            levelCounter = PlayerPrefs.GetInt("EpisodeLevelNum1");
        }else if (mission == MissionsType.missionS)
        {
            levelCounter = PlayerPrefs.GetInt("EpisodeLevelNum2");
        }

    }

    [Header("Loading")]
    [Space(2)]
    private AsyncOperation ao;
    public GameObject loading;
    public Image loadingRadial;
    public Text loadingText;

    private void OnTriggerEnter(Collider other){
        
        if(other.transform.tag == "Player")
        {
            GameStateManager.instance.fadeImg.SetActive(true);
            Don.SetActive(true);
            // The own mesh stays hidden while the player is inside and is restored in
            // OnTriggerExit.
            mymeshrendrer.enabled = false;

            // Levels 0 and 1 share objective 0 and saved index 0, and levels 2 to 10 use objective
            // and index level-1, so level 4 shows objectives[3] and saves 3. Any other value
            // leaves the panel hidden and schedules no button.
            if(levelCounter == 0 || levelCounter == 1)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[0]);
              
                // EpisodeLevelIDOne is written for both mission types; TopBarScript reads it to
                // size its level bar.
                PlayerPrefs.SetInt("EpisodeLevelIDOne",0);

                // The button appears after 3 seconds unless OnTriggerExit cancels it first.
                Invoke("ActiveButton",3);
            }else if(levelCounter == 2)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 1);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 3)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 2);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 4)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 3);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 5)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 4);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 6)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 5);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 7)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 6);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 8)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 7);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 9)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 8);
                Invoke("ActiveButton", 3);
            }
            else if (levelCounter == 10)
            {
                panel.SetActive(true);
                objectiveTextTyper.StartTexting(objectives[levelCounter - 1]);
                PlayerPrefs.SetInt("EpisodeLevelIDOne", 9);
                Invoke("ActiveButton", 3);
            }

        }
    }

    void OnTriggerExit(Collider other)
    {
        if (other.transform.tag == "Player")
        {
            GameStateManager.instance.fadeImg.SetActive(true);
            Don.SetActive(false);
            mymeshrendrer.enabled = true;
            // Drops the pending ActiveButton call, so leaving within 3 seconds does not reveal the
            // button on a hidden panel.
            CancelInvoke();
            panel.SetActive(false);
            acceptButton.SetActive(false);
        }
    }

    public void LoadLevel()
    {
        // The two flags are always written as a pair, so exactly one mission type is marked as
        // chosen.
        if (mission == MissionsType.missionL)
        {
            PlayerPrefs.SetInt("MissionL", 1);
            PlayerPrefs.SetInt("MissionS", 0);
        }
        else if(mission == MissionsType.missionS)
        {
            PlayerPrefs.SetInt("MissionS", 1);
            PlayerPrefs.SetInt("MissionL", 0);
        }

        loading.SetActive(true);
        // The loading object is switched on before a synchronous load of the scene named by
        // levelName.
        SceneManager.LoadScene(levelName);
    }

    private void ActiveButton()
    {
        acceptButton.SetActive(true);
    }

    /// <summary>
    /// Polls the async load once per frame, copying progress into the radial and a truncated
    /// percentage, so 0.456 shows 45%. When progress equals 0.9 it shows 100% and allows scene
    /// activation.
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

    /// <summary>
    /// Same polling as the index overload, but it loads by scene name and updates only the text.
    /// </summary>
    private IEnumerator LoadTheLevel(string a)
    {
        ao = SceneManager.LoadSceneAsync(a);
        while (!ao.isDone)
        {
            loadingText.text = ((int)(ao.progress * 100f)) + "%";
            if (ao.progress == 0.9f)
            {
                loadingText.text = 100 + "%";
                ao.allowSceneActivation = true;
            }
            yield return null;
        }
    }
}
