/*
 * Exercises the stage-start popup through Host and GameBoot. Each test boots the game, opens the
 * view with the shared Open helper, then reads back active flags, sprite names and label texts by
 * path. On, Sprite and Text all put V in front of the path, so they only reach objects inside the
 * popup; Add points outside it, at the currency bar. The cooldown test writes the CD key before
 * each Open, because the view reads it while opening, and then advances time with Host.Run to
 * watch the countdown.
 */
using System;
using UnityEngine;
using Xunit;
using dradevan.Tools;

public class StageStartTests
{
    /// <summary>
    /// Hierarchy prefix of the shown popup. The trailing slash lets callers append child paths
    /// directly.
    /// </summary>
    const string V = "God/UI/V2_UIRoot_StageStart_View/";
    /// <summary>
    /// Absolute path of a currency-bar child outside the popup. Its active state is expected to
    /// flip while the popup is open.
    /// </summary>
    const string Add = "God/V2_UIRoot_Anchor_RT_OverALL/AnchorRT/JinBi/Add";
    /// <summary>
    /// Prefs key holding the stage 4 cooldown end time as DateTime text.
    /// </summary>
    const string CD = "XunBao_Time_CD_4";

    /// <summary>Opens the popup as the game does: ShowView, Init(id), OnEnterGame, then a frame.</summary>
    static V2_UIRoot_StageStart_View_CS Open(int id, V2_UIRoot_StageStart_View_CS.VoidDelegate enter = null)
    {
        // ShowView returns the instantiated root transform. The view component is taken from it so
        // Init gets the id before any frame runs.
        Transform t = ChangeView.ShowView("V2_UIRoot_StageStart_View", Enum_PrefabType.UI_V2);
        V2_UIRoot_StageStart_View_CS view = t.GetComponent<V2_UIRoot_StageStart_View_CS>();
        view.Init_V2_UIRoot_StageStart_View(id);
        // The enter callback is set after Init. Tests that never start a game leave it null.
        view.OnEnterGame = enter;
        // One step at a 30 fps frame time runs a frame of updates before the caller reads any
        // label.
        Host.Step(1 / 30f);
        return view;
    }

    /// <summary>
    /// Uses activeSelf, so a child counts as on even when one of its parents is hidden.
    /// </summary>
    static bool On(string path) => Host.Find(V + path).activeSelf;
    static string Sprite(string path) => Host.Find(V + path).GetComponent<UISprite>().spriteName;
    static string Text(string path) => GameBoot.Text(V + path);

    [Fact]
    public void NormalStage_ShowsNumberScoresRoleAndSkills()
    {
        GameBoot.Start();
        // The error count is taken after boot, so only errors raised while the popup opens fail
        // the final check.
        int errors = Host.errors.Count;
        Open(1);
        // Stage 1 is expected to be a normal stage: the number and score blocks are shown, the
        // name and treasure blocks hidden.
        Assert.True(On("StageNum") && !On("StageName") && On("Qita") && !On("XunBao"));
        Assert.Equal("1", Text("StageNum/Num"));
        Assert.Equal(new[] { "2000", "5000", "8000" }, new[] { Text("Qita/Score_1"), Text("Qita/Score_2"), Text("Qita/Score_3") });
        Assert.Equal("女冲客", Text("Role/Name"));
        Assert.Equal("head_Nvchongke", Sprite("Role/Icon"));
        Assert.Equal("2", Sprite("Role/PingJia"));
        Assert.True(On("Skill_0"));
        Assert.Equal("冲刺", Text("Skill_0/Name"));
        Assert.Equal("效果:开局冲刺300米", Text("Skill_0/Info"));
        Assert.Equal("skill_chongci", Sprite("Skill_0/Icon"));
        // With one skill, Skill_1 is hidden, but its labels are still written: a placeholder name
        // and empty info.
        Assert.False(On("Skill_1"));
        Assert.Equal("无", Text("Skill_1/Name"));
        Assert.Equal("", Text("Skill_1/Info"));
        // A normal stage shows neither reward frame nor the ZheDang cover.
        Assert.False(On("Kuang_XunBao") || On("Kuang_DaTi") || On("ZheDang"));
        Assert.Equal(errors, Host.errors.Count);
    }

