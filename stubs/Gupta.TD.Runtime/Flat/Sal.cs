// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// Sal (array bounds, a few string/date helpers, formula evaluation), Vis (array search and sort) and
// Http (request headers).
// Formula evaluation: SalContextCurrent turns a frame into a token; SalNetCompileAndEvaluate takes
// "Set <name> = <expression>" (or a bare expression), evaluates the expression in decimal arithmetic
// (+ - * /, parentheses, unary minus, literals with a decimal point, names of frame or parent fields,
// and the functions MAX, MIN, ROUND, ABS, INT, TRUNC, MOD, POWER, also under their SalNumber* names),
// writes the result into the named field and returns the result type (3, a number). On an error it
// sets the error and its position, leaves the field unchanged and returns 0.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Runtime.CompilerServices;
using System.Web;
using Gupta.TD.Runtime.Database;
using Gupta.TD.Runtime.SalSystem;

namespace Gupta.TD.Runtime.Flat
{
	public static class Sal
	{
		internal const int TypeNumber = 3;

		private static readonly Dictionary<string, WeakReference> contexts = new Dictionary<string, WeakReference>();
		private static readonly ConditionalWeakTable<IVariableLookup, string> tokens = new ConditionalWeakTable<IVariableLookup, string>();
		private static long lastToken;

		// ub is -1 for an empty array.
		public static bool ArrayGetUpperBound(SalBaseArray array, long dimension, ref SalDecimal ub)
		{
			if (array == null)
				return false;
			ub = array.UpperBound;
			return true;
		}

		public static bool ArraySetUpperBound(SalBaseArray array, long dimension, long ub)
		{
			if (array == null)
				return false;
			array.SetUpperBound((int)ub);
			return true;
		}

		public static bool ArrayIsEmpty(SalBaseArray array)
		{
			return array == null || array.UpperBound < 0;
		}

		// dd/MM/yyyy, with the time when it is not midnight; "" for a Null date.
		public static bool DateToStr(SalDate date, ref string text)
		{
			if (date.IsNull)
			{
				text = "";
				return false;
			}
			DateTime d = (DateTime)date;
			text = d.ToString(d.TimeOfDay == TimeSpan.Zero ? "dd/MM/yyyy" : "dd/MM/yyyy HH:mm:ss", CultureInfo.InvariantCulture);
			return true;
		}

		public static int StrLength(string s)
		{
			return (s ?? "").Length;
		}

		public static string StrUpperX(string s)
		{
			return (s ?? "").ToUpperInvariant();
		}

		// The version number of this runtime replacement.
		public static SalDecimal SalGetVersion()
		{
			return 10;
		}

		// A number naming the handle, for logs.
		public static string SalNumberToHString(SqlHandle hSql)
		{
			return hSql == null ? "0" : RuntimeHelpers.GetHashCode(hSql).ToString(CultureInfo.InvariantCulture);
		}

		// A token for the frame of the context, which SalNetCompileAndEvaluate turns back into the frame.
		public static string SalContextCurrent(SalContext context)
		{
			if (context == null || context.Frame == null)
				return "";
			lock (contexts)
			{
				string token;
				if (tokens.TryGetValue(context.Frame, out token) && contexts.ContainsKey(token))
					return token;
				if (contexts.Count > 1000)
				{
					var dead = new List<string>();
					foreach (var kv in contexts)
						if (!kv.Value.IsAlive)
							dead.Add(kv.Key);
					foreach (string k in dead)
						contexts.Remove(k);
				}
				token = "ctx" + (++lastToken).ToString(CultureInfo.InvariantCulture);
				contexts[token] = new WeakReference(context.Frame);
				tokens.Remove(context.Frame);
				tokens.Add(context.Frame, token);
				return token;
			}
		}

		private static SalContext ContextOf(string token)
		{
			WeakReference w;
			lock (contexts)
				if (token == null || !contexts.TryGetValue(token, out w))
					return null;
			var frame = w.Target as IVariableLookup;
			return frame == null ? null : new SalContext(frame);
		}

