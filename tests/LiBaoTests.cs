/*
 * Tests new_LiBaoView as the offer queue opens it. Boot starts the game with version and activity
 * prefs saved before God loads. Open pushes an id to liBaoPushBLL, shows the next queued offer and
 * wires the view's close, left and right callbacks to counters. Helpers read the title, texts,
 * icons and active flags by path under UI_2. Tests set AndroidManager.testPaid to make a payment
 * succeed and clear it afterwards.
 */
using System;
using System.Collections.Generic;
using dradevan.Item;
using UnityEngine;
using Xunit;

/// <summary>The gift pack / gift box popup (new_LiBaoView), opened through the offer queue as the game opens it.</summary>
public class LiBaoTests
{
    const string V = "God/UI_2/new_LiBaoView";
    static PublicData P => GodBLL.publicData;
    /// <summary>
    /// Instance fields, so xUnit's per-test instance starts each count at 0.
    /// </summary>
    int closed, left, right, rightInGame;

    /// <summary>Boots as a returning player (prefs kept), activity 108 on.</summary>
    static void Boot(Action prefs = null)
    {
        GameBoot.Start(null, () =>
        {
            // Saved before God is instantiated, so the game reads a current version and activity
            // 108 when it starts.
            PlayerPrefs.SetFloat("KeyVersion", ConstValue.version);
            PlayerPrefs.SetString("KeyServerActives", "108");
            prefs?.Invoke();
            PlayerPrefs.Save();
        });
    }

    new_LiBaoView_CS Open(int id)
    {
        P.liBaoPushBLL.Push(id);
        // ShowNext shows the oldest queued id, which may be an earlier push rather than id.
        P.liBaoPushBLL.ShowNext();
        var view = Host.Find(V).GetComponent<new_LiBaoView_CS>();
        view.OnCallBack_LiBao = () => closed++;
        view.event_Key_Left = () => left++;
        view.event_Key_Right = () => right++;
        return view;
    }

    static string T(string p) => GameBoot.Text(V + "/" + p);
    static bool Active(string p) => Host.Find(V + "/" + p).activeSelf;
    static string Icon(string cell) => Host.Find(V + "/Libaos/" + cell + "/Icon").GetComponent<UISprite>().spriteName;
    /// <summary>
    /// Changes diamonds by the difference, so the balance ends at exactly n.
    /// </summary>
    static void SetDiamonds(int n) => P.Change_Num_XiaoZuanShi(n - P.attrGouYu);

    [Fact]
    public void GiftBox_ShowsTitleTextIconAndDiscountedPrice()
    {
        Boot();
        Open(30037);
        Assert.Equal("能量瓶礼盒", T("Title"));
        Assert.Equal("内含双倍能量x6\n能量获取翻倍", T("Text"));
        Assert.Equal(1, Host.Find(V + "/Libaos").transform.childCount);
        Assert.Equal("lihe_nengliangping", Icon("LiHe"));
        Assert.Equal("x6", T("Libaos/LiHe/Num"));
        Assert.Equal("60", T("ZuanShi/Price"));
        // A box is priced in diamonds, so only the ZuanShi panel shows, without the TeJia mark at
        // full price.
        Assert.True(Active("ZuanShi") && !Active("RMB") && !Active("MianFei") && !Active("ZuanShi/TeJia"));

        // The open view is cancelled before reopening, so the view found is the new one. At 八折 the
        // 60 price becomes 48 and TeJia shows.
        GodBLL.ins.enum_ZheKou = GodBLL.Enum_ZheKou.八折活动;
        Host.Find(V).GetComponent<new_LiBaoView_CS>().ClickCancel();
        Open(30037);
        Assert.Equal("48", T("ZuanShi/Price"));
        Assert.True(Active("ZuanShi/TeJia"));
    }

