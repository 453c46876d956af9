/*
 * Shows one offer in a panel and handles its purchase. InitLiBaoView takes an ID, or with 0 picks
 * a free gift, ID_Ran[0] or a random ID_Ran entry from the stage and saved flags, then fills
 * either a 礼盒 view priced from the attrGouYu balance or a 礼包 view with one icon per content and a
 * pay-code price. ClickGet acts on the type recorded there. A successful 礼包 payment, the free gift
 * and cancelling end in DestroyMyself, which runs OnCallBack_LiBao once, redraws the coin display
 * and destroys the panel.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

public class new_LiBaoView_CS : MonoBehaviour
{
    /// <summary>
    /// Purchase kind recorded during view setup; ClickGet branches on it, and None, the field's
    /// default, matches no branch.
    /// </summary>
    private enum Enum_LiBao_Type
    {
        None = 0,
        礼包,
        礼盒,
        免费赠送,
        新手特惠,
    }
    //ID_5 ~~
    private static int[] ID_Ran = {30003,
                                    30079,30080,
                                    30037,30038,
                                    30039 ,
                                    30054,
    };
    public GameObject obj_Key_new;
    /// <summary>
    /// Hidden only for the free-gift case and shown for every other offer.
    /// </summary>
    public GameObject obj_Key_XX;
    public UILabel labe_rmb;
    public UILabel label_zuanshi;

    public UILabel label_text;

    /// <summary>
    /// 礼包 node found in list_DaoJu_LiBao; CallBack grants its contents. The 礼盒 branch declares its
    /// own local node33, so this field is not set there.
    /// </summary>
    private DaoJu_Node_33 node33 = null;
    private int id_LiBao;
    /// <summary>
    /// Discounted 礼盒 price charged by ClickGet; reset to 0 at the start of each InitLiBaoView with
    /// a non-zero ID.
    /// </summary>
    private int iValue_ZuanShi;

    public GameObject obj_Libaos;
    public GameObject obj_RMB;
    public GameObject obj_ZuanShi;
    public GameObject obj_MianFei;

    /// <summary>购买处理的 回调处理 修改 钻石的值到界面上去</summary>
    public delegate void CallBack_LiBao();
    /// <summary>
    /// OnCallBack_LiBao runs once from DestroyMyself, event_Key_Left from ClickCancel,
    /// event_Key_Right after a successful 礼包 payment, and OnCallback_NetSdk after the 欢乐复活礼包 SDK
    /// payment whatever its result.
    /// </summary>
    public CallBack_LiBao OnCallBack_LiBao = null;
    public delegate void Event_Key_Left();
    public Event_Key_Left event_Key_Left = null;
    public delegate void Event_Key_Right();
    public Event_Key_Right event_Key_Right = null;
    public AndroidManager.delPayCallBack OnCallback_NetSdk = null;

    public GameObject obj_TeJia;
    //购买用的参数
    private Enum_LiBao_Type enum_LiBao_Type;

    /// <summary>
    /// When set, ClickCancel clears it instead of asking liBaoPushBLL to show the next offer.
    /// </summary>
    [HideInInspector]
    public bool isOneView = false;
    void Start()
    {
        // Both effects are parented to obj_Key_new, which must be assigned before Start runs.
        dradevan.Tools.ConstTools.NewPrefab_Effect("Eff_UI_YJMJ02", obj_Key_new.transform);
        dradevan.Tools.ConstTools.NewPrefab_Effect("Eff_UI_lijigoumai_huo", obj_Key_new.transform);
    }
    public UIGrid grid;
    public UILabel lable_tittle;
    /// <summary>
    /// ID_Curr starts at ID_Ran[0], the entry used for the stage 2 case and for the high roll
    /// below; indices from 1 up form the random pool.
    /// </summary>
    int ID_Curr = ID_Ran[0];
    int i_index_array = 0;
    /// <summary>
    /// Checks in order: the free gift on stage 1 until the teach gift is recorded; then ID_Ran[0]
    /// on stage 2 until 新手特惠 is bought; otherwise a random entry.
    /// </summary>
    private void InitLiBaoView_Ran()
    {
        bool isGetTeach = PlayerPrefsManager.LiBao_IsEarn_TeachLiBao();
        bool isGet_XinShou = PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui();
        Debug.Log("当前关卡: " + ConstValue.iStageIndex + "  isGetTeach: " + isGetTeach + "    isGet_XinShou: " + isGet_XinShou);
        ID_Curr = ID_Ran[0];
        obj_Key_XX.SetActive(true);
        // The free gift returns before InitLiBaoView, so no ID, node or price is set for it.
        if (isGetTeach == false && ConstValue.iStageIndex == 1)
        {
            obj_Key_XX.SetActive(false);
            enum_LiBao_Type = Enum_LiBao_Type.免费赠送;
            obj_MianFei.SetActive(true);
            obj_ZuanShi.SetActive(false);
            obj_RMB.SetActive(false);
            lable_tittle.text = "免费赠送";
            Debug.Log(">>>>>>>免费赠送礼包");
            return;
        }
        else
        {
            obj_MianFei.SetActive(false);
            if (isGet_XinShou == false && ConstValue.iStageIndex == 2)
            {
                InitLiBaoView(ID_Curr);
                Debug.Log("新手特惠礼包");
                return;
            }
            else//这里随机 某一种 礼包...
            {
                // Drawn with bounds 1 and Length - 1, which is 6 for the seven entries.
                i_index_array = ConstTools.RandomInRange(1, ID_Ran.Length - 1);
                if (isGet_XinShou == true)
                {
                    ID_Curr = ID_Ran[i_index_array];
                }
                else
                {
                    // Before 新手特惠 is bought, a roll above 70 picks ID_Ran[0]: a roll of 85 picks
                    // it, while a roll of 40 keeps the random index.
                    int iMod = ConstTools.RandomInRange(0, 100);
                    if (iMod > 70)
                    {
                        ID_Curr = ID_Ran[0];
                    }
                    else
                    {
                        ID_Curr = ID_Ran[i_index_array];
                    }
                }
                Debug.Log("i_index_array: " + i_index_array + "   几种礼盒和礼包随机了" + "ID_Curr: " + ID_Curr);
                InitLiBaoView(ID_Curr);
            }
        }
    }
    ///<summary>改变支付一次的提示 记录有没有  购买当前的礼包 或者 领取当前的礼盒（加上判断 和 显示的控制）</summary>
    public void InitLiBaoView(int id)
    {
        Debug.Log("外部传参的礼包的ID: " + id);
        // 0 means no ID was given; InitLiBaoView_Ran then picks one and calls back here with a
        // non-zero ID, except for the free gift, which it sets up itself.
        if (id == 0)
        {
            InitLiBaoView_Ran();
            return;
        }
        id_LiBao = id;
        iValue_ZuanShi = 0;
        string perfab_IconGiftInfo_CS = Enum_PrefabName.V2_Icon_Node.ToString();
        // 礼盒 IDs show one icon with the packed item count and a discounted price; isBool, set by
        // reference, toggles obj_TeJia.
        if (GodBLL.publicData.Is_In_LiHe_ID_5(id))
        {
            enum_LiBao_Type = Enum_LiBao_Type.礼盒;
            obj_RMB.SetActive(false);
            obj_ZuanShi.SetActive(true);
            obj_MianFei.SetActive(false);
            DaoJu_Node_33 node33 = GodBLL.publicData.Get_DaoJu_Node_33_From_ID_5(id);
            lable_tittle.text = node33.textName;
            // Escaped line breaks ("\\n") in the table become real ones.
            label_text.text = node33.text_miaoShu.Replace("\\n", "\n");
            int itemId;
            int num;
            GodBLL.publicData.From_NewItemGroup_To_Item(node33, out itemId, out num);
            Transform t = ConstTools.LoadNewPrefab(perfab_IconGiftInfo_CS, Enum_PrefabType.UI_V2, obj_Libaos.transform);
            t.name = "LiHe";
            V2_Icon_Node_CS icn = t.GetComponent<V2_Icon_Node_CS>();
            icn.InitData_Icon_Node(node33, num);

            bool isBool = false;
            iValue_ZuanShi = GodBLL.ins.Get_ZheKou_Value(node33.iZuanShi_Sell, ref isBool);
            obj_TeJia.SetActive(isBool);
            Debug.Log("传参的ID---礼盒: " + id + "   钻石价格:" + iValue_ZuanShi);
            label_zuanshi.text = iValue_ZuanShi.ToString();
        }
        else
        {
            obj_MianFei.SetActive(false);
            obj_RMB.SetActive(true);
            obj_ZuanShi.SetActive(false);
            enum_LiBao_Type = Enum_LiBao_Type.礼包;
            // Linear search of list_DaoJu_LiBao by itemId; the first match is kept.
            foreach (DaoJu_Node_33 node in GodBLL.publicData.list_DaoJu_LiBao)
            {
                if (node.itemId == id)
                {
                    node33 = node;
                    break;
                }
            }
            if (node33 == null)
            {
                Debug.LogError(id + " 加载 礼包 错误!!  " + id);
                return;
            }
            lable_tittle.text = node33.textName;

            // The pay code is derived from the node's display name through
            // SomeCode.StringCN_To_Enum and used later by ClickGet.
            ID_SomeCode = SomeCode.StringCN_To_Enum(node33.textName);
            Debug.Log("有所有调用的礼包，ID: " + id_LiBao + "   " + node33.textName + "   ID_SomeCode:" + ID_SomeCode);
            //解析有多少种个数的礼包内容
            for (int i = 0, length = node33.id_libao.Length; i < length; i++)
            {
                // id_libao, num_libao and enum_libao are parallel arrays, so entry i of each
                // describes one content item and the other two need at least as many entries as
                // id_libao; int.Parse throws on a non-numeric ID.
                int id_index = int.Parse(node33.id_libao[i]);
                DaoJu_Node_33 node_libao = GodBLL.publicData.Get_DaoJu_Node(id_index);
                Debug.Log(" >>>> " + node33.id_libao[i] + "  " + node33.num_libao[i] + "  " + node33.enum_libao[i] + "  " + node_libao);
                Transform t = ConstTools.LoadNewPrefab(perfab_IconGiftInfo_CS, Enum_PrefabType.UI_V2, obj_Libaos.transform);
                // Zero-padded names in content order, for example index 7 becomes "007".
                t.name = i.ToString("000");
                V2_Icon_Node_CS icn = t.GetComponent<V2_Icon_Node_CS>();
                //英雄扩展使用期限
                if (GodBLL.publicData.Is_In_ShiYong_ID_5(id_index))
                {
                    icn.InitData_ChongKe_Node(
                         int.Parse(node_libao.roleType_level.Split('*')[0])
                         , node_libao, node33.num_libao[i]
                         );
                }
                else
                {
                    if (id_index == 999)//代表 是玩家的称号及 扩展/延长...
                    {
                        icn.InitData_ChongKe_Node(node33.num_libao[i], node_libao);
                    }
                    else
                    {
                        icn.InitData_Icon_Node(node_libao, node33.num_libao[i]);
                    }
                }
            }

            if (grid != null)
            {
                // Asks the grid to lay out the icons just added.
                grid.repositionNow = true;
            }
            obj_Key_new.SetActive(true);
            labe_rmb.gameObject.SetActive(true);
            // The price is found by casting id_LiBao to Read_Data_33.Enum_ID_LiBao, taking its
            // name and looking up the pay code with that name; an ID with no enum name turns into
            // its digits instead.
            string idStringCN =
                ((Read_Data_33.Enum_ID_LiBao)id_LiBao).ToString();
            labe_rmb.text =
            SomeCode.GetPrice(SomeCode.StringCN_To_Enum(idStringCN)).ToString();
        }
    }
    /// <summary>
    /// Set in the 礼包 branch of InitLiBaoView and read by ClickGet to choose the payment route.
    /// </summary>
    private SomeCode.Enum_PayCodeType ID_SomeCode;
    ///<summary>点击领取按钮 回调处理 判断是 礼包（需要传值）还是 礼盒</summary>
    public void ClickGet()
    {
        Debug.Log("id: " + id_LiBao + "   " + enum_LiBao_Type + "  iValue_ZuanShi: " + iValue_ZuanShi);
        //1.判断 钻石够不够 扣掉钻石 判断 礼包 设置领取完毕 回调处理....
        if (enum_LiBao_Type == Enum_LiBao_Type.礼盒)
        {
            //领取礼盒
            if (iValue_ZuanShi <= GodBLL.publicData.attrGouYu)
            {
                Save_LiHe(id_LiBao);
                GodBLL.publicData.Change_Num_XiaoZuanShi(-iValue_ZuanShi);
                if (GodBLL.ins.anchorRT)
                {
                    GodBLL.ins.anchorRT.DrawJinBi();
                    GodBLL.ins.anchorRT.DrawGouYu();
                }
            }
            else
            {
                //购买钻石界面
                GodBLL.ins.v2_Pay_MessageView_CS.Popup_Jewel(iValue_ZuanShi);
            }
        }
        else if (enum_LiBao_Type == Enum_LiBao_Type.礼包)
        {
            // 欢乐复活礼包 goes straight to AndroidManager.Pay with Callback_NetSdk; every other 礼包 goes
            // through PayALL with CallBack.
            if (ID_SomeCode == SomeCode.Enum_PayCodeType.欢乐复活礼包)
            {
                AndroidManager.Pay(
                              SomeCode.Enum_PayCodeType.欢乐复活礼包
                              , string.Empty
                              , Callback_NetSdk
                              , null
                              , true
                              , true
                              );
            }
            else
            {
                //购买礼包
                PayALL.Pay_New_Give_LiBao(ID_SomeCode, CallBack, false);
            }
        }
        else if (enum_LiBao_Type == Enum_LiBao_Type.新手特惠)
        {
            PayALL.Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType.新手特惠, CallBack, false);
            // The 新手特惠 flag is saved right after the payment call is made, without waiting for its
            // result.
            PlayerPrefsManager.LiBao_Buy_XinShouTeHui();
        }
        else if (enum_LiBao_Type == Enum_LiBao_Type.免费赠送)
        {
            // is_popupLabel is set before each ChangeItemNum call; the gift grants three items,
            // then records the teach gift so InitLiBaoView_Ran stops offering it.
            GodBLL.publicData.is_popupLabel = true;
            GodBLL.publicData.ChangeItemNum(20004, 1);
            GodBLL.publicData.is_popupLabel = true;
            GodBLL.publicData.ChangeItemNum(20009, 1);
            GodBLL.publicData.is_popupLabel = true;
            GodBLL.publicData.ChangeItemNum(40005, 300);
            PlayerPrefsManager.LiBao_Earn_TeachLiBao();
            DestroyMyself();
        }
    }
    /// <summary>主要是为 购买钻石 后的回调使用...</summary>
    private void Callback_NetSdk(List<object> list, Enum_PayResult result)
    {
        // The outer callback is cleared after one call, and the panel closes for any payment
        // result.
        if (OnCallback_NetSdk != null)
        {
            OnCallback_NetSdk(list, result);
            OnCallback_NetSdk = null;
        }
        DestroyMyself();
    }
    private void CallBack(List<object> list, Enum_PayResult result)
    {
        // On success the contents are granted from node33 and the purchase recorded; the push
        // handler's right event fires only while ConstValue.isInGame, then this panel's own event
        // fires before it closes.
        if (result == Enum_PayResult.SUCCESS)
        {
            if (node33 == null)
            {
                Debug.Log("各种 礼包 界面 错误!!");
                return;
            }
            GodBLL.publicData.LiBao_Read_Save(node33, Umeng.GA.BonusSource.RMB购买);
            //记录一次购买了礼包或者领取了礼盒...
            Active_Data_Static.ins.Give_Once_108(node33);
            if (ConstValue.isInGame &&
                    GodBLL.publicData.liBaoPushBLL.event_Key_Right != null)
            {
                GodBLL.publicData.liBaoPushBLL.event_Key_Right();
            }
            if (event_Key_Right != null)
            {
                event_Key_Right();
            }
            DestroyMyself();
        }
        else
        {
            Debug.Log("----------------购买失败");
        }
    }
    /// <summary>点击关闭按钮 的回调处理</summary>
    public void ClickCancel()
    {
        // A one-off view only resets its flag; otherwise liBaoPushBLL shows its next offer. In
        // both cases event_Key_Left fires and the panel closes.
        if (isOneView)
        {
            isOneView = false;
        }
        else
        {
            GodBLL.publicData.liBaoPushBLL.ShowNext();
        }

        if (event_Key_Left != null)
        {
            event_Key_Left();
        }
        DestroyMyself();
    }

    ///<summary>d毁掉 ngui 界面</summary>
    private void DestroyMyself()
    {
        // Cleared after its call so it runs at most once, even when DestroyMyself is reached
        // twice.
        if (OnCallBack_LiBao != null)
        {
            OnCallBack_LiBao();
            OnCallBack_LiBao = null;
        }
        if (GodBLL.ins.anchorRT != null)
        {
            GodBLL.ins.anchorRT.DrawJinBi();
        }

        if (gameObject)
        {
            // Destroy takes effect at the end of the frame, so code that runs after this call
            // still sees a live object.
            Destroy(gameObject);
        }
    }
    private void OnDestroy()
    {
        // Dropping the delegates on destroy releases the handlers this panel held.
        if (event_Key_Left != null)
        {
            event_Key_Left = null;
        }
        if (event_Key_Right != null)
        {
            event_Key_Right = null;
        }
        //这样的化 事件 释放不了...写上 释放的回调处理
        if (OnCallBack_LiBao != null)
        {
            OnCallBack_LiBao = null;
        }
    }
    private void CallPayCallBack_ZuanShi(List<object> list, Enum_PayResult result)
    {
        // On success, adds iValue_ZuanShi, the current 礼盒 price, to the balance.
        if (result == Enum_PayResult.SUCCESS)
        {
            GodBLL.publicData.Change_Num_XiaoZuanShi(iValue_ZuanShi);
        }
    }
    #region 自动 礼盒礼包 存储器
    private void Save_LiHe(int id_5_send)
    {
        int itemId = 0;
        int num = 0;
        // IDs not recognised as 礼盒, or a zero item ID or count, grant nothing; unlike ClickGet, no
        // display is redrawn here.
        if (GodBLL.publicData.Is_In_LiHe_ID_5(id_5_send))
        {
            GodBLL.publicData.From_NewItemGroup_To_Item(GodBLL.publicData.Get_DaoJu_Node(id_5_send), out itemId, out num);
            if (itemId != 0 && num != 0)
            {
                GodBLL.publicData.ChangeItemNum_ShowPopupLabel((dradevan.Item.Enum_ItemID)GodBLL.publicData.From_ID5_To_EnumIndex(itemId), num);
            }
        }
    }
    #endregion
}
