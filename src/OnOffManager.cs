/*
 * Button handlers that play the shared click sound and then hide or show the GameObject passed in,
 * or play the sound alone.
 */
using UnityEngine;
using UnityEngine.UI;

public class OnOffManager : MonoBehaviour {

    public AudioSource buttonAudioSource;

    	
    public void SetFasle(GameObject g)
    {
        buttonAudioSource.Play();
        g.SetActive(false);
    }

    public void SetActive(GameObject g)
    {
        buttonAudioSource.Play();
        g.SetActive(true);
    }

    public void SetActiveSound()
    {
        buttonAudioSource.Play();
    }
}
