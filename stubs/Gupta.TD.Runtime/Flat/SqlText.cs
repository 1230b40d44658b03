// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// the parser of the SAL SQL text. It takes the `INTO :a, :b` list out of a statement (after the select
// list, after FROM, before WHERE or at the end; not the INTO of INSERT INTO; not inside quotes or
// comments; the list may hold `--` comment lines) keeping its targets by position, and finds the other
// `:name` binds (not in quotes or comments, not `::` casts). Names may be dotted and indexed
// (`:a.b`, `:a[i].b`, `:a[0]`).
using System;
using System.Collections.Generic;
using System.Text;

namespace Gupta.TD.Runtime.Flat
{
	internal sealed class SqlBind
	{
		internal string Name;
		// The bind stands next to an arithmetic operator (+ - * /), or next to a division.
		internal bool Arithmetic;
		internal bool Division;
	}

	internal sealed class SqlText
	{
		internal readonly List<object> Parts = new List<object>();   // string pieces and SqlBind
		internal readonly List<string> IntoTargets = new List<string>();
		internal string Kind = "";                                    // "COMMIT", "ROLLBACK" or ""

		internal static SqlText Parse(string sql)
		{
			sql = sql ?? "";
			var result = new SqlText();
			bool[] code = CodeMask(sql);
			sql = RemoveInto(sql, code, result.IntoTargets);
			code = CodeMask(sql);

			int last = 0;
			for (int i = 0; i < sql.Length; i++)
			{
				if (!code[i] || sql[i] != ':')
					continue;
				if (i > 0 && sql[i - 1] == ':')
					continue;
				if (i + 1 >= sql.Length || !IsNameStart(sql[i + 1]))
					continue;
				int end = ReadName(sql, i + 1);
				if (end < 0)
					continue;
				var bind = new SqlBind { Name = sql.Substring(i + 1, end - i - 1) };
				char before = PrevCodeChar(sql, code, i - 1), after = NextCodeChar(sql, code, end);
				bind.Division = before == '/' || after == '/';
				bind.Arithmetic = bind.Division || "+-*".IndexOf(before) >= 0 && before != '\0' || "+-*".IndexOf(after) >= 0 && after != '\0';
				if (i > last)
					result.Parts.Add(sql.Substring(last, i - last));
				result.Parts.Add(bind);
				last = end;
				i = end - 1;
			}
			if (last < sql.Length)
				result.Parts.Add(sql.Substring(last));

			string plain = sql.Trim().TrimEnd(';').Trim().ToUpperInvariant();
			if (plain == "COMMIT" || plain == "COMMIT WORK")
				result.Kind = "COMMIT";
			else if (plain == "ROLLBACK" || plain == "ROLLBACK WORK")
				result.Kind = "ROLLBACK";
			return result;
		}

		// true where the character is SQL code: not inside a quoted literal, a quoted name or a comment.
		private static bool[] CodeMask(string sql)
		{
			var code = new bool[sql.Length];
			int i = 0;
			while (i < sql.Length)
			{
				char c = sql[i];
				if (c == '\'' || c == '"')
				{
					int j = i + 1;
					while (j < sql.Length)
					{
						if (sql[j] == c)
						{
							if (j + 1 < sql.Length && sql[j + 1] == c)
							{
								j += 2;
								continue;
							}
							break;
						}
						j++;
					}
					i = Math.Min(sql.Length, j + 1);
					continue;
				}
				if (c == '-' && i + 1 < sql.Length && sql[i + 1] == '-')
				{
					while (i < sql.Length && sql[i] != '\n')
						i++;
					continue;
				}
				if (c == '/' && i + 1 < sql.Length && sql[i + 1] == '*')
				{
					int j = sql.IndexOf("*/", i + 2, StringComparison.Ordinal);
					i = j < 0 ? sql.Length : j + 2;
					continue;
				}
				code[i] = true;
				i++;
			}
			return code;
		}

		private static bool IsNameStart(char c)
		{
			return char.IsLetter(c) || c == '_';
		}

		private static bool IsNameChar(char c)
		{
			return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$';
		}

		// End (exclusive) of a bind name starting at start: name ( [index] )? ( . name ( [index] )? )*
		private static int ReadName(string sql, int start)
		{
			int i = start;
			while (true)
			{
				if (i >= sql.Length || !IsNameStart(sql[i]))
					return -1;
				while (i < sql.Length && IsNameChar(sql[i]))
					i++;
				if (i < sql.Length && sql[i] == '[')
				{
					int close = sql.IndexOf(']', i);
					if (close < 0)
						return -1;
					i = close + 1;
				}
				if (i + 1 < sql.Length && sql[i] == '.' && IsNameStart(sql[i + 1]))
				{
					i++;
					continue;
				}
				return i;
			}
		}

		private static char PrevCodeChar(string sql, bool[] code, int i)
		{
			for (; i >= 0; i--)
				if (code[i] && !char.IsWhiteSpace(sql[i]))
					return sql[i];
			return '\0';
		}

		private static char NextCodeChar(string sql, bool[] code, int i)
		{
			for (; i < sql.Length; i++)
				if (code[i] && !char.IsWhiteSpace(sql[i]))
					return sql[i];
			return '\0';
		}

		private static bool IsWordAt(string sql, bool[] code, int i, string word)
		{
			if (i + word.Length > sql.Length)
				return false;
			for (int k = 0; k < word.Length; k++)
				if (!code[i + k] || char.ToUpperInvariant(sql[i + k]) != word[k])
					return false;
			if (i > 0 && IsNameChar(sql[i - 1]))
				return false;
			return i + word.Length >= sql.Length || !IsNameChar(sql[i + word.Length]);
		}

		// The word of code before position i (skipping blanks and comments), upper case.
		private static string PrevWord(string sql, bool[] code, int i)
		{
			i--;
			while (i >= 0 && (!code[i] || char.IsWhiteSpace(sql[i])))
				i--;
			int end = i + 1;
			while (i >= 0 && code[i] && IsNameChar(sql[i]))
				i--;
			return sql.Substring(i + 1, end - i - 1).ToUpperInvariant();
		}

		// Skips blanks and comments from i.
		private static int SkipBlank(string sql, bool[] code, int i)
		{
			while (i < sql.Length && (!code[i] || char.IsWhiteSpace(sql[i])))
				i++;
			return i;
		}

		private static string RemoveInto(string sql, bool[] code, List<string> targets)
		{
			for (int i = 0; i < sql.Length; i++)
			{
				if (!IsWordAt(sql, code, i, "INTO"))
					continue;
				string prev = PrevWord(sql, code, i);
				if (prev == "INSERT" || prev == "MERGE")
					continue;
				var found = new List<string>();
				int j = i + 4, end = -1;
				while (true)
				{
					j = SkipBlank(sql, code, j);
					if (j >= sql.Length || sql[j] != ':' || j + 1 >= sql.Length || !IsNameStart(sql[j + 1]))
						break;
					int nameEnd = ReadName(sql, j + 1);
					if (nameEnd < 0)
						break;
					found.Add(sql.Substring(j + 1, nameEnd - j - 1));
					end = nameEnd;
					j = SkipBlank(sql, code, nameEnd);
					if (j < sql.Length && sql[j] == ',')
					{
						j++;
						continue;
					}
					break;
				}
				if (found.Count == 0)
					continue;
				targets.AddRange(found);
				return sql.Substring(0, i) + " " + sql.Substring(end);
			}
			return sql;
		}
	}
}
