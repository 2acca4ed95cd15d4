/*
 * Turns one text command into a player's action, runs the frames it needs, and reports the visible
 * state as a single line. Run parses the words and checks that the target object and method exist.
 * It then acts through SendMessage, Destroy or a held key, and ends with one frame, or with as
 * many frames as a wait covers. Status reads the active scene, the level UI on an active object,
 * the scene list, saved PlayerPrefs, and the player's key and knife, joining the parts with " | ".
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// The player's side of the start: each command does what the engine does for a touch, a key, a
/// shot or a step, then runs one frame; Status is what a player sees.
/// </summary>
public static class Commands
{
    public static void Run(string line)
    {
        // Runs of spaces give no empty words, so "wait  2" is still two words; a blank line leaves
        // command empty and is reported as unknown.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        string command = words.Length > 0 ? words[0] : "";
        // Invariant culture makes "0.5" parse the same everywhere; Runner.Run rounds seconds to
        // whole frames, so 0.5 is 30 frames, and no extra frame follows.
        if (command == "wait" && words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out float seconds))
        {
            Runner.Run(seconds);
            return;
        }
        if (command == "press" && words.Length == 2 && words[1] == "escape")
        {
            Runner.Press(KeyCode.Escape);
            // The key counts as down only during this frame, because each frame clears Input.down
            // at its end.
            Runner.Frame();
            return;
        }
        if (!((command == "click" || command == "kill" || command == "enter") && words.Length == 2 || command == "event" && words.Length == 3))
        {
            Console.WriteLine("Unknown command: " + line);
            return;
        }
        // click always targets the object named Canvas and takes the button method from the
        // command; event names both object and method; kill and enter carry no method.
        string name = command == "click" ? "Canvas" : words[1];
        string method = command == "click" ? words[1] : command == "event" ? words[2] : null;
        // Find sees only active objects, so a hidden target is reported as missing.
        var target = GameObject.Find(name);
        if (target == null || command == "enter" && target.GetComponent<Collider>() == null)
        {
            Console.WriteLine("No " + name + (command == "enter" ? " trigger" : "") + " in the scene");
            return;
        }
        // Uses the same binding flags as MonoBehaviour.Call, so a method found here, public or
        // private, is one SendMessage will reach.
        if (method != null && !target.GetComponents<MonoBehaviour>().Any(s => s.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) != null))
        {
            Console.WriteLine(name + " has no " + method);
            return;
        }
        if (command == "kill")
        {
            Object.Destroy(target);
        }
        else if (command == "enter")
        {
            // The engine delivers a contact to both colliders.
            var player = GameObject.FindGameObjectWithTag("Player");
            target.SendMessage("OnTriggerEnter", player.GetComponent<Collider>());
            player.SendMessage("OnTriggerEnter", target.GetComponent<Collider>());
        }
        else
        {
            target.SendMessage(method);
        }
        // One frame lets Update, due Invokes and coroutines react before Status is read.
        Runner.Frame();
    }

    public static string Status()
    {
        var parts = new List<string> { "scene " + SceneManager.GetActiveScene().buildIndex };
        var ui = Object.FindObjectOfType<UIScript>();
        if (ui != null)
        {
            parts.Add("time " + ui.levelTimeText.text + ", cash " + ui.cashText.text);
            if (ui.infoDia.activeInHierarchy)
            {
                parts.Add("info \"" + ui.infoDia.transform.GetChild(0).GetComponent<Text>().text + "\"");
            }
            if (ui.loadingScreenBG.activeInHierarchy)
            {
                parts.Add("loading " + ui.fillImage.fillAmount);
            }
        }
        parts.Add("active: " + string.Join(" ", Runner.Scene.Where(g => g.activeInHierarchy).Select(g => g.name)));
        var canvasesOff = Runner.Scene.SelectMany(g => g.GetComponents<Canvas>()).Where(c => !c.enabled).Select(c => c.gameObject.name).ToList();
        if (canvasesOff.Count > 0)
        {
            parts.Add("canvas off: " + string.Join(" ", canvasesOff));
        }
        parts.Add("timeScale " + Time.timeScale + ", volume " + AudioListener.volume);
        parts.Add("saved Cash " + PlayerPrefs.GetInt("Cash") + ", LockLevels " + PlayerPrefs.GetInt("LockLevels"));
        var player = Object.FindObjectOfType<HaveKey>();
        if (player != null)
        {
            parts.Add("key " + player.key + ", haveWeapon " + Scenes.knife.haveWeapon);
        }
        return string.Join(" | ", parts);
    }
}
