/*
 * Tests the activity banner and the stage data viewer after a fresh boot. Hold gives one of each
 * listed item id. Open shows a view under the main UI root and runs one frame so its start code
 * runs. Show sets the stage mode and then sends ActiveCharacterShow. Words joins a panel's child
 * sprite names in child order, so word order and greying are both visible in one string.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>The activity words banner (HuoDong_UI_Manager) and the stage data viewer (V2_UIRoot_Temp_View_CS).</summary>
public class HuoDongTests
{
    const string Banner = "God/UI/HuoDong_UI";

    static GameObject Open(string name)
    {
        Transform t = ChangeView.ShowView(name, Enum_PrefabType.UI_V2, GodBLL.ins.objUi.transform);
        // One frame at 30 fps so the view's start code has run before the test reads it.
        Host.Step(1f / 30f);
        return t.gameObject;
    }

    static void Hold(params int[] ids)
    {
        foreach (int id in ids)
        {
            GodBLL.publicData.ChangeItemNum(id, 1);
        }
    }

    static string Words(string panel)
    {
        Transform p = Host.Find(Banner + "/" + panel).transform;
        return string.Join(",", Enumerable.Range(0, p.childCount).Select(i => p.GetChild(i).GetComponent<UISprite>().spriteName));
    }

    static void Show(Enum_StageMode mode)
    {
        ConstValue.attrStageMode = mode;
        Host.Find(Banner).SendMessage("ActiveCharacterShow");
    }

    static float Y()
    {
        return Host.Find(Banner).transform.localPosition.y;
    }

    [Fact]
    public void BannerStart_ReadsTheWordSpritesOfBothPanels()
    {
        GameBoot.Start();
        // All seven ids are held, so no word carries the _gray suffix in either panel.
        Hold(60011, 60012, 60013, 60014, 60015, 60016, 60017);
        Open("HuoDong_UI");
        Show(Enum_StageMode.简单模式);
        Assert.Equal("zi_kuai,zi_le,zi_chong,zi_ci", Words("Huodong_n"));
        Show(Enum_StageMode.寻宝模式);
        Assert.Equal("zi_pao,zi_ku,zi_wang", Words("Huodong_xe"));
    }

    [Fact]
    public void ActiveCharacterShow_GreysUnheldWords_SlidesWaitsFadesAndResets()
    {
        GameBoot.Start();
        // Only 60012 is held, so zi_le is the one word shown without _gray.
        Hold(60012);
        GameObject banner = Open("HuoDong_UI");
        int errors = Host.errors.Count;
        // Runs the whole show twice to prove the banner returns to its start state and replays the
        // same way.
        for (int show = 0; show < 2; show++)
        {
            Show(Enum_StageMode.简单模式);
            Assert.Equal(new Vector3(0, 70, 0), banner.transform.localPosition);
            Assert.True(banner.transform.Find("Huodong_n").gameObject.activeSelf);
            Assert.False(banner.transform.Find("Huodong_xe").gameObject.activeSelf);
            Assert.Equal("zi_kuai_gray,zi_le,zi_chong_gray,zi_ci_gray", Words("Huodong_n"));
            // Cumulative timeline: it starts at y 70, is mid-slide at 0.25 s, at -290 by 0.6 s and
            // fully opaque at 1.4 s. It is half faded at 2.6 s while still at -290, and back at y
            // 70 with alpha 1 and TweenAlpha off by 4.1 s.
            Host.Run(0.25f);
            Assert.InRange(Y(), -200f, -20f);
            Host.Run(0.35f);
            Assert.Equal(-290f, Y());
            Host.Run(0.8f);
            Assert.Equal(1f, banner.GetComponent<UIWidget>().color.a);
            Host.Run(1.2f);
            Assert.InRange(banner.GetComponent<UIWidget>().color.a, 0.2f, 0.8f);
            Assert.Equal(-290f, Y());
            Host.Run(1.5f);
            Assert.Equal(new Vector3(0, 70, 0), banner.transform.localPosition);
            Assert.Equal(1f, banner.GetComponent<UIWidget>().color.a);
            Assert.False(banner.GetComponent<TweenAlpha>().enabled);
        }
        // Two shows in 简单模式 log no errors.
        Assert.Equal(errors, Host.errors.Count);
    }

    [Fact]
    public void ActiveCharacterShow_ThreeWordPanelForOtherModes_ErrorForUnknownMode()
    {
        GameBoot.Start();
        Hold(60016);
        Open("HuoDong_UI");
        // Showing 简单模式 first makes each switch turn Huodong_n off and Huodong_xe on, and holding
        // 60016 leaves only zi_ku ungreyed.
        foreach (Enum_StageMode mode in new[] { Enum_StageMode.答题模式, Enum_StageMode.无尽模式, Enum_StageMode.寻宝模式 })
        {
            Show(Enum_StageMode.简单模式);
            Show(mode);
            Assert.False(Host.Find(Banner + "/Huodong_n").activeSelf);
            Assert.True(Host.Find(Banner + "/Huodong_xe").activeSelf);
            Assert.Equal("zi_pao_gray,zi_ku,zi_wang_gray", Words("Huodong_xe"));
        }
        int errors = Host.errors.Count;
        // 教学模式 logs exactly one error, with that text, and still shows Huodong_xe.
        Show(Enum_StageMode.教学模式);
        Assert.True(Host.Find(Banner + "/Huodong_xe").activeSelf);
        Assert.Equal(errors + 1, Host.errors.Count);
        Assert.Contains("一定是哪里发生了不对的事情", Host.errors.Last());
    }

    [Fact]
    public void StageDataViewer_ShowsTheStageRowAndEnergyBeans_ClickXCloses()
    {
        GameBoot.Start();
        ConstValue.iStageIndex = 1;
        ConstValue.i_NengLiangDou_Num = 7;
        Open("V2_UIRoot_Temp_View");
        Transform parent = Host.Find("God/UI/V2_UIRoot_Temp_View/Parent").transform;
        // Stage 1 gives 19 rows, temp_0 to temp_18, stepping 35 down from y 120, so temp_18 is at
        // 120 - 630 = -510.
        Assert.Equal(19, parent.childCount);
        Func<int, string> text = j => parent.Find("temp_" + j).GetComponent<UILabel>().text;
        Assert.Equal("关卡ID: 1", text(0));
        Assert.Equal("特殊奖励对应: 无数据", text(2));
        Assert.Equal("三星奖励: 40005*300", text(6));
        Assert.Equal("推荐冲客: 0", text(17));
        Assert.Equal("能量豆: 7", text(18));
        Assert.Equal(new Vector3(-170, 120, 0), parent.Find("temp_0").localPosition);
        Assert.Equal(new Vector3(-170, 120 - 18 * 35, 0), parent.Find("temp_18").localPosition);
        Host.Find("God/UI/V2_UIRoot_Temp_View").SendMessage("Click_X");
        Assert.Null(Host.Find("God/UI/V2_UIRoot_Temp_View"));
    }

    [Fact]
    public void StageDataViewer_StageWithoutRow_ShowsNothing()
    {
        GameBoot.Start();
        // Stage 999 has no row, so the viewer adds no children at all.
        ConstValue.iStageIndex = 999;
        Open("V2_UIRoot_Temp_View");
        Assert.Equal(0, Host.Find("God/UI/V2_UIRoot_Temp_View/Parent").transform.childCount);
    }
}
