using UnityEngine;

/// <summary>
/// 道具图标格子: 底图 图标 数量 名称 (预制体 V2_Icon_Node)
/// </summary>
public class V2_Icon_Node_CS : MonoBehaviour
{
    public UISprite sprite_bg;
    public UISprite sprite_icon;
    public UILabel label_num;
    public UILabel label_name;

    /// <summary>
    /// 显示道具 node 和数量 num
    /// </summary>
    public void InitData_Icon_Node(DaoJu_Node_33 node, int num)
    {
        sprite_bg.spriteName = node.iconName_bg;
        sprite_icon.spriteName = node.iconName;
        label_num.text = "x" + num;
        label_name.text = node.textName;
    }

    /// <summary>
    /// 显示/隐藏 名称
    /// </summary>
    public void Set_Label_Name_Visble(bool b)
    {
        label_name.gameObject.SetActive(b);
    }

    /// <summary>
    /// 试用冲客: 冲客 formType 的头像, 道具 node 的名称 和数量 num
    /// </summary>
    public void InitData_ChongKe_Node(int formType, DaoJu_Node_33 node, int num)
    {
        InitData_Icon_Node(node, num);
        sprite_icon.spriteName = PublicData.arrRoleAttr[formType, (int)PublicData.Enum_RoleAttrIndex.RoleInfo_icon];
    }

    /// <summary>
    /// 称号/延长 (999): 道具 node 和等级 level
    /// </summary>
    public void InitData_ChongKe_Node(int level, DaoJu_Node_33 node)
    {
        InitData_Icon_Node(node, level);
        label_num.text = "LV" + level;
    }
}
