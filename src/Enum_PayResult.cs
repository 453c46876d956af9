/// <summary>
/// 支付结果: 成功只有一个值, SUCCESS/paySuccess 是它的别的写法
/// </summary>
public enum Enum_PayResult
{
    Success,
    SUCCESS = Success,
    paySuccess = Success,
    Fail,
}
