/*
 * Shows the star-milestone popup. Each entry of GodBLL.publicData.Dic_StarOpen_Data is a string
 * row with star thresholds and one of three payloads: a feature, a role unlock or three item
 * rewards. Static helpers pick an entry by comparing thresholds with ConstValue.starGetAll and
 * skipping entries already shown, and ShowView creates the prefab and calls Load_Star_Open_View.
 * Loading lays out the stars, fills one of three layouts, records the entry in PlayerPrefs, and
 * grants the role or items at once when the threshold is met. Click_Go only shows the results,
 * navigates, and may chain the next notice through CheckNoticeView.
 */
using UnityEngine;
using System.Collections;
using dradevan;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 星级开启提示界面
/// </summary>
public class V2_UIRoot_StarOpen_View_CS : MonoBehaviour
{
    //提示界面
    public UILabel label_tittle;
    public UILabel label_button_text;
    public UILabel label_info_gongneng;
    public UILabel label_info;

    public GameObject obj_Stars_Window;

    //1
    public GameObject obj_1;
    //2
    public GameObject obj_2;

    public UISprite sprite_icon_gongneng;

    /// <summary>
    /// Reward-slot widgets in parallel arrays, indexed the same way as ID_5_JiangLi.
    /// </summary>
    public UISprite[] sprite_icon;
    public UISprite[] sprite_icon_bg;
    public UISprite[] sprite_icon_bg2;

    public UILabel[] label_icon_num;
    public UILabel[] label_icon_name;


    /// <summary>
    /// Entry being shown. Every Set_Other_Data method and Click_Go read its columns, so
    /// Load_Star_Open_View must run first.
    /// </summary>
    private Read_Data_Node read_Data_Node_Curr;


    /// <summary>
    /// 文字提示数组
    /// </summary>
    private string[] button_text =
    {
        "前往查看",
        "确定",
        "领取奖励",
    };

    /// <summary>
    /// 上手引导
    /// </summary>
    public GameObject objHand;
    /// <summary>
    /// 文字索引
    /// </summary>
    private int index_button_text = 0;
    /// <summary>
    /// 当前ID
    /// </summary>
    private int ID_Curr = 0;
    /// <summary>
    /// 当前奖励 ID 数组 5 ---奖励道具星级开启表
    /// </summary>
    private int[] ID_5_JiangLi = null;
    /// <summary>
    /// 当前奖励 num 数组
    /// </summary>
    private int[] ID_5_JiangLi_num = null;
    /// <summary>
    /// 是否需要保存
    /// </summary>
    private bool isNeedSave = false;

    /// <summary>
    /// 显示的类型
    /// </summary>
    private Read_Data_Node.Enum_StarOpen_Type enumShowType = Read_Data_Node.Enum_StarOpen_Type.完成星级;

    /// <summary>
    /// 是否解锁该功能
    /// </summary>
    private bool isOpenFunction = false;

    public GameObject objEffectSaoGuang;
    public GameObject objEffectBorder;
    public float fDelayShowBorder = 1f;
    


    /// <summary>
    /// Values are cast to int for V2_StarOpen_Node_CS.SetStep, so the declaration order matters:
    /// Black 0, Show 1, Gold 2.
    /// </summary>
    enum Enum_StarState
    {
        Black,
        Show,
        Gold,
    }

    struct Struct_StarInfo
    {
        public Enum_StarState enumState;
        public V2_StarOpen_Node_CS script;
    }

    /// <summary>
    /// One entry per star slot; Show_Stars builds the array and LoadStar walks it.
    /// </summary>
    private Struct_StarInfo[] arrStarState;

    /// <summary>
    /// 是否已经显示过提示界面
    /// </summary>
    public static bool isShowNoticeView = false;
    
