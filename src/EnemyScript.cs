/*
 * When no objects tagged Enemy remain, it shows the panel with the objective text, shows cube and
 * clears OnColliderEnter.instance. It then hides the panel after 10 seconds and completes the
 * level after 12 seconds.
 */
using UnityEngine;

public class EnemyScript : MonoBehaviour
{
    bool check;
    public string mytext;
    public GameObject panel;
    public TextTyper objectiveTextTyper;
    public GameObject cube;
    // Use this for initialization
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // The check flag makes this block run only once.
        if (GameObject.FindGameObjectsWithTag("Enemy").Length < 1 && check == false)
        {
            OnColliderEnter.instance = null;
            panel.SetActive(true);
            objectiveTextTyper.StartTexting(mytext);
            check = true;
            Invoke("HidePanel", 10f);
            Invoke("CompleteLevel", 12f);
            cube.SetActive(true);
        }
    }
    void CompleteLevel()
    {
        GameStateManager.instance.LevelCompleted();
    }
    void HidePanel()
    {
        panel.SetActive(false);
    }

}
