/*
 * Opens the gift-box popup under UI_2 and checks the box it picks at random, its prices under each
 * discount, buying with enough or too few diamonds, and closing. Open counts closes through
 * OnCallBackBeforeDestroy, and Show reinitialises the view until the wanted title comes up, which
 * lets a test fix the random pick. Boxes maps each title to the icon, background, content and
 * price the popup must show.
 */
using System.Collections.Generic;
using dradevan.Item;
using UnityEngine;
using Xunit;

public class ShenMiTests
{
    const string V = "God/UI_2/ShenMi_View_UIRoot";
    const string Box = "God/UI_3/MessageBox";
    int closed;

    // Title -> icon, background, content, price (DaoJu_Data 30037, 30038, 30039, 30054)
    static readonly Dictionary<string, string[]> Boxes = new Dictionary<string, string[]>
    {
        { "能量瓶礼盒", new[] { "shuangbeinengliang", "icon_bg_2", "双倍能量x6", "60" } },
        { "记录仪礼盒", new[] { "jiluyi", "icon_bg_2", "记录仪x10", "100" } },
        { "守护礼盒", new[] { "fuhuo", "icon_bg_3", "复活x6", "120" } },
        { "冲刺礼盒", new[] { "jiasu", "icon_bg_3", "加速x3", "80" } },
    };

    static string Text(string p) => GameBoot.Text(V + "/LiHe/" + p);
    static bool Active(string p) => Host.Find(V + "/" + p).activeSelf;

    /// <summary>Opens the popup under UI_2 as a screen would, showing the box named title.</summary>
    ShenMi_View_UIRoot_CS Open(string title = null)
    {
        var view = ChangeView.ShowView("ShenMi_View_UIRoot", Enum_PrefabType.UI_V2, GodBLL.ins.obiUI_2.transform).GetComponent<ShenMi_View_UIRoot_CS>();
        view.OnCallBackBeforeDestroy = () => closed++;
        Show(view, title);
        return view;
    }

    /// <summary>Shows it (again) until the random box is the one named title.</summary>
    static void Show(ShenMi_View_UIRoot_CS view, string title)
    {
        // Re-rolls until the shown title matches; title must be one of the titles in Boxes or the
        // loop never ends, and null keeps the first pick.
        do
        {
            view.InitData_ShenMiView(1);
        }
        while (title != null && view.label_text[0].text != title);
    }

    /// <summary>
    /// Changes the balance by the difference, so it ends at exactly n.
    /// </summary>
    static void SetDiamonds(int n) => GodBLL.publicData.Change_Num_XiaoZuanShi(n - GodBLL.publicData.attrGouYu);

    [Fact]
    public void EveryIdShowsARandomGiftBoxWithItsPrices()
    {
        GameBoot.Start();
        var view = Open();
        var seen = new HashSet<string>();
        // Rolls up to 200 times across ids 0 to 2 and stops once all four boxes have appeared;
        // each box must show its own icon, background and content, equal original and current
        // prices, and no discount marker.
        for (int n = 0; n < 200 && seen.Count < 4; n++)
        {
            view.InitData_ShenMiView(n % 3);
            string[] b = Boxes[Text("Title")];
            seen.Add(Text("Title"));
            Assert.Equal(b[0], Host.Find(V + "/LiHe/Icon").GetComponent<UISprite>().spriteName);
            Assert.Equal(b[1], Host.Find(V + "/LiHe/Bg").GetComponent<UISprite>().spriteName);
            Assert.Equal(b[2], Text("Num"));
            Assert.Equal("原价[ffff00]" + b[3] + "[-]钻石", Text("YuanJia"));
            Assert.Equal(b[3], Text("Price"));
            Assert.Equal("现在只需[a4f97f]" + b[3] + "[-]钻石", Text("XianZai"));
            Assert.True(Active("LiHe") && !Active("LiBao") && !Active("ChongKe") && !Active("Role3D/Hero"));
            Assert.False(Active("LiHe/ZheKou"));
        }
        Assert.Equal(4, seen.Count);

        // 八折活动 shows the discount marker and 120 × 0.8 = 96; 五折活动 gives 80 × 0.5 = 40 while the
        // original price stays 80.
        GodBLL.ins.enum_ZheKou = GodBLL.Enum_ZheKou.八折活动;
        Show(view, "守护礼盒");
        Assert.Equal("120", Text("Price"));
        Assert.Equal("现在只需[a4f97f]96[-]钻石", Text("XianZai"));
        Assert.True(Active("LiHe/ZheKou"));
        GodBLL.ins.enum_ZheKou = GodBLL.Enum_ZheKou.五折活动;
        Show(view, "冲刺礼盒");
        Assert.Equal("现在只需[a4f97f]40[-]钻石", Text("XianZai"));
        Assert.Equal("原价[ffff00]80[-]钻石", Text("YuanJia"));
    }

