/*
 * Drives one row of the property-upgrade panel. Init reads the row's config string array and
 * unlocks the row when all collected stars reach field 3. It then loads the saved level from
 * CommonPropertyManager and builds the description from a template. Selecting, expanding and the
 * panel's buttons go through the parent view, which calls back into Reader_Key, Set_ClickSelect
 * and LevelUp_Max to fill its shared widgets. Coin, diamond and paid upgrades each save the new
 * level through CommonPropertyManager, re-select the row so the parent refreshes, and play the
 * parent's level-up effect.
 */
using UnityEngine;
using System.Collections.Generic;
using System;
using dradevan.Tools;
using static SomeCode;
using Debug = dradevan.Tools.Debug;


public class V2_UIRoot_ShuXingView_Node_CS : MonoBehaviour
{
    //这个控件的索引
    [HideInInspector]
    public int i_Index_Node = 0;

    /// <summary>
    /// Set in Init; every click handler goes through it, so Init must run before any click arrives.
    /// </summary>
    private V2_UIRoot_ShuXingView_CS v2_UIRoot_ShuXingView_CS = null;
    //下拉
    public GameObject obj_XiaLa;
    public GameObject obj_jinbi;
    public GameObject obj_xingxing;
    public GameObject obj_shengji_tiao;
    //属性名
    public UILabel label_text_xiala;
    public UISprite sprite_icon;
    //吧boxColider组件公用吧
    public BoxCollider box;

    //升级条件，升级费用
    public GameObject obj_Key_level;
    public GameObject obj_Key_max;

    //描述，3升级费用，等级，需要开启星星
    public UILabel[] label_text;

    //升级属性所需金币灵魂ID
    private int iPayType = 2;
    //当前左侧显示文本
    private string strMiaoShu = string.Empty;

    //当前等级
    private int iLevel = 0;
    //最大等级
    private int iLevel_max = 0;
    //升级需要的金币
    private int ShengJi_JinBi = 0;
    //是否能升级
    private bool isShengJi = false;

    //添加教程
    public TeachInfo teachInfo_Click;
    //=================添加满级一键升级
    //背景开启
    [HideInInspector]
    public bool isOpened = false;

    //当前的属性ID
    private int ID = 0;
    //当前要升级至多少星星
    private int iNeedStar = 0;
    //获取配置文件中的信息
    private Read_Data_Node read_Data_Node;

    //一键满级文本 obj_New_Key
    public GameObject obj_New_Key;
    //消耗钻石
    public UILabel label_xiaohao_zuanshi;
    /// <summary>
    /// Read from field 10 only in Reader_Key, so Click_OneKeyFull sees the real cost only after the
    /// row has been selected at least once.
    /// </summary>
    private int i_xiaohao_zuanshi;

    //存放添加的特效
    public GameObject objBorder01;
    //特效父物体
    public Transform transEffectParent = null;
    //满级现金按钮文字
    public GameObject objMaxLevelRMB;
    //满级宝石按钮文字
    public GameObject objMaxLevelGem;
    //按钮文字标签
    public UILabel labelRMBPrice;

    //升级点击背景图片
    public GameObject obj_New_Kuang;
    //升级条进度
    public UISprite spriteFill_shengji;

    //打开这个关闭Box碰撞器时展开的size，与center
    private Vector3 v3_box_open_center = new Vector3(0f, -45f, 0);
    /// <summary>
    /// Closed, the box spans y 87.5 to -87.5. Open, center -45 with height 260 spans 85 to -175, so
    /// the top edge barely moves and the collider grows 87.5 downward over the dropdown.
    /// </summary>
    private Vector3 v3_box_open_size = new Vector3(635, 260, 0);
    private Vector3 v3_box_close_center = new Vector3(0f, 0f, 0);
    private Vector3 v3_box_close_size = new Vector3(635, 175, 0);

