/*
 * When an animation calls HideObj, deactivates obj, tints its UISprite black and turns off this
 * object's Animator; does nothing while obj is unset.
 */
using UnityEngine;

/// <summary>动画控制的 回调输入数据函数...</summary>
public class EffectAnim1 : MonoBehaviour
{
    public GameObject obj = null;

    void Start()
    {
       
    }
    public void HideObj()
    {
        if (obj != null)
        {
            obj.SetActive(false);
            obj.GetComponent<UISprite>().color = Color.black;
            transform.GetComponent<Animator>().enabled = false;
        }
    }
}
