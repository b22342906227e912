// Stand-in for the BigInteger class the scripts use from the global namespace (a whole number of any size,
// made from a string or a number): the arithmetic is done by System.Numerics.BigInteger.
public class BigInteger
{
	private readonly System.Numerics.BigInteger m_Value;

	public BigInteger(long value)
	{
		m_Value = value;
	}

	public BigInteger(string value)
	{
		m_Value = System.Numerics.BigInteger.Parse(value);
	}

	private BigInteger(System.Numerics.BigInteger value)
	{
		m_Value = value;
	}

	public static implicit operator BigInteger(long value)
	{
		return new BigInteger(value);
	}

	public static BigInteger operator +(BigInteger a, BigInteger b)
	{
		return new BigInteger(a.m_Value + b.m_Value);
	}

	public static BigInteger operator *(BigInteger a, BigInteger b)
	{
		return new BigInteger(a.m_Value * b.m_Value);
	}

	public static BigInteger operator /(BigInteger a, BigInteger b)
	{
		return new BigInteger(a.m_Value / b.m_Value);
	}

	public static BigInteger operator %(BigInteger a, BigInteger b)
	{
		return new BigInteger(a.m_Value % b.m_Value);
	}

	public static bool operator <(BigInteger a, BigInteger b)
	{
		return a.m_Value < b.m_Value;
	}

	public static bool operator >(BigInteger a, BigInteger b)
	{
		return a.m_Value > b.m_Value;
	}

	public override string ToString()
	{
		return m_Value.ToString();
	}
}
