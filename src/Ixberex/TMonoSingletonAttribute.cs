/*
 * Holds the slash-separated hierarchy path that TMonoSingleton reads when it has to create an
 * instance's GameObject.
 */
using System;

namespace Ixberex
{
	/// <summary>
	/// 指定TMonoSingleton所在GameObject的路径, 如"[App]/ApplicationMgr" (不存在的节点会被创建).
	/// </summary>
	[AttributeUsage(AttributeTargets.Class)]
	public class TMonoSingletonAttribute : Attribute
	{
		private string m_Path;

		public TMonoSingletonAttribute(string path)
		{
			m_Path = path;
		}

		public string path
		{
			get { return m_Path; }
		}
	}
}
