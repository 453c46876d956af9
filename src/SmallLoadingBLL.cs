/*
 * Shows one loading indicator under the top UI layer. The static transLoading reference makes
 * repeated Show calls create nothing new. Hide destroys the indicator and clears the reference, so
 * the next Show builds it again.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 等待网络时的小加载圈 (最上层 obiUI_3)
/// </summary>
public class SmallLoadingBLL
{
    private static Transform transLoading = null;

    public static void Show()
    {
        if (transLoading == null)
        {
            transLoading = ConstTools.LoadNewPrefab("SmallLoading", Enum_PrefabType.UI, GodBLL.ins.obiUI_3.transform);
        }
    }

    public static void Hide()
    {
        if (transLoading != null)
        {
            Object.Destroy(transLoading.gameObject);
            transLoading = null;
        }
    }
}
