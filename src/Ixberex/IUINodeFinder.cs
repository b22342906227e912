using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 引导用: 找到界面上的目标节点.
	/// </summary>
	public interface IUINodeFinder
	{
		Transform FindNode(bool search = true);
	}
}
