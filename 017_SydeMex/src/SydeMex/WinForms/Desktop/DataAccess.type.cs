/*
 * Two small value types carry index positions and entries. TBookmark records a page, a slot and a
 * stored value, and TPageItem pairs a key with its size and value, ordered by key alone. The
 * paged-less tree returns a bookmark with page and slot -1 and the stored value in fValue.
 */
using System;
using SydeMex.Common;

namespace SydeMex.WinForms.Desktop
{
    [System.Diagnostics.DebuggerDisplay("fPageID={fPageID}, fIndex={fIndex}, fValue={fValue}")]
    internal struct TBookmark
    {
        /// <summary>
        /// The page is fixed at construction, but the slot and value can still be changed in place.
        /// </summary>
        internal readonly int fPageID;
        internal int fIndex;
        internal uint fValue;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TBookmark(int PageID, int Index, uint Value)
        {
            fPageID = PageID;
            fIndex = Index;
            fValue = Value;
        }
    }

    [System.Diagnostics.DebuggerDisplay("Key={Key}, KeySize={KeySize}, Value={Value}")]
    internal struct TPageItem : IComparable<TPageItem>
    {
        internal string Key;
        internal uint KeySize;
        internal uint Value;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal TPageItem(string key, uint keySize, uint value)
        {
            Key = key;
            KeySize = keySize;
            Value = value;
        }

        #region IComparable<TPageItem> Members
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public Int32 CompareTo(TPageItem other)
        {
            // Order comes only from the string's culture-sensitive CompareTo, so KeySize and Value
            // never affect sorting, and a null Key on this item throws.
            return Key.CompareTo(other.Key);
        }

        #endregion IComparable<TPageItem> Members
    }
}
