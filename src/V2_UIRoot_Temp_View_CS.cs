/*
 * Debug panel listing every column of the current stage's row. It creates one label per column, 35
 * units apart, followed by a line with the energy-bean count, and Click_X removes the panel.
 */
using UnityEngine;
using dradevan;
using dradevan.Tools;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 临时查看数据
/// </summary>
public class V2_UIRoot_Temp_View_CS : MonoBehaviour
{
    /// <summary>
    /// 父节点
    /// </summary>
    public GameObject objParent;

    /// <summary>
    /// 临时显示代号
    /// </summary>
    private string[] str =
    {
        "关卡ID: ",
        "界面显示ID: ",
        "特殊奖励对应: ",
        "权重: ",
        "奖励个数: ",
        "三星分数: ",
        "三星奖励: ",
        "二星分数: ",
        "二星奖励: ",
        "一星分数: ",
        "一星奖励: ",
        "星级限制: ",
        "时间限制: ",
        "关卡描述: ",
        "普通关卡类型: ",
        "前置关卡ID: ",
        "后置关卡ID: ",
        "推荐冲客: ",
    };

    void Start()
    {
        //1 关卡ID
        //2 界面显示ID
        //3 特殊奖励对应
        //4 权重
        //5 奖励个数
        //6 三星分数
        //7 三星奖励
        //8 二星分数
        //9 二星奖励
        //10 一星分数
        //11 一星奖励
        //12 星级限制
        //13 时间限制
        //14 关卡描述

        for (int i = 0; i < GodBLL.publicData.List_JiangLi_Stage.Count; i++)
        {
            StageStar_Node node = null;
            // Every pass looks up ConstValue.iStageIndex, so the method returns after the first
            // hit and shows nothing when the key is absent or the dictionary is empty.
            if (GodBLL.publicData.List_JiangLi_Stage.TryGetValue(ConstValue.iStageIndex, out node))
            {
                int len = node.strStageStarData.Length;
                Debug.Log("len = " + len);
                // Adds one extra row for the energy-bean line; with 18 columns, rows 0 to 17 are
                // the columns and row 18 is the count.
                len++;
                for (int j = 0; j < len; j++)
                {
                    Transform trans = ConstTools.LoadNewPrefab("V2_Text_Temp", Enum_PrefabType.UI_V2, objParent.transform);
                    // Row j sits at y = 120 - 35j, so row 18 ends up at -510.
                    trans.localPosition = new Vector3(-170, 120 - j * 35, 0);
                    trans.name = "temp_" + j;
                    if (j == len - 1)
                    {
                        trans.GetComponent<UILabel>().text = "能量豆: " + ConstValue.i_NengLiangDou_Num;
                    }
                    else if (node.strStageStarData[j].Equals("k"))
                    {
                        // The "k" placeholder is shown with the no-data text instead of its raw
                        // value.
                        trans.GetComponent<UILabel>().text = str[j] + "无数据";
                    }
                    else
                    {
                        trans.GetComponent<UILabel>().text = str[j] + node.strStageStarData[j];
                    }
                    
                }
                return;
            }
        }

    }


    public void Click_X()
    {
        if (gameObject)
        {
            DestroyImmediate(gameObject);
        }
    }

}
