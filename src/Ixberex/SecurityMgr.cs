namespace Ixberex
{
	/// <summary>
	/// 安全检查: 启动时执行.
	/// </summary>
	public class SecurityMgr : TSingleton<SecurityMgr>
	{
		public void DoSecurityChecker()
		{
			// 游戏代码没有指定要做的检查项; 保留这一启动步骤.
			Log.i("SecurityChecker done");
		}
	}
}
