/*
 * Checks how GodBLL stores per-stage stars, ratings, side missions, scores, treasure cooldowns,
 * red dots, discounts and characters in PlayerPrefs, and how it reads them back after a restart.
 * Each test boots through Boot, which seeds prefs and returns the prefs file. It then changes
 * state through GodBLL's instance and static members and calls Boot with that file to restart on
 * the same prefs. Statics such as attrStageMode are set partway through a test and change what
 * later save calls store.
 */
using System;
using dradevan.Item;
using UnityEngine;
using Xunit;
using Form = PublicData.RoleInfo.NSNS_FormType;
using Grade = Enum_StageScoreGrade;
using D = NSNSSelectStageRoot_Dynamic;
using M = Enum_StageMode;
using P = UnityEngine.PlayerPrefs;
using static ConstValue;
using static GodBLL;

/// <summary>GodBLL's saved progress through the started game and restarts on its prefs file.</summary>
public class ProgressTests
{
    static GodBLL G => ins;

    /// <summary>Boots with prefs an earlier run left (KeyVersion saved, so they are kept).</summary>
    static string Boot(string file = null, Action prefs = null)
    {
        return GameBoot.Start(file, () =>
        {
            // The version key goes in with the seeded values, and Save flushes them all before the
            // game reads prefs.
            P.SetFloat("KeyVersion", version);
            prefs?.Invoke();
            P.Save();
        });
    }

    [Fact]
    public void StageStars_KeepBestOpenNextAndRestart()
    {
        // With keyStageMax 1 the star string lists six stages and opens stage 1 as 9; in these
        // strings, 9 sits on a stage that is open but has no stars saved.
        string f = Boot(null, () => P.SetInt("keyStageMax", 1));
        Assert.Equal("1*9,2*0,3*0,4*0,5*0,6*0", P.GetString("KeyStageStarSave"));
        G.SavePrefab_StageStar(1, 2);
        // Clearing stage 1 from 9 to 2 stars sets bJustFinish and opens stage 2, but bNewStar
        // stays false; raising 2 to 3 next sets it.
        Assert.Equal((false, true, 2), (D.bNewStar, D.bJustFinish, D.iNextStage));
        G.SavePrefab_StageStar(1, 3);
        Assert.True(D.bNewStar);
        // A lower count, 1 after 3, keeps the best; stage 2 then gets 1 star and opens stage 3.
        G.SavePrefab_StageStar(1, 1);
        G.SavePrefab_StageStar(2, 1);
        attrStageMode = M.教学模式;
        // In 教学模式 the 3 stars are not stored: stage 3 still reads 9, stage 4 opens as 9,
        // keyStageMax moves to 3 and iNextStage is 3.
        G.SavePrefab_StageStar(3, 3);
        Assert.Equal(9, G.GetPrefab_StageStar(3));
        Assert.Equal(("1*3,2*1,3*9,4*9,5*0,6*0", 3, 3), (P.GetString("KeyStageStarSave"), P.GetInt("keyStageMax"), D.iNextStage));

        attrStageMode = M.简单模式;
        // In 简单模式 SaveStageInfo writes no keyStage key.
        G.SaveStageInfo();
        Assert.False(P.HasKey("keyStage"));
        attrStageMode = M.答题模式;
        G.SaveStageInfo();

        // A short string with an unknown stage 99 is rewritten on restart: 99 is dropped, stages 3
        // to 6 become 0 so the earlier 9 marks are lost, and starGetAll counts 3 + 1 = 4.
        P.SetString("KeyStageStarSave", "1*3,2*1,99*2");
        P.Save();
        Boot(f);
        Assert.Equal("1*3,2*1,3*0,4*0,5*0,6*0", P.GetString("KeyStageStarSave"));
        Assert.Equal((3, 4), (iStageIndex, starGetAll));
    }

    [Fact]
    public void Ratings_SavedAndReadBack()
    {
        string f = Boot();
        // On a fresh boot stage 0 reads Grade.S.
        Assert.Equal(Grade.S, G.GetStagePingJiInfo(0));
        // As with stars, bNewPingJi is false on stage 2's first rating and true when A is raised
        // to S.
        G.SavePrefab_StagePingJi(2, Grade.A);
        bool early = D.bNewPingJi;
        G.SavePrefab_StagePingJi(2, Grade.S);
        Assert.True(!early && D.bNewPingJi);
        attrStageMode = M.教学模式;
        // In 教学模式 the B for stage 3 is not stored, so the saved string holds just stage 2's S,
        // written as 4.
        G.SavePrefab_StagePingJi(3, Grade.B);
        Assert.Equal("1*0,2*4,3*0,4*0,5*0,6*0", P.GetString("KeyStagePingJiSave"));
        int errors = Host.errors.Count;
        // Stage 7 lies past the six saved stages: the read logs one error and falls back to
        // Grade.C.
        Assert.Equal(Grade.C, G.GetStagePingJiInfo(7));
        Assert.Equal(errors + 1, Host.errors.Count);

        Boot(f);
        Assert.Equal((Grade.S, true, false), (G.GetStagePingJiInfo(2), G.IsPassWithS(2), G.IsPassWithS(3)));
    }

