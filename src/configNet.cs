/*
 * Lazily creates one shared instance; its Start, called by other code since this is no
 * MonoBehaviour, logs NetWriter's server URL.
 */
using net.openmob.unity;

/// <summary>
/// 网络配置: 启动时记下所连的服务器地址
/// </summary>
public class configNet
{
    private static configNet ins;

    public static configNet Singleton()
    {
        if (ins == null)
        {
            ins = new configNet();
        }
        return ins;
    }

    public void Start()
    {
        DebugInfoStr.Singleton().AddDebugInfo("configNet Start: " + NetWriter.Url);
    }
}
