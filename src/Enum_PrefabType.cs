/// <summary>
/// 预制体的种类 (决定 Resources 下的目录: Prefabs/种类名/)
/// </summary>
public enum Enum_PrefabType
{
    UI,
    UI_V2,
    NSNS_Effect,
    Other,
    Hero,
}
