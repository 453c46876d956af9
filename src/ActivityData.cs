/// <summary>
/// 活动数据
/// </summary>
public class ActivityData
{
    /// <summary>活动ID (数值 = 服务器的活动编号)</summary>
    public enum EActivityID
    {
        E_ACTIVITY_ID_107 = 107,    // 折扣活动
        E_ACTIVITY_ID_108 = 108,    // 购买礼包/领取礼盒 计次活动
    }
}