		public static SalDecimal SalNetCompileAndEvaluate(string expr, ref SalDecimal err, ref SalDecimal errPos, ref SalDecimal nRet, ref string sRet, ref SalDate dtRet, bool inhibitErrors, string context)
		{
			err = 0;
			errPos = 0;
			SalContext ctx = ContextOf(context);
			var parser = new FormulaParser(expr ?? "", ctx);
			try
			{
				string target;
				decimal value = parser.Statement(out target);
				if (target != null)
				{
					VarLocation loc = VarResolver.Resolve(ctx, target);
					if (loc == null)
						throw new FormulaException("Unknown variable " + target, parser.TargetPos);
					loc.Set(new SalDecimal(value));
				}
				nRet = value;
				return TypeNumber;
			}
			catch (FormulaException e)
			{
				err = 1;
				errPos = e.Position;
				return 0;
			}
		}
	}

	internal sealed class FormulaException : Exception
	{
		internal readonly int Position;

		internal FormulaException(string message, int position) : base(message)
		{
			Position = position;
		}
	}

	internal sealed class FormulaParser
	{
		private readonly string text;
		private readonly SalContext context;
		private int pos;
		internal int TargetPos;

		internal FormulaParser(string text, SalContext context)
		{
			this.text = text;
			this.context = context;
		}

		internal decimal Statement(out string target)
		{
			target = null;
			Blank();
			int start = pos;
			string word = Name();
			if (word != null && string.Equals(word, "Set", StringComparison.OrdinalIgnoreCase))
			{
				Blank();
				TargetPos = pos;
				target = Name();
				Blank();
				if (target == null || !Take('='))
					throw new FormulaException("Set needs a variable and '='", pos);
			}
			else
				pos = start;
			decimal v = Expr();
			Blank();
			if (pos < text.Length)
				throw new FormulaException("Unexpected '" + text[pos] + "'", pos);
			return v;
		}

		private void Blank()
		{
			while (pos < text.Length && char.IsWhiteSpace(text[pos]))
				pos++;
		}

		private bool Take(char c)
		{
			Blank();
			if (pos < text.Length && text[pos] == c)
			{
				pos++;
				return true;
			}
			return false;
		}

		private decimal Expr()
		{
			decimal v = Term();
			while (true)
			{
				if (Take('+'))
					v += Term();
				else if (Take('-'))
					v -= Term();
				else
					return v;
			}
		}

		private decimal Term()
		{
			decimal v = Unary();
			while (true)
			{
				if (Take('*'))
					v *= Unary();
				else if (Take('/'))
				{
					int at = pos;
					decimal d = Unary();
					if (d == 0m)
						throw new FormulaException("Division by zero", at);
					v /= d;
				}
				else
					return v;
			}
		}

		private decimal Unary()
		{
			if (Take('-'))
				return -Unary();
			if (Take('+'))
				return Unary();
			return Primary();
		}

