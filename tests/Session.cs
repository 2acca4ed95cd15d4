using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// A fresh run of the start for each test: no saved prefs, the ad counter at 0, and the console
/// kept so that the lines of the scripts and stand-ins can be read.
/// </summary>
public abstract class Session
{
    readonly StringWriter log = new StringWriter();

    protected Session()
    {
        Console.SetOut(log);
        PlayerPrefs.DeleteAll();
        UIScript.Counter = 0;
    }

    /// <summary>
    /// Loads the scene with this index, then runs the commands as typed into the start.
    /// </summary>
    protected static UIScript Play(int index, params string[] commands)
    {
        Scenes.Load(index);
        Do(commands);
        return Object.FindObjectOfType<UIScript>();
    }

    protected static void Do(params string[] commands)
    {
        foreach (var command in commands)
        {
            Commands.Run(command);
        }
    }

    protected static bool Shown(string name) => GameObject.Find(name) != null;

    protected static string Info() => GameObject.Find("InfoText")?.GetComponent<Text>().text;

    protected string[] Lines(string start) => log.ToString().Split('\n').Where(l => l.StartsWith(start)).ToArray();
}
