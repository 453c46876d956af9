/*
 * Builds the pre-stage panel for one stage ID and hands control back to the caller when the player
 * starts. Init_V2_UIRoot_StageStart_View reads the stage's string row from
 * GodBLL.publicData.List_JiangLi_Stage and picks one of three layouts from column 14. It fills the
 * recommended role and its two skills from column 17. For treasure stages it runs a per-second
 * cooldown through ComputeTime_CD_XunBao, DelayCD and RefreshTime. formType is set during init and
 * read later by the purchase and switch buttons. Click_StartGame fires OnEnterGame once, clears it
 * and destroys objDestoy, while Click_X destroys the panel without firing it.
 */
using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using dradevan;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 关卡开始界面控制脚本
/// </summary>
public class V2_UIRoot_StageStart_View_CS : MonoBehaviour
{
    public delegate void VoidDelegate();

    /// <summary>
    /// 进入游戏
    /// </summary>
    public VoidDelegate OnEnterGame;

    /// <summary>
    /// Row of the stage passed to init; it stays null, and the panel stays unfilled, when the ID
    /// has no entry.
    /// </summary>
    private StageStar_Node ssNode;

    /// <summary>
    /// 关卡标签
    /// </summary>
    public UILabel label_Stage;

    public UILabel label_CD;

    public UILabel label_StageName;

    /// <summary>
    /// 已三颗星的次数
    /// </summary>
    public UILabel[] label_StarScore;

    public GameObject obj_xunbao;

    public GameObject obj_qita;

    public UILabel label_xunbao_time;

    public UISprite sprite_role;

    public UISprite sprite_pingjia;

    public UILabel label_name;
    


    public GameObject objDestoy;
    public GameObject objStageNum;
    public GameObject objStageName;

    [System.Serializable]
    public struct Struct_SkillNode
    {
        public GameObject objParent;
        /// <summary>
        /// 名称
        /// </summary>
        public UILabel labelName;
        /// <summary>
        /// 描述信息
        /// </summary>
        public UILabel labelInfo;
        /// <summary>
        /// 技能图标
        /// </summary>
        public UISprite spriteIcon;
    }

    /// <summary>
    /// 控件
    /// </summary>
    public Struct_SkillNode[] skillNode;
    

    public GameObject obj_Kuang_xunbao;
    public GameObject obj_Kuang_dati;

    public GameObject obj_Icons_xunbao;
    public GameObject obj_Icons_dati;
    /// <summary>
    /// Recommended role, cast from the same row index used into PublicData.arrRoleAttr;
    /// Click_GouMai_ChongKe and Change_ChongKe_Type act on it, so they rely on init having run
    /// first.
    /// </summary>
    RoleData.NSNS_FormType formType;

    /// <summary>
    /// Stage ID of a treasure stage, set before ComputeTime_CD_XunBao runs, because that method
    /// builds its PlayerPrefs key from it.
    /// </summary>
    private int ID_4 = 0;
    /// <summary>
    /// Remaining cooldown in whole seconds, counted down by DelayCD and formatted by RefreshTime.
    /// </summary>
    private int tiemCD_DaoJiShi_second = 0;
    private int timeCD = 5;
    /// <summary>
    /// Blocking object shown while the treasure cooldown runs; it is hidden when the cooldown ends
    /// or when no time is stored.
    /// </summary>
    public GameObject obj_zhedang;

    void Start()
    {
        // Click_X turns this back on, and Click_StartGame keeps it off.
        GodBLL.ins.anchorRT.SetAdd_Show(false);
    }


