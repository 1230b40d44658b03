// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// SalNumber (number functions), SalLong, Format. ToStrX writes a comma as decimal separator and no
// thousands separator (the formula code in CNT.cs swaps the comma for a point afterwards).
using System;
using System.Globalization;

namespace Gupta.TD.Runtime.SalSystem
{
	public static class SalNumber
	{
		private static readonly Random random = new Random();

		public static string ToStrX(SalDecimal n, long decimals)
		{
			if (n.IsNull)
				return "";
			int dec = (int)Math.Max(0, Math.Min(28, decimals));
			decimal v = Math.Round((decimal)n, dec, MidpointRounding.AwayFromZero);
			NumberFormatInfo nfi = (NumberFormatInfo)CultureInfo.InvariantCulture.NumberFormat.Clone();
			nfi.NumberDecimalSeparator = ",";
			nfi.NumberGroupSeparator = "";
			return v.ToString("F" + dec, nfi);
		}

		public static bool ToStr(SalDecimal n, long decimals, ref string s)
		{
			s = ToStrX(n, decimals);
			return true;
		}

		public static string ToChar(SalLong code)
		{
			return ((char)code.Value).ToString();
		}

		public static SalDecimal AbsValue(SalDecimal n)
		{
			return n.IsNull ? n : new SalDecimal(Math.Abs((decimal)n));
		}

		public static SalDecimal Modulo(SalDecimal n, SalDecimal divisor)
		{
			decimal d = (decimal)divisor;
			return d == 0m ? new SalDecimal(0m) : new SalDecimal((decimal)n % d);
		}

		public static SalDecimal Power(SalDecimal n, SalDecimal exponent)
		{
			decimal b = (decimal)n, e = (decimal)exponent;
			if (e == decimal.Truncate(e) && Math.Abs(e) <= 28)
			{
				decimal r = 1m;
				for (int i = 0; i < Math.Abs((int)e); i++)
					r *= b;
				return e < 0 ? (r == 0m ? 0m : 1m / r) : r;
			}
			return new SalDecimal((decimal)Math.Pow((double)b, (double)e));
		}

		// Nearest whole number, halves away from zero.
		public static SalDecimal Round(SalDecimal n)
		{
			return n.IsNull ? n : new SalDecimal(Math.Round((decimal)n, 0, MidpointRounding.AwayFromZero));
		}

		// Cuts the number to scale decimals.
		public static SalDecimal Truncate(SalDecimal n, long precision, long scale)
		{
			if (n.IsNull)
				return n;
			decimal f = 1m;
			for (long i = 0; i < scale && i < 28; i++)
				f *= 10m;
			return new SalDecimal(decimal.Truncate((decimal)n * f) / f);
		}

		public static int Random()
		{
			lock (random)
				return random.Next(0, 32768);
		}
	}

	[Serializable]
	public struct SalLong
	{
		internal readonly long Value;

		public SalLong(SalDecimal n)
		{
			Value = (long)n;
		}
	}

	public static class Format
	{
		public static bool IsValidNumber(string s)
		{
			decimal d;
			return SalString.TryParse(s, out d);
		}
	}
}
