// Stand-in for the Unity engine, written for this project: Time (a simulated clock that Host.Step advances) and Input.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, realD;
        internal static float scale = 1f, delta;
        internal static int frames;

        public static float deltaTime => delta;
        public static float realtimeSinceStartup => (float)realD;
        public static int frameCount => frames;

        public static float timeScale
        {
            get { return scale; }
            set { scale = value; }
        }
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pressed = new HashSet<KeyCode>();

        /// <summary>True during the frame after the host pressed that key (Host.PressKey).</summary>
        public static bool GetKeyDown(KeyCode key) => pressed.Contains(key);
    }

    public enum KeyCode
    {
        Escape = 27
    }
}
