using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 文件路径.
	/// </summary>
	public static class FilePath
	{
		/// <summary>
		/// 可读写的存档目录.
		/// </summary>
		public static string persistentDataPath
		{
			get { return Application.persistentDataPath; }
		}
	}
}
