/*
 * Passes log and error messages unchanged to UnityEngine.Debug, so other files can alias Debug to
 * this class and keep one output path.
 */
namespace dradevan.Tools
{
    /// <summary>
    /// 日志 统一出口 (写到 UnityEngine.Debug)
    /// </summary>
    public class Debug
    {
        public static void Log(string message)
        {
            UnityEngine.Debug.Log(message);
        }

        public static void LogError(string message)
        {
            UnityEngine.Debug.LogError(message);
        }
    }
}