    [Fact]
    public void HiddenQuizStage_ShowsOneRewardIcon()
    {
        GameBoot.Start();
        // Stage 6 is expected to use the name block and the Kuang_DaTi reward frame.
        Open(6);
        Assert.Equal("隐藏关卡", Text("StageName/Name"));
        Assert.True(On("StageName") && !On("StageNum") && On("Kuang_DaTi") && !On("Kuang_XunBao"));
        Assert.Equal("9000", Text("Qita/Score_3"));
        Transform icons = Host.Find(V + "Kuang_DaTi/Icons").transform;
        Assert.Equal(1, icons.childCount);
        Assert.Equal("fuhuo", Sprite("Kuang_DaTi/Icons/V2_Icon_Node/Icon"));
        Assert.Equal("x1", Text("Kuang_DaTi/Icons/V2_Icon_Node/Num"));
        Assert.False(On("Kuang_DaTi/Icons/V2_Icon_Node/Name"));
        // The single icon sits at y=16 and is scaled to 0.7 in x and y, with z left at 1.
        Assert.Equal(new Vector3(0, 16, 0), icons.GetChild(0).localPosition);
        Assert.Equal(new Vector3(0.7f, 0.7f, 1), icons.GetChild(0).localScale);
    }

    [Fact]
    public void TreasureStage_ListsRewardsAndOpensFirstEntry()
    {
        GameBoot.Start();
        Open(4);
        Assert.Equal("寻宝关卡", Text("StageName/Name"));
        Assert.True(On("XunBao") && !On("Qita") && On("Kuang_XunBao") && !On("Kuang_DaTi"));
        // Treasure icons are named by two-digit index (00, 01) and laid out left to right, as the
        // x comparison checks.
        Assert.Equal("jiluyi", Sprite("Kuang_XunBao/Icons/00/Icon"));
        Assert.Equal("x2", Text("Kuang_XunBao/Icons/00/Num"));
        Assert.Equal("jinbi", Sprite("Kuang_XunBao/Icons/01/Icon"));
        Assert.Equal("x500", Text("Kuang_XunBao/Icons/01/Num"));
        Assert.True(Host.Find(V + "Kuang_XunBao/Icons/01").transform.localPosition.x > Host.Find(V + "Kuang_XunBao/Icons/00").transform.localPosition.x);
        // With no cooldown key set, the timer reads zero and the ZheDang cover stays hidden.
        Assert.Equal("00:00:00", Text("XunBao/Time"));
        Assert.False(On("ZheDang"));
        // Opening stage 4 also stores its id as text and writes a count of 5 under the
        // XunBao_Times_ name followed by the id.
        Assert.Equal("4", ConstValue.strStageID_XunBao);
        Assert.Equal(5, PlayerPrefs.GetInt(Enum_PlayerPrefsKey.XunBao_Times_.ToString() + 4));
    }

    [Fact]
    public void TreasureCooldown_CountsDownOrIsOpen()
    {
        GameBoot.Start();
        // 3726 s is 1 h 2 min 6 s. ToString drops the fraction of a second, so by the time the
        // view reads it the remaining time is just under that, and the test accepts 01:02:05 or
        // 01:02:04.
        PlayerPrefs.SetString(CD, DateTime.Now.AddSeconds(3726).ToString());
        V2_UIRoot_StageStart_View_CS view = Open(4);
        string t0 = Text("XunBao/Time");
        Assert.Matches("^01:02:0[45]$", t0);
        Assert.True(On("ZheDang"));
        Host.Run(1.05f);
        // A little over one second must lower the last digit by exactly one. t0[7] is that digit,
        // so '5' minus '1' gives 4, and "01:02:04" is expected.
        Assert.Equal("01:02:0" + (t0[7] - '1'), Text("XunBao/Time"));
        view.Click_X();

        // A 3 s cooldown: the cover stays while time remains and must drop once 3.1 s in total
        // have run and the timer shows zero.
        PlayerPrefs.SetString(CD, DateTime.Now.AddSeconds(3).ToString());
        Open(4);
        Assert.Matches("^00:00:0[12]$", Text("XunBao/Time"));
        Host.Run(0.5f);
        Assert.True(On("ZheDang"));
        Host.Run(2.6f);
        Assert.Equal("00:00:00", Text("XunBao/Time"));
        Assert.False(On("ZheDang"));
        // SendMessage reaches Click_X by name on the view root.
        Host.Find("God/UI/V2_UIRoot_StageStart_View").SendMessage("Click_X");

        // An end time in the past counts as expired: the timer is zero, there is no cover, and the
        // per-stage count key is absent instead of set.
        PlayerPrefs.SetString(CD, DateTime.Now.AddMinutes(-1).ToString());
        Open(4);
        Assert.Equal("00:00:00", Text("XunBao/Time"));
        Assert.False(On("ZheDang"));
        Assert.False(PlayerPrefs.HasKey(Enum_PlayerPrefsKey.XunBao_Times_.ToString() + 4));
    }

