/// <summary>
/// 数据表的一行 (Common_properties, Skill, Star_Open): 按列号取格子
/// </summary>
public class Read_Data_Node
{
    /// <summary>数值 = Star_Open 表中星数所在的列</summary>
    public enum Enum_StarOpen_Type
    {
        开启提示星级 = 1,
        完成星级 = 2,
    }

    public string[] strStageStarData;

    public Read_Data_Node(string[] cells)
    {
        strStageStarData = cells;
    }
}
