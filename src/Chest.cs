/*
 * Runs a cooldown chest button. ChestClick saves the current tick count to PlayerPrefs and
 * disables the button. While the button is disabled, Update shows an hours, minutes and seconds
 * countdown. IsChestReady switches the chest to its ready state once msToWait milliseconds have
 * passed: it moves the chest, hides the light, shows "ready" and enables the animator.
 * lastChestOpen is the state these methods share, and because it is saved, the cooldown carries
 * across restarts.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

public class Chest : MonoBehaviour
{
    public GameObject animatedCoins; 
    public GameObject lightImage;
    private RectTransform ChestRect;
    public Text chestTimer;
    private Button chestButton;
    /// <summary>
    /// Cooldown in milliseconds; 5000 means 5 seconds.
    /// </summary>
    public float msToWait = 5000;
    private ulong lastChestOpen;

    public Animator anim;
    void Start()
    {
        ChestRect = GetComponent<RectTransform>();
        chestButton = GetComponent<Button>();

        // LastChestOpen holds a tick count written as text by ChestClick. Before the first click it
        // is empty, lastChestOpen stays 0 and the chest is ready.
        ulong.TryParse(PlayerPrefs.GetString("LastChestOpen"), out lastChestOpen);

        if (!IsChestReady())
        {
            chestButton.interactable = false;
        }

    }

    void Update()
    {
        // When FirstRun is 3, the ready check runs every frame for its effects on position, light,
        // text and animator, even while the button is interactable.
        if(PlayerPrefs.GetInt("FirstRun") == 3)
        {
            IsChestReady();
        }

        if (!chestButton.IsInteractable())
        {
            if (IsChestReady())
            {
                chestButton.interactable = true;
            }
            else
            {
                // Example: 2000 ms elapsed with msToWait 5000 gives secondsLeft 3.0, which is
                // displayed as "0 h 0 m 03 s".
                ulong diff = ((ulong)DateTime.Now.Ticks) - lastChestOpen; 
                ulong m = diff / TimeSpan.TicksPerMillisecond;
                float secondsLeft = (msToWait - m) / 1000.0f;
                string r = "";
                r += ((int)secondsLeft / 3600).ToString() + " h ";
                secondsLeft -= ((int)secondsLeft / 3600) * 3600;
                r += ((int)secondsLeft / 60).ToString() + " m ";
                r += (secondsLeft % 60).ToString("00") + " s ";
                chestTimer.text = r;
            }
        }
    }

    public void ChestClick()
    {
        lastChestOpen = (ulong)DateTime.Now.Ticks;
        PlayerPrefs.SetString("LastChestOpen", lastChestOpen.ToString());
        ChestRect.anchoredPosition = new Vector2(230, 0);
        lightImage.SetActive(true);
        chestButton.interactable = false;
    }

    private bool IsChestReady()
    {
        ulong diff = ((ulong)DateTime.Now.Ticks) - lastChestOpen;
        ulong m = diff / TimeSpan.TicksPerMillisecond;
        float secondsLeft = (msToWait - m) / 1000.0f;

        // The chest is ready only once secondsLeft is negative, so exactly zero still counts as
        // waiting.
        if (secondsLeft < 0)
        {
            ChestRect.anchoredPosition = new Vector2(-147, 0);
            lightImage.SetActive(false);
            chestTimer.text = "ready";
            anim.enabled = true;
            return true;
        }
        anim.enabled = false;
        return false;
    }

    public void Animatedcoint()
    {
        // Calls AnimateCoins by name after 3 seconds, which hides animatedCoins.
        Invoke("AnimateCoins", 3);
    }

    public void AnimateCoins()
    {
        animatedCoins.SetActive(false);
    }
}
