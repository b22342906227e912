using Ixberex;
using UnityEngine;
using UnityEngine.UI;

namespace Ixberex
{
	/// <summary>
	/// 剪切板
	/// </summary>
	public class UniClipboard
	{
		static IClipBoard _board;

		/// <summary>
		/// 提取board对象，首次使用时创建
		/// </summary>
		static IClipBoard board {
			get {
				if (_board == null) {
					// 编辑器环境或者其他平台则不查找处理类
#if UNITY_ANDROID
					_board = new AndroidClipBoard();
#endif
				}
				return _board;
			}
		}

		/// <summary>
		/// 设置
		/// </summary>
		public static void SetText(string str)
		{
			board?.SetText(str);
		}

		/// <summary>
		/// 提取
		/// </summary>
		public static string GetText()
		{
			return board?.GetText();
		}
	}
}
