using System;
using System.IO;
using EasyMobile;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Each test starts a new player and loads scenes as the host builds them.</summary>
public abstract class SceneTest
{
    protected SceneTest()
    {
        PlayerPrefs.DeleteAll();
        Time.timeScale = 1;
        IAPManager.paysForTest = false;
        Engine.BuildScene = Scenes.Build;
    }

    /// <summary>Loads the scene, runs its first frame and returns its script.</summary>
    protected static T Load<T>(string scene) where T : Component
    {
        SceneManager.LoadScene(scene);
        Frame();
        return UnityEngine.Object.FindObjectOfType<T>();
    }

    protected static void Frame() => Engine.Run(1 / 60f);

    /// <summary>What the scripts and stand-ins print while the action runs.</summary>
    protected static string Printed(Action action)
    {
        TextWriter console = Console.Out;
        StringWriter printed = new StringWriter();
        Console.SetOut(printed);
        try { action(); }
        finally { Console.SetOut(console); }
        return printed.ToString();
    }
}
