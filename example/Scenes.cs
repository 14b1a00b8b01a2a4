// The host's part, as Unity's scene files would hold it: the scenes that the game loads by name,
// built from the game's real scripts, with blank placeholder objects where art would be.
using System;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scenes
{
    public const string First = "Splash";
    public const string Menu = "CanvasScene";
    public const int Cars = 5;

    public static void Register()
    {
        EngineHost.RegisterScene(First, BuildSplash);
        EngineHost.RegisterScene(Menu, BuildMenu);
    }

    static void BuildSplash()
    {
        Script<Splash>("Splash");
        Script<AdsManager>("AdsManager");
        Script<PurchaseManager>("PurchaseManager");
    }

    /// <summary>The main menu with its top bar, chest and power bar; the showroom and level select wait hidden.</summary>
    static void BuildMenu()
    {
        MainMenu menu = Script<MainMenu>("MainMenu");
        menu.nameInput.AddComponent<InputField>();
        Script<TopBarScript>("TopBar").levelBar = Objects<Image>("levelBar", 2);
        Script<Chest>("Chest", typeof(Button));
        Script<PowerBar>("PowerBar");

        CarSelect showroom = Script<CarSelect>("CarSelect", typeof(AudioSource));
        showroom.guns = Objects<GameObject>("car", Cars);
        showroom.gunsInfo = Objects<GameObject>("carInfo", Cars);
        showroom.lockimages = Objects<GameObject>("carLock", Cars);
        showroom.Values = new[] { 0, 300, 600, 1000, 1500 };

        LevelSelect levels = Script<LevelSelect>("LevelSelect");
        levels.episodeOneLocks = Objects<GameObject>("levelLock1-", 10);
        levels.episodeTwoLocks = Objects<GameObject>("levelLock2-", 10);
        levels.episodeThreeLocks = Objects<GameObject>("levelLock3-", 10);
        foreach (GameObject levelLock in levels.episodeOneLocks)
        {
            levelLock.SetActive(true);
        }

        menu.CarSelectOBJ = showroom.gameObject;
        showroom.LevelSelectionMood = levels.LevelSelectMenu = levels.gameObject;
        showroom.gameObject.SetActive(false);
        levels.gameObject.SetActive(false);
    }

    /// <summary>
    /// An object holding the script T (after the other components named), with every empty field
    /// given a placeholder. Call it while EngineHost.Build makes a scene.
    /// </summary>
    public static T Script<T>(string name, params Type[] with) where T : MonoBehaviour
    {
        GameObject g = new GameObject(name);
        foreach (Type type in with)
        {
            g.AddComponent(type);
        }
        T script = g.AddComponent<T>();
        Fill(script);
        return script;
    }

    /// <summary>
    /// A blank placeholder for each empty public field: panels start hidden, widgets shown, and a
    /// TextTyper sits on a Text. Arrays are left for the scene to set.
    /// </summary>
    public static void Fill(object script)
    {
        foreach (FieldInfo field in script.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
        {
            if (field.GetValue(script) == null)
            {
                field.SetValue(script, Placeholder(field.FieldType, field.Name));
            }
        }
    }

    static object Placeholder(Type type, string name)
    {
        if (type == typeof(GameObject))
        {
            GameObject panel = new GameObject(name);
            panel.SetActive(false);
            return panel;
        }
        if (type == typeof(Transform))
        {
            return new GameObject(name).transform;
        }
        if (typeof(Component).IsAssignableFrom(type))
        {
            GameObject g = new GameObject(name);
            if (type == typeof(TextTyper))
            {
                g.AddComponent<Text>();
            }
            return g.AddComponent(type);
        }
        if (typeof(UnityEngine.Object).IsAssignableFrom(type))
        {
            UnityEngine.Object asset = (UnityEngine.Object)Activator.CreateInstance(type);
            asset.name = name;
            return asset;
        }
        return null;
    }

    /// <summary>count placeholders named name0, name1, ...; objects start hidden.</summary>
    public static T[] Objects<T>(string name, int count) where T : class
    {
        T[] items = new T[count];
        for (int i = 0; i < count; i++)
        {
            items[i] = (T)Placeholder(typeof(T), name + i);
        }
        return items;
    }
}
