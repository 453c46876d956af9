// Stand-in for the ScutSDK packet-head formatter (net.openmob.unity.CustomHeadFormater): the head of each request
// carries the player's user id (ConstValue.attrUserID, -1 before the server has handed one out).
namespace net.openmob.unity
{
    public class CustomHeadFormater
    {
        public int UserID()
        {
            return ConstValue.attrUserID;
        }
    }
}
