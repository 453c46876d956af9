/// <summary>
/// 1.11版 功能开启顺序 (成员名是旧的 PlayerPrefs 键, 升级到2.00时删除)
/// </summary>
public enum Enum_ActivationSequenceType
{
}
