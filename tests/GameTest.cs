using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The engine's state is static: the tests run one at a time, each from a clean engine.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>The host's part for the tests: a clean engine, the game's scenes, frames and the record.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        EngineHost.Reset();
        AdsManager.instance = null;
        PurchaseManager.instance = null;
        GameStateManager.instance = null;
        CarSelect.adsCounter = LevelSelect.adsCounter = GameStateManager.adsCounter = 0;
        GameStateManager.rateScreenCounter = 1;
        Scenes.Register();
        EngineHost.RegisterScene("Game 1", BuildLevel);
    }

    protected static void Seconds(float seconds)
    {
        EngineHost.Step(0.05f, (int)Math.Ceiling(seconds / 0.05f - 0.001f));
    }

    protected static T Find<T>() where T : UnityEngine.Object
    {
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static int Logged(string line)
    {
        return EngineHost.Record.FindAll(l => l == line).Count;
    }

    protected static string Scene()
    {
        return SceneManager.GetActiveScene().name;
    }

    /// <summary>From the splash to the main menu, as a first launch does.</summary>
    protected static MainMenu StartGame()
    {
        SceneManager.LoadScene(Scenes.First);
        Seconds(3.2f);
        return Find<MainMenu>();
    }

    /// <summary>Builds objects into the scene as a scene load does, then runs their first frame.</summary>
    protected static void Build(Action build)
    {
        EngineHost.Build(build);
        EngineHost.Step(0.05f);
    }

    /// <summary>
    /// "Game 1": a GameStateManager, a LevelManager with two cars, two enemies, the driving
    /// controls, the level objects and the "GameCamera" resource.
    /// </summary>
    static void BuildLevel()
    {
        Scenes.Script<GameStateManager>("GameStateManager", typeof(AudioSource));
        LevelManager manager = Scenes.Script<LevelManager>("LevelManager");
        manager.player = new[] { Car("Car0"), Car("Car1") };
        manager.objective = "Destroy every enemy";
        manager.levelCash = 50;
        manager.minutes = 1;
        manager.seconds = 30;
        manager.spawnPoint.position = new Vector3(10, 0, 0);
        for (int i = 0; i < 2; i++)
        {
            GameObject enemy = new GameObject("Enemy" + i) { tag = "Enemy" };
            enemy.AddComponent<EnemyAI>();
            enemy.transform.position = new Vector3(30, 0, 10 * i);
        }
        Scenes.Script<EnemyScript>("EnemyScript").mytext = "Level complete";
        Scenes.Script<InputManager>("InputManager");
        Scenes.Script<LevelLoader1>("LevelLoader").Levels = Scenes.Objects<GameObject>("Level", 11);
        GameObject camera = EngineHost.Prefab("GameCamera");
        camera.AddComponent<CameraFollow>();
        EngineHost.RegisterResource("GameCamera", camera);
    }

    protected static GameObject Car(string name)
    {
        GameObject car = EngineHost.Prefab(name);
        car.tag = "Player";
        car.AddComponent<PlayerMovement>();
        car.AddComponent<Collider>();
        return car;
    }

    /// <summary>"Game 1" loaded with Stamina 1, up to its objective screen.</summary>
    protected static GameStateManager StartLevel(int levelId = 0)
    {
        PlayerPrefs.SetInt("Episode", 1);
        PlayerPrefs.SetInt("EpisodeLevelIDOne", levelId);
        PlayerPrefs.SetFloat("Stamina", 1f);
        SceneManager.LoadScene("Game 1");
        EngineHost.Step(0.05f);
        return GameStateManager.instance;
    }
}
