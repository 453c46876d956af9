/*
 * Builds and drives a property-upgrade panel. On Start it instantiates one node prefab per entry
 * in GodBLL.publicData.List_Common_Data under obj_Window, stores each node in dic under its loop
 * index, lets the grid lay them out and selects entry 0. Click_Select copies the chosen node's
 * description, costs and pay-type flags into the shared panel widgets and stores the choice in
 * i_Index_Node_Curr. The upgrade buttons then forward to that node. Nodes call back into this
 * class for selection, expanding and the level-up effect, while the static ePropertyType lets one
 * property's border be highlighted once when the view starts.
 */
using UnityEngine;
using System.Runtime.InteropServices;
using System.Collections.Generic;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;


public class V2_UIRoot_ShuXingView_CS : MonoBehaviour
{
    //------所有节点的集合
    private Dictionary<int, V2_UIRoot_ShuXingView_Node_CS> dic = null;

    public GameObject obj_Window;
    public GameObject obj_RT;
    //上拉界面不动删除的根
    public GameObject objDeleObject;
    [HideInInspector]
    public bool isLoadMainMenu = false;

    //上拉界面的摄像机
    public Camera cameraSelf_;
    //遍历设置的宽和高
    public UIGrid grid;
    public UILabel label_shuoming = null;
    //金币星星
    public GameObject obj_jinbi;
    public GameObject obj_xingxing;
    public UILabel label_xiaohao_jinbi;
    public UILabel label_xiaohao_xingxing;
    //满级，升级
    public GameObject obj_MaxLevel;
    public GameObject obj_key1;
    public GameObject obj_key2;

    //标签-人民币，宝石
    public UILabel labelRMBPrice;
    public UILabel label_Jewel;
    //人民币，宝石
    public GameObject obj_RMB;
    public GameObject obj_Jewel;
    //特效父物体
    public Transform transEffectParent = null;
    //单击索引
    private int i_Index_Node_Curr = 0;
    //添加教程
    public static Enum_CommonProperty ePropertyType = Enum_CommonProperty.Length;
    //开始显示的时候执行
    void Start()
    {
        // Nodes must exist before ShowHideBorder runs, because it iterates dic and would fail on
        // null.
        InitData_New();
        if (ePropertyType != Enum_CommonProperty.Length)
        {
            ShowHideBorder(ePropertyType, true);
            ePropertyType = Enum_CommonProperty.Length;
            // Handling the pending highlight also deactivates objShuxingHongdian on
            // V2_UIRoot_SelectStage_View_CS.ins.
            V2_UIRoot_SelectStage_View_CS.ins.objShuxingHongdian.SetActive(false);
        }
    }
    //最初版
    private void Init_Data_V2_UIRoot_ShuXingView()
    {
        // Layout path that positions nodes by hand. Each node sits 180 units below the previous
        // one, starting at y=300, so index 2 lands at 300-360=-60. v3_pos keeps that home spot,
        // and v3_pos_2 is 90 lower for use when a node above is expanded.
        dic = new Dictionary<int, V2_UIRoot_ShuXingView_Node_CS>();
        dic.Clear();
        int count;
        Read_Data_Node value;
        count = GodBLL.publicData.List_Common_Data.Count;
        string prefab = "V2_UIRoot_ShuXingView_Node";
        for (int i = 0; i < count; i++)
        {
            if (GodBLL.publicData.List_Common_Data.TryGetValue(i, out value))
            {
                Transform tran = ConstTools.LoadNewPrefab(prefab, Enum_PrefabType.UI_V2, obj_Window.transform);
                tran.localPosition = new Vector3(0, 300 - (i * 180), 0);
                tran.localScale = Vector3.one;
                tran.name = prefab + "_" + i;
                V2_UIRoot_ShuXingView_Node_CS node = tran.GetComponent<V2_UIRoot_ShuXingView_Node_CS>();
                node.Init_V2_UIRoot_ShuXingView_Node(this, i, value);
                node.v3_pos = tran.localPosition;
                Vector3 v3 = new Vector3(tran.localPosition.x, tran.localPosition.y - 90, tran.localPosition.z);
                // Node 0 keeps its home spot as v3_pos_2, since no node sits above it that could
                // expand.
                if (i == 0)
                {
                    v3 = tran.localPosition;
                }
                node.v3_pos_2 = v3;
                node.Set_XiaLa_Box(false);
                dic.Add(i, node);
                // Only indexes 2 and 0 keep their TeachInfo; index 0 is configured as step 1 of
                // UpgradeFreeRevive, and every other node has the component destroyed.
                if (i == 2)
                {
                    node.teachInfo_Click.cameraSelf = cameraSelf_;
                    node.teachInfo_Click.objNeedShow.Clear();//本不用清，只设了一个
                }
                else if (i == 0)
                {
                    node.teachInfo_Click.cameraSelf = cameraSelf_;
                    node.teachInfo_Click.group = Enum_TeachGroup.UpgradeFreeRevive;
                    node.teachInfo_Click.step = 1;
                    node.teachInfo_Click.strDescribe = "解锁免费复活";
                }
                else
                {
                    DestroyObject(node.teachInfo_Click);
                }
            }
        }
        // SetXiaLa(0) opens the first node only when at least one entry was counted.
        if (count > 0)
        {
            SetXiaLa(0);
        }
    }

