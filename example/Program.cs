/*
 * Drives the game from typed text. Main takes the preferences file from the first argument, or
 * "game.prefs". Start resets the engine's static state, registers the scenes and loads "Splash".
 * Run passes each trimmed input line to Command until the input ends or Engine.HasQuit is set.
 * Commands act as a player would: pressing buttons, sending messages, pressing keys, setting axes
 * and moving objects. Meanwhile wait advances Engine frames and look prints the active object
 * tree.
 */
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The host's part of the game: opens the saved preferences, loads "Splash", then runs the frames and
/// the player's input from typed commands, one a line, until the input ends or the game quits.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        Start(args.Length > 0 ? args[0] : "game.prefs");
        Run(Console.In);
    }

    public static void Start(string prefsFile)
    {
        PlayerPrefs.Open(prefsFile);
        // Engine, Time and Input keep static state, so these resets matter when Start runs more
        // than once in one process.
        Engine.HasQuit = false;
        Time.timeScale = 1;
        Input.axes.Clear();
        Scenes.Register();
        Engine.Load("Splash");
    }

    public static void Run(TextReader input)
    {
        string line;
        while (!Engine.HasQuit && (line = input.ReadLine()) != null) Command(line.Trim());
    }

    static void Command(string line)
    {
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        if (words.Length == 0) return;
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words[0])
        {
            case "wait":
                // The frame count is the seconds divided by the 1/30 s frame time, rounded, so
                // wait 0.5 runs 15 frames. A quit during the wait stops it early.
                for (int frame = 0; frame < Math.Round(Number(1) / Engine.FrameTime) && !Engine.HasQuit; frame++) Engine.Frame();
                break;
            case "click":
                var button = Find(words[1])?.GetComponent<Button>();
                // A found object with no Button does nothing. A Button that isn't interactable is
                // reported instead of pressed.
                if (button != null && button.interactable) button.Click();
                else if (button != null) Engine.Print(words[1] + " can't be pressed");
                break;
            case "send":
                // A purchase's callback is the store's to call, and the store here answers unpaid.
                if (words[2] == "AfterUnlockedlevel") Engine.Print("only the store calls AfterUnlockedlevel");
                else Find(words[1])?.SendMessage(words[2], words.Length > 3 ? words[3] : null);
                break;
            case "key":
                Input.PressKey(Enum.Parse<KeyCode>(words[1]));
                break;
            case "axis":
                // Every word between the command and the last one forms the axis name, so "axis
                // Mouse X 0.5" sets "Mouse X" to 0.5. The value holds until set again.
                Input.axes[string.Join(" ", words.Skip(1).SkipLast(1))] = Number(words.Length - 1);
                break;
            case "move":
                var moved = Find(words[1]);
                if (moved != null) moved.transform.localPosition = new Vector3(Number(2), Number(3), Number(4));
                break;
            case "look":
                foreach (var root in Engine.Roots.ToList()) Look(root, "");
                break;
            default:
                Engine.Print("unknown command: " + line);
                break;
        }
    }

    static GameObject Find(string name)
    {
        // Engine.All lists only active, undestroyed objects, parents first, so a hidden object
        // can't be found and the first of several same-named objects wins.
        var found = Engine.All().FirstOrDefault(g => g.name == name);
        if (found == null) Engine.Print("no " + name + " is shown");
        return found;
    }

    /// <summary>Prints an active object and its children: position, text, fill, alpha, buttons.</summary>
    static void Look(GameObject g, string indent)
    {
        if (!g.activeSelf) return;
        var line = indent + g.name;
        // UI objects, whose transform is a RectTransform, print no position.
        if (!(g.transform is RectTransform)) line += " " + g.transform.localPosition;
        var text = g.GetComponent<Text>();
        if (text?.text != null) line += " \"" + text.text + "\"";
        var image = g.GetComponent<Image>();
        // Fill and alpha print only below 1, so a full, opaque image adds nothing to the line.
        if (image != null && image.fillAmount < 1) line += " fill " + image.fillAmount.ToString("0.00", CultureInfo.InvariantCulture);
        if (image != null && image.color.a < 1) line += " alpha " + image.color.a.ToString("0.00", CultureInfo.InvariantCulture);
        var button = g.GetComponent<Button>();
        if (button != null) line += button.interactable ? " [button]" : " [locked]";
        if (g.GetComponent<Animator>()?.enabled == true) line += " [animating]";
        Engine.Print(line);
        for (int i = 0; i < g.transform.childCount; i++) Look(g.transform.GetChild(i).gameObject, indent + "  ");
    }
}
