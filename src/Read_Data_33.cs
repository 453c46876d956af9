/*
 * Parses one tab-separated text table from Resources/Data into the shared PublicData. The first
 * line holds the captions, which only the item rows use. Each later non-blank line is split into
 * cells and handled by the branch for type; only six Enum_ReadType values have a branch, so the
 * others read the file and store nothing. Keyed tables overwrite on a repeated key while lists
 * append, so reading a table twice duplicates the list entries. After the item table, every gift's
 * content names are filled in.
 */
using UnityEngine;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 读取数据表 Resources/Data/名字.txt (UTF-8, Tab 分隔, 第一行是列标题, "k" 表示无) 到 GodBLL.publicData
/// </summary>
public class Read_Data_33
{
    /// <summary>
    /// Selects which branch below parses the rows.
    /// </summary>
    public enum Enum_ReadType
    {
        读取道具,
        额外任务,
        关卡评星,
        商城出售,
        主线任务,
        活动掉落,
        活动转盘,
        钻石掉落,
        排行积分奖励,
        欢乐商城,
        手势模式奖励,
        角色技能,
        通用技能,
        开启星级系统,
        货币商城,
        提示tip,
        提示tip内容,
        游戏内商城,
    }

    /// <summary>礼包: 数值 = 礼包的 ID_5, 名字 = 计费点名 (SomeCode.Enum_PayCodeType)</summary>
    public enum Enum_ID_LiBao
    {
        None = 0,
        复活大礼包 = 30002,
        新手特惠 = 30003,
        优惠礼包 = 30004,
        超值大礼包 = 30006,
        冠军冲客 = 30008,
        终极大礼包 = 30056,
        福利礼包 = 30079,
        欢乐复活礼包 = 30080,
    }

    public void ReadData_BTB(string path, Enum_ReadType type)
    {
        TextAsset text = Resources.Load("Data/" + path) as TextAsset;
        if (text == null)
        {
            Debug.LogError("读取数据表失败: " + path);
            return;
        }
        PublicData data = GodBLL.publicData;
        // Dropping carriage returns lets files with Windows line endings parse; otherwise the last
        // cell of each row would keep a trailing carriage return and fail exact text comparisons.
        string[] lines = text.text.Replace("\r", string.Empty).Split('\n');
        string[] captions = lines[0].Split('\t');
        for (int i = 1; i < lines.Length; i++)
        {
            // Blank lines are skipped, including the one after a final newline.
            if (lines[i].Trim().Length == 0)
            {
                continue;
            }
            string[] cells = lines[i].Split('\t');
            switch (type)
            {
                case Enum_ReadType.读取道具:
                    DaoJu_Node_33 node = new DaoJu_Node_33(captions, cells);
                    // A repeated itemId replaces the dictionary entry but is still added to the 礼包
                    // or 签到 list.
                    data.Dic_DaoJu_Data[node.itemId] = node;
                    if (node.strType == "礼包")
                    {
                        data.list_DaoJu_LiBao.Add(node);
                    }
                    else if (node.strType == "签到")
                    {
                        data.list_Sign_DaoJu_Data.Add(node);
                    }
                    break;
                case Enum_ReadType.额外任务:
                    data.list_Mission_Other.Add(new MissionOther_Node_33(cells));
                    break;
                case Enum_ReadType.关卡评星:
                    // 0 是教学关
                    int stage = int.Parse(cells[0]);
                    if (stage == 0)
                    {
                        data.StageStar_Node_Teach = new StageStar_Node(cells);
                    }
                    else
                    {
                        // Get_StageType relies on stage 0 being absent from this dictionary.
                        data.List_JiangLi_Stage[stage] = new StageStar_Node(cells);
                    }
                    break;
                case Enum_ReadType.角色技能:
                    data.List_Skill_Data[int.Parse(cells[0])] = new Read_Data_Node(cells);
                    break;
                case Enum_ReadType.通用技能:
                    data.List_Common_Data[int.Parse(cells[0])] = new Read_Data_Node(cells);
                    break;
                case Enum_ReadType.开启星级系统:
                    data.Dic_StarOpen_Data[int.Parse(cells[0])] = new Read_Data_Node(cells);
                    break;
            }
        }
        // 礼包内容的名称
        if (type == Enum_ReadType.读取道具)
        {
            // Runs only after all rows are read, so a gift may list items that appear later in the
            // file. enum_libao[i] gets the name of id_libao[i], or an empty string for an unknown
            // id.
            foreach (DaoJu_Node_33 libao in data.list_DaoJu_LiBao)
            {
                for (int i = 0; i < libao.id_libao.Length; i++)
                {
                    libao.enum_libao[i] = data.Get_JiangLi_DaoJu_Name_CHN(int.Parse(libao.id_libao[i]));
                }
            }
        }
    }
}
