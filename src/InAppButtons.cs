/*
 * Each time it is enabled, hides its object if the PlayerPrefs key prefName holds 3.
 */
using UnityEngine;

public class InAppButtons : MonoBehaviour {

    public string prefName;
    public void OnEnable()
    {
        if(PlayerPrefs.GetInt(prefName)==3)
        {
            gameObject.SetActive(false);
        }
        else
        {
            gameObject.SetActive(true);
        }
    }

}
