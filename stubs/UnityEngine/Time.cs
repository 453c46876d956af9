// Stand-in for the Unity engine, written for this project: Time (a simulated clock that Host.Step advances) and Input.
using System.Collections.Generic;

namespace UnityEngine
{
    public static class Time
    {
        internal static double timeD, realD;
        internal static float scale = 1f, delta, unscaledDelta;
        internal static int frames;

        public static float time => (float)timeD;
        public static float deltaTime => delta;
        public static float unscaledDeltaTime => unscaledDelta;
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
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        Alpha0 = 48, Alpha1, Alpha2, Alpha3, Alpha4, Alpha5, Alpha6, Alpha7, Alpha8, Alpha9,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z
    }
}
