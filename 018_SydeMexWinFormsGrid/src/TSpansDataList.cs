/*
 * Typed view of a span list holding TSpanData items. The indexer casts on read, and its setter
 * writes straight into the list without setting ParentList as Add does.
 */
using System;
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid {
	internal class TSpansDataList : TCustomSpansList, IDisposable {
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSpansDataList(int ACount) : base(ACount) {
		}
		public TSpanData this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (TSpanData)List[index]; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { List[index] = value; }
		}
	}
}
