using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 换界面: 加载界面预制体 挂到 parent (默认 UI 根 objUi) 下
/// </summary>
public class ChangeView
{
    /// <summary>
    /// objClose: 换走的旧界面 (关掉); objHide: 留在下面的界面 (隐藏)
    /// </summary>
    public static Transform ShowView(string name, Enum_PrefabType type, Transform parent = null, GameObject objClose = null, GameObject objHide = null)
    {
        if (parent == null)
        {
            parent = GodBLL.ins.objUi.transform;
        }
        if (objClose != null)
        {
            Object.Destroy(objClose);
        }
        if (objHide != null)
        {
            objHide.SetActive(false);
        }
        return ConstTools.LoadNewPrefab(name, type, parent);
    }
}