    [Fact]
    public void UnknownId_ChangesNothing()
    {
        GameBoot.Start();
        int errors = Host.errors.Count;
        // An id with no stage data leaves the labels empty and the cover and both frames active,
        // without logging errors.
        Open(999);
        Assert.Equal("", Text("Role/Name"));
        Assert.Equal("", Text("StageNum/Num"));
        Assert.True(On("ZheDang") && On("Kuang_XunBao") && On("Kuang_DaTi"));
        Assert.Equal(errors, Host.errors.Count);
    }

    [Fact]
    public void AddButtons_HiddenWhileOpen_ShownAgainOnClose()
    {
        GameBoot.Start();
        Assert.True(Host.Find(Add).activeSelf);
        Open(1);
        Assert.False(Host.Find(Add).activeSelf);
        Host.Find("God/UI/V2_UIRoot_StageStart_View").SendMessage("Click_X");
        // The restore is checked only after a frame, and by then the view object is gone.
        Host.Step(1 / 30f);
        Assert.True(Host.Find(Add).activeSelf);
        Assert.Null(Host.Find("God/UI/V2_UIRoot_StageStart_View"));
    }

    [Fact]
    public void BuyRecommended_OwnedIsUsedAndStarts_OtherwiseUnlockFlow()
    {
        GameBoot.Start();
        // Both roles are unlocked so the role for stage 2 counts as owned. The assertion makes
        // sure it is not already selected.
        GodBLL.ins.UnlockTheRole(RoleData.NSNS_FormType.Nvchongke);
        GodBLL.ins.UnlockTheRole(RoleData.NSNS_FormType.Xihanan);
        Assert.NotEqual(RoleData.NSNS_FormType.Xihanan, GodBLL.formType_NSNS);
        int entered = 0;
        Open(2, () => entered++);
        // For an owned role, the buy button opens a MessageBox asking whether to use it.
        // Click_Left confirms.
        Host.Find("God/UI/V2_UIRoot_StageStart_View").SendMessage("Click_GouMai_ChongKe");
        Assert.Equal("您已拥有该冲客\n是否现在使用", Host.Find("God/UI_3/MessageBox").GetComponent<MessageBox>().labelContent.text);
        Host.Find("God/UI_3/MessageBox").SendMessage("Click_Left");
        Host.Step(1 / 30f);
        // Confirming switches the selected role, calls OnEnterGame once and closes the popup.
        Assert.Equal(RoleData.NSNS_FormType.Xihanan, GodBLL.formType_NSNS);
        Assert.Equal(1, entered);
        Assert.Null(Host.Find("God/UI/V2_UIRoot_StageStart_View"));

        // The role for stage 3 is locked, so the same button shows an unlock-condition message and
        // the popup stays open.
        Open(3);
        Host.Find("God/UI/V2_UIRoot_StageStart_View").SendMessage("Click_GouMai_ChongKe");
        Assert.StartsWith("您没有达到解锁冲客的条件", Host.Find("God/UI_3/MessageBox").GetComponent<MessageBox>().labelContent.text);
        Assert.NotNull(Host.Find("God/UI/V2_UIRoot_StageStart_View"));
    }

    [Fact]
    public void StartGame_EntersOnceWithTheStageMode()
    {
        GameBoot.Start();
        int entered = 0;
        V2_UIRoot_StageStart_View_CS view = Open(4, () => { entered++; ConstValue.iStageIndex = 4; });
        Host.Find("God/UI/V2_UIRoot_StageStart_View").SendMessage("Click_StartGame");
        Host.Step(1 / 30f);
        Assert.Equal(1, entered);
        // Starting stage 4 picks the treasure load mode and keeps the Add button hidden after the
        // popup closes.
        Assert.Equal(Enum_StageMode.寻宝模式, ConstValue.enumLoadStageMode);
        Assert.False(Host.Find(Add).activeSelf);
        Assert.Null(Host.Find("God/UI/V2_UIRoot_StageStart_View"));
        // Calling the handler again on the closed view must not enter a second time.
        view.Click_StartGame();
        Assert.Equal(1, entered);
    }
}
