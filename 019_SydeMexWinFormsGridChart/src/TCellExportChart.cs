/*
 * Export cell for chart grids whose only rule beyond the generic export cell is this: when the
 * source cell is an image cell with a non-null image, BestWidthText becomes that image's pixel
 * width.
 */
using System.Drawing;

namespace SydeMex.WinForms.GridChart
{
  internal class TCellExportChart : TCell<TOLAPChart>
  {
    internal override void ChangeCell(TCell ACell)
    {
      var anImage = ACell.Cell as SydeMex.Common.IImagable;
      if ((ACell.Cell.CellType == SydeMex.Common.TCellType.Image) && (anImage != null) && (anImage.Image != null))
        BestWidthText = anImage.Image.Width;
    }

    public TCellExportChart(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
      : base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY)
    {
    }

    public TCellExportChart(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
      : base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect)
    {
    }

  }
}
