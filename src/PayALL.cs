/*
 * Runs paid purchases through AndroidManager.Pay and passes the outcome to the caller's callback.
 * Pay_New forwards the call unchanged. Pay_New_Give_LiBao wraps the callback: on success, when
 * isGive is set, it finds the gift row either by the one-shot ID5_Pay or by the pay point's name.
 * It grants the gift's contents through PublicData.LiBao_Read_Save, refreshes the money display,
 * and only then calls the caller.
 */
using System.Collections.Generic;
using dradevan.Tools;

/// <summary>
/// 支付入口: 都经 AndroidManager.Pay 计费, 结果交给调用者的回调
/// </summary>
public class PayALL
{
    /// <summary>要发放的礼包 ID_5 (0: 按计费点的名字找礼包); 用一次就清零</summary>
    public static int ID5_Pay = 0;

    public static void Pay_New(SomeCode.Enum_PayCodeType code, AndroidManager.delPayCallBack callBack, object obj = null)
    {
        AndroidManager.Pay(code, string.Empty, callBack, obj, true, true);
    }

    /// <summary>购买礼包: isGive 为 true 时支付成功先发放礼包内容, 再回调</summary>
    public static void Pay_New_Give_LiBao(SomeCode.Enum_PayCodeType code, AndroidManager.delPayCallBack callBack, bool isGive = true)
    {
        // ID5_Pay is read and cleared before paying, so this purchase keeps its id inside the
        // closure and a value set later for another purchase cannot leak into it.
        int id5 = ID5_Pay;
        ID5_Pay = 0;
        AndroidManager.Pay(code, string.Empty, (List<object> list, Enum_PayResult result) =>
        {
            if (result == Enum_PayResult.Success && isGive)
            {
                // With id5 at 0, the gift is the 礼包 row whose textName equals the member name; for
                // example, code 新手特惠 matches a row named 新手特惠.
                DaoJu_Node_33 node = id5 != 0
                    ? GodBLL.publicData.Get_DaoJu_Node(id5)
                    : GodBLL.publicData.list_DaoJu_LiBao.Find(n => n.textName == code.ToString());
                GodBLL.publicData.LiBao_Read_Save(node, Umeng.GA.BonusSource.RMB购买);
                ConstTools.RefreshMoney();
            }
            // Runs for every result, success or not, after any granting has finished.
            callBack(list, result);
        }, null, true, true);
    }
}
