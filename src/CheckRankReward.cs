/*
 * A lazily created single instance sends request 1005 with an empty parameter list. When the
 * response arrives, any reward IDs it carries are handed to GodBLL.Push_JiangLiFaFang_View; an
 * empty list shows nothing.
 */
using System.Collections.Generic;
using GameRanking.Pack;
using net.openmob.unity;

/// <summary>
/// 排行榜奖励: 向服务器查询有没有待发的奖励, 有则弹出奖励发放界面
/// </summary>
public class CheckRankReward
{
    private static CheckRankReward ins;

    public static CheckRankReward singleton()
    {
        if (ins == null)
        {
            ins = new CheckRankReward();
        }
        return ins;
    }

    public void SendCheck()
    {
        Net.Instance.Send(1005, Callback_Success_Check, new List<object>());
    }

    private void Callback_Success_Check(object responsePackage)
    {
        Response1005Pack packet = responsePackage as Response1005Pack;
        if (packet.RewardIDs.Count > 0)
        {
            GodBLL.ins.Push_JiangLiFaFang_View(packet.RewardIDs);
        }
    }
}
