/*
 * Shows one model and its matching skills object at a time, spins the shown model with horizontal
 * mouse movement, and shows or hides the Lock and Buy objects from a saved per-index value. The
 * skills array and model list are paired by index, so Select switches both together and keeps
 * exactly one pair active.
 */
using UnityEngine;
using UnityEngine.UI;
using System.Collections.Generic;

public class CharacterCreation : MonoBehaviour
{
    public GameObject Lock;
    public GameObject Buy;
    public float speed;
    public GameObject hidePanels;
    public GameObject[] skills;
    public List<GameObject> model;
    public int selectionIndex = 0;
    private void OnEnable()
    {
        // Lock and Buy are hidden only when the saved value under "Car" plus the index is 3; a
        // missing key reads as 0, so they show. This runs only on enable, so Select does not
        // refresh it.
        if(PlayerPrefs.GetInt("Car" +selectionIndex) == 3)
        {
            Lock.SetActive(false);
            Buy.SetActive(false);
        }
        else
        {
            Lock.SetActive(true);
            Buy.SetActive(true);
        }
    }
    private void Start()
    {
        skills[selectionIndex].SetActive(true);
        model[selectionIndex].SetActive(true);
    }

    private void Update()
    {
        speed = speed + Time.deltaTime;
        // Turns the model about its vertical axis by the mouse X delta each frame.
        model[selectionIndex].transform.Rotate(new Vector3(0,Input.GetAxis("Mouse X"), 0 * speed));
    }

    public void Select(int index)
    {
        if (index == selectionIndex)
            return;

        // The bounds are checked against model only, so skills must have at least as many entries.
        if (index < 0 || index >= model.Count)
            return;

        skills[selectionIndex].SetActive(false);
        model[selectionIndex].SetActive(false);

        selectionIndex = index;
        Debug.Log( PlayerPrefs.GetInt("CarID"));

        skills[selectionIndex].SetActive(true);
        model[selectionIndex].SetActive(true);
    }
}
