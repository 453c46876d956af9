/*
 * Shows the gold and diamond counts from GodBLL.publicData in two labels and shows or hides all
 * the "+" buttons together. The counts are read again on each Draw call; ConstTools.RefreshMoney
 * calls both.
 */
using UnityEngine;

/// <summary>
/// 右上角: 金币 和 钻石(勾玉) 的数量, 及它们的"+"按钮
/// </summary>
public class AnchorRT2 : MonoBehaviour
{
    public enum Enum_RT_TYPE
    {
        None,
        JinBi_GouYu,
    }

    public Enum_RT_TYPE stateScript = Enum_RT_TYPE.None;
    public UILabel labelJinBi;
    public UILabel labelGouYu;
    public GameObject[] objAdd;

    public void DrawJinBi()
    {
        labelJinBi.text = GodBLL.publicData.attrJinBi.ToString();
    }

    public void DrawGouYu()
    {
        labelGouYu.text = GodBLL.publicData.attrGouYu.ToString();
    }

    /// <summary>
    /// 显示/隐藏 "+" 按钮
    /// </summary>
    public void SetAdd_Show(bool b)
    {
        // Every object in objAdd gets the same visibility.
        foreach (GameObject obj in objAdd)
        {
            obj.SetActive(b);
        }
    }
}
