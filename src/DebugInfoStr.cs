using System.Collections.Generic;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 调试信息: 记下启动/联网各步骤, 同时打印
/// </summary>
public class DebugInfoStr
{
    private static DebugInfoStr ins;
    public List<string> list_Info = new List<string>();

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
        list_Info.Add(s);
        Debug.Log("[DebugInfo] " + s);
    }
}
