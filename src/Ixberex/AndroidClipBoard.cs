/*
 * Implements IClipBoard on the engine's system copy buffer, so setting and getting both use that
 * same buffer.
 */
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// Android剪切板: 用引擎的系统复制缓冲区.
	/// </summary>
	public class AndroidClipBoard : IClipBoard
	{
		public void SetText(string str)
		{
			GUIUtility.systemCopyBuffer = str;
		}

		public string GetText()
		{
			return GUIUtility.systemCopyBuffer;
		}
	}
}
