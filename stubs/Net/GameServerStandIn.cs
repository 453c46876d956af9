// Stand-in for the game's server, in process: answers the actions the client sends from its own state.
// 1000 hands out a new user id; 1004 answers (and clears) the offer-wall gems a user earned; 1005 answers (and clears)
// the ranking rewards due to a user. Any other action is refused (null). Tests credit gems and grant rewards here.
using System.Collections.Generic;
using GameRanking.Pack;

namespace net.openmob.unity
{
    public static class GameServerStandIn
    {
        private static int nextUserID = 10001;
        private static Dictionary<int, int> gems = new Dictionary<int, int>();
        private static Dictionary<int, List<int>> rankRewards = new Dictionary<int, List<int>>();

        /// <summary>积分墙: 用户 userId 获得 n 颗钻石 (尚未领取)</summary>
        public static void CreditGems(int userId, int n)
        {
            int had;
            gems.TryGetValue(userId, out had);
            gems[userId] = had + n;
        }

        /// <summary>排行榜: 用户 userId 有这些奖励待发放</summary>
        public static void GrantRankReward(int userId, params int[] rewardIds)
        {
            if (!rankRewards.ContainsKey(userId))
            {
                rankRewards[userId] = new List<int>();
            }
            rankRewards[userId].AddRange(rewardIds);
        }

        /// <summary>处理一个请求; 不认识的动作返回 null (拒绝)</summary>
        public static object Answer(int actionId, int userId, List<object> param)
        {
            switch (actionId)
            {
                case 1000:
                    return new ResponsePack { UserID = nextUserID++ };
                case 1004:
                    int n;
                    gems.TryGetValue(userId, out n);
                    gems.Remove(userId);
                    return new Response1004Pack { errorCode = 0, extInfo = n.ToString() };
                case 1005:
                    List<int> ids;
                    if (!rankRewards.TryGetValue(userId, out ids))
                    {
                        ids = new List<int>();
                    }
                    rankRewards.Remove(userId);
                    return new Response1005Pack { RewardIDs = ids };
                default:
                    return null;
            }
        }
    }
}
