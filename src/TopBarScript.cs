/*
 * Fills the top bar with the saved player name and a level progress bar each time the object is
 * enabled.
 */
using UnityEngine;
using UnityEngine.UI;

public class TopBarScript : MonoBehaviour {


    public Button episodeBtn;
    public Image staminaImg;
    private static ulong lastTimeUse;
    
    public float msToWait = 35000;
    public Text chestTimer;
  

    public Text nameText;
    public Image[] levelBar;
    public Text levelCount;
    public bool check;

    void OnEnable()
    {
        InitializeTopBar();
    }

    public void InitializeTopBar()
    {
            nameText.text = PlayerPrefs.GetString("Player");

            SetLevelBar();
    }

    void SetLevelBar()
    {
        // Saved index 0 to 9 becomes 1 to 10, and dividing by 100 then multiplying by 10 gives a
        // fill in tenths, so index 3 gives 0.4 and index 9 a full bar.
        float bar = PlayerPrefs.GetInt("EpisodeLevelIDOne") +1;
        
        bar = (bar/ 100f) *10f;

        levelBar[0].fillAmount = bar;

        // The level number text and the second bar are updated only when check is set.
        if(check == true)
        {
            levelCount.text = (PlayerPrefs.GetInt("EpisodeLevelIDOne") + 1).ToString();
            levelBar[1].fillAmount = bar;
        }
        
        
    }
}
