using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void OkButtonSpawnsTheCarStartsEnemiesShowsControlsAndTheCameraFollows()
    {
        PlayerPrefs.SetInt("CarID", 1);
        GameStateManager game = StartLevel(2);
        Assert.True(Find<LevelLoader1>().Levels[2].activeSelf);
        Assert.True(game.gameObjectivePanelWithoutCutScene.activeSelf);
        Seconds(2f);
        Assert.Equal("Destroy every enemy", game.objectiveTextTyperwithOutCutScene.GetComponent<UnityEngine.UI.Text>().text);

        game.OkButton();
        EngineHost.Step(0.05f);
        Assert.True(game.powerBar.activeSelf);
        Assert.True(game.timeBar.activeSelf);
        Assert.True(Find<InputManager>().controls.activeSelf);
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Car1(Clone)", car.name);
        Transform camera = Find<CameraFollow>().transform;
        Vector3 offset = camera.position - car.transform.position;

        EngineHost.SetAxis("Vertical", 1f);
        Seconds(1f);
        Assert.InRange(car.transform.position.z, 9.9f, 10.1f);
        Assert.Equal(offset.z, (camera.position - car.transform.position).z, 3);
        Assert.True(GameObject.FindGameObjectsWithTag("Enemy")[0].transform.position.x < 30f);
    }
}
