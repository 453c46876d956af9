/*
 * A lazily created single instance writes each startup or network step to the log with a
 * "[DebugInfo] " prefix.
 */
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 调试信息: 打印启动/联网各步骤
/// </summary>
public class DebugInfoStr
{
    private static DebugInfoStr ins;

    public static DebugInfoStr Singleton()
    {
        if (ins == null)
        {
            ins = new DebugInfoStr();
        }
        return ins;
    }

    public void AddDebugInfo(string s)
    {
        Debug.Log("[DebugInfo] " + s);
    }
}
