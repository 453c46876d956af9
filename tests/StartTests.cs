/*
 * Boots the game through GameBoot.Start and checks the startup paths and the GodBLL helpers they
 * rely on. Start takes an optional prefs string, which it also returns, and an optional callback
 * that seeds prefs before startup reads them. A null string is a first run; tests that reboot pass
 * the returned string back to act as a returning player. Host supplies the key presses, frame
 * steps, pause events and quit flag used by the escape and pause tests. ViewLoadingTests loads and
 * clears views on the same God hierarchy.
 */
using UnityEngine;
using Xunit;

public class StartTests
{
    const string Bar = "God/V2_UIRoot_Anchor_RT_OverALL/AnchorRT/";
    const string Box = "God/UI_3/MessageBox";

    [Fact]
    public void FirstRunClearsPrefsAndShowsRoleSelectionAndCurrency()
    {
        // The seeded junk key must be gone: on a first run the stored prefs are wiped before the
        // version key is written.
        GameBoot.Start(null, () => { PlayerPrefs.SetString("junk", "x"); PlayerPrefs.Save(); });
        Assert.False(PlayerPrefs.HasKey("junk"));
        Assert.Empty(Host.errors);
        Assert.Equal(ConstValue.version, PlayerPrefs.GetFloat(Enum_PlayerPrefsKey.KeyVersion.ToString()));
        Assert.True(ConstValue.isTeachModel);
        Assert.Equal(0, ConstValue.iStageIndex);
        Assert.NotEmpty(GodBLL.publicData.List_JiangLi_Stage);
        // A new player lands on the first role-selection view, and the loading root is gone.
        Assert.True(Host.Find("God/UI/V2_UIRoot_FirstSelectRole_View").activeSelf);
        Assert.Null(Host.Find("God/UI/StartLoadingRoot"));
        Assert.Equal(GodBLL.publicData.attrJinBi.ToString(), GameBoot.Text(Bar + "JinBi/Num"));
        Assert.Equal(GodBLL.publicData.attrGouYu.ToString(), GameBoot.Text(Bar + "GouYu/Num"));
    }

