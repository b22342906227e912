/*
 * Gives each MonoBehaviour subclass one lazily made instance that survives scene loads. S reuses
 * the cached component if there is one. Otherwise it adopts one already in the scene, or builds a
 * GameObject at the TMonoSingletonAttribute path or at a root named after the type. It then calls
 * OnSingletonInit on whichever instance it picked.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// MonoBehaviour单例: 取S时若没有实例(或实例已销毁), 先在场景中查找, 找不到则在TMonoSingleton
	/// 特性指定的路径(默认以类名命名的根节点)上创建, 跨场景保留, 并调用OnSingletonInit.
	/// </summary>
	public abstract class TMonoSingleton<T> : MonoBehaviour where T : TMonoSingleton<T>
	{
		private static T s_Instance;

		public static T S
		{
			get
			{
				// Unity的==: 已销毁的实例也等于null.
				if (s_Instance == null)
				{
					T instance = FindObjectOfType<T>();
					if (instance == null)
					{
						instance = CreateInstance();
					}
					s_Instance = instance;
					instance.OnSingletonInit();
				}
				return s_Instance;
			}
		}

		public virtual void OnSingletonInit()
		{
		}

		private static T CreateInstance()
		{
			var attr = (TMonoSingletonAttribute)System.Attribute.GetCustomAttribute(typeof(T), typeof(TMonoSingletonAttribute), true);
			GameObject go = attr != null ? FindOrCreatePath(attr.path) : new GameObject(typeof(T).Name);

			// The whole hierarchy root is kept, because DontDestroyOnLoad works only on root
			// objects. A component already on the path node is reused.
			DontDestroyOnLoad(go.transform.root.gameObject);

			T instance = go.GetComponent<T>();
			if (instance == null)
			{
				instance = go.AddComponent<T>();
			}
			return instance;
		}

		private static GameObject FindOrCreatePath(string path)
		{
			Transform node = null;
			foreach (string name in path.Split('/'))
			{
				Transform child = null;
				if (node == null)
				{
					// GameObject.Find sees active objects only, and a match counts only if it has
					// no parent. Without such a match, a new root of that name is made.
					GameObject root = GameObject.Find(name);
					if (root != null && root.transform.parent == null)
					{
						child = root.transform;
					}
				}
				else
				{
					child = node.Find(name);
				}

				if (child == null)
				{
					child = new GameObject(name).transform;
					if (node != null)
					{
						child.SetParent(node);
					}
				}
				node = child;
			}
			return node.gameObject;
		}

		private void OnApplicationQuit()
		{
			MonoSingleton.isApplicationQuit = true;
		}
	}
}
