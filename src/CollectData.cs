/// <summary>
/// 本局收集统计
/// </summary>
public class CollectData
{
    // 各道具吃到的数量 (0 磁铁 1 无敌 2 双倍能量 3 金币双倍 15 小能量豆 19 小金币 22 加速)
    public float[] arrItemNum = new float[23];
    // 其它计数 (2 技能使用次数)
    public float[] arrOtherCount = new float[3];
}
