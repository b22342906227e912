using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 界面对象池策略
	/// Pooled UI objects are made and kept under their template's parent, so they stay inside the
	/// panel's canvas.
	/// </summary>
	public class UIPoolStrategy : TSingleton<UIPoolStrategy>
	{
		public GameObject Create(GameObject prefab)
		{
			return Object.Instantiate(prefab, prefab.transform.parent, false);
		}

		public void OnRecycle(GameObject obj, GameObject prefab)
		{
			obj.SetActive(false);
			obj.transform.SetParent(prefab.transform.parent, false);
		}
	}
}
