/*
 * Base class for the remote config handlers, holding the shared reply envelope types and the Init
 * hook that each subclass overrides to start its fetch.
 */
using UnityEngine;
using LitJson;
using Proyecto26;

namespace Ixberex
{
    /// <summary>
    /// 加载远程配置，分为多个参数，多个取用接口
    /// </summary>
    public class CreditRCHandler
    {
        public class RemoteConfData
        {
            public string app { get; set; }
            public string k { get; set; }
            public string ns { get; set; }
            /// <summary>
            /// Carries the payload as a string, which each subclass parses again as JSON or as a
            /// "|"-separated list.
            /// </summary>
            public string v { get; set; }
        }

        public class RemoteConfResponse
        {
            public RemoteConfData data { get; set; }
            public string msg { get; set; }
            public bool success { get; set; }
        }

        /// <summary>
        /// Does nothing here. Subclasses call it before starting their own request.
        /// </summary>
        public virtual void Init(string channelId)
        {
        }
    }
}
