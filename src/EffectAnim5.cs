/*
 * Init starts a coroutine that, after delayDel seconds, immediately destroys this component's
 * GameObject if it still exists; nothing happens until Init is called.
 */
using UnityEngine;
using System.Collections;
/// <summary>动画控制销毁自己用的...</summary>
public class EffectAnim5 : MonoBehaviour
{
    public float delayDel = 1.5f;
	void Start ()
	{
    }
    public void Init() {
        StartCoroutine(DelayDelMyself(delayDel));
     }
    IEnumerator DelayDelMyself(float delayDel)
    {
        yield return new WaitForSeconds(delayDel);
        if (gameObject)
        {
            DestroyImmediate(gameObject);
        }
    }
}
