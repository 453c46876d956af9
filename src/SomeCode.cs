/*
 * Lists pay points and their prices in yuan. Every Enum_PayCodeType member has a price entry, so
 * GetPrice throws only for a value cast from outside the enum. Member names double as lookup text:
 * PayALL matches code.ToString() against gift row names, and StringCN_To_Enum turns a table's pay
 * code text back into a member.
 */
using System;
using System.Collections.Generic;

/// <summary>
/// 计费点: 每个计费点的名字 (中文, 与礼包名一致) 和价格 (元)
/// </summary>
public class SomeCode
{
    public enum Enum_PayCodeType
    {
        None,
        新手特惠,
        复活大礼包,
        优惠礼包,
        福利礼包,
        终极大礼包,
        超值大礼包,
        欢乐复活礼包,
        优惠冲客,
        终极冲客,
        冠军冲客,
        冲客满级,
        属性满级,
        金币5000,
        钻石100,
        钻石300,
        钻石600,
        钻石1500,
        钻石3000,
    }

    /// <summary>价格 (元)</summary>
    private static readonly Dictionary<Enum_PayCodeType, int> dic_Price = new Dictionary<Enum_PayCodeType, int>
    {
        { Enum_PayCodeType.None, 0 },
        { Enum_PayCodeType.新手特惠, 1 },
        { Enum_PayCodeType.复活大礼包, 20 },
        { Enum_PayCodeType.优惠礼包, 10 },
        { Enum_PayCodeType.福利礼包, 6 },
        { Enum_PayCodeType.终极大礼包, 29 },
        { Enum_PayCodeType.超值大礼包, 15 },
        { Enum_PayCodeType.欢乐复活礼包, 4 },
        { Enum_PayCodeType.优惠冲客, 10 },
        { Enum_PayCodeType.终极冲客, 29 },
        { Enum_PayCodeType.冠军冲客, 20 },
        { Enum_PayCodeType.冲客满级, 20 },
        { Enum_PayCodeType.属性满级, 10 },
        { Enum_PayCodeType.金币5000, 2 },
        { Enum_PayCodeType.钻石100, 2 },
        { Enum_PayCodeType.钻石300, 5 },
        { Enum_PayCodeType.钻石600, 10 },
        { Enum_PayCodeType.钻石1500, 20 },
        { Enum_PayCodeType.钻石3000, 30 },
    };

    public static int GetPrice(Enum_PayCodeType code)
    {
        return dic_Price[code];
    }

    /// <summary>中文名 → 计费点; 名字对不上时是 None</summary>
    public static Enum_PayCodeType StringCN_To_Enum(string nameCN)
    {
        Enum_PayCodeType code;
        // Enum.TryParse is case-sensitive here and also accepts numeric text; for example, "3"
        // gives 优惠礼包. On failure, code is left at its default, None.
        Enum.TryParse(nameCN, out code);
        return code;
    }
}
