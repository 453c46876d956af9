/// <summary>
/// 教学组 (SelectStage 的名字存入 PlayerPrefs)
/// </summary>
public enum Enum_TeachGroup
{
    SelectStage,
    UpgradeFreeRevive,
    SelectEndless,
}
