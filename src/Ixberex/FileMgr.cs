using System.IO;
using UnityEngine;

namespace Ixberex
{
	/// <summary>
	/// 随包文件的读取, 路径相对于 Application.streamingAssetsPath
	/// </summary>
	public class FileMgr : TSingleton<FileMgr>
	{
		public bool FileExists(string fileName)
		{
			return File.Exists(GetFullPath(fileName));
		}

		/// <summary>
		/// 同步读出整个文件; 文件不存在时抛出 FileNotFoundException. 关卡读取线程也会调用.
		/// </summary>
		public byte[] ReadSync(string fileName)
		{
			return File.ReadAllBytes(GetFullPath(fileName));
		}

		private string GetFullPath(string fileName)
		{
			return Path.Combine(Application.streamingAssetsPath, fileName);
		}
	}
}
