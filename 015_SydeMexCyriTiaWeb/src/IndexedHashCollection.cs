/*
 * Pairs the list with a hashtable from item to index so Add returns an equal item's stored index
 * instead of appending.
 */
using System.Collections;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
	internal class IndexedHashCollection : ArrayList
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		public IndexedHashCollection()
		{
			hashtable = new Hashtable();
		}


		private Hashtable hashtable;


		[MethodImpl(MethodImplOptions.NoInlining)]
		public override int Add(object item)
		{
			object existingIndex = hashtable[item];

			if (existingIndex != null)
			{
				return (int)existingIndex;
			}

			return this.AddInternal(item);
		}



		[MethodImpl(MethodImplOptions.NoInlining)]
		protected int AddArrayOnly(object item)
		{
			return base.Add(item);
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		public int AddInternal(object item)
		{
			// No duplicate check here: a direct call with an equal item appends again and remaps
			// it to the new index.
			int index = this.AddArrayOnly(item);

			hashtable[item] = index;

			return index;
		}
	}
}