    [Fact]
    public void OtherMissions_DonePerStage()
    {
        string f = Boot();
        // A fresh boot lists all six stages as not done; stage 2's save survives the restart while
        // stage 3 stays false.
        Assert.Equal("1*0,2*0,3*0,4*0,5*0,6*0", prefab_StageOtherMission);
        G.Save_OtherMission_Stage(2, 1);
        Boot(f);
        Assert.True(G.Get_OtherMission_Stage(2) && !G.Get_OtherMission_Stage(3));

        // A shortened string is padded to six entries on the next boot, keeping stage 1's 1.
        P.SetString("KeyOtherMissionStage", "1*1,2*0");
        P.Save();
        Boot(f);
        Assert.Equal("1*1,2*0,3*0,4*0,5*0,6*0", P.GetString("KeyOtherMissionStage"));
        // With the in-memory string emptied, the read and the save on stage 1 each log one error,
        // and the read gives false.
        prefab_StageOtherMission = string.Empty;
        int errors = Host.errors.Count;
        Assert.False(G.Get_OtherMission_Stage(1));
        G.Save_OtherMission_Stage(1, 1);
        Assert.Equal(errors + 2, Host.errors.Count);
    }

    [Fact]
    public void Scores_BestKept()
    {
        string f = Boot();
        G.SaveHighScore(1200);
        Assert.True(isHighMeter);
        // 1200 sets isHighMeter; 900 clears it and keeps the best, which _HighMeter holds as 1200
        // plus extValue while HighMeter reads back plain 1200 after restart.
        G.SaveHighScore(900);
        Assert.Equal((false, 1200 + extValue), (isHighMeter, _HighMeter));
        int best = 0;
        bool isNew = false;
        // best and isNew come back by ref: 500 raises best, then the lower 300 leaves it at 500
        // with isNew false.
        G.SaveUpdate_Sorce_WuJin(500, ref best, ref isNew);
        G.SaveUpdate_Sorce_WuJin(300, ref best, ref isNew);
        Assert.Equal((500, false), (best, isNew));
        // The endless time total is stored with the same extValue offset and read back through
        // _f_EndlessGameTimeTotal.
        f_EndlessGameTimeTotal = 90f;
        Assert.Equal(90f + extValue, _f_EndlessGameTimeTotal, 3);

        Boot(f);
        Assert.Equal(1200, HighMeter);
        // After the restart 700 beats 500, so isNew turns true.
        G.SaveUpdate_Sorce_WuJin(700, ref best, ref isNew);
        Assert.Equal((700, true), (best, isNew));
    }

    [Fact]
    public void Treasure_CooldownAndCounts()
    {
        // XunBao_Times_6 is seeded for stage 6, whose cooldown below lands on the next day.
        string f = Boot(null, () => P.SetInt("XunBao_Times_6", 1440));
        strStageID_XunBao = "4";
        // Outside 寻宝模式 the save writes no cooldown key for stage 4.
        G.SaveTimeCD_XunBaoModel();
        Assert.False(P.HasKey("XunBao_Time_CD_4"));
        attrStageMode = M.寻宝模式;
        DateTime now = DateTime.Now;
        G.SaveTimeCD_XunBaoModel();
        // The five-to-six-minute window is checked just when now plus six minutes stays on today's
        // date, so a run near midnight skips it; Get_Times then reads 10 for stage 4.
        if (now.AddMinutes(6).Date == now.Date)
        {
            Assert.InRange(DateTime.Parse(P.GetString("XunBao_Time_CD_4")), now.AddMinutes(5).AddSeconds(-1), now.AddMinutes(6));
            Assert.Equal(10, G.Get_Times_XunBaoModel(4));
        }
        strStageID_XunBao = "6";
        G.SaveTimeCD_XunBaoModel();
        // For stage 6 the cooldown is the start of tomorrow plus 30 seconds, and Get_Times reads
        // 5.
        Assert.Equal(now.Date.AddDays(1).AddSeconds(30), DateTime.Parse(P.GetString("XunBao_Time_CD_6")));
        Assert.Equal(5, G.Get_Times_XunBaoModel(6));

        // Two treasure saves and one endless save come back as 2 and 1 after the restart; the
        // resets set both to 0.
        G.Save_XunBao_Model();
        G.Save_XunBao_Model();
        G.Save_WuJin_Model();
        Boot(f);
        Assert.Equal((2, 1), (G.Get_XunBao_Model(), G.Get_WuJin_Model()));
        G.Reset_XunBao_Model_Times();
        G.Reset_WuJin_Model_Times();
        Assert.Equal((0, 0), (G.Get_XunBao_Model(), G.Get_WuJin_Model()));
    }

