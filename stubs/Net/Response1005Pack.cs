// Stand-in for the server's answer to action 1005 (ranking reward check): the IDs of the rewards due, none when empty.
using System.Collections.Generic;

namespace GameRanking.Pack
{
    public class Response1005Pack
    {
        public List<int> RewardIDs;
    }
}
