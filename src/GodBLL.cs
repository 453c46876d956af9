using System.Collections;
using System.Collections.Generic;
using System.Text;
using System.Reflection;
using dradevan.Item;
using dradevan.Tools;
using dradevan.Resource;
using net.openmob.unity;
using UnityEngine;
using RoleData = PublicData.RoleInfo;
using Debug = dradevan.Tools.Debug;
using Event = dradevan.Event.Event;
using System;
using GameRanking.Pack;

public class GodBLL : MonoBehaviour
{
    public const float extValue = 10.345f;
    public const bool isShowPrice = true;
    public const RoleData.NSNS_FormType giveRoleType = RoleData.NSNS_FormType.Nvchongke;
    public const RoleData.NSNS_FormType testRoleType = RoleData.NSNS_FormType.Xihanan;

    public static bool isNotClick = false; // 防止短时间内玩家频繁点击
    public static bool isGameStartView = false;
    public static int LoginDaysTotal = 0;  // 登录天(不重复)
    public static float _HighMeter = 0;
    public static int iMingCi = 0;
    public static float _f_EndlessGameTimeTotal = 66f;   // 历史无尽模式的总游戏时间
    public static bool isLogoAction = false;
    public static bool isSerData_ShangCheng = false;

    public static GodBLL ins = null;
    public NetEvent netEvent;
    public void InitAwake()
    {
        DebugInfoStr.Singleton().AddDebugInfo("GodBll InitAwake");

        /*
         * 网络初始化
         */
        NetWorkInit();
        if (AndroidManager.isHaveNetSDK)
        {
            netEvent = new NetEvent(); 
        }
        isDeleAllData = false;
        isSkipTeach = false;// 跳过教学 
        isDoubleSpeed = false;
        isShowMeter = false;
        Debug.Log("isDeleAllData: " + isDeleAllData);
        if (isDeleAllData)
        {
            PlayerPrefs.DeleteAll();
        }
        
        ConstValue.isEndless = false;
        string key = Enum_PlayerPrefsKey.KeyQuality.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            enumQuality = (Enum_Quality)PlayerPrefs.GetInt(key);
        }
        // 初始化自定义角色名
        key = Enum_PlayerPrefsKey.KeyPlayerName.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            ConstValue.strPlayerName = PlayerPrefs.GetString(key);
            if (string.IsNullOrEmpty(ConstValue.strPlayerName))
            {
                ConstValue.strPlayerName = "新宝贝儿";
            }
        }

        // 初始化使用的冲客模式
        key = Enum_PlayerPrefsKey.KeyUseHero.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            roleType_NSNS = (RoleData.NSNS_RoleType)PlayerPrefs.GetInt(key);
        }
        
        key = Enum_PlayerPrefsKey.KeyUseForm.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            formType_NSNS = (RoleData.NSNS_FormType)PlayerPrefs.GetInt(key);
        }
        else
        {
            // 没有保存过使用的冲客
            formType_NSNS = RoleData.NSNS_FormType.EnumLength;
        }
        key = Enum_PlayerPrefsKey.KeyVersion.ToString();

        if (PlayerPrefs.HasKey(key))
        {
            float version = PlayerPrefs.GetFloat(key);

            if (ConstValue.version > version)
            {
                if (formType_NSNS == RoleData.NSNS_FormType.EnumLength)
                {
                    UnlockTheRole(RoleData.NSNS_FormType.Nvchongke);
                }
                VersionDataConvert(version, ConstValue.version);
            }

            ConstValue.isGongGao = false;
            if (ConstValue.version != version)
            {
                ConstValue.isGongGao = true;
            }
        }

        else
        {
            PlayerPrefs.DeleteAll();
        }

        PlayerPrefs.SetFloat(key, ConstValue.version);
        PlayerPrefs.Save();

        key = Enum_PlayerPrefsKey.KeyFinishTeach.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            int finish = PlayerPrefs.GetInt(key);
            ConstValue.isTeachModel = (finish == 0);
        }
        else
        {
            ConstValue.isTeachModel = true;
        }

        if (isSkipTeach)
        {
            ConstValue.isTeachModel = false;
            PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyFinishTeach.ToString(), 1);
            PlayerPrefs.Save();
        }
        publicData = new PublicData();

        v2_Pay_MessageView_CS = new V2_Pay_MessageView_CS();

        Active_Data_Static.ins = new Active_Data_Static();

        Debug.Log("初始化Active_Data_Static.ins: " + Active_Data_Static.ins);

        isPauseGlobal = false;
        //锁帧，并且取消锁定时间
        #if !UNITY_WINRT
        Application.targetFrameRate = 60;
        #endif
        
        Screen.sleepTimeout = SleepTimeout.NeverSleep;

        if (PlayerPrefs.HasKey("keyStage"))
        {
            ConstValue.iStageIndex = ConstTools.GetPlayerPrefsState("keyStage");
        }
        else
        {
            ConstValue.iStageIndex = 0;
        }

        if (PlayerPrefs.HasKey("keyStageMax"))
        {
            ConstValue.iStageIndexMax = ConstTools.GetPlayerPrefsState("keyStageMax");
        }
        else
        {
            ConstValue.iStageIndexMax = 0;
        }

        if (ConstValue.iStageIndex == 0 && isSkipTeach)
        {
            ConstValue.iStageIndex = 1;
            ConstValue.iStageIndexMax = 1;
            ConstTools.SetPlayerPrefsState("keyStage", 1);
            ConstTools.SetPlayerPrefsState("keyStageMax", 1);
        }
        
        missionData = new MissionData();

        if (PlayerPrefs.HasKey("FirstLogin"))
        {
            ConstValue.isFirstLogin = false;
        }
        ConstValue.isTodayRevived = true;

        InitData_DaoJuLevel();

        GetEndlessHighScore();
        iMingCi = 0;

        ReadData();
        
        InitOtherMission();
        InitFristPassStage_JiangLi(); // 初始化选关奖励

        // 处理网络错误
        NetErrorHandler.getSingleton().actionNetError();

        timeDataLow_ins = transform.GetComponent<TimeData_Low_CS>();
        ConstValue.SetCloudDataDefaultData();
    }
    
    public void InitStart()
    {
        DebugInfoStr.Singleton().AddDebugInfo("InitStart~~~");
        isNotClick = false;

        ClearUI();

        InitRole();

        configNet.Singleton().Start();
        CheckRankReward.singleton().SendCheck();
        PaiHangMgr.Singleton();
        ObjectManager.LoadPrefab("God", "AdjustData", transform);
        ObjectManager.LoadPrefab("God", "Pool_Sound", transform); // 音效池暂时不释放
    }
    
    /// <summary>
    /// 选择关卡预加载 (index 1 , 3 , 5 , 7 , 9)
    /// </summary>
    /// <param name="index"></param>
    public void LoadRes_SelectStage(int index)
    {
        StringBuilder sb = new StringBuilder();
        sb.Append("Res_SelectStage_");
        sb.Append(index);
        Transform trans = ConstTools.LoadNewPrefab(sb.ToString(), Enum_PrefabType.Other, objRes.transform);
        if (trans != null)
        {
            PreloadRes preload = trans.GetComponent<PreloadRes>();
            if (preload != null && preload.objGameMainRoot != null)
            {
                objGameMainRoot = preload.objGameMainRoot;
            }
        }
    }
    
    /// <summary>
    /// 预加载角色
    /// </summary>
    /// <returns></returns>
    public GameObject LoadRes_Role(int roleIndex)
    {
        RoleData.NSNS_FormType eForm = (RoleData.NSNS_FormType)roleIndex;
        string name = "Role_" + eForm.ToString();
        string path = ConstTools.GetPrefabPath(name, Enum_PrefabType.Hero);
        GameObject objRole = Resources.Load(path) as GameObject;
        GameObject Res_GameObj = GameObject.Instantiate(objRole) as GameObject;
        if (Res_GameObj == null)
        {
            Debug.LogError("严重错误！！");
            return null;
        }
        Res_GameObj.GetComponent<Rigidbody>().useGravity = false;
        Res_GameObj.GetComponent<PlayerCamera>().enabled = false;
        Res_GameObj.GetComponent<Rigidbody>().constraints = RigidbodyConstraints.FreezeAll;
        Res_GameObj.GetComponent<PlayerManager>().enabled = false;
        Res_GameObj.GetComponent<PlayerMaterial>().enabled = false;
        StartCoroutine(StopResAnimator(Res_GameObj));
        PlayerManager pM = Res_GameObj.GetComponent<PlayerManager>();

        pM.isLoadInGame = false;
        pM.fRunSpeed_Cur = 0f;
        Res_GameObj.transform.parent = objRes.transform;
        Res_GameObj.transform.localPosition = Vector3.zero;
        Res_GameObj.transform.localRotation = Quaternion.identity;
        Res_GameObj.transform.localScale = Vector3.one;
        Res_GameObj.transform.tag = "PlayerJieLi";
        return Res_GameObj;
    }

    IEnumerator StopResAnimator(GameObject obj)
    {
        yield return new WaitForSeconds(3);
    }

    public void StartGame()
    {
        string key = Enum_PlayerPrefsKey.KeySelectRoleFirst.ToString();
        bool isFirstSelectRole = PlayerPrefs.HasKey(key);
        if (isFirstSelectRole)
        {
            roleType_NSNS = (RoleData.NSNS_RoleType)PlayerPrefs.GetInt(key);
            LoadMainMenu();
        }
        else
        {
            LoadFirstSelectRole();
        }

        Active_Data_Static.ins.Load_Server_Actives_Data();

        Load_ZheKou();

        LoadTop_LR(null, AnchorLT2.Enum_LT_TYPE.None, transform, AnchorRT2.Enum_RT_TYPE.JinBi_GouYu);
    }

    /// <summary>
    /// 清空主界面的ButtonCS脚本
    /// </summary>
    public void Clear_ButtionCS_Mainmenu()
    {
        if (mainmenu != null)
        {
            Destroy(mainmenu.gameObject.transform.parent.gameObject);
        }
        if (button_cs != null)
        {
            Destroy(button_cs.gameObject);
        }
    }

    public void ClearUI_OneOf(string strName)
    {
        if (objUi != null && objUi.transform.childCount > 0)
        {
            Transform child = null;
            for (int i = objUi.transform.childCount - 1; i >= 0; i--)
            {
                child = objUi.transform.GetChild(i);
                if (child != null && child.name.Equals(strName))
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }

    public void ClearUI()
    {
        if (objUi.transform.childCount > 0)
        {
            Transform child = null;
            for (int i = objUi.transform.childCount - 1; i >= 0; i--)
            {
                // 过滤
                child = objUi.transform.GetChild(i);
                TeachBLL script = child.GetComponent<TeachBLL>();
                if (script != null)
                {
                    continue;
                }
                if (child != null)
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }

    public void ClearUI_NoAll(string strMy)
    {
        if (objUi != null && objUi.transform.childCount > 0)
        {
            Transform child = null;
            for (int i = objUi.transform.childCount - 1; i >= 0; i--)
            {
                // 过滤
                child = objUi.transform.GetChild(i);
                if (child.name.Equals(strMy))
                {
                    continue;
                }
                if (child != null)
                {
                    Destroy(child.gameObject);
                }
            }
        }
    }

    /// <summary>
    /// 加载首次进入的角色 选角 界面
    /// </summary>
    public void LoadFirstSelectRole()
    {
        ConstTools.LoadNewPrefab("V2_UIRoot_FirstSelectRole_View", Enum_PrefabType.UI_V2, objUi.transform);
    }
    public V2_UIRoot_MainMenuView_CS LoadMainMenu()
    {
        ClearUI();

        Transform t = ConstTools.LoadNewPrefab(Enum_PrefabName.V2_UIRoot_MainMenuView.ToString(), Enum_PrefabType.UI_V2, ins.objUi.transform);
        if (t)
        {
            mainmenu = t.FindChild("MainMenuRoot").GetComponent<V2_UIRoot_MainMenuView_CS>();
            if (mainmenu)
            {
                return mainmenu;
            }
        }
        return null;
    }
    
    public void OtherViewReturnMianMenu()
    {
        ClearUI();
        isShowLogoView = false;
        LoadMainMenu();
    }
    
    public void OtherViewReturnSelectStage()
    {
        ClearUI();
        isShowLogoView = false;
        iTypeEnterView = 1; // 从关卡选择返回的
        ConstTools.NewPrefab(Enum_PrefabName.NSNS109_SelectStageRoot.ToString(), Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
    }

    [HideInInspector]
    public GameObject V2_obj_anchorRT;
    public void SetVisible_RT(bool b)
    {
        if (V2_obj_anchorRT != null)
        {
            V2_obj_anchorRT.SetActive(b);
        }
    }

    public void LoadTop_LR(Transform left, AnchorLT2.Enum_LT_TYPE type1, Transform right, AnchorRT2.Enum_RT_TYPE type2)
    {
        if (right != null)
        {
            anchorRT = null;
            string path = "V2_UIRoot_Anchor_RT_OverALL";
            Transform objRT = ChangeView.ShowView(path, Enum_PrefabType.UI_V2, right);
            objRT.transform.localPosition = new Vector3(-6000, 6000, 0);
            anchorRT = objRT.GetComponent<V2_UIRoot_Anchor_RT_OverALL_CS>().anchorRT;
            anchorRT.stateScript = type2;
            anchorRT.DrawJinBi();
            anchorRT.DrawGouYu();
            V2_obj_anchorRT = objRT.gameObject;

            V2_UIRoot_Anchor_RT_OverALL_CS.ins.SetShow_InGame_JinBi_Jewel(false);
        }
    }

    public Button_CS button_cs;
    public GameObject objRes;
    public bool isDeleAllData;
    public bool isSkipTeach;
    public bool isDoubleSpeed;
    public bool isShowMeter;

    //--------class
    [HideInInspector]
    public GameObject objGameMainRoot;
    public UIFont font;
    public AnchorLT2 anchorLT;
    public AnchorRT2 anchorRT;
    public AnchorTop3 anchorTOP;
    
    public enum Enum_MissionType_Load
    {
        None = 0,
        评星数据 = 1,    
        日常任务 = 2,
        成就相关 = 3,
    }
    [HideInInspector]
    public enum Enum_ShangCheng_JinBi_Index
    {
        金币数量 = 0,
        赠送数量 = 1,
        消耗钻石 = 2,
        购买数量 = 3,
        长度数量 = 4,
    }
    [HideInInspector]
    public enum Enum_ShangCheng_ZuanShi_Index
    {
        钻石数量 = 0,
        赠送数量 = 1,
        RMB价格 = 2,
        首充购买数量 = 3,
        正常购买数量 = 4,
        安卓显示 = 5,
        IOS显示 = 6,
        长度数量 = 7,
    }
    public Enum_MissionType_Load enum_MissionType_Load = Enum_MissionType_Load.None;
    public V2_UIRoot_MainMenuView_CS mainmenu;
    //--------data
    public static RoleData.RoleType roleType;
    public static RoleData.RoleType roleTypeInGame;

    private static Enum_Quality enumQuality = Enum_Quality.High;

    public static RoleData.NSNS_RoleType roleType_NSNS;

    public static RoleData.NSNS_FormType formType_NSNS = RoleData.NSNS_FormType.Nvchongke;
    public GameObject objUi;
    public GameObject obiUI_2;
    public GameObject obiUI_3;
    public static RoleData[] roleData = null;
    public static RoleData[] NSNS_formData = null;
    public static PublicData publicData = null;
    [HideInInspector]
    public V2_Pay_MessageView_CS v2_Pay_MessageView_CS = null;
    public static EndlessData curEndlessData = new EndlessData();

    [HideInInspector]
    public bool isPaiMingChange = false;   //此标记主要用来记录无尽模式中的分数有没有超过有排名那一级的坎儿
    [HideInInspector]
    public int iPaiHangBangTimes = 10000;
    public static Enum_viewButtom viewButtom = Enum_viewButtom.DouShi;
    public static Enum_viewButtom viewButtom_old;

    public int iTypeEnterView = 0; // 0 主界面 1 选择关卡界面 其他:false;

    [HideInInspector]
    public static Transform transMessageBox = null;    // 不干扰默认提示
    
    private MessageBox.ButtonNoEvent1 cancelQuitEvent;  //取消退出的回调
    //是否暂停，真实暂停
    public static bool isPause = false; 
    public static bool isForcePause = false;
    //Android
    public bool isUseLocalLogic;
    public bool isShowLogoView = true;
    public bool isShowLiBaoInStage;
    public bool isShowRoleShiYong;
    public TimeData_Low_CS timeDataLow_ins;

    public static MissionData missionData;

    //-----临时数据保存---------------
    private static Dictionary<string, ItemGroupData> tableDiWuDataBuff = new Dictionary<string, ItemGroupData> ();
    [HideInInspector]
    public string Key_ShouChong = "Key_ShouChong";
    [HideInInspector]
    public string Key_HuiKui = "Key_HuiKui";
    [HideInInspector]
    public string Key_JieSuo_QMX = "Key_JieSuo_QMX";

    //-----------FAT_优化
    [HideInInspector]
    public string[] strIconName = new string[] { "baoshi", "bs01", "bs02", "bs03", "bs04" }; // 切图成功之后需要写此文件名;
    [HideInInspector]
    public string[] strIconNameBg = new string[] { "icon_bg_1", "icon_bg_1", "icon_bg_1", "icon_bg_1", "icon_bg_1" }; // 切图成功之后需要写此文件名;
    [HideInInspector]
    public string[] strIconName_jinbi = new string[] { "jinbi", "ZhongJinBi", "XiaoCaiBuDai", "ZhongCaiBuDai", "DaCaiBuDai" };
    [HideInInspector]
    public string[] strIconNameBg_jinbi = new string[] { "icon_bg_0", "icon_bg_0", "icon_bg_0", "icon_bg_0", "icon_bg_0" };

    //-------商城数据----------
    [HideInInspector]
    public string[,] ShangCheng_ZuanShi_Data = new string[,] 
    { 
        {"500",   "0" , "2",   "500", "500", "1", "1"},
        {"600",  "100" , "6",   "1400",   "700", "1", "1"},
        {"1200",  "200" , "12",  "2800",   "1400", "0", "1"},
        {"1800",  "400" , "18",  "4400",   "2200", "1", "0"},
        {"2400",  "600" , "24",  "6000",   "3000", "0", "0"},
        {"3000",  "800" , "30",  "7600",   "3800", "1", "1"},
        {"6000",  "2000", "60",  "16000",  "8000", "0", "1"},
        {"12800", "5000", "128", "35600",  "17800", "0", "1"}
    };

    [HideInInspector]
    public string[,] ShangCheng_JinBi_Data = new string[,]
    { 
        {"1500",  "500",  "100", "2000"},
        {"5000",  "1000",  "300", "6000"},
        {"15000", "2000",  "800", "17000"},
        {"24000", "3000",  "1200", "27000"},
        {"50000", "5000",  "2000", "55000"},
    };

    //--------------- PUSHMessage-------------
    [HideInInspector]
    public bool isHavePush = false;
    [HideInInspector]//用于解析push返回数据的中间值
    public string strPushInfo = null;

    [HideInInspector]
    public static RoleData.NSNS_FormType chongke_InStage;
    [HideInInspector]
    public static int chongkeLevel_InStage = 0;
    [HideInInspector]
    public static int iSkillCount_InStage = 0;
    [HideInInspector]
    public static int iJinBi_InStage = 0;
    [HideInInspector]
    public static int iNengLiang_InStage = 0;
    [HideInInspector]
    public static int iRevive_InStage = 0;
    [HideInInspector]
    public static int iJLY_InStage = 0;
    [HideInInspector]
    public static SortedList<dradevan.Item.Enum_ItemID, int> lstDaojuNum = new SortedList<dradevan.Item.Enum_ItemID, int>();
    public string str_107_time_activity = string.Empty;
    public enum Enum_ZheKou
    {
        None,
        八折活动,
        五折活动
    }
    [HideInInspector]
    public Enum_ZheKou enum_ZheKou = Enum_ZheKou.None;
    public delegate void DelegatePublic();

    public DelegatePublic Call_DelegatePublic;

    //------------------
    /******************冲客一键满级************************/
    public delegate void OneKeyFull_ChongKe(RoleData.NSNS_FormType eForm, int iLevel);
    public OneKeyFull_ChongKe OnOneKeyFull_ChongKe;
    //------------------
    
    private void NetWorkInit()
    {
        DebugInfoStr.Singleton().AddDebugInfo("NetWorkInit~~~");
        NetWriter.SetUrl("http://203.0.113.10:8036/Service.aspx");
        Net.Instance.HeadFormater = new CustomHeadFormater();
    }

    // Use this for initialization
    void Awake()
    {
		DebugInfoStr.Singleton ().AddDebugInfo ("GodBll Awake");
        ins = this;

        ConstTools.LoadNewPrefab(Enum_PrefabName.StartLoadingRoot.ToString(), Enum_PrefabType.UI, transform);
        ConstValue.CreatTime();
    }

    // Use this for initialization
    void Start()
    {

    }
    
    public static Enum_Quality quality
    {
        get
        {
            return enumQuality;
        }
        set
        {
            enumQuality = value;
            PlayerPrefs.SetInt(Enum_PlayerPrefsKey.KeyQuality.ToString(), (int)enumQuality);
            PlayerPrefs.Save();
        }
    }

    private static Enum_GameState enumGameState = Enum_GameState.MainMenu;

    public static Enum_GameState gameState
    {
        get
        {
            return enumGameState;
        }
        set
        {
            dradevan.Tools.Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>>Change game state from <" + enumGameState + "> to <" + value + ">");
            enumGameState = value;
        }
    }
    
    /// <summary>
    /// 得到最高记录米数
    /// </summary>
    public static int HighMeter
    {
        get
        {
            return (int)(_HighMeter - extValue);
        }
        set
        {
            _HighMeter = value + extValue;
        }
    }
    
    public static float f_EndlessGameTimeTotal
    {
        get
        {
            return _f_EndlessGameTimeTotal - extValue;
        }
        set
        {
            _f_EndlessGameTimeTotal = value + extValue;
        }
    }
    
    public static bool showQuitMessage
    {
        get
        {
            return isShowQuitMessage;
        }
        set
        {
            Debug.Log("<<<<<<<<<<<<<<isShowQuitMessage " + value);
            isShowQuitMessage = value;
        }
    }
    
    private static bool isShowQuitMessage = false;

    void Update()
    {
        if (isNotClick)
        {
            return;
        }
        if (isLogoAction && mainmenu != null)
        {
            isLogoAction = false;
        }
        if (Input.GetKeyDown(KeyCode.Escape) && !MessageBox.isShow)
        {
            isForcePause = true;
            MessageBox.ButtonNoEvent1 noEvent = Resume;
            if (GameMainBLL.ins != null && gameState == Enum_GameState.Game_Running)
            {
                if (GameMainBLL.ins.playerManager != null && !showQuitMessage)
                {
                    GameMainBLL.bPlayerInput_beforePause = GameMainBLL.ins.playerManager.GetPlayerInput();
                }
                noEvent = GameMainBLL.ins.Resume;
                GameMainBLL.ins.PauseForced(false);
                Times_CS.ins.attrCountType = Times_CS.Enum_TimeCountType.None;
                showQuitMessage = true;
            }
            else if (GameMainBLL.ins != null)
            {
                GameMainBLL.ins.fPrevTimeScale = Time.timeScale;
                GameRootBLL.SetTimeScale(0f);
            }
            Quit_Base(noEvent);
        }
    }

    void Quit_Base(MessageBox.ButtonNoEvent1 noEvent)
    {
        MessageBox.ButtonYesEvent1 yesEvent = QuitGame;
        string strInfo = "是否退出游戏？";
        Transform trans = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonYesNo, strInfo, yesEvent, noEvent);
        MessageBox.SetMessageBox_2(trans, MessageBox.Enum_Word_Type.是_灰色, MessageBox.Enum_Word_Type.否, MessageBox.Enum_Word_Type.左键背景_2, MessageBox.Enum_Word_Type.右键背景_1);
    }

    void Resume()
    {
        isForcePause = false;
        if (GameMainBLL.ins != null)
        {
            GameRootBLL.SetTimeScale(GameMainBLL.ins.fPrevTimeScale);
        }
    }

    void QuitGame_SDK()
    {
        if (AndroidManager.ins != null)
        {
            AndroidManager.ins.QuitGame_SDK();
        }
        else
        {
            QuitGame();
        }
    }

    public void CancelQuit_SDK()
    {
        if (AndroidManager.ins != null && cancelQuitEvent != null)
        {
            cancelQuitEvent();
            cancelQuitEvent = null;
        }
    }

    public void QuitToMenu()
    {
        if (GameRootBLL.ins != null)
        {
            Time.timeScale = 1f;
            LoadMainMenu();
            DestroyImmediate(GameRootBLL.ins.gameObject);
        }
    }

    public void QuitGame()
    {
        Resources.UnloadUnusedAssets();
        Application.Quit();
        AndroidManager.DestroyGame();
        System.Diagnostics.Process.GetCurrentProcess().Kill();
    }

    void InitRole()
    {
        roleData = new RoleData[6];
        for (int i = 0; i < roleData.Length; i++)
        {
            roleData[i] = new RoleData((RoleData.RoleType)i);
        }
        NSNS_formData = new RoleData[(int)RoleData.NSNS_FormType.EnumLength];
        for (int i = 0; i < NSNS_formData.Length; i++)
        {
            NSNS_formData[i] = new RoleData((RoleData.NSNS_FormType)i);
        }
    }

    public static int GetTypeName(RoleData.RoleType typeCurr)
    {
        if (typeCurr == RoleData.RoleType.HuoYanShen)
        {
            return 0;
        }
        if (typeCurr == RoleData.RoleType.GuangHuiShen)
        {
            return 1;
        }
        if (typeCurr == RoleData.RoleType.TuoShen)
        {
            return 2;
        }
        if (typeCurr == RoleData.RoleType.ShuiShen)
        {
            return 3;
        }
        if (typeCurr == RoleData.RoleType.TianShen)
        {
            return 4;
        }
        return 0;
    }

    public static RoleData.RoleType GetTypeName(int iType)
    {
        if (iType == 0)
        {
            return RoleData.RoleType.HuoYanShen;
        }
        if (iType == 1)
        {
            return RoleData.RoleType.GuangHuiShen;
        }
        if (iType == 2)
        {
            return RoleData.RoleType.TuoShen;
        }
        if (iType == 3)
        {
            return RoleData.RoleType.ShuiShen;
        }
        if (iType == 4)
        {
            return RoleData.RoleType.TianShen;
        }
        return RoleData.RoleType.HuoYanShen;
    }

    public static int GetModelIndex(RoleData.RoleType typeCurr)
    {
        if (typeCurr == RoleData.RoleType.HuoYanShen)
        {
            return 0;
        }
        if (typeCurr == RoleData.RoleType.GuangHuiShen)
        {
            return 2;
        }
        if (typeCurr == RoleData.RoleType.TuoShen)
        {
            return 3;
        }
        if (typeCurr == RoleData.RoleType.TianShen)
        {
            return 1;
        }
        if (typeCurr == RoleData.RoleType.ShuiShen)
        {
            return 4;
        }
        if (typeCurr == RoleData.RoleType.HuiHuangDi)
        {
            return 5;
        }
        return 0;
    }

    void OnApplicationQuit()
    {
        if (missionData != null)
        {
            missionData.SaveAll();
        }
    }

    void OnApplicationPause()
    {
        if (GameRootBLL.ins == null)
        {
            return;
        }
        if (isPauseGlobal)
        {
            Debug.Log("OnApplicationPause onResume -----------" + isGameStartView);
            isPauseGlobal = false;
        }
        else
        {
            Debug.Log("OnApplicationPause onPause =====" + isGameStartView);
            GameMainBLL.ins.Pause();
            isPauseGlobal = true;
        }
    }

    void OnApplicationFocus()
    {
    }

    public static void AddItemGroupData(string name, ItemGroupData data)
    {
        if (!ContainsItemGroupData(name))
        {
            tableDiWuDataBuff.Add(name, data);
        }
    }

    public static ItemGroupData GetItemGroupData(string name)
    {
        if (ContainsItemGroupData(name))
        {
            return tableDiWuDataBuff[name];
        }
        return null;
    }

    public static bool ContainsItemGroupData(string name)
    {
        return tableDiWuDataBuff.ContainsKey(name);
    }

    public static void ResetItemGroupDataState()
    {
        ItemGroupData data = null;
        foreach (string key in tableDiWuDataBuff.Keys)
        {
            data = tableDiWuDataBuff[key];
            data.Reset();
        }
    }

    public static void SetRenderSetting(Enum_RenderSetting type)
    {
        int index = (int)type;
        RenderSettings.fog = ConstValue.arrRenderSetting[index, 0] == 1;
        if (quality == Enum_Quality.Low)
        {
            RenderSettings.fog = false;
        }
        float r = 0f;
        float g = 0f;
        float b = 0f;
        if (RenderSettings.fog)
        {
            r = ConstValue.arrRenderSetting[index, 1] / 255f;
            g = ConstValue.arrRenderSetting[index, 2] / 255f;
            b = ConstValue.arrRenderSetting[index, 3] / 255f;
            RenderSettings.fogColor = new Color(r, g, b);
            RenderSettings.fogStartDistance = ConstValue.arrRenderSetting[index, 4];
            RenderSettings.fogEndDistance = ConstValue.arrRenderSetting[index, 5];
        }
        r = ConstValue.arrRenderSetting[index, 6] / 255f;
        g = ConstValue.arrRenderSetting[index, 7] / 255f;
        b = ConstValue.arrRenderSetting[index, 8] / 255f;
        RenderSettings.ambientLight = new Color(r, g, b);
    }

    public void InitData_DaoJuLevel()
    {
    }

    public static bool isShowActive = true;

    /// <summary>
    /// 直接购买角色解锁
    /// </summary>
    /// <param name="roleType"></param>
    public void UnlockTheRole(RoleData.NSNS_FormType roleType)
    {
        Debug.Log("直接购买角色解锁 roleType: " + roleType);

        string key = "Unlock_";
        string value = key + roleType.ToString();
        PlayerPrefs.SetString(value, key);
        PlayerPrefs.Save();

        if (formType_NSNS == RoleData.NSNS_FormType.EnumLength)
        {
            formType_NSNS = roleType;
        }
    }

    public bool IsUnlockRole(RoleData.RoleType roleType)
    {
        int i = (int)roleType;
        string bought = PlayerPrefs.GetString(SelectRoleUiRoot.strKey[i]);
        if (!string.IsNullOrEmpty(bought))
        {
            return true;
        }
        return false;
    }

    public void GetJiHuoMaLiBao()
    {
        Transform trans = ConstTools.NewPrefab(Enum_PrefabName.DaoJuUiRoot_LiBao_33.ToString(), Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        if (trans != null)
        {
            LiBaoRoot script = trans.GetComponent<LiBaoRoot>();
            script.Init(3);
        }
    }

    public static int totalPayRMB
    {
        get
        {
            string key = Enum_PlayerPrefsKey.KeyTotolPayRMB.ToString();
            int total = 0;
            if (PlayerPrefs.HasKey(key))
            {
                total = PlayerPrefs.GetInt(key);
            }
            return total;
        }
    }
    
    public void GetLoginDaysTotal()
    {
        string key = Enum_PlayerPrefsKey.KeyLoginDaysTotal.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            LoginDaysTotal = PlayerPrefs.GetInt(key);
        }
        else
        {
            LoginDaysTotal = 0;
        }
    }
    
    /// <summary>
    /// 首先 判断本地存储的最高米数和当前米数的大小
    /// 如果当前米数大于本地存储 那么就把当前米数保存到本地
    /// 如果当前米数小于本次存储 那么读取本地存储的 把本地存储的进行显示
    /// 最后 在游戏开始的时候把值赋给静态变量 当前米数值赋0 保存到本地
    /// </summary>
    public void GetEndlessHighScore()
    {
		isHighMeter = false;
        string key = Enum_PlayerPrefsKey.KeyEndlessHighScore.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            HighMeter = PlayerPrefs.GetInt(key);
        }
        else
        {
            HighMeter = 0;
            PlayerPrefs.SetInt(key, HighMeter);
            PlayerPrefs.Save();
        }
    }

    public static bool isHighMeter;
	//该方法用来存储最高分 并且记录
	public void SaveHighScore(int high)
	{
		string key = Enum_PlayerPrefsKey.KeyEndlessHighScore.ToString();
		if(PlayerPrefs.HasKey(key))
		{
			int high_old = PlayerPrefs.GetInt(key);
			if(high > high_old)
			{
				HighMeter = high;
				PlayerPrefs.SetInt(key,HighMeter);
				PlayerPrefs.Save();
				isHighMeter = true;
			}
			else
			{
				isHighMeter = false;
			}
		}
		else
		{
			HighMeter = high;
			PlayerPrefs.SetInt(key, HighMeter);
			PlayerPrefs.Save();
			isHighMeter = true;
		}		
	}

    public void ReadData()
    {
        readData = new Read_Data_33();
        // 1)
        string strPath = "DaoJu_Data";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.读取道具);

        strPath = "MissionOther";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.额外任务);

        strPath = "StageStar_Data";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.关卡评星);

        strPath = "Shop";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.商城出售);

        strPath = "task4_maintask";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.主线任务);

        strPath = "Item_DropOut";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.活动掉落);

        strPath = "Draw_Data";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.活动转盘);

        strPath = "Gem_DropOut";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.钻石掉落);

        strPath = "Rank_Award";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.排行积分奖励);

        strPath = "DaoJu_real";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.欢乐商城);

        strPath = "Shoushi_DropOut";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.手势模式奖励);

        strPath = "Skill";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.角色技能);

        strPath = "Common_properties";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.通用技能);

        strPath = "Star_Open";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.开启星级系统);

        strPath = "Shop_money";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.货币商城);

        strPath = "Tips";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.提示tip);    

        strPath = "Tips_content";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.提示tip内容);    

        strPath = "Shop_game";
        readData.ReadData_BTB(strPath, Read_Data_33.Enum_ReadType.游戏内商城);
    }

    /// <summary>
    /// 前往的无尽模式的选关界面
    /// </summary>
    public static Transform GoToSelectStageUI()
    {
        ConstValue.isAccountBack = true;
        Transform SelectStageRoot = ConstTools.NewPrefab(Enum_PrefabName.SelectStageRoot.ToString(), Enum_PrefabType.UI, Enum_PoolName.UI.ToString());
        viewButtom = Enum_viewButtom.SelectStage;

        return SelectStageRoot;
    }

    public void InitMissionInfo( bool bOutGame )
    {
        publicData.missionOther = new MissionOther_Node_33[2];
    }

    MissionOther_Node_33 InitMissonInfo_TeShu(int MissionID, bool bOutGame)
    {
        string strTetMission = string.Empty;
        if (!bOutGame && ConstValue.attrStageMode == Enum_StageMode.寻宝模式 )
        {
            int iStage = ConstValue.iStageIndex;
            strTetMission = publicData.List_JiangLi_Stage[iStage].strStageStarData[MissionID];
        }
        else if ( ConstValue.attrStageMode == Enum_StageMode.教学模式 )
        {
            strTetMission = publicData.StageStar_Node_Teach.strStageStarData[MissionID];
        }
        else
        {
            strTetMission = publicData.List_JiangLi_Stage[ConstValue.iStageIndex].strStageStarData[MissionID];
        }
        for (int i = 0; i < publicData.list_Mission_Other.Count; i++)
        {
            if (publicData.list_Mission_Other[i].str_MissionId.Equals(strTetMission))
            {
                publicData.list_Mission_Other[i].i_num_curr = 0;
                publicData.list_Mission_Other[i].enum_finshed_type = MissionOther_Node_33.Enum_Finshed_Type.None;
                return publicData.list_Mission_Other[i];
            }
        }
        return null;
    }
    
    public void InitStageStarInfo()
    {
        ConstValue.prefab_StageStar = string.Empty;
        string keyStar = Enum_PlayerPrefsKey.KeyStageStarSave.ToString();
        ConstValue.prefab_StageStar_fenjie = new Dictionary<int, int> ();

        if( PlayerPrefs.HasKey(keyStar) )
        {
            ConstValue.prefab_StageStar = PlayerPrefs.GetString(keyStar);
            string[] strArray = ConstValue.prefab_StageStar.Split(new char[] { ','} );
            List<int> lstKey = new List<int>(publicData.List_JiangLi_Stage.Keys);

            foreach (int item in lstKey)
            {
                ConstValue.prefab_StageStar_fenjie[(item)] = 0 ;
            }

            for ( int i  = 0; i < strArray.Length;i ++) 
            {
                string[] spltInfo= strArray[i].Split(new char[] { '*'} );
                
                int key = int.Parse( spltInfo[0] );
                if( !publicData.List_JiangLi_Stage.ContainsKey( key ) )
                {
                    continue;
                }
                ConstValue.prefab_StageStar_fenjie[ key ] = int.Parse( spltInfo[1] );
            }

            bool isFirst = true;
            int value = 0;
            string strAdd = string.Empty;

            foreach (int index in publicData.List_JiangLi_Stage.Keys)
            {
                value = ConstValue.prefab_StageStar_fenjie[index];
                if(isFirst)
                {
                    isFirst = false;
                    strAdd = index + "*" + value;
                }
                else
                {
                    strAdd = strAdd + "," + index + "*" + value;
                }
            }

            ConstValue.prefab_StageStar = strAdd;
            PlayerPrefs.SetString(keyStar, strAdd);
            PlayerPrefs.Save();
        }
        else
        {
            bool isFirst = true;
            int value = 0;
            string strAdd = string.Empty;
            foreach (int index in publicData.List_JiangLi_Stage.Keys)
            {                
                if(isFirst)
                {
                    value = 9;
                    isFirst = false;
                    strAdd = index + "*" + value;
                }
                else
                {
                    value = 0;
                    strAdd = strAdd + "," + index + "*" + value;
                }
                ConstValue.prefab_StageStar_fenjie[(index)] = value;
            }

            ConstValue.prefab_StageStar = strAdd;
            PlayerPrefs.SetString(keyStar, strAdd);
            PlayerPrefs.Save();
        }
        GetAllStageStarNum();
        ConstValue.iStarPreviousNum = ConstValue.starGetAll;
    }

    // 保存评星数据
    public void SavePrefab_StageStar(int indexStage, int num)
    {
        if (ConstValue.attrStageMode == Enum_StageMode.教学模式)
        {
            return;
        }
        int int_xing = ConstValue.prefab_StageStar_fenjie[indexStage];

        if (num > int_xing)
        {
            NSNSSelectStageRoot_Dynamic.bNewStar = true;
            NSNSSelectStageRoot_Dynamic.iNumNewStar = num;
            NSNSSelectStageRoot_Dynamic.iNumOldStar = int_xing;
        }
        if (int_xing == 9 || num > int_xing)
        {
            ConstValue.prefab_StageStar_fenjie[indexStage] = num;
        }

        string strSave = publicData.List_JiangLi_Stage[indexStage].strStageStarData[16];
        if (!string.IsNullOrEmpty(strSave) && strSave != "k")
        {
            string[] spl = strSave.Split(new char[] { '*' });

            foreach (string index in spl)
            {
                int indexInt = int.Parse(index);
                if (ConstValue.prefab_StageStar_fenjie[indexInt] == 0)
                {
                    ConstValue.prefab_StageStar_fenjie[indexInt] = 9;
                    // 只有一关解锁
                    if (index == spl[0])
                    {
                        NSNSSelectStageRoot_Dynamic.bJustFinish = true;
                        NSNSSelectStageRoot_Dynamic.iNextStage = int.Parse(index);
                    }
                }
            }
            if (ConstValue.iStageIndexMax == indexStage)
            {
                ConstValue.iStageIndexMax = int.Parse(spl[0]);
            }

            PlayerPrefs.SetInt("keyStageMax", ConstValue.iStageIndexMax);
            PlayerPrefs.Save();
        }

        bool isFirst = true;
        string strAdd = string.Empty;
        foreach (int index in ConstValue.prefab_StageStar_fenjie.Keys)
        {
            if (isFirst)
            {
                isFirst = false;
                strAdd = index + "*" + ConstValue.prefab_StageStar_fenjie[index];
            }
            else
            {
                strAdd = strAdd + "," + index + "*" + ConstValue.prefab_StageStar_fenjie[index];
            }
        }

        ConstValue.prefab_StageStar = strAdd;
        PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyStageStarSave.ToString(), strAdd);
        PlayerPrefs.Save();
    }

    public void SaveStageInfo()
    {
        // 只有这几种情况才保存关卡解锁
        if (ConstValue.attrStageMode    != Enum_StageMode.库洛米 &&
            ConstValue.attrStageMode    != Enum_StageMode.教学模式 &&
            ConstValue.attrStageMode    != Enum_StageMode.答题模式 &&
			ConstValue.attrStageMode    != Enum_StageMode.寻宝模式 )
        {
            return;
        }
        if (NSNSSelectStageRoot_Dynamic.bJustFinish)
        {
            ConstValue.iStageIndex = NSNSSelectStageRoot_Dynamic.iNextStage;
        }
        PlayerPrefs.SetInt("keyStage", ConstValue.iStageIndex);
        PlayerPrefs.Save();
        GetAllStageStarNum();
    }

    public int GetPrefab_StageStar(int indexStage)
    {
        return ConstValue.prefab_StageStar_fenjie[indexStage];
    }

    // 获取寻宝模式次数
    public int Get_XunBao_Model()
    {
        int times = 0;
        string key = Enum_PlayerPrefsKey.Key_XunBao_Model_Times.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            times = PlayerPrefs.GetInt(key);
        }
        else
        {
            PlayerPrefs.SetInt(key, times);
            PlayerPrefs.Save();
        }
        return times;
    }

    // 保存寻宝模式进入次数标记
    public void Save_XunBao_Model()
    {
        int times = Get_XunBao_Model();
        ++times;
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.Key_XunBao_Model_Times.ToString(), times);
        PlayerPrefs.Save();
        Debug.Log("保存 寻宝模式 次数 " + times);
    }

    public void Reset_XunBao_Model_Times()
    {
        ConstTools.LogError( "勇夺宝藏-----重置次数---" );
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.Key_XunBao_Model_Times.ToString(), 0);
        PlayerPrefs.Save();
    }

    // 获取无尽模式次数
    public int Get_WuJin_Model()
    {
        int times = 0;
        string key = Enum_PlayerPrefsKey.Key_WuJin_Model_Times.ToString();
        if (PlayerPrefs.HasKey(key))
        {
            times = PlayerPrefs.GetInt(key);
        }
        else
        {
            PlayerPrefs.SetInt(key, times);
            PlayerPrefs.Save();
        }
        return times;
    }

    // 保存无尽模式进入次数标记
    public void Save_WuJin_Model()
    {
        int times = Get_WuJin_Model();
        ++times;
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.Key_WuJin_Model_Times.ToString(), times);
        PlayerPrefs.Save();
    }

    public void Reset_WuJin_Model_Times()
    {
        ConstTools.LogError("---重置 --无尽模式的次数---");
        PlayerPrefs.SetInt(Enum_PlayerPrefsKey.Key_WuJin_Model_Times.ToString(), 0);
        PlayerPrefs.Save();
    }

    public void GetAllStageStarNum()
    {
        int iSum = 0;
        foreach (int item in ConstValue.prefab_StageStar_fenjie.Values)
        {
            if (item >= 1 && item <= 3)
            {
                iSum = iSum + item;
            }            
        }
        ConstValue.starGetAll = iSum;
    }
    
    public void InitOtherMission()
    {
        string strCheckValue = Enum_PlayerPrefsKey.KeyOtherMissionStage.ToString();
        if( PlayerPrefs.HasKey( strCheckValue ) )
        {
            ConstValue.prefab_StageOtherMission = PlayerPrefs.GetString( strCheckValue );
            string strAdd = string.Empty;
            string[] strMission = ConstValue.prefab_StageOtherMission.Split(new char[] { ',' });
            if( strMission.Length != publicData.List_JiangLi_Stage.Count )
            {
                // 出现错误了~~~~
                strAdd = ",";
                for( int i = strMission.Length; i < publicData.List_JiangLi_Stage.Count; i ++ )
                {
                    string tempMission = (i + 1) + "*0";
                    if( i == publicData.List_JiangLi_Stage.Count - 1 )
                    {
                        strAdd += tempMission;
                    }
                    else
                    {
                        strAdd = strAdd + tempMission + ",";
                    }
                }
                Debug.LogError( "-----追加的数据为---" + strAdd );
                ConstValue.prefab_StageOtherMission += strAdd;
                PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyOtherMissionStage.ToString(), ConstValue.prefab_StageOtherMission);
                PlayerPrefs.Save();
            }
        }
        else // 不存在
        {
            string strTemp = string.Empty;
            for( int i = 0; i < publicData.List_JiangLi_Stage.Count; i ++ )
            {
                string tempMission = (i + 1) + "*0";
                if( i == publicData.List_JiangLi_Stage.Count - 1 )
                {
                    strTemp += tempMission;
                }
                else
                {
                    strTemp = strTemp + tempMission + ",";
                }
            }
            ConstValue.prefab_StageOtherMission = strTemp;
        }
    }

    public void Save_OtherMission_Stage( int indexStage, int iValue )
    {
        if(string.IsNullOrEmpty(ConstValue.prefab_StageOtherMission) )
        {
            Debug.LogError( "额外特殊任务  字符串 空错误::::: ");
            return;
        }
        string[] strArray = ConstValue.prefab_StageOtherMission.Split(new char[] { ',' });
        strArray[indexStage - 1] = indexStage + "*" + iValue;

        string strAdd = string.Empty;
        string strTemp = string.Empty;
        for( int i = 0; i < publicData.List_JiangLi_Stage.Count; i ++ )
        {
            if( i == publicData.List_JiangLi_Stage.Count - 1 )
            {
                strTemp = strArray[i];
            }
            else
            {
                strTemp = strArray[i] + ",";
            }
            strAdd += strTemp;
        }
        ConstValue.prefab_StageOtherMission = strAdd;
        PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyOtherMissionStage.ToString(), ConstValue.prefab_StageOtherMission);
        PlayerPrefs.Save();
    }

    public bool Get_OtherMission_Stage ( int indexStage )
    {
        bool bSuccess = false;
        if(string.IsNullOrEmpty(ConstValue.prefab_StageOtherMission) )
        {
            Debug.LogError( "额外特殊任务  字符串 空错误::::: ");
            return bSuccess;
        }
        string[] strArray = ConstValue.prefab_StageOtherMission.Split(new char[] { ',' });
        string[] strSp = strArray[indexStage - 1].Split(new char[]{'*'});
        bSuccess = strSp[1].Equals("1");
        return bSuccess;
    }

    public void InitFristPassStage_JiangLi()
    {
    }

    public void Save_FristPassStage_JiangLi(int indexStage)
    {
    }

    /// <summary>
    /// 获取 引导通关后的评级
    /// </summary>
    /// <param name="iStage"></param>
    /// <returns></returns>
    public Enum_StageScoreGrade GetStagePingJiInfo(int iStage)
    {
        if (iStage == 0)
        {
            return Enum_StageScoreGrade.S;
        }
        if (iStage > publicData.List_JiangLi_Stage.Count)
        {
            ConstTools.LogError("这算哪门子事儿？请通知程序员");
            return Enum_StageScoreGrade.C;
        }
        return (Enum_StageScoreGrade)(ConstValue.prefab_StagePingJi[iStage - 1, 1]);
    }

    public bool IsPassWithS(int iStage)
    {
        int iSDead = (int)Enum_StageScoreGrade.S;
        int iHaveGot = (int)GetStagePingJiInfo(iStage);
        if (iHaveGot >= iSDead)
        {
            return true;
        }
        return false;
    }

    // 保存评级数据
    public void SavePrefab_StagePingJi(int indexStage, Enum_StageScoreGrade eGrade)
    {
        if (ConstValue.attrStageMode == Enum_StageMode.教学模式)
        {
            return;
        }
        int int_pingjie = (int)eGrade;
        if (!ins.IsPassWithS(indexStage) && (int)eGrade >= (int)Enum_StageScoreGrade.S)
        {
            NSNSSelectStageRoot_Dynamic.bNewPingJi = true;
        }
        // 编号 = 行数 + 1
        if (ConstValue.prefab_StagePingJi[indexStage - 1, 0] != indexStage)
        {
            ConstTools.LogError("big wrong .....");
        }

        ConstValue.prefab_StagePingJi[indexStage - 1, 1] = int_pingjie;

        string strAdd = string.Empty;

        for (int i = 0; i < publicData.List_JiangLi_Stage.Count; i++)
        {
            string sp = ConstValue.prefab_StagePingJi[i, 0] + "*" + ConstValue.prefab_StagePingJi[i, 1];
            if (i == publicData.List_JiangLi_Stage.Count - 1)
            {
                strAdd = strAdd + sp;
            }
            else
            {
                strAdd = strAdd + sp + ",";
            }
        }
        PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeyStagePingJiSave.ToString(), strAdd);
        PlayerPrefs.Save();
    }

    /// <summary>
    /// 教学界面的下一步；
    /// </summary>
    /// <param name="eGroup"></param>
    public void ShowTeach_SpanPanel(Enum_TeachGroup eGroup)
    {
        StartCoroutine(ShowTeach_NextPanel(eGroup));
    }

    /// <summary>
    /// 特殊处理 不冲突
    /// </summary>
    /// <param name="eGroup"></param>
    /// <returns></returns>
    IEnumerator ShowTeach_NextPanel(Enum_TeachGroup eGroup)
    {
        TeachBLL.Teach_PreShow();
        yield return 1;
        yield return 1;
        TeachBLL.ShowTeach(eGroup);
    }

    public static bool IsHaveChongKe(RoleData.NSNS_FormType eForm)
    {
        string key = "Unlock_";
        string value = key + eForm.ToString();
        if (PlayerPrefs.HasKey(value))
        {
            return true;
        }
        return false;
    }
    // bool bExceptGift 是否除去温柔版小忍
    public static bool IsHaveChongKe(bool bExceptGift)
    {
        int iLen = 6;
        bool Is = false;
        RoleData.NSNS_FormType eM;
        for (int i = 0; i < iLen; ++i)
        {
            eM = (RoleData.NSNS_FormType)i;
            if (bExceptGift && eM == RoleData.NSNS_FormType.Nvchongke)
            {
                continue;
            }
            Is = IsHaveChongKe(eM);
            if (Is)
            {
                return true;
            }
        }
        return false;
    }

    public static int GetChongkeLevel()
    {
        // 返回默认的 0
        if (formType_NSNS == RoleData.NSNS_FormType.EnumLength)
        {
            return 0;
        }

        string key = "Unlock_" + formType_NSNS.ToString();
        bool Is = PlayerPrefs.HasKey(key);

        if (Is)
        {
            return NSNS_formData[(int)formType_NSNS].level;
        }
        else
        {
            int iHaveGetLevel = 0;
            int iNeedLevel = 3;
            Active_Data_Static.ins.GetActive_JiangLi_FormType(formType_NSNS, ref iNeedLevel, ref iHaveGetLevel);
            if (iHaveGetLevel > 0)
            {
                return iNeedLevel;
            }
        }

        return 0;
    }

    /*
     * 带参数的级别统计出的冲客数量以参数级别为标准
     */
    public static int GetChongkeNum_OnLevel(int iLevel)
    {
        int iSum = 0;
        for (int i = 0; i < (int)RoleData.NSNS_FormType.EnumLength; ++i)
        {
            if (NSNS_formData[i].level >= iLevel)
            {
                ++iSum;
            }
        }
        return iSum;
    }

    public static bool IsChongkeMaxLevel()
    {
        if (formType_NSNS == RoleData.NSNS_FormType.EnumLength)
        {
            return false;
        }

        int iLevel = GetChongkeLevel();
        int level_max = NSNS_formData[(int)formType_NSNS].levelMax;
        return iLevel == level_max;
    }

    public void ChongkeOneKeyFull()
    {
        int i = (int)formType_NSNS;
        if (NSNS_formData[i].level == NSNS_formData[i].levelMax)
        {
            Debug.LogError("严重错误");
            return;
        }

        PayALL.Pay_New(SomeCode.Enum_PayCodeType.冲客满级, ChongkeOneKeyFull_Success);
    }

    void ChongkeOneKeyFull_Success(List<object> nothing, Enum_PayResult result)
    {
        if (result == Enum_PayResult.Success)
        {
            int i = (int)formType_NSNS;
            int oldLevel = GetChongkeLevel();
            NSNS_formData[i].level = NSNS_formData[i].levelMax;
            NSNS_formData[i].Save();
            if (OnOneKeyFull_ChongKe != null)
            {
                OnOneKeyFull_ChongKe(formType_NSNS, NSNS_formData[i].levelMax);
            }
        }
        else
        {
            Debug.Log("---------------- 一键满级失败");
        }
    }

    public static void ResetFormType()
    {
        Debug.Log("-----重设当前冲客类型-----");
        string key = "Unlock_";
        formType_NSNS = RoleData.NSNS_FormType.EnumLength;
        for (int i = 0; i < 6; ++i)
        {
            string value = key + ((RoleData.NSNS_FormType)i).ToString();
            if (PlayerPrefs.HasKey(value))
            {
                formType_NSNS = (RoleData.NSNS_FormType)i;
                break;
            }
        }

        if (formType_NSNS == RoleData.NSNS_FormType.EnumLength)
        {
            for (int i = 0; i < 6; ++i)
            {
                int iHaveGetLevel = 0;
                int iNeedLevel = 3;
                Active_Data_Static.ins.GetActive_JiangLi_FormType((RoleData.NSNS_FormType)i, ref iNeedLevel, ref iHaveGetLevel);
                if (iHaveGetLevel > 0)
                {
                    formType_NSNS = (RoleData.NSNS_FormType)i;
                    break;
                }
            }
        }
        
        ConstTools.SetPlayerPrefsState( Enum_PlayerPrefsKey.KeyUseForm.ToString(), (int)formType_NSNS );
    }

    public static void CheckFormType()
    {
        if (formType_NSNS != RoleData.NSNS_FormType.EnumLength)
        {
            string key = "Unlock_" + formType_NSNS.ToString();
            bool Is = PlayerPrefs.HasKey(key);

            if (!Is)
            {
                int iHaveGetLevel = 0;
                int iNeedLevel = 3;
                Active_Data_Static.ins.GetActive_JiangLi_FormType(formType_NSNS, ref iNeedLevel, ref iHaveGetLevel);
                if (iHaveGetLevel <= 0)
                {
                    ResetFormType();
                }
            }
        }
    }

    //点击加载下一场景 解锁角色 解锁技能 解锁关卡
    public void UnlockSomething()
    {
        List<int> lsString = new List<int>(publicData.List_JiangLi_Stage.Keys);
        ConstValue.prefab_StageStar = string.Empty;
        foreach (int i in lsString)
        {
            ConstValue.prefab_StageStar += (i + "*9,");
        }
        ConstValue.prefab_StageStar = ConstValue.prefab_StageStar.Remove(ConstValue.prefab_StageStar.Length - 1);
        string keyStar = Enum_PlayerPrefsKey.KeyStageStarSave.ToString();
        PlayerPrefs.SetString(keyStar, ConstValue.prefab_StageStar);
        PlayerPrefs.Save();

        //--------解锁无尽模式
        ConstTools.SetPlayerPrefsState(Enum_PlayerPrefsKey.KeyEndlessState.ToString(), (int)2);
        ConstTools.SetPlayerPrefsState(Enum_PlayerPrefsKey.KeyXunbaoState.ToString(), (int)1); 
        PlayerPrefs.SetString(Enum_PlayerPrefsKey.KeySelectStageFirst.ToString(), Enum_TeachGroup.SelectStage.ToString());
        PlayerPrefs.Save();

        string key = "Unlock_";
        RoleData.NSNS_FormType eType = RoleData.NSNS_FormType.EnumLength;
        for (int i = 0; i < 6; ++i)
        {
            string value = key + ((RoleData.NSNS_FormType)i).ToString();
            if (PlayerPrefs.HasKey(value))
            {
                eType = (RoleData.NSNS_FormType)i;
            }
            else
            {
                ConstTools.SetPlayerPrefsState(value, 1);
            }
        }
        if (eType == RoleData.NSNS_FormType.EnumLength)
        {
            formType_NSNS = RoleData.NSNS_FormType.Nvchongke;
        }
    }
    
    public float GetGoldBonus()
    {
        float bonus = 0;
        if (formType_NSNS != RoleData.NSNS_FormType.EnumLength)
        {
            int level = GodBLL.roleData[(int)formType_NSNS].level;
            return bonus / 100;
        }
        return 0;
    }

    public float GetScoreBonus()
    {
        float bonus = CommonPropertyManager.GetCommonProperty(Enum_CommonProperty.eCommon_ScoreBonus);
        return bonus;
    }
    public static bool isPauseGlobal = false;
	public Read_Data_33 readData;

	public void TiShi_ChouJiang_Times(int num)
	{
	}

	public void SaveTimeCD_XunBaoModel()
	{
		if (ConstValue.attrStageMode == Enum_StageMode.寻宝模式)
		{
			string key = Enum_PlayerPrefsKey.XunBao_Time_CD_.ToString() + ConstValue.strStageID_XunBao;
			int iMintes = Get_Times_XunBaoModel(int.Parse(ConstValue.strStageID_XunBao));
			string strResult = DateTime.Now.AddMinutes(iMintes).ToString();
			PlayerPrefs.SetString(key, strResult);
			PlayerPrefs.Save();
			dradevan.Tools.Debug.Log( ConstValue.strStageID_XunBao + " 当前结束时间: " + DateTime.Now.ToString() + "   冷却时间:" + iMintes + "分钟");
			Debug.Log(ConstValue.strStageID_XunBao + " 寻宝模式 不论胜利失败  都计算 冷却时间，下次开启时间: " + strResult);
			int iTimesCD = iMintes * 2;
			DateTime currentTime = DateTime.Now;
			DateTime nextTime    = DateTime.Parse(strResult);
			int day_curr     = currentTime.DayOfYear;
			int day_next     = nextTime.DayOfYear;
			int year_curr    = currentTime.Year;
			int year_next    = nextTime.Year;
			dradevan.Tools.Debug.Log( ConstValue.strStageID_XunBao + " 判断下次开启时间是否跨天或者跨年  day_cur: " + day_curr + "  day_next: " + day_next + "  year_curr: " + year_curr + "  year_next: " + year_next);
			if ( day_next - day_curr >= 1 || year_next > year_curr   )
			{
				iTimesCD = 5;
				string sp = nextTime.ToShortDateString() + " 0:0:30 AM";
				dradevan.Tools.Debug.Log( "下次开启时间 和 当前时间 跨天了   或者 跨年了 也要归置-------: " + sp);
				DateTime eTime = DateTime.Parse(sp);
				Debug.LogError(ConstValue.strStageID_XunBao + " 跨天或者跨年了 修改开启时间: " + eTime.ToString() + "  冷却时间:" + iTimesCD + "分钟");
				PlayerPrefs.SetString(key, eTime.ToString());
				PlayerPrefs.Save(); 
			}
			Save_Times_XunBaoModel(int.Parse(ConstValue.strStageID_XunBao), iTimesCD);
		}
	}

	public int Get_Times_XunBaoModel(int ID)
	{
		int valueTimes = 5;

		string keyTimes    = Enum_PlayerPrefsKey.XunBao_Times_.ToString() + ID;
		dradevan.Tools.Debug.Log("keyTimes:" + keyTimes);
		bool isHaveKeyTimes = PlayerPrefs.HasKey(keyTimes);
		if( isHaveKeyTimes )
		{
			valueTimes = PlayerPrefs.GetInt( keyTimes );
			dradevan.Tools.Debug.Log("冷却时间 time_cd: " + valueTimes + "分钟");
		}
		return valueTimes;
	}

	public void Save_Times_XunBaoModel(int ID, int valueTimesCD)
	{
		Debug.Log(">>>>>>> " + ID + " 寻宝模式 存储下次冷却时间: " + valueTimesCD);

		string key = Enum_PlayerPrefsKey.XunBao_Times_.ToString() + ID;
		PlayerPrefs.SetInt(key, valueTimesCD);
		PlayerPrefs.Save();
	}


	public void SaveData_EnterEndless()
	{
		// 无尽模式的步骤 ： 清理掉 存储的字符串 进入无尽模式时 重拾
		string key = Enum_PlayerPrefsKey.Key_Save_Day_EnterEndless.ToString();
		PlayerPrefs.SetString(key, DateTime.Now.ToString());
		PlayerPrefs.Save();
	}
	
	// 主界面进入无尽模式的红点
	public bool Is_HongDian_EnterEndless()
	{
		string key = Enum_PlayerPrefsKey.Key_Save_Day_EnterEndless.ToString();
		DateTime nextTime = DateTime.Now;
		if( PlayerPrefs.HasKey( key ) )
		{
			nextTime = DateTime.Parse(PlayerPrefs.GetString(key));
			int day_curr     = DateTime.Now.DayOfYear;
			int day_next     = nextTime.DayOfYear;
			// 跨天或者跨年了
			if ( day_curr - day_next >= 1 || DateTime.Now.Year > nextTime.Year   )
			{
				return true;
			}
		}
		else
		{
			// 从未进入无尽模式 红点显示
			return true;
		}
		return false;
	}

	public bool Is_HongDian_Sign()
	{
		bool isShow = true;
		if( publicData.list_Sign_DaoJu_Data != null )
		{
			int jsq = 0;
			string keySave = string.Empty;
			string strValue = string.Empty;
			string[] sp = null;

			for ( int x = 0; x < publicData.list_Sign_DaoJu_Data.Count; x ++ )
			{
				keySave = Enum_PlayerPrefsKey.Key_PerDay_Sign_DaoJu.ToString() + "_" + x;

				if( PlayerPrefs.HasKey( keySave ) )
				{
					sp = null;
					strValue = PlayerPrefs.GetString( keySave );
					Debug.Log(keySave + "   " + x + "-------------strValue: " + strValue);
					if(!string.IsNullOrEmpty(strValue) )
					{
						sp = strValue.Split(new char[] { '*' });
						Debug.Log("-----------sp: " + sp);
						if( !string.IsNullOrEmpty(strValue) && int.Parse( sp[2] ) == 1 )
						{
							jsq ++;
						}
					}
				}
			}
			if( jsq >= publicData.list_Sign_DaoJu_Data.Count )
			{
				isShow = false;
			}
			Debug.Log("jsq: " + jsq + "-------------isShow: " + isShow);
		}
		Debug.Log("-------------isShow: " + isShow);
		return isShow;
	}


	public bool IsZuanShi(int ID_5)
	{
		if( ID_5 <= 40024 && ID_5 >= 40020 )
		{
			return true;
		}
		return false;
	}

	public bool isFirst_ShouChong()
	{
		bool isOnce = PlayerPrefs.HasKey(Key_ShouChong);
		return !isOnce;
	}

	public void SaveFirst_ShouChong()
	{
		if( !PlayerPrefs.HasKey(Key_ShouChong) )
		{
			Debug.LogError("没有Key值才保存------------首充---------------------");
			PlayerPrefs.SetString(Key_ShouChong, Key_ShouChong);
			PlayerPrefs.Save();
		}
	}

	public bool isFirst_HuiKui()
	{
		bool isOnce = PlayerPrefs.HasKey(Key_HuiKui);
		return !isOnce;
	}
	
	public void SaveOnce_HuiKui()
	{		
		if( !PlayerPrefs.HasKey(Key_HuiKui) )
		{
			Debug.LogError("没有Key值才保存------------回馈---------------------");
			PlayerPrefs.SetString(Key_HuiKui, Key_HuiKui);
			PlayerPrefs.Save();
		}
	}

	public bool isFirst_JieSuo_QMX()
	{
		bool isOnce = PlayerPrefs.HasKey(Key_JieSuo_QMX);
		return !isOnce;
	}

	public void SaveOnce_JieSuo_QMX()
	{
		if( !PlayerPrefs.HasKey(Key_JieSuo_QMX) )
		{
			Debug.LogError("没有Key值才保存------------全明星--------------------");
			PlayerPrefs.SetString(Key_JieSuo_QMX, Key_JieSuo_QMX);
			PlayerPrefs.Save();
		}
	}

	public static void ResetNum_InStage()
	{
		iJinBi_InStage = 0;
		iNengLiang_InStage = 0;
		iRevive_InStage = 0;
		iJLY_InStage = 0;
		lstDaojuNum.Clear();
	}
		
	public static void DaojuNum_InStage(CollectData playerCount)
	{
		lstDaojuNum[Enum_ItemID.CiTie]= (int)playerCount.arrItemNum[0];
		lstDaojuNum[Enum_ItemID.DoubleEnergy]= (int)playerCount.arrItemNum[2];
		lstDaojuNum[Enum_ItemID.JinBiShuangBei]= (int)playerCount.arrItemNum[3];
		lstDaojuNum[Enum_ItemID.WuDi]= (int)playerCount.arrItemNum[1];
		lstDaojuNum[Enum_ItemID.AddSpeed]= (int)playerCount.arrItemNum[22];
		lstDaojuNum[Enum_ItemID.XiaoNengLiangDou]= (int)playerCount.arrItemNum[15];
		lstDaojuNum[Enum_ItemID.XiaoJinBi]= (int)playerCount.arrItemNum[19];
		chongke_InStage = formType_NSNS;
		chongkeLevel_InStage = GetChongkeLevel();
		iSkillCount_InStage = (int)(playerCount.arrOtherCount[2]);
	}
	
	public void Push_JiangLiFaFang_View(List<int> list)
	{
		Transform trans2 = ChangeView.ShowView("V2_UIRoot_JiangLiFaFang_View", Enum_PrefabType.UI_V2);
		trans2.localPosition = new Vector3(3456, 3456, 0);
		JiangLiFaFang_View_CS view_script = trans2.GetComponent<JiangLiFaFang_View_CS>();
		view_script.Init_Data_JiangLiFaFang(list.ToArray());
	}

	public void ShowPush()
	{
		if ( !isHavePush || string.IsNullOrEmpty(strPushInfo) )
		{
			return;
		}
		MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, strPushInfo);
		// 恢复变量
		isHavePush = false;
	}
    
	public void Load_ZheKou()
	{
		if (Active_Data_Static.ins.IsHaveActivity_Data(ActivityData.EActivityID.E_ACTIVITY_ID_107))
		{
			Set_KeyPlayerPrefs_5Zhe();
			Read_5Zhe_YouXiaoGuo();
		}
		else
		{
			enum_ZheKou = Enum_ZheKou.None;
		}
		dradevan.Tools.Debug.Log("enum_ZheKou: " + enum_ZheKou);
	}

	public void Set_KeyPlayerPrefs_5Zhe()
	{
		if (!string.IsNullOrEmpty(str_107_time_activity))
		{
			KeyPlayerPrefs_5Zhe = "KeyPlayerPrefs_5Zhe_" + str_107_time_activity + "_107";
			dradevan.Tools.Debug.Log("107活动开启>>>本次的KEY值:" + KeyPlayerPrefs_5Zhe);
		}
	}

	public int Get_ZheKou_Value(int iValue , ref bool isShow)
	{
		isShow = false;
		if (ins.enum_ZheKou == Enum_ZheKou.八折活动)
		{
			iValue = (iValue * 8) / 10;
			isShow = true;
		}
		else if (ins.enum_ZheKou == Enum_ZheKou.五折活动)
		{
			iValue = iValue / 2;
			isShow = true;
		}
		return iValue;
	}

	private string KeyPlayerPrefs_5Zhe = "KeyPlayerPrefs_5Zhe_";
	
	/// <summary>
	/// 购买五折买卖
	/// </summary>
	public void Save_5Zhe()
	{
		string strValue = DateTime.Now.Date.ToShortDateString();
		PlayerPrefs.SetString(KeyPlayerPrefs_5Zhe, strValue);
		PlayerPrefs.Save();
		dradevan.Tools.Debug.Log("在活动期间 保存5折卡的生效时间---------" + strValue);
		Read_5Zhe_YouXiaoGuo();
	}


	public void Read_5Zhe_YouXiaoGuo()
	{
		bool isShow = false;
		if (PlayerPrefs.HasKey(KeyPlayerPrefs_5Zhe))
		{
			// B 当前日期大于 购买日期1天失效
			if (ConstTools.isTodayBigger(KeyPlayerPrefs_5Zhe))
			{
				dradevan.Tools.Debug.Log("当前日期大于保存日期1天了  5折卡失效");
				isShow = false;
			}
			else
			{
				dradevan.Tools.Debug.Log("还在有效期");
				isShow = true;
			}
		}
		else
		{
			// C 如果没有存储的数据 就是没买过计费点 也就根本没5折优惠
			dradevan.Tools.Debug.Log("如果没有存储的数据 就是没买过计费点 也就根本没5折优惠");
			isShow = false;
		}

		if( isShow )
		{
			enum_ZheKou = Enum_ZheKou.五折活动;        
		}
		else
		{
			enum_ZheKou = Enum_ZheKou.八折活动;
		}
	}

	/// <summary>
	/// 数据自动转换方法
	/// </summary>
	void VersionDataConvert(float localVersion, float currentVersion)
	{
		System.Type type = this.GetType();
		if (type == null)
			return;
		
		BindingFlags MethodFlags = BindingFlags.NonPublic | BindingFlags.Instance;
		MethodInfo Method = null;
		
		int iLocalVersion = Mathf.RoundToInt(localVersion * 100);
		int iCurrentVersion = Mathf.RoundToInt(currentVersion * 100);
		
		iLocalVersion = 200;
		
		StringBuilder stb = new StringBuilder();
		for (int i = iLocalVersion; i < iCurrentVersion; i ++)
		{

			if (i == 111)
			{
				stb.Append("Version_DataUpdate_" + i + "To" + 200);
				i = 199;
			}
			else
			{
				stb.Append("Version_DataUpdate_" + i + "To" + (i + 1));
			}
			
			Method = type.GetMethod(stb.ToString(), MethodFlags);
			if (Method != null)
			{
				Method.Invoke(this, null);
			}
			
			stb.Remove(0, stb.Length);
		}
	}
	
	void Version_DataUpdate_110To111()
	{
	}
	
	
	void Version_DataUpdate_111To200()
	{
		ResetActivationSequence();
		InheritClockLevel();
	}
	
	void ResetActivationSequence()
	{
		Type type = typeof(Enum_ActivationSequenceType);
		foreach(string name in Enum.GetNames(type))
		{
			if(PlayerPrefs.HasKey(name))
				PlayerPrefs.DeleteKey(name);
		}
	}
	
	void InheritClockLevel()
	{
	}


	public V2_UIRoot_BeiJing_CS Load_Public_BackGround(int type, Transform transParent)
	{
		Transform trans = null;
		if (transParent != null)
		{
			trans = ChangeView.ShowView("V2_UIRoot_BeiJing_" + type, Enum_PrefabType.UI_V2, transParent);
		}
		else
		{
			trans = ChangeView.ShowView("V2_UIRoot_BeiJing_" + type, Enum_PrefabType.UI_V2, objUi.transform);
		}
		trans.localPosition = new Vector3(5432, 5678, 0);

		return trans.GetComponent<V2_UIRoot_BeiJing_CS>();

	}
	
	private string Key_Sorce_WuJin = "Key_Sorce_WuJin";

	public void SaveUpdate_Sorce_WuJin(int scoreCurr, ref int scoreBest, ref bool isNew)
	{
		bool isOnce = PlayerPrefs.HasKey(Key_Sorce_WuJin);
		if (isOnce)
		{
			int scoreSave = PlayerPrefs.GetInt(Key_Sorce_WuJin);
			if (scoreCurr > scoreSave)
			{
				PlayerPrefs.SetInt(Key_Sorce_WuJin, scoreCurr);
				scoreBest = scoreCurr;
				isNew = true;
			}
			else
			{
				scoreBest = scoreSave;
				isNew = false;
			}
		}
		else
		{
			PlayerPrefs.SetInt(Key_Sorce_WuJin, scoreCurr);
			scoreBest = scoreCurr;
			isNew = true;
		}
		PlayerPrefs.Save();
	}

	public string LoadIconBg(string iconName_bg)
	{
		if( iconName_bg.Equals( "icon_bg_1" ) )
		{
			return "xiaozi";
		}
		else if( iconName_bg.Equals( "icon_bg_3" ) )
		{
			return "xiaolan";
		}
		else
		{
			return "xiaolv";
		}
	}

	public Transform Click_Push_ShuXing_View()
	{
		Transform transSX = ChangeView.ShowView( Enum_PrefabName.V2_UIRoot_ShuXingView.ToString(), Enum_PrefabType.UI_V2, obiUI_2.transform );
		transSX.localPosition = new Vector3( -5000, 0, 0);
		return transSX;
	}

	public void JiangLi_DaoJu(int ID_5, int num, bool isPiaoZi)
	{
		bool isZuanShi = ins.IsZuanShi(ID_5);
		bool isShiYong = publicData.Is_In_ShiYong_ID_5(ID_5);
		int level = 0;
		if( isShiYong )
		{
			string str_formType_num = string.Empty;
			// str_formType_num  = 3*1
			publicData.Get_JiangLi_DaoJu_Times_Level_ShiYong(ID_5, ref str_formType_num, ref level);
			if(string.IsNullOrEmpty(str_formType_num) )
			{
				Debug.LogError( "试用道具 错误!!" );
				return;
			}
			string[] spSplit = str_formType_num.Split(new char[] { '*' });
			RoleData.NSNS_FormType eForm = (RoleData.NSNS_FormType)(int.Parse(spSplit[0]));
			int minu = int.Parse(spSplit[1]);
			publicData.Set_JiangLi_FormType(eForm, minu, level);

			if (isPiaoZi)
			{
				PopupLabelBLL.ShowEarnItem(Vector3.zero, publicData.Get_JiangLi_DaoJu_Name_CHN(ID_5), "" + num, publicData.Get_JiangLi_DaoJu_IconName(ID_5));
			}
		}
		else if (isZuanShi)
		{
			publicData.Change_Num_XiaoZuanShi(num, true);
		}
		else
		{
			publicData.is_popupLabel = true;
			publicData.ChangeItemNum(ID_5, num);
		}
		if (isPiaoZi)
		{
			if( anchorRT!=null )
			{
				anchorRT.DrawGouYu();
				anchorRT.DrawJinBi();
			}
		}
	}

	public int is_StarOpen_Show(int ID)
	{
		StringBuilder stb = new StringBuilder();
		stb.Append(Enum_PlayerPrefsKey.Key_StarOpen_);
		stb.Append(ID);
		string key = stb.ToString();
		bool isIn = PlayerPrefs.HasKey(key);
		if (isIn)
		{
			return PlayerPrefs.GetInt(key);
		}
		return 0;
	}

	public int is_StarOpen_Show(string ID)
	{
		StringBuilder stb = new StringBuilder();
		stb.Append(Enum_PlayerPrefsKey.Key_StarOpen_);
		stb.Append(ID);
		string key = stb.ToString();
		bool isIn = PlayerPrefs.HasKey(key);
		if (isIn)
		{
			return PlayerPrefs.GetInt(key);
		}
		return 0;
	}

	public void V2_Clear_UI_ALL_123()
	{
		ClearUI();
		V2_Clear_UI_2_ALL();
		V2_Clear_UI_3_ALL();
	}

	public void V2_Clear_UI_2_ALL()
	{
		if (obiUI_2.transform.childCount > 0)
		{
			Transform child = null;
			for (int i = obiUI_2.transform.childCount - 1; i >= 0; i--)
			{
				// 过滤
				child = obiUI_2.transform.GetChild(i);
				TeachBLL script = child.GetComponent<TeachBLL>();
				if (script != null)
				{
					continue;
				}
				if (child != null)
				{
					Destroy(child.gameObject);
				}
			}
		}
	}

	public void V2_Clear_UI_2_Not_ALL(string strMy)
	{
		if (obiUI_2 != null && obiUI_2.transform.childCount > 0)
		{
			Transform child = null;
			for (int i = obiUI_2.transform.childCount - 1; i >= 0; i--)
			{
				child = obiUI_2.transform.GetChild(i);
				if (child.name.Equals(strMy))
				{
					continue;
				}
				if (child != null)
				{
					Destroy(child.gameObject);
				}
			}
		}
	}

	public void V2_Clear_UI_3_ALL()
	{
		if (obiUI_3.transform.childCount > 0)
		{
			Transform child = null;
			for (int i = obiUI_3.transform.childCount - 1; i >= 0; i--)
			{
				// 过滤
				child = obiUI_3.transform.GetChild(i);
				TeachBLL script = child.GetComponent<TeachBLL>();
				if (script != null)
				{
					continue;
				}
				if (child != null)
				{
					Destroy(child.gameObject);
				}
			}
		}
	}

	public void V2_Clear_UI_3_Not_ALL(string strMy)
	{
		if (obiUI_3 != null && obiUI_3.transform.childCount > 0)
		{
			Transform child = null;
			for (int i = obiUI_3.transform.childCount - 1; i >= 0; i--)
			{
				child = obiUI_3.transform.GetChild(i);
				if (child.name.Equals(strMy))
				{
					continue;
				}
				if (child != null)
				{
					Destroy(child.gameObject);
				}
			}
		}
	}

	private RoleData.NSNS_FormType theFormNeedToBuy = RoleData.NSNS_FormType.EnumLength;

	/// <summary>
	/// 冲客一键购买
	/// </summary>
	/// <param name="theFormType"></param>
	public void UnLockChongke(RoleData.NSNS_FormType theFormType)
	{
		PublicData.Enum_GoldOrDiamond eGold = publicData.GetBuyRolePayType(theFormType);        
		if (eGold == PublicData.Enum_GoldOrDiamond.LoginGet)
		{
			Transform trans=MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "每日登陆游戏将免费获得该角色");
		}
		else if (eGold == PublicData.Enum_GoldOrDiamond.StarUnlock)
		{
			Transform trans=MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "获取更多星星来解锁角色");
		}
		else
		{
			int costGold    = 0;
			int costDiamond = 0;
			int costSuiPian = 0;

			int i = 0;
			i = int.Parse(publicData.GetRoleAttr(theFormType, PublicData.Enum_RoleAttrIndex.Price_Buy, 0));
			int hadGoldNum = publicData.attrJinBi;
			int hadDiamondNum = publicData.attrGouYu;
			int hadSuiPian = publicData.GetItemNum( dradevan.Item.Enum_ItemID.FenSiSuiPian );

			string key = "Unlock_";
			if (eGold == PublicData.Enum_GoldOrDiamond.Gold)
			{
				costGold = i;
			}
			else if (eGold == PublicData.Enum_GoldOrDiamond.Diamond)
			{
				costDiamond = i;
			}
			else if (eGold == PublicData.Enum_GoldOrDiamond.RolePiece)
			{
				costSuiPian = i;
			}

			if (hadGoldNum >= costGold && hadDiamondNum >= costDiamond && hadSuiPian >= costSuiPian)
			{
				// 构造提示语句
				string strINFO = "您是否要花费\n";
				if (costGold > 0)
				{
					strINFO = strINFO + "[ffff00]" + costGold.ToString() + "金币[-]\n";
				}
				if (costDiamond > 0)
				{
					strINFO = strINFO + "[ffff00]" + costDiamond.ToString() + "钻石[-]\n";
				}
				if (costSuiPian > 0)
				{
					strINFO = strINFO + "[ffff00]" + costSuiPian.ToString() + "冲客碎片[-]\n";
				}
				strINFO = strINFO + "购买该冲客";
				theFormNeedToBuy = theFormType;

				Transform trans = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonYesNo, strINFO, null, ClickBuy_WithJinbi);
				MessageBox.SetMessageBox_2(trans, MessageBox.Enum_Word_Type.否_灰色, MessageBox.Enum_Word_Type.购买, MessageBox.Enum_Word_Type.左键背景_2, MessageBox.Enum_Word_Type.右键背景_1);
			}
			else
			{
				string strINFO = "您没有达到解锁冲客的条件\n是否";
				theFormNeedToBuy = theFormType;
				SomeCode.Enum_PayCodeType enum_PayCode = publicData.GetRoleBuyType(theFormType);
				string price;
				int i2 = (SomeCode.GetPrice(enum_PayCode));
				price = i2 + "";
				strINFO = strINFO + "[ff0000]" + price + "元[-]购买[FF0000]" + enum_PayCode.ToString() + "[-]";

				Transform trans = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonYesNo, strINFO, null, Click_OneKey_Buy);
				MessageBox.SetMessageBox_2(trans, MessageBox.Enum_Word_Type.否_灰色, MessageBox.Enum_Word_Type.购买, MessageBox.Enum_Word_Type.左键背景_2, MessageBox.Enum_Word_Type.右键背景_1);
			}
		}
	}

	public void Click_OneKey_Buy()
	{
		SomeCode.Enum_PayCodeType eCode;
		RoleData.NSNS_FormType theFormType = theFormNeedToBuy;
		int iChongKeType = int.Parse(publicData.GetRoleAttr(theFormType, PublicData.Enum_RoleAttrIndex.ChongKeType, 0));
		switch ((Enum_ChongKeType)iChongKeType)
		{
		case Enum_ChongKeType.ZhongJiChongKe:
			eCode = SomeCode.Enum_PayCodeType.终极冲客;
			break;
		case Enum_ChongKeType.GuanJunChongKe:
			eCode = SomeCode.Enum_PayCodeType.冠军冲客;
			break;
		default:
			Debug.LogError("严重错误");
			return;
		}
		PayALL.Pay_New(eCode, Click_OneKey_Buy_Success);
	}

	void Click_OneKey_Buy_Success(List<object> nothing, Enum_PayResult result)
	{
		if (result == Enum_PayResult.Success)
		{
			string key = "Unlock_";
			string v = Enum_PlayerPrefsKey.KeyUseForm.ToString();
			string value = key + theFormNeedToBuy.ToString();
			PlayerPrefs.SetString(value, key);
			PlayerPrefs.Save();
			formType_NSNS = theFormNeedToBuy;
			ConstTools.SetPlayerPrefsState(v, (int)theFormNeedToBuy);
			if (theFormNeedToBuy == RoleData.NSNS_FormType.Lgn)
			{
				string log = "_buy";
				PlayerPrefs.SetInt(30008 + log, 1);
				PlayerPrefs.Save();
			}
		}
		else
		{
			Debug.Log("----------------购买冲客失败");
		}
	}

	// 非5+2套购买
	void ClickBuy_WithJinbi()
	{
		PublicData.Enum_GoldOrDiamond eGold = publicData.GetBuyRolePayType(theFormNeedToBuy);
		if (eGold == PublicData.Enum_GoldOrDiamond.LoginGet)
		{
			ConstTools.LogError("严重错误，金币购买角色");
			return;
		}
		else if (eGold == PublicData.Enum_GoldOrDiamond.StarUnlock)
		{
			ConstTools.LogError("严重错误，金币购买角色");
			return;
		}
		else
		{
			int costGold = 0;
			int costDiamond = 0;
			int costSuiPian = 0;

			int i = 0;
			i = int.Parse(publicData.GetRoleAttr(theFormNeedToBuy, PublicData.Enum_RoleAttrIndex.Price_Buy, 0));
			int hadGoldNum = publicData.attrJinBi;
			int hadDiamondNum = publicData.attrGouYu;
			int hadSuiPian = publicData.GetItemNum(dradevan.Item.Enum_ItemID.FenSiSuiPian);

			string key = "Unlock_";
			if (eGold == PublicData.Enum_GoldOrDiamond.Gold)
			{
				costGold = i;
			}
			else if (eGold == PublicData.Enum_GoldOrDiamond.Diamond)
			{
				costDiamond = i;
			}
			else if (eGold == PublicData.Enum_GoldOrDiamond.RolePiece)
			{
				costSuiPian = i;
			}



			if (hadGoldNum >= costGold && hadDiamondNum >= costDiamond && hadSuiPian >= costSuiPian)
			{
				if (costGold != 0)
				{
					publicData.JinBi_Cut(costGold);
					CountTools.UM_Buy(CountTools.Enum_BuyType.解锁冲客, 1, costGold);
				}
				if (costSuiPian != 0)
				{
					publicData.ChangeItemNum_ShowPopupLabel(dradevan.Item.Enum_ItemID.FenSiSuiPian, -costSuiPian, true);
					CountTools.UM_UseItem(dradevan.Item.Enum_ItemID.FenSiSuiPian, costSuiPian, 0);
				}

				if (costDiamond != 0)
				{
					publicData.Change_Num_XiaoZuanShi(-costDiamond, true);
				}

				string value = key + theFormNeedToBuy.ToString();
				PlayerPrefs.SetString(value, key);
				PlayerPrefs.Save();
				string v = Enum_PlayerPrefsKey.KeyUseForm.ToString();
				formType_NSNS = theFormNeedToBuy;
				ConstTools.SetPlayerPrefsState(v, (int)theFormNeedToBuy);
			}
			else
			{
				ConstTools.LogError("严重错误，金币购买角色");
			}
		}

	}

    #region 积分墙

    private delegate void Call_After_GetUserID();
    Call_After_GetUserID OnCall_After_GetUserID;

    bool isInit_JiFenQiang = false;

    public void ShowJiFenQiang()
    {
        UnityEngine.Debug.Log("[ShowJiFenQiang] " + isInit_JiFenQiang);

        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            UnityEngine.Debug.Log("[ShowJiFenQiang] 111");
            MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "联网才能查看数据", null, null, true);
            return;
        }


        if (!isInit_JiFenQiang)
        {
            JiFenQiang_Init();
        }

        if (!isInit_JiFenQiang)
        {
            UnityEngine.Debug.LogError("Can not init ji fen qiang.");
            MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, "无法领取免费钻石，请稍后再试。", null, null, true);
            return;
        }

        UnityEngine.Debug.Log("[ShowJiFenQiang] attrUserID " + ConstValue.attrUserID);

        if (ConstValue.attrUserID == -1)
        {
            Net_GetUserID();
            OnCall_After_GetUserID = ShowJiFenQiang_Android;
        }
        else
        {
            ShowJiFenQiang_Android();
        }
     }

    void ShowJiFenQiang_Android()
    {
        if (ConstValue.attrUserID == -1)
        {
            UnityEngine.Debug.LogError("ShowJiFenQiang_Android user id is -1");
            return;
        }

        bool isShow = true;
        if (Application.internetReachability == NetworkReachability.NotReachable)
        {
            isShow = false;
        }

        if (isShow)
        {
            UnityEngine.Debug.Log(">>>>>>>>>>>>>>>>>>>>>>>>>Show JiFenQiang");
            if (AndroidManager.ins != null)
            {
                AndroidManager.ins.JiFenQiang_Show();
            }
        }
    }

    void ShowJiFenQiang_IOS()
    {
    }

    void JiFenQiang_Init()
    {
        isInit_JiFenQiang = true;
    }

    #region net
    public void Net_CheckJiFenQiang()
    {
        if (ConstValue.attrUserID == -1)
        {
            UnityEngine.Debug.Log("Net_CheckJiFenQiang: user id is -1 ");
            return;
        }


        List<object> param = Action1004.getParamLst();
        param.Add((byte)3);
        param.Add(0);
        addErrorCallBack(Callback_Error_CheckJiFenQiang);
        Net.Instance.Send(1004, Callback_Success_CheckJiFenQiang, param);
    }

    private void Callback_Success_CheckJiFenQiang(object responsePackage)
    {
        removeErrorCallBack(Callback_Error_CheckJiFenQiang);
        Response1004Pack packet = responsePackage as Response1004Pack;
        if (packet.errorCode == 0)
        {
            string gemInfo = packet.extInfo;
            int iAddGem = 0;
            bool isout = int.TryParse(gemInfo, out iAddGem);
            if (isout && iAddGem > 0)
            {
                StringBuilder stb = new StringBuilder();
                stb.Append("恭喜获得[FF0000]");
                stb.Append(iAddGem);
                stb.Append("免费钻石[-]");
                MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK, stb.ToString(), null, null, true);

                publicData.is_popupLabel = true;
                publicData.Change_Num_XiaoZuanShi(iAddGem, true);
                ConstTools.RefreshMoney();
            }
        }
    }

    void Callback_Error_CheckJiFenQiang(Net.eNetError nType, int actionId, string strMsg)
    {
        removeErrorCallBack(Callback_Error_CheckJiFenQiang);
    }

    private void Net_GetUserID()
    {
        SmallLoadingBLL.Show();
        List<object> param = Action1000.getParamLst();
        addErrorCallBack(Calback_Error_GetUserID);
        Net.Instance.Send(1000, Callback_Success_GetUserID, param);
    }

    private void Callback_Success_GetUserID(object responsePackage)
    {
        SmallLoadingBLL.Hide();
        removeErrorCallBack(Calback_Error_GetUserID);
        if (responsePackage != null)
        {
            ResponsePack packet = responsePackage as ResponsePack;
            ConstValue.attrUserID = packet.UserID;

            if (OnCall_After_GetUserID != null)
            {
                OnCall_After_GetUserID();
            }
        }

        OnCall_After_GetUserID = null;
    }

    void Calback_Error_GetUserID(Net.eNetError nType, int actionId, string strMsg)
    {
        SmallLoadingBLL.Hide();
        removeErrorCallBack(Calback_Error_GetUserID);

        OnCall_After_GetUserID = null;
    }

    void addErrorCallBack(Net.NetError func)
    {
        Net.Instance.NetErrorCallback += func;
    }

    void removeErrorCallBack(Net.NetError func)
    {
        Net.Instance.NetErrorCallback -= func;
    }
    #endregion
    #endregion
}
