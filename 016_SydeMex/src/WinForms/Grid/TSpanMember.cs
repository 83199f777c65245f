using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	internal class TSpanMember : TSpanCellGrid
	{
		public IMemberCell MemberCell
		{
			get { return Cell as IMemberCell; }
		}

		public TSpanMember(int ACol, int ARow, ICell ACell, TSettings ACCS, TSpanType AST, TInternalGrid AGrid, TgFilterGridButton AFilterButton)
			: base(ACol, ARow, ACell, ACCS, AST, AGrid)
		{
			FFilterButton = AFilterButton;
		}

		/// <summary>
		/// Kind is tested as flags in the order collapse, child, next; the first bit set wins, and
		/// no bit falls back to the collapse rectangle.
		/// </summary>
		public Rectangle RectByBtn(TPossibleDrillActions Kind)
		{
			if ((((int)TPossibleDrillActions.esCollapsed & (int)Kind)) != 0)
				return RectCollapse;

			if ((((int)TPossibleDrillActions.esParentChild & (int)Kind)) != 0)
				return RectParendCh;

			if ((((int)TPossibleDrillActions.esNextLevel & (int)Kind)) != 0)
				return RectNextLevl;

			return RectCollapse;
		}

		public void NillAllBtn()
		{
			RectCollapse = new Rectangle(0, 0, 0, 0);
			RectParendCh = new Rectangle(0, 0, 0, 0);
			RectNextLevl = new Rectangle(0, 0, 0, 0);
		}

		/// <summary>
		/// Sum of the widths of the spanned columns after the first, e.g. Col 2 with ColSpan 3 adds
		/// ColWidths[3] and ColWidths[4].
		/// </summary>
		public int minAvalW
		{
			get
			{
				int Result = 0;
				for (int i = FCol + 1; i < (FCol + ColSpan); i++)
					Result += Grid.ColWidths[i];
				return Result;
			}
		}

		public int minAvalH
		{
			get
			{
				int Result = 0;
				for (int i = FRow + 1; i < (FRow + RowSpan); i++)
					Result += Grid.RowHeights[i];
				return Result;
			}
		}

		public int Indents { get; set; }

		public TPossibleDrillActions PossibleDrillActions { get; set; }

		public Rectangle RectCollapse { get; set; }

		public Rectangle RectParendCh { get; set; }

		public Rectangle RectNextLevl { get; set; }

		/// <summary>
		/// Holds column, row and the spans in place of pixel coordinates.
		/// </summary>
		public Rectangle RectCellColRow
		{
			get
			{
				return new Rectangle(Col, Row, ColSpan, RowSpan);
			}
		}

		internal TgFilterGridButton FFilterButton;
		internal TgFilterGridButton FHierCloseButton;

		public TgFilterGridButton FilterButton
		{
			get { return this.FFilterButton; }
		}

		internal override TccCondition Condition
		{
			get { return TccCondition.ccUsual; }
		}

		protected override void Close(bool disposing)
		{
			base.Close(disposing);
			lock (this)
			{
				// References are cleared only once the base close has finished disposing.
				if (disposing && this.IsDisposeFinish)
				{
					FFilterButton = null;
					FHierCloseButton = null;
				}
			}
		}

		internal int GetDrillBtnWidths()
		{
			return this.RectCollapse.Width + this.RectNextLevl.Width + this.RectParendCh.Width;
		}
		/// <summary>
		/// The base width is extended by every extra spanned column: mCount starts at ColSpan - 1
		/// and counts down to 1.
		/// </summary>
		public override int Width
		{
			get
			{
				int ResultW = base.Width;
				TSpanMember e = this;
				if (e != null)
				{
					bool _is1 = e.ColSpan > 1;
					if (_is1)
					{
						int mCount = FCol + e.ColSpan - (FCol + 1);
						while (mCount > 0)
						{
							ResultW += _Widths[FCol + mCount];
							mCount--;
						}
					}
				}
				return ResultW;
			}
		}

		/// <summary>
		/// Same as Width, but over the extra spanned rows.
		/// </summary>
		public override int Height
		{
			get
			{
				int ResultH = base.Height;
				TSpanMember e = this;
				if (e != null)
				{
					bool _is1 = e.RowSpan > 1;
					if (_is1)
					{
						int mCount = FRow + e.RowSpan - (FRow + 1);
						while (mCount > 0)
						{
							ResultH += _Heights[FRow + mCount];
							mCount--;
						}
					}
				}
				return ResultH;
			}
		}

		/// <summary>
		/// The cumulative arrays hold the start offset of each row or column, so index Row +
		/// RowSpan is the edge just past the span; when they are empty, every edge is 0.
		/// </summary>
		public override int Top
		{
			get
			{
				if (Grid.HeightCumularr.Count != 0)
					return Grid.HeightCumularr[Row];
				else
					return 0;
			}
		}

		public override int Left
		{
			get
			{
				if (Grid.WidthCumularr.Count != 0)
					return Grid.WidthCumularr[Col];
				else
					return 0;
			}
		}

		public override int Bottom
		{
			get
			{
				if (Grid.HeightCumularr.Count != 0)
					return Grid.HeightCumularr[Row + RowSpan];
				else
					return 0;
			}
		}

		public override int Right
		{
			get
			{
				if (Grid.WidthCumularr.Count != 0)
					return Grid.WidthCumularr[Col + ColSpan];
				else
					return 0;
			}
		}

		internal override void DrawBase()
		{
			base.DrawBase();
		}
	}
}
