/// <summary>
/// 地物组的临时数据
/// </summary>
public class ItemGroupData
{
    //本局是否已经用过这组
    public bool isUsed = false;

    /// <summary>新一局开始时 恢复未用状态</summary>
    public void Reset()
    {
        isUsed = false;
    }
}
