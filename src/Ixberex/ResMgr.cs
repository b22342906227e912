using System;
using UnityEngine;
using Object = UnityEngine.Object;

namespace Ixberex
{
	/// <summary>
	/// 资源管理器
	/// Loads assets by their path under Resources; a leading "Resources/" is dropped.
	/// </summary>
	public class ResMgr : TMonoSingleton<ResMgr>
	{
		private const string RESOURCES_PREFIX = "Resources/";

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
			if (path.StartsWith(RESOURCES_PREFIX))
			{
				path = path.Substring(RESOURCES_PREFIX.Length);
			}
			Object res = Resources.Load(path, type ?? typeof(Object));
			if (res == null)
			{
				Log.w("Res not found:" + path);
			}
			return res;
		}
	}
}
