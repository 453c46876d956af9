/*
 * Opens the upgrade screen the way the game does and drives its rows: selection text and keys,
 * coin upgrades, diamond and real-money one-key full, drop panels, highlighting and closing.
 * Levels are read from the KeyCommonProperty_ key with the row id, and balances from PublicData,
 * so each check ties a screen change to saved state. PressBox returns the message box text before
 * pressing, so a test can check the offer and answer it in one call.
 */
using UnityEngine;
using Xunit;

public class ShuXingTests
{
    const string V = "God/UI_2/V2_UIRoot_ShuXingView/ShuXingView/";
    const string Box = "God/UI_3/MessageBox";

    // Opens the screen as the game does, runs its Start and the grid's layout
    static V2_UIRoot_ShuXingView_CS Open()
    {
        GodBLL.ins.Click_Push_ShuXing_View();
        Host.Run(0.1f);
        return Host.Find(V.TrimEnd('/')).GetComponent<V2_UIRoot_ShuXingView_CS>();
    }

    const string W = "Window/Node_";
    static GameObject Find(string p) => Host.Find(V + p);
    static bool Active(string p) => Find(p).activeSelf;
    static string Text(string p) => Find(p).GetComponent<UILabel>().text;
    /// <summary>
    /// The saved level of the row with that id, 0 when unset.
    /// </summary>
    static int Level(int id) => PlayerPrefs.GetInt("KeyCommonProperty_" + id);
    static int Coins => GodBLL.publicData.attrJinBi;
    static int Diamonds => GodBLL.publicData.attrGouYu;
    static string RtCoins => GodBLL.ins.anchorRT.labelJinBi.text;

    static string PressBox(string button)
    {
        // The text is read before the press, so the result is the text the player answered.
        string text = GameBoot.Text(Box + "/Content");
        Host.Find(Box).SendMessage(button);
        Host.Run(0.1f);
        return text;
    }

    [Fact]
    public void Opening_BuildsANodePerRowLaysThemOutAndSelectsRow0()
    {
        GameBoot.Start();
        int errors = Host.errors.Count;
        Open();
        // Four rows sit 100 apart along x, with no fifth; row 0 is selected with its frame, shows
        // level 0 and offers a free first upgrade.
        for (int i = 0; i < 4; i++)
        {
            Assert.Equal(new Vector3(i * 100, 0, 0), Find(W + i).transform.localPosition);
        }
        Assert.Null(Find(W + "4"));
        Assert.Equal("免费复活", Text(W + "0/Name"));
        Assert.True(Active(W + "0/Kuang"));
        Assert.False(Active(W + "1/Kuang"));
        Assert.Equal("每局可免费复活0次", Text("ShuoMing"));
        Assert.Equal("免费升级", Text("Key1/JinBi/Num"));
        Assert.Equal(errors, Host.errors.Count);
    }

    [Fact]
    public void Selecting_ShowsTheRowsTextCostLevelPriceAndMovesTheTutorial()
    {
        GameBoot.Start();
        // Row 2 is at level 2 with 6 stars earned; selecting it moves the running tutorial to step
        // 2.
        PlayerPrefs.SetInt("KeyCommonProperty_2", 2);
        ConstValue.starGetAll = 6;
        var view = Open();
        TeachBLL.ShowTeach(Enum_TeachGroup.UpgradeFreeRevive);
        TeachBLL teach = TeachBLL.ins;
        Assert.Equal("解锁免费复活", teach.labelDescribe.text);
        Find(W + "2").SendMessage("Click_Select");
        Assert.Equal(2, teach.step);
        Assert.True(Active(W + "2/Kuang"));
        Assert.False(Active(W + "0/Kuang"));
        // Level 2 gives 4%, a next cost of 1200, "2/5" and a fill of 2 / 5 = 0.4; this row shows
        // the RMB key.
        Assert.Equal("积分增加4%", Text("ShuoMing"));
        Assert.Equal("1200", Text("Key1/JinBi/Num"));
        Assert.Equal("2/5", Text(W + "2/Level"));
        Assert.Equal(0.4f, Find(W + "2/Bar/Fill").GetComponent<UISprite>().fillAmount, 3);
        Assert.True(Active("Key2/RMB") && !Active("Key2/Jewel"));

        view.Click_Select(1);   // pay type 3: RMB button with the price
        // Row 1 at level 0 gives 0 seconds and an RMB price of 80.
        Assert.Equal("道具持续时间增加0秒", Text("ShuoMing"));
        Assert.True(Active("Key2/RMB"));
        Assert.Equal("80", Text("Key2/RMB/Price"));
    }

