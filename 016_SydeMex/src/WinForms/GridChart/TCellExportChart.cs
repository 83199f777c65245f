/*
 * Cell wrapper used by the chart grid export. The two constructors only pass their arguments to
 * the generic base, and ChangeCell sets BestWidthText to the pixel width of an image carried by an
 * empty cell.
 */
using System.Drawing;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TCellExportChart : TCell<TOLAPChartObsolete>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ChangeCell(TCell ACell)
        {
            IImagable img = ACell.Cell as IImagable;
            // Only a ctNone cell whose wrapped cell implements IImagable and has an image is
            // measured; every other cell leaves BestWidthText untouched.
            if (ACell.Cell.CellType == SydeMex.Common.TCellType.ctNone && img != null && img.Image != null)
            {
                 BestWidthText = img.Image.Width;
            }

        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCellExportChart(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
            : base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCellExportChart(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
            : base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect)
        {
        }
    }
}