    void Start()
    {
    }
    /// <summary>
    /// 获取下一个开启的数据
    /// </summary>
    /// <returns></returns>
    public static Read_Data_Node GetNextOpen()
    {
        // Finds the unshown entry with the smallest column-2 threshold that is still above the
        // current total. With 12 stars and thresholds 10, 15 and 20, it returns the 15 entry.
        // Non-numeric thresholds are skipped, ties keep the first entry in dictionary order, and
        // null means no such entry.
        Read_Data_Node node = null;
        Read_Data_Node nodeRight = null;
        // Sentinel value: any threshold below 9999 can replace it.
        int starXStage = 9999;
        int iStarNum = 0;
        int starGetAll = ConstValue.starGetAll;
        string strData = null;
        foreach (int id in GodBLL.publicData.Dic_StarOpen_Data.Keys)
        {
            node = GodBLL.publicData.Dic_StarOpen_Data[id];
            if (GodBLL.ins.is_StarOpen_Show(node.strStageStarData[0]) == 1)
            {
                continue;
            }

            strData = node.strStageStarData[2];
            iStarNum = 0;
            if (!int.TryParse(strData, out iStarNum))
            {
                continue;
            }
            if (starGetAll >= iStarNum)
            {
                continue;
            }
            if (iStarNum < starXStage)
            {
                starXStage = iStarNum;
                nodeRight = node;
            }
        }
        return nodeRight;
    }

    /// <summary>
    /// 根据类型获取满足达成星级提示的数据
    /// </summary>
    /// <param name="type">类型</param>
    /// <returns></returns>
    public static Read_Data_Node GetOpenOrNoticeData(Read_Data_Node.Enum_StarOpen_Type type)
    {
        // The enum value doubles as the column index read below, so only these two types are
        // accepted.
        if (type != Read_Data_Node.Enum_StarOpen_Type.开启提示星级 && type != Read_Data_Node.Enum_StarOpen_Type.完成星级)
        {
            UnityEngine.Debug.LogError("V2_UIRoot_StarOpen_View_CS:GetOpenOrNoticeData() enum type is wrong!~");
            return null;
        }
        Read_Data_Node node = null;
        int iStarNum = 0;
        string strData = null;
        int starGetAll = ConstValue.starGetAll;
        string strStarId = string.Empty;
        // Returns the first unshown entry, in dictionary order, whose threshold for this type has
        // already been met; for example, 12 stars matches any threshold up to 12.
        foreach (int id in GodBLL.publicData.Dic_StarOpen_Data.Keys)
        {
            node = GodBLL.publicData.Dic_StarOpen_Data[id];
            strStarId = node.strStageStarData[0];
            if (GodBLL.ins.is_StarOpen_Show(strStarId) == 1)
            {
                continue;
            }
            strData = node.strStageStarData[(int)type];
            iStarNum = 0;
            if (!int.TryParse(strData, out iStarNum))
            {
                continue;
            }
            if (iStarNum <= starGetAll)
            {
                // For completed milestones, the entries with IDs 1 and 2 are never returned by
                // this method.
                if (type == Read_Data_Node.Enum_StarOpen_Type.完成星级 && (strStarId.Equals("1") || strStarId.Equals("2")))
                {
                    continue;
                }
                return node;
            }
        }
        return null;
    }
    /// <summary>
    /// 显示界面
    /// </summary>
    /// <param name="node">要显示的界面数据</param>
    /// <param name="type">显示的类型</param>
    public static Transform ShowView(Read_Data_Node node, Read_Data_Node.Enum_StarOpen_Type type)
    {
        if (type != Read_Data_Node.Enum_StarOpen_Type.开启提示星级 && type != Read_Data_Node.Enum_StarOpen_Type.完成星级)
        {
            UnityEngine.Debug.LogError("V2_UIRoot_StarOpen_View_CS:ShowView() enum type is wrong!~");
            return null;
        }
        if (node == null)
        {
            UnityEngine.Debug.LogError("V2_UIRoot_StarOpen_View_CS:ShowView() object node is null!~");
            return null;
        }
        // The prefab is created under GodBLL.ins.objUi. If the script is missing, the transform is
        // still returned, but the view stays unfilled.
        Transform trans = ChangeView.ShowView(Enum_PrefabName.V2_UIRoot_StarOpen_View.ToString(), Enum_PrefabType.UI_V2, GodBLL.ins.objUi.transform);
        if (trans != null)
        {
            V2_UIRoot_StarOpen_View_CS script = trans.GetComponent<V2_UIRoot_StarOpen_View_CS>();
            if (script != null)
            {
                script.Load_Star_Open_View(node, type);
            }
        }
        return trans;
    }
    /// <summary>
    /// 查找提示
    /// </summary>
    public static Transform CheckNoticeView()
    {
        // Only the first call that finds an entry shows a notice; calls after that return null.
        if (isShowNoticeView)
        {
            return null;
        }
        Transform trans = null;
        Read_Data_Node node = GetOpenOrNoticeData(Read_Data_Node.Enum_StarOpen_Type.开启提示星级);
        if (node != null)
        {
            trans = ShowView(node, Read_Data_Node.Enum_StarOpen_Type.开启提示星级);
            // Set only when a notice is actually shown, so a call that finds nothing to show can
            // be repeated.
            isShowNoticeView = true;
        }
        return trans;
    }

