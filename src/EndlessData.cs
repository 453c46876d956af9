/// <summary>
/// 无尽模式本局数据
/// </summary>
public class EndlessData
{
}
