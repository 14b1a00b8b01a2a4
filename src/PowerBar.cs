using System;
using UnityEngine;
using UnityEngine.UI;

public class PowerBar : MonoBehaviour
{
	public Button episodeBtn; //чтоб кликать на кноку для инкремента времени (тапка) 
	public Image staminaImg; /*переменная чтоб взять компонентов (image)*/

	public Text chestTimer; // компонет текста для вывода таймера на экран

	public float msToWait = 35 * 1000; // время до увелчиения лайфов

	private static ulong lastTimeUse; // ласт юзание это переменаая для увелечия сохранения времени переходов(запоминаит когда подерживает стамину)

	void Start()
	{
		staminaImg.fillAmount = PlayerPrefs.GetFloat("Stamina");
	}

	// Update is called once per frame
	void Update()
	{
		if (staminaImg.fillAmount <= 0)
		{
			episodeBtn.interactable = false; // тачка запрещает нажимать на кнопки
		}
		else if (staminaImg.fillAmount <= 1)
		{
			episodeBtn.interactable = true; // разрешяет нажимать на кнопки

		}

		// At or below 0.8 the bar reloads saved stamina each frame and counts down. Above it
		// nothing refills, since one refill adds 0.2.
		if (staminaImg.fillAmount <= 0.8f)
		{
			staminaImg.fillAmount = PlayerPrefs.GetFloat("Stamina");
			// A refill just happened and "Ready" was shown, so the countdown text is skipped this
			// frame.
			if (IsChestReady())
			{
				return;
			}


			ulong diff = ((ulong) DateTime.Now.Ticks) - lastTimeUse;//берем время сейчас и сравнем со временем до
			ulong m = diff / TimeSpan.TicksPerMillisecond;
			// Example: 35000 ms to wait and 12000 ms elapsed give 23 seconds, shown as "0 h : 0 m
			// : 23 s".
			float secondsLeft = (msToWait - m) / 1000.0f; //разделяем милисекунды на секунды

			string r = "";
			r += ((int) secondsLeft / 3600).ToString() + " h : ";
			secondsLeft -= ((int) (secondsLeft / 3600) * 3600);
			r += ((int) secondsLeft / 60).ToString() + " m : ";
			r += (secondsLeft % 60).ToString("00") + " s : ";
			chestTimer.text = "power will increase after \n " + r;

		}
		else
		{
			chestTimer.text = "go for fight";
		}
	}

	public void powerResume()
	{
		lastTimeUse = ((ulong) DateTime.Now.Ticks); //сохранения времени запускания приложения

		PlayerPrefs.SetString("LevelPlay", lastTimeUse.ToString()); // конвертация на строку


		PlayerPrefs.SetFloat("Stamina", PlayerPrefs.GetFloat("Stamina") + 0.2f);
		Debug.Log(PlayerPrefs.GetFloat("Stamina"));
		lastTimeUse = ulong.Parse(PlayerPrefs.GetString("LevelPlay")); // конвертация ластномер юзании на пласер преф 
	}


	private bool IsChestReady()
	{
		// lastTimeUse stays 0 until the first refill, so the first check counts every tick and is
		// ready at once.
		ulong diff = ((ulong) DateTime.Now.Ticks) - lastTimeUse;//вычитаем на данное время
		ulong m = diff / TimeSpan.TicksPerMillisecond;
		float secondsLeft = (msToWait - m) / 1000.0f;

		if (secondsLeft < 0)//если милисекунды подошли к минусу запускаем метод пополнения и хватит
		{
			// This sets lastTimeUse to now, so the next wait starts here.
			powerResume();
			chestTimer.text = "Ready"; // дает знак чтоб пополнилось 
			return true;
		}
		return false;
	}

	

	
}