    [Fact]
    public void GiftPack_ShowsEveryContentInOrderAndItsPrice()
    {
        Boot();
        // Clears the errors logged during boot so the Empty check below covers only this pack.
        Host.errors.Clear();
        Open(30079);
        Assert.Equal("福利礼包", T("Title"));
        Assert.Equal(4, Host.Find(V + "/Libaos").transform.childCount);
        // Content cells are named 000, 001 and so on in content order, four in all for 30079.
        Assert.Equal(("head_Xihanan", "x1", "嘻哈男试用"), (Icon("000"), T("Libaos/000/Num"), T("Libaos/000/Name")));
        Assert.Equal(("chenghao", "LV2"), (Icon("001"), T("Libaos/001/Num")));
        Assert.Equal(("baoshi", "x200"), (Icon("002"), T("Libaos/002/Num")));
        Assert.Equal(("jiasu", "x5"), (Icon("003"), T("Libaos/003/Num")));
        Assert.Equal("6", T("RMB/Price"));
        Assert.True(Active("RMB") && Active("Key_new") && !Active("ZuanShi"));
        Assert.Empty(Host.errors);

        Host.Find(V).GetComponent<new_LiBaoView_CS>().ClickCancel();
        Open(30004);
        Assert.Equal("10", T("RMB/Price"));
        Host.Find(V).GetComponent<new_LiBaoView_CS>().ClickCancel();
        // An id with no pack logs an error that contains the id.
        Open(12345);
        Assert.Contains(Host.errors, e => e.Contains("12345 加载 礼包 错误"));
    }

    [Fact]
    public void RandomChoice_FreeGiftThenNewcomerThenTheOthers()
    {
        Boot();
        ConstValue.iStageIndex = 1;
        // Id 0 depends on progress: at stage 1 with the free gift unearned it picks 免费赠送, and at
        // stage 2 it picks 新手特惠. Once that is bought, 60 draws give exactly the six other titles.
        Open(0);
        Assert.Equal("免费赠送", T("Title"));
        Assert.True(Active("MianFei") && !Active("Key_XX") && !Active("RMB") && !Active("ZuanShi"));

        ConstValue.iStageIndex = 2;
        Host.Find(V).GetComponent<new_LiBaoView_CS>().ClickCancel();
        Open(0);
        Assert.Equal("新手特惠", T("Title"));
        Assert.True(Active("Key_XX") && Active("RMB"));

        PlayerPrefsManager.LiBao_Buy_XinShouTeHui();
        var seen = new HashSet<string>();
        for (int i = 0; i < 60; i++)
        {
            Host.Find(V).GetComponent<new_LiBaoView_CS>().ClickCancel();
            Open(0);
            seen.Add(T("Title"));
        }
        Assert.Equal(new HashSet<string> { "福利礼包", "欢乐复活礼包", "能量瓶礼盒", "记录仪礼盒", "守护礼盒", "冲刺礼盒" }, seen);
    }

    [Fact]
    public void BuyingABox_TakesDiamondsOrOffersTheShortfall()
    {
        Boot();
        SetDiamonds(100);
        var view = Open(30037);
        // 100 - 60 leaves 40, saved under KeyGouYu and shown on the anchor label.
        view.ClickGet();
        Assert.Equal(6, P.GetItemNum(Enum_ItemID.DoubleEnergy));
        Assert.Equal(40, PlayerPrefs.GetInt("KeyGouYu"));
        Assert.Equal("40", GodBLL.ins.anchorRT.labelGouYu.text);

        // 40 is short of 60, so nothing is granted and a 100-diamond offer appears. Paying it
        // gives 40 + 100 = 140, which shows the box was not also bought.
        view.ClickGet();
        Assert.Equal(6, P.GetItemNum(Enum_ItemID.DoubleEnergy));
        const string Box = "God/UI_3/MessageBox";
        Assert.Contains("购买[00ff00]100钻石[-]", Host.Find(Box).GetComponent<MessageBox>().labelContent.text);
        Assert.Equal("购买", Host.Find(Box + "/Left/Word").GetComponent<UISprite>().spriteName);
        AndroidManager.testPaid = true;
        Host.Find(Box).SendMessage("Click_Left");
        Host.Run(0.2f);
        AndroidManager.testPaid = false;
        Assert.Equal(140, P.attrGouYu);
    }

