/*
 * Wraps a single int; default(EInt) reads as 0, and ToString gives the int's own text.
 */
namespace Ixberex
{
	/// <summary>
	/// 整数值(配表与存档里使用), 与int互相隐式转换, 用起来同int.
	/// </summary>
	public struct EInt
	{
		private int m_Value;

		public EInt(int value)
		{
			m_Value = value;
		}

		public static implicit operator EInt(int value)
		{
			return new EInt(value);
		}

		public static implicit operator int(EInt value)
		{
			return value.m_Value;
		}

		public override string ToString()
		{
			return m_Value.ToString();
		}
	}
}
