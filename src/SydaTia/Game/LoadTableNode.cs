/*
 * Startup step that adds TableModule, then copies its table-load flag into isFinish on each
 * OnExecute, holding the sequence until the tables finish loading.
 */
using Ixberex;

namespace SydaTia.Game
{
    public class LoadTableNode : ExecuteNode
    {
        private TableModule m_TableModule;

        public override void OnBegin()
        {
            Ixberex.Log.i("ExecuteNode:" + GetType().Name);

            m_TableModule = GameMgr.S.AddCom<TableModule>();
         
        }
        public override void OnExecute()
        {
            isFinish = m_TableModule.isTableLoadFinish;
        }
    }
}
