/*
 * Moves an object's local position linearly to a target, then messages a callback object.
 * Method_EndCall3 reuses or adds the component and resets it, so a new call restarts from the
 * current position.
 */
using UnityEngine;

/// <summary>
/// iTween 移动的封装: 挂到移动的物体上, 每帧移一点, 到了给回调物体发消息
/// </summary>
public class iTween_Move : MonoBehaviour
{
    Vector3 posFrom;
    Vector3 posTo;
    float fTime;
    float fPass;
    GameObject objCallBack;
    string strCallBack;

    /// <summary>
    /// obj 在 time 秒内移到本地坐标 pos, 然后给 objCallBack 发消息 strCallBack; obj 上还在移的会被换掉
    /// </summary>
    public static void Method_EndCall3(Vector3 pos, float time, GameObject obj, GameObject objCallBack, string strCallBack)
    {
        iTween_Move move = obj.GetComponent<iTween_Move>();
        if (move == null)
        {
            move = obj.AddComponent<iTween_Move>();
        }
        move.posFrom = obj.transform.localPosition;
        move.posTo = pos;
        move.fTime = time;
        move.fPass = 0;
        move.objCallBack = objCallBack;
        move.strCallBack = strCallBack;
    }

    void Update()
    {
        fPass += Time.deltaTime;
        // Once time is up it snaps to posTo; e.g. fTime 0.5 and fPass 0.25 put it halfway, and a
        // time of zero lands on the first frame.
        transform.localPosition = fPass >= fTime ? posTo : Vector3.Lerp(posFrom, posTo, fPass / fTime);
        if (fPass >= fTime)
        {
            Destroy(this);
            objCallBack.SendMessage(strCallBack);
        }
    }
}
