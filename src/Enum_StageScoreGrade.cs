/// <summary>
/// 关卡评级 (数值越大越好, None 未评级)
/// </summary>
public enum Enum_StageScoreGrade
{
    None = 0,
    C = 1,
    B = 2,
    A = 3,
    S = 4,
}
