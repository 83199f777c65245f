/*
 * One entry of an index page: a string key, its serialized size including the 4-byte value, and a
 * uint value that is a child page ID in internal pages.
 */
using System;
using System.Data.SqlClient;
using System.Web.UI;
using System.Web;


namespace SydeMex.CyriTia.Web
{
	internal struct TPageItem : IComparable<TPageItem>
	{

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TPageItem(string key, uint keySize, uint value) {
			Key = key;
			KeySize = keySize;
			Value = value;
		}

		internal string Key;     // ключ
		internal uint KeySize; // размер ключа и значения
		internal uint Value;    // значение ключа

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public int CompareTo(TPageItem other) {
			return this.Key.CompareTo(other.Key);
		}
	}

}