    /// <summary>
    /// 计算无尽积分倍数
    /// </summary>
    /// <returns></returns>
    public static void GetEndlessScoreMultiple()
    {
        // Sets ConstValue.attrEndlessScoreMultiple to the largest column-7 value among the shown
        // entries whose column 3 equals this text, with 1 as the floor. Shown values 2 and 3 give
        // 3, and no shown entry gives 1.
        string strDataCondition = "无尽积分";
        Read_Data_Node node = null;
        Read_Data_Node nodeTemp = null;
        bool isInsert = false;
        System.Collections.Generic.List<Read_Data_Node> listNode = new System.Collections.Generic.List<Read_Data_Node>();
        foreach (int id in GodBLL.publicData.Dic_StarOpen_Data.Keys)
        {
            node = GodBLL.publicData.Dic_StarOpen_Data[id];
            if (node.strStageStarData[3].Equals(strDataCondition))
            {
                isInsert = false;
                for (int i = 0; i < listNode.Count; i++)
                {
                    nodeTemp = listNode[i];
                    if (int.Parse(nodeTemp.strStageStarData[0]) < int.Parse(node.strStageStarData[0]))
                    {
                        listNode.Add(node);
                        isInsert = true;
                    }
                }
                if (!isInsert)
                {
                    listNode.Add(node);
                }
            }
        }
        string strID = null;
        int multiple = 1;
        int iTempScoreMultiple = 0;
        for (int j = 0; j < listNode.Count; j++)
        {
            nodeTemp = listNode[j];
            strID = nodeTemp.strStageStarData[0];
            // A non-numeric column 7 is ignored.
            if (GodBLL.ins.is_StarOpen_Show(strID) == 1 &&
                int.TryParse(nodeTemp.strStageStarData[7], out iTempScoreMultiple))
            {
                multiple = Mathf.Max(multiple, iTempScoreMultiple);
            }
        }
        ConstValue.attrEndlessScoreMultiple = multiple;
    }
    /// <summary>
    /// 加载界面
    /// </summary>
    /// <param name="node">数据节点</param>
    /// <param name="type">显示的类型</param>
    private void Load_Star_Open_View(Read_Data_Node node, Read_Data_Node.Enum_StarOpen_Type type)
    {
        enumShowType = type;
        //读取本地数据 判断显示什么数据 开始配置显示表格
        read_Data_Node_Curr = node;
        //当前总星级
        int starsAll = ConstValue.starGetAll;
        // Column 0 is the entry ID, which goes into the PlayerPrefs key below.
        ID_Curr = int.Parse(read_Data_Node_Curr.strStageStarData[0]);
        //显示数据
        string strshow = read_Data_Node_Curr.strStageStarData[1];
        //完成数据
        string strComp = read_Data_Node_Curr.strStageStarData[2];
        //显示分数
        int iShowStarNum = 0;
        // A non-numeric threshold becomes 9999, which any star total below 9999 cannot reach.
        if (!int.TryParse(strshow, out iShowStarNum))
        {
            iShowStarNum = 9999;
        }
        //总分数
        int iTotalStarNum = 0;
        if (!int.TryParse(strComp, out iTotalStarNum))
        {
            iTotalStarNum = 9999;
        }
        int iStrarPreviousNum = ConstValue.iStarPreviousNum;
        // Worked example: the show threshold is 10, the total is 15, the player has 13 stars now
        // and had 11 before. Five slots are built, 13-10 = 3 of them are lit, and
        // min(13,15)-max(11,10) = 2 of those switch to the Show animation.
        int iMaxStar = Mathf.Max(iStrarPreviousNum, iShowStarNum);
        int iCurNum = Mathf.Min(starsAll, iTotalStarNum) - iMaxStar;
        Show_Stars(iTotalStarNum - iShowStarNum, starsAll - iShowStarNum, iCurNum);
        // The argument is true only when the current total equals the completion threshold
        // exactly.
        Show_Hand(iTotalStarNum - iShowStarNum == starsAll - iShowStarNum);
        string strRow6 = read_Data_Node_Curr.strStageStarData[6];

        Debug.Log(strRow6);
        //显示新功能
        if (string.IsNullOrEmpty(strRow6) || strRow6.Equals("k"))
        {
            obj_1.SetActive(true);
            obj_2.SetActive(false);

            // Once the threshold is reached, the entry is saved and the action offered; otherwise
            // a preview is shown with button text 1.
            if (iTotalStarNum <= starsAll)
            {
                isNeedSave = true;
                index_button_text = 0;
                Set_Other_Data_GongNeng("开启功能");
            }
            else
            {
                index_button_text = 1;
                Set_Other_Data_GongNeng("即将开启");
            }
        }
        //显示冲客解锁
        else if (strRow6.Equals("999"))
        {
            obj_1.SetActive(true);
            obj_2.SetActive(false);
            if (iTotalStarNum <= starsAll)
            {
                isNeedSave = true;
                index_button_text = 2;
                Set_Other_Data_JieSuo("恭喜获得");
            }
            else
            {
                index_button_text = 1;
                Set_Other_Data_JieSuo("即将获得");
            }
        }
        else
        {
            obj_1.SetActive(false);
            obj_2.SetActive(true);

            if (iTotalStarNum <= starsAll)
            {
                isNeedSave = true;
                index_button_text = 2;
                Set_Other_Data_JiangLi("恭喜获得");
            }
            else
            {
                index_button_text = 1;
                Set_Other_Data_JiangLi("即将获得");
            }
        }



        Debug.Log(isNeedSave + "   字的索引:" + index_button_text + "  >>>>>>保存>>>>>>" + button_text[index_button_text] + "   ID_Curr: " + ID_Curr);

        //要保存 并且保存 已经打开的星级记录
        if (isNeedSave)
        {
            isNeedSave = false;
            PlayerPrefs.SetInt(Enum_PlayerPrefsKey.Key_StarOpen_ + ID_Curr.ToString(), 1);//已经显示过或者领取过的状态
            PlayerPrefs.Save();
        }

        //很有必要 有些星星开启是需要程序去判断 有些就是去领取道具或者解锁冲客
        if (index_button_text == 2)
        {
            //冲客解锁
            if (strRow6.Equals("999"))
            {
                // Column 7 holds the role type as an integer. The role is unlocked and made
                // current while the popup loads, before any click.
                RoleData.NSNS_FormType formType = (RoleData.NSNS_FormType)(int.Parse(read_Data_Node_Curr.strStageStarData[7]));
                Debug.Log("修改冲客类型 " + formType);
                GodBLL.formType_NSNS = formType;
                GodBLL.ins.UnlockTheRole(formType);
            }
            else
            {
                //拿对应的奖励
                if (ID_5_JiangLi != null && ID_5_JiangLi.Length == 3)
                {
                    for (int i = 0; i < ID_5_JiangLi.Length; i++)
                    {
                        // Rewards are granted here, when the popup loads; Click_Go only displays
                        // them.
                        GodBLL.ins.JiangLi_DaoJu(ID_5_JiangLi[i], ID_5_JiangLi_num[i], false);
                    }
                }
            }
        }
    }

