// Stand-in for the Unity engine, written for this project: the small plain types (settings, attributes, data components).
using System;

namespace UnityEngine
{
    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        public static int targetFrameRate = -1;
        public static NetworkReachability internetReachability => Host.reachability;

        /// <summary>Quits as Unity does (Host.Quit): OnApplicationQuit, PlayerPrefs saved, the host's loop ends.</summary>
        public static void Quit()
        {
            Host.Quit();
        }
    }

    public static class Screen
    {
        public static int sleepTimeout = -2;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class RenderSettings
    {
        public static bool fog;
        public static Color fogColor, ambientLight;
        public static float fogStartDistance, fogEndDistance;

        internal static void Clear()
        {
            fog = false;
            fogColor = ambientLight = default(Color);
            fogStartDistance = fogEndDistance = 0f;
        }
    }

    [AttributeUsage(AttributeTargets.All)]
    public sealed class HideInInspector : Attribute
    {
    }

    public sealed class TextAsset : Object
    {
        public string text { get; internal set; }
    }

    /// <summary>
    /// This Animator has no members and plays nothing, unlike Unity's Animator.
    /// </summary>
    public class Animator : Behaviour
    {
    }

    /// <summary>
    /// This Camera has no members and renders nothing, unlike Unity's Camera.
    /// </summary>
    public class Camera : Behaviour
    {
    }

    public enum RigidbodyConstraints
    {
        FreezeAll = 126
    }

    public class Rigidbody : Component
    {
        public bool useGravity = true;
        public RigidbodyConstraints constraints;
    }

    public class Collider : Component
    {
    }

    public class BoxCollider : Collider
    {
        public Vector3 center;
        public Vector3 size = Vector3.one;
    }
}
