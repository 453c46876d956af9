/// <summary>
/// 底部页签
/// </summary>
public enum Enum_viewButtom
{
    DouShi,
    SelectStage,
}
