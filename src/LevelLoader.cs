/*
 * Activates one level object in Awake, taken from the MissionL array when MissionL is positive,
 * otherwise from MissionS when that is positive; when neither is positive, nothing is activated.
 */
using UnityEngine;

public class LevelLoader : MonoBehaviour {

    public GameObject[] LevelsForMissionL;
    public GameObject[] LevelsForMissionS;

    public bool testingGame;
    public int levelNumber;

	// Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("MissionL") > 0)
        {
            // Saved IDs count from 0 and levelNumber from 1: testing with levelNumber 3 picks
            // element 2.
            if (!testingGame)
                LevelsForMissionL[PlayerPrefs.GetInt("EpisodeLevelIDOne")].SetActive(true);
            else
                LevelsForMissionL[levelNumber - 1].SetActive(true);
        }
        else if (PlayerPrefs.GetInt("MissionS") > 0)
        {
            if (!testingGame)
                LevelsForMissionS[PlayerPrefs.GetInt("EpisodeLevelIDOne")].SetActive(true);
            else
                LevelsForMissionS[levelNumber - 1].SetActive(true);
        }
    }
}
