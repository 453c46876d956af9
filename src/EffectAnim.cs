/*
 * Removes or hides the GameObject held in obj when animation events call in, optionally after a
 * delay, and forwards a CallNewPosData message to it. OnSpawned and OnDespawned record whether the
 * instance came from a pool, and that flag switches DestroyMyself from destroying obj to logging
 * an error.
 */
using UnityEngine;
using System.Collections;

public class EffectAnim : MonoBehaviour
{
    public GameObject obj = null;
    public float delayTime = 1.0f;
    
    private bool isUseFunc = false;
    private bool isLoadFromPool = false;

    void Start()
    {

    }
    void OnSpawned()
    {
        isLoadFromPool = true;
    }

    void OnDespawned()
    {
        isLoadFromPool = false;
    }

    public void DestroyMyself_delay()
    {
        // The delay is read now and passed by value, so changing delayTime later does not affect a
        // wait already started.
        StartCoroutine(DelayTimeCall(delayTime));
    }

    IEnumerator DelayTimeCall(float t)
    {
        yield return new WaitForSeconds(t);
        if (obj != null)
        {
            StopCoroutine("DelayTimeCall");
            DestroyMyself();
        }
    }

    /// <summary>动画控制的 销毁自己~~</summary>
    public void DestroyMyself()
    {
        if (obj != null)
        {
            //一定要包含 模块使用...
            if(isLoadFromPool)
            {
                dradevan.Tools.Debug.LogError("Unity 4.3.4 出错.");
            }
            else
            {
                Destroy(obj);
            }
        }
    }
    public void HideMyself()
    {
        if (obj != null)
        {
            obj.SetActive(false);
            
        }
    }
    /// <summary>动画控制的 回调输入数据以及其他逻辑处理的函数方法的调用</summary>
    public void CallParentFunc()
    {
        if (obj == null)
        {
            dradevan.Tools.Debug.LogError("这里必须报个错误...特效的ainm对象错误");
            return;
        }

        obj.SendMessage("CallNewPosData");
    }
}
