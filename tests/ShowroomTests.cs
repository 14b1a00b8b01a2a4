/*
 * Tests the car showroom behind the menu's car-select object and the separate character picker.
 * OpenShowroom writes prefs so that car 0 is unowned and car 2 is owned, forces two lock images on
 * and opens the panel. The tests step through cars and select, buy and unlock them. They check
 * which model shows, the stat bars, the lock and buy icons, the saved CarID and vibration when a
 * choice is refused.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;

public class ShowroomTests : GameTest
{
    static CarSelect OpenShowroom()
    {
        MainMenu menu = StartGame();
        CarSelect car = menu.CarSelectOBJ.GetComponent<CarSelect>();
        // These prefs are written after StartGame, so the showroom reads them when it opens rather
        // than when the menu starts.
        PlayerPrefs.SetInt("FirstRun", 0);
        PlayerPrefs.SetInt("Car0", 0);
        PlayerPrefs.SetInt("Car2", 3);
        car.lockimages[2].SetActive(true);
        car.lockimages[3].SetActive(true);
        menu.ToggleObject(menu.CarSelectOBJ);
        EngineHost.Step(0.05f);
        return car;
    }

    [Fact]
    public void ShowroomShowsCarsStatsAndLocksAndSavesTheSelectedCar()
    {
        CarSelect car = OpenShowroom();
        // Opening with Car0 at 0 must mark car 0 owned as 3 and show its model and gun info. It
        // must also set the damage bar to 0.35 and show 100 coins.
        Assert.Equal(3, PlayerPrefs.GetInt("Car0"));
        Assert.True(car.guns[0].activeSelf && car.gunsInfo[0].activeSelf);
        Assert.Equal(0.35f, car.damageImg.fillAmount);
        Assert.Equal("100", car.TotalScore.text);
        // Lock image 2 must clear because Car2 is owned, while lock image 3 stays on.
        Assert.False(car.lockimages[2].activeSelf);
        Assert.True(car.lockimages[3].activeSelf);

        car.NextCar();
        Assert.False(car.guns[0].activeSelf);
        // Car 1 is unowned, so it shows with lock and buy icons and a price of 300. Selecting it
        // opens the character window and vibrates.
        Assert.True(car.guns[1].activeSelf && car.Lock.activeSelf && car.Buy.activeSelf);
        Assert.Equal("300", car.CarValue.text);
        Assert.Equal(0.5f, car.accuracyImg.fillAmount);
        car.SelectCar();
        Assert.True(car.charcterWindow.activeSelf);
        Assert.Equal(1, Logged("Handheld.Vibrate"));
        // Four steps on from car 1 end on car 4, saved as CarID 4, so stepping saves the shown car
        // even when it is not owned.
        for (int i = 0; i < 4; i++)
        {
            car.NextCar();
        }
        Assert.Equal(4, PlayerPrefs.GetInt("CarID"));
        Assert.Equal(1f, car.stabilityImg.fillAmount);

        // GetGunIndex(2) jumps straight to owned car 2. SelectCar saves it without a new vibration
        // and hides the model until ResumeSelectedCharacters shows it again.
        car.GetGunIndex(2);
        Assert.False(car.Lock.activeSelf);
        Assert.Equal(0.54f, car.stabilityImg.fillAmount);
        car.SelectCar();
        Assert.Equal(2, PlayerPrefs.GetInt("CarID"));
        Assert.False(car.guns[2].activeSelf);
        Assert.Equal(1, Logged("Handheld.Vibrate"));
        car.ResumeSelectedCharacters();
        Assert.True(car.guns[2].activeSelf);

        car.GetGunIndex(1);
        // Two steps back from car 1 must end on car 0, which is owned, so no lock shows.
        car.PrevCar();
        car.PrevCar();
        Assert.Equal(0, PlayerPrefs.GetInt("CarID"));
        Assert.True(car.guns[0].activeSelf);
        Assert.False(car.Lock.activeSelf);
        car.GetGunIndex(3);
        // SelectedCar saves the car picked by GetGunIndex, here 3.
        car.SelectedCar();
        Assert.Equal(3, PlayerPrefs.GetInt("CarID"));
    }

    [Fact]
    public void PickingAnOwnedCarMakesItTheCarTheShowroomWorksFrom()
    {
        CarSelect car = OpenShowroom();
        // CustomCharacter makes the picked owned car the one later steps start from. After picking
        // 2, NextCar moves to 3 and hides cars 1 and 2.
        car.CustomCharacter(0);
        Assert.True(car.guns[0].activeSelf);
        car.CustomCharacter(2);
        car.ResumeSelectedCharacters();
        Assert.False(car.guns[0].activeSelf);
        Assert.True(car.guns[2].activeSelf);
        Assert.Equal(2, PlayerPrefs.GetInt("CarID"));
        car.NextCar();
        Assert.False(car.guns[1].activeSelf || car.guns[2].activeSelf);
        Assert.True(car.guns[3].activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("CarID"));
    }

    [Fact]
    public void BuyingACarTooDearOpensTheShopElseTakesItsPrice()
    {
        CarSelect car = OpenShowroom();
        car.NextCar();
        // Car 1 costs 300 against 100 coins, so buying it opens the shop, vibrates and spends
        // nothing. With 500 coins the purchase saves ownership, leaves 200 and clears the lock,
        // the buy icon and lock image 1.
        car.BuyCar();
        Assert.True(car.Shop.activeSelf);
        Assert.False(car.guns[1].activeSelf);
        Assert.Equal(1, Logged("Handheld.Vibrate"));
        Assert.Equal(100, PlayerPrefs.GetInt("Coins"));

        PlayerPrefs.SetInt("Coins", 500);
        car.lockimages[1].SetActive(true);
        car.BuyCar();
        Assert.Equal(3, PlayerPrefs.GetInt("Car1"));
        Assert.Equal("200", car.TotalScore.text);
        Assert.False(car.lockimages[1].activeSelf || car.Lock.activeSelf || car.Buy.activeSelf);

        car.NextCar();
        car.NextCar();
        Assert.True(car.Lock.activeSelf);
        // UnLockAllCharacters must clear the lock on the shown car and save ownership for the
        // other cars, checked here on Car4.
        car.UnLockAllCharacters();
        Assert.False(car.Lock.activeSelf);
        Assert.Equal(3, PlayerPrefs.GetInt("Car4"));
    }

    [Fact]
    public void ShowroomCarSpinsWithTheMouseAndMovesAsideWhileSetting()
    {
        CarSelect car = OpenShowroom();
        car.sidePointWhileSettings.position = new Vector3(5, 0, 0);
        // A Mouse X value of 10 for one 0.05 s step must turn the model by 8 to 9 degrees.
        EngineHost.SetAxis("Mouse X", 10f);
        EngineHost.Step(0.05f);
        Assert.InRange(Quaternion.Angle(car.guns[0].transform.rotation, Quaternion.identity), 8f, 9f);
        // CharacterWhileSetting(true) moves the shown model to the side point at x 5, and
        // ResumeSelectedCharacters moves it back to 0. Car 3, picked after that, still appears at
        // x 5 with its lock shown.
        car.CharacterWhileSetting(true);
        EngineHost.Step(0.05f);
        Assert.Equal(5f, car.guns[0].transform.position.x);
        car.ResumeSelectedCharacters();
        EngineHost.Step(0.05f);
        Assert.Equal(0f, car.guns[0].transform.position.x);
        car.CustomCharacter(3);
        EngineHost.Step(0.05f);
        Assert.True(car.Lock.activeSelf);
        Assert.Equal(5f, car.guns[3].transform.position.x);
        car.HideAllCharacters();
        Assert.False(car.guns[3].activeSelf);
    }

    [Fact]
    public void CharacterPickSwapsModelAndSkillsShowsLocksAndSpins()
    {
        PlayerPrefs.SetInt("Car1", 3);
        CharacterCreation pick = null;
        Build(() =>
        {
            pick = Scenes.Script<CharacterCreation>("Pick");
            pick.skills = Scenes.Objects<GameObject>("skill", 2);
            pick.model = new List<GameObject>(Scenes.Objects<GameObject>("model", 2));
        });
        Assert.True(pick.Lock.activeSelf && pick.Buy.activeSelf);
        Assert.True(pick.model[0].activeSelf && pick.skills[0].activeSelf);
        // After Select(1), Select(2) and Select(-1), the second model and skill must be shown and
        // the first ones hidden.
        pick.Select(1);
        pick.Select(2);
        pick.Select(-1);
        Assert.False(pick.model[0].activeSelf || pick.skills[0].activeSelf);
        Assert.True(pick.model[1].activeSelf && pick.skills[1].activeSelf);
        // Re-enabling the picker reads ownership again. Car1 is 3, so with the second model shown
        // the lock and buy icons go away.
        pick.gameObject.SetActive(false);
        pick.gameObject.SetActive(true);
        Assert.False(pick.Lock.activeSelf || pick.Buy.activeSelf);
        EngineHost.SetAxis("Mouse X", 30f);
        EngineHost.Step(0.05f);
        // A Mouse X value of 30 for one step must turn the model by 30 degrees.
        Assert.Equal(30f, Quaternion.Angle(pick.model[1].transform.rotation, Quaternion.identity), 2);
    }
}
