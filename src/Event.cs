namespace dradevan.Event
{
    /// <summary>
    /// 事件 (GodBLL 的 using 别名所指, 未使用)
    /// </summary>
    public class Event
    {
    }
}
