namespace Ixberex
{
	/// <summary>
	/// 所有Mono单例共有的状态.
	/// </summary>
	public static class MonoSingleton
	{
		/// <summary>
		/// 应用正在退出: 此后不应再创建或访问Mono单例.
		/// </summary>
		public static bool isApplicationQuit { get; internal set; }
	}
}
