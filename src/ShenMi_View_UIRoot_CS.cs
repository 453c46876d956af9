/*
 * Builds and drives a purchase panel. InitData_ShenMiView chooses one of three sub-views, fills
 * the 礼盒 view from item table data and the current discount, and Click_GouMai then routes the
 * purchase by that view. A 礼盒 is paid from the balance in attrGouYu; when that is too low, a
 * message box offers a top-up payment whose success credits iValue_ZuanShi and retries the
 * purchase. The click and callback methods read fields set during InitData_ShenMiView (ID_5,
 * node_lihe, iZuanShi_xiaohao, enumType_View), so it must run first. Closing runs
 * OnCallBackBeforeDestroy once and destroys the panel immediately.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan.Item;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

public class ShenMi_View_UIRoot_CS : MonoBehaviour
{
    /// <summary>
    /// Selects the shown sub-panel; None matches no case in the switches, so clicks then do
    /// nothing.
    /// </summary>
    private enum EnumType_View
    {
        None = -1,
        界面_礼包,
        界面_礼盒,
        界面_冲客,
    }
    
    public GameObject obj_libao;
    public GameObject obj_lihe;
    
    public GameObject obj_zhekou;
    public GameObject obj_chongke;

    public UISprite sprite_icon;
    public UISprite sprite_bg;
    public UILabel[] label_text;
    
    /// <summary>
    /// Price charged for the 礼盒 after any discount; set by RefreshZuanShi and compared with
    /// attrGouYu in LiHe_GouMai.
    /// </summary>
    private int iZuanShi_xiaohao = 0;
    /// <summary>
    /// Amount credited after a successful top-up; filled by reference in
    /// Click_Get_ZuanShi_ID_SomeCode.
    /// </summary>
    private int iValue_ZuanShi;
    /// <summary>
    /// Result of GetIndexArray; here it is only checked against -1.
    /// </summary>
    private int indexArray;
    
    /// <summary>
    /// 礼盒礼包的神秘ID
    /// </summary>
    private int ButtonID = 1;
    /// <summary>
    /// Pay code for the chosen 礼包, later overwritten by reference in LiHe_GouMai with the top-up
    /// code that TuiSong_ZuanShi pays.
    /// </summary>
    private SomeCode.Enum_PayCodeType ID_SomeCode = SomeCode.Enum_PayCodeType.None;
    /// <summary>
    /// Candidate table IDs: InitData_ShenMiView treats indices 0 to 2 as 礼包 and later indices as
    /// 礼盒.
    /// </summary>
    private int[] ID_Ran = { 30056 ,
                             30002, 30006, 30054,
                             30037, 30038, 30039 };

    private EnumType_View enumType_View = EnumType_View.None;

    public delegate void CallBackBeforeDestroy();
    /// <summary>
    /// Invoked once by Click_X just before the panel is destroyed.
    /// </summary>
    public CallBackBeforeDestroy OnCallBackBeforeDestroy;


    public Role3D theForm3D;

    private void Start()
    {}
    
    /// <summary>
    /// Node of the item named in the 礼盒's text_piaoZi entry; supplies the icon and the count label.
    /// </summary>
    private DaoJu_Node_33 node = null;
    /// <summary>
    /// Table node for ID_5; its iZuanShi_Sell is the base price in RefreshZuanShi.
    /// </summary>
    private DaoJu_Node_33 node_lihe = null;

    /// <summary>
    /// Table ID drawn from ID_Ran; shared by view setup, purchase and Save_LiHe.
    /// </summary>
    private int ID_5;
    /// <summary>
    /// Must run before any click handler, because it sets the view type, ID_5, the nodes and the
    /// price that they read.
    /// </summary>
    public void InitData_ShenMiView(int ButtonID)
    {
        this.ButtonID = ButtonID;
        enumType_View = EnumType_View.None;
        bool isChongke = GodBLL.IsHaveChongKe(RoleData.NSNS_FormType.Newgirl);
        // With isChongke forced to true, the 冲客 branch below is never entered and the random ID
        // path always runs.
        isChongke = true;
        Debug.Log(ButtonID + " 是否有新买的 女主播--" + isChongke + "  手动加载  女主播屏蔽了---");
        obj_zhekou.SetActive(false);
        if (this.ButtonID == 1 && !isChongke)
        {
            Debug.Log("弹出女主播界面--");
            theForm3D.SetForm(RoleData.NSNS_FormType.Newgirl);
            enumType_View = EnumType_View.界面_冲客;
        }
        else
        {
            theForm3D.objParentHero.SetActive(false);
            // i indexes ID_Ran; the bounds passed are 3 and Length - 1, which is 6 for seven
            // entries.
            int i = ConstTools.RandomInRange(3, ID_Ran.Length - 1);
            ID_5 = ID_Ran[i];
            Read_Data_33.Enum_ID_LiBao LiBaoType = Read_Data_33.Enum_ID_LiBao.None;
            // Only indices 0 to 2 map ID_5 onto a 礼包 pay code through Read_Data_33.Enum_ID_LiBao;
            // a value matching no case leaves ID_SomeCode unchanged.
            if (i >= 0 && i <= 2)
            {
                LiBaoType = (Read_Data_33.Enum_ID_LiBao)ID_5;
                switch (LiBaoType)
                {
                    case Read_Data_33.Enum_ID_LiBao.终极大礼包:
                        ID_SomeCode = SomeCode.Enum_PayCodeType.终极大礼包;
                        break;
                    case Read_Data_33.Enum_ID_LiBao.复活大礼包:
                        ID_SomeCode = SomeCode.Enum_PayCodeType.复活大礼包;
                        break;
                    case Read_Data_33.Enum_ID_LiBao.超值大礼包:
                        ID_SomeCode = SomeCode.Enum_PayCodeType.超值大礼包;
                        break;
                }
                enumType_View = EnumType_View.界面_礼包;
            }
            else
            {
                enumType_View = EnumType_View.界面_礼盒;
            }
            Debug.Log("随机 神秘礼包--" + i + "   " + LiBaoType + "   " + ID_5 + "   enumType_View: " + enumType_View);
        }
        //神秘礼包 这里 屏蔽了 固定了礼盒   
        enumType_View = EnumType_View.界面_礼盒;
        switch (enumType_View)
        {
            case EnumType_View.界面_冲客:
                obj_chongke.SetActive(true);
                obj_libao.SetActive(false);
                obj_lihe.SetActive(false);
                break;
            case EnumType_View.界面_礼包:
                obj_chongke.SetActive(false);
                obj_libao.SetActive(true);
                obj_lihe.SetActive(false);
                // The 礼包 panel holds one child per ID, named by the ID's decimal text.
                obj_libao.transform.FindChild(ID_5.ToString()).gameObject.SetActive(true);
                break;
            case EnumType_View.界面_礼盒:
                obj_chongke.SetActive(false);
                obj_libao.SetActive(false);
                obj_lihe.SetActive(true);

                // The discount badge shows for any discount state other than None.
                if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.None)
                {
                    obj_zhekou.SetActive(false);
                }
                else
                {
                    obj_zhekou.SetActive(true);
                }
                
                // ID_5 was set in the else branch above, which always runs while isChongke is
                // forced true.
                node_lihe = GodBLL.publicData.Get_DaoJu_Node(ID_5);
                 //刷新 机会钻石 界面....
                label_text[0].text = node_lihe.textName;
                // text_piaoZi is read as "id*count": "12*3" gives it_Index 12 and it_num 3, and
                // int.Parse throws on any other shape.
                string[] s = node_lihe.text_piaoZi.Split('*');
                int it_Index = int.Parse(s[0]);
                int it_num = int.Parse(s[1]);
                // -1 means the 礼盒's enumIndex is none of the four items GetIndexArray knows; the
                // method then stops with only the name label filled.
                indexArray = GetIndexArray(node_lihe.enumIndex);
                if(indexArray == -1)
                {
                    Debug.LogError("数据错误2----:" + indexArray);
                    return;
                }
                
                node = null;
                node = GodBLL.publicData.Get_DaoJu_Node(it_Index);
                // Returning here leaves icon and count labels unfilled and skips RefreshZuanShi,
                // so iZuanShi_xiaohao keeps its previous value.
                if(node == null)
                {
                    Debug.LogError("数据错误1----:" + it_Index + " x " + it_num);
                    return;
                }
                
                sprite_icon.spriteName = node.iconName;
                sprite_bg.spriteName = node.iconName_bg;
                
                label_text[1].text = node.textName + "x" + it_num;
                
                //验证是否 打折
                RefreshZuanShi();
           
                break;
        }
    }
    ///<summary>刷新钻石的 显示</summary>
    private void RefreshZuanShi()
    {
        // label_text[2] and [3] show the list price, and [4] the discounted price that LiHe_GouMai
        // charges.
        if (node_lihe != null)
        {
            
            label_text[2].text = "原价[ffff00]" + node_lihe.iZuanShi_Sell + "[-]钻石";
            // Reset to full price on every call so a discount is never applied on top of an
            // earlier one.
            iZuanShi_xiaohao = node_lihe.iZuanShi_Sell;
            label_text[3].text = iZuanShi_xiaohao.ToString();
            
            // Integer division truncates: a list price of 99 becomes 99 * 8 / 10 = 79 under 八折活动
            // and 99 / 2 = 49 under 五折活动.
            if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.八折活动)
            {
                iZuanShi_xiaohao = (node_lihe.iZuanShi_Sell * 8/10);
            }
            else if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.五折活动)
            {
                iZuanShi_xiaohao = node_lihe.iZuanShi_Sell / 2;
            }
            
            label_text[4].text = "现在只需[a4f97f]" + iZuanShi_xiaohao + "[-]钻石";
            
            dradevan.Tools.ConstTools.RefreshMoney();
        }
    }

    /// <summary>换算成数组中的第几个值</summary>
    private int GetIndexArray(int enumID)
    {
        // Maps four item kinds to 0 to 3 in the order listed; any other ID returns -1, which
        // InitData_ShenMiView treats as a data error.
        Enum_ItemID _index = (Enum_ItemID)enumID;
        Debug.Log(">>>>>>>>>>>: " + _index);
        switch (_index)
        {
            case Enum_ItemID.Revive_2_6:
                return 0;
            case Enum_ItemID.gaojichognci_3:
                return 1;
            case Enum_ItemID.jiluyi_10:
                return 2;
            case Enum_ItemID.fuhuo_6:
                return 3;
            default:
                return -1;
        }
    }
    /// <summary>直接购买礼盒</summary>
    private void LiHe_GouMai()
    {
        // Buys only when the balance covers the price; a balance of 50 against a price of 79 goes
        // to the top-up path with a shortfall of 29.
        if (GodBLL.publicData.attrGouYu >= iZuanShi_xiaohao)
        {
            // The item is granted before the charge, and Click_X then closes the panel.
            Save_LiHe(ID_5);
            GodBLL.publicData.Change_Num_XiaoZuanShi(-iZuanShi_xiaohao);
            
            RefreshZuanShi();
            Click_X();
        }
        else
        {
            Debug.Log("守护不足界面-----钻石不足----弹出计费点--" + iZuanShi_xiaohao + "  需要判断 要购买的 钻石数量 是 二者之差:" + (iZuanShi_xiaohao - GodBLL.publicData.attrGouYu));
            
            string m_point = string.Empty;
            // Passes the shortfall; the call fills ID_SomeCode, the message text m_point and
            // iValue_ZuanShi by reference, which TuiSong_ZuanShi and CallPayCallBack_ZuanShi read
            // later.
            GodBLL.publicData.Click_Get_ZuanShi_ID_SomeCode(iZuanShi_xiaohao - GodBLL.publicData.attrGouYu, ref ID_SomeCode, ref m_point, ref iValue_ZuanShi);
            
            // TuiSong_ZuanShi is handed to the message box as its callback; the top-up payment
            // starts only when that callback runs.
            Transform t = MessageBox.ShowMessageBox(
                            MessageBox.Enum_Type.ButtonOK_Close,
                                 m_point,
                                 TuiSong_ZuanShi
                            );
            MessageBox.SetMessageBox_2(t,
                       MessageBox.Enum_Word_Type.购买,
                       MessageBox.Enum_Word_Type.None,
                       MessageBox.Enum_Word_Type.中键背景,
                       MessageBox.Enum_Word_Type.None
                       );
        }
    }
    private void TuiSong_ZuanShi()
    {
        // Pays with the ID_SomeCode left by the last shortfall calculation in LiHe_GouMai.
        GodBLL.publicData.Click_Push_ZuanShi(ID_SomeCode, CallPayCallBack_ZuanShi);
    }
    private void CallPayCallBack_ZuanShi(List<object> list, Enum_PayResult result)
    {
        // On success the credited amount is added, then Click_GouMai retries; for 礼盒 that
        // re-enters LiHe_GouMai, which buys if the new balance covers the price or offers another
        // top-up otherwise.
        if (result == Enum_PayResult.SUCCESS)
        {
            GodBLL.publicData.Change_Num_XiaoZuanShi(iValue_ZuanShi);
            
            Click_GouMai();
            
            RefreshZuanShi();
        }
    }
    #region 点击 购买 按钮~~
    public void Click_GouMai()
    {
        // Routes by the view chosen in InitData_ShenMiView; with the view still None, nothing
        // happens.
        switch (enumType_View)
        {
            case EnumType_View.界面_冲客:
                PayALL.Pay_New(SomeCode.Enum_PayCodeType.优惠冲客, CallBack_ShenMi);
                break;
            case EnumType_View.界面_礼包:
                PayALL.ID5_Pay = ID_5;
                
                PayALL.Pay_New_Give_LiBao(ID_SomeCode, CallBack_ShenMi, true);
                break;
            case EnumType_View.界面_礼盒:
                LiHe_GouMai();
                break;
        }
    }
    #endregion
    #region 点击 关闭 按钮~~
    public void Click_X()
    {
        // The callback is cleared after one use so it runs at most once; DestroyImmediate removes
        // the panel within this call rather than at the end of the frame.
        if (gameObject)
        {
            if (OnCallBackBeforeDestroy != null)
            {
                OnCallBackBeforeDestroy();
                OnCallBackBeforeDestroy = null;
            }
            DestroyImmediate(gameObject);
        }
    }
    #endregion
    #region 回调处理~~~
    private void CallBack_ShenMi(List<object> list, Enum_PayResult result)
    {
        // Only the 冲客 view acts on success: it unlocks the role, creates the HuaZhuangJianRoot_33
        // UI and, if that prefab was created, calls ClearUI_NoAll with its name and closes this
        // panel; 礼包 and 礼盒 results do nothing here.
        if (result == Enum_PayResult.SUCCESS)
        {
            switch (enumType_View)
            {
                case EnumType_View.界面_冲客:
                    GodBLL.ins.UnlockTheRole(RoleData.NSNS_FormType.Newgirl);
                    Transform t = dradevan.Tools.ConstTools.NewPrefab(
                        Enum_PrefabName.HuaZhuangJianRoot_33.ToString(),
                         Enum_PrefabType.UI,
                         Enum_PoolName.UI.ToString());
                    if (t)
                    {
                        GodBLL.ins.ClearUI_NoAll(Enum_PrefabName.HuaZhuangJianRoot_33.ToString());
                        Click_X();
                    }
                    break;
                case EnumType_View.界面_礼包:
                    break;
                case EnumType_View.界面_礼盒:
                    break;
            }
        }
    }
    #endregion
    #region 自动存储~~
    private void Save_LiHe(int id_5_send)
    {
        int itemId = 0;
        int num = 0;
        // Only IDs recognised by Is_In_LiHe_ID_5 are expanded into an item ID and count; a zero in
        // either skips both the grant and the currency redraw.
        if (GodBLL.publicData.Is_In_LiHe_ID_5(id_5_send))
        {
            GodBLL.publicData.From_NewItemGroup_To_Item(GodBLL.publicData.Get_DaoJu_Node(id_5_send), out itemId, out num);
            if (itemId != 0 && num != 0)
            {
                GodBLL.publicData.ChangeItemNum_ShowPopupLabel((Enum_ItemID)GodBLL.publicData.From_ID5_To_EnumIndex(itemId), num);
                if (GodBLL.ins.anchorRT != null)
                {
                    GodBLL.ins.anchorRT.DrawJinBi();
                    GodBLL.ins.anchorRT.DrawGouYu();
                }
            }
        }
    }
    #endregion
}