    [Fact]
    public void BoxOfAnUnknownItemLogsAnErrorAndShowsNoPrice()
    {
        GameBoot.Start();
        // Pointing all four boxes' data at CiTie makes the view log 数据错误2; it still shows a known
        // title but no price.
        foreach (int id in new[] { 30037, 30038, 30039, 30054 })
        {
            GodBLL.publicData.Get_DaoJu_Node(id).enumIndex = (int)Enum_ItemID.CiTie;
        }
        Open();
        Assert.Contains(Host.errors, e => e.Contains("数据错误2"));
        Assert.True(Boxes.ContainsKey(Text("Title")));
        Assert.Equal("", Text("XianZai") ?? "");
        Assert.Equal("", Text("Price") ?? "");
    }

    [Fact]
    public void BuyingWithEnoughDiamondsGrantsTheItemAndCloses()
    {
        GameBoot.Start();
        // With 八折活动 the 守护礼盒 costs 96: 500 − 96 = 404, saved to KeyGouYu, six revives are added,
        // and the popup closes with one callback.
        GodBLL.ins.enum_ZheKou = GodBLL.Enum_ZheKou.八折活动;
        SetDiamonds(500);
        int before = GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2);
        Open("守护礼盒");
        Host.Find(V).SendMessage("Click_GouMai");
        Assert.Equal(before + 6, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2));
        Assert.Equal(404, GodBLL.publicData.attrGouYu);
        Assert.Equal(404, PlayerPrefs.GetInt("KeyGouYu"));
        Assert.Null(Host.Find(V));
        Assert.Equal(1, closed);
    }

    [Fact]
    public void BuyingWithTooFewDiamondsOffersTheShortfallAndBuysOncePaid()
    {
        GameBoot.Start();
        SetDiamonds(30);
        Open("守护礼盒");
        Host.Find(V).SendMessage("Click_GouMai");
        // 120 - 30 = 90 missing: the 100-diamond code, not the 300 one that the full price would need
        Assert.Contains("购买[00ff00]100钻石[-]", Host.Find(Box).GetComponent<MessageBox>().labelContent.text);
        // The offer box puts the purchase on its left button and shows a close button; while
        // unpaid, diamonds, items and the popup are unchanged.
        Assert.Equal("购买", Host.Find(Box + "/Left/Word").GetComponent<UISprite>().spriteName);
        Assert.True(Host.Find(Box + "/Close").activeSelf);
        Host.Find(Box).SendMessage("Click_Left");
        Host.Run(0.2f);
        Assert.Equal(30, GodBLL.publicData.attrGouYu);
        Assert.Equal(0, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2));
        Assert.NotNull(Host.Find(V));

        // Once paid: 30 + 100 − 120 = 10 diamonds, six revives, and the popup closes once.
        AndroidManager.testPaid = true;
        Host.Find(V).SendMessage("Click_GouMai");
        Host.Find(Box).SendMessage("Click_Left");
        Host.Run(0.2f);
        Assert.Equal(10, GodBLL.publicData.attrGouYu);
        Assert.Equal(6, GodBLL.publicData.GetItemNum(Enum_ItemID.Revive_2));
        Assert.Null(Host.Find(V));
        Assert.Equal(1, closed);
    }

    [Fact]
    public void CloseCallsBackOnceAndRemovesThePopup()
    {
        GameBoot.Start();
        Open();
        // Click_X removes the popup and calls back once.
        Host.Find(V).SendMessage("Click_X");
        Assert.Null(Host.Find(V));
        Assert.Equal(1, closed);
    }
}
