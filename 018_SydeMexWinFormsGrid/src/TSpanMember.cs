/*
 * Represents a member span that may cover several grid columns and rows and carry drill buttons.
 * Three rectangles hold the collapse, parent-child and next-level button areas: RectByBtn picks
 * one by action flag, NillAllBtn zeroes them and GetDrillBtnWidths sums their widths. Width,
 * Height and the four edges add in the extra columns and rows covered by ColSpan and RowSpan,
 * reading the grid's width and height arrays. Condition is Normal in every case, so members never
 * show as current or selected.
 */
using SydeMex.Common;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid {
	internal class TSpanMember : TSpanCellGrid, IDisposable {
		TPossibleDrillActions FPossibleDrillActions;
		Rectangle FRectNextLevl;
		Rectangle FRectParendCh, FRectCollapse;
		int FIndents;
		/// <summary>
		/// FFilterButton comes from the constructor; both fields are internal, and Close clears
		/// them.
		/// </summary>
		internal TgFilterGridButton FFilterButton, FHierCloseButton;
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TSpanMember(int ACol, int ARow, ICell ACell, TSettings ACCS, TSpanType AST, TInternalGrid AGrid, TgFilterGridButton AFilterButton)
			: base(ACol, ARow, ACell, ACCS, AST, AGrid) {
			FFilterButton = AFilterButton;
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public Rectangle RectByBtn(TPossibleDrillActions Kind) {
			// Flags are tested in a fixed order, so when Kind has several bits the first match
			// wins: Collapse | NextLevel returns RectCollapse. Filter and any other value also
			// return RectCollapse.
			if ((TPossibleDrillActions.Collapse & Kind) != 0) {
				return this.RectCollapse;
			} else if ((TPossibleDrillActions.ParentChiled & Kind) != 0) {
				return this.RectParendCh;
			} else if ((TPossibleDrillActions.NextLevel & Kind) != 0) {
				return this.RectNextLevl;
			} else if ((TPossibleDrillActions.Filter & Kind) != 0) {
				return this.RectCollapse;
			} else {
				return this.RectCollapse;
			}
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void NillAllBtn() {
			// After this, GetDrillBtnWidths returns 0 until the rectangles are assigned again.
			FRectCollapse = new Rectangle(0, 0, 0, 0);
			FRectParendCh = new Rectangle(0, 0, 0, 0);
			FRectNextLevl = new Rectangle(0, 0, 0, 0);
		}
		public int minAvalW {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Sums the widths of the columns after the first one in the span. At column 2 with
				// ColSpan 3 it adds ColWidths[3] and ColWidths[4]; with ColSpan 1 the loop does
				// not run and the result is 0.
				int result = 0;
				for (int I = this.FCol + 1; I < this.FCol + this.ColSpan; I++)
					result = result + this.Grid.ColWidths[I];
				return result;
			}
		}
		public int minAvalH {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Same as minAvalW but for rows: it sums the heights of the rows after the first
				// one covered and gives 0 for RowSpan 1.
				int result = 0;
				for (int I = this.FRow + 1; I < this.FRow + this.RowSpan; I++)
					result = result + this.Grid.RowHeights[I];
				return result;
			}
		}
		public int Indents {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FIndents;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FIndents = value;
			}
		}
		public TPossibleDrillActions PossibleDrillActions {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FPossibleDrillActions;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FPossibleDrillActions = value;
			}
		}
		public Rectangle RectCollapse {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FRectCollapse;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FRectCollapse = value;
			}
		}
		public Rectangle RectParendCh {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FRectParendCh;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FRectParendCh = value;
			}
		}
		public Rectangle RectNextLevl {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FRectNextLevl;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set {
				FRectNextLevl = value;
			}
		}
		public Rectangle RectCellColRow {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Holds grid coordinates, not pixels: X and Y are the start column and row, and
				// Width and Height are the spans.
				return new Rectangle(this.Col, this.Row, this.ColSpan, this.RowSpan);
			}
		}
		public TgFilterGridButton FilterButton {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				return FFilterButton;
			}
		}
		internal override TccCondition Condition {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Members ignore the grid's current cell and selection, unlike data spans.
				return TccCondition.Normal;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public void Dispose() {
			GC.SuppressFinalize(this);
			base.Close(true);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void Close(bool disposing) {
			base.Close(disposing);
			lock (this) {
				if (disposing) {
					// Drops both button references only when disposing, under a lock on this
					// object.
					FFilterButton = null;
					FHierCloseButton = null;
				}
			}
			base.Close(disposing);
		}
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal int GetDrillBtnWidths() {
			// Total width taken by the three drill buttons; zeroed rectangles contribute nothing.
			return (this.RectCollapse.Width + this.RectNextLevl.Width + this.RectParendCh.Width);
		}
		public override int Width {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				int result = base.Width;
				TSpanMember member = this;
				if (member != null) {
					if (member.ColSpan > 1) {
						int I = FCol + member.ColSpan - (FCol + 1);
						while (I > 0)
							result = result + this._Widths[FCol + I--];
					}
				}
				return result;
			}
		}
		public override int Height {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Works the same way as Width, over _Heights and RowSpan.
				int result = base.Height;
				TSpanMember member = this;
				if (member != null) {
					if (member.RowSpan > 1) {
						int I = FRow + member.RowSpan - (FRow + 1);
						while (I > 0)
							result = result + this._Heights[FRow + I--];
					}
				}
				return result;
			}
		}
		public override int Top {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				// Each edge returns 0 while the grid's cumulative height table is empty. Otherwise
				// Bottom and Right read the entry just past the last covered row or column, Row +
				// RowSpan and Col + ColSpan.
				if (Grid.HeightCumularr.Count != 0) {
					return Grid.HeightCumularr[Row];
				}
				return 0;
			}
		}
		public override int Left {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if (Grid.HeightCumularr.Count != 0) {
					return Grid.WidthCumularr[Col];
				}
				return 0;
			}
		}
		public override int Bottom {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if (Grid.HeightCumularr.Count != 0) {
					return Grid.HeightCumularr[Row + RowSpan];
				}
				return 0;
			}
		}
		public override int Right {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {
				if (Grid.HeightCumularr.Count != 0) {
					return Grid.WidthCumularr[Col + ColSpan];
				}
				return 0;
			}
		}
	}
}
