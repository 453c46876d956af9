/// <summary>
/// 关卡模式 (前三个的数值 = StageStar_Data 第14列 普通关卡类型)
/// </summary>
public enum Enum_StageMode
{
    简单模式 = 0,
    寻宝模式 = 1,
    答题模式 = 2,
    无尽模式 = 3,
    教学模式 = 4,
    库洛米 = 5,
}
