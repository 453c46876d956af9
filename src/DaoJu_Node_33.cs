using System;
using dradevan.Item;

/// <summary>
/// DaoJu_Data 的一行 (道具): 字段按列名 (第一行的列标题) 取值, "k" 表示无
/// </summary>
public class DaoJu_Node_33
{
    /// <summary>
    /// ID_5 of the item; "k" or blank gives 0.
    /// </summary>
    public int itemId;              // 道具ID (ID_5)
    public string textName;         // 名称 (礼包的名称 = 计费点名)
    public string strType;          // 类型: 道具 金币 钻石 礼盒 礼包 试用 文字 签到
    /// <summary>
    /// Stays -1 when the 枚举 cell is empty or "k".
    /// </summary>
    public int enumIndex = -1;      // 枚举: Enum_ItemID 的值, 无则 -1
    public string iconName;
    public string iconName_bg;
    public string text_miaoShu;
    public int iZuanShi_Sell;       // 礼盒的钻石售价
    public string text_piaoZi;      // 礼盒的内容 "ID_5*数量"
    public string roleType_level;   // 试用冲客 "冲客*等级"
    public int iTime_ShiYong;       // 试用时间 (分钟)
    public string[] id_libao;       // 礼包内容 "ID_5*ID_5*..."
    public int[] num_libao;         // 礼包各内容的数量
    public object[] enum_libao;     // 礼包各内容的名称
    public string strPayCode;       // 钻石: 买这堆钻石的计费点名
    public int iNum;                // 钻石: 这个计费点给的钻石数

    /// <summary>
    /// Every caption looked up below must be in the header row, or the lookup fails.
    /// </summary>
    public DaoJu_Node_33(string[] captions, string[] cells)
    {
        itemId = GetInt(captions, cells, "道具ID");
        textName = Get(captions, cells, "名称");
        strType = Get(captions, cells, "类型");
        string strEnum = Get(captions, cells, "枚举");
        if (strEnum != string.Empty)
        {
            // The cell must be an Enum_ItemID member name: "WuDi" gives 1.
            enumIndex = (int)(Enum_ItemID)Enum.Parse(typeof(Enum_ItemID), strEnum);
        }
        iconName = Get(captions, cells, "图标");
        iconName_bg = Get(captions, cells, "图标底");
        text_miaoShu = Get(captions, cells, "描述");
        iZuanShi_Sell = GetInt(captions, cells, "钻石售价");
        text_piaoZi = Get(captions, cells, "飘字");
        roleType_level = Get(captions, cells, "冲客等级");
        iTime_ShiYong = GetInt(captions, cells, "试用时间");
        // "20001*20002" gives two IDs; an empty or "k" cell gives an empty array.
        id_libao = Get(captions, cells, "礼包内容").Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries);
        // Counts split the same way: "1*3" gives [1, 3].
        num_libao = Array.ConvertAll(Get(captions, cells, "礼包数量").Split(new char[] { '*' }, StringSplitOptions.RemoveEmptyEntries), int.Parse);
        // Sized to the number of IDs and left full of nulls here.
        enum_libao = new object[id_libao.Length];
        strPayCode = Get(captions, cells, "计费点");
        iNum = GetInt(captions, cells, "数量");
    }

    private static string Get(string[] captions, string[] cells, string caption)
    {
        // IndexOf returns -1 for a missing caption, and cells[-1] throws IndexOutOfRangeException,
        // as does a row with fewer cells than the caption's column.
        string cell = cells[Array.IndexOf(captions, caption)].Trim();
        // "k" marks an empty cell, so "k" and blank both become the empty string.
        return cell == "k" ? string.Empty : cell;
    }

    private static int GetInt(string[] captions, string[] cells, string caption)
    {
        string cell = Get(captions, cells, caption);
        // An empty or "k" cell gives 0; any other non-number throws FormatException.
        return cell == string.Empty ? 0 : int.Parse(cell);
    }
}
