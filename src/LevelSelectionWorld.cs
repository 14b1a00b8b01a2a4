/*
 * Spawns the car prefab chosen by the saved CarID at a marker, hides that marker, then activates
 * the level root.
 */
using UnityEngine;

public class LevelSelectionWorld : MonoBehaviour
{
    public GameObject[] player;
    public GameObject wholeLevel;
    public Transform playerInsPos;

    void Awake()
    {
        int index = PlayerPrefs.GetInt("CarID");
        playerInsPos.gameObject.SetActive(false);
        Instantiate(player[index], playerInsPos.position, playerInsPos.rotation);

        wholeLevel.SetActive(true);
    }
}
