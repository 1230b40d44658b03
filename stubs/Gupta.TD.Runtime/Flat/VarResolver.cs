// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// name lookup for SQL binds, INTO targets and formulas. A name is looked up in the frame's public
// fields, then in its parent object's public fields (inherited ones included). Each segment of
// `a.b` and `a[i].b` is resolved in turn; an index that is a name is looked up the same way;
// array elements are created on demand. When the first segment of a dotted name is not found, the
// last segment alone is tried. Values are converted to the type of the field they go into.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Gupta.TD.Runtime.SalSystem;

namespace Gupta.TD.Runtime.Flat
{
	internal sealed class VarLocation
	{
		private readonly object owner;
		private readonly FieldInfo fieldInfo;
		private readonly SalBaseArray array;
		private readonly int index;

		internal VarLocation(object owner, FieldInfo fieldInfo)
		{
			this.owner = owner;
			this.fieldInfo = fieldInfo;
		}

		internal VarLocation(SalBaseArray array, int index)
		{
			this.array = array;
			this.index = index;
		}

		internal Type Type { get { return array != null ? array.ElementType : fieldInfo.FieldType; } }

		internal object Get()
		{
			return array != null ? array.GetItem(index) : fieldInfo.GetValue(fieldInfo.IsStatic ? null : owner);
		}

		internal void Set(object value)
		{
			object v = VarResolver.ConvertTo(value, Type);
			if (array != null)
				array.SetItem(index, v);
			else
				fieldInfo.SetValue(fieldInfo.IsStatic ? null : owner, v);
		}
	}

	internal static class VarResolver
	{
		private static readonly ConcurrentDictionary<KeyValuePair<Type, string>, FieldInfo> fields =
			new ConcurrentDictionary<KeyValuePair<Type, string>, FieldInfo>();

		// The frame, then its parent object, then that one's parent while it is a frame too.
		private static IEnumerable<object> Scopes(IVariableLookup frame)
		{
			object o = frame;
			while (o != null)
			{
				yield return o;
				var f = o as SalFunctionContext;
				o = f != null ? f.Parent : null;
			}
		}

		internal static VarLocation Resolve(SalContext context, string name)
		{
			if (context == null || context.Frame == null || string.IsNullOrEmpty(name))
				return null;
			string[] segments = Split(name);
			VarLocation loc = ResolveSegments(context, segments);
			if (loc == null && segments.Length > 1)
				loc = ResolveSegments(context, new[] { segments[segments.Length - 1] });
			return loc;
		}

		private static string[] Split(string name)
		{
			var parts = new List<string>();
			int depth = 0, start = 0;
			for (int i = 0; i < name.Length; i++)
			{
				if (name[i] == '[') depth++;
				else if (name[i] == ']') depth--;
				else if (name[i] == '.' && depth == 0)
				{
					parts.Add(name.Substring(start, i - start));
					start = i + 1;
				}
			}
			parts.Add(name.Substring(start));
			return parts.ToArray();
		}

		private static VarLocation ResolveSegments(SalContext context, string[] segments)
		{
			VarLocation loc = null;
			for (int s = 0; s < segments.Length; s++)
			{
				string ident = segments[s], indexText = null;
				int br = ident.IndexOf('[');
				if (br >= 0)
				{
					indexText = ident.Substring(br + 1, ident.LastIndexOf(']') - br - 1).Trim();
					ident = ident.Substring(0, br).Trim();
				}
				if (s == 0)
				{
					foreach (object scope in Scopes(context.Frame))
					{
						FieldInfo f = FindField(scope.GetType(), ident);
						if (f != null)
						{
							loc = new VarLocation(scope, f);
							break;
						}
					}
				}
				else
				{
					object owner = loc.Get();
					FieldInfo f = owner == null ? null : FindField(owner.GetType(), ident);
					loc = f == null ? null : new VarLocation(owner, f);
				}
				if (loc == null)
					return null;
				if (indexText != null)
				{
					var array = loc.Get() as SalBaseArray;
					int? index = Index(context, indexText);
					if (array == null || index == null)
						return null;
					loc = new VarLocation(array, index.Value);
				}
			}
			return loc;
		}

