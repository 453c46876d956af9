/*
 * Shows one star in one of three states and reports through a callback so the caller can chain
 * stars. Black and gold call back at once; the new-star state waits fShowTime seconds in a
 * coroutine, turns gold, then calls back.
 */
using UnityEngine;
using System.Collections;

/// <summary>
/// 星级开启界面的一颗星: 0 黑星 1 新得到的星 (播放动画) 2 金星
/// </summary>
public class V2_StarOpen_Node_CS : MonoBehaviour
{
    public delegate void StepCallback(int index);

    public GameObject objBlack;
    public GameObject objShow;
    public GameObject objGold;
    /// <summary>
    /// 新星动画的时长
    /// </summary>
    public float fShowTime = 0.5f;

    /// <summary>
    /// 显示这一步 完成后回调 callback(index) 加载下一颗星
    /// </summary>
    public void SetStep(int step, StepCallback callback, int index)
    {
        // Each of steps 0 to 2 leaves exactly one object active; any other step hides all three
        // and still calls back at once.
        objBlack.SetActive(step == 0);
        objShow.SetActive(step == 1);
        objGold.SetActive(step == 2);
        if (step == 1)
        {
            StartCoroutine(ShowEnd(callback, index));
        }
        else
        {
            callback(index);
        }
    }

    /// <summary>
    /// 动画放完 变成金星
    /// </summary>
    private IEnumerator ShowEnd(StepCallback callback, int index)
    {
        yield return new WaitForSeconds(fShowTime);
        objShow.SetActive(false);
        objGold.SetActive(true);
        callback(index);
    }
}
