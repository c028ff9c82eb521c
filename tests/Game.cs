using System.IO;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the example's game on a fresh save and plays typed commands, as a player would.</summary>
static class Game
{
    public const string Menu = "wait 1\n";

    /// <summary>From the splash to the level's objective and past it; fight levels' cut-scenes take up to 12 s.</summary>
    public static string Level(int number, float cutScene = 12) => Menu + $"click Play\nclick Level{number}\nwait {cutScene}\nclick StartLevel\n";

    /// <summary>The minigun kills Enemy1, then Enemy2, from where each is in its line.</summary>
    public const string KillBoth = "move Player 0 0 30\nwait 5\nmove Player 20 0 30\nwait 6\n";

    public static string File;

    public static string Start(string prefs = "")
    {
        File = Path.GetTempFileName();
        System.IO.File.WriteAllText(File, prefs);
        Engine.Out = new StringWriter();
        Program.Start(File);
        return Engine.Out.ToString();
    }

    public static string Run(string commands)
    {
        Engine.Out = new StringWriter();
        Program.Run(new StringReader(commands));
        return Engine.Out.ToString();
    }

    public static GameObject Find(string name) => Engine.All().FirstOrDefault(g => g.name == name);
    public static T Get<T>(string name) => Find(name).GetComponent<T>();
}
