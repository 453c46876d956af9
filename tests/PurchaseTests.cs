/*
 * Drives GodBLL's character unlocks, one-key upgrades, rewards, pushes and offer wall through its
 * message box. It then checks PlayerPrefs, PublicData balances and top-bar labels. BoxText, Word
 * and Press act as a player would: they read the box, send a button message and run the host 0.1 s
 * so the work the click starts can finish. AndroidManager.testPaid decides whether a real-money
 * purchase succeeds, and GameServerStandIn calls set up the rank rewards and offer-wall gems the
 * server returns. Each test starts from GameBoot.Start; passing a returned prefs file back
 * restarts on the same prefs.
 */
using dradevan.Item;
using net.openmob.unity;
using UnityEngine;
using Xunit;
using Form = PublicData.RoleInfo.NSNS_FormType;

/// <summary>GodBLL's purchases, rewards and offer wall, through the billing and server stand-ins.</summary>
public class PurchaseTests
{
    const string Box = "God/UI_3/MessageBox";
    const string Bar = "God/V2_UIRoot_Anchor_RT_OverALL/AnchorRT/";
    static PublicData P => GodBLL.publicData;
    static GodBLL G => GodBLL.ins;

    static string BoxText() => GameBoot.Text(Box + "/Content");
    /// <summary>
    /// Returns the sprite name on a button's Word child, which is how the box labels its Left and
    /// Right buttons.
    /// </summary>
    static string Word(string key) => Host.Find(Box + "/" + key + "/Word").GetComponent<UISprite>().spriteName;
    static void Press(string button)
    {
        // Running the host after SendMessage lets any work the click starts over time finish
        // before the next check.
        Host.Find(Box).SendMessage(button);
        Host.Run(0.1f);
    }
    /// <summary>
    /// A form counts as unlocked when the Unlock_ key for it exists, whatever its value.
    /// </summary>
    static bool Unlocked(Form f) => PlayerPrefs.HasKey("Unlock_" + f);
    static int UseForm => PlayerPrefs.GetInt("KeyUseForm");

    [Fact]
    public void LoginGetAndStarUnlockTellHowToGetTheCharacter()
    {
        // For Nvchongke and Tianshi the box tells how to get them, by daily login or more stars,
        // instead of showing a price.
        GameBoot.Start();
        G.UnLockChongke(Form.Nvchongke);
        Assert.Equal("每日登陆游戏将免费获得该角色", BoxText());
        Press("Click_Left");
        G.UnLockChongke(Form.Tianshi);
        Assert.Equal("获取更多星星来解锁角色", BoxText());
    }

    [Fact]
    public void EnoughGoldDiamondsOrPiecesBuyOnYes()
    {
        GameBoot.Start();
        Host.errors.Clear();
        // 25000 gold, 400 diamonds and 35 pieces cover all three prices below; errors are cleared
        // first so the final Assert.Empty covers just this test.
        P.JinBi_Add(25000);
        P.Change_Num_XiaoZuanShi(400);
        P.ChangeItemNum_ShowPopupLabel(Enum_ItemID.FenSiSuiPian, 35);
        G.UnLockChongke(Form.Xihanan);
        // With enough gold the box shows Xihanan's price and the right button buys: 25000 − 20000
        // = 5000 on the bar, the unlock key is written and the form switches to Xihanan.
        Assert.Equal("您是否要花费\n[ffff00]20000金币[-]\n购买该冲客", BoxText());
        Assert.Equal("否_灰色", Word("Left"));
        Assert.Equal("购买", Word("Right"));
        Assert.Contains("UM_Buy 解锁冲客 x1 花费 20000", GameBoot.Log(() => Press("Click_Right")));
        Assert.Equal("5000", GameBoot.Text(Bar + "JinBi/Num"));
        Assert.True(Unlocked(Form.Xihanan));
        Assert.Equal((int)Form.Xihanan, UseForm);
        Assert.Equal(Form.Xihanan, GodBLL.formType_NSNS);

        // Newgirl costs 300 diamonds, leaving 100.
        G.UnLockChongke(Form.Newgirl);
        Assert.Equal("您是否要花费\n[ffff00]300钻石[-]\n购买该冲客", BoxText());
        Press("Click_Right");
        Assert.Equal(100, P.attrGouYu);
        Assert.Equal((int)Form.Newgirl, UseForm);

        G.UnLockChongke(Form.Lgn);
        Assert.Equal("您是否要花费\n[ffff00]30冲客碎片[-]\n购买该冲客", BoxText());
        // Cancelling with the left button leaves Lgn locked; buying then takes 30 of the 35
        // pieces, leaving 5.
        Press("Click_Left");
        Assert.False(Unlocked(Form.Lgn));
        G.UnLockChongke(Form.Lgn);
        Press("Click_Right");
        Assert.Equal(5, P.GetItemNum(Enum_ItemID.FenSiSuiPian));
        Assert.True(Unlocked(Form.Lgn));
        Assert.Empty(Host.errors);
    }

