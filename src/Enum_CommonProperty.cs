/// <summary>
/// 通用属性 (数值 = Common_properties 表第0列 ID); Length 表示无
/// </summary>
public enum Enum_CommonProperty
{
    eCommon_FreeRevive = 0,     // 免费复活
    eCommon_ItemTime = 1,       // 道具时间
    eCommon_ScoreBonus = 2,     // 积分加成
    eCommon_MagnetTime = 3,     // 磁铁时间
    Length,
}
