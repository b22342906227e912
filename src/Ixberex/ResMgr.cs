using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Ixberex
{
	/// <summary>
	/// 资源管理器
	/// Loads assets by their path under Resources (a leading "Resources/" is dropped) and keeps
	/// each loaded asset for every later request.
	/// </summary>
	public class ResMgr : TMonoSingleton<ResMgr>
	{
		private const string RESOURCES_PREFIX = "Resources/";

		private Dictionary<string, Object> m_ResMap = new Dictionary<string, Object>();

		/// <summary>
		/// Asset bundles are not built here, so every asset comes from Resources and there is no
		/// bundle manifest to read.
		/// </summary>
		public void InitResMgr()
		{
			Log.i("ResMgr inited");
		}

		/// <summary>
		/// null type: the asset whatever its type. Returns null when there is none.
		/// </summary>
		public Object LoadRes(string path, Type type)
		{
			string key = type == null ? path : path + ":" + type.Name;
			Object res;
			if (m_ResMap.TryGetValue(key, out res) && res != null)
			{
				return res;
			}
			if (path.StartsWith(RESOURCES_PREFIX))
			{
				path = path.Substring(RESOURCES_PREFIX.Length);
			}
			res = type == null ? Resources.Load(path) : Resources.Load(path, type);
			if (res == null)
			{
				Log.w("Res not found:" + path);
				return null;
			}
			m_ResMap[key] = res;
			return res;
		}
	}
}