		private static int? Index(SalContext context, string text)
		{
			int n;
			if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out n))
				return n;
			VarLocation loc = Resolve(context, text);
			if (loc == null)
				return null;
			object v = ConvertTo(loc.Get(), typeof(SalDecimal));
			return (int)(SalDecimal)v;
		}

		private static FieldInfo FindField(Type type, string name)
		{
			return fields.GetOrAdd(new KeyValuePair<Type, string>(type, name), key =>
			{
				const BindingFlags flags = BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static | BindingFlags.FlattenHierarchy;
				for (Type t = key.Key; t != null; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(flags | BindingFlags.DeclaredOnly))
						if (f.Name == key.Value)
							return f;
				}
				for (Type t = key.Key; t != null; t = t.BaseType)
				{
					foreach (FieldInfo f in t.GetFields(flags | BindingFlags.DeclaredOnly))
						if (string.Equals(f.Name, key.Value, StringComparison.OrdinalIgnoreCase))
							return f;
				}
				return null;
			});
		}

		// Converts a database or formula value to the type of the fieldInfo it goes into.
		// NULL gives SalDecimal.Null, SalDate.Null, "" or false.
		internal static object ConvertTo(object value, Type t)
		{
			if (value is DBNull)
				value = null;
			if (value != null && t.IsInstanceOfType(value))
				return value;
			if (t == typeof(SalDecimal))
			{
				if (value == null)
					return SalDecimal.Null;
				if (value is SalDate)
					return ((SalDate)value).IsNull ? SalDecimal.Null : new SalDecimal(0m);
				decimal d;
				return ToDecimal(value, out d) ? new SalDecimal(d) : new SalDecimal(0m);
			}
			if (t == typeof(string))
				return ToText(value);
			if (t == typeof(bool))
			{
				if (value == null)
					return false;
				if (value is bool)
					return value;
				decimal d;
				if (ToDecimal(value, out d))
					return d != 0m;
				string s = value.ToString().Trim().ToUpperInvariant();
				return s == "TRUE" || s == "T" || s == "S" || s == "Y" || s == "YES";
			}
			if (t == typeof(SalDate))
			{
				if (value == null)
					return SalDate.Null;
				if (value is DateTime)
					return new SalDate((DateTime)value);
				if (value is DateTimeOffset)
					return new SalDate(((DateTimeOffset)value).LocalDateTime);
				DateTime dt;
				if (DateTime.TryParse(value.ToString(), CultureInfo.GetCultureInfo("es-ES"), DateTimeStyles.None, out dt))
					return new SalDate(dt);
				return SalDate.Null;
			}
			if (t == typeof(DateTime))
				return value is SalDate ? (DateTime)(SalDate)value : value is DateTime ? value : DateTime.MinValue;
			if (t.IsPrimitive || t == typeof(decimal))
			{
				decimal d;
				if (!ToDecimal(value, out d))
					d = 0m;
				return Convert.ChangeType(d, t, CultureInfo.InvariantCulture);
			}
			if (value == null)
				return t.IsValueType ? Activator.CreateInstance(t) : null;
			return value;
		}

		internal static bool ToDecimal(object value, out decimal d)
		{
			d = 0m;
			if (value == null)
				return false;
			if (value is SalDecimal)
			{
				if (((SalDecimal)value).IsNull)
					return false;
				d = (decimal)(SalDecimal)value;
				return true;
			}
			if (value is bool)
			{
				d = (bool)value ? 1m : 0m;
				return true;
			}
			if (value is string)
				return SalString.TryParse((string)value, out d);
			if (value is IConvertible && !(value is DateTime) && !(value is char))
			{
				try
				{
					d = Convert.ToDecimal(value, CultureInfo.InvariantCulture);
					return true;
				}
				catch (Exception)
				{
					return false;
				}
			}
			return false;
		}

		// Text of a value: numbers without trailing zeros and with a point, dates as yyyy-MM-dd
		// (with the time when it is not midnight), byte arrays as base64.
		internal static string ToText(object value)
		{
			if (value == null)
				return "";
			if (value is string)
				return (string)value;
			if (value is SalDecimal)
				return value.ToString();
			if (value is SalDate)
				value = ((SalDate)value).IsNull ? null : (object)(DateTime)(SalDate)value;
			if (value == null)
				return "";
			if (value is DateTime)
			{
				var dt = (DateTime)value;
				return dt.ToString(dt.TimeOfDay == TimeSpan.Zero ? "yyyy-MM-dd" : "yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture);
			}
			if (value is bool)
				return (bool)value ? "1" : "0";
			if (value is byte[])
				return Convert.ToBase64String((byte[])value);
			if (value is float || value is double)
				return Convert.ToDouble(value, CultureInfo.InvariantCulture).ToString("R", CultureInfo.InvariantCulture);
			if (value is decimal)
				return SalDecimal.Trimmed((decimal)value).ToString(CultureInfo.InvariantCulture);
			return Convert.ToString(value, CultureInfo.InvariantCulture);
		}
	}
}