    /// <summary>
    /// 初始化所有节点数据
    /// </summary>
    private void InitData_New()
    {
        // Sets no positions: nodes get only scale and name from a different prefab, and the UIGrid
        // arranges them once repositionNow is raised.
        dic = new Dictionary<int, V2_UIRoot_ShuXingView_Node_CS>();
        dic.Clear();
        int count;
        Read_Data_Node value;
        count = GodBLL.publicData.List_Common_Data.Count;
        string prefab = "V2_UIRoot_ShuXingView_Node 2";
        for (int i = 0; i < count; i++)
        {
            if (GodBLL.publicData.List_Common_Data.TryGetValue(i, out value))
            {
                Transform tran = ConstTools.LoadNewPrefab(prefab, Enum_PrefabType.UI_V2, obj_Window.transform);
                tran.localScale = Vector3.one;
                tran.name = "Node_" + i;
                V2_UIRoot_ShuXingView_Node_CS node = tran.GetComponent<V2_UIRoot_ShuXingView_Node_CS>();
                node.Init_V2_UIRoot_ShuXingView_Node(this, i, value);
                dic.Add(i, node);
                if (i == 2)
                {
                    node.teachInfo_Click.cameraSelf = cameraSelf_;
                    node.teachInfo_Click.objNeedShow.Clear();//本不用清，只设了一个
                }
                else if (i == 0)
                {
                    node.teachInfo_Click.cameraSelf = cameraSelf_;
                    node.teachInfo_Click.group = Enum_TeachGroup.UpgradeFreeRevive;
                    node.teachInfo_Click.step = 1;
                    node.teachInfo_Click.strDescribe = "解锁免费复活";
                }
                else
                {
                    DestroyObject(node.teachInfo_Click);
                }
            }
        }
        if (grid != null)
        {
            grid.repositionNow = true;
        }
        // Selecting 0 fills the shared labels and matches i_Index_Node_Curr's initial value; with
        // no entries dic is empty and Click_Select does nothing.
        Click_Select(0);
    }
    //销毁自身
    public void DestroyMyself()
    {
        // The main menu load is requested before the panel root is destroyed. The gameObject test
        // uses Unity's destroyed-object comparison, so once this component is gone the Destroy
        // call is skipped.
        if (isLoadMainMenu)
        {
            GodBLL.ins.LoadMainMenu();
        }
        if (gameObject)
        {
            Destroy(objDeleObject);
        }
    }
    //显示属性升级特效
    public void ShowEffect_LevelUp()
    {
        // Resets the spawned effect's local transform so it plays at transEffectParent's origin at
        // unit scale; nodes call this after each successful level change.
        Transform tranEffect = ChangeView.ShowView("Eff_DanMu_sjcg1", Enum_PrefabType.NSNS_Effect, transEffectParent, null, null);
        tranEffect.localPosition = Vector3.zero;
        tranEffect.localScale = Vector3.one;
        SoundManager.PlayerSoundEffect(Enum_SoundEffect.Sound_Eff_LevelUp);
    }

