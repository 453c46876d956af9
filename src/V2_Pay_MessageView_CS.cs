/// <summary>
/// 支付提示 (GodBLL.InitAwake 里 new 一个)
/// </summary>
public class V2_Pay_MessageView_CS
{
}
