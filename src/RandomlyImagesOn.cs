/*
 * Shows one randomly picked object from the array each time the component is enabled, and hides
 * all of them when it is disabled.
 */
using UnityEngine;

public class RandomlyImagesOn : MonoBehaviour
{
    public GameObject[] randomimage;

    public int rand = 1;


    void OnEnable()
    {
        // Integer Random.Range excludes the upper bound, so rand is always a valid index into the
        // array.
        rand = Random.Range(0, randomimage.Length);
        randomimage[rand].SetActive(true);
    }

    void OnDisable()
    {
        for (int i = 0; i < randomimage.Length; i++)
        {

            randomimage[i].SetActive(false);


        }
    }
    void Start()
    {
        
    }


    void Update()
    {
    }
}
