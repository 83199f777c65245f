/*
 * Supplies the grid-specific objects that the shared control code asks its factory for:
 * serializers, hierarchy and measure lists, settings, skins, dialogs, a cell set, export cells,
 * and one exporter per output format, all built around the Grid held by the base class. For PDF
 * export, PrepareExportToPDF must run before the export so that the three handlers are attached.
 * The prefix handler recomputes the conditional-format min/max from the exported cells and adds a
 * row of legend images. ChangeCell then paints conditional-format drawings into each PDF cell. The
 * suffix and ExportTo handlers reset the colorer's min/max afterwards.
 */
using SydeMex.WinForms.GridChart;
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
  internal class TInstanceFabricaGrid : TInstanceFabrica<TOLAPControlGeneral>
  {
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)] public TInstanceFabricaGrid(TOLAPControlGeneral AGrid) : base(AGrid) { }
    /// <summary>
    /// Has no backing field and reads the grid's internal slice grid through the converter on every
    /// access, so each call reflects the grid's current state.
    /// </summary>
    public TInternalGrid InternalGridInner
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get => OLAPToVM_AxisConverter.GetSliceGrid(this.Grid);
    }
    /// <summary>
    /// May be null; each export handler below checks it together with ShowExport before using the
    /// colorer.
    /// </summary>
    public TConditionalFormat ConditionalFormat
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get => OLAPToVM_AxisConverter.GetConditionalFormat(this.Grid);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TBaseOLAPGridSerializer GetSerializer(bool OnlyGraphicalPart) => new TOLAPGridSerializer(this.Grid, OnlyGraphicalPart);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TAPSIMPLEList GetHierarchyList(TPivotPanelType APivotPanelType)
    {
      // Column, row and page panels all get a new hierarchy list of the same type; any other panel
      // value throws.
      switch (APivotPanelType)
      {
        case TPivotPanelType.pptCol:
        case TPivotPanelType.pptRow:
        case TPivotPanelType.pptPage:
          return new TAPSIMPLEListHier();
        default: throw new Exception("Unexcepted TPivotPanelType value");
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TAPSIMPLEList GetMeasureList() => new TAPSIMPLEListMeasure();
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override System.IO.Stream GetResXmlStream(string AResourceName) => TCommonGrid.GetResXmlStream(AResourceName);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override void PrepareExportToPDF(TExportToPDF ATExportToPDF)
    {
      // Each handler is removed before it is added, so calling this method again on the same
      // exporter still leaves one subscription per event. Delegates built from the same instance
      // method compare equal, and removing one that is not attached does nothing.
      ATExportToPDF.OnExportTo -= new EventHandler(this.ExportToHandler);
      ATExportToPDF.OnExportPrefix -= new EventHandler(this.ExportPrefixHandler);
      ATExportToPDF.OnExportSuffix -= new EventHandler(this.ExportSuffixHandler);
      ATExportToPDF.OnExportTo += new EventHandler(this.ExportToHandler);
      ATExportToPDF.OnExportPrefix += new EventHandler(this.ExportPrefixHandler);
      ATExportToPDF.OnExportSuffix += new EventHandler(this.ExportSuffixHandler);
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override void ChangeCell(TExportToPDF AExportToPDFBase, TCell ACell, pdfPage pdfpage, rectangleElement pdfrect)
    {
      // Conditional-format drawings are applied only when a format exists, it is flagged for
      // export, and the exported cell wraps a grid cell.
      if (this.ConditionalFormat != null && this.ConditionalFormat.ShowExport && ACell.Cell != null)
      {
        // The pool is indexed by the grid cell's starting column and row, so a cell spanning
        // several columns or rows is looked up by its top-left position.
        TOICell oICell = this.InternalGridInner.OIColorer.OICellPool[new Point(ACell.Cell.StartColumn, ACell.Cell.StartRow)];
        if (oICell != null)
        {
          // Only actions that implement IOIDrawAble paint into the PDF rectangle; other actions
          // are skipped.
          foreach (TOIActionEmpty oIAction in oICell.OIActions)
          {
            IOIDrawAble iOIDrawAble = oIAction as IOIDrawAble;
            if (iOIDrawAble != null)
            {
              iOIDrawAble.Draw(pdfpage, pdfrect);
            }
          }
        }
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExportPrefixHandler(object sender, EventArgs e)
    {
      TExportBase tExportBase = (TExportBase)sender;
      // The colorer's min/max is rebuilt from the cells being exported so that colours match the
      // exported range. The suffix and ExportTo handlers later call MaxMinFroGridReset.
      if (this.ConditionalFormat != null && this.ConditionalFormat.ShowExport)
      {
        this.InternalGridInner.OIColorer.MaxMinFromExport(tExportBase.Cells2Dim);
      }
      if (tExportBase != null)
      {
        TPage tPage = new TPage(tExportBase, null);
        TRow tRow = new TRow(tExportBase);
        System.Collections.Generic.IEnumerable<Image> legendImages = tExportBase.OLAPExport.GetLegendImages();
        // The page and the legend row are added to the composition only when there is at least one
        // legend image, so an export without a legend gets no empty row.
        if (System.Linq.Enumerable.Any<Image>(legendImages))
        {
          tPage.Add(tRow);
          tExportBase.Composition.Add(tPage);
          int imageIndex = 0;
          int left = 0;
          foreach (Image value in legendImages)
          {
            // Images are laid out left to right in one row with a 2-unit gap, e.g. widths 40 and
            // 30 give Left values 0 and 42; imageIndex gives each image its sequence index.
            TCell_Image item = new TCell_Image(null, tExportBase, new T_Legend(null, tExportBase.Options), imageIndex++)
            {
              View =
                            {
                                BorderColor = Color.Transparent,
                                BorderWidth = 0f
                            },
              Image = value,
              Left = left
            };
            left += item.Width + 2;
            tRow.Add(item);
          }
        }
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExportSuffixHandler(object sender, EventArgs e)
    {
      // Calls MaxMinFroGridReset, which pairs with the MaxMinFromExport call made in the prefix
      // handler.
      if (this.ConditionalFormat != null && this.ConditionalFormat.ShowExport)
      {
        this.InternalGridInner.OIColorer.MaxMinFroGridReset();
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private void ExportToHandler(object sender, EventArgs e)
    {
      // Makes the same reset when the exporter raises OnExportTo, under the same format and
      // ShowExport check.
      if (this.ConditionalFormat != null && this.ConditionalFormat.ShowExport)
      {
        this.InternalGridInner.OIColorer.MaxMinFroGridReset();
      }
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TSettingsAll GetSettingsAll() => new TSettingsFull(this.Grid);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TSkinFactoryBase GetSkinFactory() => new TSkinFactory(this.Grid);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TSettingsDialogBase GetSettingsDialog() => new TSettingsDialog(this.Grid, true);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TExportBase GetExporter(TConvertType AConvertType, TOLAPControlGeneral AGrid, TOLAPExportBase OE)
    {
      // Every image format is caught first through ItsImage. The remaining formats are matched one
      // by one against single values, and any value not listed throws.
      if (AConvertType.ItsImage)
      {
        return new TExportToImage(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctTXT)
      {
        return new TExportToText(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctCSV)
      {
        return new TExportToCSV(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctHTML)
      {
        return new TExportToHTMLBase(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctXML)
      {
        return new TExportToXML(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctXLS)
      {
        return new TExportToXLS(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctXLSX)
      {
        return new TExportToXLSX(this.Grid, OE);
      }
      if (AConvertType == TConvertType.ctPDF)
      {
        return new TExportToPDF(this.Grid, OE);
      }
      throw new Exception("Unexpected TConvertType value!");
    }
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TExportToPrintBase GetExportToPrint(TOLAPExportBase AOLAPExport) => new TExportToPrintGrid(this.Grid, AOLAPExport);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TCellSet CreateCellset() => new TCellSet(this.Grid);
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY) => new TCellExportGrid(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
    /// <summary>
    /// This overload matches the one above but also passes an explicit rectangle to the export
    /// cell.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect) => new TCellExportGrid(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
  }
}