    /// <summary>
    /// 初始化关卡开始界面
    /// </summary>
    public void Init_V2_UIRoot_StageStart_View(int id)
    {
        
        Debug.Log("点击关卡ID====== " + id);
        // An unknown ID leaves the whole panel as the prefab set it, obj_zhedang included.
        if (GodBLL.publicData.List_JiangLi_Stage.TryGetValue(id, out ssNode))
        {
            obj_zhedang.SetActive(false);

            // Column 14 selects the layout: 2 is the hidden-stage layout, 1 the treasure layout,
            // and anything else a numbered stage. A non-numeric value makes int.Parse throw.
            int stageType = int.Parse(ssNode.strStageStarData[14]);
            if (stageType == 2)
            {
                objStageNum.SetActive(false);
                objStageName.SetActive(true);
                label_StageName.text = "隐藏关卡";

                obj_xunbao.SetActive(false);
                obj_qita.SetActive(true);

                // Columns 9, 7 and 5 feed the three star labels, in that order.
                label_StarScore[0].text =ssNode.strStageStarData[9];
                label_StarScore[1].text = ssNode.strStageStarData[7];
                label_StarScore[2].text = ssNode.strStageStarData[5];

                obj_Kuang_xunbao.SetActive(false);
                obj_Kuang_dati.SetActive(true);

                // Column 2 holds a single requirement written as itemId*count; for example "12*3"
                // gives item 12 with count 3, and only this first pair is read.
                string s = ssNode.strStageStarData[2];
                int[,] iqitaIcon_Need;
                iqitaIcon_Need = new int[1, 2];

                string[] splits = s.Split(new char[] { '*' });
                int daojuID = int.Parse(splits[0]);
                DaoJu_Node_33 dn = GodBLL.publicData.Get_DaoJu_Node(daojuID);
                iqitaIcon_Need[0, 0] = dn.itemId;
                iqitaIcon_Need[0, 1] = int.Parse(splits[1]);
                Debug.Log("答题模式  ----------------------------" + iqitaIcon_Need[0, 0] + "  " + iqitaIcon_Need[0, 1]);


                Transform tf = ConstTools.LoadNewPrefab("V2_Icon_Node", Enum_PrefabType.UI_V2, obj_Icons_dati.transform);

                V2_Icon_Node_CS v2icon = tf.GetComponent<V2_Icon_Node_CS>();
                
                v2icon.InitData_Icon_Node(dn, iqitaIcon_Need[0, 1]);
                //这个仅仅是少量的 不设置里面的回调
                v2icon.Set_Label_Name_Visble(false);
                tf.localPosition = new Vector3(0, 16, 0);
                tf.localScale = new Vector3(0.7f, 0.7f, 1);

            }
            else if (stageType == 1)
            {
                // ID_4 must be set before ComputeTime_CD_XunBao is called below, because the
                // stored time is keyed by it.
                ID_4 = id;
                ConstValue.strStageID_XunBao = id.ToString();
                objStageNum.SetActive(false);
                objStageName.SetActive(true);
                label_StageName.text = "寻宝关卡";

                obj_xunbao.SetActive(true);
                ComputeTime_CD_XunBao();

                obj_qita.SetActive(false);


                obj_Kuang_xunbao.SetActive(true);
                obj_Kuang_dati.SetActive(false);

                // Here column 2 lists several requirements separated by ':', each written as
                // itemId*count, so "3*2:5*1" makes a 2x2 array and two icons.
                string s = ssNode.strStageStarData[2];
                string[] s0 = s.Split(new char[] { ':' });


               int[,] iqitaIcon_Need;

                iqitaIcon_Need = new int[s0.Length, 2];

               

                for (int i = 0; i < s0.Length; i++)
                {
                    string[] splits = s0[i].Split(new char[] { '*' });
                    int daojuID = int.Parse(splits[0]);

                   

                    DaoJu_Node_33 dn = GodBLL.publicData.Get_DaoJu_Node(daojuID);
                    iqitaIcon_Need[i, 0] = dn.itemId;
                    iqitaIcon_Need[i, 1] = int.Parse(splits[1]);



                    Transform tf = ConstTools.LoadNewPrefab("V2_Icon_Node", Enum_PrefabType.UI_V2, obj_Icons_xunbao.transform);

                    tf.GetComponent<V2_Icon_Node_CS>().InitData_Icon_Node(dn, iqitaIcon_Need[i, 1]);
                    

                    V2_Icon_Node_CS v2icon = tf.GetComponent<V2_Icon_Node_CS>();
                    v2icon.InitData_Icon_Node(dn, iqitaIcon_Need[i, 1]);
                    //这个仅仅是少量的 不设置里面的回调
                    v2icon.Set_Label_Name_Visble(false);
                    // Two-digit names (00, 01, … 10) keep the children in creation order when they
                    // are sorted by name.
                    tf.name = i.ToString("00");
                    tf.localScale = new Vector3(0.5f, 0.5f, 1);

                }

                // Flags the NGUI grid to lay out the new icons on its next update.
                obj_Icons_xunbao.GetComponent<UIGrid>().repositionNow = true;
            }
            else
            {
                objStageNum.SetActive(true);
                objStageName.SetActive(false);
                label_Stage.text = id.ToString();

                obj_xunbao.SetActive(false);
                obj_qita.SetActive(true);

                label_StarScore[0].text = ssNode.strStageStarData[9];
                label_StarScore[1].text = ssNode.strStageStarData[7];
                label_StarScore[2].text = ssNode.strStageStarData[5];

                obj_Kuang_xunbao.SetActive(false);
                obj_Kuang_dati.SetActive(false);

            }


            

             // Column 17 is a row index into PublicData.arrRoleAttr and, once cast, also the
             // recommended role type.
             int index = int.Parse(ssNode.strStageStarData[17]);
            int index_formRoleAttrInfo = (int)PublicData.Enum_RoleAttrIndex.RoleInfo_name;
            label_name.text = PublicData.arrRoleAttr[index, index_formRoleAttrInfo];
            formType = (RoleData.NSNS_FormType)(index);

            index_formRoleAttrInfo = (int)PublicData.Enum_RoleAttrIndex.RoleInfo_icon;
            sprite_role.spriteName = PublicData.arrRoleAttr[index, index_formRoleAttrInfo];

            // The rating sprite's name is the role's speed-limit value as text.
            sprite_pingjia.spriteName = GodBLL.publicData.GetSpeedLimit(formType).ToString();


            // Both skill slots are refreshed; a slot whose skill ID is empty is hidden.
            SetSkillInfo(0, formType);
            SetSkillInfo(1, formType);
        }
    }


