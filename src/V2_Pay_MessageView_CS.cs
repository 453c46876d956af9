/*
 * Offers diamonds when the player has too few, charges the chosen pay point and credits diamonds
 * on success. Popup_Jewel stores the pay code and amount in shared fields, which the OK button's
 * Push_ZuanShi and then the pay callback read, so a newer popup replaces them.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 支付提示 (GodBLL.InitAwake 里 new 一个)
/// </summary>
public class V2_Pay_MessageView_CS
{
    private SomeCode.Enum_PayCodeType someCode;
    private int iValue_ZuanShi;

    /// <summary>钻石不足 need: 弹出补足差额的钻石计费点</summary>
    public void Popup_Jewel(int need)
    {
        string str_txt = string.Empty;
        // Only the shortfall is asked for: need 50 with 30 held passes 20.
        GodBLL.publicData.Click_Get_ZuanShi_ID_SomeCode(need - GodBLL.publicData.attrGouYu, ref someCode, ref str_txt, ref iValue_ZuanShi);
        Transform t = MessageBox.ShowMessageBox(MessageBox.Enum_Type.ButtonOK_Close, str_txt, Push_ZuanShi);
        MessageBox.SetMessageBox_2(t,
                   MessageBox.Enum_Word_Type.购买,
                   MessageBox.Enum_Word_Type.None,
                   MessageBox.Enum_Word_Type.中键背景,
                   MessageBox.Enum_Word_Type.None
                   );
    }

    private void Push_ZuanShi()
    {
        GodBLL.publicData.Click_Push_ZuanShi(someCode, CallPayCallBack_ZuanShi);
    }

    private void CallPayCallBack_ZuanShi(List<object> list, Enum_PayResult result)
    {
        // Only Success credits the iValue_ZuanShi stored by the last Popup_Jewel; other results
        // change nothing here.
        if (result == Enum_PayResult.Success)
        {
            GodBLL.publicData.Change_Num_XiaoZuanShi(iValue_ZuanShi, true);
        }
    }
}