		private decimal Primary()
		{
			Blank();
			int at = pos;
			if (Take('('))
			{
				decimal v = Expr();
				if (!Take(')'))
					throw new FormulaException("')' expected", pos);
				return v;
			}
			if (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
			{
				while (pos < text.Length && (char.IsDigit(text[pos]) || text[pos] == '.'))
					pos++;
				decimal d;
				if (!decimal.TryParse(text.Substring(at, pos - at), NumberStyles.AllowDecimalPoint, CultureInfo.InvariantCulture, out d))
					throw new FormulaException("Bad number", at);
				return d;
			}
			string name = Name();
			if (name == null)
				throw new FormulaException(pos < text.Length ? "Unexpected '" + text[pos] + "'" : "Unexpected end", pos);
			if (Take('('))
			{
				var args = new List<decimal>();
				if (!Take(')'))
				{
					do
						args.Add(Expr());
					while (Take(','));
					if (!Take(')'))
						throw new FormulaException("')' expected", pos);
				}
				return Call(name, args, at);
			}
			VarLocation loc = VarResolver.Resolve(context, name);
			if (loc == null)
				throw new FormulaException("Unknown variable " + name, at);
			decimal value;
			VarResolver.ToDecimal(loc.Get(), out value);
			return value;
		}

		// A name with dotted and indexed parts: a, a.b, a[i].b
		private string Name()
		{
			Blank();
			int start = pos;
			if (pos >= text.Length || !(char.IsLetter(text[pos]) || text[pos] == '_'))
				return null;
			while (pos < text.Length)
			{
				char c = text[pos];
				if (char.IsLetterOrDigit(c) || c == '_' || c == '.')
					pos++;
				else if (c == '[')
				{
					int close = text.IndexOf(']', pos);
					if (close < 0)
						throw new FormulaException("']' expected", pos);
					pos = close + 1;
				}
				else
					break;
			}
			return text.Substring(start, pos - start);
		}

		private static decimal Call(string name, List<decimal> a, int at)
		{
			string f = name.ToUpperInvariant();
			if (f.StartsWith("SALNUMBER", StringComparison.Ordinal))
				f = f.Substring(9);
			try
			{
				switch (f)
				{
					case "MAX":
						if (a.Count == 0) break;
						decimal max = a[0];
						foreach (decimal x in a) max = Math.Max(max, x);
						return max;
					case "MIN":
						if (a.Count == 0) break;
						decimal min = a[0];
						foreach (decimal x in a) min = Math.Min(min, x);
						return min;
					case "ROUND":
						if (a.Count == 1) return Math.Round(a[0], 0, MidpointRounding.AwayFromZero);
						if (a.Count == 2) return Math.Round(a[0], (int)a[1], MidpointRounding.AwayFromZero);
						break;
					case "ABS":
						if (a.Count == 1) return Math.Abs(a[0]);
						break;
					case "INT":
						if (a.Count == 1) return decimal.Truncate(a[0]);
						break;
					case "TRUNC":
					case "TRUNCATE":
						if (a.Count >= 1)
							return (decimal)SalNumber.Truncate(a[0], 0, a.Count > 1 ? (long)a[a.Count - 1] : 0);
						break;
					case "MOD":
						if (a.Count == 2 && a[1] != 0m) return a[0] % a[1];
						break;
					case "POWER":
						if (a.Count == 2) return (decimal)SalNumber.Power(a[0], a[1]);
						break;
				}
			}
			catch (OverflowException)
			{
				throw new FormulaException("Overflow in " + name, at);
			}
			throw new FormulaException("Unknown function or wrong arguments: " + name, at);
		}
	}

	public static class Vis
	{
		// The index of the first element equal to s, or -1.
		public static long ArrayFindString(SalArray<string> array, string s)
		{
			if (array == null)
				return -1;
			for (int i = 0; i < array.Count; i++)
				if (((IList<string>)array)[i] == s)
					return i;
			return -1;
		}

		// The index of the first element equal to n, or -1.
		public static SalDecimal ArrayFindNumber(SalNumericArray<SalDecimal> array, SalDecimal n)
		{
			if (array == null)
				return -1;
			for (int i = 0; i < array.Count; i++)
				if (((IList<SalDecimal>)array)[i] == n)
					return i;
			return -1;
		}

		// Sorts the array; order 0 ascending, any other value descending. Strings compare ordinally.
		public static bool ArraySort(SalArray<string> array, long order, long dataType)
		{
			if (array == null)
				return false;
			var list = new List<string>(array);
			list.Sort(StringComparer.Ordinal);
			if (order != 0)
				list.Reverse();
			for (int i = 0; i < list.Count; i++)
				((IList<string>)array)[i] = list[i];
			return true;
		}
	}

	public static class Http
	{
		// The header of the current HTTP request, "" when it is absent or there is no request.
		public static string GetHeader(string name)
		{
			HttpContext context = HttpContext.Current;
			if (context == null)
				return "";
			try
			{
				return context.Request.Headers[name] ?? "";
			}
			catch (HttpException)
			{
				return "";
			}
		}
	}
}