    /// <summary>
    /// Decides whether the treasure stage is cooling down by comparing now with the time stored
    /// under XunBao_Time_CD_ plus ID_4. A stored time at or before now shows 00:00:00 and hides
    /// obj_zhedang. A later time starts the countdown and shows the blocker. No stored value means
    /// the first entry, so the method shows zero and calls Save_Times_XunBaoModel with the local
    /// value 5.
    /// </summary>
    private void ComputeTime_CD_XunBao()
    {
        int timeCD = 5;
        string strKey = Enum_PlayerPrefsKey.XunBao_Time_CD_ + ID_4.ToString();
        bool hasKey = PlayerPrefs.HasKey(strKey);
        if (hasKey)
        {
            string stortTime = PlayerPrefs.GetString(strKey);
            Debug.Log(hasKey + "  有存储值 就读取时间 进行判断 当前时间和下次开启时间的差值 " + stortTime + "   下次冷却时间:" + GodBLL.ins.Get_Times_XunBaoModel(ID_4));
            // DateTime.Parse reads the string with the current culture, and a string it cannot
            // parse throws.
            DateTime dtStorttime = DateTime.Parse(stortTime);
            DateTime dtCurrent = DateTime.Now;
            if (DateTime.Compare(dtCurrent, dtStorttime) >= 0)
            {
                label_xunbao_time.text = "00:00:00";
                obj_zhedang.SetActive(false);

            }
            else
            {
                Debug.Log("当前时间(" + dtCurrent + ") 小于 下次开启的时间(" + dtStorttime + ")--------在冷却时间内----计算时间差值-----");
                TimeSpan stT = dtStorttime - dtCurrent;
                int day = stT.Days;
                int hour = stT.Hours;
                int minute = stT.Minutes;
                int second = stT.Seconds;
                Debug.Log(dtCurrent + "    day:" + day + " hour:" + hour + "  minute:" + minute + "   second:" + second);
                // The countdown counts seconds in days, hours, minutes and seconds. For example,
                // 1 h 2 min 5 s gives 3725.
                tiemCD_DaoJiShi_second = day * 86400 + hour * 3600 + minute * 60 + second;
                // The label is filled right away, since DelayCD waits a second before its first
                // update.
                RefreshTime();
                // Started by name so that StopCoroutine("DelayCD") can refer to it.
                StartCoroutine("DelayCD");
                obj_zhedang.SetActive(true);

            }
        }
        else
        {
            Debug.Log(hasKey + "  无存储值 则是第一次进入寻宝--");
            label_xunbao_time.text = "00:00:00";
            obj_zhedang.SetActive(false);
            GodBLL.ins.Save_Times_XunBaoModel(ID_4, timeCD);
        }
    }
    /// <summary>
    /// Each run waits one second, subtracts one, and starts a fresh copy of itself while time
    /// remains. Starting from 2, the label shows 00:00:01 after one second, and PassCD runs after
    /// the next second.
    /// </summary>
    private IEnumerator DelayCD()
    {
        yield return new WaitForSeconds(1); 
        tiemCD_DaoJiShi_second--;
        if (tiemCD_DaoJiShi_second > 0)
        {
            RefreshTime();
            StartCoroutine("DelayCD");
        }
        else
        {
            tiemCD_DaoJiShi_second = 0;
            StopCoroutine("DelayCD");
            PassCD();
        }
    }
    private void RefreshTime()
    {
 

        // Splits the seconds into h:m:s and pads values below 10 with a zero. 3725 gives hour 1,
        // minute (3725-3600)/60 = 2 and second 3725-62*60 = 5, so 01:02:05. Hours of 100 or more
        // print with all their digits.
        int hour = tiemCD_DaoJiShi_second / 3600;
        int minute = (tiemCD_DaoJiShi_second - hour * 3600) / 60;
        int second = tiemCD_DaoJiShi_second - tiemCD_DaoJiShi_second / 60 * 60;
        string s_hour = hour.ToString();
        string s_mintue = minute.ToString();
        string s_second = second.ToString();
        if (hour < 10) s_hour = "0" + hour;
        if (minute < 10) s_mintue = "0" + minute;
        if (second < 10) s_second = "0" + second;
        label_xunbao_time.text = s_hour + ":" + s_mintue + ":" + s_second;

    }


