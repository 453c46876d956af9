/// <summary>
/// 网络 SDK 的事件 (有网络 SDK 时才创建)
/// </summary>
public class NetEvent
{
}
