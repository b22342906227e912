/*
 * Startup step that adds LevelConfModule, then copies its load flag into isFinish on each
 * OnExecute, holding the sequence until the level configs finish loading.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class LoadLevelNode : ExecuteNode
    {
        private LevelConfModule m_Module;

        public override void OnBegin()
        {
            Ixberex.Log.i("ExecuteNode:" + GetType().Name);

            m_Module = GameMgr.S.AddCom<LevelConfModule>();

        }

        public override void OnExecute()
        {
            isFinish = m_Module.isLoadFinish;
        }
    }
}
