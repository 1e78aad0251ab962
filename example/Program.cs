using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The start: boots the game as the engine does, then turns typed commands into the clicks, stick
/// and focus changes a player makes.
/// </summary>
public static class Host
{
    public const float FrameLength = 1 / 30f;

    public static void Main()
    {
        Boot();
        string line;
        while ((line = Console.ReadLine()) != null && Execute(line)) { }
        Quit();
    }

    /// <summary>
    /// Registers the scenes, loads the boot scene and runs frames until the game scene has started.
    /// </summary>
    public static void Boot()
    {
        Scenes.Register();
        Application.quitting = false;
        Loop.Load(0);
        Loop.Frame(FrameLength);
        Loop.Frame(FrameLength);
    }

    /// <summary>
    /// Runs one command; false once the game is to end.
    /// </summary>
    public static bool Execute(string line)
    {
        string[] words = line.Trim().Split(' ', 2, StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return true;
        string argument = words.Length > 1 ? words[1].Trim() : null;
        switch (words[0])
        {
            case "quit":
                return false;
            case "axis":
                string[] axis = argument.Split(' ');
                Input.SetAxis(axis[0], float.Parse(axis[1], CultureInfo.InvariantCulture));
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(argument));
                Loop.Frame(FrameLength);
                break;
            case "wait":
                Loop.Run(float.Parse(argument, CultureInfo.InvariantCulture), FrameLength);
                break;
            case "pause":
                Loop.Send("OnApplicationPause", true);
                break;
            case "show":
                foreach (string shown in Show()) Console.WriteLine(shown);
                break;
            default:
                Click(words[0], argument);
                break;
        }
        return !Application.quitting;
    }

    /// <summary>
    /// Sends OnApplicationQuit to every script, as the engine does when the game closes.
    /// </summary>
    public static void Quit()
    {
        Loop.Send("OnApplicationQuit");
    }

    /// <summary>
    /// A button click: the public method of the scene's script of that type, with an int or a
    /// string argument.
    /// </summary>
    public static void Click(string target, string argument)
    {
        string[] parts = target.Split('.');
        Component script = Loop.sceneObjects.SelectMany(o => o.GetComponents<MonoBehaviour>()).FirstOrDefault(c => c.GetType().Name == parts[0]);
        MethodInfo method = script?.GetType().GetMethod(parts[parts.Length - 1], BindingFlags.Instance | BindingFlags.Public);
        if (method == null) return;
        object[] args = method.GetParameters()
            .Select(p => p.ParameterType == typeof(int) ? (object)int.Parse(argument) : argument)
            .ToArray();
        method.Invoke(script, args);
    }

    /// <summary>
    /// Each active label with text as "name: text", and each animator whose open is set as
    /// "name: open".
    /// </summary>
    public static List<string> Show()
    {
        var shown = new List<string>();
        foreach (GameObject o in Loop.sceneObjects.Where(o => o.activeInHierarchy))
        {
            Text text = o.GetComponent<Text>();
            if (text != null && text.text != "") shown.Add(o.name + ": " + text.text);
            Animator animator = o.GetComponent<Animator>();
            if (animator != null && animator.GetBool("open")) shown.Add(o.name + ": open");
        }
        return shown;
    }
}
