/*
 * Tests the end-of-game view. Open shows it under UI_2 through ChangeView, wires the X and Get
 * callbacks to the counters x and got, and sets the view type. Shown reduces the view to a
 * five-character code of which Root_1 content objects are active, or to the price panel's count
 * text when Root_1 is hidden. Every test boots fresh through GameBoot.Start, so game statics and
 * prefs start from their initial values.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dradevan.Item;
using static dradevan.Item.Enum_ItemID;
using UnityEngine;
using Xunit;
using E = GameEnd_View_UIRoot_CS.EnumViewType;
using G = GameEnd_View_UIRoot_CS;

public class GameEndTests
{
    const string V = "God/UI_2/GameEnd_View_UIRoot", Box = "God/UI_3/MessageBox";
    static PublicData P => GodBLL.publicData;
    /// <summary>
    /// These are instance fields, and xUnit makes a new instance per test, so both counters start
    /// at 0 in every test.
    /// </summary>
    int x, got;

    G Open(E t)
    {
        var v = ChangeView.ShowView("GameEnd_View_UIRoot", Enum_PrefabType.UI_V2, GodBLL.ins.obiUI_2.transform).GetComponent<G>();
        v.OnCallBack_Event_X = () => x++;
        v.OnCallBack_Event_Get = () => got++;
        v.InitData_View(t);
        return v;
    }

    static string T(string p) => GameBoot.Text(V + "/" + p);
    static bool On(string p) => Host.Find(V + "/" + p).activeSelf;
    // "10000": content view 0 shown; else the price panel's "name x count"
    static string Shown() => On("Root_1") ? string.Concat("JiaoXue XinShouTeHui FuLi FuHuo YouHui".Split(' ').Select(n => On("Root_1/" + n) ? "1" : "0")) : T("Root_2/Num");
    /// <summary>
    /// Changes diamonds by the difference, so Diamonds(100) while holding 30 adds 70 and leaves
    /// attrGouYu at exactly n.
    /// </summary>
    static void Diamonds(int n) => P.Change_Num_XiaoZuanShi(n - P.attrGouYu);
    static int N(Enum_ItemID i) => P.GetItemNum(i);
    static bool Closed => Host.Find(V) == null;
    static void Left() => Host.Find(Box).SendMessage("Click_Left");
    /// <summary>
    /// The stage index is set before InitData_View, so the hidden reward is chosen for that stage
    /// when the box is opened.
    /// </summary>
    static string Hidden(G v, int stage)
    {
        ConstValue.iStageIndex = stage;
        v.InitData_View(E.隐藏奖励);
        v.ClickBox();
        return Shown();
    }

    static string Log(Action a)
    {
        return GameBoot.Log(a, 0.2f);
    }

    [Fact]
    public void ShortageViewsShowTheirBoxPrice()
    {
        string f = GameBoot.Start();
        Diamonds(100);
        // With 100 diamonds held, prices above 100 show the held amount in red and the rest in
        // green: 120 is red, while 80, 100 and 60 are green.
        foreach (var (t, num, icon, text, price) in new[] { (E.守护不足界面, "复活x6", "fuhuo", "失败后原地复活", 120), (E.冲刺不足界面, "加速x3", "jiasu", "开局高级冲刺", 80),
            (E.记录仪不足, "记录仪x10", "jiluyi", "失败后从记录点继续", 100), (E.能量瓶不足, "双倍能量x6", "shuangbeinengliang", "能量获取翻倍", 60) })
        {
            var v = Open(t);
            Assert.Equal("您当前拥有[" + (price > 100 ? "ff0000" : "00ff00") + "]100[-]钻石", T("Root_2/ZuanShi"));
            Assert.Equal((num, icon, text), (T("Root_2/Num"), Host.Find(V + "/Root_2/Icon").GetComponent<UISprite>().spriteName, T("Root_2/MiaoShu")));
            Assert.Equal(("原价[ffff00]" + price + "[-]钻石", "现在只需[a4f97f]" + price + "[-]钻石"), (T("Root_2/Old"), T("Root_2/Curr")));
            Assert.True(On("Root_2") && !On("Root_1") && On("GetKey") && !On("Root_2/ZheKou"));
            v.Click_X();
        }
        // Reboots on the same prefs file with a server activity set first. The 守护不足界面 price then
        // drops from 120 to 96, which is 120 at 80 percent.
        GameBoot.Start(f, () => PlayerPrefs.SetString("KeyServerActives", "107*20261201"));
        Assert.Equal(1, PlayerPrefs.GetInt("KeyLiBaoTiYan"));
        Open(E.守护不足界面);
        Assert.Equal((true, "现在只需[a4f97f]96[-]钻石"), (On("Root_2/ZheKou"), T("Root_2/Curr"))); // 8折
    }

    [Fact]
    public void BoxViewsShowTheClosedBox()
    {
        GameBoot.Start();
        foreach (var (t, text) in new[] { (E.神秘礼包, "神秘礼包\n可以在关卡内获得"), (E.隐藏奖励, "关卡结束后\n有机会获得隐藏奖励") })
        {
            Open(t);
            Assert.Equal(text, T("Root_1/ShuoMing/Text"));
            Assert.True(On("Root_1/ShuoMing") && !On("Root_2") && !On("GetKey") && Shown() == "00000");
            Host.Find(V).SendMessage("Click_X");
        }
    }

    [Fact]
    public void ClickBox_OnceWithSound_HiddenRewardByStage()
    {
        GameBoot.Start();
        var v = Open(E.神秘礼包);
        Assert.Contains("PlayerSoundEffect Sound_Eff_EatItem", Log(v.ClickBox));
        Assert.True(Shown() == "10000" && On("GetKey") && !On("Root_1/ShuoMing"));
        Assert.DoesNotContain("PlayerSoundEffect", Log(v.ClickBox));

        // Before the tutorial gift is earned, stage 1 gives "10000". After it is earned, stages 1
        // and 2 both give "01000".
        Assert.Equal("10000", Hidden(v, 1));
        PlayerPrefsManager.LiBao_Earn_TeachLiBao();
        Assert.Equal(("01000", "01000"), (Hidden(v, 1), Hidden(v, 2)));
        var seen = new HashSet<string>();
        // Stage 3 is drawn at random, so it takes up to 100 draws, stopping early once 8 distinct
        // results have appeared.
        for (int i = 0; i < 100 && seen.Count < 8; i++)
        {
            seen.Add(Hidden(v, 3));
        }
        Assert.Equal(8, seen.Count); // 新手特惠 + 7 draws

        PlayerPrefsManager.LiBao_Buy_XinShouTeHui();
        var codes = new Dictionary<string, string> { { "00100", "福利礼包" }, { "00010", "复活大礼包" }, { "00001", "优惠礼包" },
            { "复活x6", "" }, { "加速x3", "" }, { "记录仪x10", "" }, { "双倍能量x6", "" } };
        seen.Clear();
        // After 新手特惠 is bought, stages cycle 1, 2, 3. Each pack code must start a Pay for its pack
        // name, while the four count results are not paid packs.
        for (int i = 0; i < 200 && seen.Count < 7; i++)
        {
            string s = Hidden(v, 1 + i % 3);
            seen.Add(s);
            if (codes[s] != "")
            {
                Assert.Contains("Pay " + codes[s] + " ", Log(v.Click_Get));
            }
        }
        Assert.Equal(7, seen.Count);
    }

    [Fact]
    public void Get_TutorialBox_Packs_Diamonds()
    {
        GameBoot.Start();
        ConstValue.iStageIndex = 1;
        Open(E.隐藏奖励).ClickBox();
        Host.Find(V).SendMessage("Click_Get");
        // The tutorial gift grants 1 JiLuYi, 1 Revive_2 and 300 gold, marks itself earned, calls
        // Get once and closes the view.
        Assert.Equal((1, 1, 300, true, 1, true), (N(JiLuYi), N(Revive_2), P.attrJinBi, PlayerPrefsManager.LiBao_IsEarn_TeachLiBao(), got, Closed));

        var v = Open(E.隐藏奖励);
        v.ClickBox();
        Assert.Contains("Pay 新手特惠 ", Log(v.Click_Get));
        Assert.False(PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui());
        // The first Click_Get starts a Pay but leaves 新手特惠 unbought. With testPaid set, the next
        // one buys it and adds a second JiLuYi.
        AndroidManager.testPaid = true;
        Log(v.Click_Get);
        Assert.Equal((true, 2, 2, true), (PlayerPrefsManager.LiBao_IsBuy_XinShouTeHui(), N(JiLuYi), got, Closed));

        v = Open(E.隐藏奖励);
        for (int i = 0; i < 100 && Hidden(v, 1) != "00001"; i++)
        {
        }
        Log(v.Click_Get); // 30004: 加速x5 记录仪x5 钻石100
        Assert.Equal((5, 7, 100, true), (N(AddSpeed), N(JiLuYi), P.attrGouYu, Closed));

        AndroidManager.testPaid = false;
        // 130 diamonds minus the 120 price leaves 10, and six revives raise Revive_2 from 2 to 8.
        Diamonds(130);
        Open(E.守护不足界面).Click_Get();
        Assert.Equal((10, 8, true), (P.attrGouYu, N(Revive_2), Closed));

        v = Open(E.守护不足界面);
        // 10 held against a price of 120 is 110 short, and the offer names 300 diamonds. Unpaid,
        // Left changes nothing. Paid, it gives 10+300-120 = 190 diamonds and 8+6 = 14 revives, and
        // x stays 0.
        v.Click_Get(); // 110 short: the 300 code
        Assert.Contains("购买[00ff00]300钻石[-]", Host.Find(Box).GetComponent<MessageBox>().labelContent.text);
        Log(Left);
        Assert.Equal((10, 8, false), (P.attrGouYu, N(Revive_2), Closed));
        AndroidManager.testPaid = true;
        v.Click_Get();
        Log(Left);
        Assert.Equal((190, 14, 0, true), (P.attrGouYu, N(Revive_2), x, Closed));
    }

    [Fact]
    public void CloseCallsBackOnce()
    {
        GameBoot.Start();
        Open(E.能量瓶不足);
        // Closing through Click_X calls the X callback once and never Get.
        Host.Find(V).SendMessage("Click_X");
        Assert.Equal((1, 0, true), (x, got, Closed));
    }
}
