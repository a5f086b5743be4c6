// Stand-in for the Unity player: makes the first scene's object holding Engine, then runs frames.
// Commands on standard input: frames N, click <path>, press <path>, release <path>,
// input <path> <text>, screen, quit (end of input quits too).
using System;
using System.IO;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static int Main(string[] args)
    {
        Application.persistentDataPath = Environment.GetEnvironmentVariable("GAME_DATA_PATH") ?? Path.Combine(Environment.CurrentDirectory, "game-data");
        Start();
        string line;
        while (!Loop.quitRequested && (line = Console.ReadLine()) != null)
        {
            Console.WriteLine(Command(line));
        }
        return 0;
    }

    /// <summary>Loads the first scene: one object holding Engine, then the first frame.</summary>
    public static GameObject Start()
    {
        // Unity loads the script assembly and every plug-in before the scene, so views find their classes.
        foreach (AssemblyName reference in typeof(Engine).Assembly.GetReferencedAssemblies())
        {
            Assembly.Load(reference);
        }
        GameObject engine = new GameObject("Engine");
        engine.AddComponent<Engine>();
        Loop.Frame();
        return engine;
    }

    /// <summary>Runs one command and gives what it prints.</summary>
    public static string Command(string line)
    {
        string[] words = line.Trim().Split(new[] { ' ' }, 3, StringSplitOptions.RemoveEmptyEntries);
        switch (words.Length == 0 ? "" : words[0])
        {
            case "frames":
                int count = words.Length > 1 ? int.Parse(words[1]) : 1;
                // Frames keep to real time, as a device's do, so the server's replies come in between.
                for (int i = 0; i < count && !Loop.quitRequested; i++)
                {
                    Loop.Frame();
                    System.Threading.Thread.Sleep((int)(Time.step * 1000));
                }
                return "frame " + Time.frameCount;
            case "click":
                GameObject target = _Find(words);
                return target == null ? "no such object" : UICamera.Tap(target) ? "clicked" : "no touch reaches it";
            case "press":
            case "release":
                GameObject pressed = _Find(words);
                return pressed == null ? "no such object" : UICamera.Press(pressed, words[0] == "press") ? words[0].TrimEnd('e') + "ed" : "no touch reaches it";
            case "input":
                UIInput input = _Find(words)?.GetComponent<UIInput>();
                if (input == null)
                {
                    return "no such input";
                }
                input.value = words.Length > 2 ? words[2] : "";
                return "typed";
            case "screen":
                return ScreenPrinter.Print();
            case "quit":
                Application.Quit();
                return "bye";
            default:
                return "commands: frames N, click <path>, press <path>, release <path>, input <path> <text>, screen, quit";
        }
    }

    /// <summary>The active object at the path the command names, such as GUI_SCENE_Game/GUI_Alert/btnOK.</summary>
    private static GameObject _Find(string[] words)
    {
        return words.Length > 1 ? GameObject.Find(words[1]) : null;
    }
}
