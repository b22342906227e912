/*
 * Md532 hashes the UTF-8 bytes of a string with MD5 and writes the 16 hash bytes as 32 uppercase
 * hex digits.
 */
using System;
using System.Security.Cryptography;
using System.Text;

namespace Ixberex
{
	public static class EncryptUtil
	{
		/// <summary>
		/// 32位MD5(UTF-8), 大写十六进制.
		/// </summary>
		public static string Md532(string src)
		{
			using (MD5 md5 = MD5.Create())
			{
				byte[] hash = md5.ComputeHash(Encoding.UTF8.GetBytes(src));
				var builder = new StringBuilder(hash.Length * 2);
				for (int i = 0; i < hash.Length; i++)
				{
					// X2 pads each byte to two digits, so 10 becomes "0A" and the result is always
					// 32 characters long.
					builder.Append(hash[i].ToString("X2"));
				}
				return builder.ToString();
			}
		}

		/// <summary>
		/// 关卡文件是加密发布的; 本工程不带解密实现.
		/// </summary>
		public static string UnAesStr_EPHU(string src, string key, string iv)
		{
			throw new NotSupportedException("The level data is encrypted and no decoder ships with this build.");
		}
	}
}
