// Stand-in for the Android SDK bridge (billing, offer wall, quit). There is no Android SDK here: a payment is
// answered on a later frame as failed (unpaid), unless a test's own code sets testPaid; the offer wall only counts
// how often it was opened; quitting quits as Application.Quit does.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class AndroidManager : MonoBehaviour
{
    public delegate void delPayCallBack(List<object> list, Enum_PayResult result);

    public static AndroidManager ins = null;
    /// <summary>有没有网络 SDK (这里没有)</summary>
    public static bool isHaveNetSDK = false;
    /// <summary>只给测试用: 为 true 时计费回答已支付. 例子程序从不设它</summary>
    public static bool testPaid = false;
    /// <summary>积分墙打开的次数</summary>
    public int iJiFenQiang_Show = 0;

    void Awake()
    {
        ins = this;
    }

    /// <summary>计费: 之后的帧回调支付结果. arg2/arg4/arg5/arg6 是 SDK 的附加参数, 这里不用</summary>
    public static void Pay(SomeCode.Enum_PayCodeType code, string arg2, delPayCallBack callBack, object arg4, bool arg5, bool arg6)
    {
        Debug.Log("[AndroidManager] Pay " + code + " " + SomeCode.GetPrice(code) + "元");
        ins.StartCoroutine(PayResult(callBack));
    }

    static IEnumerator PayResult(delPayCallBack callBack)
    {
        yield return null;
        callBack(new List<object>(), testPaid ? Enum_PayResult.Success : Enum_PayResult.Fail);
    }

    public void JiFenQiang_Show()
    {
        iJiFenQiang_Show++;
        Debug.Log("[AndroidManager] JiFenQiang_Show " + iJiFenQiang_Show);
    }

    public void QuitGame_SDK()
    {
        Application.Quit();
    }

    public static void DestroyGame()
    {
        Application.Quit();
    }
}
