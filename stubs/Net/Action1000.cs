// Stand-in for the ScutSDK action 1000 (get a user id): its request carries no parameters.
using System.Collections.Generic;

namespace net.openmob.unity
{
    public class Action1000
    {
        public static List<object> getParamLst()
        {
            return new List<object>();
        }
    }
}
