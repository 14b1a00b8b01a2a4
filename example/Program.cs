// The start: plays the engine's part, as Unity would on the device. It loads the first scene,
// steps frames until the main menu is up, and prints what the screen shows.
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.SceneManagement;

CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
Scenes.Register();
SceneManager.LoadScene(Scenes.First);
for (int frame = 0; frame < 200 && SceneManager.GetActiveScene().name != Scenes.Menu; frame++)
{
    EngineHost.Step(0.05f);
}
EngineHost.Step(0.05f, 2);

TopBarScript topBar = UnityEngine.Object.FindObjectOfType<TopBarScript>();
Console.WriteLine("Scene:     " + SceneManager.GetActiveScene().name);
Console.WriteLine("Player:    " + topBar.nameText.text);
Console.WriteLine("Coins:     " + UnityEngine.Object.FindObjectOfType<MainMenu>().scoreText.text);
Console.WriteLine("Level bar: " + topBar.levelBar[0].fillAmount.ToString("0.##"));
Console.WriteLine("Chest:     " + UnityEngine.Object.FindObjectOfType<Chest>().chestTimer.text);
PowerBar power = UnityEngine.Object.FindObjectOfType<PowerBar>();
Console.WriteLine("Stamina:   " + power.staminaImg.fillAmount.ToString("0.##") + " (" + power.chestTimer.text + ")");
