/*
 * Supplies the analysis grid's export pieces: it picks an exporter class by convert type and
 * cell-set mode, and builds export cells, print exporters and cell sets. For PDF it hooks three
 * exporter events. When conditional formats are set to show in exports, the prefix handler
 * computes the colorer's max and min from the exporter's cells, and the export-to and suffix
 * handlers reset them. The prefix handler also adds a page holding one row of legend images.
 * ChangeCell then draws each drawable conditional-format action of a cell into that cell's PDF
 * rectangle.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms.Analysis
{
  class InstanceFabricaAnalysis : TInstanceFabrica<TOLAPAnalysis>
  {
    public InstanceFabricaAnalysis(TOLAPAnalysis AGrid) : base(AGrid) { }

    internal override void PrepareExportToPDF(TExportToPDF ATExportToPDF)
    {
      // Each handler is removed before it is added, so repeated calls on the same exporter leave
      // one subscription per event. Removing a handler that was never attached does nothing.
      ATExportToPDF.OnExportTo -= AExportTo;
      ATExportToPDF.OnExportPrefix -= PrefixAndSuffix;
      ATExportToPDF.OnExportSuffix -= AExportToResetMaxMin;
      ATExportToPDF.OnExportTo += AExportTo;
      ATExportToPDF.OnExportPrefix += PrefixAndSuffix;
      ATExportToPDF.OnExportSuffix += AExportToResetMaxMin;
    }

    internal override void ChangeCell(TExportToPDF AExportToPDFBase, TCell ACell, pdfPage pdfpage,
      rectangleElement pdfrect)
    {
      if (Grid != null && Grid.OLAPGridSettings.ConditionalFormat.ShowExport && ACell.Cell != null)
      {
        // The pool is keyed by the cell's start column and start row, so a cell spanning several
        // grid cells uses the entry at its top-left corner.
        TOICell oiCell =
          Grid.InternalGridInner.OIColorer.OICellPool[new System.Drawing.Point(ACell.Cell.StartColumn,
            ACell.Cell.StartRow)];
        if (oiCell != null)
          foreach (TOIActionEmpty action in (oiCell).OIActions)
          {
            // Actions that do not implement IOIDrawAble are skipped. Drawable ones draw in list
            // order onto the same rectangle.
            var toiDrawAble = action as IOIDrawAble;
            if (toiDrawAble != null)
              toiDrawAble.Draw(pdfpage, pdfrect);
          }
      }
    }


    private void PrefixAndSuffix(object a, EventArgs b)
    {
      var exporter = (TExportBase)a;

      // The max and min come from the exporter's own cells rather than the on-screen grid.
      if (Grid != null && Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
        Grid.InternalGridInner.OIColorer.MaxMinFromExport(exporter.Cells2Dim);

      if (exporter != null)
      {
        var page = new TPage(exporter, null);
        var pRow = new TRow(exporter);
        IEnumerable<System.Drawing.Image> images =  exporter.OLAPExport.GetLegendImages();
        // With no legend images, no page or row is added to the composition.
        if (images.Any())
        {
          page.Add(pRow);
          exporter.Composition.Add(page);
          int imageColumn = 0;
          int leftAdd = 0;
          foreach (var img in images)
          {
            // Each image cell gets the next column index, starting at 0.
            var t = new GridChart.TCell_Image(null, exporter, new GridChart.T_Legend(null, exporter.Options), imageColumn++);
            t.View.BorderColor = System.Drawing.Color.Transparent;
            t.View.BorderWidth = 0;
            t.Image = img;
            t.Left = leftAdd;
            // Images are laid out left to right with a 2-unit gap. For example, widths 40 and 30
            // give lefts 0 and 42.
            leftAdd += t.Width + 2;
            pRow.Add(t);
          }
        }
      }
    }

    internal override TExportBase GetExporter(TConvertType AConvertType, TOLAPControlGeneral AGrid,
      TOLAPExportBase OE)
    {
      if (Grid.CellsetMode == TCellsetMode.cmChart)
      {
        // Only the HTML chart exporter is built with the AGrid argument; every other exporter here
        // uses Grid.
        if (AConvertType == TConvertType.ctHTML)
          return new GridChart.TExportToHTMLChart(AGrid, OE);
        if (AConvertType.ItsImage)
          return new GridChart.TExportToImageChart(Grid, OE);
        //for all other TConvertType, they are not supported in chart mode, so move into default action.
      }

      if (AConvertType.ItsImage)
        return new TExportToImage(Grid, OE);
      if (AConvertType == TConvertType.ctTXT)
        return new TExportToText(Grid, OE);
      if (AConvertType == TConvertType.ctCSV)
        return new TExportToCSV(Grid, OE);
      if (AConvertType == TConvertType.ctHTML)
        return new TExportToHTMLBase(Grid, OE);
      if (AConvertType == TConvertType.ctXML)
        return new TExportToXML(Grid, OE);
      if (AConvertType == TConvertType.ctXLS)
        return new TExportToXLS(Grid, OE); //XLS 
      if (AConvertType == TConvertType.ctXLSX)
        return new TExportToXLSX(Grid, OE); //XLSX 
      if (AConvertType == TConvertType.ctPDF)
        return new TExportToPDF(Grid, OE);
      // A convert type matched by none of the checks above ends here.
      throw new Exception("Unexpected TConvertType value!");
    }

    private void AExportToResetMaxMin(object a, EventArgs b)
    {
      if (Grid != null && Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
        Grid.InternalGridInner.OIColorer.MaxMinFroGridReset();
    }

    /// <summary>
    /// Does the same reset as AExportToResetMaxMin, but is bound to OnExportTo.
    /// </summary>
    private void AExportTo(object a, EventArgs b)
    {
      if (Grid != null && Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
        Grid.InternalGridInner.OIColorer.MaxMinFroGridReset();
    }

    /// <summary>
    /// Both overloads build a TCellExportGrid. The second also passes an explicit rectangle.
    /// </summary>
    internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX,
      int ADeltaY) {
      return new TCellExportGrid(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
    }
    internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX,
      int ADeltaY, System.Drawing.Rectangle ARect)
    {
      return new TCellExportGrid(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
    }

    internal override TExportToPrintBase GetExportToPrint(TOLAPExportBase AOLAPExport)
    {
      // The grid mode prints with the grid's conditional formats, the chart mode without.
      if (Grid.CellsetMode != TCellsetMode.cmGrid)
        return new TExportToPrintBase(Grid, AOLAPExport);
      return new TExportToPrintGrid(Grid, AOLAPExport);
    }

    internal override TCellSet CreateCellset()
    {
      return new TCellSet(Grid);
    }
  }
}