    [Fact]
    public void ReturningPlayerKeepsWhatWasSaved()
    {
        // Start(prefs) later reboots as a returning player, and the edits made between the two
        // calls are expected to be read back.
        string prefs = GameBoot.Start();
        GodBLL.publicData.JinBi_Add(700);
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeySelectRoleFirst.ToString(), 0);
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyFinishTeach.ToString(), 1);
        // An empty stored name is expected to become the default name on load.
        PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyPlayerName.ToString(), "");
        // keyStage is read back as iStageIndex. KeySelectRoleFirst 0 leads to the main menu, and
        // KeyFinishTeach 1 turns tutorial mode off.
        PlayerPrefs.SetInt("keyStage", 3);
        GodBLL.quality = Enum_Quality.Low;
        GameBoot.Start(prefs);
        Assert.NotNull(Host.Find("God/UI/V2_UIRoot_MainMenuView/MainMenuRoot").GetComponent<V2_UIRoot_MainMenuView_CS>());
        Assert.NotNull(GodBLL.ins.mainmenu);
        Assert.Null(Host.Find("God/UI/V2_UIRoot_FirstSelectRole_View"));
        Assert.Equal("700", GameBoot.Text(Bar + "JinBi/Num"));
        Assert.False(ConstValue.isTeachModel);
        Assert.Equal("新宝贝儿", ConstValue.strPlayerName);
        Assert.Equal(3, ConstValue.iStageIndex);
        Assert.Equal(Enum_Quality.Low, GodBLL.quality);
    }

    [Fact]
    public void OlderVersionIsTakenAsTheCurrentOne()
    {
        GameBoot.Start(null, () =>
        {
            // A stored version below the current one is not wiped. Other keys survive, the notice
            // flag is set and the version key is raised to the current value.
            PlayerPrefs.SetFloat(Enum_PlayerPrefsKey.KeyVersion.ToString(), 1.11f);
            PlayerPrefs.SetInt("Activation_ShuXing", 1);
            PlayerPrefs.SetInt("keyStage", 2);
        });
        Assert.True(ConstValue.isGongGao);
        Assert.True(PlayerPrefs.HasKey("Activation_ShuXing"));
        Assert.Equal(2, ConstValue.iStageIndex);
        Assert.Equal(ConstValue.version, PlayerPrefs.GetFloat(Enum_PlayerPrefsKey.KeyVersion.ToString()));
    }

    [Fact]
    public void EscapeAsksBeforeQuittingAndNoResumes()
    {
        GameBoot.Start();
        Host.PressKey(KeyCode.Escape);
        Host.Step(1 / 30f);
        Assert.Equal("是否退出游戏？", GameBoot.Text(Box + "/Content"));
        Assert.Equal("是_灰色", Host.Find(Box + "/Left/Word").GetComponent<UISprite>().spriteName);
        Assert.Equal("否", Host.Find(Box + "/Right/Word").GetComponent<UISprite>().spriteName);
        // A second Escape while the box is shown must not stack another one, so UI_3 holds one
        // child.
        Host.PressKey(KeyCode.Escape);
        Host.Step(1 / 30f);
        Assert.Equal(1, GodBLL.ins.obiUI_3.transform.childCount);
        // Click_Right is the No side. It destroys the box and leaves the shown, forced-pause and
        // quit flags false.
        Host.Find(Box).SendMessage("Click_Right");
        Assert.Null(Host.Find(Box));
        Assert.False(MessageBox.isShow);
        Assert.False(GodBLL.isForcePause);
        Assert.False(Host.quitRequested);
    }

    [Fact]
    public void RunningGamePausesForTheDialogAndLeavingSaves()
    {
        string prefs = GameBoot.Start();
        // Builds just enough of a running game for Escape to pause: a GameRootBLL, a Times_CS, and
        // a GameMainBLL wired to a PlayerManager.
        GameObject root = new GameObject("GameRoot");
        root.AddComponent<GameRootBLL>();
        root.AddComponent<Times_CS>();
        root.AddComponent<GameMainBLL>().playerManager = root.AddComponent<PlayerManager>();
        GodBLL.gameState = Enum_GameState.Game_Running;
        // 1.5 is not the default scale, so the later check shows the old scale is restored rather
        // than reset to 1.
        Time.timeScale = 1.5f;
        Host.PressKey(KeyCode.Escape);
        Host.Step(1 / 30f);
        Assert.Equal(0f, Time.timeScale);
        Host.Find(Box).SendMessage("Click_Right");
        Assert.Equal(1.5f, Time.timeScale);

        // An application pause sets timeScale to 0 and the global pause flag. Resuming clears the
        // flag.
        Host.Pause(true);
        Assert.Equal(0f, Time.timeScale);
        Assert.True(GodBLL.isPauseGlobal);
        Host.Pause(false);
        Assert.False(GodBLL.isPauseGlobal);

        // A key set after the last save must still exist after Quit and a reboot.
        PlayerPrefs.SetInt("unsaved", 1);
        Application.Quit();
        Assert.True(Host.quitRequested);
        GameBoot.Start(prefs);
        Assert.True(PlayerPrefs.HasKey("unsaved"));
    }

    [Fact]
    public void ClearingTheUiRoots()
    {
        GameBoot.Start();
        GodBLL god = GodBLL.ins;
        // Each UI root gets children A, B, A, so each clear call can be told apart by which names,
        // and how many copies, remain.
        foreach (GameObject ui in new[] { god.objUi, god.obiUI_2, god.obiUI_3 })
        {
            foreach (string n in new[] { "A", "B", "A" })
            {
                new GameObject(n).transform.parent = ui.transform;
            }
        }
        // A TeachBLL child shows which clears spare it.
        new GameObject("Teach").AddComponent<TeachBLL>().transform.parent = god.objUi.transform;
        // Removes both A copies from objUi and leaves the boot view, B and Teach in order.
        god.ClearUI_OneOf("A");
        Assert.Equal(new[] { "V2_UIRoot_FirstSelectRole_View", "B", "Teach" }, Names(god.objUi));
        // Keeps only B. The boot view and Teach are removed too.
        god.ClearUI_NoAll("B");
        Assert.Equal(new[] { "B" }, Names(god.objUi));
        // The _Not_ALL clears keep only children with the given name, duplicates included.
        god.V2_Clear_UI_2_Not_ALL("A");
        Assert.Equal(new[] { "A", "A" }, Names(god.obiUI_2));
        god.V2_Clear_UI_3_Not_ALL("B");
        Assert.Equal(new[] { "B" }, Names(god.obiUI_3));
        foreach (GameObject ui in new[] { god.objUi, god.obiUI_2 })
        {
            new GameObject("Teach").AddComponent<TeachBLL>().transform.parent = ui.transform;
        }
        // Empties all three roots except TeachBLL children, so obiUI_3, which has none, ends
        // empty.
        god.V2_Clear_UI_ALL_123();
        Assert.Equal(new[] { "Teach" }, Names(god.objUi));
        Assert.Equal(new[] { "Teach" }, Names(god.obiUI_2));
        Assert.Empty(Names(god.obiUI_3));
    }

    /// <summary>
    /// Lists direct children's names in transform order, so the assertions check both order and
    /// duplicates.
    /// </summary>
    static string[] Names(GameObject parent)
    {
        var names = new System.Collections.Generic.List<string>();
        foreach (Transform t in parent.transform)
        {
            names.Add(t.name);
        }
        return names.ToArray();
    }
}