    [Fact]
    public void NotEnoughOffersTheRealMoneyCodeOfItsChongKeType()
    {
        GameBoot.Start();
        G.UnLockChongke(Form.Xihanan);
        // Without enough currency, Xihanan offers a 29 yuan purchase; while unpaid, neither the
        // unlock nor KeyUseForm is saved.
        Assert.Equal("您没有达到解锁冲客的条件\n是否[ff0000]29元[-]购买[FF0000]终极冲客[-]", BoxText());
        Press("Click_Right");
        Assert.False(Unlocked(Form.Xihanan));
        Assert.False(PlayerPrefs.HasKey("KeyUseForm"));

        // Once paid, Xihanan unlocks without writing 30008_buy, while Lgn's 20 yuan purchase
        // unlocks it, switches to it and sets 30008_buy to 1.
        AndroidManager.testPaid = true;
        G.UnLockChongke(Form.Xihanan);
        Press("Click_Right");
        Assert.True(Unlocked(Form.Xihanan));
        Assert.False(PlayerPrefs.HasKey("30008_buy"));
        G.UnLockChongke(Form.Lgn);
        Assert.Equal("您没有达到解锁冲客的条件\n是否[ff0000]20元[-]购买[FF0000]冠军冲客[-]", BoxText());
        Press("Click_Right");
        Assert.True(Unlocked(Form.Lgn));
        Assert.Equal((int)Form.Lgn, UseForm);
        Assert.Equal(1, PlayerPrefs.GetInt("30008_buy"));
    }

    [Fact]
    public void OneKeyFullPaysForTheMaxLevel()
    {
        GameBoot.Start();
        G.UnlockTheRole(Form.Xihanan);
        int called = 0;
        // The callback records the level it is given; an unpaid one-key full leaves level 1, and a
        // paid one reports and saves level 5, the max.
        G.OnOneKeyFull_ChongKe = (f, lv) => called = lv;
        G.ChongkeOneKeyFull();
        Host.Run(0.1f);
        Assert.Equal(1, GodBLL.GetChongkeLevel());
        AndroidManager.testPaid = true;
        G.ChongkeOneKeyFull();
        Host.Run(0.1f);
        Assert.Equal(5, called);
        Assert.Equal(5, PlayerPrefs.GetInt("FormLevel_Xihanan"));
        Assert.True(GodBLL.IsChongkeMaxLevel());
        // Calling again at the max logs an error containing 严重错误.
        G.ChongkeOneKeyFull();
        Assert.Contains("严重错误", Host.errors);
    }

