/// <summary>
/// StageStar_Data 的一行 (关卡评星): 按列号取格子, "k" 表示无
/// </summary>
public class StageStar_Node
{
    public string[] strStageStarData;

    public StageStar_Node(string[] cells)
    {
        strStageStarData = cells;
    }
}
