// Stand-in for the Unity engine, written for this project: Debug, writing to the console; errors also go to Host.errors.
using System;

namespace UnityEngine
{
    public static class Debug
    {
        public static void Log(object message) => Console.Out.WriteLine(message);

        public static void LogError(object message)
        {
            Host.errors.Add(message + "");
            Console.Out.WriteLine("[Error] " + message);
        }
    }
}
