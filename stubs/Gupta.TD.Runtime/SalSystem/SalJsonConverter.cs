// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// JSON of the web data classes (SalFunctionalClass) for the ASMX JSON services. JavaScriptSerializer
// writes a SalArray as a JSON array by itself, but cannot read a JSON array back into a SalArray
// field; this converter reads and writes the classes' public fields and properties and fills their
// SalArray fields from JSON arrays. It is registered in web.config:
//   <system.web.extensions><scripting><webServices><jsonSerialization><converters>
//     <add name="SalJson" type="Gupta.TD.Runtime.SalSystem.SalJsonConverter, Gupta.TD.Runtime" />
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Web.Script.Serialization;

namespace Gupta.TD.Runtime.SalSystem
{
	public class SalJsonConverter : JavaScriptConverter
	{
		public override IEnumerable<Type> SupportedTypes
		{
			get { return new[] { typeof(SalFunctionalClass) }; }
		}

		public override IDictionary<string, object> Serialize(object obj, JavaScriptSerializer serializer)
		{
			var result = new Dictionary<string, object>();
			foreach (FieldInfo f in obj.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
				result[f.Name] = f.GetValue(obj);
			foreach (PropertyInfo p in obj.GetType().GetProperties(BindingFlags.Public | BindingFlags.Instance))
				if (p.CanRead && p.GetIndexParameters().Length == 0)
					result[p.Name] = p.GetValue(obj, null);
			return result;
		}

		public override object Deserialize(IDictionary<string, object> dictionary, Type type, JavaScriptSerializer serializer)
		{
			object target = Activator.CreateInstance(type, true);
			foreach (KeyValuePair<string, object> entry in dictionary)
			{
				MemberInfo[] members = type.GetMember(entry.Key, MemberTypes.Field | MemberTypes.Property, BindingFlags.Public | BindingFlags.Instance | BindingFlags.IgnoreCase);
				if (members.Length == 0)
					continue;
				var field = members[0] as FieldInfo;
				var property = members[0] as PropertyInfo;
				if (property != null && (!property.CanWrite || property.GetIndexParameters().Length > 0))
					continue;
				Type memberType = field != null ? field.FieldType : property.PropertyType;
				object value = Value(entry.Value, memberType, serializer);
				if (field != null)
					field.SetValue(target, value);
				else
					property.SetValue(target, value, null);
			}
			return target;
		}

		private static object Value(object value, Type type, JavaScriptSerializer serializer)
		{
			if (typeof(SalBaseArray).IsAssignableFrom(type) && value is IEnumerable && !(value is string))
			{
				var array = (SalBaseArray)Activator.CreateInstance(type);
				int i = 0;
				foreach (object item in (IEnumerable)value)
					array.SetItem(i++, Value(item, array.ElementType, serializer));
				return array;
			}
			if (type == typeof(SalDecimal) || type == typeof(SalDate))
				return Gupta.TD.Runtime.Flat.VarResolver.ConvertTo(value, type);
			return serializer.ConvertToType(value, type);
		}
	}
}
