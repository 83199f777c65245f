/*
 * Supplies the grid-specific objects that the generic factory base asks for: serializers,
 * hierarchy and measure lists, the cell set, settings, skin and dialog objects, export cells,
 * print exporters, and an exporter chosen by output format. PDF export also gets
 * conditional-format support. PrepareExportToPDF subscribes three handlers to the exporter. The
 * prefix handler makes the grid's colorer compute maximum and minimum values from the exported
 * cells, and ChangeCell draws each cell's drawable conditional-format actions onto the PDF. The
 * other two handlers reset the colorer to the grid's own ranges. Every step is skipped unless
 * conditional formatting is enabled for export.
 */
namespace SydeMex.WinForms.Grid
{
    using System;
    using System.Drawing;
    using System.IO;
    using System.Runtime.CompilerServices;

    internal class TInstanceFabricaGrid : TInstanceFabrica<TOLAPGrid>
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TInstanceFabricaGrid(TOLAPGrid AGrid) : base(AGrid)
        {
        }

        /// <summary>
        /// Only forwards to the base implementation, adding no grid-specific behaviour.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TBaseOLAPGridSerializer GetForAppearance()
        {
            return base.GetForAppearance();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TBaseOLAPGridSerializer GetSerializer(bool OnlyGraphicalPart)
        {
            // OnlyGraphicalPart is passed straight to the serializer, which decides what gets
            // written.
            return new TOLAPGridSerializer(base.Grid, OnlyGraphicalPart);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TAPSIMPLEList GetHierarchyList(TPivotPanelType APivotPanelType)
        {
            // Row, column and header panels share the same hierarchy list type; any other panel
            // type throws.
            switch (APivotPanelType)
            {
                case TPivotPanelType.piRow:
                case TPivotPanelType.piColumn:
                case TPivotPanelType.piHeader:
                    return new TAPSIMPLEListHier();
            }
            throw new Exception("Unexcepted TPivotPanelType value");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TAPSIMPLEList GetMeasureList()
        {
            return new TAPSIMPLEListMeasure();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCellSet CreateCellset()
        {
            return new TCellSet(base.Grid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override Stream GetResXmlStream(string AResourceName)
        {
            return TCommonGrid.GetResXmlStream(AResourceName);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void PrepareExportToPDF(TExportToPDF ATExportToPDF)
        {
            // Each call adds another set of handlers, so preparing the same exporter twice would
            // run every handler twice.
            ATExportToPDF.OnExportTo += new EventHandler(this.pdf_OnExportTo);
            ATExportToPDF.OnExportPrefix += new EventHandler(this.pdf_OnExportPrefix);
            ATExportToPDF.OnExportSuffix += new EventHandler(this.pdf_OnExportSuffix);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ChangeCell(TExportToPDF AExportToPDFBase, TCell ACell, pdfPage pdfpage, rectangleElement pdfrect)
        {
            // Formatting is applied only when it is enabled for export and the export cell wraps a
            // grid cell; the pool is looked up by that cell's starting column and row.
            if ((base.Grid != null) && base.Grid.OLAPGridSettings.ConditionalFormat.ShowExport && (ACell.Cell != null))
            {
                TOICell cell;
                cell = base.Grid.InternalGridInner.OIColorer.OICellPool[new Point(ACell.Cell.StartColumn, ACell.Cell.StartRow)];
                if (cell != null)
                {
                    // Only actions that implement IOIDrawAble are painted into the PDF rectangle;
                    // all others are ignored.
                    foreach (TOIActionEmpty empty in cell.OIActions)
                    {
                        IOIDrawAble able;
                        able = empty as IOIDrawAble;
                        if (able != null)
                        {
                            able.Draw(pdfpage, pdfrect);
                        }
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pdf_OnExportPrefix(object sender, EventArgs e)
        {
            TExportBase base2;
            // The sender must be a TExportBase or the cast throws; its Cells2Dim supplies the
            // cells from which the colorer takes its range.
            base2 = (TExportBase)sender;
            if ((base.Grid != null) && base.Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
            {
                base.Grid.InternalGridInner.OIColorer.MaxMinFromExport(base2.Cells2Dim);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pdf_OnExportSuffix(object sender, EventArgs e)
        {
            if ((base.Grid != null) && base.Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
            {
                // Puts the colorer back on ranges computed from the grid after the export-specific
                // range was used.
                base.Grid.InternalGridInner.OIColorer.MaxMinFroGridReset();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void pdf_OnExportTo(object sender, EventArgs e)
        {
            if ((base.Grid != null) && base.Grid.OLAPGridSettings.ConditionalFormat.ShowExport)
            {
                // Performs the same reset as the suffix handler.
                base.Grid.InternalGridInner.OIColorer.MaxMinFroGridReset();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TSettingsAll GetSettingsAll()
        {
            return new TSettingsFull(base.Grid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TSkinFactoryBase GetSkinFactory()
        {
            return new TSkinFactory(base.Grid);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TSettingsDialogBase GetSettingsDialog()
        {
            return new TSettingsDialog(base.Grid, true);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
        {
            // Both overloads build the same export cell type and differ only in whether an
            // explicit rectangle is passed.
            return new TCellExportGrid(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
        {
            return new TCellExportGrid(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TExportBase GetExporter(TConvertType AConvertType, TCustomOLAPControl AGrid, TOLAPExportBase OE)
        {
            // Image formats are matched first through ItsImage, then each remaining type by
            // equality; an unmatched type throws, and every exporter is built on base.Grid.
            if (AConvertType.ItsImage)
            {
                return new TExportToImage(base.Grid, OE);
            }
            if (AConvertType == TConvertType.ctTXT)
            {
                return new TExportToText(base.Grid, OE);
            }
            if (AConvertType == TConvertType.ctCSV)
            {
                return new TExportToCSV(base.Grid, OE);
            }
            if (AConvertType == TConvertType.ctHTML)
            {
                return new TExportToHTMLBase(base.Grid, OE);
            }
            if (AConvertType == TConvertType.ctXML)
            {
                return new TExportToXML(base.Grid, OE);
            }
            if (AConvertType == TConvertType.ctXLS)
            {
                return new TExportToXLS(base.Grid, OE);
            }
            if (AConvertType == TConvertType.ctPDF)
            {
                return new TExportToPDF(base.Grid, OE);
            }
            throw new Exception("Unexpected TConvertType value!");
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TExportToPrintBase GetExportToPrint(TOLAPExportBase AOLAPExport)
        {
            // Printing always uses the grid-specific print exporter, bound to this factory's grid
            // and the given export options.
            return new TExportToPrintGrid(base.Grid, AOLAPExport);
        }
    }
}
