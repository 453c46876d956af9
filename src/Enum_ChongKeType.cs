/// <summary>
/// 冲客类型 (数值 = 角色属性 ChongKeType 列)
/// </summary>
public enum Enum_ChongKeType
{
    None = 0,
    ZhongJiChongKe = 1,
    GuanJunChongKe = 2,
}
