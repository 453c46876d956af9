namespace dradevan.Item
{
    /// <summary>
    /// 道具的枚举索引 (DaoJu_Data 的 enumIndex; PublicData.From_ID5_To_EnumIndex 把 ID_5 换成此值)
    /// 每个成员后注明其 ID_5
    /// </summary>
    public enum Enum_ItemID
    {
        CiTie = 0,              // 20001 磁铁
        WuDi = 1,               // 20002 无敌
        DoubleEnergy = 2,       // 20003 双倍能量
        JinBiShuangBei = 3,     // 20005 金币双倍
        JiLuYi = 4,             // 20004 记录仪
        Revive_2 = 5,           // 20009 复活
        AddSpeed = 6,           // 20006 加速
        XiaoNengLiangDou = 7,   // 20007 小能量豆
        XiaoJinBi = 8,          // 20008 小金币
        FenSiSuiPian = 9,       // 20010 粉丝碎片 (角色碎片)
        Revive_2_6 = 10,        // 30039 礼盒: 守护
        gaojichognci_3 = 11,    // 30054 礼盒: 冲刺
        jiluyi_10 = 12,         // 30038 礼盒: 记录仪
        fuhuo_6 = 13,           // 30037 礼盒: 能量瓶
    }
}
