/*
 * Represents one data cell of the grid as a span, placed at the start column and row of the
 * IDataCell it wraps. Condition decides how the cell is drawn by comparing its position with the
 * grid's current cell and selection. The edge properties read pixel offsets from the grid's
 * cumulative width and height tables. ItsCalcMember, CalcValue, EnabledSelection and OICell are
 * only stored here, for other code to set and read.
 */
using SydeMex.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid {
	internal class TSpanData : TSpanCellGrid, IDisposable {
		bool FItsCalcMember;
		int FCalcValue;
		TOICell _OICell;
		bool _EnabledSelection;
		public bool EnabledSelection {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _EnabledSelection; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _EnabledSelection = value; }
		}
		internal TOICell OICell {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return _OICell; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { _OICell = value; }
		}
		/// <summary>
		/// The cell is cast to ICell only to read its StartColumn and StartRow, which become this
		/// span's column and row.
		/// </summary>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSpanData(IDataCell ACell, TSettings ADS, TSpanType AST, TInternalGrid AGrid)
			: base(((ICell)ACell).StartColumn, ((ICell)ACell).StartRow, ACell, ADS, AST, AGrid) {
		}

		public bool ItsCalcMember {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FItsCalcMember;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FItsCalcMember = value;
			}
		}
		public int CalcValue {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FCalcValue;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FCalcValue = value;
			}
		}
		public Size MinSize {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// DBU.StringOnce is passed unchanged to the base class's MinSizeUniversal, which
				// produces the result.
				Size sz = DBU.StringOnce;
				return base.MinSizeUniversal(sz);
			}
		}
		internal override TccCondition Condition {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// The current cell is tested after the selection check, so it is never reported as
				// Selected. With the current cell at column 2, row 3 and a selection covering it,
				// cell (2,3) gives Current while cell (3,3) gives Selected.
				if ((this.FCol != this.Grid.Col) || (this.FRow != this.Grid.Row)) {
					if (TCommon.PointInRect(this.FCol, this.FRow, this.Grid.SelectionInternal))
						return TccCondition.Selected;
				}
				if ((this.FCol == this.Grid.Col) && (this.FRow == this.Grid.Row))
					return TccCondition.Current;
				return TccCondition.Normal;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TDrawDataChangeAbleCell DrawDataChangeble() {
			TDrawDataChangeAbleCell result;
			TDrawDataBase drawData = this.DrawData;
			// The cast throws InvalidCastException if the draw data holds a non-null object of
			// another type.
			result = (TDrawDataChangeAbleCell)(drawData.DrawDataChangeble);
			return result;
		}
		public override int Top {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Top reads entry Row and Bottom reads entry Row+1, and Left and Right do the same
				// with Col. A data span's edges therefore take no RowSpan or ColSpan into account,
				// unlike member spans.
				return Grid.HeightCumularr[Row];
			}
		}
		public override int Left {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return Grid.WidthCumularr[Col];
			}
		}
		public override int Bottom {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return Grid.HeightCumularr[Row + 1];
			}
		}
		public override int Right {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return Grid.WidthCumularr[Col + 1];
			}
		}
	}
}
