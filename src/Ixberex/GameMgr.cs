/*
 * Owns the module instances. On each frame it waits for the start process to finish, then starts
 * gameplay once.
 */
using System.Collections.Generic;
using SydaTia.Game;

namespace Ixberex
{
	/// <summary>
	/// 游戏管理: 持有各模块; 启动流程走完后开始玩法.
	/// </summary>
	public class GameMgr : TMonoSingleton<GameMgr>
	{
		private List<AbstractModule> m_Coms = new List<AbstractModule>();
		private AbstractStartProcess m_StartProcess;

		public void InitGameMgr()
		{
			// The start module is also kept as m_StartProcess so that Update can poll isFinish on
			// it.
			m_StartProcess = AddCom<StartProcessModule>();
		}

		public T AddCom<T>() where T : AbstractModule, new()
		{
			T com = new T();
			m_Coms.Add(com);
			// The module is already in the list when AwakeCom runs.
			com.AwakeCom(this);
			return com;
		}

		private void Update()
		{
			if (m_StartProcess != null && m_StartProcess.isFinish)
			{
				// Cleared before InitGameplay so that later frames do not start gameplay again.
				m_StartProcess = null;
				TMonoSingleton<GameplayMgr>.S.InitGameplay();
			}
		}
	}
}