    /// <summary>
    /// 显示星级
    /// </summary>
    private void Show_Stars(int iStrars, int lightNum, int newStars)
    {
        // Star i sits at startX + 82i, so three stars land at -82, 0 and 82, and five stars run
        // from -164 to 164. The first lightNum stars are Gold and the rest are Black.
        arrStarState = new Struct_StarInfo[iStrars];
        int startX = -82;
        if (iStrars == 5)
        {
            startX = -164;
        }
        string strResPath = "V2_StarOpen_Node";
        V2_StarOpen_Node_CS script = null;
        for (int i = 0; i < iStrars; i++)
        {
            Transform nObj = ConstTools.LoadNewPrefab(strResPath, Enum_PrefabType.UI_V2, obj_Stars_Window.transform);
            nObj.localPosition = new Vector3(startX + i * 82, 0, 0);
            nObj.name = strResPath + i;
            script = nObj.GetComponent<V2_StarOpen_Node_CS>();
            arrStarState[i] = new Struct_StarInfo();
            arrStarState[i].script = script;
            
            if (i < lightNum)
            {
                arrStarState[i].enumState = Enum_StarState.Gold;
            }
            else
            {
                arrStarState[i].enumState = Enum_StarState.Black;
            }
        }
        // Walking back from the last star, the highest Gold stars become Show until newStars runs
        // out. With 3 gold and 2 new, stars 1 and 2 become Show and star 0 stays Gold.
        for (int i = arrStarState.Length - 1; i >= 0; i--)
        {
            if (newStars > 0 && arrStarState[i].enumState == Enum_StarState.Gold)
            {
                newStars--;
                arrStarState[i].enumState = Enum_StarState.Show;
            }
        }
        // Starts the chain at -1 so that LoadStar's increment begins with star 0.
        LoadStar(-1);
    }
    /// <summary>
    /// 加载星级
    /// </summary>
    /// <param name="index"></param>
    private void LoadStar(int index)
    {
        // Each call advances one star and passes this method and the index to SetStep, so the
        // stars play in sequence. After the last star, completion popups turn on the sweep effect
        // and, after fDelayShowBorder seconds, the border.
        if (arrStarState == null)
        {
            return;
        }
        index++;
        if (index < arrStarState.Length)
        {
            arrStarState[index].script.SetStep((int)arrStarState[index].enumState, LoadStar, index);
        }
        else if (enumShowType == Read_Data_Node.Enum_StarOpen_Type.完成星级)
        {
            objEffectSaoGuang.SetActive(true);
            StartCoroutine(ShowEffectBorder(fDelayShowBorder));
        }
    }
    /// <summary>
    /// 显示边框特效
    /// </summary>
    /// <param name="delay">延时</param>
    private IEnumerator ShowEffectBorder(float delay)
    {
        yield return new WaitForSeconds(delay);
        objEffectBorder.SetActive(true);
    }

