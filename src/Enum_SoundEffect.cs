/// <summary>
/// 音效
/// </summary>
public enum Enum_SoundEffect
{
    Sound_Eff_EatItem,
    Sound_Eff_LevelUp,
}
