// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// SalDate, the SAL date/time. default(SalDate) is Null; arithmetic on Null gives Null and never throws;
// a date minus a date is the difference in fractional days; a date plus a number adds days.
using System;
using System.Globalization;

namespace Gupta.TD.Runtime.SalSystem
{
	[Serializable]
	public struct SalDate : IComparable
	{
		private readonly DateTime value;
		private readonly bool hasValue;

		public static readonly SalDate Null = default(SalDate);

		public SalDate(DateTime value)
		{
			this.value = value;
			this.hasValue = true;
		}

		public bool IsNull { get { return !hasValue; } }
		internal DateTime Value { get { return value; } }

		public static implicit operator SalDate(DateTime d) { return new SalDate(d); }
		public static explicit operator DateTime(SalDate d) { return d.hasValue ? d.value : DateTime.MinValue; }

		public static SalDecimal operator -(SalDate a, SalDate b)
		{
			if (a.IsNull || b.IsNull)
				return SalDecimal.Null;
			return new SalDecimal((decimal)(a.value.Ticks - b.value.Ticks) / TimeSpan.TicksPerDay);
		}

		public static SalDate operator +(SalDate d, SalDecimal days)
		{
			if (d.IsNull)
				return Null;
			return new SalDate(d.value.AddTicks((long)((decimal)days * TimeSpan.TicksPerDay)));
		}

		public static bool operator ==(SalDate a, SalDate b)
		{
			if (a.IsNull || b.IsNull)
				return a.IsNull && b.IsNull;
			return a.value == b.value;
		}
		public static bool operator !=(SalDate a, SalDate b) { return !(a == b); }
		// Null sorts before every date.
		public static bool operator <(SalDate a, SalDate b) { return a.CompareTo(b) < 0; }
		public static bool operator >(SalDate a, SalDate b) { return a.CompareTo(b) > 0; }
		public static bool operator <=(SalDate a, SalDate b) { return a.CompareTo(b) <= 0; }
		public static bool operator >=(SalDate a, SalDate b) { return a.CompareTo(b) >= 0; }

		public int CompareTo(object obj)
		{
			SalDate other = obj is SalDate ? (SalDate)obj : Null;
			if (IsNull || other.IsNull)
				return (IsNull ? 0 : 1) - (other.IsNull ? 0 : 1);
			return value.CompareTo(other.value);
		}

		public override bool Equals(object obj)
		{
			return obj is SalDate && this == (SalDate)obj;
		}

		public override int GetHashCode()
		{
			return hasValue ? value.GetHashCode() : 0;
		}

		public override string ToString()
		{
			return hasValue ? value.ToString("yyyy-MM-dd HH:mm:ss", CultureInfo.InvariantCulture) : "";
		}

		// A day past the end of the month (29 February in a common year) becomes the month's last day.
		public static SalDate Construct(SalDecimal year, SalDecimal month, SalDecimal day, SalDecimal hour, SalDecimal minute, SalDecimal second)
		{
			if (year.IsNull || month.IsNull || day.IsNull)
				return Null;
			int y = (int)year, mo = (int)month, d = (int)day;
			if (y < 1 || y > 9999 || mo < 1 || mo > 12 || d < 1)
				return Null;
			d = Math.Min(d, DateTime.DaysInMonth(y, mo));
			DateTime result = new DateTime(y, mo, d);
			result = result.AddHours((int)hour).AddMinutes((int)minute).AddSeconds((double)(decimal)second);
			return new SalDate(result);
		}

		public static SalDecimal Year(SalDate d) { return d.IsNull ? SalDecimal.Null : d.value.Year; }
		public static SalDecimal Month(SalDate d) { return d.IsNull ? SalDecimal.Null : d.value.Month; }
		public static SalDecimal Day(SalDate d) { return d.IsNull ? SalDecimal.Null : d.value.Day; }
		public static SalDecimal Hour(SalDate d) { return d.IsNull ? SalDecimal.Null : d.value.Hour; }
		public static SalDecimal Minute(SalDate d) { return d.IsNull ? SalDecimal.Null : d.value.Minute; }
		public static SalDecimal Second(SalDate d) { return d.IsNull ? SalDecimal.Null : d.value.Second; }
	}
}