    [Fact]
    public void RedDots_EndlessAndSign()
    {
        string f = Boot();
        // The endless red dot shows until SaveData_EnterEndless records the day; on a fresh boot
        // there are three sign entries and the sign dot shows.
        Assert.True(G.Is_HongDian_EnterEndless());
        G.SaveData_EnterEndless();
        Assert.False(G.Is_HongDian_EnterEndless());
        Assert.True(publicData.list_Sign_DaoJu_Data.Count == 3 && G.Is_HongDian_Sign());

        // Restarting with yesterday as the endless day brings that dot back; sign entry 2 ends in
        // 0 while entries 0 and 1 end in 1.
        Boot(f, () =>
        {
            P.SetString("Key_Save_Day_EnterEndless", DateTime.Now.AddDays(-1).ToString());
            for (int x = 0; x < 3; x++)
            {
                P.SetString("Key_PerDay_Sign_DaoJu_" + x, "1*1*" + (x < 2 ? 1 : 0));
            }
        });
        Assert.True(G.Is_HongDian_EnterEndless() && G.Is_HongDian_Sign());
        // Setting entry 2's last field to 1 clears the sign dot without a restart, so the check
        // reads the prefs when called.
        P.SetString("Key_PerDay_Sign_DaoJu_2", "1*1*1");
        Assert.False(G.Is_HongDian_Sign());
    }

    [Fact]
    public void Discounts_CardAndExpiry()
    {
        string f = Boot();
        bool shown = true;
        // With no server actives there is no discount: 100 stays 100 and shown becomes false.
        Assert.Equal(Enum_ZheKou.None, G.enum_ZheKou);
        Assert.Equal((100, false), (G.Get_ZheKou_Value(100, ref shown), shown));

        // Active 107 with a date gives 八折活动: 100 becomes 80 and shown turns true.
        Boot(f, () => P.SetString("KeyServerActives", "107*20261201,108"));
        Assert.Equal((80, true), (G.Get_ZheKou_Value(100, ref shown), shown));
        // Save_5Zhe stores today's short date under a key built from that date and 107; on restart
        // that switches to 五折活动, and 100 becomes 50.
        G.Save_5Zhe();
        Assert.Equal(DateTime.Now.ToShortDateString(), P.GetString("KeyPlayerPrefs_5Zhe_20261201_107"));
        Boot(f);
        Assert.Equal((Enum_ZheKou.五折活动, 50), (G.enum_ZheKou, G.Get_ZheKou_Value(100, ref shown)));

        // If the stored date is yesterday, the restart falls back to 八折活动.
        Boot(f, () => P.SetString("KeyPlayerPrefs_5Zhe_20261201_107", DateTime.Now.AddDays(-1).ToShortDateString()));
        Assert.Equal(Enum_ZheKou.八折活动, G.enum_ZheKou);
    }

    [Fact]
    public void Characters_OwnedTrialAndCurrent()
    {
        // The Unlock_TuoShen key unlocks TuoShen but not ShuiShen.
        string f = Boot(null, () => P.SetString("Unlock_TuoShen", "Unlock_"));
        Assert.True(G.IsUnlockRole(PublicData.RoleInfo.RoleType.TuoShen) && !G.IsUnlockRole(PublicData.RoleInfo.RoleType.ShuiShen));
        Assert.Equal((0, false), (GetChongkeLevel(), IsChongkeMaxLevel()));
        // Reward 30101 gives a Xihanan trial; ResetFormType then picks it at level 3, while
        // IsHaveChongKe(false) stays false.
        G.JiangLi_DaoJu(30101, 1, false);
        ResetFormType();
        Assert.Equal((Form.Xihanan, 3, false), (formType_NSNS, GetChongkeLevel(), IsHaveChongKe(false)));

        // One unlock leaves IsHaveChongKe(true) false and a second makes it true; ResetFormType
        // then picks Nvchongke over the trial.
        G.UnlockTheRole(Form.Nvchongke);
        Assert.False(IsHaveChongKe(true));
        G.UnlockTheRole(Form.Newgirl);
        Assert.True(IsHaveChongKe(true));
        ResetFormType();
        Assert.Equal(Form.Nvchongke, formType_NSNS);
        formType_NSNS = Form.Newgirl;
        // Level 8 on NSNS_formData[2] counts as max for the current Newgirl, with
        // GetChongkeNum_OnLevel(2) at 1.
        NSNS_formData[2].level = 8;
        Assert.Equal((true, 1), (IsChongkeMaxLevel(), GetChongkeNum_OnLevel(2)));

        // A trial time one minute in the past gives Xihanan level 0, and CheckFormType moves the
        // current form back to Nvchongke.
        Boot(f, () => P.SetString("KeyActive_JiangLi_Xihanan_Time", DateTime.Now.AddMinutes(-1).ToString()));
        formType_NSNS = Form.Xihanan;
        Assert.Equal(0, GetChongkeLevel());
        CheckFormType();
        Assert.Equal(Form.Nvchongke, formType_NSNS);
    }

