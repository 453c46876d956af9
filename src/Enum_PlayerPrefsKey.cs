/// <summary>
/// PlayerPrefs 的键 (成员名即键名, 改名会丢存档); 以 _ 结尾的是前缀, 后接 ID
/// </summary>
public enum Enum_PlayerPrefsKey
{
    KeyQuality,
    KeyPlayerName,
    KeyUseHero,
    KeyUseForm,
    KeyVersion,
    KeyFinishTeach,
    KeySelectRoleFirst,
    KeyTotolPayRMB,
    KeyLoginDaysTotal,
    KeyEndlessHighScore,
    KeyStageStarSave,
    KeyStagePingJiSave,
    KeyOtherMissionStage,
    Key_XunBao_Model_Times,
    Key_WuJin_Model_Times,
    KeyEndlessState,
    KeyXunbaoState,
    KeySelectStageFirst,
    KeyLiBaoTiYan,
    Key_Save_Day_EnterEndless,
    Key_PerDay_Sign_DaoJu,
    XunBao_Time_CD_,
    XunBao_Times_,
    Key_StarOpen_,
    KeyCommonProperty_,     // + 属性ID: 通用属性等级
    KeyServerActives,       // 服务器下发的活动 "ID*开始时间,..." 如 "107*20261201,108"
    KeyActive_JiangLi_,     // + 冲客: 活动赠送的试用冲客等级
    KeyActive_108_Times,    // 108活动期间 购买礼包/领取礼盒 次数
}
