using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

// The stand-in engine is one static world, so tests run one at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game anew for each test, as a new launch of the app would.</summary>
static class Play
{
    /// <summary>What the game logged since NewGame.</summary>
    public static StringWriter log;

    /// <summary>The engine emptied and the game's static fields cleared, as Unity's domain reload does.</summary>
    public static void NewGame()
    {
        Engine.Reset();
        foreach (System.Type type in typeof(Managers).Assembly.GetTypes())
        {
            foreach (FieldInfo field in type.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic))
            {
                if (!type.ContainsGenericParameters && !field.IsLiteral && !field.IsInitOnly) field.SetValue(null, null);
            }
        }
        System.Console.SetOut(log = new StringWriter());
    }

    /// <summary>Loads build scene 0 as Unity does at launch.</summary>
    public static void Boot(bool gyroscope = true)
    {
        SystemInfo.supportsGyroscope = gyroscope;
        Engine.scenes[0] = StartScene.Build;
        Engine.Load(0);
    }

    /// <summary>A new launch, run until the managers have loaded.</summary>
    public static void Launch(bool gyroscope = true)
    {
        NewGame();
        Boot(gyroscope);
        Assert.True(Engine.RunUntil(() => Singletone<Managers>.instance.loaded, 10));
    }

    /// <summary>Loads a level through LevelManager, with the host's builder for it, and runs until it is up.</summary>
    public static void Travel(int scene, int exit, System.Action build = null)
    {
        Engine.scenes[scene] = build ?? (() => { });
        Singletone<LevelManager>.instance.LoadLvl(scene, exit);
        Assert.True(Engine.RunUntil(() => Engine.scene == scene && !Singletone<GameSettings>.instance.loadscene, 400));
    }

    /// <summary>Sets a field as the Inspector does, private serialized ones too.</summary>
    public static T Set<T>(this T component, string field, object value)
    {
        typeof(T).GetField(field, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic).SetValue(component, value);
        return component;
    }

    /// <summary>A prefab: a GameObject that the host keeps inactive.</summary>
    public static GameObject Prefab(string name)
    {
        var prefab = new GameObject(name);
        prefab.SetActive(false);
        return prefab;
    }

    /// <summary>The name of the clip that an object's AudioSource played last.</summary>
    public static string LastSound(Component on)
    {
        var played = on.GetComponent<AudioSource>().played;
        return played.Count == 0 ? null : played[played.Count - 1].name;
    }
}
