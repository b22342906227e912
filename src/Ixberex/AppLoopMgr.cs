/*
 * Calls the onUpdate delegate once for each Update of this singleton.
 */
using System;

namespace Ixberex
{
	/// <summary>
	/// 每帧回调: 非MonoBehaviour对象通过onUpdate接收Update.
	/// </summary>
	public class AppLoopMgr : TMonoSingleton<AppLoopMgr>
	{
		/// <summary>
		/// Because this is a public field, assigning with = replaces every subscriber; use += to
		/// add one.
		/// </summary>
		public Action onUpdate;

		private void Update()
		{
			if (onUpdate != null)
			{
				onUpdate();
			}
		}
	}
}
