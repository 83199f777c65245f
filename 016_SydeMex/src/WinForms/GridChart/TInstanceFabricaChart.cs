/*
 * Supplies the chart version of the control's component factory: its overrides hand the base
 * TInstanceFabrica chart-specific objects, such as the resource stream, serializer, measure and
 * hierarchy lists, settings, skin factory, cellset, export cells and exporters. Most overrides
 * just construct a new object around the same Grid. PDF export is the one place with behavior of
 * its own. PrepareExportToPDF hooks a prefix handler that, when the export reports legend images,
 * lays them side by side in one row on a page of their own and adds that page to the export's
 * composition.
 */
using System;
using System.Linq;


using SydeMex.CommonChart;
using System.Drawing;

namespace SydeMex.WinForms.GridChart
{
    internal class TInstanceFabricaChart : TInstanceFabrica<TOLAPControlGeneral>
    {
        /// <summary>
        /// Null when Grid is not a TOLAPChartObsolete, and GetSkinFactory and GetSettingsDialog
        /// pass that null on.
        /// </summary>
        internal TOLAPChartObsolete OLAPChart { get { return Grid as TOLAPChartObsolete; } }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TInstanceFabricaChart(TOLAPControlGeneral AGrid) : base(AGrid)
        {
        }

        internal override System.IO.Stream GetResXmlStream(string AResourceName)
        {
            return TCommonGC.GetResXmlStreamCHART(AResourceName);
        }

        internal override TBaseOLAPGridSerializer GetSerializer(bool OnlyGraphicalPart)
        {
            return new TOLAPGridSerializer(Grid, OnlyGraphicalPart);
        }

        internal override TAPSIMPLEList GetMeasureList()
        {
            var cs = Grid.CellsetMode;
            // Only the cmGrid cellset mode gets a plain measure list; every other mode gets a list
            // of series.
            if (cs == TCellsetMode.cmGrid) return new TAPSIMPLEListMeasure();
            return new TAPSIMPLEListListSeries();
        }

        internal override void PrepareExportToPDF(TExportToPDF ATExportToPDF)
        {
            ATExportToPDF.ClearEvents();
            // Unsubscribing before subscribing keeps each handler attached once, even when this
            // runs again for the same exporter.
            ATExportToPDF.OnExportPrefix -= ATExportToPDF_OnExportPrefix;
            ATExportToPDF.OnExportSuffix -= ATExportToPDF_OnExportSuffix;
            ATExportToPDF.OnExportPrefix += ATExportToPDF_OnExportPrefix;
            ATExportToPDF.OnExportSuffix += ATExportToPDF_OnExportSuffix;
        }

        void ATExportToPDF_OnExportPrefix(object sender, EventArgs e)
        {
            var export = sender as TExportBase;

            // A sender that is not an export object is ignored.
            if (export == null)
                return;

            var page = new TPage(export, null);
            var row = new TRow(export);
            var images = export.OLAPExport.GetLegendImages();
            // The page and its row join the composition only when there is at least one legend
            // image; otherwise they are dropped.
            if (images.Any())
            {
                page.Add(row);
                export.Composition.Add(page);

                // lefti numbers the image cells in order and lefts is the running x offset. With
                // cell widths 40 and 60, the cells sit at 0 and 42 and a third would start at 104,
                // leaving 2 pixels between neighbours.
                int lefti = 0;
                int lefts = 0;
                foreach (var item in images)
                {
                    var cell = new TCell_Image(this.Grid, export, new T_Legend(this.Grid, export.Options), lefti++);
                    cell.Image = item;
                    cell.Left = lefts;
                    lefts += cell.Width + 2;
                    row.Add(cell);
                }
            }
        }

        /// <summary>
        /// Left empty, so the suffix step adds nothing to the PDF.
        /// </summary>
        void ATExportToPDF_OnExportSuffix(object sender, EventArgs e)
        {
        }

        internal override TAPSIMPLEList GetHierarchyList(TPivotPanelType APivotPanelType)
        {
            // Column, row and page panels each get a fresh hierarchy list; the two changer panels
            // get lists built from the grid.
            switch (APivotPanelType)
            {
                case TPivotPanelType.pptCol:
                    {
                        return new TAPSIMPLEListHier();
                    }
                case TPivotPanelType.pptRow:
                    {
                        return new TAPSIMPLEListHier();
                    }
                case TPivotPanelType.pptPage:
                    {
                        return new TAPSIMPLEListHier();
                    }
                case TPivotPanelType.pptChangerAny:
                    {
                        return TAPSIMLEListAddons.GetListChanger(Grid);
                    }
                case TPivotPanelType.pptChangerAnySetting:
                    {
                        return TAPSIMLEListAddons.GetListChangerSettings(Grid);
                    }
            }
            // Reached only for a panel type not handled above.
            throw new Exception("Unexcepted TPivotPanelType value");
        }

        internal override TSettingsAll GetSettingsAll()
        {
            return new TSettingsFullChart(Grid);
        }

        internal override TSkinFactoryBase GetSkinFactory()
        {
            return new TSkinFactoryChart(OLAPChart);
        }

        internal override TSettingsDialogBase GetSettingsDialog()
        {
            return new TSettingsDialogChart(OLAPChart);
        }

        internal override TCellSet CreateCellset()
        {
            return new TChartCellSet(Grid);
        }

        internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
        {
            return new TCellExportChart(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
        }

        internal override TCell GetCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, System.Drawing.Rectangle ARect)
        {
            return new TCellExportChart(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
        }

        internal override TExportBase GetExporter(TConvertType AConvertType, TOLAPControlGeneral AGrid, TOLAPExportBase OE)
        {
            // The HTML exporter is built on the AGrid argument, while every other branch uses this
            // factory's Grid. A conversion type matching none of the branches throws.
            if (AConvertType == TConvertType.ctHTML)
                return new TExportToHTMLChart(AGrid, OE);
            else if (AConvertType.ItsImage)
                return new TExportToImageChart(Grid, OE);
            else if (AConvertType == TConvertType.ctPDF)
                return new TExportToPDF(Grid, OE);
            else if (AConvertType == TConvertType.ctXLS)
                return new TExportToXLS(Grid, OE);
            else if (AConvertType == TConvertType.ctXLSX)
                return new TExportToXLSX(Grid, OE);
            else
                throw new Exception("Unexpected TConvertType value!");
        }

        /// <summary>
        /// Empty, so chart cells go into the PDF without any per-cell change.
        /// </summary>
        internal override void ChangeCell(TExportToPDF AExportToPDFBase, TCell ACell, pdfPage pdfpage, rectangleElement pdfrect)
        {
        }

        /// <summary>
        /// Charts use the base print exporter directly.
        /// </summary>
        internal override TExportToPrintBase GetExportToPrint(TOLAPExportBase AOLAPExport)
        {
            return new TExportToPrintBase(Grid, AOLAPExport);
        }
    }
}
