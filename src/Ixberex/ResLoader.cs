using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Ixberex
{
	/// <summary>
	/// 资源加载器
	/// Collects assets to load (Add2Load) and loads them through ResMgr (LoadSync); it keeps what it
	/// loaded for its owner.
	/// </summary>
	public class ResLoader
	{
		private string          m_Name;
		private List<string>    m_WaitList = new List<string>();
		private List<Object>    m_ResList = new List<Object>();

		public string name
		{
			get { return m_Name; }
		}

		public static ResLoader Allocate(string name)
		{
			ResLoader loader = new ResLoader();
			loader.m_Name = name;
			return loader;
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
			List<string> paths = m_WaitList;
			m_WaitList = new List<string>();
			foreach (string path in paths)
			{
				Object res = TMonoSingleton<ResMgr>.S.LoadRes(path, null);
				if (res != null)
				{
					m_ResList.Add(res);
				}
			}
		}

		public T LoadSync<T>(string path) where T : Object
		{
			T res = TMonoSingleton<ResMgr>.S.LoadRes(path, typeof(T)) as T;
			if (res != null && !m_ResList.Contains(res))
			{
				m_ResList.Add(res);
			}
			return res;
		}
	}
}
