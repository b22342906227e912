namespace Ixberex
{
	/// <summary>
	/// 启动流程的一个节点: 先OnBegin, 之后每帧OnExecute, 直到isFinish.
	/// </summary>
	public class ExecuteNode
	{
		public bool isFinish { get; protected set; }

		public virtual void OnBegin()
		{
		}

		public virtual void OnExecute()
		{
		}
	}
}
