/*
 * If isRunDestroy is set at Start, waits delayDestroyTime seconds, then destroys targetObj, first
 * calling OnCallBack_Del once with this component's own GameObject.
 */
using UnityEngine;
using System.Collections;

/// <summary>动画控制的 延迟销毁特效对象~~</summary>
public class EffectAnim4 : MonoBehaviour
{
    public bool isRunDestroy = false;
    /// <summary>销毁对象</summary>
    public GameObject targetObj;
    public float delayDestroyTime;
    
    public delegate void CallBack_Del(GameObject obj);
    public CallBack_Del OnCallBack_Del = null;
    
    void Start()
    {
        // The flag is read only here, so setting it after Start starts nothing.
        if (isRunDestroy)
        {
            StartCoroutine(RunDestroy());
        }
    }
    IEnumerator RunDestroy()
    {
        yield return new WaitForSeconds(delayDestroyTime);
        DestroyMyself();
        StopCoroutine("RunDestroy");
    }
    private void DestroyMyself()
    {
        if(targetObj != null)
        {
            if (OnCallBack_Del != null)
            {
                OnCallBack_Del(gameObject);
                // Cleared after the call so the callback fires at most once.
                OnCallBack_Del = null;
            }
            Destroy(targetObj);
        }
    }
}
