using System;
using Ixberex;
using UnityEngine;

namespace SydaTia.Game
{
	public static class GameExtensions
	{
		public static string GetMaskImg(string name)
		{
			return $"{name}_h";
		}
		
		/// <summary>
		/// 求出由v1旋转到v2的有符号夹角，范围(-180,180]
		/// </summary>
		/// <returns></returns>
		public static float AngleSigned(Vector3 v1, Vector3 v2, Vector3 n)
		    {
			    // Sign comes from the normal n. For example, v1 right, v2 forward and n up gives
			    // -90.
			    return Mathf.Atan2(Vector3.Dot(n, Vector3.Cross(v1, v2)), Vector3.Dot(v1, v2)) * Mathf.Rad2Deg;
		    }
		
		/// <summary>
		/// 将小数转化为分数
		/// </summary>
		/// <param name="inNum"></param>
		/// <returns></returns>
		public static string[] DecimalToFraction(float inNum)
		{
			string[] decTemp;

			// Splits the invariant-formatted string at '.'; with no dot the result is n/1. For
			// example, 0.75 becomes 75/100, then 3/4 after dividing by 25.
			decTemp = inNum.ToString(System.Globalization.CultureInfo.InvariantCulture).Split('.');

			if (decTemp.Length < 2)
			{
				return new string[] { decTemp[0], "1" };
			}

			int multNum = decTemp[1].Length;
			multNum = System.Convert.ToInt32(System.Math.Pow(10, multNum));

			int numerator = System.Convert.ToInt32(inNum * multNum);
			int temp1 = System.Math.Abs(numerator);
			int temp2 = multNum;

			// Greatest common divisor by repeated subtraction, starting from |numerator| and the
			// power of ten.
			while (temp1 != temp2)
			{
				if (temp1 > temp2)
				{
					temp1 -= temp2;
				}
				else
				{
					temp2 -= temp1;
				}
			}

			//最大公约数就是temp1或者temp2
			numerator /= temp1;
			multNum /= temp1;

			return new string[] { numerator.ToString(), multNum.ToString() };
		}
	}
}
