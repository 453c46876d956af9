// Stand-in part of the network client (net.openmob.unity): the object whose coroutines hand the server stand-in's
// answers back on a later frame.
using UnityEngine;

namespace net.openmob.unity
{
    public class NetDispatcher : MonoBehaviour
    {
    }
}
