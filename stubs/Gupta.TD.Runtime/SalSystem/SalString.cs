// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// SalString, the string functions the application calls. Positions are 0-based; "not found" is -1.
using System;
using System.Globalization;

namespace Gupta.TD.Runtime.SalSystem
{
	public static class SalString
	{
		public static string VisStrSubstitute(string src, string find, string repl)
		{
			if (string.IsNullOrEmpty(src) || string.IsNullOrEmpty(find))
				return src ?? "";
			return src.Replace(find, repl ?? "");
		}

		public static string LeftX(string s, long len)
		{
			s = s ?? "";
			if (len <= 0)
				return "";
			return len >= s.Length ? s : s.Substring(0, (int)len);
		}

		public static string RightX(string s, long len)
		{
			s = s ?? "";
			if (len <= 0)
				return "";
			return len >= s.Length ? s : s.Substring(s.Length - (int)len);
		}

		public static string MidX(string s, long pos, long len)
		{
			s = s ?? "";
			if (pos < 0)
				pos = 0;
			if (len <= 0 || pos >= s.Length)
				return "";
			return s.Substring((int)pos, (int)Math.Min(len, s.Length - pos));
		}

		public static string TrimX(string s)
		{
			return (s ?? "").Trim();
		}

		public static string RepeatX(string s, long times)
		{
			if (string.IsNullOrEmpty(s) || times <= 0)
				return "";
			var sb = new System.Text.StringBuilder();
			for (long i = 0; i < times; i++)
				sb.Append(s);
			return sb.ToString();
		}

		// Accepts a comma or a point as decimal separator; text that is not a number gives 0.
		public static SalDecimal ToNumber(string s)
		{
			decimal d;
			return TryParse(s, out d) ? new SalDecimal(d) : new SalDecimal(0m);
		}

		internal static bool TryParse(string s, out decimal d)
		{
			s = (s ?? "").Trim();
			if (s.IndexOf(',') >= 0)
			{
				if (s.IndexOf('.') >= 0)
					s = s.Replace(".", "");
				s = s.Replace(',', '.');
			}
			return decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d);
		}

		// Removes the first character and returns its code (0 for an empty string).
		public static int Lop(ref string s)
		{
			if (string.IsNullOrEmpty(s))
				return 0;
			int c = s[0];
			s = s.Substring(1);
			return c;
		}

		public static SalDecimal Scan(string s, string find)
		{
			return (s ?? "").IndexOf(find ?? "", StringComparison.Ordinal);
		}

		// Searches backwards from start (-1 = from the end) for find.
		public static SalDecimal VisStrScanReverse(string s, long start, string find)
		{
			s = s ?? "";
			if (string.IsNullOrEmpty(find) || s.Length == 0)
				return -1;
			int from = start < 0 || start >= s.Length ? s.Length - 1 : (int)start;
			return s.LastIndexOf(find, from, StringComparison.Ordinal);
		}

		// .NET strings have no buffer to size: the text is kept as it is.
		public static bool SetBufferLengthOld(ref string s, long len)
		{
			if (s == null)
				s = "";
			return true;
		}
	}
}
