using UnityEngine;
using UnityEngine.UI;

public class NameLoader : MonoBehaviour {

	// Use this for initialization
	void Start () {

        // Shows the player name that Splash saves on first run.
        GetComponent<Text>().text = PlayerPrefs.GetString("Player");

	}
}