    /// <summary>
    /// 冷却时间已过
    /// </summary>
    private void PassCD()
    {
        // With the counter at 0, this writes 00:00:00.
        RefreshTime();
        obj_zhedang.SetActive(false);
    }


    /// <summary>
    /// 设置技能信息
    /// </summary>
    /// <param name="index">技能索引</param>
    /// <param name="roleType">冲客类型</param>
    private void SetSkillInfo(int index, RoleData.NSNS_FormType roleType)
    {
        // Index 1 reads the second skill column and any other index reads the first; the same
        // index also picks the slot in skillNode.
        PublicData.Enum_RoleAttrIndex enumSkillIndex = PublicData.Enum_RoleAttrIndex.Skill_ID_1;
        if (index == 1)
        {
            enumSkillIndex = PublicData.Enum_RoleAttrIndex.Skill_ID_2;
        }

        // This is a struct copy, but its fields reference the same components, so the assignments
        // below change the real widgets.
        Struct_SkillNode StruSkillNode = skillNode[index];
        string strSkillID = GodBLL.publicData.GetRoleAttr(roleType, enumSkillIndex, 0);
        // An empty ID means the role has no skill in this slot.
        if (string.IsNullOrEmpty(strSkillID))
        {
            StruSkillNode.labelName.text = "无";
            StruSkillNode.labelInfo.text = string.Empty;
            StruSkillNode.spriteIcon.spriteName = "icon_bg_3";
            StruSkillNode.objParent.SetActive(false);
        }
        else
        {
            int skillID = int.Parse(strSkillID);
            // In the skill row, column 1 is the name, column 3 the effect text and column 7 the
            // icon sprite.
            string[] arrSkill = GodBLL.publicData.List_Skill_Data[skillID].strStageStarData;
            StruSkillNode.labelName.text = arrSkill[1];
            StruSkillNode.labelInfo.text = "效果:" + arrSkill[3];
            StruSkillNode.spriteIcon.spriteName = arrSkill[7];
            StruSkillNode.objParent.SetActive(true);
        }
    }


    public void Click_X() {
        //留着打开状态
        GodBLL.ins.anchorRT.SetAdd_Show(true);
        DestroyMyself();

    }

    public void Click_GouMai_ChongKe()
    {
        //购买对应的冲客
        Debug.Log("推荐购买的冲客: " + formType + " " + PublicData.arrRoleAttr[(int)formType, (int)PublicData.Enum_RoleAttrIndex.RoleInfo_name]);

        // A role the player already owns gets a yes/no box with Change_ChongKe_Type as its
        // callback; otherwise the unlock goes through GodBLL.ins.UnLockChongke.
        if (GodBLL.IsHaveChongKe(formType))
        {
            Transform trans = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonYesNo,
            "您已拥有该冲客\n"
                 + "是否现在使用",
            Change_ChongKe_Type);
            //显示的图片 自定义的图片
            MessageBox.SetMessageBox_2(trans,
                MessageBox.Enum_Word_Type.是,
                MessageBox.Enum_Word_Type.否,
                MessageBox.Enum_Word_Type.左键背景_1,
                MessageBox.Enum_Word_Type.右键背景_2);

        }
        else
        {
            GodBLL.ins.UnLockChongke(formType);
                     
        }
    }


    private void Change_ChongKe_Type()
    {
        Debug.Log("修改冲客类型 " + formType);
        // Sets the global role before the stage is entered, then reuses the normal start path.
        GodBLL.formType_NSNS = formType;
        Click_StartGame();

        
        
    }




    public void Click_StartGame()
    {
        // Without a subscriber, the click does nothing and the panel stays open.
        if (OnEnterGame != null)
        {
            OnEnterGame();
            // Runs after the handler returns, and uses ConstValue.iStageIndex rather than the ID
            // passed to init.
            ConstValue.enumLoadStageMode = (Enum_StageMode)GodBLL.publicData.Get_StageType(ConstValue.iStageIndex);
            // Cleared so that a repeated click cannot fire the handler a second time.
            OnEnterGame = null;
            GodBLL.ins.anchorRT.SetAdd_Show(false);
            DestroyMyself();
        }
    }


    /// <summary>
    /// 销毁对象
    /// </summary>
    private void DestroyMyself()
    {
        // Only objDestoy is destroyed; if it is unassigned, the panel stays on screen.
        if (objDestoy != null)
        {
            Destroy(objDestoy);
        }
    }
    
}
