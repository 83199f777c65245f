/*
 * Supplies the chart control's own implementations to the generic grid factory. These include
 * resource streams, the serializer, the measure and hierarchy lists, settings, skin, the settings
 * dialog, the cellset, export cells, exporters and print export. Most members just construct an
 * object bound to the factory's Grid. The list and exporter members pick an implementation from
 * the grid's cellset mode, the pivot panel type or the conversion type, and throw on values they
 * do not handle. PDF export also attaches handlers that put the chart legend on a header page
 * ahead of the content.
 */
using System;
using System.Drawing;
using SydeMex.Common;
using System.Windows.Forms;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	internal class TInstanceFabricaChart : TInstanceFabrica<TOLAPChart>
	{
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TInstanceFabricaChart(TOLAPChart AGrid)
            : base(AGrid)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override System.IO.Stream GetResXmlStream(string AResourceName)
		{
			return TCommonGC.GetResXmlStreamCHART(AResourceName);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TBaseOLAPGridSerializer GetSerializer(bool OnlyGraphicalPart)
		{
			return new TOLAPGridSerializer(Grid, OnlyGraphicalPart);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TAPSIMPLEList GetMeasureList()
		{
			TCellsetMode csmode = Grid.CellsetMode;
			// Only csmSimple gets the plain measure list; every other cellset mode gets the series
			// list.
			if (csmode == TCellsetMode.csmSimple)
				return new TAPSIMPLEListMeasure();
			else
				return new TAPSIMPLEListListSeries();

		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal override void PrepareExportToPDF( TExportToPDF ATExportToPDF)
		{
			// такого события в гриде нет - не кому его делать)
			ATExportToPDF.ClearEvents();
			// The handlers are attached right after ClearEvents is called on the same exporter.
			ATExportToPDF.OnExportPrefix += new EventHandler(export_OnExportPrefix);
			ATExportToPDF.OnExportSuffix += new EventHandler(export_OnExportSuffix);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TAPSIMPLEList GetHierarchyList(TPivotPanelType APivotPanelType)
		{
			switch( APivotPanelType)
			{
				// Rows and columns share the level list, cells use the hierarchy list, and the two
				// changer panels are built from the grid by the addon helpers. PptMeasurses and
				// any unlisted value throw.
				case TPivotPanelType.PptRows:
				case TPivotPanelType.PptColumns: return new TAPSIMPLEListLevel();
                case TPivotPanelType.PptCells: return new TAPSIMPLEListHier();
                case TPivotPanelType.PptCellsChanger: return TAPSIMLEListAddons.GetListChanger(Grid);
                case TPivotPanelType.PptCellsChangerSettings: return TAPSIMLEListAddons.GetListChangerSettings(Grid);
                case TPivotPanelType.PptMeasurses: default: 					
					throw new Exception("Unexcepted TPivotPanelType value");
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TSettingsAll GetSettingsAll()
		{
			return new TSettingsFullChart(Grid);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TSkinFactoryBase GetSkinFactory()
		{
			return new TSkinFactoryChart(Grid);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TSettingsDialogBase GetSettingsDialog()
		{
			return new TSettingsDialogChart(Grid);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCellSet CreateCellset()
		{
			return new TChartCellSet(Grid);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCell GetCell( TCells2Dim ACells2Dim, TExportBase A,
			ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
		{
			return new TCellExportChart( ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCell GetCell( TCells2Dim ACells2Dim, TExportBase A,
			ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
		{
			return new TCellExportChart( ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect);
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TExportBase GetExporter(TConvertType AConvertType, TCustomOLAPControl AGrid, TOLAPExportBase OE)
		{
			// Checks run in order: HTML first, then any type whose ItsImage is set, then PDF, then
			// XLS. Anything else throws. Only the HTML exporter takes the AGrid argument; the
			// others use the factory's own Grid.
			if( AConvertType == TConvertType.ctHTML)
			{
				return new TExportToHTMLChart( AGrid, OE);
			}
			else if( AConvertType.ItsImage)
			{
				return new TExportToImageChart( Grid, OE);
			}
			else if( AConvertType == TConvertType.ctPDF)
			{
                TExportToPDF epdf = new TExportToPDF(Grid, OE);
                return epdf;
			}
			else if( AConvertType == TConvertType.ctXLS)
			{
				return new TExportToXLS( Grid, OE);
			}

			throw new Exception( "Unexpected TConvertType value!");
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ChangeCell( TExportToPDF AExportToPDFBase, TCell ACell, pdfPage pdfpage, rectangleElement pdfrect)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TExportToPrintBase GetExportToPrint(TOLAPExportBase AOLAPExport)
		{
			TExportToPrintBase etp = new TExportToPrintBase( Grid, AOLAPExport);
			return etp;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        void export_OnExportPrefix(object sender, EventArgs e)
		{
			// Does nothing unless the sender is a TExportBase.
			TExportBase AExportBase = sender as TExportBase;
			if( AExportBase != null)
			{
				TPage AHeaderPage = new TPage(AExportBase, null);
				TRow ACaptionRow = new TRow( AExportBase);

				TPDFLegent A = new TPDFLegent( Grid, AExportBase, new T_Legend( Grid, AExportBase.Options));

				// A legend whose height is zero or less produces no header page, so the export
				// composition is left unchanged.
				if( A.Height > 0)
				{
					ACaptionRow.Add( A);
					AHeaderPage.Add( ACaptionRow);
					AExportBase.Composition.Add( AHeaderPage);
				}
			}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        void export_OnExportSuffix(object sender, EventArgs e)
		{
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
		internal override void InsertAddingCells(TCells2Dim ACells2Dim)
		{			
		}
    }
}
