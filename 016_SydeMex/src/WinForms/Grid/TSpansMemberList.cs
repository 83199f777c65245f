using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	internal class TSpansMemberList : TCustomSpansList
	{
		private struct RangeLine
		{
			public int StartLine;
			public int EndLine;
			public int MiddleLine;
		}

		public int Column { get { return FMemberCol; } }

		private int FMemberCol;

		public TSpansMemberList(TInternalGrid AGrid, int ACol) : base()
		{
			Grid = AGrid;
			FMemberCol = ACol;
		}

		public int BtnAdd { get; set; }

		public int OptimW { get; set; }

		public int MinColWidthData { get; set; }

		public int minWidthColumn { get; set; }

		public TInternalGrid Grid { get; set; }

		public TSpanMember this[int index]
		{
			get
			{
				return (TSpanMember)FList[index];
			}
			set
			{
				FList[index] = value;
			}
		}

		/// <summary>
		/// With ANextAfterThis, returns the next item by its index, or null after the last one.
		/// Otherwise it searches, assuming the items are sorted by Row.
		/// </summary>
		internal TSpanMember GetItemByRealRow(int ARow, TSpanMember ANextAfterThis)
		{
			TSpanMember res;
			if (ANextAfterThis != null)
			{
				int indx = ANextAfterThis.IndexOf;
				if (indx < (Count - 1))
					res = this[indx + 1];
				else
					return null;
				return res;
			}
			int startx = 0, endx = Count - 1, mid = -1;
			RangeLine rLalready = new RangeLine();
			RangeLine rLCurr = new RangeLine();
			while (startx < (endx + 1))
			{
				mid = (endx + startx) / 2;

				res = this[startx];
				if (res.Row == ARow)
					return res;

				res = this[endx];
				if (res.Row == ARow)
					return res;

				res = this[mid];
				if (res.Row == ARow)
					return res;

				// The bounds move to mid, not past it, so the range can stop shrinking; a repeat
				// of the same start, middle and end forces both ends inward so the loop ends.
				if (res.Row < ARow)
					startx = mid;
				else
					endx = mid;

				if ((rLalready.StartLine == startx) && (rLalready.MiddleLine == mid) && (rLalready.EndLine == endx))
				{
					startx++;
					endx--;
				}
				rLCurr.StartLine = startx;
				rLCurr.MiddleLine = mid;
				rLCurr.EndLine = endx;
				rLalready = rLCurr;
			}

			return null;
		}

		internal TSpanMember GetItemByRealRow(int ARow)
		{
			return this.GetItemByRealRow(ARow, null);
		}

		/// <summary>
		/// Matches by start column and row, not by reference; the first match in list order wins.
		/// </summary>
		internal TSpanMember GetItemByICell(ICell Aicell)
		{
			ICell _icell;
			for (int i = 0; i < Count; i++)
			{
				_icell = this[i].Cell;
				if (_icell.StartColumn == Aicell.StartColumn &&
					_icell.StartRow == Aicell.StartRow)
					return this[i];
			}
			return null;
		}

		protected override void Close(bool disposing)
		{
			// The base close has already set FList to null, so List is null here and the early
			// return is taken.
			base.Close(disposing);
			lock (this)
			{
				if (disposing)
				{
					if (List == null)
						return;

					for (int m = 0; m < List.Count; m++)
					{
						TCustomSpan eCS = List[m];
						if (eCS != null)
							eCS.Dispose();
					}
					List.Clear();
					FList = null;
				}
			}
		}
	}
}