    /// <summary>
    /// Used only by the parent's SetXiaLa: v3_pos is the home spot, and v3_pos_2 applies while a
    /// row above is expanded. Both stay zero unless the parent assigns them.
    /// </summary>
    [HideInInspector]
    public Vector3 v3_pos = Vector3.zero;
    [HideInInspector]
    public Vector3 v3_pos_2 = Vector3.zero;
    /// <summary>
    /// Exposes the config ID so the parent can match it against an Enum_CommonProperty value.
    /// </summary>
    public int attrID
    {
        get
        {
            return ID;
        }
    }

    void Start()
    {
    }
    //初始化节点信息
    public void Init_V2_UIRoot_ShuXingView_Node(V2_UIRoot_ShuXingView_CS v2_UIRoot_ShuXingView_CS, int index, Read_Data_Node read_Data_Node)
    {
        // label_text needs indexes 0 to 4, and the config array needs numeric entries in fields 0,
        // 3, 7, 9 and 10 across this class, because int.Parse throws on anything else.
        this.v2_UIRoot_ShuXingView_CS = v2_UIRoot_ShuXingView_CS;
        i_Index_Node = index;

        this.read_Data_Node = read_Data_Node;

        iPayType = int.Parse(read_Data_Node.strStageStarData[9]);
        //内部静态索引
        ID = int.Parse(read_Data_Node.strStageStarData[0]);


        //描述文本
        label_text[0].text = read_Data_Node.strStageStarData[1];

        //满级文本label[1],labe[2]进度label,文本
        iLevel_max = int.Parse(read_Data_Node.strStageStarData[7]);
        label_text[1].text = "满级:LV" + iLevel_max;

        //icon
        sprite_icon.spriteName = read_Data_Node.strStageStarData[4];


        //加点升级需要的星星
        iNeedStar = int.Parse(read_Data_Node.strStageStarData[3]);
        // A plain comparison: with a need of 25, 30 collected stars unlock the row and 24 do not.
        int starCount = ConstValue.starGetAll;
        isShengJi = starCount >= iNeedStar;


        // Locked rows hide the progress text and bar and show the star requirement in
        // label_text[4] instead.
        if (isShengJi)
        {
            label_text[2].gameObject.SetActive(true);
            obj_shengji_tiao.SetActive(true);
            obj_Key_level.SetActive(false);
        }
        else
        {
            label_text[2].gameObject.SetActive(false);
            obj_shengji_tiao.SetActive(false);
            obj_Key_level.SetActive(true);
            label_text[4].text = iNeedStar + "开启";
        }
        //读取配置文件解析描述文本
        ReaderString_MiaoShu();
    }
    //按下加号键读取数据
    public void Reader_Key(ref bool isJinBi, ref string label_3, ref string label_4, ref string label_5, ref bool isRMB)
    {
        // Rereads the config and star count on every selection, so a row unlocked by stars gained
        // after Init becomes upgradable the next time it is selected.
        iPayType = int.Parse(read_Data_Node.strStageStarData[9]);
        //内部静态索引
        ID = int.Parse(read_Data_Node.strStageStarData[0]);

        //加点升级需要的星星 读取配置文件
        iNeedStar = int.Parse(read_Data_Node.strStageStarData[3]);
        int starCount = ConstValue.starGetAll;
        isShengJi = starCount >= iNeedStar;
        //钻石
        i_xiaohao_zuanshi = int.Parse(read_Data_Node.strStageStarData[10]);
        isJinBi = isShengJi;

        if (isShengJi)
        {
            // The next-level coin cost is entry iLevel of field 8, so field 8 needs at least
            // iLevel_max entries. Example: "0*100*250" at level 1 gives 100, and a cost of 0 gives
            // the free text. At max, label_3 stays as passed in.
            if (iLevel < iLevel_max)
            {
                obj_jinbi.SetActive(isShengJi);
                obj_xingxing.SetActive(!isShengJi);
                //按下加号多少金币
                string str = read_Data_Node.strStageStarData[8];
                string[] strs = str.Split('*');
                if (strs != null)
                {
                    ShengJi_JinBi = int.Parse(strs[iLevel]);
                    if (ShengJi_JinBi == 0)
                    {
                        label_3 = "免费升级";
                    }
                    else
                    {
                        label_3 = ShengJi_JinBi.ToString();
                    }
                }
            }
            else
            {
                LevelUp_Max();
            }
            label_text[2].gameObject.SetActive(true);
            obj_shengji_tiao.SetActive(true);
            obj_Key_level.SetActive(false);
        }
        else
        {
            label_text[2].gameObject.SetActive(false);
            obj_shengji_tiao.SetActive(false);
            obj_Key_level.SetActive(true);
            label_4 = iNeedStar + "开启";
            label_text[4].text = label_4;
        }
        // Types 2 and 3 write the diamond cost into label_5, and types 3 and 4 set isRMB. Types 1
        // and 4 leave label_5 as passed, and any other value changes neither.
        switch (iPayType)
        {
            case 1:
                isRMB = false;
                break;
            case 2:
                label_5 = i_xiaohao_zuanshi.ToString();
                isRMB = false;
                break;
            case 3:
                label_5 = i_xiaohao_zuanshi.ToString();
                isRMB = true;
                break;
            case 4:
                isRMB = true;
                break;
        }
        Debug.Log(">>>>>>>iPayType: " + iPayType + "  label_3: " + label_3 +
            "   label_4: " + label_4 + "  label_5: " + label_5 + "  isRMB: " + isRMB);
    }

