/*
 * Holds page breaks in order and converts them to and from a flat argument form: a ushort count
 * followed by an object array carrying three ushorts per break. Derived classes supply
 * InstanceCreator so LoadArgs can rebuild their own break type. LoadArgs appends, so existing
 * items stay unless Clear runs first.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace SydeMex.CyriTia.Web
{
	internal abstract class PageBreakCollection: IEnumerable
	{
		internal ArrayList items;
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal PageBreakCollection()
		{
			items = new ArrayList();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void Add(PageBreak pb)
		{
			items.Add(pb);
		}


		/// <summary>
		/// Query the number of elements in the collection.
		/// </summary>
		public int Count
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return items.Count;
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void Clear()
		{
			items.Clear();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal object[] GetArgs()
		{
			ArrayList values = new ArrayList();

			foreach (PageBreak pageBreak in items)
			{
				values.AddRange(
					new object[] { (ushort)pageBreak.breakIndex, (ushort)pageBreak.firstLimit, (ushort)pageBreak.lastLimit });
			}

			// Two breaks yield { 2, [b0, f0, l0, b1, f1, l1] }, and LoadArgs reads this exact
			// layout back.
			return new object[] { (ushort)items.Count, values.ToArray(typeof(object)) };
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public IEnumerator GetEnumerator()
		{
			return this.items.GetEnumerator();
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void LoadArgs(object[] args)
		{
			// Each element must be a boxed ushort, since unboxing to another type throws.
			int count = (ushort)args[0];

			object[] values = (object[])args[1];
			for (int i = 0; i < count; i++)
			{
				ushort breakIndex = (ushort)values[i * 3];
				ushort firstLimit = (ushort)values[i * 3 + 1];
				ushort lastLimit = (ushort)values[i * 3 + 2];
				items.Add(InstanceCreator(breakIndex, firstLimit, lastLimit));
			}
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RemoveAt(int index)
		{
			this.items.RemoveAt(index);
		}


		/// <summary>
		/// Called once per loaded triple, with the ushort values widened to int.
		/// </summary>
		internal abstract PageBreak InstanceCreator(int breakIndex, int firstLimit, int lastLimit);
	}
}
