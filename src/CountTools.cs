/*
 * Purchase and item-use statistics go only to the log, as one line each with the type, count and
 * cost or price.
 */
using dradevan.Item;
using Debug = dradevan.Tools.Debug;

/// <summary>
/// 统计 (友盟 UM_ 事件), 记到日志
/// </summary>
public class CountTools
{
    public enum Enum_BuyType
    {
        解锁冲客,
    }

    public static void UM_Buy(Enum_BuyType type, int count, int cost)
    {
        Debug.Log("UM_Buy " + type + " x" + count + " 花费 " + cost);
    }

    public static void UM_UseItem(Enum_ItemID id, int count, int price)
    {
        Debug.Log("UM_UseItem " + id + " x" + count + " 价格 " + price);
    }
}
