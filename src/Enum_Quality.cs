/// <summary>
/// 画质 (以 int 存入 KeyQuality, 数值不可改)
/// </summary>
public enum Enum_Quality
{
    Low = 0,
    High = 1,
}