    [Fact]
    public void RewardsGiveTrialCharactersDiamondsAndItems()
    {
        GameBoot.Start();
        // Reward 30101 saves a Xihanan trial at level 3; with the popup flag false no popup label
        // appears.
        G.JiangLi_DaoJu(30101, 1, false);
        Assert.Equal(3, PlayerPrefs.GetInt("KeyActive_JiangLi_Xihanan"));
        GodBLL.formType_NSNS = Form.Xihanan;
        Assert.Equal(3, GodBLL.GetChongkeLevel());
        Assert.Null(Host.Find("God/UI_3/PopupLabel"));
        // With the flag true the popup names the trial, and 30102 saves Lgn's trial at 5.
        G.JiangLi_DaoJu(30102, 1, true);
        Assert.Equal("冠军小子试用 x1", GameBoot.Text("God/UI_3/PopupLabel/Label"));
        Assert.Equal(5, PlayerPrefs.GetInt("KeyActive_JiangLi_Lgn"));
        // 40021 puts its 300 on the bar as diamonds, and 20001 adds two magnets.
        G.JiangLi_DaoJu(40021, 300, false);
        G.JiangLi_DaoJu(20001, 2, false);
        Assert.Equal("300", GameBoot.Text(Bar + "GouYu/Num"));
        Assert.Equal(2, P.GetItemNum(Enum_ItemID.CiTie));
    }

    [Fact]
    public void ARankRewardDueAtStartIsShownAndGranted()
    {
        GameBoot.Start();
        Assert.Null(Host.Find("God/UI/V2_UIRoot_JiangLiFaFang_View"));
        int diamonds = GodBLL.publicData.attrGouYu, magnets = GodBLL.publicData.GetItemNum(Enum_ItemID.CiTie);
        // A rank reward waiting at start opens the reward view listing both items and adds one
        // diamond and one magnet, which the bar shows.
        GameBoot.Start(null, () => GameServerStandIn.GrantRankReward(-1, 40020, 20001));
        const string V = "God/UI/V2_UIRoot_JiangLiFaFang_View/Grid/";
        Assert.Equal("钻石", GameBoot.Text(V + "Node_0/Name"));
        Assert.Equal("citie", Host.Find(V + "Node_1/Icon").GetComponent<UISprite>().spriteName);
        Assert.Equal(diamonds + 1, GodBLL.publicData.attrGouYu);
        Assert.Equal(magnets + 1, GodBLL.publicData.GetItemNum(Enum_ItemID.CiTie));
        Assert.Equal((diamonds + 1).ToString(), GameBoot.Text("God/V2_UIRoot_Anchor_RT_OverALL/AnchorRT/GouYu/Num"));
    }

    [Fact]
    public void ShowPushShowsThePushedTextOnce()
    {
        GameBoot.Start();
        G.ShowPush();
        Assert.Null(Host.Find(Box));
        // With isHavePush unset no box opens; once it is set, ShowPush shows the text and clears
        // the flag.
        G.isHavePush = true;
        G.strPushInfo = "新活动开始了";
        G.ShowPush();
        Assert.Equal("新活动开始了", BoxText());
        Assert.False(G.isHavePush);
    }

    [Fact]
    public void OfferWallNeedsTheNetworkAndAUserId()
    {
        GameBoot.Start();
        // Offline, the offer wall shows a network message at once.
        Host.reachability = NetworkReachability.NotReachable;
        G.ShowJiFenQiang();
        Assert.Equal("联网才能查看数据", BoxText());
        Press("Click_Left");
        Host.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        G.ShowJiFenQiang();
        // Going offline before the server answers removes the loading panel and shows the failure
        // message.
        Host.reachability = NetworkReachability.NotReachable;   // lost before the server answers
        Host.Run(0.1f);
        Assert.Null(Host.Find("God/UI_3/SmallLoading"));
        Assert.Equal("网络连接失败，请稍后再试", BoxText());
        Press("Click_Left");
        Host.reachability = NetworkReachability.ReachableViaLocalAreaNetwork;
        G.ShowJiFenQiang();
        // Online, the loading panel stays up and nothing is counted until the answer assigns user
        // id 10001; with the id set, the next call opens the wall at once and the count goes to 2.
        Assert.NotNull(Host.Find("God/UI_3/SmallLoading"));
        Assert.Equal(0, AndroidManager.ins.iJiFenQiang_Show);
        Host.Run(0.1f);
        Assert.Null(Host.Find("God/UI_3/SmallLoading"));
        Assert.Equal(10001, ConstValue.attrUserID);
        Assert.Equal(1, AndroidManager.ins.iJiFenQiang_Show);
        G.ShowJiFenQiang();
        Assert.Equal(2, AndroidManager.ins.iJiFenQiang_Show);
    }

