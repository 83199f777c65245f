using System.Drawing;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
	/// <summary>
	/// Single data cell; it always spans one row and one column, so its bottom and right edges come
	/// from index + 1.
	/// </summary>
	internal class TSpanData : TSpanCellGrid
	{
		private bool FItsCalcMember = false;
		private int FCalcValue = 0;
        public bool EnabledSelection { get; set; }

        private TOICell FOICell;
		internal TOICell OICell
		{
			get { return FOICell; }
			set { FOICell = value; }
		}

		protected override void Close(bool disposing)
		{
			FOICell = null;
			base.Close(disposing);
		}

		public TSpanData(IDataCell ACell,
			TSettings ADS, TSpanType AST, TInternalGrid AGrid)
			: base(ACell.StartColumn, ACell.StartRow, ACell, ADS, AST, AGrid)
		{
		}

		public bool ItsCalcMember
		{
			get { return FItsCalcMember; }
			set { FItsCalcMember = value; }
		}

		public int CalcValue
		{
			get { return FCalcValue; }
			set { FCalcValue = value; }
		}

		public Size MinSize
		{
			get
			{
				return MinSizeUniversal(DBU.StringOnce);
			}
		}

		internal override TccCondition Condition
		{
			get
			{
				// A cell in the selection counts as selected only when it is not the current cell;
				// the current cell is always focused.
				if ((FCol != Grid.Col || FRow != Grid.Row))
				{
					if (TCommon.PointInRect(FCol, FRow, Grid.SelectionInternal))
						return TccCondition.ccSelected;
				}
				if (FCol == Grid.Col && FRow == Grid.Row)
					return TccCondition.ccFocused;
				else
					return TccCondition.ccUsual;
			}
		}

		internal TDrawDataChangeAbleCell DrawDataChangeble()
		{
			return (TDrawDataChangeAbleCell)DrawData.DrawDataChangeble;
		}

		/// <summary>
		/// Unlike member cells, there is no guard for empty cumulative arrays, so they must be
		/// filled before the edges are read.
		/// </summary>
		public override int Top
		{
			get
			{
				return Grid.HeightCumularr[Row];
			}
		}

		public override int Left
		{
			get
			{
				return Grid.WidthCumularr[Col];
			}
		}

		public override int Bottom
		{
			get
			{
				return Grid.HeightCumularr[Row + 1];
			}
		}

		public override int Right
		{
			get
			{
				return Grid.WidthCumularr[Col + 1];
			}
		}
	}
}
