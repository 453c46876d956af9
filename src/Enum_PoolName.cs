/// <summary>
/// 对象池名
/// </summary>
public enum Enum_PoolName
{
    UI,
}
