/*
 * Base for one command in a guide step. FinishStep ends the step through OnFinish(false), which
 * marks a normal finish rather than a forced clean-up.
 */
namespace Ixberex
{
	/// <summary>
	/// 引导步骤里的一条命令: SetParam设参数, OnStart开始执行, 执行完调用FinishStep结束(随之OnFinish).
	/// </summary>
	public abstract class AbstractGuideCommand
	{
		public virtual void SetParam(object[] param)
		{
		}

		protected virtual void OnStart()
		{
		}

		protected virtual void OnFinish(bool forceClean)
		{
		}

		protected void FinishStep()
		{
			OnFinish(false);
		}
	}
}
