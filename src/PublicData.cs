/*
 * Holds the player's coins, diamonds and item counts, the rows loaded from data tables, and the
 * per-character attribute table. Balances are cached in fields and read once in the constructor;
 * each change is written straight back to PlayerPrefs, and ConstTools.RefreshMoney then updates
 * the display. Read_Data_33.ReadData_BTB fills the table dictionaries and lists, which are looked
 * up by ID_5 for names, icons, types and gift contents. A gain shows a floating label when
 * is_popupLabel was set beforehand, and the next change clears that flag. Diamond purchases choose
 * a pay point here and forward to PayALL.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using dradevan.Item;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 玩家的公共数据: 金币 钻石 道具数量 (存于 PlayerPrefs), 读表得到的数据, 角色属性表
/// </summary>
public class PublicData
{
    /// <summary>
    /// 角色 (冲客): 等级存于 PlayerPrefs
    /// </summary>
    public class RoleInfo : RoleData
    {
        /// <summary>
        /// Current level, read in Init with 1 as the default for a new key; callers change it and
        /// then call Save to persist it.
        /// </summary>
        public int level;
        /// <summary>
        /// Taken from the LevelMax column of the row chosen in Init; for example, row 1 (Xihanan)
        /// gives 5.
        /// </summary>
        public int levelMax;
        /// <summary>
        /// PlayerPrefs key fixed at construction; Save writes level back to it.
        /// </summary>
        private string key;

        public RoleInfo(RoleType t)
        {
            // The RoleType value doubles as the arrRoleAttr row, so RoleType 1 reads row 1's
            // LevelMax. Its level is still stored under "RoleLevel_" plus its own name, apart from
            // the form's "FormLevel_" key.
            Init("RoleLevel_" + t, (int)t);
        }

        public RoleInfo(NSNS_FormType t)
        {
            Init("FormLevel_" + t, (int)t);
        }

        private void Init(string key, int index)
        {
            this.key = key;
            // int.Parse throws if the cell is not an integer, and index must lie within the six
            // rows of arrRoleAttr.
            levelMax = int.Parse(arrRoleAttr[index, (int)Enum_RoleAttrIndex.LevelMax]);
            level = PlayerPrefs.GetInt(key, 1);
        }

        public void Save()
        {
            PlayerPrefs.SetInt(key, level);
            // Flushes at once, so the new level is on disk right after the change.
            PlayerPrefs.Save();
        }
    }

    /// <summary>arrRoleAttr 的列</summary>
    public enum Enum_RoleAttrIndex
    {
        RoleInfo_name = 0,
        RoleInfo_icon = 1,
        Skill_ID_1 = 2,     // 技能ID, 空表示无
        Skill_ID_2 = 3,
        Price_Buy = 4,      // 价格 (金币 钻石 或 碎片, 见 PayType)
        ChongKeType = 5,    // Enum_ChongKeType: 人民币购买用的计费点
        PayType = 6,        // Enum_GoldOrDiamond
        SpeedLimit = 7,     // 评价 (图片名)
        LevelMax = 8,
    }

    /// <summary>冲客的获得方式</summary>
    public enum Enum_GoldOrDiamond
    {
        /// <summary>
        /// Member names must match the PayType column text exactly, because GetBuyRolePayType
        /// converts that text with Enum.Parse.
        /// </summary>
        LoginGet,
        StarUnlock,
        Gold,
        Diamond,
        RolePiece,
    }

    /// <summary>角色属性: 行 = NSNS_FormType, 列 = Enum_RoleAttrIndex</summary>
    public static string[,] arrRoleAttr = new string[,]
    {
        { "女冲客",   "head_Nvchongke", "101", "",    "0",     "1", "LoginGet",   "2", "5" },
        { "嘻哈男",   "head_Xihanan",   "102", "103", "20000", "1", "Gold",       "3", "5" },
        { "女主播",   "head_Newgirl",   "104", "",    "300",   "2", "Diamond",    "3", "8" },
        { "冠军小子", "head_Lgn",       "105", "106", "30",    "2", "RolePiece",  "4", "10" },
        { "天使",     "head_Tianshi",   "107", "",    "0",     "1", "StarUnlock", "4", "8" },
        { "学长",     "head_Xuezhang",  "108", "101", "50000", "1", "Gold",       "5", "10" },
    };

    /// <summary>
    /// Item counts are stored under KeyItemNum plus the ID_5; for example, item 1234 is stored
    /// under "KeyItemNum_1234".
    /// </summary>
    private const string KeyJinBi = "KeyJinBi";
    private const string KeyGouYu = "KeyGouYu";
    private const string KeyItemNum = "KeyItemNum_";
    /// <summary>
    /// Item IDs whose table rows supply the name and icon shown in coin and diamond popups.
    /// </summary>
    private const int ID_JinBi = 40005;
    private const int ID_ZuanShi = 40020;

    /// <summary>下一次 加金币/钻石/道具 时飘字 (用一次就清掉)</summary>
    public bool is_popupLabel = false;

    /// <summary>
    /// Cached balances; every change writes through to PlayerPrefs, so the cache and the stored
    /// value stay equal.
    /// </summary>
    private int iJinBi;
    private int iGouYu;

    /// <summary>金币</summary>
    public int attrJinBi
    {
        get { return iJinBi; }
    }

    /// <summary>钻石 (勾玉)</summary>
    public int attrGouYu
    {
        get { return iGouYu; }
    }

    //--------表数据
    public Dictionary<int, DaoJu_Node_33> Dic_DaoJu_Data = new Dictionary<int, DaoJu_Node_33>();
    /// <summary>
    /// Item rows of type 礼包 in file order; PayALL searches this list by textName, and Read_Data_33
    /// fills in the names of their contents.
    /// </summary>
    public List<DaoJu_Node_33> list_DaoJu_LiBao = new List<DaoJu_Node_33>();
    /// <summary>
    /// Keyed by the stage number in column 0; stage 0 never lands here but goes to
    /// StageStar_Node_Teach instead.
    /// </summary>
    public Dictionary<int, StageStar_Node> List_JiangLi_Stage = new Dictionary<int, StageStar_Node>();
    public StageStar_Node StageStar_Node_Teach;
    /// <summary>
    /// These three tables are keyed by the integer in column 0; when a key repeats, the last row
    /// read is kept.
    /// </summary>
    public Dictionary<int, Read_Data_Node> List_Common_Data = new Dictionary<int, Read_Data_Node>();
    public Dictionary<int, Read_Data_Node> List_Skill_Data = new Dictionary<int, Read_Data_Node>();
    public Dictionary<int, Read_Data_Node> Dic_StarOpen_Data = new Dictionary<int, Read_Data_Node>();
    /// <summary>
    /// One entry per row of the mission table; reading the table again appends the rows again.
    /// </summary>
    public List<MissionOther_Node_33> list_Mission_Other = new List<MissionOther_Node_33>();
    public MissionOther_Node_33[] missionOther;
    /// <summary>礼包推送的队列</summary>
    public LiBaoPushBLL liBaoPushBLL = new LiBaoPushBLL();
    // 签到道具: DaoJu_Data 中类型为 签到 的行, 按天的顺序
    public List<DaoJu_Node_33> list_Sign_DaoJu_Data = new List<DaoJu_Node_33>();

    /// <summary>
    /// Missing keys read as 0, so a fresh install starts with no coins or diamonds.
    /// </summary>
    public PublicData()
    {
        iJinBi = PlayerPrefs.GetInt(KeyJinBi);
        iGouYu = PlayerPrefs.GetInt(KeyGouYu);
    }

    #region 金币 钻石 道具
    public void JinBi_Add(int n)
    {
        iJinBi += n;
        SaveMoney(KeyJinBi, iJinBi, ID_JinBi, n, false);
    }

    /// <summary>
    /// Passes -n, so a cut never shows a popup but still clears is_popupLabel.
    /// </summary>
    public void JinBi_Cut(int n)
    {
        iJinBi -= n;
        SaveMoney(KeyJinBi, iJinBi, ID_JinBi, -n, false);
    }

    /// <summary>加 (正) 或减 (负) 钻石; isShow: 增加时飘字</summary>
    public void Change_Num_XiaoZuanShi(int num, bool isShow = false)
    {
        iGouYu += num;
        SaveMoney(KeyGouYu, iGouYu, ID_ZuanShi, num, isShow);
    }

    /// <summary>
    /// Persists one balance, then decides on the popup: only a gain (num &gt; 0) together with
    /// isShow or the one-shot flag shows one. For example, JinBi_Add(100) after setting
    /// is_popupLabel shows item 40005's name and icon with "x100", while JinBi_Cut(100) shows
    /// nothing.
    /// </summary>
    private void SaveMoney(string key, int value, int id5, int num, bool isShow)
    {
        PlayerPrefs.SetInt(key, value);
        PlayerPrefs.Save();
        if (num > 0 && (isShow || is_popupLabel))
        {
            ShowPopupLabel(id5, num);
        }
        // Cleared on every call, whether a popup was shown or not, so a flag meant for this change
        // never carries over to the next one.
        is_popupLabel = false;
        ConstTools.RefreshMoney();
    }

    private void ShowPopupLabel(int id5, int num)
    {
        // Vector3.zero places the label at the local origin of the top UI layer.
        PopupLabelBLL.ShowEarnItem(Vector3.zero, Get_JiangLi_DaoJu_Name_CHN(id5), num.ToString(), Get_JiangLi_DaoJu_IconName(id5));
    }

    /// <summary>改变道具数量 (ID_5); 金币 钻石 记到货币上; is_popupLabel 为 true 时飘字</summary>
    public void ChangeItemNum(int id5, int num)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        if (node == null)
        {
            Debug.LogError("没有这个道具: " + id5);
            is_popupLabel = false;
            return;
        }
        // Coin and diamond rows are routed to the balances, where a popup still needs a positive
        // num. Change_Num_XiaoZuanShi is called with isShow false, so only the flag can trigger
        // its popup.
        if (node.strType == "金币")
        {
            JinBi_Add(num);
            return;
        }
        if (node.strType == "钻石")
        {
            Change_Num_XiaoZuanShi(num);
            return;
        }
        // Read-modify-write of the stored count; for example, 2 held plus num 3 stores 5. num may
        // be negative.
        PlayerPrefs.SetInt(KeyItemNum + id5, GetItemNum_ID5(id5) + num);
        PlayerPrefs.Save();
        // Unlike the currency path, this shows a popup for a negative num as well. That is why
        // ChangeItemNum_ShowPopupLabel sets the flag only for gains or when isShowCut is true.
        if (is_popupLabel)
        {
            is_popupLabel = false;
            ShowPopupLabel(id5, num);
        }
    }

    /// <summary>改变道具数量并飘字; 减少时只有 isShowCut 为 true 才飘字</summary>
    public void ChangeItemNum_ShowPopupLabel(Enum_ItemID id, int num, bool isShowCut = false)
    {
        int id5 = Get_ID5(id);
        if (id5 == 0)
        {
            Debug.LogError("没有这个道具: " + id);
            return;
        }
        // For example, num -3 with isShowCut false sets the flag to false, so the cut happens
        // silently; num 3 sets it to true.
        is_popupLabel = num > 0 || isShowCut;
        ChangeItemNum(id5, num);
    }

    public int GetItemNum(Enum_ItemID id)
    {
        // An id with no table row maps to 0 and reads the key KeyItemNum_0.
        return GetItemNum_ID5(Get_ID5(id));
    }

    private int GetItemNum_ID5(int id5)
    {
        return PlayerPrefs.GetInt(KeyItemNum + id5);
    }

    /// <summary>Enum_ItemID 对应道具的 ID_5, 没有时为 0</summary>
    private int Get_ID5(Enum_ItemID id)
    {
        // Linear scan over all item rows; if two rows share an enumIndex, the one met first in
        // dictionary order wins.
        foreach (DaoJu_Node_33 node in Dic_DaoJu_Data.Values)
        {
            if (node.enumIndex == (int)id)
            {
                return node.itemId;
            }
        }
        return 0;
    }

    /// <summary>活动文字 (ID_5) 的数量</summary>
    public int Activity_GetWordNum(string id)
    {
        // id must be a numeric ID_5 string; int.Parse throws otherwise.
        return GetItemNum_ID5(int.Parse(id));
    }
    #endregion

    #region 计费
    /// <summary>
    /// 差 iNeed 钻石时: 够用的最小一档钻石计费点 (都不够时最大的一档), 它的提示语 和 它给的钻石数
    /// </summary>
    public void Click_Get_ZuanShi_ID_SomeCode(int iNeed, ref SomeCode.Enum_PayCodeType code, ref string text, ref int value)
    {
        DaoJu_Node_33 pick = null;
        foreach (DaoJu_Node_33 node in Dic_DaoJu_Data.Values)
        {
            if (node.strType != "钻石" || node.strPayCode == string.Empty)
            {
                continue;
            }
            // Rows count only if typed 钻石 with a non-empty pay code. While the current pick is
            // short of iNeed, any larger row replaces it; once the pick covers iNeed, only a
            // smaller row that still covers it can replace it. For example, rows of 100, 300 and
            // 600 with iNeed 250 give 300 in any order, and iNeed 5000 gives 600. Equal amounts
            // keep the first row seen.
            if (pick == null || (pick.iNum < iNeed ? node.iNum > pick.iNum : node.iNum >= iNeed && node.iNum < pick.iNum))
            {
                pick = node;
            }
        }
        // A pay code name that matches no member becomes None, whose price is 0.
        code = SomeCode.StringCN_To_Enum(pick.strPayCode);
        value = pick.iNum;
        // Bracketed hex codes color the price and the amount in NGUI label markup, and [-] closes
        // each color.
        text = "钻石不足\n是否[00ff00]" + SomeCode.GetPrice(code) + "元[-]购买[00ff00]" + value + "钻石[-]";
    }

    /// <summary>人民币购买钻石 (到账由回调处理)</summary>
    public void Click_Push_ZuanShi(SomeCode.Enum_PayCodeType code, AndroidManager.delPayCallBack callback)
    {
        Debug.Log("购买钻石: " + code);
        // Nothing is credited here; the callback receives the result.
        PayALL.Pay_New(code, callback);
    }

    /// <summary>人民币购买金币 (到账由回调处理)</summary>
    public void Click_Push_JinBi(SomeCode.Enum_PayCodeType code, AndroidManager.delPayCallBack callback)
    {
        Debug.Log("购买金币: " + code);
        PayALL.Pay_New(code, callback);
    }
    #endregion

    #region 道具表
    public DaoJu_Node_33 Get_DaoJu_Node(int id5)
    {
        DaoJu_Node_33 node;
        // TryGetValue leaves node null for an unknown id, and every helper below turns that into
        // an empty string, false or -1.
        Dic_DaoJu_Data.TryGetValue(id5, out node);
        return node;
    }

    /// <summary>
    /// Same lookup as Get_DaoJu_Node under another name.
    /// </summary>
    public DaoJu_Node_33 Get_DaoJu_Node_33_From_ID_5(int id5)
    {
        return Get_DaoJu_Node(id5);
    }

    /// <summary>道具的图标名</summary>
    public string Get_JiangLi_DaoJu(int id5)
    {
        return Get_JiangLi_DaoJu_IconName(id5);
    }

    public string Get_JiangLi_DaoJu_IconName(int id5)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        return node == null ? string.Empty : node.iconName;
    }

    public string Get_JiangLi_DaoJu_IconName_bg(int id5)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        return node == null ? string.Empty : node.iconName_bg;
    }

    public string Get_JiangLi_DaoJu_Name_CHN(int id5)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        return node == null ? string.Empty : node.textName;
    }

    public bool Is_In_LiHe_ID_5(int id5)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        // Exact match against the type text from the table.
        return node != null && node.strType == "礼盒";
    }

    public bool Is_In_ShiYong_ID_5(int id5)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        return node != null && node.strType == "试用";
    }

    /// <summary>礼盒里的道具 (ID_5) 和数量; 没有时都是 0</summary>
    public void From_NewItemGroup_To_Item(DaoJu_Node_33 node, out int itemId, out int num)
    {
        itemId = 0;
        num = 0;
        if (node == null || node.text_piaoZi == string.Empty)
        {
            return;
        }
        // text_piaoZi holds "ID*count"; for example, "1234*5" gives itemId 1234 and num 5. Both
        // parts must be integers.
        string[] sp = node.text_piaoZi.Split('*');
        itemId = int.Parse(sp[0]);
        num = int.Parse(sp[1]);
    }

    /// <summary>ID_5 → Enum_ItemID 的值, 没有时 -1</summary>
    public int From_ID5_To_EnumIndex(int id)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id);
        return node == null ? -1 : node.enumIndex;
    }

    /// <summary>试用道具: formType_num = "冲客*分钟", level = 试用等级</summary>
    public void Get_JiangLi_DaoJu_Times_Level_ShiYong(int id5, ref string formType_num, ref int level)
    {
        DaoJu_Node_33 node = Get_DaoJu_Node(id5);
        // On a missing row or an empty cell, both ref values are left as the caller passed them.
        if (node == null || node.roleType_level == string.Empty)
        {
            return;
        }
        // For example, roleType_level "Xihanan*3" with iTime_ShiYong 30 gives formType_num
        // "Xihanan*30" and level 3.
        string[] sp = node.roleType_level.Split('*');
        formType_num = sp[0] + "*" + node.iTime_ShiYong;
        level = int.Parse(sp[1]);
    }

    /// <summary>
    /// 获得试用冲客: 等级存于 KeyActive_JiangLi_+冲客 (Active_Data_Static 读取), 到期时间顺延 minutes 分钟
    /// </summary>
    public void Set_JiangLi_FormType(RoleInfo.NSNS_FormType form, int minutes, int level)
    {
        // For Xihanan, the keys are "KeyActive_JiangLi_Xihanan" and
        // "KeyActive_JiangLi_Xihanan_Time".
        string key = Enum_PlayerPrefsKey.KeyActive_JiangLi_.ToString() + form;
        string keyTime = key + "_Time";
        // The new expiry builds on the later of now and the stored expiry. With 10 minutes left,
        // adding 30 gives 40 minutes from now; an expired trial gives 30 minutes from now.
        DateTime end = DateTime.Now;
        if (PlayerPrefs.HasKey(keyTime))
        {
            DateTime old = DateTime.Parse(PlayerPrefs.GetString(keyTime));
            if (old > end)
            {
                end = old;
            }
        }
        // The stored level only rises; granting a lower level keeps the higher one.
        PlayerPrefs.SetInt(key, Mathf.Max(level, PlayerPrefs.GetInt(key)));
        // Stored as DateTime text and read back with DateTime.Parse above, so writing and reading
        // must use the same format.
        PlayerPrefs.SetString(keyTime, end.AddMinutes(minutes).ToString());
        PlayerPrefs.Save();
        Debug.Log("试用冲客 " + form + " LV" + level + " 到 " + PlayerPrefs.GetString(keyTime));
    }

    /// <summary>发放礼包的全部内容</summary>
    public void LiBao_Read_Save(DaoJu_Node_33 node, Umeng.GA.BonusSource source)
    {
        Debug.Log("发放礼包: " + node.textName + "  来源: " + source);
        // Pairs id_libao[i] with num_libao[i], so num_libao must be at least as long as id_libao.
        // Each ID_5 entry is a string that is parsed to int.
        for (int i = 0; i < node.id_libao.Length; i++)
        {
            GodBLL.ins.JiangLi_DaoJu(int.Parse(node.id_libao[i]), node.num_libao[i], true);
        }
    }
    #endregion

    #region 关卡 角色
    /// <summary>关卡的模式 (Enum_StageMode): 0 教学关, 第14列 1 寻宝 2 答题, 其余普通关</summary>
    public int Get_StageType(int stage)
    {
        if (stage == 0)
        {
            return (int)Enum_StageMode.教学模式;
        }
        // Only stages 1 and up are in List_JiangLi_Stage, so a missing stage throws
        // KeyNotFoundException. The row needs at least 15 cells.
        switch (List_JiangLi_Stage[stage].strStageStarData[14])
        {
            case "1":
                return (int)Enum_StageMode.寻宝模式;
            case "2":
                return (int)Enum_StageMode.答题模式;
            default:
                return (int)Enum_StageMode.简单模式;
        }
    }

    /// <summary>角色属性表的格子 (iLevel: 等级, 表中各级相同)</summary>
    public string GetRoleAttr(RoleInfo.NSNS_FormType form, Enum_RoleAttrIndex attr, int iLevel)
    {
        return arrRoleAttr[(int)form, (int)attr];
    }

    /// <summary>评价 (图片名是这个数)</summary>
    public int GetSpeedLimit(RoleInfo.NSNS_FormType form)
    {
        // For example, Xihanan's cell "3" gives 3.
        return int.Parse(GetRoleAttr(form, Enum_RoleAttrIndex.SpeedLimit, 0));
    }

    public Enum_GoldOrDiamond GetBuyRolePayType(RoleInfo.NSNS_FormType form)
    {
        // For example, "Gold" becomes Enum_GoldOrDiamond.Gold; the text must match a member name.
        return (Enum_GoldOrDiamond)Enum.Parse(typeof(Enum_GoldOrDiamond), GetRoleAttr(form, Enum_RoleAttrIndex.PayType, 0));
    }

    /// <summary>人民币购买冲客的计费点</summary>
    public SomeCode.Enum_PayCodeType GetRoleBuyType(RoleInfo.NSNS_FormType form)
    {
        // Parses the numeric ChongKeType cell; GuanJunChongKe maps to 冠军冲客 and every other value
        // maps to 终极冲客.
        Enum_ChongKeType type = (Enum_ChongKeType)int.Parse(GetRoleAttr(form, Enum_RoleAttrIndex.ChongKeType, 0));
        return type == Enum_ChongKeType.GuanJunChongKe ? SomeCode.Enum_PayCodeType.冠军冲客 : SomeCode.Enum_PayCodeType.终极冲客;
    }
    #endregion
}
