// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// SalDecimal, the SAL number: a decimal with a Null distinct from 0; default(SalDecimal) is 0.
// Arithmetic treats Null as 0; == and != tell Null apart from 0, the ordering operators treat it as 0.
// The services name it in [GenerateScriptType]: Mono's ASMX JSON handler accepts it as it is (checked).
using System;
using System.Globalization;

namespace Gupta.TD.Runtime.SalSystem
{
	[Serializable]
	public struct SalDecimal : IComparable, IConvertible
	{
		private readonly decimal value;
		private readonly bool isNull;

		public static readonly SalDecimal Null = new SalDecimal(0m, true);

		// A declared parameterless constructor (0, as default) so that ASMX's GenerateScriptType accepts the type.
		public SalDecimal()
		{
			this.value = 0m;
			this.isNull = false;
		}

		public SalDecimal(decimal value)
		{
			this.value = value;
			this.isNull = false;
		}

		private SalDecimal(decimal value, bool isNull)
		{
			this.value = value;
			this.isNull = isNull;
		}

		internal bool IsNull { get { return isNull; } }
		internal decimal Value { get { return isNull ? 0m : value; } }

		public static implicit operator SalDecimal(int n) { return new SalDecimal(n); }
		public static implicit operator SalDecimal(long n) { return new SalDecimal(n); }
		public static implicit operator SalDecimal(decimal n) { return new SalDecimal(n); }
		public static explicit operator SalDecimal(bool b) { return new SalDecimal(b ? 1m : 0m); }

		public static explicit operator int(SalDecimal n) { return (int)decimal.Truncate(n.Value); }
		public static explicit operator long(SalDecimal n) { return (long)decimal.Truncate(n.Value); }
		public static explicit operator decimal(SalDecimal n) { return n.Value; }

		public static SalDecimal operator +(SalDecimal a, SalDecimal b) { return new SalDecimal(a.Value + b.Value); }
		public static SalDecimal operator -(SalDecimal a, SalDecimal b) { return new SalDecimal(a.Value - b.Value); }
		public static SalDecimal operator *(SalDecimal a, SalDecimal b) { return new SalDecimal(a.Value * b.Value); }
		public static SalDecimal operator /(SalDecimal a, SalDecimal b)
		{
			// A division by zero gives 0 instead of stopping the request.
			return b.Value == 0m ? new SalDecimal(0m) : new SalDecimal(a.Value / b.Value);
		}
		public static SalDecimal operator -(SalDecimal a) { return new SalDecimal(-a.Value); }
		public static SalDecimal operator ++(SalDecimal a) { return new SalDecimal(a.Value + 1m); }
		public static SalDecimal operator --(SalDecimal a) { return new SalDecimal(a.Value - 1m); }

		public static bool operator ==(SalDecimal a, SalDecimal b)
		{
			if (a.isNull || b.isNull)
				return a.isNull && b.isNull;
			return a.value == b.value;
		}
		public static bool operator !=(SalDecimal a, SalDecimal b) { return !(a == b); }
		public static bool operator <(SalDecimal a, SalDecimal b) { return a.Value < b.Value; }
		public static bool operator >(SalDecimal a, SalDecimal b) { return a.Value > b.Value; }
		public static bool operator <=(SalDecimal a, SalDecimal b) { return a.Value <= b.Value; }
		public static bool operator >=(SalDecimal a, SalDecimal b) { return a.Value >= b.Value; }

		public override bool Equals(object obj)
		{
			return obj is SalDecimal && this == (SalDecimal)obj;
		}

		public override int GetHashCode()
		{
			return isNull ? -1 : value.GetHashCode();
		}

		public int CompareTo(object obj)
		{
			SalDecimal other = obj is SalDecimal ? (SalDecimal)obj : Null;
			if (isNull || other.isNull)
				return (isNull ? 0 : 1) - (other.isNull ? 0 : 1);
			return value.CompareTo(other.value);
		}

		public override string ToString()
		{
			return isNull ? "" : Trimmed(value).ToString(CultureInfo.InvariantCulture);
		}

		// The value without trailing fractional zeros (347.0000 -> 347).
		internal static decimal Trimmed(decimal d)
		{
			return d / 1.000000000000000000000000000000000m;
		}

		// System.Convert on a SalDecimal (cReport: Convert.ToInt32(nParametro)): its value, Null as 0.
		TypeCode IConvertible.GetTypeCode() { return TypeCode.Decimal; }
		bool IConvertible.ToBoolean(IFormatProvider p) { return Value != 0m; }
		byte IConvertible.ToByte(IFormatProvider p) { return ((IConvertible)Value).ToByte(p); }
		char IConvertible.ToChar(IFormatProvider p) { return ((IConvertible)Value).ToChar(p); }
		DateTime IConvertible.ToDateTime(IFormatProvider p) { return ((IConvertible)Value).ToDateTime(p); }
		decimal IConvertible.ToDecimal(IFormatProvider p) { return Value; }
		double IConvertible.ToDouble(IFormatProvider p) { return (double)Value; }
		short IConvertible.ToInt16(IFormatProvider p) { return ((IConvertible)Value).ToInt16(p); }
		int IConvertible.ToInt32(IFormatProvider p) { return ((IConvertible)Value).ToInt32(p); }
		long IConvertible.ToInt64(IFormatProvider p) { return ((IConvertible)Value).ToInt64(p); }
		sbyte IConvertible.ToSByte(IFormatProvider p) { return ((IConvertible)Value).ToSByte(p); }
		float IConvertible.ToSingle(IFormatProvider p) { return (float)Value; }
		string IConvertible.ToString(IFormatProvider p) { return ToString(); }
		object IConvertible.ToType(Type t, IFormatProvider p) { return t == typeof(SalDecimal) ? this : ((IConvertible)Value).ToType(t, p); }
		ushort IConvertible.ToUInt16(IFormatProvider p) { return ((IConvertible)Value).ToUInt16(p); }
		uint IConvertible.ToUInt32(IFormatProvider p) { return ((IConvertible)Value).ToUInt32(p); }
		ulong IConvertible.ToUInt64(IFormatProvider p) { return ((IConvertible)Value).ToUInt64(p); }
	}
}
