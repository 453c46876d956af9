// Stand-in for the ScutSDK action 1004 (offer-wall gems): the caller adds its parameters to the list.
using System.Collections.Generic;

namespace net.openmob.unity
{
    public class Action1004
    {
        public static List<object> getParamLst()
        {
            return new List<object>();
        }
    }
}
