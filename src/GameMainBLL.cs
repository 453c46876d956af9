/*
 * Pauses and resumes the game by setting the global time scale through GameRootBLL. GodBLL.isPause
 * is the shared flag that keeps a second Pause from overwriting the saved scale, and Resume clears
 * the pause flags, restores the scale and restores player input.
 */
using UnityEngine;

/// <summary>
/// 游戏中的控制: 暂停 和 继续
/// </summary>
public class GameMainBLL : MonoBehaviour
{
    public static GameMainBLL ins = null;
    /// <summary>
    /// Input state that Resume gives back to the player.
    /// </summary>
    public static bool bPlayerInput_beforePause = true;

    public PlayerManager playerManager;
    /// <summary>
    /// Time scale saved by Pause and put back by Resume.
    /// </summary>
    public float fPrevTimeScale = 1f;

    void Awake()
    {
        ins = this;
    }

    public void Pause()
    {
        // Without this check a second Pause would save 0 as the previous scale, and Resume would
        // leave the game frozen.
        if (GodBLL.isPause)
        {
            return;
        }
        GodBLL.isPause = true;
        fPrevTimeScale = Time.timeScale;
        GameRootBLL.SetTimeScale(0f);
    }

    /// <summary>
    /// 强制暂停, 玩家输入设为 bInput
    /// </summary>
    public void PauseForced(bool bInput)
    {
        // Input is set even when the game was already paused.
        Pause();
        if (playerManager != null)
        {
            playerManager.bPlayerInput = bInput;
        }
    }

    public void Resume()
    {
        GodBLL.isPause = false;
        GodBLL.isForcePause = false;
        GodBLL.showQuitMessage = false;
        GameRootBLL.SetTimeScale(fPrevTimeScale);
        if (playerManager != null)
        {
            // Input comes back from the static bPlayerInput_beforePause, not from the value that
            // PauseForced replaced.
            playerManager.bPlayerInput = bPlayerInput_beforePause;
        }
    }
}