    [Fact]
    public void Selecting_LockedRowsMaxLevelAndPayTypes()
    {
        GameBoot.Start();
        PlayerPrefs.SetInt("KeyCommonProperty_0", 3);
        var view = Open();
        // row 0 at max: the max-level panel instead of the keys; pay type 2 shows the diamond price
        Assert.True(Active("MaxLevel"));
        Assert.False(Active("Key1") || Active("Key2"));
        // activeSelf reads the jewel key's own flag, so it is true even while its parent Key2 is
        // hidden; the price shown is 50, and row 0 reads 3/3.
        Assert.True(Active("Key2/Jewel") && !Active("Key2/RMB"));
        Assert.Equal("50", Text("Key2/Jewel/Price"));
        Assert.Equal("3/3", Text(W + "0/Level"));

        view.Click_Select(2);   // 6 stars needed, none earned
        // The coin cost hides, and both the key and the row show the star requirement.
        Assert.False(Active("Key1/JinBi"));
        Assert.Equal("6开启", Text("Key1/XingXing/Num"));
        Assert.Equal("6开启", Text(W + "2/KeyLevel/Star"));
        Assert.True(Active("Key1") && !Active("MaxLevel"));

        view.Click_Select(3);   // Z template, pay type 1: diamond key without a price
        Assert.Equal("磁铁持续5秒", Text("ShuoMing"));
        // Row 3's coin key reads 100.
        Assert.Equal("100", Text("Key1/JinBi/Num"));
        Assert.True(Active("Key2/Jewel"));
        Assert.Equal("", Text("Key2/Jewel/Price"));
    }

    [Fact]
    public void ShengJi_TakesCoinsSavesTheLevelOrOffersCoins()
    {
        GameBoot.Start();
        // With 600 coins the first upgrade is free and the next takes 500, leaving 100, level 2, a
        // next cost of 1500 and the success effect.
        GodBLL.publicData.JinBi_Add(600);
        var view = Open();
        view.Click_ShengJi();   // free
        view.Click_ShengJi();   // 500
        Assert.Equal(2, Level(0));
        Assert.Equal(100, Coins);
        Assert.Equal("100", RtCoins);
        Assert.Equal("2/3", Text(W + "0/Level"));
        Assert.Equal("1500", Text("Key1/JinBi/Num"));
        Assert.NotNull(Find("Effect/Eff_DanMu_sjcg1"));

        // 1500 against 100 coins offers 5000 coins for 2 yuan; unpaid, nothing changes; paid,
        // coins become 100 + 5000 = 5100 and the upgrade is not taken.
        view.Click_ShengJi();   // 1500 > 100
        Assert.Equal("是否[00ff00]2元[-]购买[00ff00]5000金币[-]", PressBox("Click_Left"));
        Assert.Equal(100, Coins);
        AndroidManager.testPaid = true;
        view.Click_ShengJi();
        PressBox("Click_Left");
        Assert.Equal(5100, Coins);
        Assert.Equal("5100", RtCoins);

        // Row 1 is locked, so upgrading just shows the star message and its level stays 0.
        view.Click_Select(1);   // locked
        view.Click_ShengJi();
        Assert.Equal("获得足够的星星\n自动开启", PressBox("Click_Left"));
        Assert.Equal(0, Level(1));
    }