public class ViewLoadingTests
{
    [Fact]
    public void GodBLLLoadsTheViews()
    {
        GameBoot.Start();
        GodBLL god = GodBLL.ins;
        Assert.NotNull(god.LoadMainMenu());
        // Returning to the menu leaves objUi with a single child, the menu view.
        god.OtherViewReturnMianMenu();
        Assert.Equal(1, god.objUi.transform.childCount);
        Assert.NotNull(Host.Find("God/UI/V2_UIRoot_MainMenuView/MainMenuRoot"));
        god.Clear_ButtionCS_Mainmenu();
        Assert.Null(Host.Find("God/UI/V2_UIRoot_MainMenuView"));

        god.OtherViewReturnSelectStage();
        Assert.NotNull(Host.Find("God/UI/NSNS109_SelectStageRoot"));
        // GoToSelectStageUI also records SelectStage as viewButtom.
        Assert.NotNull(GodBLL.GoToSelectStageUI());
        Assert.Equal(Enum_viewButtom.SelectStage, GodBLL.viewButtom);
        god.LoadFirstSelectRole();
        Assert.NotNull(Host.Find("God/UI/V2_UIRoot_FirstSelectRole_View"));
        Assert.Equal("V2_UIRoot_BeiJing_1", god.Load_Public_BackGround(1, god.obiUI_2.transform).name);
        god.GetJiHuoMaLiBao();
        Assert.True(Host.Find("God/UI/DaoJuUiRoot_LiBao_33/LiBao_3").activeSelf);

        // Loading select-stage resources 1 points objGameMainRoot at the GameMainRoot inside
        // Res_SelectStage_1.
        god.LoadRes_SelectStage(1);
        Assert.Same(Host.Find("God/Res/Res_SelectStage_1/GameMainRoot"), god.objGameMainRoot);
        // A role loaded as a resource is parented to objRes, tagged PlayerJieLi and made inert:
        // its rigidbody is frozen without gravity, the camera, manager and material scripts are
        // off, and its run speed is 0.
        GameObject role = god.LoadRes_Role((int)PublicData.RoleInfo.NSNS_FormType.Lgn);
        Assert.Same(god.objRes.transform, role.transform.parent);
        Assert.Equal("PlayerJieLi", role.tag);
        Assert.False(role.GetComponent<Rigidbody>().useGravity);
        Assert.Equal(RigidbodyConstraints.FreezeAll, role.GetComponent<Rigidbody>().constraints);
        Assert.False(role.GetComponent<PlayerCamera>().enabled || role.GetComponent<PlayerManager>().enabled || role.GetComponent<PlayerMaterial>().enabled);
        Assert.Equal(0f, role.GetComponent<PlayerManager>().fRunSpeed_Cur);

        god.SetVisible_RT(false);
        Assert.False(Host.Find("God/V2_UIRoot_Anchor_RT_OverALL").activeSelf);

        // With a game root present and time stopped, QuitToMenu restores timeScale to 1, destroys
        // GameRoot and shows the main menu.
        new GameObject("GameRoot").AddComponent<GameRootBLL>();
        Time.timeScale = 0f;
        god.QuitToMenu();
        Assert.Equal(1f, Time.timeScale);
        Assert.Null(Host.Find("GameRoot"));
        Assert.NotNull(Host.Find("God/UI/V2_UIRoot_MainMenuView"));
    }

    [Fact]
    public void SmallRulesGodBLLHolds()
    {
        GameBoot.Start();
        // GetTypeName maps int to RoleType and back, so for 0 to 4 the round trip returns i.
        for (int i = 0; i < 5; i++)
        {
            Assert.Equal(i, GodBLL.GetTypeName(GodBLL.GetTypeName(i)));
        }
        Assert.Equal(PublicData.RoleInfo.RoleType.HuoYanShen, GodBLL.GetTypeName(9));
        Assert.Equal(1, GodBLL.GetModelIndex(PublicData.RoleInfo.RoleType.TianShen));
        Assert.Equal(5, GodBLL.GetModelIndex(PublicData.RoleInfo.RoleType.HuiHuangDi));

        // Fog follows quality. On High, row 1 gives the fog end distance from column 5 and the
        // ambient red from column 6 as a 0-255 value. On Low, fog is off.
        GodBLL.quality = Enum_Quality.High;
        GodBLL.SetRenderSetting((Enum_RenderSetting)1);
        Assert.True(RenderSettings.fog);
        Assert.Equal(ConstValue.arrRenderSetting[1, 5], RenderSettings.fogEndDistance);
        Assert.Equal(ConstValue.arrRenderSetting[1, 6] / 255f, RenderSettings.ambientLight.r);
        GodBLL.quality = Enum_Quality.Low;
        // Setting quality also stores it under KeyQuality as the enum's int.
        Assert.Equal((int)Enum_Quality.Low, PlayerPrefs.GetInt(Enum_PlayerPrefsKey.KeyQuality.ToString()));
        GodBLL.SetRenderSetting((Enum_RenderSetting)1);
        Assert.False(RenderSettings.fog);

        ItemGroupData first = new ItemGroupData();
        GodBLL.AddItemGroupData("g", first);
        // Adding under an existing key keeps the first entry, and an unknown key returns null.
        GodBLL.AddItemGroupData("g", new ItemGroupData());
        Assert.Same(first, GodBLL.GetItemGroupData("g"));
        Assert.Null(GodBLL.GetItemGroupData("h"));
        first.isUsed = true;
        // ResetItemGroupDataState clears isUsed on stored entries.
        GodBLL.ResetItemGroupDataState();
        Assert.False(first.isUsed);
    }
}
