/*
 * Base for the app entry singleton. When the singleton initializes, it runs three hooks in a fixed
 * order: third-party setup, then the environment, then the game start. Each step can therefore
 * rely on the ones before it. Unity's pause and focus callbacks are re-sent as global events
 * carrying their bool.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 应用入口: 创建时依次初始化三方库、运行环境, 然后开始游戏; 引擎的暂停和焦点变化以事件发出.
	/// </summary>
	public abstract class AbstractApplicationMgr<T> : TMonoSingleton<T> where T : TMonoSingleton<T>
	{
		public override void OnSingletonInit()
		{
			InitThirdLibConfig();
			InitAppEnvironment();
			StartGame();
		}

		protected virtual void InitThirdLibConfig()
		{
		}

		protected virtual void InitAppEnvironment()
		{
		}

		protected virtual void StartGame()
		{
		}

		private void OnApplicationPause(bool pauseStatus)
		{
			TSingleton<EventSystem>.S.Send(EngineEventID.OnApplicationPauseChange, pauseStatus);
		}

		private void OnApplicationFocus(bool focusStatus)
		{
			TSingleton<EventSystem>.S.Send(EngineEventID.OnApplicationFocusChange, focusStatus);
		}
	}
}