    /// <summary>
    /// 根据是否数据 不是奖励和 解锁冲客
    //  也就是说功能显示自定义数据
    /// </summary>
    /// <param name="str_tittle"></param>
    public void Set_Other_Data_GongNeng(string str_tittle)
    {
        // Column 3 is the feature title, column 4 its description and column 5 its icon sprite,
        // drawn at 110x110.
        label_tittle.text = str_tittle;

        label_info_gongneng.text = read_Data_Node_Curr.strStageStarData[3];
        label_info.text = read_Data_Node_Curr.strStageStarData[4];

        label_button_text.text = button_text[index_button_text];

        sprite_icon_gongneng.spriteName = read_Data_Node_Curr.strStageStarData[5];
        sprite_icon_gongneng.width = 110;
        sprite_icon_gongneng.height = 110;
    }

    /// <summary>
    ///   //显示解锁冲客数据
    /// </summary>
    public void Set_Other_Data_JieSuo(string str_tittle)
    {
        label_tittle.text = str_tittle;

        label_button_text.text = button_text[index_button_text];

        label_info_gongneng.text = read_Data_Node_Curr.strStageStarData[3];
        label_info.text = read_Data_Node_Curr.strStageStarData[4];
        // Column 7 is the role index into PublicData.arrRoleAttr; the role icon is drawn at
        // 71x110.
        int index_FormType = int.Parse(read_Data_Node_Curr.strStageStarData[7]);
        sprite_icon_gongneng.spriteName = PublicData.arrRoleAttr[index_FormType, (int)PublicData.Enum_RoleAttrIndex.RoleInfo_icon];//无中文

        sprite_icon_gongneng.width = 71;
        sprite_icon_gongneng.height = 110;
    }
    /// <summary>
    /// 显示奖励数据
    /// </summary>
    /// <returns></returns>
    public void Set_Other_Data_JiangLi(string str_tittle)
    {
        label_tittle.text = str_tittle;

        label_button_text.text = button_text[index_button_text];
        string str_row6 = read_Data_Node_Curr.strStageStarData[6];
        // Columns 6 and 7 hold item IDs and counts as three '*'-separated values, for example
        // "101*102*103" with "50*1*2". Any other count logs an error and leaves the slots and the
        // reward arrays unchanged.
        string[] strs = str_row6.Split(new char[1] { '*' });
        if (strs != null && strs.Length != 3)
        {
            Debug.LogError(">奖励道具>>>>>星星开启系统数据错误");
            return;
        }
        string str_row7 = read_Data_Node_Curr.strStageStarData[7];
        string[] strs_num = str_row7.Split(new char[1] { '*' });
        if (strs_num != null && strs_num.Length != 3)
        {
            Debug.LogError(">>>数量>>>星星开启系统数据错误");
            return;
        }
        ID_5_JiangLi = new int[strs.Length];
        ID_5_JiangLi_num = new int[strs.Length];
        for (int i = 0; i < strs.Length; i++)
        {
            ID_5_JiangLi[i] = int.Parse(strs[i]);
            //根据道具ID 给脚本赋值 金币 能量 钻石 显示道具的图标 
            sprite_icon[i].spriteName = GodBLL.publicData.Get_JiangLi_DaoJu_IconName(ID_5_JiangLi[i]);
            sprite_icon_bg[i].spriteName = GodBLL.publicData.Get_JiangLi_DaoJu_IconName_bg(ID_5_JiangLi[i]);
            // The second background sprite is derived from the first through LoadIconBg.
            sprite_icon_bg2[i].spriteName = GodBLL.ins.LoadIconBg(sprite_icon_bg[i].spriteName);
            

            label_icon_name[i].text = GodBLL.publicData.Get_JiangLi_DaoJu_Name_CHN(ID_5_JiangLi[i]);

            ID_5_JiangLi_num[i] = int.Parse(strs_num[i]);
            // The label shows the raw column text, while the parsed count is what gets granted.
            label_icon_num[i].text = strs_num[i];
        }




    }