    [Fact]
    public void UnlockSomething_AndBonuses()
    {
        // KeyCommonProperty_2 at 3 gives a score bonus of 0.06, which is 0.02 per level.
        string f = Boot(null, () => P.SetInt("KeyCommonProperty_2", 3));
        Assert.Equal(0.06f, G.GetScoreBonus(), 4);
        // UnlockSomething sets the form, a zero gold bonus, endless state 2, treasure state 1 and
        // the select-stage key; after restart stage 6 reads 9 and Xuezhang is owned.
        G.UnlockSomething();
        Assert.Equal((Form.Nvchongke, 0f), (formType_NSNS, G.GetGoldBonus()));
        Assert.Equal((2, 1, "SelectStage"), (P.GetInt("KeyEndlessState"), P.GetInt("KeyXunbaoState"), P.GetString("KeySelectStageFirst")));
        Boot(f);
        Assert.True(G.GetPrefab_StageStar(6) == 9 && IsHaveChongKe(Form.Xuezhang));
    }

    [Fact]
    public void SmallRecords()
    {
        string f = Boot(null, () =>
        {
            P.SetInt("KeyTotolPayRMB", 36);
            P.SetInt("KeyLoginDaysTotal", 4);
            P.SetInt("Key_StarOpen_3", 1);
        });
        // All three one-time flags start true; the four saves log three errors between them, and
        // after restart all three read false.
        Assert.True(G.isFirst_ShouChong() && G.isFirst_HuiKui() && G.isFirst_JieSuo_QMX());
        int errors = Host.errors.Count;
        G.SaveFirst_ShouChong();
        G.SaveFirst_ShouChong();
        G.SaveOnce_HuiKui();
        G.SaveOnce_JieSuo_QMX();
        Assert.Equal(errors + 3, Host.errors.Count);
        Boot(f);
        Assert.False(G.isFirst_ShouChong() || G.isFirst_HuiKui() || G.isFirst_JieSuo_QMX());
        // GetLoginDaysTotal loads the seeded total, so pay and login days read back 36 and 4.
        G.GetLoginDaysTotal();
        Assert.Equal((36, 4), (totalPayRMB, LoginDaysTotal));
        // is_StarOpen_Show takes the id as an int or a string: the seeded 3 gives 1 and the
        // unseeded 4 gives 0.
        Assert.Equal((1, 1, 0), (G.is_StarOpen_Show(3), G.is_StarOpen_Show("3"), G.is_StarOpen_Show(4)));

        CollectData c = new CollectData();
        // arrItemNum index 22 lands on AddSpeed and arrOtherCount index 2 on the skill count;
        // ResetNum_InStage then zeroes the gold and empties the dictionary.
        c.arrItemNum[22] = 2;
        c.arrOtherCount[2] = 5;
        DaojuNum_InStage(c);
        Assert.Equal((2, 5), (lstDaojuNum[Enum_ItemID.AddSpeed], iSkillCount_InStage));
        iJinBi_InStage = 300;
        ResetNum_InStage();
        Assert.Equal((0, 0), (iJinBi_InStage, lstDaojuNum.Count));
        G.InitMissionInfo(true);
        Assert.Equal(2, publicData.missionOther.Length);
        // LoadIconBg maps icon_bg_1 and icon_bg_3 to their own names and another name, here "k",
        // to xiaolv.
        Assert.Equal("xiaozi xiaolan xiaolv", G.LoadIconBg("icon_bg_1") + " " + G.LoadIconBg("icon_bg_3") + " " + G.LoadIconBg("k"));
        Assert.True(G.IsZuanShi(40024) && !G.IsZuanShi(40005));
    }

    [Fact]
    public void ShowTeach_TwoFramesLater()
    {
        Boot();
        G.OtherViewReturnSelectStage();
        // The teach panel is absent after one 1/30 s step and appears after the second.
        G.ShowTeach_SpanPanel(Enum_TeachGroup.SelectStage);
        Host.Step(1 / 30f);
        Assert.Null(Host.Find("God/UI/TeachRoot"));
        Host.Step(1 / 30f);
        Assert.Equal("点击第一关 开始冒险", GameBoot.Text("God/UI/TeachRoot"));
    }
}
