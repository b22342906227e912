/*
 * Exposes the credit module's server address, signing key, remote-config location, WeChat app
 * credentials and several document links as static properties. These are backed by one
 * ScriptableObject asset loaded from Resources. The first read goes through S, which loads and
 * caches the asset, and later reads return the cached object. If the asset is missing, S logs and
 * returns null, and each static property then throws a NullReferenceException when it dereferences
 * S. The next read of S tries the load again.
 */
using UnityEngine;
using Ixberex;

namespace Ixberex
{
    [System.Serializable]
    public class CreditHttpConfig : ScriptableObject
    {
        /// <summary>
        /// Serialized, so the real values come from the asset as edited in the Unity editor; these
        /// initializers only fill newly created assets.
        /// </summary>
        [SerializeField]
        private string m_BaseUrl = "http://203.0.113.10:8080";
        [SerializeField]
        private string m_SignKey = "YOUR_SIGN_KEY";
        [SerializeField]
        private string m_RemoteConfUrl = "http://203.0.113.11";
        [SerializeField]
        private string m_RemoteConfAppName = "wbscc";
        [SerializeField]
        private string m_WXAppid;
        [SerializeField]
        private string m_WXSecret;
        [SerializeField]
        private string m_UserAgreement;
        [SerializeField]
        private string m_Privacy;
        [SerializeField]
        private string m_FAQ;
        [SerializeField]
        private string m_CooperationAgreement;
        [SerializeField]
        private string m_LogoutAgreement;
        [SerializeField]
        private string m_ShareLink;

        /// <summary>
        /// Written with the Resources/ folder prefix, but Resources.Load wants a path relative to a
        /// Resources folder, so the prefix is trimmed before loading.
        /// </summary>
        private const string CREDIT_HTTP_CONFIG_PATH = "Resources/Config/CreditHttpConfig";
        private static CreditHttpConfig s_Instance = null;

        private static string ResourcesPath2Path(string path)
        {
            // Drops the first 10 characters, the length of "Resources/", so
            // "Resources/Config/CreditHttpConfig" becomes "Config/CreditHttpConfig". A string
            // shorter than 10 characters throws ArgumentOutOfRangeException.
            return path.Substring(10);
        }

        private static CreditHttpConfig LoadInstance()
        {
            Object obj = Resources.Load(ResourcesPath2Path(CREDIT_HTTP_CONFIG_PATH));
            if (obj == null)
            {
                Log.e("Not Find Mail Config File.");
                return null;
            }

            // The as cast yields null when the loaded asset is of another type, which leaves S
            // null as well.
            s_Instance = obj as CreditHttpConfig;
            return s_Instance;
        }

        public static CreditHttpConfig S
        {
            get
            {
                // Unity's overloaded == also treats a destroyed asset as null, so an unloaded
                // instance is loaded again here.
                if (s_Instance == null)
                {
                    s_Instance = LoadInstance();
                }
                return s_Instance;
            }
        }

        public static string baseUrl
        {
            get { return S.m_BaseUrl; }
        }

        public static string signKey
        {
            get { return S.m_SignKey; }
        }

        public static string remoteConfUrl
        {
            get { return S.m_RemoteConfUrl; }
        }

        public static string remoteConfAppName
        {
            get { return S.m_RemoteConfAppName; }
        }

        public static string wxAppid
        {
            get { return S.m_WXAppid; }
        }

        public static string wxSecret
        {
            get { return S.m_WXSecret; }
        }

        public static string userAgreement
        {
            get { return S.m_UserAgreement; }
        }

        public static string privacyAgreement
        {
            get { return S.m_Privacy; }
        }

        public static string FAQ
        {
            get { return S.m_FAQ; }
        }

        public static string cooperAgreement
        {
            get { return S.m_CooperationAgreement; }
        }

        public static string logoutAgreement
        {
            get { return S.m_LogoutAgreement; }
        }

        public static string shareLink
        {
            get { return S.m_ShareLink; }
        }
    }
}