    //读取配置文件解析描述文本
    private void ReaderString_MiaoShu()
    {
        //设置当前属性
        iLevel = CommonPropertyManager.Get_Level_ShuXing(ID);
        // The level always comes from saved data, so the row reflects levels saved by any path,
        // including the one-key upgrades.
        if (iLevel == 0)
        {
            label_text[2].text = 0 + "/" + iLevel_max;
        }
        else
        {
            label_text[2].gameObject.SetActive(true);
            label_text[2].text = iLevel + "/" + iLevel_max;
            obj_Key_level.SetActive(false);
        }

        string str = read_Data_Node.strStageStarData[2];
        //转换符转换成属性当前具体值
        //读一次格式n%纪录一次
        str = str.Replace("n", string.Empty);
        Enum_CommonProperty enumProperty = (Enum_CommonProperty)ID;
        //根据传回来的字符转换成float显示
        float fValue = CommonPropertyManager.GetCommonProperty(enumProperty);
        //XYZ判断
        if (str.IndexOf("X") >= 0)
        {
            fValue *= 100;
            str = str.Replace("X", fValue.ToString());
        }
        else if (str.IndexOf("Y") >= 0)
        {
            str = str.Replace("Y", fValue.ToString());
        }
        else if (str.IndexOf("Z") >= 0)
        {
            str = str.Replace("Z", fValue.ToString());
        }
        strMiaoShu = str;
        // Level 3 of 10 gives a fill of 0.3. A max of 0 with level 0 takes this branch because
        // 0>=0, so the division is never reached.
        if (iLevel >= iLevel_max)
        {
            iLevel = iLevel_max;
            spriteFill_shengji.fillAmount = 1;
        }
        else
        {
            spriteFill_shengji.fillAmount = (float)iLevel / (float)iLevel_max;
        }
    }




