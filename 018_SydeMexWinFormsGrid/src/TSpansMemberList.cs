/*
 * Holds the member spans of one grid column, along with that column's index, its grid and several
 * sizing values that are only stored here. GetItemByRealRow finds a member by row, or the one that
 * follows a given member. GetItemByICell finds a member by the start cell of its ICell. Close
 * releases the list under a lock.
 */
using System;
using System.Collections.Generic;

namespace SydeMex.WinForms.Grid {
	internal class TSpansMemberList : TCustomSpansList, IDisposable {
		private int FOptimW;
		private int FBtnAdd;
		private int FMinColWidthData;
		private int FminWidthColumn;
		private int FColumn;
		private TInternalGrid FGrid;
		public int Column {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FColumn; }
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSpansMemberList(TInternalGrid AGrid, int ACol)
			: base() {
			FGrid = AGrid;
			FColumn = ACol;
		}
		public int BtnAdd {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FBtnAdd; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { FBtnAdd = value; }
		}
		public int OptimW {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FOptimW; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { FOptimW = value; }
		}
		public int MinColWidthData {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FMinColWidthData; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { FMinColWidthData = value; }
		}
		public int minWidthColumn {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FminWidthColumn; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { FminWidthColumn = value; }
		}

		public TInternalGrid Grid {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return FGrid; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { FGrid = value; }
		}

		public TSpanMember this[int index] {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return (TSpanMember)List[index]; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { List[index] = value; }
		}

		private struct TSearch {
			public int L, R, C;
		}

		/// <summary>
		/// Assumes members are ordered by ascending Row. When ANextAfterThis is given, ARow is
		/// ignored and the member after it by IndexOf is returned, or null when it is the last one.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TSpanMember GetItemByRealRow(int ARow, TSpanMember ANextAfterThis) {
			TSpanMember result;
			TSearch S;
			TSearch PS;
			int RET;
			int index;

			S = new TSearch();

			PS = new TSearch();


			TSpanMember member = ANextAfterThis;
			if (member != null) {
				index = member.IndexOf;
				if (index < Count - 1)
					result = this[index + 1];
				else
					result = null;
				return result;
			}
			RET = 0;
			S.L = 0;
			// An empty list gives R = -1, so the loop does not run and the result is null.
			S.R = Count - 1;
			while (S.L < (S.R + 1)) {
				S.C = ((S.R + S.L) / 2);
				// Each pass checks both ends and the midpoint, then moves one end onto the
				// midpoint rather than past it. A pass can therefore leave the range unchanged.
				if (this[S.L].Row == ARow) {
					RET = S.L;
					return this[RET];
				}
				if (this[S.R].Row == ARow) {
					RET = S.R;
					return this[RET];
				}
				if (this[S.C].Row == ARow) {
					RET = S.C;
					return this[RET];
				}


				if (this[S.C].Row < ARow)
					S.L = S.C;
				else
					S.R = S.C;

				// When a pass changes nothing, both ends step inward to force progress. For rows
				// 0, 2, 5 and ARow 3, the first pass moves L to 1. The second pass repeats (L 1, R
				// 2, C 1), so L becomes 2 and R becomes 1, the loop ends and null is returned.
				if ((PS.L == S.L) && (PS.C == S.C) && (PS.R == S.R)) {
					S.L = (S.L + 1);
					S.R = (S.R - 1);
				}
				// TSearch is a struct, so this copies the three values for the next comparison.
				PS = S;
			}

			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TSpanMember GetItemByRealRow(int ARow) {
			return this.GetItemByRealRow(ARow, null);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TSpanMember GetItemByICell(ICell Aicell) {
			// Linear scan that returns the first member whose cell starts at the same column and
			// row, or null if there is none.
			ICell c;
			for (int i = 0; i < this.Count; i++) {
				c = this[i].Cell;
				if (c.StartColumn == Aicell.StartColumn
					&& c.StartRow == Aicell.StartRow) {
					return this[i];
				}
			}
			return null;
		}

		#region IDisposable Members

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Close(bool disposing) {
			base.Close(disposing);
			int I;
			TCustomSpan it;
			lock (this) {
				if (disposing) {
					// Returns early once the list has been set to null.
					if (FList == null) return;
					for (I = 0; I < List.Count; I++) {
						it = (TCustomSpan)List[I];
						if (it != null) {
							it.Dispose();
						}
					}
					Clear();
					FList = null;
				}
			}
		}

		#endregion
	}
}