    [Fact]
    public void BuyingAPack_GrantsOnlyWhenPaid()
    {
        Boot();
        var view = Open(30079);
        // Unpaid, the pack logs 购买失败, stays open and grants no diamonds.
        Assert.Contains("购买失败", GameBoot.Log(view.ClickGet, 0.2f));
        Assert.NotNull(Host.Find(V));
        Assert.Equal(0, P.attrGouYu);

        // In game and paid, the pack grants its contents and calls both right hooks, the view's
        // and the queue's, once each. It closes once without calling left.
        ConstValue.isInGame = true;
        P.liBaoPushBLL.event_Key_Right = () => rightInGame++;
        AndroidManager.testPaid = true;
        view.ClickGet();
        Host.Run(0.2f);
        AndroidManager.testPaid = false;
        Assert.Equal(200, P.attrGouYu);
        Assert.Equal(5, P.GetItemNum(Enum_ItemID.AddSpeed));
        Assert.Equal(2, PlayerPrefs.GetInt("KeyItemNum_999"));
        Assert.Equal(3, PlayerPrefs.GetInt("KeyActive_JiangLi_Xihanan"));
        Assert.Equal(1, PlayerPrefs.GetInt("KeyActive_108_Times"));
        Assert.Equal((1, 1, 1, 0), (right, rightInGame, closed, left));
        Assert.Null(Host.Find(V));

        // With OnCallback_NetSdk set, the view stays open until the answer arrives in a later
        // frame. It then reports Fail, closes and grants no revives.
        view = Open(30080);
        var answers = new List<Enum_PayResult>();
        view.OnCallback_NetSdk = (list, result) => answers.Add(result);
        view.ClickGet();
        Assert.NotNull(Host.Find(V));
        Host.Run(0.2f);
        Assert.Equal(new[] { Enum_PayResult.Fail }, answers);
        Assert.Null(Host.Find(V));
        Assert.Equal(0, P.GetItemNum(Enum_ItemID.Revive_2));
    }

    [Fact]
    public void FreeGift_GrantsItsItemsOnceAndCloses()
    {
        Boot();
        ConstValue.iStageIndex = 1;
        // The free gift grants 1 JiLuYi, 1 Revive_2 and 300 gold, then closes once. Id 0
        // afterwards picks another pack.
        Open(0).ClickGet();
        Assert.Equal((1, 1, 300), (P.GetItemNum(Enum_ItemID.JiLuYi), P.GetItemNum(Enum_ItemID.Revive_2), P.attrJinBi));
        Assert.True(PlayerPrefsManager.LiBao_IsEarn_TeachLiBao());
        Assert.Null(Host.Find(V));
        Assert.Equal(1, closed);
        Open(0);
        Assert.NotEqual("免费赠送", T("Title"));
    }

    [Fact]
    public void Cancel_CallsLeftHookClosesAndShowsTheNextOffer()
    {
        Boot();
        var view = Open(30038);
        P.liBaoPushBLL.Push(30039);
        // With isOneView set, cancelling closes the view without showing the queued 30039, which
        // stays in the queue.
        view.isOneView = true;
        view.ClickCancel();
        Assert.Null(Host.Find(V));
        Assert.Equal((1, 1), (left, closed));

        // the queue kept 30039: it comes before 30054
        view = Open(30054);
        Assert.Equal("守护礼盒", T("Title"));
        GodBLL.ins.anchorRT.labelJinBi.text = "?";
        // Without isOneView, cancelling shows the next queued offer, 冲刺礼盒, and rewrites the gold
        // label from attrJinBi.
        view.ClickCancel();
        Assert.Equal("冲刺礼盒", T("Title"));
        Assert.Equal((2, 2), (left, closed));
        Assert.Equal(P.attrJinBi.ToString(), GodBLL.ins.anchorRT.labelJinBi.text);
        // After 0.1 s both effects exist under Key_new.
        Host.Run(0.1f);
        Assert.NotNull(Host.Find(V + "/Key_new/Eff_UI_YJMJ02"));
        Assert.NotNull(Host.Find(V + "/Key_new/Eff_UI_lijigoumai_huo"));
    }
}
