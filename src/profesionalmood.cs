using UnityEngine;

public class profesionalmood : MonoBehaviour {



    // Use this for initialization
    void Start () {
        
        // Overwrites the professional setting with 3 every time this starts.
        PlayerPrefs.SetInt("professional",3);
        Debug.Log(PlayerPrefs.GetInt("professional"));

    }

    // Update is called once per frame
    void Update () {
	
	}
}
