/*
 * Keeps a game-time counter: while attrCountType is Count, each Update adds the frame's scaled
 * delta to fTime, and other code reaches the last-awoken instance through ins.
 */
using UnityEngine;

/// <summary>
/// 游戏中计时
/// </summary>
public class Times_CS : MonoBehaviour
{
    public enum Enum_TimeCountType
    {
        None,   // 不计时
        Count,  // 计时
    }

    public static Times_CS ins = null;

    public Enum_TimeCountType attrCountType = Enum_TimeCountType.None;
    public float fTime = 0f;

    void Awake()
    {
        ins = this;
    }

    void Update()
    {
        if (attrCountType == Enum_TimeCountType.Count)
        {
            fTime += Time.deltaTime;
        }
    }
}
