using System;

namespace Ixberex
{
	/// <summary>
	/// 引导触发器: Start后条件满足时回调(是否就绪, 自身), Stop停止监听.
	/// </summary>
	public interface ITrigger
	{
		bool isReady { get; }

		void SetParam(object[] param);

		void Start(Action<bool, ITrigger> l);

		void Stop();
	}
}
