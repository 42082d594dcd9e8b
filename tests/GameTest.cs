using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

// The tests share the engine's static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts from a fresh world, with the scripts' static fields set back.</summary>
public abstract class GameTest
{
    protected GameTest()
    {
        Engine.Reset();
        dichuyen.isMove = true;
        dichuyen.endEvenvit = dichuyen.endEvenbandao = false;
        data.mini1 = data.mini2 = false;
        dichuyen2.ke_dich = 10;
        dichuyen3.ke_dich = 9;
        SceneManager.sceneLoaded -= Scenes.Build;
        SceneManager.sceneLoaded += Scenes.Build;
    }

    /// <summary>Loads a scene as the game does: it comes up at the end of one frame.</summary>
    protected static void Load(string scene)
    {
        SceneManager.LoadScene(scene);
        Engine.Step(1);
    }

    protected static string Scene => SceneManager.GetActiveScene().name;

    protected static GameObject Find(string name) => GameObject.Find(name);

    protected static T Find<T>(string name) => GameObject.Find(name).GetComponent<T>();

    protected static int Seconds(float seconds) => (int)System.Math.Ceiling(seconds * 60);
}
