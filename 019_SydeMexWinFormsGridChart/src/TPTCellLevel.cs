/*
 * Level header cell in the fixed columns. It accepts only Level cells and stacks vertically by the
 * PTRows height table that TPTColumn.Add grows. It scales its horizontal extent by the Y axis
 * ratio in ConvertToZoom, and always draws its text unrotated.
 */
using System;
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	internal class TPTCellLevel : TPTCellCol
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
		public TPTCellLevel(TChartsInternalGrid AChartGrid, ICell ACell) : base(AChartGrid, ACell)
		{
            // The base check on StartColumn runs first, so a cell failing both checks throws from
            // the base constructor.
            if (ACell.CellType != TCellType.Level)
            {
				throw new ArgumentException("this ACell unavaliable!");
            }
		}
		
        [MethodImpl(MethodImplOptions.NoInlining)]
		private int ConvertToZoom(int AParam)
		{
			// The factor is AxisSize.Width / MinSizeFar + 1: width 100 and MinSizeFar 50 give 3,
			// so 20 becomes 60. Convert.ToInt32 rounds halves to even, and a MinSizeFar of 0 makes
			// the factor non-finite, so the conversion throws OverflowException.
			double Diff = Parent.ListY.AxisSize.Width * 1d / Parent.ListY.MinSizeFar + 1d;
			return Convert.ToInt32(AParam * Diff);
		}
		
		public override int Top
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				int result = 0;
                // Sums the heights of rows 0 to StartRow - 1 from the PTRows table.
                for (int i = 0; i < Cell.StartRow; i++)
				{
                    result += Parent.PTRows.Heights[i];
				}
				return result;
			}
		}
		
		public override int Left
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ConvertToZoom(base.Left);
			}
		}
		
		public override int Width
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return ConvertToZoom(base.Width);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected internal set
			{
			}
		}
		
		public override int Height
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Parent.HeightsRows(Cell.StartRow, Cell.StartRow + Cell.RowSpan - 1);
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			protected set
			{
			}
        }
        
		[MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawTextDirected(Graphics g, Rectangle Clip)
        {
            // Ignores the chart's Y text direction, unlike the base class.
            TDrawRouting.DrawTextImage(g, DrawData);
        }
	}
}
