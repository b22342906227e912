namespace Ixberex
{
	/// <summary>
	/// 常驻资源
	/// Holds assets that stay loaded for the whole game (e.g. the default button sound).
	/// </summary>
	public class ResHolder : TSingleton<ResHolder>
	{
		private ResLoader m_Loader = ResLoader.Allocate("ResHolder");

		public ResLoader loader
		{
			get { return m_Loader; }
		}

		public void AddRes(string name)
		{
			m_Loader.Add2Load(name);
		}
	}
}
