/*
 * Keeps the most recently awakened instance in ins and sets Unity's global Time.timeScale, where 0
 * halts all time-scaled updates.
 */
using UnityEngine;

/// <summary>
/// 游戏场景的根
/// </summary>
public class GameRootBLL : MonoBehaviour
{
    public static GameRootBLL ins = null;

    void Awake()
    {
        ins = this;
    }

    public static void SetTimeScale(float s)
    {
        Time.timeScale = s;
    }
}