    /// <summary>
    /// ==================按钮点击生命周期
    /// </summary>
    //升级
    public void Click_ShengJi()
    {
        // Finds the node whose i_Index_Node equals the current selection and forwards the click;
        // return stops the search at the first match.
        if (dic != null && dic.Count > 0)
        {
            Debug.Log(" 点击Click_ShengJi----" + i_Index_Node_Curr);
            for (int i = 0; i < dic.Count; i++)
            {
                if (dic[i].i_Index_Node == i_Index_Node_Curr)
                {
                    dic[i].Click_ShengJi();
                    return;
                }
            }
        }
    }
    //一键升满-现金
    public void Click_OneKeyFull_RMB()
    {
        // Same lookup as Click_ShengJi, forwarding to the paid one-key upgrade of the selected
        // node.
        if (dic != null && dic.Count > 0)
        {
            Debug.Log(" 点击Click_OneKeyFull_RMB----" + i_Index_Node_Curr);
            for (int i = 0; i < dic.Count; i++)
            {
                if (dic[i].i_Index_Node == i_Index_Node_Curr)
                {
                    dic[i].Click_OneKeyFull_RMB();
                    return;
                }
            }
        }
    }
    //一键升满
    public void Click_OneKeyFull()
    {
        // Same lookup, forwarding to the diamond one-key upgrade of the selected node.
        if (dic != null && dic.Count > 0)
        {
            Debug.Log(" 点击Click_OneKeyFull----" + i_Index_Node_Curr);
            for (int i = 0; i < dic.Count; i++)
            {
                if (dic[i].i_Index_Node == i_Index_Node_Curr)
                {
                    dic[i].Click_OneKeyFull();
                    return;
                }
            }
        }
    }
    //选择类型，右侧菜单
    public void Click_Select(int index)
    {
        // The matching node becomes current and returns its description; the rest only lose their
        // selection frame. Reader_Key fills the locals by ref and leaves some untouched, so they
        // stay empty. Example: a locked node leaves label_3 empty and sets label_4, and a maxed
        // node leaves label_3 empty.
        if (dic != null && dic.Count > 0)
        {
            string str = string.Empty;
            bool isJinBi = false, isRMB = false;
            string label_3 = string.Empty, label_4 = string.Empty, label_5 = string.Empty;
            Debug.Log(" 点击----" + index);
            for (int i = 0; i < dic.Count; i++)
            {
                if (dic[i].i_Index_Node == index)
                {
                    i_Index_Node_Curr = index;
                    dic[i].Set_ClickSelect(true, ref str);
                    //说明
                    label_shuoming.text = str;
                    Debug.Log(" ------------------" + str);
                    dic[i].Reader_Key(ref isJinBi, ref label_3, ref label_4, ref label_5, ref isRMB);
                    obj_jinbi.SetActive(isJinBi);
                    obj_xingxing.SetActive(!isJinBi);
                    label_xiaohao_jinbi.text = label_3;
                    label_xiaohao_xingxing.text = label_4;
                    // One price string feeds both the RMB and jewel labels; isRMB then shows only
                    // one of the two objects.
                    labelRMBPrice.text = label_5;
                    label_Jewel.text = label_5;
                    // LevelUp_Max also saves the node's level and rebuilds its description, so
                    // this is more than a query.
                    bool levelMax = dic[i].LevelUp_Max();
                    obj_MaxLevel.SetActive(levelMax);
                    obj_key1.SetActive(!levelMax);
                    obj_key2.SetActive(!levelMax);
                    obj_RMB.SetActive(isRMB);
                    obj_Jewel.SetActive(!isRMB);
                }
                else
                {
                    dic[i].Set_ClickSelect(false, ref str);
                }
            }
        }
    }
    //在这里写下拉
    private int index_old_xiala = -1;
    private bool isOnce = false;
    /// <summary>
    /// Works as an accordion: opening an index shows its box and drops every later node to
    /// v3_pos_2, and a repeat of the same index collapses all nodes. isOnce records that the last
    /// call collapsed, so the next call always expands. Example: 0 opens node 0, a second 0 closes
    /// all, and a third 0 opens node 0 again.
    /// </summary>
    public void SetXiaLa(int index)
    {
        if (dic != null && dic.Count > 0)
        {
            Debug.Log(index_old_xiala + " 下拉----" + index);
            if (!isOnce)
            {
                isOnce = true;
                //点击的是同一个
                if (index_old_xiala == index)
                {
                    for (int i = 0; i < dic.Count; i++)
                    {
                        V2_UIRoot_ShuXingView_Node_CS node = null;
                        if (dic.TryGetValue(i, out node))
                        {
                            node.transform.localPosition = node.v3_pos;
                            node.Set_XiaLa_Box(false);
                        }
                    }
                    return;
                }
            }
            index_old_xiala = index;
            for (int i = 0; i < dic.Count; i++)
            {
                V2_UIRoot_ShuXingView_Node_CS node = null;
                if (dic.TryGetValue(i, out node))
                {
                    if (i < index)
                    {
                        node.transform.localPosition = node.v3_pos;
                        node.Set_XiaLa_Box(false);
                    }
                    else if (i == index)
                    {
                        node.transform.localPosition = node.v3_pos;
                        node.Set_XiaLa_Box(true);
                        isOnce = false;
                    }
                    else
                    {
                        node.transform.localPosition = node.v3_pos_2;
                        node.Set_XiaLa_Box(false);
                    }
                }
            }
        }

    }
    //高亮显示加点特效
    public void ShowHideBorder(Enum_CommonProperty enumType, bool show)
    {
        // The enum's int value is compared with each node's attrID (config field 0), so the border
        // shows only on nodes whose ID equals it. Both branches need dic to be filled already.
        if (show)
        {
            int index = (int)enumType;
            foreach (var item in dic.Values)
            {
                item.ShowHideBorder(index == item.attrID);
            }
        }
        else
        {
            foreach (var item in dic.Values)
            {
                item.ShowHideBorder(false);
            }
        }
    }
    //显示积分墙
    public void ShowJiFenQiang()
    {
        // Skipped silently when the GodBLL singleton is absent.
        if (GodBLL.ins != null)
        {
            GodBLL.ins.ShowJiFenQiang();
        }
    }
}
