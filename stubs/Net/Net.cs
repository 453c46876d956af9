// Stand-in for the ScutSDK Unity network client (net.openmob.unity.Net): nothing goes on the wire; each request is
// answered by GameServerStandIn (in-process) and the answer comes back on a later frame, as a real reply would.
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

namespace net.openmob.unity
{
    public class Net
    {
        public enum eNetError
        {
            eConnectFailed,  // 没有网络
            eServerRefused,  // 服务器不处理该请求
        }

        public delegate void NetError(eNetError nType, int actionId, string strMsg);
        public delegate void NetSuccess(object responsePackage);

        private static Net instance;
        public static Net Instance
        {
            get
            {
                if (instance == null)
                {
                    instance = new Net();
                }
                return instance;
            }
        }

        /// <summary>包头格式 (用户ID 由它带给服务器)</summary>
        public CustomHeadFormater HeadFormater { get; set; }
        public NetError NetErrorCallback;

        /// <summary>在引擎循环里送回应答的隐藏对象</summary>
        private NetDispatcher dispatcher;

        /// <summary>发送请求: 请求在之后的帧到达服务器, 应答回调 callback; 那时没有网络或服务器拒绝, 则通知 NetErrorCallback</summary>
        public void Send(int actionId, NetSuccess callback, List<object> param)
        {
            if (dispatcher == null)
            {
                dispatcher = new GameObject("Net").AddComponent<NetDispatcher>();
            }
            dispatcher.StartCoroutine(Deliver(actionId, callback, param));
        }

        private IEnumerator Deliver(int actionId, NetSuccess callback, List<object> param)
        {
            yield return null;
            object response = null;
            if (Application.internetReachability != NetworkReachability.NotReachable)
            {
                response = GameServerStandIn.Answer(actionId, HeadFormater.UserID(), param);
            }
            if (response != null)
            {
                callback(response);
            }
            else if (NetErrorCallback != null)
            {
                if (Application.internetReachability == NetworkReachability.NotReachable)
                {
                    NetErrorCallback(eNetError.eConnectFailed, actionId, "network not reachable");
                }
                else
                {
                    NetErrorCallback(eNetError.eServerRefused, actionId, "unknown action " + actionId);
                }
            }
        }
    }
}
