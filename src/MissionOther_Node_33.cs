/// <summary>
/// MissionOther 的一行 (额外任务) 与它的进度
/// </summary>
public class MissionOther_Node_33
{
    public enum Enum_Finshed_Type
    {
        None = 0,
        Finshed = 1,
    }

    public string str_MissionId;
    public int i_num_curr;
    public Enum_Finshed_Type enum_finshed_type = Enum_Finshed_Type.None;

    /// <summary>
    /// Only the first cell, the mission id, is read; progress starts at 0 and the state at None.
    /// </summary>
    public MissionOther_Node_33(string[] cells)
    {
        str_MissionId = cells[0];
    }
}