    [Fact]
    public void CheckingTheOfferWallCollectsTheGemsEarned()
    {
        GameBoot.Start();
        // Gems credited to user −1 are not collected while attrUserID is unset, so diamonds stay
        // 0.
        GameServerStandIn.CreditGems(-1, 50);
        G.Net_CheckJiFenQiang();
        Host.Run(0.1f);
        Assert.Equal(0, P.attrGouYu);
        ConstValue.attrUserID = 10001;
        GameServerStandIn.CreditGems(10001, 50);
        G.Net_CheckJiFenQiang();
        Host.Run(0.1f);
        // With id 10001 the 50 gems show in a box and on the bar; a second check finds nothing
        // new, shows no box and keeps 50.
        Assert.Equal("恭喜获得[FF0000]50免费钻石[-]", BoxText());
        Assert.Equal("50", GameBoot.Text(Bar + "GouYu/Num"));
        Press("Click_Left");
        G.Net_CheckJiFenQiang();
        Host.Run(0.1f);
        Assert.Null(Host.Find(Box));
        Assert.Equal(50, P.attrGouYu);

        GameServerStandIn.CreditGems(10001, 7);
        // Offline, the check shows the failure message, leaves one error handler registered and
        // does not add the 7 gems.
        Host.reachability = NetworkReachability.NotReachable;
        G.Net_CheckJiFenQiang();
        Host.Run(0.1f);
        Assert.Equal("网络连接失败，请稍后再试", BoxText());
        Assert.Single(Net.Instance.NetErrorCallback.GetInvocationList());
        Assert.Equal(50, P.attrGouYu);
    }

    [Fact]
    public void CurrencyRulesAreKeptAcrossARestart()
    {
        string prefs = GameBoot.Start();
        // Gold 500 − 120 = 380 and diamonds 90 − 40 = 50 survive the restart; a negative item
        // change shows no popup.
        P.JinBi_Add(500);
        P.JinBi_Cut(120);
        P.Change_Num_XiaoZuanShi(90);
        P.Change_Num_XiaoZuanShi(-40);
        P.ChangeItemNum(20009, 4);
        P.ChangeItemNum_ShowPopupLabel(Enum_ItemID.Revive_2, -1);
        Assert.Null(Host.Find("God/UI_3/PopupLabel"));
        P.ChangeItemNum_ShowPopupLabel(Enum_ItemID.Revive_2, 2);
        Assert.Equal("复活 x2", GameBoot.Text("God/UI_3/PopupLabel/Label"));
        GameBoot.Start(prefs);
        Assert.Equal("380", GameBoot.Text(Bar + "JinBi/Num"));
        Assert.Equal("50", GameBoot.Text(Bar + "GouYu/Num"));
        // Revive_2 reads 5 after the restart: 4 from id 20009, minus 1, plus 2.
        Assert.Equal(5, P.GetItemNum(Enum_ItemID.Revive_2));

        var code = SomeCode.Enum_PayCodeType.None;
        string text = null;
        int value = 0;
        // For price 301 the offer is 10 yuan for 600 diamonds; for 9999 the value becomes 3000.
        P.Click_Get_ZuanShi_ID_SomeCode(301, ref code, ref text, ref value);
        Assert.Equal("钻石不足\n是否[00ff00]10元[-]购买[00ff00]600钻石[-]", text);
        Assert.Equal(600, value);
        P.Click_Get_ZuanShi_ID_SomeCode(9999, ref code, ref text, ref value);
        Assert.Equal(3000, value);

        Enum_PayResult paid = Enum_PayResult.Success;
        // The diamond code reports Fail while testPaid is false; after setting it, the gold code
        // reports Success.
        P.Click_Push_ZuanShi(code, (l, r) => paid = r);
        Host.Run(0.1f);
        Assert.Equal(Enum_PayResult.Fail, paid);
        AndroidManager.testPaid = true;
        P.Click_Push_JinBi(SomeCode.Enum_PayCodeType.金币5000, (l, r) => paid = r);
        Host.Run(0.1f);
        Assert.Equal(Enum_PayResult.Success, paid);
    }
}
