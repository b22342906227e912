/*
 * Starts loading level configs through LevelConfMgr as a coroutine on the actor as soon as the
 * module wakes, and exposes isLoadFinish for polling. The start level is the saved
 * "player_max_pass_level_1234" value, or 0 if it was never saved, and 300 is passed as the last
 * argument.
 */
using Ixberex;
using UnityEngine;
using UnityEngine.Networking;
using UnityEngine.UI;

namespace SydaTia.Game
{
    public class LevelConfModule : AbstractModule
    {
        private bool m_IsLoadFinish;
        public bool isLoadFinish { get { return m_IsLoadFinish; } }

        private string FormatTableName(string rawName, string key)
        {
            return string.Format("{0}_{1}", rawName, key);
        }

        protected override void OnComAwake()
        {
            m_IsLoadFinish = false;

            actor.StartCoroutine(TSingleton<LevelConfMgr>.S.ReadHundreds(OnLoadFinish, PlayerPrefs.GetInt("player_max_pass_level_1234", 0), 300));
        }


        /// <summary>
        /// Sorting runs in the same call that sets the flag, so a poller never sees the flag set
        /// before the configs are sorted.
        /// </summary>
        private void OnLoadFinish()
        {
            m_IsLoadFinish = true;

            TSingleton<LevelConfMgr>.S.SortConfs();
        }
    }

}
