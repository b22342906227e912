/*
 * Wraps a single float; default(EFloat) reads as 0, and ToString formats the float with the
 * current culture.
 */
namespace Ixberex
{
	/// <summary>
	/// 浮点值(配表里使用), 与float互相隐式转换, 用起来同float.
	/// </summary>
	public struct EFloat
	{
		private float m_Value;

		public EFloat(float value)
		{
			m_Value = value;
		}

		public static implicit operator EFloat(float value)
		{
			return new EFloat(value);
		}

		public static implicit operator float(EFloat value)
		{
			return value.m_Value;
		}

		public override string ToString()
		{
			return m_Value.ToString();
		}
	}
}
