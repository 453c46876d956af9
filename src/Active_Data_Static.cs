/*
 * Keeps the IDs of the activities the server switched on, read by Load_Server_Actives_Data from
 * one comma-separated PlayerPrefs string, so IsHaveActivity_Data and Give_Once_108 answer false
 * until it has run. Loading also passes activity 107's start-time part to GodBLL. The trial-form
 * lookup and the 108 counter read and write their own PlayerPrefs keys, and the counter grows only
 * while 108 is in the list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 运营活动数据: 服务器下发的活动 (存于 PlayerPrefs), 活动赠送的试用冲客, 108活动计次
/// </summary>
public class Active_Data_Static
{
    public static Active_Data_Static ins;

    //当前开启的活动
    private List<int> lstActivity = new List<int>();

    /// <summary>读取服务器下发的活动 "ID*开始时间,..." (如 "107*20261201,108"); 107活动的时间交给 GodBLL (五折卡的键)</summary>
    public void Load_Server_Actives_Data()
    {
        // Cleared first, so loading again replaces the list instead of adding duplicates.
        lstActivity.Clear();
        string str = PlayerPrefs.GetString(Enum_PlayerPrefsKey.KeyServerActives.ToString());
        foreach (string item in str.Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
        {
            string[] sp = item.Split('*');
            // The part before '*' must be an integer; int.Parse throws otherwise, leaving the list
            // only partly filled.
            lstActivity.Add(int.Parse(sp[0]));
            // Only an entry for 107 that has a time part, such as "107*20261201", sets GodBLL's
            // time; a bare "107" leaves it as it was.
            if (sp[0] == ((int)ActivityData.EActivityID.E_ACTIVITY_ID_107).ToString() && sp.Length > 1)
            {
                GodBLL.ins.str_107_time_activity = sp[1];
            }
        }
    }

    public bool IsHaveActivity_Data(ActivityData.EActivityID id)
    {
        return lstActivity.Contains((int)id);
    }

    /// <summary>
    /// 活动赠送的试用冲客: 领到过且未到期 (键_Time) 则 haveGetLevel 与 needLevel 都是赠送的等级, 否则不变
    /// </summary>
    public void GetActive_JiangLi_FormType(PublicData.RoleInfo.NSNS_FormType f, ref int needLevel, ref int haveGetLevel)
    {
        string key = Enum_PlayerPrefsKey.KeyActive_JiangLi_.ToString() + f;
        // The expiry is stored as text under the key plus "_Time" and is compared with the local
        // clock.
        if (PlayerPrefs.HasKey(key) && DateTime.Parse(PlayerPrefs.GetString(key + "_Time")) > DateTime.Now)
        {
            haveGetLevel = PlayerPrefs.GetInt(key);
            needLevel = haveGetLevel;
        }
    }

    /// <summary>108活动期间 记录一次购买礼包或领取礼盒</summary>
    public void Give_Once_108(DaoJu_Node_33 node)
    {
        if (!IsHaveActivity_Data(ActivityData.EActivityID.E_ACTIVITY_ID_108))
        {
            return;
        }
        string key = Enum_PlayerPrefsKey.KeyActive_108_Times.ToString();
        // GetInt returns 0 for a missing key, so the first purchase stores 1.
        int times = PlayerPrefs.GetInt(key) + 1;
        PlayerPrefs.SetInt(key, times);
        PlayerPrefs.Save();
        Debug.Log("108活动 礼包 " + node.textName + " 次数: " + times);
    }
}
