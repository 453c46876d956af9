/*
 * Drives an end-of-level popup that shows either a gift box to open (神秘礼包 or 隐藏奖励) or a shortage
 * screen selling an item bundle for diamonds. InitData_View picks the layout from EnumViewType.
 * For the box, ClickBox reveals one slot of obj_view_2, chosen by stage, saved purchase flags and
 * chance, and Click_Get then grants, charges diamonds or starts a payment. LiHe_GouMai either
 * spends diamonds and grants the bundle, or opens a message box whose OK starts a diamond payment;
 * that payment's callback adds diamonds and, for shortage screens, retries Click_Get. Each
 * finishing path invokes a callback and destroys the popup.
 */
using UnityEngine;
using System.Collections.Generic;
using dradevan.Item;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

public class GameEnd_View_UIRoot_CS : MonoBehaviour
{
    public GameObject obj_root_1;
    public GameObject obj_root_2;
    public UILabel label_root_2_old;
    public UILabel label_root_2_curr;
    public UILabel label_root_2_zuanshi;
    public UILabel label_root_2_text_miaoshu;
    public UILabel label_root_2_num;
    public UISprite sprite_root_2_icon;
    /// <summary>
    /// Guards ClickBox so the box opens only once; InitData_View resets it.
    /// </summary>
    private bool isClickBoxed;
    /// <summary>
    /// Values 3 to 6 are the shortage screens; InitData_View subtracts 3 from them, so their order
    /// and numbers must stay as they are.
    /// </summary>
    public enum EnumViewType
    {
        None = 0,
        神秘礼包 = 1,
        隐藏奖励 = 2,
        守护不足界面 = 3,
        冲刺不足界面 = 4,
        记录仪不足 = 5,
        能量瓶不足 = 6,
    }
    public EnumViewType enumViewType;
    /// <summary>
    /// Which hidden-reward flow the box follows; Type_YinCang sets it and Data_Ran switches it to
    /// 隐藏奖励_随机.
    /// </summary>
    private enum EnumType_YinCang
    {
        None = -1,
        隐藏奖励_教学关 = 0,
        隐藏奖励_第一关 = 1,
        隐藏奖励_随机 = 2,
    }
    /// <summary>
    /// Values 0 to 4 match the obj_view_2 slots shown by HideShow_View. Values from 随机_福利礼包 up to,
    /// but not including, the Endlegth sentinel form the random pool in Data_Ran.
    /// </summary>
    private enum EnumType_Index_YinCang
    {
        None = -1,
        教学关 = 0,
        第一关_新手特惠 = 1,
        随机_福利礼包 = 2,
        随机_复活大礼包 = 3,
        随机_优惠礼包 = 4,
        随机_守护 = 5,
        随机_冲刺 = 6,
        随机_记录仪 = 7,
        随机_能量瓶 = 8,
        Endlegth,
    }
    private EnumType_YinCang enumType_YinCang = EnumType_YinCang.None;
    private List<EnumType_Index_YinCang> List_Data_Ran = new List<EnumType_Index_YinCang>();
    EnumType_Index_YinCang enumType_Index_YinCang = EnumType_Index_YinCang.None;

    public GameObject obj_shuoming;
    public GameObject obj_GetKey;
    public UISprite sprite_icon;
    public UILabel label_text;
    public GameObject[] obj_view_2;
    public GameObject obj_zhekou;
    public UILabel label_zuanshi_old_2;

    /// <summary>
    /// Pay code used for hidden gift purchases; LiHe_GouMai overwrites it through a ref argument
    /// with the diamond top-up code.
    /// </summary>
    private SomeCode.Enum_PayCodeType someCode = SomeCode.Enum_PayCodeType.None;


