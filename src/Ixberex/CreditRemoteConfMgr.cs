/*
 * Sets up the remote configuration handlers and builds the GET requests they use to read key-value
 * settings through Proyecto26's RequestHelper. Init fixes a gzip Content-Encoding header. It then
 * registers each handler under either the shared "all" channel or the current SDK channel, and
 * keeps typed references in public fields for other managers, such as coinDampingHandler, which
 * CreditDrawMgr reads. GetRequestHelper_Get turns a key and a channel into a request URL.
 */
using Proyecto26;
using System;
using System.Collections.Generic;
using UnityEngine;

namespace Ixberex    {
    public class CreditRemoteConfMgr : TSingleton<CreditRemoteConfMgr> {

        Dictionary<string, string> m_Headers = new Dictionary<string, string>();

        List<CreditRCHandler> m_LstHandlers = new List<CreditRCHandler>();

        public CreditRCCommonParamHandler commonHandler;
        public CreditRCWithdrawHandler withdrawHandler;
        public CreditRCCtrUpHandler coinCtrHandler;
        public CreditRCCtrUpHandler fullCtrHandler;
        public CreditRCAdCDHandler fullAdHandler;
        public CreditRCInvitationHandler invitationHandler;
        public CreditRCCoinDampHandler coinDampingHandler;
        public CreditRCActivityHandler actHandler;
        public CreditRCRankingParamHandler rankingParamHandler;

        public void Init()
        {
            // The header is set whether or not it exists, so a repeated Init does not throw on a
            // duplicate key as Dictionary.Add would.
            if (!m_Headers.ContainsKey("Content-Encoding"))
            {
                m_Headers.Add("Content-Encoding", "gzip");
            } else
            {
                m_Headers["Content-Encoding"] = "gzip";
            }

            string currChannel = CustomExtensions.GetSDKChannel();

            fullAdHandler = RegisterHandler("all", new CreditRCAdCDHandler("fullad_cd"));
            invitationHandler = RegisterHandler("all", new CreditRCInvitationHandler());
            coinDampingHandler = RegisterHandler("all", new CreditRCCoinDampHandler());
            commonHandler = RegisterHandler("all", new CreditRCCommonParamHandler());
            rankingParamHandler = RegisterHandler(currChannel, new CreditRCRankingParamHandler());

            withdrawHandler = RegisterHandler(currChannel, new CreditRCWithdrawHandler());
            coinCtrHandler = RegisterHandler(currChannel, new CreditRCCtrUpHandler("ctrup_frequency"));
            fullCtrHandler = RegisterHandler(currChannel, new CreditRCCtrUpHandler("ctrup_frequency_full"));
            actHandler = RegisterHandler(currChannel, new CreditRCActivityHandler());
        }

        /// <summary>
        /// Returns the same object typed as T so the caller can keep it in a field of its concrete
        /// type; each handler is listed before its Init runs with the channel id.
        /// </summary>
        T RegisterHandler<T>(string cId, T handler) where T : CreditRCHandler
        {
            m_LstHandlers.Add(handler);
            handler.Init(cId);

            return handler;
        }

        public RequestHelper GetRequestHelper_Get(string key, string channelId)
        {
            // For example, key "fullad_cd" with channel "all" gives remoteConfUrl + "/v1/kv/<app
            // name>/all/fullad_cd".
            string apiPath = string.Format("/v1/kv/{0}/{1}/{2}", CreditHttpConfig.remoteConfAppName, channelId, key);
            // Each call returns a new RequestHelper with a 15-second timeout and up to 3 retries
            // spaced 5 seconds apart.
            return new RequestHelper
            {
                Uri = CreditHttpConfig.remoteConfUrl + apiPath,
                Method = "GET",
                Timeout = 15,
                Retries = 3,
                RetrySecondsDelay = 5,
                ContentType = "application/json",
                Headers = m_Headers
            };

        }
    }
}
