namespace Ixberex
{
	/// <summary>
	/// 多语言: 当前语言的前缀, 语言表按 "表名_前缀" 查找 (没有该文件时用默认表).
	/// 本版本只发简体中文, 默认表即中文.
	/// </summary>
	public class I18Mgr : TSingleton<I18Mgr>
	{
		private string m_LanguagePrefix = "cn";

		public string languagePrefix
		{
			get { return m_LanguagePrefix; }
		}
	}
}
