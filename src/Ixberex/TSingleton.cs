/*
 * Creates one instance per type on the first read of S. The lock and second null check make
 * concurrent first reads build only one instance, and Activator may use a non-public constructor.
 */
using System;

namespace Ixberex
{
	/// <summary>
	/// 普通单例: 第一次取S时创建唯一的实例并调用OnSingletonInit.
	/// </summary>
	public abstract class TSingleton<T> where T : TSingleton<T>
	{
		private static T s_Instance;
		private static readonly object s_Lock = new object();

		public static T S
		{
			get
			{
				if (s_Instance == null)
				{
					lock (s_Lock)
					{
						if (s_Instance == null)
						{
							// 先记下实例再初始化, 初始化里再取S时拿到的是同一个.
							T instance = (T)Activator.CreateInstance(typeof(T), true);
							s_Instance = instance;
							instance.OnSingletonInit();
						}
					}
				}
				return s_Instance;
			}
		}

		public virtual void OnSingletonInit()
		{
		}
	}
}
