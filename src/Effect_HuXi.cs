/*
 * Shows the obj entry picked by a level from 1 to 5 and hides every other entry; levels outside
 * that range log an error and change nothing.
 */
using UnityEngine;
/// <summary>呼吸特效的数量替换与强制初始化</summary>
public class Effect_HuXi : MonoBehaviour
{
    public GameObject[] obj;
    void Start()
    {
        
    }
    /// <summary>level:1-5 这里的level  根据蛇身的 开始的 个数 incr-1 = 设置展示的对象 默认为 3</summary>
    public void Init_HuXi(int level)
    {
        if (level < 1 || level > 5)
        {
            dradevan.Tools.Debug.LogError("等级错误....OZ");
            return;
        }
        for (int i = 0; i < obj.Length; i++)
        {
            // Level 3 maps to index 2; if obj has fewer than level entries, all are hidden.
            if (i == level - 1)
            {
                obj[i].SetActive(true);
            }
            else
            {
                obj[i].SetActive(false);
            }
        }
    }
}
