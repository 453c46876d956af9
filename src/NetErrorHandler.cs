/*
 * Turns network errors into a notice for the player through one shared instance. actionNetError
 * hooks OnNetError onto Net.Instance.NetErrorCallback. Each error is then logged with its type,
 * action id and message, and an OK-only message box is shown.
 */
using net.openmob.unity;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 网络错误处理: 出错时提示玩家
/// </summary>
public class NetErrorHandler
{
    private static NetErrorHandler ins;

    public static NetErrorHandler getSingleton()
    {
        if (ins == null)
        {
            ins = new NetErrorHandler();
        }
        return ins;
    }

    /// <summary>注册网络错误的处理 (只注册一次)</summary>
    public void actionNetError()
    {
        // Removing the handler first means repeated calls leave a single subscription, so one
        // error never opens several boxes.
        Net.Instance.NetErrorCallback -= OnNetError;
        Net.Instance.NetErrorCallback += OnNetError;
    }

    void OnNetError(Net.eNetError nType, int actionId, string strMsg)
    {
        Debug.Log("网络错误 " + nType + " action:" + actionId + " " + strMsg);
        MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "网络连接失败，请稍后再试", null, null, true);
    }
}
