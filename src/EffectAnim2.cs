/*
 * AnimationStart enables the Animator and stores whether SendToData may fire. From animation
 * events, HideAndShowNext reveals objNext and stops the Animator, and SendToData sends SendData to
 * targetObj only if the last AnimationStart passed true.
 */
using UnityEngine;

public class EffectAnim2 : MonoBehaviour
{
    public GameObject objNext;
    public Animator anim;
    public GameObject targetObj;
    public bool isUseFunc = false;
    void Start()
    {
        
    }
    /// <summary>开始 动画 判断是否使用此动画当的回调函数中的的....</summary>
    public void AnimationStart(bool b )
    {
        isUseFunc = b;
        if(anim != null)
        {
            anim.enabled = true;
        }
    }
    /// <summary>隐藏自己,显示下一个需要显示的 ngui 层</summary>
    public void HideAndShowNext()
    {
        if (objNext != null)
        {
            objNext.SetActive(true);
        }
        if (anim != null)
        {
            anim.enabled = false;
        }
    }
    /// <summary>控制中临时传递数据的..For目标界面的返回</summary>
    public void SendToData()
    {
        if(isUseFunc)
        {
            // targetObj must be assigned whenever isUseFunc is true, since it is used without a
            // check here.
            targetObj.SendMessage("SendData");
        }
        
    }
}
