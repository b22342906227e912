using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 对象池管理器
	/// Pools by name; objects from any pool go back with Recycle.
	/// </summary>
	public class GameObjectPoolMgr : TMonoSingleton<GameObjectPoolMgr>
	{
		private Dictionary<string, GameObjectPool> m_PoolMap = new Dictionary<string, GameObjectPool>();

		/// <summary>
		/// Creating a pool under a name in use replaces that pool.
		/// </summary>
		public GameObjectPool CreatePool(string poolName, GameObject prefab, int maxCount, int initCount, UIPoolStrategy strategy)
		{
			GameObjectPool pool = new GameObjectPool(prefab, transform, maxCount, initCount, strategy);
			m_PoolMap[poolName] = pool;
			return pool;
		}

		/// <summary>
		/// null when no pool has that name.
		/// </summary>
		public GameObject Allocate(string poolName)
		{
			GameObjectPool pool;
			if (!m_PoolMap.TryGetValue(poolName, out pool))
			{
				return null;
			}
			return pool.Allocate();
		}

		/// <summary>
		/// An object that no pool handed out is destroyed.
		/// </summary>
		public void Recycle(GameObject obj)
		{
			foreach (GameObjectPool pool in m_PoolMap.Values)
			{
				if (pool.Recycle(obj))
				{
					return;
				}
			}
			Destroy(obj);
		}
	}
}
