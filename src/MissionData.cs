using UnityEngine;

/// <summary>
/// 任务数据 (进度随时写入 PlayerPrefs)
/// </summary>
public class MissionData
{
    /// <summary>退出时把所有数据写盘</summary>
    public void SaveAll()
    {
        PlayerPrefs.Save();
    }
}
