// The start: it plays the engine's part. It builds each scene as the game loads it, loads the first
// scene, then runs frames on the commands it reads, one a line, and prints the screen after each.
using System;
using System.Globalization;
using System.Linq;
using TMPro;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

SceneManager.sceneLoaded += Scenes.Build;
SceneManager.LoadScene("loading");
Engine.Step(1);
Console.Write(Engine.Picture());
for (string line; !Engine.quit && (line = Console.ReadLine()) != null;)
{
    try
    {
        Host.Run(line);
    }
    catch (Exception e)
    {
        Console.WriteLine("error: " + e.Message);
    }
    Console.Write(Engine.Picture());
}

public static class Host
{
    /// <summary>
    /// Runs one command: keys held for some frames ("Right 60", "Left+Up 20", "Space 1"), "wait 120",
    /// "click NAME", "hover NAME" or "set NAME VALUE". A click, hover or set takes one frame.
    /// </summary>
    public static void Run(string command)
    {
        var words = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length < 2) return;
        switch (words[0])
        {
            case "wait":
                Engine.Step(int.Parse(words[1]));
                return;
            case "click":
                Point(words[1], button => button.onClick, "OnMouseDown");
                break;
            case "hover":
                Point(words[1], button => button.onHover, "OnMouseOver");
                break;
            case "set":
                Set(words[1], float.Parse(words[2], CultureInfo.InvariantCulture));
                break;
            default:
                Engine.Step(int.Parse(words[1]), words[0].Split('+').Select(Key).ToArray());
                return;
        }
        Engine.Step(1);
    }

    static KeyCode Key(string name) => name == "Space" ? KeyCode.Space : Enum.Parse<KeyCode>(name + "Arrow");

    /// <summary>A button runs its wired handler; any other object gets the mouse message.</summary>
    static void Point(string name, Func<Button, Action> handler, string message)
    {
        var button = UnityEngine.Object.FindObjectsOfType<Button>().FirstOrDefault(b => b.label == name);
        if (button != null) handler(button)?.Invoke();
        else Find(name).SendMessage(message);
    }

    static void Set(string name, float value)
    {
        var target = Find(name);
        var slider = target.GetComponent<Slider>();
        if (slider != null) slider.value = value;
        else target.GetComponent<TMP_Dropdown>().value = (int)value;
    }

    static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException("no active object " + name);
}