    /// <summary>
    /// 每个功能的 点击处理
    /// </summary>
    public void Click_Go()
    {
        // Column 3 also drives navigation, matched by exact text.
        string strName = read_Data_Node_Curr.strStageStarData[3];

        Debug.Log(isNeedSave + " >>>>>>>>>>" + button_text[index_button_text] + "   ID_Curr: " + ID_Curr + " 功能:" + strName);
        // Entry not reached yet: only completed-type popups chain on to the next notice.
        if (index_button_text == 1)
        {
            if (enumShowType == Read_Data_Node.Enum_StarOpen_Type.完成星级)
            {
                CheckNoticeView();
            }
        }
        else if (index_button_text == 2)
        {
            if (strName.Equals("解锁冲客"))
            {
                string strName1 = PublicData.arrRoleAttr[int.Parse(read_Data_Node_Curr.strStageStarData[7]), (int)PublicData.Enum_RoleAttrIndex.RoleInfo_name];
                PopupLabelBLL.ShowLabel(Vector3.zero, "解锁冲客: " + strName1, Color.green);
            }
            else
            {
                //拿对应的奖励 恭喜获得 xxx奖励
                if (ID_5_JiangLi != null && ID_5_JiangLi.Length == 3)
                {
                    for (int i = 0; i < ID_5_JiangLi.Length; i++)
                    {
                        PopupLabelBLL.ShowEarnItem(Vector3.zero, GodBLL.publicData.Get_JiangLi_DaoJu_Name_CHN(ID_5_JiangLi[i]), ID_5_JiangLi_num[i].ToString(), GodBLL.publicData.Get_JiangLi_DaoJu_IconName(ID_5_JiangLi[i]));
                    }
                }
            }
            // Redraws the anchor bar through DrawGouYu and DrawJinBi after the rewards granted at
            // load.
            if (GodBLL.ins.anchorRT != null)
            {
                GodBLL.ins.anchorRT.DrawGouYu();
                GodBLL.ins.anchorRT.DrawJinBi();
            }

            if (enumShowType == Read_Data_Node.Enum_StarOpen_Type.完成星级)
            {
                CheckNoticeView();
            }
            
        }
        else
        {
            //去做对应的功能 解锁成功 跳转对应功能的页面
            if (strName.Equals("属性升级") || strName.Equals("时间道具升级"))
            {
                GodBLL.ins.Click_Push_ShuXing_View();
            }
            else if (strName.Equals(" 免费复活"))
            {
                
                // The match includes the leading space, and Show_Hand compares the same text.
                GodBLL.ins.ShowTeach_SpanPanel(Enum_TeachGroup.UpgradeFreeRevive);

            }
            else if (strName.Equals("无尽模式"))
            {
                GodBLL.ins.ShowTeach_SpanPanel(Enum_TeachGroup.SelectEndless);

            }
        }
        
        if (gameObject)
        {
            // Destroyed immediately, whichever branch ran, after any chained notice has been
            // created under objUi.
            DestroyImmediate(gameObject);
        }
    }
    private void Show_Hand(bool bFinishStar)
    {
        // The hand guide appears only for the revive feature, and only when its threshold is met
        // exactly.
        string strName = read_Data_Node_Curr.strStageStarData[3];
        if (bFinishStar && strName.Equals(" 免费复活"))
        {
            objHand.SetActive(true);
        }
    }
}
