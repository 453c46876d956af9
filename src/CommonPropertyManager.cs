/*
 * Each property's level is kept in PlayerPrefs under a prefixed key, and GetCommonProperty turns
 * that level into a value using the property's row from GodBLL.publicData.List_Common_Data.
 */
using UnityEngine;

/// <summary>
/// 通用属性: 等级存 PlayerPrefs, 数值取自 Common_properties 表
/// (第5列 0级数值, 第6列 每升一级增加的数值)
/// </summary>
public class CommonPropertyManager
{
    public static int Get_Level_ShuXing(int id)
    {
        // A level that was never saved reads as 0.
        return PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeyCommonProperty_.ToString() + id);
    }

    public static void Save_Level_ShuXing(int id, int level)
    {
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyCommonProperty_.ToString() + id, level);
        PlayerPrefs.Save();
    }

    /// <summary>属性在当前等级的数值</summary>
    public static float GetCommonProperty(Enum_CommonProperty p)
    {
        Read_Data_Node node;
        if (!GodBLL.publicData.List_Common_Data.TryGetValue((int)p, out node))
        {
            // A property with no table row is worth 0.
            return 0f;
        }
        string[] data = node.strStageStarData;
        // The value is base plus step times level. With column 5 "1.5", column 6 "0.5" and level
        // 2, it is 1.5 + 0.5 × 2 = 2.5, computed in decimal before the float cast.
        return (float)(decimal.Parse(data[5]) + decimal.Parse(data[6]) * Get_Level_ShuXing((int)p));
    }
}
