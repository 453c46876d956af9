/*
 * Publishes the awoken instance in ins so other code can reach its red-dot object.
 */
using UnityEngine;

/// <summary>
/// 选关界面
/// </summary>
public class V2_UIRoot_SelectStage_View_CS : MonoBehaviour
{
    public static V2_UIRoot_SelectStage_View_CS ins = null;

    public GameObject objShuxingHongdian;   // 属性按钮上的红点

    void Awake()
    {
        ins = this;
    }
}
