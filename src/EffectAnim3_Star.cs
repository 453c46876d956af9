/*
 * Stops the assigned Animator when an animation event calls HideMyself.
 */
using UnityEngine;

public class EffectAnim3_Star : MonoBehaviour
{
    public Animator anim;
    public GameObject targetObj;
    /// <summary>控制动画的方式。。。</summary>
    public void HideMyself()
    {
        anim.enabled = false;
    }
}
