/*
 * Saves objects as JSON under the persistent data folder and reads them back with LitJson. The
 * static constructor registers the EInt and EFloat converters before either method first runs, so
 * both types appear in files as plain numbers.
 */
using System;
using System.IO;
using LitJson;

namespace Ixberex
{
	/// <summary>
	/// JSON读写(LitJson). 路径相对于FilePath.persistentDataPath (绝对路径原样使用).
	/// EInt/EFloat以普通数值写入.
	/// </summary>
	public static class SerializeHelper
	{
		static SerializeHelper()
		{
			JsonMapper.RegisterExporter<EInt>((value, writer) => writer.Write((int)value));
			JsonMapper.RegisterImporter<int, EInt>(value => value);
			// EFloat is written out as a double. It is read back from a double or, for a whole
			// number such as 3 that LitJson parses as an int, from an int.
			JsonMapper.RegisterExporter<EFloat>((value, writer) => writer.Write((double)(float)value));
			JsonMapper.RegisterImporter<double, EFloat>(value => (float)value);
			JsonMapper.RegisterImporter<int, EFloat>(value => value);
		}

		public static void SerializeJsonRelativePath(object obj, string path)
		{
			string fullPath = Path.Combine(FilePath.persistentDataPath, path);
			Directory.CreateDirectory(Path.GetDirectoryName(fullPath));
			File.WriteAllText(fullPath, JsonMapper.ToJson(obj));
		}

		/// <summary>
		/// 文件不存在或内容无法解析时返回null.
		/// </summary>
		public static T DeserializeJsonRelativePath<T>(string path) where T : class
		{
			string fullPath = Path.Combine(FilePath.persistentDataPath, path);
			if (!File.Exists(fullPath))
			{
				return null;
			}

			try
			{
				return JsonMapper.ToObject<T>(File.ReadAllText(fullPath));
			}
			catch (Exception e)
			{
				Log.e("Read {0} failed: {1}", fullPath, e.Message);
				return null;
			}
		}
	}
}
