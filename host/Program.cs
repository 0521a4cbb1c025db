// The console host: plays the engine's part. It loads the scene named on the command line, then
// reads lines: "wait SECONDS" runs the frames, "NAME [VALUE]" presses a button (a public method
// of the scene's scripts) or sets a public int field, as enemies and damage would. After each
// line it prints what changed on the screen.
using System;
using System.Collections.Generic;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public static class Program
{
    static Dictionary<GameObject, (bool shown, string words)> screen = new Dictionary<GameObject, (bool, string)>();
    static bool sceneLoaded;

    public static int Main(string[] args)
    {
        if (args.Length == 0)
        {
            Console.WriteLine("usage: dotnet run --project host -- MainMenu|CharacterSelection|Gameplay [LEVEL]");
            return 2;
        }
        if (args[0] == "Gameplay")
            PlayerPrefs.SetInt("Level", args.Length > 1 ? int.Parse(args[1]) : 0);
        Engine.BuildScene = scene =>
        {
            sceneLoaded = true;
            Scenes.Build(scene);
        };
        SceneManager.LoadScene(args[0]);
        Engine.Run(1 / 60f);
        Show();
        string line;
        while ((line = Console.ReadLine()) != null)
        {
            string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (words.Length == 0)
                continue;
            try
            {
                if (words[0] == "wait")
                    Engine.Run(float.Parse(words[1]));
                else if (Press(words[0], words.Length > 1 ? words[1] : null))
                    Engine.Run(1 / 60f);
                else
                    Console.WriteLine("no button or value named " + words[0] + " here");
            }
            catch (Exception e)
            {
                e = e.InnerException ?? e;
                Console.WriteLine(e.GetType().Name + ": " + e.Message);
            }
            Show();
        }
        return 0;
    }

    static bool Press(string name, string value)
    {
        foreach (MonoBehaviour script in UnityEngine.Object.FindObjectsOfType<MonoBehaviour>(true))
        {
            MethodInfo method = script.GetType().GetMethod(name, BindingFlags.Public | BindingFlags.Instance);
            FieldInfo field = script.GetType().GetField(name);
            if (method != null)
            {
                ParameterInfo[] parameters = method.GetParameters();
                method.Invoke(script, parameters.Length == 0 ? null : new[] { Convert.ChangeType(value, parameters[0].ParameterType) });
                return true;
            }
            if (field != null && field.FieldType == typeof(int))
            {
                field.SetValue(script, int.Parse(value));
                return true;
            }
        }
        return false;
    }

    /// <summary>Prints the scene when one loads, each object shown or hidden, and each Text whose words changed.</summary>
    static void Show()
    {
        bool newScene = sceneLoaded;
        sceneLoaded = false;
        if (newScene)
            Console.WriteLine("scene " + SceneManager.GetActiveScene().name);
        Dictionary<GameObject, (bool shown, string words)> now = new Dictionary<GameObject, (bool, string)>();
        foreach (Transform transform in UnityEngine.Object.FindObjectsOfType<Transform>(true))
        {
            GameObject obj = transform.gameObject;
            string words = obj.GetComponent<Text>()?.text;
            bool known = screen.Remove(obj, out var before);
            now[obj] = (obj.activeSelf, words);
            if (known ? before.shown != obj.activeSelf : obj.activeSelf && !newScene)
                Console.WriteLine((obj.activeSelf ? "shown " : "hidden ") + obj.name);
            if (words != null && words != (known ? before.words : ""))
                Console.WriteLine(obj.name + ": " + words);
        }
        foreach (var gone in screen)
            if (gone.Value.shown && !newScene)
                Console.WriteLine("hidden " + gone.Key.name);
        screen = now;
    }
}
