// The start: plays the game's scenes on the engine stand-in from commands typed one a line.
using System;
using System.Globalization;
using System.Linq;
using MadLevelManager;
using UnityEngine;
using UnityEngine.UI;
using Object = UnityEngine.Object;

/// <summary>
/// Turns each typed line into an engine action. level, click and key are followed by a Step, so a
/// scene they start has run its first frame before the next command is read; set changes a field
/// without running a frame.
/// </summary>
public static class Program
{
    /// <summary>
    /// The first argument names the scene to open, or MainMenu when there is none, and a Step runs
    /// before any input so that scene is built. The loop ends at end of input or once Engine.quit
    /// is set. A failing command is printed and the loop goes on; calls made through reflection
    /// wrap the real exception, so its inner message is shown when there is one.
    /// </summary>
    public static void Main(string[] args)
    {
        Scenes.Register();
        Engine.Load(args.Length > 0 ? args[0] : "MainMenu");
        Step();
        string line;
        while (!Engine.quit && (line = Console.ReadLine()) != null)
        {
            try
            {
                Command(line.Trim());
            }
            catch (Exception e)
            {
                Console.WriteLine("error " + (e.InnerException ?? e).Message);
            }
        }
    }

    static void Command(string line)
    {
        // The line splits into the command word and the rest, kept whole: "level Level 6" gives
        // "level" and "Level 6".
        var words = line.Split(' ', 2);
        var rest = words.Length > 1 ? words[1] : "";
        switch (words[0])
        {
            case "level":
                MadLevel.LoadLevelByName(rest);
                Step();
                break;
            case "click":
                Click(rest);
                break;
            case "key":
                // Takes a KeyCode member name such as Escape, matched case-sensitively; a name
                // that is not a member is reported and nothing is pressed.
                if (!Enum.TryParse(rest, out KeyCode key))
                {
                    Console.WriteLine("unknown key " + rest);
                    break;
                }
                Engine.Press(key);
                Step();
                break;
            case "set":
                Set(rest);
                break;
            case "wait":
                // Seconds are parsed with the invariant culture, so "0.5" reads the same under any
                // locale; a malformed number throws and Main prints the error.
                Engine.Run(float.Parse(rest, CultureInfo.InvariantCulture));
                break;
            case "show":
                Show();
                break;
            // A blank line trims to an empty word and is ignored.
            case "":
                break;
            default:
                Console.WriteLine("unknown command " + words[0]);
                break;
        }
    }

    // One frame, and the first frame of a scene that it loads.
    static void Step()
    {
        if (Engine.Frame())
            Engine.Frame();
    }

    // TYPE.MEMBER: the scene's component of that type, or the plug-in's instance.
    static object Find(string name, out string member)
    {
        // The name splits at its last dot: "PopupWindow.Pause" gives type PopupWindow and member
        // Pause. With no dot the type is null, and "unknown type" is printed.
        int dot = name.LastIndexOf('.');
        member = name.Substring(dot + 1);
        // Types are looked up by their full name in the assembly that declares Allads.
        var type = dot < 0 ? null : typeof(Allads).Assembly.GetType(name.Substring(0, dot));
        // A component of that type in the scene wins; failing that, a static instance property on
        // the type supplies the target.
        var target = type == null ? null : Object.FindObjectOfType(type) ?? type.GetProperty("instance")?.GetValue(null);
        if (target == null)
            Console.WriteLine("unknown type " + name);
        return target;
    }

    static void Click(string text)
    {
        // Everything after the target is passed as one string argument, so the method must take no
        // parameters or a single string; any other signature throws inside Invoke, and Main
        // reports it.
        var words = text.Split(' ', 2);
        var target = Find(words[0], out string name);
        if (target == null)
            return;
        var method = target.GetType().GetMethod(name);
        if (method == null)
        {
            Console.WriteLine("unknown method " + words[0]);
            return;
        }
        method.Invoke(target, words.Skip(1).ToArray());
        // Runs a frame so that a click which loads a scene shows that scene's first frame.
        Step();
    }

    static void Set(string text)
    {
        // Expects "TYPE.FIELD VALUE". A missing value throws at words[1], and Main reports it.
        var words = text.Split(' ');
        var target = Find(words[0], out string name);
        if (target == null)
            return;
        var field = target.GetType().GetField(name);
        // Only public int fields can be set; a field that is not found makes the ?. yield null,
        // which fails the same check.
        if (field?.FieldType != typeof(int))
        {
            Console.WriteLine("unknown field " + words[0]);
            return;
        }
        // The new value is first seen in whatever frame the next level, click, key or wait command
        // runs.
        field.SetValue(target, int.Parse(words[1]));
    }

    static void Show()
    {
        // Only objects whose own active flag is set are listed, in the engine's order.
        var active = Engine.objects.Where(o => o.activeSelf).ToList();
        Console.WriteLine("scene " + Engine.scene + ", time scale " + Time.timeScale);
        Console.WriteLine("objects: " + string.Join(", ", active.Select(o => o.name)));
        foreach (var o in active)
        {
            if (o.GetComponent<Canvas>()?.enabled == true)
                Console.WriteLine("canvas " + o.name);
            var text = o.GetComponent<Text>();
            if (text != null && text.text != "")
                Console.WriteLine("text " + o.name + ": " + text.text);
            var skin = o.GetComponent<SkinnedMeshRenderer>();
            // The skinned mesh renderer marks the snake, reported with its material name and
            // position.
            if (skin != null)
                Console.WriteLine("snake " + skin.material?.name + " at " + o.transform.position);
        }
        // Then every debug line the engine holds, as its start and end points.
        foreach (var (start, end) in Engine.lines)
            Console.WriteLine("line " + start + " -> " + end);
    }
}
