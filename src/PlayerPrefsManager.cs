/*
 * Stores two one-time gift flags in PlayerPrefs as the int 1: whether the tutorial gift was
 * claimed and whether the beginner offer was bought. A missing key reads as 0, so both report
 * false until their setter runs, and each setter saves to disk at once.
 */
using UnityEngine;

/// <summary>
/// 礼包相关的存档: 教学礼包是否已领取, 新手特惠是否已购买
/// </summary>
public class PlayerPrefsManager
{
    private const string KeyEarnTeachLiBao = "LiBao_Earn_TeachLiBao";
    private const string KeyBuyXinShouTeHui = "LiBao_Buy_XinShouTeHui";

    public static bool LiBao_IsEarn_TeachLiBao()
    {
        return PlayerPrefs.GetInt(KeyEarnTeachLiBao) == 1;
    }

    public static void LiBao_Earn_TeachLiBao()
    {
        PlayerPrefs.SetInt(KeyEarnTeachLiBao, 1);
        PlayerPrefs.Save();
    }

    public static bool LiBao_IsBuy_XinShouTeHui()
    {
        return PlayerPrefs.GetInt(KeyBuyXinShouTeHui) == 1;
    }

    public static void LiBao_Buy_XinShouTeHui()
    {
        PlayerPrefs.SetInt(KeyBuyXinShouTeHui, 1);
        PlayerPrefs.Save();
    }
}
