// The host's part: loads the first scene (the God prefab), runs the engine loop and plays commands, one a line, from
// standard input or from the file named as the first argument (see the README for the commands).
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Object = UnityEngine.Object;

static class Program
{
    /// <summary>
    /// One thirtieth of a second: the step length passed to every Host.Run and Host.Step call, so
    /// each command that steps advances one 30-per-second frame.
    /// </summary>
    const float Frame = 1f / 30f;

    static int Main(string[] args)
    {
        TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
        Host.Reset();
        // Instantiate names the copy with a "(Clone)" suffix, so it is renamed to "God" so that
        // lookups by name can find it.
        GameObject god = Object.Instantiate(Resources.Load("God")) as GameObject;
        god.name = "God";
        Host.Run(1f, Frame);
        string line;
        // The quit flag is checked before each read, so commands still waiting in the input are
        // ignored once a quit has been requested.
        while (!Host.quitRequested && (line = input.ReadLine()) != null)
        {
            // A null separator splits on any whitespace, and RemoveEmptyEntries drops the empty
            // pieces, so a blank or all-space line gives zero words.
            string[] words = line.Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
            // Blank lines and lines whose first word starts with # are skipped as comments.
            if (words.Length == 0 || words[0].StartsWith("#"))
            {
                continue;
            }
            try
            {
                Run(words);
            }
            catch (Exception e)
            {
                // A failing command is reported and the loop goes on. Exceptions thrown inside a
                // method run by reflection arrive wrapped in TargetInvocationException, so the
                // inner message is printed instead.
                Console.WriteLine("error: " + (e is TargetInvocationException && e.InnerException != null ? e.InnerException : e).Message);
            }
        }
        // Reached only when the input ran out, not when the game itself asked to quit.
        if (!Host.quitRequested)
        {
            // 输入结束: 玩家关闭游戏
            Application.Quit();
        }
        return 0;
    }

    /// <summary>
    /// Too few words for a command makes w[1] or w[2] throw IndexOutOfRangeException, which Main
    /// prints as an error.
    /// </summary>
    static void Run(string[] w)
    {
        switch (w[0])
        {
            case "wait":
                // "wait 0.5" runs half a second. The invariant culture makes the dot the decimal
                // separator whatever the machine's locale.
                Host.Run(float.Parse(w[1], CultureInfo.InvariantCulture), Frame);
                break;
            case "key":
                // Enum.Parse is case-sensitive here, so the word must match a KeyCode member
                // exactly, as in "key Space"; one frame is stepped after the press.
                Host.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), w[1]));
                Host.Step(Frame);
                break;
            case "send":
                GameObject target = Host.Find(w[1]);
                if (target == null)
                {
                    Console.WriteLine("no object " + w[1]);
                    return;
                }
                // With only an object and a method name, the message is sent without an argument.
                if (w.Length < 4)
                {
                    target.SendMessage(w[2]);
                }
                else
                {
                    int n;
                    // The remaining words are joined with single spaces. "send God Foo 12" sends
                    // the int 12, while "send God Foo 1 2" sends the string "1 2".
                    string arg = string.Join(" ", w.Skip(3));
                    target.SendMessage(w[2], int.TryParse(arg, out n) ? (object)n : arg);
                }
                Host.Step(Frame);
                break;
            case "call":
                // The last dot splits type from method: "GodBLL.Foo" gives type "GodBLL" and
                // method "Foo". A word without a dot makes Substring(0, -1) throw, which is
                // printed as an error.
                Call(w[1].Substring(0, w[1].LastIndexOf('.')), w[1].Substring(w[1].LastIndexOf('.') + 1), w.Skip(2).ToArray());
                break;
            case "open":
                ChangeView.ShowView(w[1], Enum_PrefabType.UI_V2, GodBLL.ins.objUi.transform);
                break;
            case "dump":
                foreach (GameObject root in Host.Roots)
                {
                    Dump(root.transform, 0);
                }
                break;
            default:
                Console.WriteLine("unknown command: " + w[0]);
                break;
        }
    }

    // A public static method of a game class (global namespace or dradevan.*, not the SDK stand-in), the first whose
    // parameters all convert from the given words.
    static void Call(string typeName, string methodName, string[] args)
    {
        // Takes the first type in GodBLL's assembly whose full or simple name matches, in the
        // global namespace or one starting with "dradevan", and excludes AndroidManager.
        Type type = typeof(GodBLL).Assembly.GetTypes().FirstOrDefault(t => (t.FullName == typeName || t.Name == typeName)
            && (t.Namespace == null || t.Namespace.StartsWith("dradevan")) && t != typeof(AndroidManager));
        // An unknown type gives an empty loop and ends at the not-found message.
        foreach (MethodInfo m in type == null ? new MethodInfo[0] : type.GetMethods(BindingFlags.Public | BindingFlags.Static))
        {
            ParameterInfo[] ps = m.GetParameters();
            // An overload is tried only if the word count lies between its required and total
            // parameter counts. Foo(int a, int b = 0) accepts one or two words.
            if (m.Name != methodName || ps.Count(p => !p.IsOptional) > args.Length || ps.Length < args.Length)
            {
                continue;
            }
            object[] values = new object[ps.Length];
            try
            {
                for (int i = 0; i < ps.Length; i++)
                {
                    // Parameters with no word get Type.Missing, which Invoke replaces with the
                    // parameter's default value.
                    values[i] = i < args.Length ? Convert(args[i], ps[i].ParameterType) : Type.Missing;
                }
            }
            catch (Exception e) when (e is ArgumentException || e is FormatException || e is InvalidCastException || e is OverflowException)
            {
                // A word that does not convert moves on to the next overload. Exceptions thrown by
                // Invoke itself are not caught here and reach Main.
                continue;
            }
            object result = m.Invoke(null, values);
            // Only non-void results are printed; a null result prints an empty line.
            if (m.ReturnType != typeof(void))
            {
                Console.WriteLine(result);
            }
            return;
        }
        Console.WriteLine("no public static method of a game class " + typeName + "." + methodName + " taking " + string.Join(" ", args));
    }

    static object Convert(string text, Type type)
    {
        if (type.IsEnum)
        {
            // Enum.Parse takes a member name or a numeric string.
            return Enum.Parse(type, text);
        }
        // Invariant culture makes "1.5" parse the same on every machine, and a string parameter
        // gets the text unchanged.
        return System.Convert.ChangeType(text, type, CultureInfo.InvariantCulture);
    }

    // The active objects as a tree, with each label's text and each sprite's name.
    static void Dump(Transform t, int depth)
    {
        // The whole subtree of an object whose own active flag is off is left out, even if its
        // children are active.
        if (!t.gameObject.activeSelf)
        {
            return;
        }
        // Two spaces of indent per level of depth.
        string line = new string(' ', depth * 2) + t.name;
        UILabel label = t.GetComponent<UILabel>();
        if (label != null)
        {
            // Newlines are escaped so each object stays on one output line.
            line += "  \"" + label.text.Replace("\n", "\\n") + "\"";
        }
        UISprite sprite = t.GetComponent<UISprite>();
        if (sprite != null)
        {
            line += "  <" + sprite.spriteName + ">";
        }
        Console.WriteLine(line);
        for (int i = 0; i < t.childCount; i++)
        {
            Dump(t.GetChild(i), depth + 1);
        }
    }
}
