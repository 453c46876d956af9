/*
 * Floating text over the top UI layer that removes itself after fLife seconds. Both Show methods
 * go through Create, which loads the PopupLabel UI prefab under GodBLL.ins.obiUI_3, places it at
 * pos and returns its PopupLabelBLL. The prefab must therefore carry this component with label and
 * spriteIcon assigned. ShowLabel hides the icon, while ShowEarnItem keeps it and sets its sprite.
 */
using UnityEngine;
using dradevan.Tools;

/// <summary>
/// 飘字: 显示一会儿后自己消失
/// </summary>
public class PopupLabelBLL : MonoBehaviour
{
    public UILabel label;
    public UISprite spriteIcon;
    public float fLife = 1.5f;

    public static void ShowLabel(Vector3 pos, string text, Color color)
    {
        PopupLabelBLL popup = Create(pos);
        popup.label.text = text;
        popup.label.color = color;
        popup.spriteIcon.gameObject.SetActive(false);
    }

    /// <summary>
    /// 获得道具: 图标 + "名字 x数量"
    /// </summary>
    public static void ShowEarnItem(Vector3 pos, string name, string num, string icon)
    {
        PopupLabelBLL popup = Create(pos);
        popup.label.text = name + " x" + num;
        popup.spriteIcon.spriteName = icon;
    }

    static PopupLabelBLL Create(Vector3 pos)
    {
        Transform trans = ConstTools.LoadNewPrefab("PopupLabel", Enum_PrefabType.UI, GodBLL.ins.obiUI_3.transform);
        trans.localPosition = pos;
        return trans.GetComponent<PopupLabelBLL>();
    }

    void Update()
    {
        fLife -= Time.deltaTime;
        if (fLife <= 0)
        {
            Destroy(gameObject);
        }
    }
}
