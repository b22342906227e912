using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 资源加载器
	/// Collects assets to load (Add2Load) and loads them through ResMgr (LoadSync).
	/// </summary>
	public class ResLoader
	{
		private List<string> m_WaitList = new List<string>();

		/// <summary>
		/// name: the owner the loader loads for.
		/// </summary>
		public static ResLoader Allocate(string name)
		{
			return new ResLoader();
		}

		public void Add2Load(string path)
		{
			m_WaitList.Add(path);
		}

		/// <summary>
		/// Loads every asset added since the last load.
		/// </summary>
		public void LoadSync()
		{
			foreach (string path in m_WaitList)
			{
				TMonoSingleton<ResMgr>.S.LoadRes(path, null);
			}
			m_WaitList.Clear();
		}

		public T LoadSync<T>(string path) where T : Object
		{
			return TMonoSingleton<ResMgr>.S.LoadRes(path, typeof(T)) as T;
		}
	}
}