    void Start()
    {
        // Both effects are parented under obj_GetKey, so they show and hide with that button.
        ConstTools.NewPrefab_Effect("Eff_UI_YJMJ02", obj_GetKey.transform);
        ConstTools.NewPrefab_Effect("Eff_UI_lijigoumai_huo", obj_GetKey.transform);
    }
    void Set_root_2(bool b)
    {
        // The discount badge is only toggled while activity 107 is present; otherwise obj_zhekou
        // keeps whatever state it had.
        obj_root_2.SetActive(b);
        //有折扣活动，
        if (Active_Data_Static.ins.IsHaveActivity_Data(ActivityData.EActivityID.E_ACTIVITY_ID_107))
        {
            obj_zhekou.SetActive(b);
        }

    }

    public delegate void CallBack_Event();
    /// <summary>
    /// Invoked when a reward is granted or bought, just before the popup destroys itself.
    /// </summary>
    public CallBack_Event OnCallBack_Event_Get;
    /// <summary>
    /// Invoked by Click_X before the popup destroys itself.
    /// </summary>
    public CallBack_Event OnCallBack_Event_X;
    int i_index_array;
    int iValue_XinShou;
    int iValue_ZuanShi;
    /// <summary>
    /// Entry point: must run before ClickBox or Click_Get, since it sets enumViewType and, for
    /// shortage screens, id_5 and node_lihe (through RefreshZuanShi).
    /// </summary>
    public void InitData_View(EnumViewType enumViewType)
    {
        // Writes and saves this flag on every call, whatever the view type.
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyLiBaoTiYan.ToString(), 1);
        PlayerPrefs.Save();
        iValue_XinShou = 1;
        isClickBoxed = false;
        this.enumViewType = enumViewType;
        if (enumViewType == EnumViewType.守护不足界面
            || enumViewType == EnumViewType.冲刺不足界面
            || enumViewType == EnumViewType.记录仪不足
            || enumViewType == EnumViewType.能量瓶不足)
        {
            // Maps the shortage screens to 0 to 3, e.g. 守护不足界面 (3) gives 0 and 能量瓶不足 (6) gives 3,
            // the same indices GetID_5_Ran assigns.
            i_index_array = (int)enumViewType - 3;
            id_5 = GetID_5();
            obj_root_1.SetActive(false);
            Set_root_2(true);
            obj_GetKey.SetActive(true);
            // Loads node_lihe; Click_Get on these screens reads node_lihe.iZuanShi_Sell, so this
            // call must come first.
            RefreshZuanShi();

        }
        else
        {
            obj_root_1.SetActive(true);
            Set_root_2(false);
            switch (enumViewType)
            {
                case EnumViewType.神秘礼包:
                    obj_shuoming.SetActive(true);
                    label_text.text = "神秘礼包\n可以在关卡内获得";
                    break;
                case EnumViewType.隐藏奖励:
                    obj_shuoming.SetActive(true);
                    label_text.text = "关卡结束后\n有机会获得隐藏奖励";
                    // The reward type is fixed now, before the box is opened, so ClickBox only
                    // reveals it.
                    Type_YinCang();
                    break;
            }
            // -1 matches no slot, so every obj_view_2 entry is hidden until the box is clicked.
            HideShow_View(-1);
            obj_GetKey.SetActive(false);
        }


    }
    /// <summary>
    /// Switches a random item outcome from the box layout to the shortage-style purchase layout.
    /// </summary>
    private void InitData_View_Ran(EnumType_Index_YinCang type)
    {
        id_5 = GetID_5_Ran(type);
        obj_root_1.SetActive(false);
        Set_root_2(true);
        obj_GetKey.SetActive(true);

        RefreshZuanShi();
    }
    void Data_Ran()
    {
        // Rebuilds the pool each call: values 2 to 8, so seven entries.
        List_Data_Ran.Clear();
        for (int i = (int)EnumType_Index_YinCang.随机_福利礼包; i < (int)EnumType_Index_YinCang.Endlegth; i++)
        {
            List_Data_Ran.Add((EnumType_Index_YinCang)i);
        }
        // Picks an index between 0 and 6, inclusive as ConstTools.RandomInRange defines it; e.g.
        // index 1 gives 随机_复活大礼包 (3).
        int curr = ConstTools.RandomInRange(0, List_Data_Ran.Count - 1);
        enumType_Index_YinCang = List_Data_Ran[curr];
        // Forced to 隐藏奖励_随机 even when reached from FirstStage, so Click_Get later follows the
        // random purchase path.
        enumType_YinCang = EnumType_YinCang.隐藏奖励_随机;
        switch (enumType_Index_YinCang)
        {
            case EnumType_Index_YinCang.随机_守护:
            case EnumType_Index_YinCang.随机_冲刺:
            case EnumType_Index_YinCang.随机_记录仪:
            case EnumType_Index_YinCang.随机_能量瓶:
                InitData_View_Ran(enumType_Index_YinCang);
                break;
            default:
                GodBLL.publicData.is_popupLabel = true;
                GetSomeCode();
                // Only gift outcomes reach here, so the slot shown is 2, 3 or 4, matching the enum
                // value.
                HideShow_View((int)List_Data_Ran[curr]);
                break;
        }
    }
    /// <summary>
    /// Maps gift outcomes to pay codes; any other value leaves someCode unchanged.
    /// </summary>
    void GetSomeCode()
    {
        switch (enumType_Index_YinCang)
        {
            case EnumType_Index_YinCang.第一关_新手特惠:
                someCode = SomeCode.Enum_PayCodeType.新手特惠;
                break;
            case EnumType_Index_YinCang.随机_复活大礼包:
                someCode = SomeCode.Enum_PayCodeType.复活大礼包;
                break;
            case EnumType_Index_YinCang.随机_优惠礼包:
                someCode = SomeCode.Enum_PayCodeType.优惠礼包;
                break;
            case EnumType_Index_YinCang.随机_福利礼包:
                someCode = SomeCode.Enum_PayCodeType.福利礼包;
                break;
        }
    }
    /// <summary>
    /// Shows only the slot at index and hides the rest; an index outside the array hides all of
    /// them.
    /// </summary>
    private void HideShow_View(int index)
    {
        for (int i = 0; i < obj_view_2.Length; i++)
        {
            if (i == index)
            {
                obj_view_2[i].SetActive(true);
            }
            else
            {
                obj_view_2[i].SetActive(false);
            }
        }
    }
    /// <summary>
    /// Rechecks the saved purchase flag when the box is clicked: if the starter offer was already
    /// bought, a random outcome is drawn; otherwise slot 1 (the 第一关_新手特惠 view) is shown.
    /// </summary>
    private void FirstStage()
    {
        bool b = PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui();
        if (b)
        {
            Data_Ran();
        }
        else
        {
            HideShow_View(1);
        }
    }
    /// <summary>
    /// Stage 1 first gives the 教学关 reward until it is marked earned. Stages 1 and 2 then offer
    /// 隐藏奖励_第一关 until it is bought. Later stages pick 隐藏奖励_第一关 for random values below 70,
    /// otherwise 隐藏奖励_随机. Once bought, every stage goes random.
    /// </summary>
    private void Type_YinCang()
    {
        if (ConstValue.iStageIndex == 1)
        {
            if (PlayerPrefsManager.LiBao_IsEarn_TeachLiBao())
            {
                if (PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui())
                {
                    enumType_YinCang = EnumType_YinCang.隐藏奖励_随机;
                }
                else
                {
                    enumType_YinCang = EnumType_YinCang.隐藏奖励_第一关;
                }
            }
            else
            {
                enumType_YinCang = EnumType_YinCang.隐藏奖励_教学关;
            }

        }
        else if (ConstValue.iStageIndex == 2)
        {
            if (PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui())
            {
                enumType_YinCang = EnumType_YinCang.隐藏奖励_随机;
            }
            else
            {
                enumType_YinCang = EnumType_YinCang.隐藏奖励_第一关;
            }
        }
        else
        {
            if (PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui())
            {
                enumType_YinCang = EnumType_YinCang.隐藏奖励_随机;
            }
            else
            {
                int iRandom = ConstTools.RandomInRange(0, 100);
                if (iRandom < 70)
                {
                    enumType_YinCang = EnumType_YinCang.隐藏奖励_第一关;
                }
                else
                {
                    enumType_YinCang = EnumType_YinCang.隐藏奖励_随机;
                }
            }
        }
    }

    /// <summary>
    /// Bundle record for id_5; it stays null until RefreshZuanShi finds it.
    /// </summary>
    private DaoJu_Node_33 node_lihe;
    private void RefreshZuanShi()
    {
        // id_5 of 0 means no bundle, so the labels are left untouched.
        if (id_5 != 0)
        {
            node_lihe = GodBLL.publicData.Get_DaoJu_Node_33_From_ID_5(id_5);
            if (node_lihe != null)
            {
                // Green text when the balance covers the undiscounted price, red otherwise; [-]
                // closes the colour tag.
                if (GodBLL.publicData.attrGouYu >= node_lihe.iZuanShi_Sell)
                {
                    label_root_2_zuanshi.text = "您当前拥有[00ff00]" + GodBLL.publicData.attrGouYu + "[-]钻石";
                }
                else
                {
                    label_root_2_zuanshi.text = "您当前拥有[ff0000]" + GodBLL.publicData.attrGouYu + "[-]钻石";
                }



                // text_piaoZi holds "itemID*count", e.g. "20001*5" yields ID 20001 and count 5.
                // int.Parse throws if either part is not a number or the '*' is missing.
                string[] str_split = node_lihe.text_piaoZi.Split(new char[] { '*' });
                int ID_5_New = int.Parse(str_split[0]);
                int num = int.Parse(str_split[1]);
                DaoJu_Node_33 node_33_new = GodBLL.publicData.Get_DaoJu_Node(ID_5_New);
                Debug.Log("ID_5_new " + ID_5_New + "   id_5: " + id_5 + "   node_new: " + node_33_new);
                label_root_2_text_miaoshu.text = node_33_new.text_miaoShu;
                label_root_2_num.text = node_33_new.textName + "x" + num;
                sprite_root_2_icon.spriteName = node_33_new.iconName;

                label_root_2_old.text = "原价[ffff00]" + node_lihe.iZuanShi_Sell + "[-]钻石";
                int cost = node_lihe.iZuanShi_Sell;
                // Integer discount: a price of 125 becomes 125*8/10 = 100 at 八折活动, or 125/2 = 62
                // at 五折活动. Click_Get and YinCang_SuiJi_GouMai repeat the same rule.
                if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.八折活动)
                {
                    cost = node_lihe.iZuanShi_Sell * 8 / 10;
                }
                else if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.五折活动)
                {
                    cost = node_lihe.iZuanShi_Sell / 2;
                }
                label_root_2_curr.text = "现在只需[a4f97f]" + cost + "[-]钻石";

            }
        }
    }
    /// <summary>
    /// Reveals slot 0 and the get button, and hides the explanation text.
    /// </summary>
    private void Click_LiBao_ShenMi()
    {
        obj_GetKey.SetActive(true);
        obj_shuoming.SetActive(false);
        HideShow_View(0);

    }
    void Click_LiBao_YinCang()
    {
        obj_GetKey.SetActive(true);
        switch (enumType_YinCang)
        {
            case EnumType_YinCang.隐藏奖励_教学关:
                HideShow_View(0);
                break;
            case EnumType_YinCang.隐藏奖励_第一关:
                FirstStage();
                break;
            case EnumType_YinCang.隐藏奖励_随机:
                Data_Ran();
                break;
        }

        obj_shuoming.SetActive(false);
    }
    /// <summary>
    /// Only the two box view types react; the shortage screens just get the sound. Later clicks
    /// return early until InitData_View runs again.
    /// </summary>
    public void ClickBox()
    {
        if (isClickBoxed)
        {
            return;
        }
        isClickBoxed = true;
        switch (enumViewType)
        {
            case EnumViewType.神秘礼包:

                Click_LiBao_ShenMi();
                break;
            case EnumViewType.隐藏奖励:
                Click_LiBao_YinCang();
                break;
        }
        SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_EatItem);
    }
    /// <summary>
    /// On success, adds the bought diamonds and redraws the labels. For shortage screens it then
    /// calls Click_Get again, so the purchase goes through if the balance is now enough. For 隐藏奖励
    /// it only refreshes.
    /// </summary>
    void CallPayCallBack_ZuanShi(List<object> list, Enum_PayResult result)
    {
        if (result == Enum_PayResult.paySuccess)
        {
            switch (enumViewType)
            {
                case EnumViewType.神秘礼包:
                    break;
                case EnumViewType.隐藏奖励:
                    GodBLL.publicData.Change_Num_XiaoZuanShi(iValue_ZuanShi, true);
                    RefreshZuanShi();
                    break;

                case EnumViewType.守护不足界面:
                case EnumViewType.冲刺不足界面:
                case EnumViewType.记录仪不足:
                case EnumViewType.能量瓶不足:
                    GodBLL.publicData.Change_Num_XiaoZuanShi(iValue_ZuanShi, true);
                    RefreshZuanShi();
                    Click_Get();
                    break;
            }
        }
    }
    /// <summary>
    /// Completion handler for gift payments. It is only registered by the 隐藏奖励 paths in Click_Get,
    /// so the other cases do nothing.
    /// </summary>
    void CallPayCallBack_Get(List<object> list, Enum_PayResult result)
    {
        if (result == Enum_PayResult.paySuccess)
        {
            switch (enumViewType)
            {
                case EnumViewType.神秘礼包:
                    break;
                case EnumViewType.隐藏奖励:
                    switch (enumType_YinCang)
                    {
                        case EnumType_YinCang.隐藏奖励_教学关:

                            break;
                        case EnumType_YinCang.隐藏奖励_第一关:
                            Debug.Log("<<<<<<<<<<隐藏奖励_第一关>>>>保存成功>>>>");
                            if (OnCallBack_Event_Get != null)
                            {
                                OnCallBack_Event_Get();
                            }
                            // Saving this flag moves later hidden rewards to 隐藏奖励_随机 (see
                            // Type_YinCang and FirstStage).
                            PlayerPrefsManager.LiBao_Buy_XinShouTeHui();
                            DestroyMeself();
                            break;
                        case EnumType_YinCang.隐藏奖励_随机:
                            Debug.Log("<<<<<<<<<<<<<<<<<<<<<<隐藏奖励_随机>>>>保存成功>>>>");
                            if (OnCallBack_Event_Get != null)
                            {
                                OnCallBack_Event_Get();
                            }
                            if (someCode == SomeCode.Enum_PayCodeType.新手特惠)
                            {
                                PlayerPrefsManager.LiBao_Buy_XinShouTeHui();
                            }
                            DestroyMeself();
                            break;
                    }
                    break;
                case EnumViewType.守护不足界面:
                case EnumViewType.冲刺不足界面:
                case EnumViewType.记录仪不足:
                case EnumViewType.能量瓶不足:
                    break;
            }
        }

    }


    /// <summary>
    /// Discounted diamond price of the current bundle; LiHe_GouMai reads it.
    /// </summary>
    private int i_xiaohao;
    public void Click_Get()
    {
        switch (enumViewType)
        {
            case EnumViewType.神秘礼包:

                break;
            case EnumViewType.隐藏奖励:
                switch (enumType_YinCang)
                {
                    // Free tutorial reward: one JiLuYi, one Revive_2 and 300 gold. It is then
                    // marked earned so stage 1 stops offering it.
                    case EnumType_YinCang.隐藏奖励_教学关:
                        GodBLL.publicData.ChangeItemNum_ShowPopupLabel(Enum_ItemID.JiLuYi, 1);
                        GodBLL.publicData.ChangeItemNum_ShowPopupLabel(Enum_ItemID.Revive_2, 1);
                        GodBLL.publicData.is_popupLabel = true;
                        GodBLL.publicData.JinBi_Add(300);
                        if (OnCallBack_Event_Get != null)
                        {
                            OnCallBack_Event_Get();
                        }
                        PlayerPrefsManager.LiBao_Earn_TeachLiBao();
                        DestroyMeself();
                        break;
                    case EnumType_YinCang.隐藏奖励_第一关:
                        PayALL.Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType.新手特惠, CallPayCallBack_Get);
                        break;
                    case EnumType_YinCang.隐藏奖励_随机:
                        Debug.LogError("看这里----enumType_Index_YinCang: "+enumType_Index_YinCang+"   i_index_array: "+i_index_array);
                        YinCang_SuiJi_GouMai();
                        break;



                }
                break;
            case EnumViewType.守护不足界面:
            case EnumViewType.冲刺不足界面:
            case EnumViewType.记录仪不足:
            case EnumViewType.能量瓶不足:
                // Reads node_lihe, so RefreshZuanShi must have loaded it in InitData_View.
                i_xiaohao = node_lihe.iZuanShi_Sell;
                if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.八折活动)
                {
                    i_xiaohao = node_lihe.iZuanShi_Sell * 8 / 10;
                }
                else if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.五折活动)
                {
                    i_xiaohao = node_lihe.iZuanShi_Sell / 2;
                }
                if (id_5 != 0)
                {
                    LiHe_GouMai();
                }
                break;

        }
    }

    /// <summary>
    /// Item outcomes are bought with diamonds like a shortage screen, using node_lihe loaded by
    /// InitData_View_Ran. Gift outcomes go to an external payment with the code set by GetSomeCode.
    /// </summary>
    void YinCang_SuiJi_GouMai()
    {
        if (enumType_Index_YinCang == EnumType_Index_YinCang.随机_守护
            || enumType_Index_YinCang == EnumType_Index_YinCang.随机_冲刺
            || enumType_Index_YinCang == EnumType_Index_YinCang.随机_记录仪
            || enumType_Index_YinCang == EnumType_Index_YinCang.随机_能量瓶)
        {
            i_xiaohao = node_lihe.iZuanShi_Sell;
            if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.八折活动)
            {
                i_xiaohao = node_lihe.iZuanShi_Sell * 8 / 10;
            }
            else if (GodBLL.ins.enum_ZheKou == GodBLL.Enum_ZheKou.五折活动)
            {
                i_xiaohao = node_lihe.iZuanShi_Sell / 2;
            }
            if (id_5 != 0)
            {
                LiHe_GouMai();
            }
        }
        else
        {
            //触发 隐藏 礼包 购买
            PayALL.Pay_New_Give_LiBao(someCode, CallPayCallBack_Get);
        }
    }
    /// <summary>
    /// Balance covers i_xiaohao: grant, deduct, refresh, notify, close. Otherwise only the
    /// shortfall is requested, e.g. price 100 with 60 held asks for 40. The ref call fills
    /// someCode, the message text and iValue_ZuanShi for TuiSong_ZuanShi and
    /// CallPayCallBack_ZuanShi.
    /// </summary>
    void LiHe_GouMai()
    {
        if (GodBLL.publicData.attrGouYu >= i_xiaohao)
        {
            Debug.Log(((EnumViewType)(id_5 + (int)enumViewType)) + " 界面-----钻石足够---直接购买--" + i_xiaohao);
            Save_LiHe(id_5, i_xiaohao);
            GodBLL.publicData.Change_Num_XiaoZuanShi((-i_xiaohao), true);
            RefreshZuanShi();
            if (OnCallBack_Event_Get != null)
            {
                OnCallBack_Event_Get();
            }
            DestroyMeself();
        }
        else
        {
            Debug.Log("守护不足界面-----钻石不足----弹出计费点--" + i_xiaohao + "  需要判断 要购买的 钻石数量 是 二者之差:" + (i_xiaohao - GodBLL.publicData.attrGouYu));
            string content = string.Empty;
            GodBLL.publicData.Click_Get_ZuanShi_ID_SomeCode((i_xiaohao - GodBLL.publicData.attrGouYu), ref someCode, ref content, ref iValue_ZuanShi);
            Transform tran = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK_Close, content, TuiSong_ZuanShi);
            MessageBox.SetMessageBox_2(tran, MessageBox.Enum_Word_Type.购买, MessageBox.Enum_Word_Type.None, MessageBox.Enum_Word_Type.中键背景, MessageBox.Enum_Word_Type.None);
        }
    }
    /// <summary>
    /// Bundle ID for the current purchase; 0 means none and blocks RefreshZuanShi and LiHe_GouMai.
    /// </summary>
    int id_5;
    /// <summary>
    /// Fixed bundle ID per shortage screen; the box view types get 0.
    /// </summary>
    private int GetID_5()
    {
        switch (enumViewType)
        {
            case EnumViewType.冲刺不足界面:
                return 30054;
            case EnumViewType.守护不足界面:
                return 30039;
            case EnumViewType.记录仪不足:
                return 30038;
            case EnumViewType.能量瓶不足:
                return 30037;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Same IDs as GetID_5, but keyed by random outcome, and sets i_index_array to the
    /// shortage-screen index for that item.
    /// </summary>
    private int GetID_5_Ran(EnumType_Index_YinCang type)
    {
        switch (type)
        {
            case EnumType_Index_YinCang.随机_守护:
                i_index_array = 0;
                return 30039;
            case EnumType_Index_YinCang.随机_冲刺:
                i_index_array = 1;
                return 30054;
            case EnumType_Index_YinCang.随机_记录仪:
                i_index_array = 2;
                return 30038;
            case EnumType_Index_YinCang.随机_能量瓶:
                i_index_array = 3;
                return 30037;
            default:
                return 0;
        }
    }
    /// <summary>
    /// Run by the message box OK button; starts the diamond payment with the pay code LiHe_GouMai
    /// stored.
    /// </summary>
    void TuiSong_ZuanShi()
    {
        GodBLL.publicData.Click_Push_ZuanShi(someCode, CallPayCallBack_ZuanShi);
    }
    public void Click_X()
    {
        // Every case is empty, so every view type closes the same way.
        switch (enumViewType)
        {
            case EnumViewType.神秘礼包:
                break;
            case EnumViewType.隐藏奖励:
                break;
            case EnumViewType.守护不足界面:
                break;
            case EnumViewType.冲刺不足界面:
                break;
            case EnumViewType.记录仪不足:
                break;
            case EnumViewType.能量瓶不足:
                break;
        }
        if (OnCallBack_Event_X != null)
        {
            OnCallBack_Event_X();
        }
        DestroyMeself();
    }
    /// <summary>
    /// Clears both callbacks first so no handler runs after this call. The Unity bool check skips
    /// destruction when the object is already destroyed.
    /// </summary>
    void DestroyMeself()
    {
        OnCallBack_Event_Get = null;
        OnCallBack_Event_X = null;
        if (gameObject)
        {
            DestroyImmediate(gameObject);
        }
    }

    /// <summary>
    /// Grants a bundle only when id_5_send is a bundle ID. It is converted to a single item ID and
    /// count, and a zero for either means nothing is added. The HUD gold and diamond displays are
    /// redrawn when anchorRT exists.
    /// </summary>
    void Save_LiHe(int id_5_send, int iZuanShi_XiaoHao)
    {
        int item_id = 0;
        int item_num = 0;
        if (GodBLL.publicData.Is_In_LiHe_ID_5(id_5_send))
        {
            GodBLL.publicData.From_NewItemGroup_To_Item(GodBLL.publicData.Get_DaoJu_Node(id_5_send), out item_id, out item_num);
            if (item_id != 0 && item_num != 0)
            {
                GodBLL.publicData.ChangeItemNum_ShowPopupLabel((Enum_ItemID)GodBLL.publicData.From_ID5_To_EnumIndex(item_id), item_num);
                if (GodBLL.ins.anchorRT != null)
                {
                    GodBLL.ins.anchorRT.DrawJinBi();
                    GodBLL.ins.anchorRT.DrawGouYu();
                }
            }

        }

    }

}
