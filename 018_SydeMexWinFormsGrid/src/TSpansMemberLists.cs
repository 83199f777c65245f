/*
 * Keeps one member span list per grid column and applies operations across all of them, such as
 * zeroing drill buttons and clearing the CalcedSizesText flag on every member. Its static helpers
 * read and step the value sort state of a TCellSet, where a ValueSortedColumn of -1 means
 * unsorted. Dispose disposes each column list and then drops the outer list and the grid
 * reference.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid {
	internal class TSpansMemberLists : IDisposable {
		List<TSpansMemberList> FSpansMemberList;
		private TInternalGrid FGrid;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSpansMemberLists(int ACount, TInternalGrid AGrid) {
			FSpansMemberList = new List<TSpansMemberList>(ACount);
			FGrid = AGrid;
			for (int I = 0; I < ACount; I++) {
				FSpansMemberList.Add(new TSpansMemberList(FGrid, I));
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		static void Start(TCellSet ACellSet, int ACol) {
			
			// Sets the sorted column and the ascending direction between BeginUpdate and EndUpdate
			// on the cell set's grid.
			ACellSet.Grid.BeginUpdate();
			ACellSet.ValueSortedColumn = ACol;
			ACellSet.ValueSortingDirection = TValueSortingDirection.Ascending;
			ACellSet.Grid.EndUpdate();

		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void NextSortCondition(TCellSet ACellSet, int ACol) {
			// Each call moves one step along a cycle: unsorted, or sorted on another column, goes
			// to ascending on ACol; ascending goes to descending; descending goes back to
			// unsorted. Three calls with column 4, starting from unsorted, give ascending,
			// descending and then -1.
			if (ACellSet.ValueSortedColumn == -1) {
				TSpansMemberLists.Start(ACellSet, ACol);
				return;
			}
			if (ACellSet.ValueSortedColumn != ACol) {
				TSpansMemberLists.Start(ACellSet, ACol);
				return;
			}
			if (ACellSet.ValueSortingDirection == TValueSortingDirection.Ascending) {
				ACellSet.ValueSortingDirection = TValueSortingDirection.Descending;
				return;
			}
			if (ACellSet.ValueSortingDirection == TValueSortingDirection.Descending) {
				// Only the column is reset; the direction stays Descending until Start sets it
				// again.
				ACellSet.ValueSortedColumn = -1;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static void NonSortCondition(TCellSet ACellSet) {
			if (ACellSet != null) {
				ACellSet.ValueSortedColumn = -1;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void NulllAllBtns() {
			for (int I = 0; I < this.Count; I++) {
				for (int J = 0; J < this[I].Count; J++) {
					this[I][J].NillAllBtn();
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void ResetCalc() {
			for (int I = 0; I < this.Count; I++) {
				TSpansMemberList lst = this[I];
				for (int J = 0; J < lst.Count; J++) {
					lst[J].CalcedSizesText = false;
				}
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static bool Sorted(TCellSet ACellSet) {
			// A null cell set counts as unsorted, and SortedColumn returns -1 for it.
			return ((ACellSet != null) && ACellSet.ValueSortedColumn != -1);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static int SortedColumn(TCellSet ACellSet) {
			if (ACellSet != null)
				return ACellSet.ValueSortedColumn;
			return -1;
		}
		public TSpansMemberList this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FSpansMemberList[index]; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Clear() {
			// Empties the outer list only; the column lists are neither disposed nor cleared.
			for (int I = 0; I < FSpansMemberList.Count; I++) {
				FSpansMemberList.Clear();
			}
			
		}
		public int Count {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FSpansMemberList.Count; }
		}
		public TInternalGrid Grid {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FGrid; }
		}
		#region IDisposable Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			// Column lists are disposed before the outer list is emptied. Afterwards, Count and
			// the indexer fail on the null list.
			for (int I = 0; I < FSpansMemberList.Count; I++) {
				FSpansMemberList[I].Dispose();
			}
			this.Clear();
			FSpansMemberList = null;
			FGrid = null;
		}

		#endregion
	}
}
