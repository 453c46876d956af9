/// <summary>
/// 场景渲染设置 (数值 = ConstValue.arrRenderSetting 的行)
/// </summary>
public enum Enum_RenderSetting
{
    MainMenu = 0,
    Stage = 1,
    Endless = 2,
}
