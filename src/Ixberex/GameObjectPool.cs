using System.Collections.Generic;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 对象池
	/// Copies of one prefab: Allocate hands out a kept copy or makes a new one, Recycle takes it back.
	/// Without a strategy the copies are kept under the pool's root.
	/// </summary>
	public class GameObjectPool
	{
		private GameObject          m_Prefab;
		private Transform           m_Root;
		private int                 m_MaxCount;
		private UIPoolStrategy      m_Strategy;
		private Stack<GameObject>   m_CacheStack = new Stack<GameObject>();
		private List<GameObject>    m_UsingList = new List<GameObject>();

		/// <summary>
		/// maxCount: most copies kept for reuse (-1: no limit); initCount: copies made at once.
		/// </summary>
		public GameObjectPool(GameObject prefab, Transform root, int maxCount, int initCount, UIPoolStrategy strategy)
		{
			m_Prefab = prefab;
			m_Root = root;
			m_MaxCount = maxCount;
			m_Strategy = strategy;
			for (int i = 0; i < initCount; i++)
			{
				GameObject obj = Create();
				Store(obj);
			}
		}

		/// <summary>
		/// The copy comes back as it was kept (inactive); the caller places and shows it.
		/// </summary>
		public GameObject Allocate()
		{
			GameObject obj = null;
			// Copies destroyed while kept (e.g. with their parent) are skipped.
			while (obj == null && m_CacheStack.Count > 0)
			{
				obj = m_CacheStack.Pop();
			}
			if (obj == null)
			{
				obj = Create();
			}
			m_UsingList.Add(obj);
			return obj;
		}

		/// <summary>
		/// Returns false when the object did not come from this pool.
		/// </summary>
		public bool Recycle(GameObject obj)
		{
			if (!m_UsingList.Remove(obj))
			{
				return false;
			}
			if (m_MaxCount >= 0 && m_CacheStack.Count >= m_MaxCount)
			{
				Object.Destroy(obj);
				return true;
			}
			Store(obj);
			return true;
		}

		/// <summary>
		/// Destroys the kept copies (destroyCache) and those handed out (destroyUsing), and forgets both.
		/// </summary>
		public void RemoveAllObject(bool destroyCache, bool destroyUsing)
		{
			if (destroyCache)
			{
				foreach (GameObject obj in m_CacheStack)
				{
					Object.Destroy(obj);
				}
			}
			if (destroyUsing)
			{
				foreach (GameObject obj in m_UsingList)
				{
					Object.Destroy(obj);
				}
			}
			m_CacheStack.Clear();
			m_UsingList.Clear();
		}

		private GameObject Create()
		{
			if (m_Strategy != null)
			{
				return m_Strategy.Create(m_Prefab);
			}
			return Object.Instantiate(m_Prefab, m_Root, false);
		}

		private void Store(GameObject obj)
		{
			if (m_Strategy != null)
			{
				m_Strategy.OnRecycle(obj, m_Prefab);
			}
			else
			{
				obj.SetActive(false);
				obj.transform.SetParent(m_Root, false);
			}
			m_CacheStack.Push(obj);
		}
	}
}