    [Fact]
    public void OneKeyFull_TakesDiamondsOrTopsUpThenMaxes()
    {
        GameBoot.Start();
        // With 60 diamonds, one-key full on row 0 takes 50, leaving 10, and sets level 3.
        GodBLL.publicData.Change_Num_XiaoZuanShi(60);
        var view = Open();
        view.Click_OneKeyFull();
        Assert.Equal(10, Diamonds);
        Assert.Equal(3, Level(0));
        GodBLL.publicData.Change_Num_XiaoZuanShi(50);
        view.Click_OneKeyFull();   // already at max: nothing taken
        Assert.Equal(60, Diamonds);
        GodBLL.publicData.Change_Num_XiaoZuanShi(-50);

        // Row 3 costs 60 with 10 held, so a 100-diamond code is offered; once paid, 10 + 100 − 60
        // = 50 and the row reaches 4/4.
        view.Click_Select(3);   // 60 diamonds, 10 held
        view.Click_OneKeyFull();
        Assert.Equal("钻石不足\n是否[00ff00]2元[-]购买[00ff00]100钻石[-]", PressBox("Click_Left"));
        Assert.Equal(10, Diamonds);
        Assert.Equal(0, Level(3));
        AndroidManager.testPaid = true;
        view.Click_OneKeyFull();
        PressBox("Click_Left");
        Assert.Equal(50, Diamonds);
        Assert.Equal(4, Level(3));
        Assert.Equal("4/4", Text(W + "3/Level"));

        // Locked row 2 gets the star message and no level.
        view.Click_Select(2);
        view.Click_OneKeyFull();
        Assert.Equal("获得足够的星星\n自动开启", PressBox("Click_Left"));
        Assert.Equal(0, Level(2));
    }

    [Fact]
    public void OneKeyFullRmb_MaxesOnlyWhenPaid()
    {
        GameBoot.Start();
        var view = Open();
        // Real-money full leaves level 0 when unpaid; when paid it sets 3 and shows MaxLevel, and
        // a further call at the max writes no Pay log.
        view.Click_OneKeyFull_RMB();
        Host.Run(0.1f);
        Assert.Equal(0, Level(0));
        AndroidManager.testPaid = true;
        view.Click_OneKeyFull_RMB();
        Host.Run(0.1f);
        Assert.Equal(3, Level(0));
        Assert.True(Active("MaxLevel"));
        Assert.DoesNotContain("Pay", GameBoot.Log(view.Click_OneKeyFull_RMB, 0.1f));   // already at max
    }

    [Fact]
    public void XiaLa_OpensOneRowMovesLowerRowsAndSecondTapClosesAll()
    {
        GameBoot.Start();
        Open();
        // Opening row 1's panel grows its collider to 635 by 260 and moves row 2 to its v3_pos_2;
        // a second tap on row 1 closes every panel.
        Find(W + "1").SendMessage("Click_XiaLa");
        Assert.True(Active(W + "1/XiaLa"));
        Assert.Equal(new Vector3(635, 260, 0), Find(W + "1").GetComponent<BoxCollider>().size);
        Assert.False(Active(W + "0/XiaLa") || Active(W + "2/XiaLa"));
        var n2 = Find(W + "2").GetComponent<V2_UIRoot_ShuXingView_Node_CS>();
        Assert.Equal(n2.v3_pos_2, n2.transform.localPosition);

        Find(W + "1").SendMessage("Click_XiaLa");
        for (int i = 0; i < 4; i++)
        {
            Assert.False(Active(W + i + "/XiaLa"));
        }
    }

    [Fact]
    public void Highlight_ShowsTheRequestedBorderOnceAndHidesTheRedDot()
    {
        GameBoot.Start();
        GodBLL.ins.OtherViewReturnSelectStage();
        // The static ePropertyType puts the frame on row 2, hides the select-stage red dot, and is
        // reset to Length after the open.
        V2_UIRoot_ShuXingView_CS.ePropertyType = Enum_CommonProperty.eCommon_ScoreBonus;
        Open();
        Assert.True(Active(W + "2/Border"));
        Assert.False(Active(W + "0/Border"));
        Assert.False(Host.Find("God/UI/NSNS109_SelectStageRoot/ShuXing/HongDian").activeSelf);
        Assert.Equal(Enum_CommonProperty.Length, V2_UIRoot_ShuXingView_CS.ePropertyType);
    }

    [Fact]
    public void JiFenQiangAndDestroyMyself()
    {
        GameBoot.Start();
        var view = Open();
        // Opening the offer wall from this screen raises the show count to 1 within 0.5 s.
        view.ShowJiFenQiang();
        Host.Run(0.5f);
        Assert.Equal(1, AndroidManager.ins.iJiFenQiang_Show);

        // With isLoadMainMenu set, DestroyMyself removes the screen and loads the main menu.
        view.isLoadMainMenu = true;
        view.DestroyMyself();
        Host.Run(0.1f);
        Assert.Null(Host.Find("God/UI_2/V2_UIRoot_ShuXingView"));
        Assert.NotNull(Host.Find("God/UI/V2_UIRoot_MainMenuView/MainMenuRoot"));
    }
}
