// Stand-in for the GameRanking sample's answer to action 1004: errorCode 0 and the offer-wall gems as text.
namespace GameRanking.Pack
{
    public class Response1004Pack
    {
        public int errorCode;
        public string extInfo;
    }
}
