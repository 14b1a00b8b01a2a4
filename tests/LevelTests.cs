/*
 * Plays through the start of a level. After StartLevel or a hand-built scene, the objective panel
 * types its text, then the OK button or SpawnPlayer creates the car picked by CarID. The tests
 * check the bars, the controls, the enemies and one or two follow cameras while the vertical axis
 * drives the car forward. The cut-scene variant also checks when the objective button comes back.
 */
using UnityEngine;
using Xunit;

public class LevelTests : GameTest
{
    [Fact]
    public void OkButtonSpawnsTheCarStartsEnemiesShowsControlsAndTheCameraFollows()
    {
        // CarID 1 picks the second car prefab, which is why the spawned player must be named
        // "Car1(Clone)".
        PlayerPrefs.SetInt("CarID", 1);
        GameStateManager game = StartLevel(2);
        Assert.True(Find<LevelLoader1>().Levels[2].activeSelf);
        Assert.True(game.gameObjectivePanelWithoutCutScene.activeSelf);
        Seconds(2f);
        // The full objective line is expected once two seconds have passed.
        Assert.Equal("Destroy every enemy", game.objectiveTextTyperwithOutCutScene.GetComponent<UnityEngine.UI.Text>().text);

        game.OkButton();
        EngineHost.Step(0.05f);
        Assert.True(game.powerBar.activeSelf);
        Assert.True(game.timeBar.activeSelf);
        Assert.True(Find<InputManager>().controls.activeSelf);
        GameObject car = GameObject.FindGameObjectWithTag("Player");
        Assert.Equal("Car1(Clone)", car.name);
        Transform camera = Find<CameraFollow>().transform;
        // The camera-to-car offset is taken before the car moves, so its z part can be compared
        // after the drive.
        Vector3 offset = camera.position - car.transform.position;

        EngineHost.SetAxis("Vertical", 1f);
        Seconds(1f);
        // One second of full vertical input is expected to carry the car about 10 units along z,
        // with the camera keeping the same z offset.
        Assert.InRange(car.transform.position.z, 9.9f, 10.1f);
        Assert.Equal(offset.z, (camera.position - car.transform.position).z, 3);
        // Enemy movement is checked loosely: the first Enemy-tagged object must be below x 30
        // after that second.
        Assert.True(GameObject.FindGameObjectsWithTag("Enemy")[0].transform.position.x < 30f);
    }

    [Fact]
    public void CutSceneLevelShowsItsObjectiveSkipsAfterItsTimeAndSpawnsWithBothCameras()
    {
        PlayerPrefs.SetInt("CarID", 1);
        LevelManager1 manager = null;
        Build(() =>
        {
            Scenes.Script<GameStateManager>("GameStateManager", typeof(AudioSource));
            manager = Scenes.Script<LevelManager1>("LevelManager1");
            manager.player = new[] { Car("Car0"), Car("Car1") };
            manager.haveCutScene = true;
            Scenes.Script<CameraFollow>("Camera");
            Scenes.Script<Schi_Fi_Cam_Follow>("SciFiCamera").transform.position = new Vector3(0, 5, 0);
        });
        GameStateManager game = GameStateManager.instance;
        Assert.True(game.gameObjectivePanelWithCutScene.activeSelf);
        // The objective button is switched off by hand, so the test can see it come back between
        // 3.9 and 4.1 seconds.
        game.objectiveButtonSBG.SetActive(false);
        Seconds(3.9f);
        Assert.False(game.objectiveButtonSBG.activeSelf);
        Seconds(0.2f);
        Assert.True(game.objectiveButtonSBG.activeSelf);

        manager.SpawnPlayer();
        EngineHost.Step(0.05f);
        Assert.True(manager.enemyWaveSystem.activeSelf);
        Transform car = GameObject.FindGameObjectWithTag("Player").transform;
        Assert.Equal("Car1(Clone)", car.name);
        EngineHost.SetAxis("Vertical", 1f);
        Seconds(1f);
        // Both cameras must match the car's z after the drive, while the sci-fi camera keeps the
        // height of 5 it was placed at.
        Assert.Equal(car.position.z, Find<CameraFollow>().transform.position.z, 3);
        Assert.Equal(car.position.z, Find<Schi_Fi_Cam_Follow>().transform.position.z, 3);
        Assert.Equal(5f, Find<Schi_Fi_Cam_Follow>().transform.position.y, 3);
    }
}
