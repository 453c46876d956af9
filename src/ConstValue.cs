/*
 * Holds the game's global flags, stage progress and settings as static fields read and written
 * from everywhere. SetCloudDataDefaultData must run after the tables are loaded. It lets GodBLL
 * set up the star info, then rebuilds prefab_StagePingJi with one row per reward stage, all
 * ungraded, and copies the grades saved in PlayerPrefs over them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 全局常量与全局状态 (静态)
/// </summary>
public class ConstValue
{
    //版本号 与 PlayerPrefs 中 KeyVersion 比较
    public static float version = 2.0f;

    //-------------状态
    public static bool isEndless = false;
    public static bool isGongGao = false;       // 版本变化 显示公告
    public static bool isTeachModel = true;
    public static bool isFirstLogin = true;
    public static bool isTodayRevived = false;
    public static bool isAccountBack = false;   // 结算后返回选关
    public static bool isInGame = false;
    public static string strPlayerName = "新宝贝儿";

    //-------------关卡
    public static int iStageIndex = 0;
    public static int iStageIndexMax = 0;
    public static Enum_StageMode attrStageMode = Enum_StageMode.简单模式;
    public static Enum_StageMode enumLoadStageMode = Enum_StageMode.简单模式;
    public static string strStageID_XunBao = string.Empty;
    // 评星 "id*星,id*星" 0 未解锁 9 解锁未玩 1-3 星
    public static string prefab_StageStar = string.Empty;
    public static Dictionary<int, int> prefab_StageStar_fenjie = new Dictionary<int, int>();
    // 额外任务 "关卡*0/1,..."
    public static string prefab_StageOtherMission = string.Empty;
    // 评级 [关卡-1, 0] 关卡编号 [关卡-1, 1] Enum_StageScoreGrade
    public static int[,] prefab_StagePingJi = new int[0, 2];
    public static int starGetAll = 0;
    public static int iStarPreviousNum = 0;

    //-------------其它
    public static int attrUserID = -1;              // -1 未知 由服务器分配
    public static int attrEndlessScoreMultiple = 1; // 无尽积分倍数
    public static int i_NengLiangDou_Num = 0;       // 本局能量豆数

    // 每行对应 Enum_RenderSetting: 雾开关, 雾 R G B, 雾起点, 雾终点, 环境光 R G B
    public static int[,] arrRenderSetting = new int[,]
    {
        { 0, 0,   0,   0,   0,  0,   255, 255, 255 },
        { 1, 180, 220, 255, 30, 120, 200, 200, 200 },
        { 1, 60,  40,  120, 20, 90,  150, 140, 180 },
    };

    /// <summary>本次启动的时间: 没有代码读它, 不记录</summary>
    public static void CreatTime()
    {
    }

    /// <summary>
    /// 读表之后 建立存档数据的默认值 并读回已保存的评星与评级
    /// </summary>
    public static void SetCloudDataDefaultData()
    {
        // Star info is set up by GodBLL before the grade table is rebuilt.
        GodBLL.ins.InitStageStarInfo();

        int count = GodBLL.publicData.List_JiangLi_Stage.Count;
        // One row per entry of List_JiangLi_Stage; an empty list gives an empty table.
        prefab_StagePingJi = new int[count, 2];
        for (int i = 0; i < count; i++)
        {
            // Row i holds stage i + 1, so stage 1 is row 0.
            prefab_StagePingJi[i, 0] = i + 1;
            prefab_StagePingJi[i, 1] = (int)Enum_StageScoreGrade.None;
        }
        string key = Enum_PlayerPrefsKey.KeyStagePingJiSave.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            // The saved text is "stage*grade" pairs: "2*4,5*1" gives row 1 grade 4 (S) and row 4
            // grade 1 (C).
            foreach (string item in PlayerPrefs.GetString(key).Split(new char[] { ',' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] sp = item.Split('*');
                int stage = int.Parse(sp[0]);
                // Stages outside 1 to count are skipped, so a saved stage beyond the current list
                // cannot index past the table.
                if (stage >= 1 && stage <= count)
                {
                    prefab_StagePingJi[stage - 1, 1] = int.Parse(sp[1]);
                }
            }
        }
    }
}
