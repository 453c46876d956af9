using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Runtime.CompilerServices;
using UnityEngine;

/// <summary>
/// Starts the game as the example does: a fresh process (the game's static state back to its initial values),
/// PlayerPrefs in a file of the test's own, the God prefab instantiated and frames run.
/// </summary>
public static class GameBoot
{
    public static string Start(string prefsFile = null, Action beforeStart = null)
    {
        prefsFile = prefsFile ?? Path.GetTempFileName();
        Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", prefsFile);
        Host.Reset();
        ResetStatics();
        if (beforeStart != null)
        {
            beforeStart();
        }
        UnityEngine.Object.Instantiate(Resources.Load("God")).name = "God";
        Host.Run(1f);
        return prefsFile;
    }

    static Dictionary<FieldInfo, object> initial;

    /// <summary>A new process: every static field of the game assembly back to the value it had after its type's initializer.</summary>
    static void ResetStatics()
    {
        if (initial == null)
        {
            initial = new Dictionary<FieldInfo, object>();
            foreach (Type t in typeof(GodBLL).Assembly.GetTypes())
            {
                if (t.ContainsGenericParameters || t.Namespace == "UnityEngine")
                {
                    continue;
                }
                RuntimeHelpers.RunClassConstructor(t.TypeHandle);
                foreach (FieldInfo f in t.GetFields(BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if (!f.IsLiteral && !f.IsInitOnly)
                    {
                        initial[f] = Fresh(f.GetValue(null));
                    }
                }
            }
        }
        foreach (KeyValuePair<FieldInfo, object> p in initial)
        {
            p.Key.SetValue(null, Fresh(p.Value));
        }
    }

    /// <summary>A copy of an initial value that the game may change without touching the snapshot.</summary>
    static object Fresh(object v)
    {
        if (v == null || v is string || v is Delegate || v.GetType().IsValueType)
        {
            return v;
        }
        if (v is Array)
        {
            return ((Array)v).Clone();
        }
        if (v is IDictionary || v is IList)
        {
            object n = Activator.CreateInstance(v.GetType());
            if (v is IDictionary)
            {
                foreach (DictionaryEntry e in (IDictionary)v)
                {
                    ((IDictionary)n).Add(e.Key, e.Value);
                }
            }
            else
            {
                foreach (object e in (IList)v)
                {
                    ((IList)n).Add(e);
                }
            }
            return n;
        }
        if (v.GetType().Assembly == typeof(GodBLL).Assembly && !(v is UnityEngine.Object))
        {
            return typeof(object).GetMethod("MemberwiseClone", BindingFlags.Instance | BindingFlags.NonPublic).Invoke(v, null);
        }
        return v;
    }

    /// <summary>What the game prints while it runs a, and then seconds of frames.</summary>
    public static string Log(Action a, float seconds = 0f)
    {
        TextWriter console = Console.Out, log = new StringWriter();
        Console.SetOut(log);
        a();
        if (seconds > 0f)
        {
            Host.Run(seconds);
        }
        Console.SetOut(console);
        return log.ToString();
    }

    public static string Text(string path)
    {
        return Host.Find(path).GetComponent<UILabel>().text;
    }
}
