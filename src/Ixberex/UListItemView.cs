using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 子项绑定基类
	/// </summary>
	public class UListItemView : IUListItemView
	{
		
	}
	
}
