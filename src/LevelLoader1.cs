/*
 * Activates in Awake the entry of Levels that matches the current episode's saved level ID,
 * reading EpisodeLevelIDOne, Two or Three for episodes 1 to 3; any other episode activates
 * nothing.
 */
using UnityEngine;

public class LevelLoader1 : MonoBehaviour {

    public GameObject[] Levels;

    public bool testingGame;
    public int levelNumber;

    // Use this for initialization
    void Awake()
    {
        if (PlayerPrefs.GetInt("Episode") == 1)
        {
            // The saved ID is a zero-based index, so ID 4 activates the fifth level; testingGame
            // uses levelNumber minus 1 instead.
            if (!testingGame)
                Levels[PlayerPrefs.GetInt("EpisodeLevelIDOne")].SetActive(true);
            else
                Levels[levelNumber - 1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Episode") == 2)
        {
            if (!testingGame)
                Levels[PlayerPrefs.GetInt("EpisodeLevelIDTwo")].SetActive(true);
            else
                Levels[levelNumber - 1].SetActive(true);
        }

        if (PlayerPrefs.GetInt("Episode") == 3)
        {
            if (!testingGame)
                Levels[PlayerPrefs.GetInt("EpisodeLevelIDThree")].SetActive(true);
            else
                Levels[levelNumber - 1].SetActive(true);
        }
    }
}
