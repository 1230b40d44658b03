// Replacement written for this project from its callers in 002_obvevio (not the vendor's runtime):
// SAL arrays. Bounds(0, 2147483648) makes a dynamic array that starts empty and grows when an element
// past its end is written (or, for class elements, read); other bounds make a fixed array of that size.
// Class elements (other than string) are created on first access; string elements read as "".
// A SalArray is a list, so JavaScriptSerializer writes and reads it as a JSON array.
using System;
using System.Collections;
using System.Collections.Generic;

namespace Gupta.TD.Runtime.SalSystem
{
	[Serializable]
	public class Bounds
	{
		internal const long Dynamic = 2147483648L;
		internal readonly long Lower;
		internal readonly long Upper;

		public Bounds(long lower, long upper)
		{
			Lower = lower;
			Upper = upper;
		}
	}

	[Serializable]
	public abstract class SalBaseArray
	{
		internal abstract int Length { get; }
		internal abstract Type ElementType { get; }
		internal abstract object GetItem(int index);
		internal abstract void SetItem(int index, object value);
		// Keeps the elements up to ub (ub = -1 empties the array).
		internal abstract void SetUpperBound(int ub);
		internal virtual int UpperBound { get { return Length - 1; } }
	}

	[Serializable]
	public class SalArray<T> : SalBaseArray, IList<T>, IList
	{
		private readonly List<T> items = new List<T>();
		private readonly int lower;

		private static readonly bool createElements = typeof(T).IsClass && typeof(T) != typeof(string)
			&& !typeof(T).IsAbstract && typeof(T).GetConstructor(Type.EmptyTypes) != null;

		public SalArray() : this(new Bounds(0, Bounds.Dynamic))
		{
		}

		public SalArray(Bounds bounds)
		{
			lower = (int)bounds.Lower;
			if (bounds.Upper < Bounds.Dynamic)
				Grow((int)(bounds.Upper - bounds.Lower) + 1);
		}

		private static T NewElement()
		{
			if (typeof(T) == typeof(string))
				return (T)(object)"";
			return createElements ? Activator.CreateInstance<T>() : default(T);
		}

		private void Grow(int count)
		{
			while (items.Count < count)
				items.Add(typeof(T) == typeof(string) ? NewElement() : default(T));
		}

		public T this[int index]
		{
			get
			{
				int i = index - lower;
				if (i < 0)
					throw new IndexOutOfRangeException();
				if (i >= items.Count)
				{
					if (!createElements)
						return NewElement();
					Grow(i + 1);
				}
				if (items[i] == null)
					items[i] = NewElement();
				return items[i];
			}
			set
			{
				int i = index - lower;
				if (i < 0)
					throw new IndexOutOfRangeException();
				Grow(i + 1);
				items[i] = value;
			}
		}

		public T this[SalDecimal index]
		{
			get { return this[(int)index]; }
			set { this[(int)index] = value; }
		}

		internal override int Length { get { return items.Count; } }
		internal override Type ElementType { get { return typeof(T); } }
		internal override object GetItem(int index) { return this[index + lower]; }
		internal override void SetItem(int index, object value) { this[index + lower] = (T)value; }

		internal override void SetUpperBound(int ub)
		{
			int count = Math.Max(0, ub + 1);
			if (items.Count > count)
				items.RemoveRange(count, items.Count - count);
			else
				Grow(count);
		}

		// List access (used by JavaScriptSerializer): positions from 0, elements as the indexer gives them.
		public int Count { get { return items.Count; } }
		bool ICollection<T>.IsReadOnly { get { return false; } }
		bool IList.IsReadOnly { get { return false; } }
		bool IList.IsFixedSize { get { return false; } }
		object ICollection.SyncRoot { get { return items; } }
		bool ICollection.IsSynchronized { get { return false; } }
		T IList<T>.this[int index] { get { return this[index + lower]; } set { this[index + lower] = value; } }
		object IList.this[int index] { get { return this[index + lower]; } set { this[index + lower] = (T)value; } }

		public void Add(T item) { items.Add(item); }
		int IList.Add(object value) { items.Add((T)value); return items.Count - 1; }
		public void Clear() { items.Clear(); }
		public bool Contains(T item) { return items.Contains(item); }
		bool IList.Contains(object value) { return value is T && items.Contains((T)value); }
		public int IndexOf(T item) { return items.IndexOf(item); }
		int IList.IndexOf(object value) { return value is T ? items.IndexOf((T)value) : -1; }
		public void Insert(int index, T item) { items.Insert(index, item); }
		void IList.Insert(int index, object value) { items.Insert(index, (T)value); }
		public bool Remove(T item) { return items.Remove(item); }
		void IList.Remove(object value) { if (value is T) items.Remove((T)value); }
		public void RemoveAt(int index) { items.RemoveAt(index); }
		public void CopyTo(T[] array, int arrayIndex) { for (int i = 0; i < items.Count; i++) array[arrayIndex + i] = this[i + lower]; }
		void ICollection.CopyTo(Array array, int index) { for (int i = 0; i < items.Count; i++) array.SetValue(this[i + lower], index + i); }

		public IEnumerator<T> GetEnumerator()
		{
			for (int i = 0; i < items.Count; i++)
				yield return this[i + lower];
		}

		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	// A number array; it can also be read by two indexes (row, column).
	[Serializable]
	public class SalNumericArray<T> : SalArray<T>
	{
		private readonly Dictionary<long, T> cells = new Dictionary<long, T>();
		private int rows;

		public SalNumericArray() : base()
		{
		}

		public SalNumericArray(Bounds bounds) : base(bounds)
		{
		}

		public T this[int row, int column]
		{
			get
			{
				T v;
				return cells.TryGetValue(((long)row << 32) | (uint)column, out v) ? v : default(T);
			}
			set
			{
				cells[((long)row << 32) | (uint)column] = value;
				rows = Math.Max(rows, row + 1);
			}
		}

		internal override int UpperBound { get { return Math.Max(Length, rows) - 1; } }

		internal override void SetUpperBound(int ub)
		{
			base.SetUpperBound(ub);
			if (ub < 0)
			{
				cells.Clear();
				rows = 0;
			}
		}
	}
}