    /// <summary>
    /// 按钮点击生命周期
    /// </summary>
    //选择 
    public void Click_Select()
    {

        // Going through the parent refreshes every row's frame and the shared labels; the tutorial
        // then advances one step whenever TeachBLL exists.
        v2_UIRoot_ShuXingView_CS.Click_Select(i_Index_Node);
        //添加教程
        if (TeachBLL.ins != null)
        {
            TeachBLL.ins.NextStep();
        }
    }
    //下拉
    public void Click_XiaLa()
    {

        v2_UIRoot_ShuXingView_CS.SetXiaLa(i_Index_Node);
    }
    //升级 付费点击升级按钮
    public void Click_ShengJi()
    {

        Debug.Log("升级---" + i_Index_Node + " " + isShengJi);

        // Locked rows get the star message. Unlocked rows with enough coins and below max pay
        // ShengJi_JinBi, as set by Reader_Key or LevelUp_Ok. Example: a cost of 100 with 80 coins
        // opens the buy prompt, while a maxed row with enough coins does nothing.
        if (isShengJi)
        {

            if (ShengJi_JinBi <= GodBLL.publicData.attrJinBi)
            {
                if (iLevel < iLevel_max)
                {
                    GodBLL.publicData.JinBi_Cut(ShengJi_JinBi);
                    GodBLL.ins.anchorRT.DrawJinBi();
                    LevelUp_Ok();
                    Click_Select();
                    ShowEffect_LevelUp();
                }
            }
            else
            {
                Transform trannew = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK_Close, "是否[00ff00]2元[-]购买[00ff00]5000金币[-]"
                    , PushView, null);
                MessageBox.SetMessageBox_2(trannew, MessageBox.Enum_Word_Type.购买, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
            }
        }
        else
        {
            Transform tran = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "获得足够的星星\n自动开启", null, null);
            MessageBox.SetMessageBox_2(tran, MessageBox.Enum_Word_Type.确定, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
        }
    }
    //显示升级属性动画
    private void ShowEffect_LevelUp()
    {
        v2_UIRoot_ShuXingView_CS.ShowEffect_LevelUp();
    }
    void PushView()
    {
        // Buys the fixed 5000-coin pack; on success the coins are added and the top bar redrawn,
        // but the upgrade is not retried.
        GodBLL.publicData.Click_Push_JinBi(Enum_PayCodeType.金币5000, CallBack_JinBi);
    }
    void CallBack_JinBi(List<object> list, Enum_PayResult result)
    {
        if (result == Enum_PayResult.Success)
        {
            GodBLL.publicData.JinBi_Add(5000);
            GodBLL.ins.anchorRT.DrawJinBi();
        }
    }
    //升级
    private void LevelUp_Ok()
    {
        // Increments first, so the cost read next belongs to the following level. On reaching max
        // no cost is read, and going from 4 to 5 of 5 just shows 5/5.
        iLevel++;
        //重新获取升级条需要的金币
        string str = read_Data_Node.strStageStarData[8];
        string[] strs = str.Split('*');
        if (strs != null)
        {
            if (iLevel < iLevel_max)
            {
                ShengJi_JinBi = int.Parse(strs[iLevel]);
                if (ShengJi_JinBi == 0)
                {
                    label_text[3].text = "免费升级";
                }
                else
                {
                    label_text[3].text = ShengJi_JinBi.ToString();
                }
            }
            label_text[2].text = iLevel + "/" + iLevel_max;
            LevelUp_Max();
        }
    }
    //是否满级
    public bool LevelUp_Max()
    {
        //保存等级
        CommonPropertyManager.Save_Level_ShuXing(ID, iLevel);
        ReaderString_MiaoShu();
        if (iLevel >= iLevel_max)
        {
            iLevel = iLevel_max;
            label_text[2].text = iLevel + "/" + iLevel_max;
            label_text[2].gameObject.SetActive(true);
            obj_shengji_tiao.SetActive(true);
            spriteFill_shengji.fillAmount = 1;
            return true;
        }
        spriteFill_shengji.fillAmount = (float)iLevel / (float)iLevel_max;
        return false;
    }
    //选择当前选项选中颜色
    public void Set_ClickSelect(bool b, ref string str)
    {
        //必须限制条件，否则选中显示不正确
        obj_New_Kuang.SetActive(b);
        // Rebuilt on each selection so the text tracks the saved level and the current property
        // value.
        ReaderString_MiaoShu();
        str = strMiaoShu;
    }
    //SetActive整体设置 下拉
    public void Set_XiaLa_Box(bool b)
    {
        // isOpened mirrors the dropdown state, and the collider is resized to match.
        obj_XiaLa.SetActive(b);
        isOpened = b;
        if (b)
        {
            box.center = v3_box_open_center;
            box.size = v3_box_open_size;
        }
        else
        {
            box.center = v3_box_close_center;
            box.size = v3_box_close_size;
        }
    }
    //检测钻石数量
    public void Click_OneKeyFull()
    {

        Debug.Log("一键满级 需要钻石: " + i_xiaohao_zuanshi);
        // The empty branch lets unlocked rows fall through; locked rows get the star message and
        // stop.
        if (isShengJi)
        {
        }
        else
        {
            Transform tran = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "获得足够的星星\n自动开启", null, null);
            MessageBox.SetMessageBox_2(tran, MessageBox.Enum_Word_Type.确定, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
            return;
        }
        // 已满级: 同金币升级, 不再扣钻石
        if (iLevel >= iLevel_max)
        {
            return;
        }

        // attrGouYu is compared with the diamond cost. Enough diamonds deducts the cost and saves
        // the max level directly, skipping the per-level coin costs.
        if (GodBLL.publicData.attrGouYu >= i_xiaohao_zuanshi)
        {
            GodBLL.publicData.Change_Num_XiaoZuanShi(-i_xiaohao_zuanshi, true);
            CommonPropertyManager.Save_Level_ShuXing(ID, iLevel_max);
            iLevel = iLevel_max;
            Click_Select();
            ShowEffect_LevelUp();

        }
        else
        {
            // When short, the by-ref call fills someCode, the prompt text and iValue_ZuanShi for a
            // diamond pack. Confirming the prompt calls Push_ZuanShi_View.
            string str_txt = string.Empty;
            iValue_ZuanShi = 0;
            GodBLL.publicData.Click_Get_ZuanShi_ID_SomeCode(i_xiaohao_zuanshi, ref someCode, ref str_txt, ref iValue_ZuanShi);
            Transform tranPopup = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK_Close, str_txt,
                Push_ZuanShi_View, null);
            MessageBox.SetMessageBox_2(tranPopup, MessageBox.Enum_Word_Type.购买, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
        }
        // Redraws both currency displays on every path past the early returns, including the
        // shortfall prompt.
        if (GodBLL.ins.anchorRT != null)
        {
            GodBLL.ins.anchorRT.DrawGouYu();
            GodBLL.ins.anchorRT.DrawJinBi();
        }
    }
    //一键满级-rmb
    public void Click_OneKeyFull_RMB()
    {
        if (isShengJi)
        {
        }
        else
        {
            Transform tran = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "获得足够的星星\n自动开启", null, null);
            MessageBox.SetMessageBox_2(tran, MessageBox.Enum_Word_Type.确定, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
            return;
        }
        // 已满级: 不再付费
        if (iLevel >= iLevel_max)
        {
            return;
        }
        // Pays through PayALL; only a Success result saves the max level, so any other result
        // leaves the row unchanged.
        PayALL.Pay_New(Enum_PayCodeType.属性满级, CallBack_ShuXing_Full, null);
    }
    void CallBack_ShuXing_Full(List<object> nothing, Enum_PayResult result)
    {
        if (result == Enum_PayResult.Success)
        {
            Debug.Log(">>>>>>>>>Success<<<<<<<<<<<<" + (Enum_CommonProperty)ID);
            CommonPropertyManager.Save_Level_ShuXing(ID, iLevel_max);
            iLevel = iLevel_max;
            Click_Select();
            ShowEffect_LevelUp();
        }
    }

    /// <summary>
    /// Filled on Click_OneKeyFull's shortfall path and read later by the push and its callback, so
    /// they carry the chosen pack across the prompt and purchase.
    /// </summary>
    private int iValue_ZuanShi = 0;
    private Enum_PayCodeType someCode = Enum_PayCodeType.None;
    void Push_ZuanShi_View()
    {
        GodBLL.publicData.Click_Push_ZuanShi(someCode, CallPayCallBack_ZuanShi);
    }
    void CallPayCallBack_ZuanShi(List<object> list, Enum_PayResult result)
    {
        if (result == Enum_PayResult.Success)
        {

            GodBLL.publicData.Change_Num_XiaoZuanShi(iValue_ZuanShi, true);
            // The retry reruns every check, so a diamond count that is still short opens the
            // prompt again.
            Click_OneKeyFull();
        }
    }


    /// <summary>
    /// 显示高亮边框
    /// </summary>
    /// <param name="show"></param>
    public void ShowHideBorder(bool show)
    {
        objBorder01.SetActive(show);
    }
}
