// Stand-in for the GameRanking sample's answer to action 1000: the new user id.
namespace GameRanking.Pack
{
    public class ResponsePack
    {
        public int UserID;
    }
}
