/*
 * Turns a BigInteger into a short display string: the value as a multiple of the largest unit it
 * exceeds, with one decimal digit and a suffix. BigToShortString tests the units from m_Decillion
 * down to ten thousand and passes the matched unit and suffix to GetString, which does the
 * arithmetic. ShortType picks either letter suffixes or long names. BigToShortFloat reuses the
 * short form and strips its letters to give a plain number.
 */
using Ixberex;
using System;
using System.Text.RegularExpressions;
using UnityEngine;

namespace SydaTia.Game
{
    public class BigIntToShortHelper
    {
        /// <summary>
        /// ShortLine gives letter suffixes. LongLine gives the spelled-out names, except above
        /// m_Decillion, where it gives "GG".
        /// </summary>
        public enum ShortType
        {
            ShortLine,
            LongLine
        }
        public static string BigToShortString(BigInteger num, string separator = "",ShortType showtype = ShortType.ShortLine)
        {

            // The tests use strict >, so a value equal to a unit drops to the next unit down:
            // exactly 1,000,000 fails num > m_Million and formats as "1000.0K".
            if (num > m_Decillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Decillion, "G", separator);
                }
                else
                {
                    return GetString(num, m_Decillion, "GG", separator);
                }
            }
            else if (num > m_Nonillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Nonillion, "N", separator);
                }
                else
                {
                    return GetString(num, m_Nonillion, "Nonillion", separator);
                }
            }
            else if (num > m_Octillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Octillion, "Y", separator);
                }
                else
                {
                    return GetString(num, m_Octillion, "Octillion", separator);
                }
            }
            else if (num > m_Septillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Septillion, "Z", separator);
                }
                else
                {
                    return GetString(num, m_Septillion, "Septillion", separator);
                }
            }
            else if (num > m_Sextillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Sextillion, "E", separator);
                }
                else
                {
                    return GetString(num, m_Sextillion, "Sextillion", separator);
                }
            }
            else if (num > m_Quintillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Quintillion, "P", separator);
                }
                else
                {
                    return GetString(num, m_Quintillion, "Quintillion", separator);
                }
            }
            else if (num > m_Quadrillion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Quadrillion, "Q", separator);
                }
                else
                {
                    return GetString(num, m_Quadrillion, "Quadrillion", separator);
                }
            }
            else if (num > m_Trillion)
            {
                // In short form the T, B, M and K suffixes ignore separator and always join the number
                // directly.
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Trillion, "T", "");
                }
                else
                {
                    return GetString(num, m_Trillion, "Trillion", separator);
                }
            }
            else if (num > m_Billion)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Billion, "B", "");
                }
                else
                {
                    return GetString(num, m_Billion, "Billion", separator);
                }
            }
            else if (num > m_Million)
            {
                if (showtype == ShortType.ShortLine)
                {
                    return GetString(num, m_Million, "M", "");
                }
                else
                {
                    return GetString(num, m_Million, "Million", separator);
                }
            }
            else if (num > m_Thousand * 10)
            {
                if (showtype == ShortType.ShortLine)
                {
                    // The K range starts above 10,000, not 1,000. So 9,999 and 10,000 stay as
                    // plain digits, while 12,345 becomes "12.3K".
                    return GetString(num, m_Thousand, "K", "");
                }
                else
                {
                    return GetString(num, m_Thousand, "Thousand", separator);
                }
            }

            // Reached for 10,000 and below, including zero and negatives, which pass no > test. No
            // suffix or decimal is added.
            return num.ToString();
        }


        /// <summary>
        /// The whole part is num / index, and the single decimal is the remainder divided by a
        /// tenth of the unit, so both steps truncate rather than round. For 1,234,567 and 1,000,000
        /// this gives 1 and 234,567 / 100,000 = 2, so "1.2" followed by the separator and symbol.
        /// The digit is 0 to 9, so int.Parse always fits. Every call here passes a separator, so
        /// the "\n" default is not used.
        /// </summary>
        private static string GetString(BigInteger num, BigInteger index, string symbol, string separator = "\n")
        {

            return $"{num / index}.{int.Parse((((num % index) / (index / 10))).ToString())}{separator}{symbol}";
        }


        /// <summary>
        /// Takes the short form with no separator, removes every capital letter, then parses:
        /// 1,234,567 gives "1.2M", then "1.2", then 1.2f. The unit is lost, so 1.2M and 1.2B both
        /// give 1.2. Up to 10,000 the digits parse unchanged, and a failed parse returns 0.
        /// </summary>
        public static float BigToShortFloat(BigInteger num)
        {
            var text = Regex.Replace(BigToShortString(num), @"[A-Z]", "");
            float ret = 0f;
            float.TryParse(text, out ret);
            return ret;
        }

        /// <summary>
        /// m_Decillion is a thousand times m_Nonillion; each unit below is a thousand times the next one.
        /// </summary>
        private static BigInteger m_Decillion = new BigInteger("1000000000000000000000000000000000");
        private static BigInteger m_Nonillion = new BigInteger("1000000000000000000000000000000");
        private static BigInteger m_Octillion = new BigInteger("1000000000000000000000000000");
        private static BigInteger m_Septillion = new BigInteger("1000000000000000000000000");
        private static BigInteger m_Sextillion = new BigInteger("1000000000000000000000");
        private static BigInteger m_Quintillion = new BigInteger("1000000000000000000");
        private static BigInteger m_Quadrillion = new BigInteger("1000000000000000");
        private static BigInteger m_Trillion = new BigInteger("1000000000000");
        private static BigInteger m_Billion = new BigInteger("1000000000");
        private static BigInteger m_Million = new BigInteger("1000000");
        private static BigInteger m_Thousand = new BigInteger("1000");

    }

}
