// Shared set-up for the tests: a fresh engine stand-in with the example's scenes in the build list,
// the game started as a player starts it, and the lines that the game and its ad SDKs printed.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public abstract class GameTest : IDisposable
{
    protected const float Frame = 1 / 60f;
    protected const string HeyzapInterstitial = "Heyzap: shows an interstitial";
    readonly TextWriter console = Console.Out;
    readonly StringWriter printed = new StringWriter();

    protected GameTest()
    {
        Engine.Reset();
        PlayerPrefs.DeleteAll();
        typeof(AdManager).GetField("instance", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
        Scenes.Register();
        Console.SetOut(printed);
    }

    public void Dispose() { Console.SetOut(console); }

    /// <summary>How many printed lines are exactly this one.</summary>
    protected int Printed(string line)
    {
        return printed.ToString().Split(Environment.NewLine).Count(l => l == line);
    }

    protected static MenuManager Menu()
    {
        Engine.LoadScene(0);
        Engine.Step(Frame);
        return GameObject.Find("MenuManager").GetComponent<MenuManager>();
    }

    /// <summary>The level's button in the menu, and the frame that loads the game.</summary>
    protected static GameManager1 Level(int level)
    {
        Menu().LevelsClick(level);
        Engine.Step(Frame);
        return GameManager1.Instance;
    }

    /// <summary>A small scene of the given objects, loaded as the engine loads a scene.</summary>
    protected static void Scene(Action build)
    {
        SceneManager.BuildList[2] = build;
        Engine.LoadScene(2);
    }

    protected static Component Add(GameObject go, Type script)
    {
        return (Component)typeof(GameObject).GetMethod("AddComponent").MakeGenericMethod(script).Invoke(go, null);
    }

    protected static GameObject Child(string parent, string name)
    {
        return GameObject.Find(parent).transform.Find(name).gameObject;
    }

    protected static GameObject Cat() { return GameObject.FindWithTag("Player"); }

    /// <summary>The cat's body: a trigger, so that it enters triggers without catching rats.</summary>
    protected static GameObject CatWithBody()
    {
        Cat().AddComponent<SphereCollider>().isTrigger = true;
        return Cat();
    }

    protected static GameObject Rat(Vector3 position)
    {
        GameObject rat = Scenes.Make("Rat", null, false, position);
        rat.tag = "Rat";
        rat.AddComponent<CapsuleCollider>();
        rat.AddComponent<NavMeshAgent>();
        rat.AddComponent<Animation>();
        rat.AddComponent<Animals_AI>().enabled = false;
        rat.SetActive(true);
        return rat;
    }
}
