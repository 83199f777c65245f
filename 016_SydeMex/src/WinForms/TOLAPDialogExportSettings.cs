/*
 * Edits the page, header and footer, cell-style and printer options of an export object in place
 * in a modal dialog and, after OK in print mode, prints through a printer document or renders to
 * image files. The parameterless constructor builds the controls, captions and property grid. The
 * export constructor then copies the export into a backup with Assign, fills the lists from its
 * options and, in print mode, creates both print documents. Event handlers write each change
 * straight into the export's Options and OptionsPDF and invalidate the matching preview, so every
 * preview paints from live values. ShowDialog prints on OK, or restores the export from the backup
 * on any other result.
 */
using SydeMex.Common;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Printing;
using System.IO;
using System.Reflection;
using System.Runtime.InteropServices;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	/// <summary>
	/// Represents a dialog control, which is used to setup a printing parameters of the cells being printed.
	/// </summary>
	[ToolboxBitmap(typeof(TOLAPDialogExportSettings), "RadarExportImage.bmp")]
	public class TOLAPDialogExportSettings : IcForm
	{
		/// <summary>
		/// Grid taken from the export; when it is null the skin label and combo are disabled,
		/// because applying a skin needs it.
		/// </summary>
		private readonly TOLAPControlGeneral InstancePrintContainer;
		/// <summary>
		/// Copy built by the grid's factory and filled by Assign before any control can edit the
		/// export; ShowDialog assigns it back on any result other than OK.
		/// </summary>
		private readonly TOLAPExportBase InstancePrintOptionBackUP;
		/// <summary>
		/// Export being edited; handlers write into it directly, so edits already exist before OK
		/// is pressed.
		/// </summary>
		private readonly TOLAPExportBase InstancePrintOption;

		/// <summary>
		/// Orientation panel that is currently selected; indpgEdges_Paint draws the blue frame only
		/// on the panel equal to this one.
		/// </summary>
		private Panel pnWindow;
		/// <summary>
		/// Created at runtime in the constructor, docked into pnPagePreview and painted by
		/// pgPagePreview_Paint.
		/// </summary>
		private TPagePanel pgPagePreview;
		/// <summary>
		/// Set once by the protected constructor; it decides whether printer choice, page range and
		/// resolution are offered and whether OK prints.
		/// </summary>
		private bool isPrintMode;
		/// <summary>
		/// Zero-based current page; -1 together with APagesCountPage -1 means no page information,
		/// and ShowPagination then falls back to ResetPrintPages.
		/// </summary>
		private int APagesCurrentPage;
		/// <summary>
		/// Total page count; it becomes the upper bound of both page number boxes when pagination
		/// is shown.
		/// </summary>
		private int APagesCountPage;
		/// <summary>
		/// Property grid built by CreatePropertyGrid and bound to the settings of the selected
		/// cell-style tab.
		/// </summary>
		private PropertyGrid ppgStyle;
		/// <summary>
		/// Printer document, created only by InitPrint, so it stays null outside print mode.
		/// </summary>
		private TPrintDocumentOnly InstanePrintDocument;
		/// <summary>
		/// Document that renders into memory streams for saving as image files; it exists only in
		/// print mode.
		/// </summary>
		private TPrintDocumentToStream InstancePrintToStream;
		/// <summary>
		/// One of the two documents above, or null outside print mode; Document returns it, and
		/// page range, paper list and printer name act on it.
		/// </summary>
		private TPrintDocumentOnly currentDocument;

		#region P/Invoke

		/// <summary>
		/// Shell function used only by btnPrinterProperties_Click to open the printer's property
		/// sheet for the chosen printer name.
		/// </summary>
		[DllImport("shell32.dll")]
		private static extern int SHInvokePrinterCommand(
			IntPtr hwnd,
			uint uAction,
			string lpBuf1,
			string lpBuf2,
			bool fModal
			);
		#endregion

		#region Property
		/// <summary>
		/// Export being edited, read by the handlers that enable the resolution box.
		/// </summary>
		internal TOLAPExportBase OLAPExport
		{
			get { return InstancePrintOption; }
		}

		/// <summary>
		/// Method for show a setup dialog for exporting cells.
		/// To call the dialog you must pass the export component as a paramenter.
		/// </summary>
		/// <param name="OLAPExport">The export component.</param>
		public static void Show(TOLAPExportBase OLAPExport)
		{
			// Uses the public constructor, so the dialog never prints; the result is ignored
			// because the export already holds either the edits or the restored backup.
			TOLAPDialogExportSettings dialog = new TOLAPDialogExportSettings(OLAPExport);
			// The call binds to this class's new ShowDialog because the variable has this type;
			// calling it through a Form reference would skip the restore on cancel.
			dialog.ShowDialog();
		}
		#endregion

		#region Create
		public TOLAPDialogExportSettings()
		{
			// Must run first: every following line works on controls that the designer method
			// creates.
			this.InitializeComponent();
			// Moves the cell preview group next to the new grid inside panel2.
			CreatePropertyGrid();
			base.MaximizeBox = false;
			// The page preview is a TPagePanel created here and filled into the designer's
			// pnPagePreview.
			this.pgPagePreview = new TPagePanel();
			this.pgPagePreview.Parent = pnPagePreview;
			this.pgPagePreview.Dock = DockStyle.Fill;
			this.pgPagePreview.Paint += new PaintEventHandler(pgPagePreview_Paint);
			// Both -1 so ShowPagination treats the dialog as having no page information until the
			// four-argument constructor stores real values.
			APagesCurrentPage = APagesCountPage = -1;

			// Resource strings replace every designer caption, so designer text only shows where
			// no line here overrides it.
			this.tpColontitle.Text = RadarUtils.GetResStr("exprt_Colontitle");
			this.bgEdge.Text = RadarUtils.GetResStr("exprt_Edges");
			this.tpEdges.Text = RadarUtils.GetResStr("exprt_PageEdges");
			this.tpPrinter.Text = RadarUtils.GetResStr("exprt_Settings_PrintPage");
			groupBox4.Text = RadarUtils.GetResStr("exprt_Settings_FontAndColorGroup");
			this.tsbStyleFont.Text = RadarUtils.GetResStr("exprt_Settings_FontAndColor_Font");
			this.tsbStyleForeColor.Text = RadarUtils.GetResStr("exprt_Settings_FontAndColor_FontColor");
			this.tsbStyleAlign.Text = RadarUtils.GetResStr("exprt_StyleAlign");
			this.tsbStyleBorder.Text = RadarUtils.GetResStr("exprt_BorderColor");
			this.tsbStyleBackColor.Text = RadarUtils.GetResStr("exprt_Settings_FontAndColor_BackColor");
			this.tsbPageBackColor.Text = RadarUtils.GetResStr("exprt_Settings_FontAndColor_PageBack");
			tslSkins.Text = RadarUtils.GetResStr("exprt_Settings_FontAndColor_Skins");
			rbPageBreakRow.Text = RadarUtils.GetResStr("exprt_Settings_Grid_ByRows");
			rbPageBreakCol.Text = RadarUtils.GetResStr("exprt_Settings_Grid_ByColumns");
			cbPrintColumn.Text = RadarUtils.GetResStr("exprt_Settings_Grid_PrintColumnHeader");
			cbPrintRow.Text = RadarUtils.GetResStr("exprt_Settings_Grid_PrintRowHeader");
			gbPrintSelect.Text = RadarUtils.GetResStr("exprt_Settings_Print_PrinterSelect");
			gbPageForPrint.Text = RadarUtils.GetResStr("exprt_Settings_Print_PageForPrint");
			groupBox7.Text = RadarUtils.GetResStr("exprt_Settings_Print_GridOptions");
			label1.Text = RadarUtils.GetResStr("exprt_Settings_Print_From");
			lbPageTo.Text = RadarUtils.GetResStr("exprt_Settings_Print_To");
			this.groupBox1.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_PageOrientation");
			this.groupBox6.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_PreviewEdge");
			this.groupBox2.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_MeasureUnit");
			this.groupBox9.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_PaperSize");
			this.lnEdgeLeft.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_Left");
			this.label3.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_Top");
			this.label4.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_Right");
			this.label5.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_Bottom");
			this.btnResetEdge.Text = RadarUtils.GetResStr("exprt_Settings_PageAndEdge_ResetEdges");
			this.groupBox3.Text = RadarUtils.GetResStr("exprt_Settings_Colontitles_CustomizePageTitle");
			this.groupBox8.Text = RadarUtils.GetResStr("exprt_Settings_Colontitles_CustomizePageNumber");
			this.tpColorFont.Text = RadarUtils.GetResStr("exprt_Settings_ColorAndFontPage");
		}

		/// <summary>
		/// Метод создающий Сетку Свойств Печати.
		/// </summary>
		private void CreatePropertyGrid()
		{
			// Clear drops the controls the designer put in panel2; the grid and groupBox5 are then
			// added, and adding groupBox5 takes it out of pnBackPreviewCells.
			panel2.Controls.Clear();
			ppgStyle = new PropertyGrid();
			ppgStyle.HelpVisible = false;
			ppgStyle.ToolbarVisible = false;
			ppgStyle.PropertySort = PropertySort.Alphabetical;
			ppgStyle.Dock = DockStyle.Fill;
			// Each edit in the grid repaints the cell sample through
			// ppgStyle_PropertyValueChanged.
			ppgStyle.PropertyValueChanged += new PropertyValueChangedEventHandler(ppgStyle_PropertyValueChanged);
			panel2.Dock = DockStyle.Fill;
			panel2.Controls.Add(ppgStyle);
			panel2.Controls.Add(groupBox5);
		}

		/// <summary>
		/// Метод обрабатывающий событие изменения значения свойства.
		/// </summary>
		private void ppgStyle_PropertyValueChanged(object sender, PropertyValueChangedEventArgs e)
		{
			// Refresh repaints at once, so the sample in pnPreviewPaint shows the edited style
			// before the next action.
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Перегрузка свойства получения\установки сетки свойств печати.
		/// </summary>
		internal object SelectedObject
		{
			get { return ppgStyle.SelectedObject; }
			set
			{
				// Skips reassigning the same settings object, so reselecting a tab does not
				// refresh the grid.
				if (ppgStyle.SelectedObject == value)
					return;
				ppgStyle.SelectedObject = value;
			}
		}

		/// <summary>
		/// Constructor of class
		/// </summary>
		protected TOLAPDialogExportSettings(TOLAPExportBase AOLAPExport, bool APrintMode)
			: this()
		{
			// The fields are set before InitObjects because the fill methods read
			// InstancePrintOption directly rather than only their argument.
			InstancePrintOption = AOLAPExport;
			TOLAPControlGeneral grid = AOLAPExport.GridG;
			InstancePrintOptionBackUP = grid.InstanceFabrica.GetOLAPExportBase();
			// The backup is taken before any control is loaded, since loading controls raises
			// handlers that already write into the export.
			InstancePrintOptionBackUP.Assign(AOLAPExport);
			InstancePrintContainer = InstancePrintOption.GridG;
			isPrintMode = APrintMode;

			// In print mode this fill runs while Document is still null, so DrawListPaperSizes
			// adds no paper sizes; the list is rebuilt when InitListPrinter selects the document's
			// printer.
			InitObjects(AOLAPExport);
			// Page range stays disabled unless ShowPagination later gets a valid current page and
			// count.
			gbPageForPrint.Enabled = false;
			gbPrintSelect.Enabled = isPrintMode;
			// Setting rbPrintAll here raises ClickPrintAll, which returns at once while Document
			// is still null.
			ResetPrintPages();
			// Gives the header and page number boxes the font families of the current formats.
			UpdateTextBoxFonts();
			if (isPrintMode)
			{
				this.Text = RadarUtils.GetResStr("exprt_SettingsPrint");
				// Creates the two print documents and fills the printer list, which can select a
				// printer and rebuild the paper list.
				InitPrint(AOLAPExport);
			}
			else
				this.Text = RadarUtils.GetResStr("exprt_ExportSettings");
			// Without a grid no skin can be loaded, so the skin controls are switched off.
			if (InstancePrintContainer == null)
			{
				this.tslSkins.Enabled = false;
				this.tscbStyles.Enabled = false;
			}
		}

		/// <summary>
		/// Constructor of class
		/// </summary>
		public TOLAPDialogExportSettings(TOLAPExportBase AOLAPExport)
			: this(AOLAPExport, false)
		{
		}

		/// <summary>
		/// Constructor of class
		/// </summary>
		internal TOLAPDialogExportSettings(TOLAPExportBase AOLAPExport, bool AForPrint, int ACurrentPage, int ACountPage)
			: this(AOLAPExport, AForPrint)
		{
			if (APagesCurrentPage > ACountPage - 1)
				new ArgumentException("Current page > Count page!");
			// The values are stored only after the chained constructors have finished, so
			// ShowPagination is the first code to see them.
			APagesCurrentPage = ACurrentPage;
			APagesCountPage = ACountPage;
			// Overwrites the reset state left by the base constructor with the real page range.
			ShowPagination();
		}
		#endregion

		#region Methods

		/// <summary>
		/// Метод для установки разбивки на страницы.
		/// </summary>
		private void ShowPagination()
		{
			// All three conditions are needed; for example current page 2 and count 5 give the
			// texts for pages 1 to 5 and current page 3, and both boxes get the range 1 to 5.
			if (isPrintMode && APagesCurrentPage > -1 && APagesCountPage > 0)
			{
				gbPageForPrint.Enabled = true;
				rbPrintAll.Text = string.Format(RadarUtils.GetResStr("exprt_PagsSegment"), 1, APagesCountPage);
				rbPrintCurrent.Text = string.Format(RadarUtils.GetResStr("exprt_PagesCurrent"), APagesCurrentPage + 1);
				rbPrintCustom.Text = RadarUtils.GetResStr("exprt_CustomPrint");
				// Minimum is raised before Maximum and Value so the boxes leave the 0 to 0 range
				// set by ResetPrintPages.
				nudPageFrom.Minimum = 1;
				nudPageFrom.Maximum = APagesCountPage;
				nudPageTo.Minimum = 1;
				nudPageTo.Maximum = APagesCountPage;
				nudPageFrom.Value = 1;
				nudPageTo.Value = APagesCountPage;
				// Called directly because rbPrintAll is already checked by ResetPrintPages, so no
				// CheckedChanged would fire to apply the All Pages range.
				ClickPrintAll(this, EventArgs.Empty);
			}
			else
				ResetPrintPages();
		}

		/// <summary>
		/// Метод сбрасывающий выбор страниц для печати.
		/// </summary>
		private void ResetPrintPages()
		{
			// Puts the page group back into its no-information state: All checked, plain captions
			// and both boxes held at 0.
			gbPageForPrint.Enabled = false;
			rbPrintAll.Checked = true;
			rbPrintAll.Text = RadarUtils.GetResStr("exprt_PrintAll");
			rbPrintCurrent.Text = RadarUtils.GetResStr("exprt_PrintCurrent");
			rbPrintCustom.Text = RadarUtils.GetResStr("exprt_CustomPrint");
			// Value is set to 0 before the bounds shrink to 0 to 0, so the current value is never
			// outside the new range.
			nudPageFrom.Value = 0;
			nudPageTo.Value = 0;
			nudPageFrom.Minimum = 0;
			nudPageFrom.Maximum = 0;
			nudPageTo.Minimum = 0;
			nudPageTo.Maximum = 0;
		}

		/// <summary>Метод инициализации параметров.</summary>
		/// <param name="export">Параметры обьекта вывода.</param>
		private void InitObjects(TOLAPExportBase export)
		{
			// Picks the framed orientation panel from the stored orientation; landscape or any
			// other value selects the horizontal panel.
			if (export.Options.PageOrientation == TPageOrientation.poPortrait)
				pnWindow = pnPageVert;
			else
				pnWindow = pnPageHorz;
			TPageBreakMode t = export.Options.PageBreakeMode;

			// These assignments can raise rbPageBreak_CheckedChanged, which writes a mode back
			// into the options, so the image below is drawn from what the options hold afterwards.
			rbPageBreakCol.Checked = t == TPageBreakMode.pbColumns;
			rbPageBreakRow.Checked = t == TPageBreakMode.pbRows;
			UpdatePageBreakImage(export);
			FillMeasureUnits(export);
			FillResolutions();
			cbPrintColumn.CheckStateChanged -= cbPrintCaptions_CheckStateChanged;
			cbPrintRow.CheckStateChanged -= cbPrintCaptions_CheckStateChanged;
			cbPrintColumn.Checked = InstancePrintOption.Options.PrintColCaptions;
			cbPrintRow.Checked = InstancePrintOption.Options.PrintRowCaptions;
			cbPrintColumn.CheckStateChanged += cbPrintCaptions_CheckStateChanged;
			cbPrintRow.CheckStateChanged += cbPrintCaptions_CheckStateChanged;
			// Setting Text raises the TextChanged handler, which stores the box text into the
			// header's Text and repaints the header preview.
			tstbColontitle.Text = InstancePrintOption.OptionsPDF.Header.Header;
			tstbNumberPage.Text = InstancePrintOption.OptionsPDF.PageNumber.NumberFormat;
			// Builds the cell-style tabs and the skin list last, after unit, sizes and caption
			// flags are loaded.
			DrawListCellTabs(export);
		}

		/// <summary>
		/// Rebuilds the resolution list from the public static fields of TPrintResolution that hold
		/// that type and carry a Description; Clear removes the designer's plain string items, and
		/// fields without a Description are left out.
		/// </summary>
		private void FillResolutions()
		{
			cbResolution.Items.Clear();
			foreach (FieldInfo fi in typeof (TPrintResolution).GetFields())
				if (fi.IsStatic)
				{
					// For a static field the object passed to GetValue is ignored, so passing the
					// type is enough.
					object f = fi.GetValue(typeof(TPrintResolution));
					if (f is TPrintResolution)
					{
						TPrintResolution pr = (TPrintResolution)f;
						object[] r = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
						if (r.Length > 0)
						{
							TCheckBoxItem<TPrintResolution> item = new TCheckBoxItem<TPrintResolution>(((DescriptionAttribute)r[0]).Description,
							                                                                           pr);
							cbResolution.Items.Add(item);
						}
					}
				}
		}

		/// <summary>Выбор документа для печати: в файл или на принтер.</summary>
		/// <param name="APrintTiFile">Печатать ли в файл.</param>
		internal void SetPrintToFile(bool APrintTiFile)
		{
			// True switches to the stream document and false to the printer document; outside
			// print mode both are null.
			if (APrintTiFile)
				currentDocument = InstancePrintToStream;
			else
				currentDocument = InstanePrintDocument;
		}

		/// <summary>Доступ к интерфейсу вывода печати.</summary>
		internal TPrintDocumentOnly Document
		{
			get { return currentDocument; }
		}

		/// <summary>
		/// Метод инициализации диалога для печати отработки.
		/// </summary>
		/// <param name="export">Параметр обьекта вывода.</param>
		private void InitPrint(TOLAPExportBase export)
		{
			// In print mode OK is relabelled as a print command.
			btnOK.Text = RadarUtils.GetResStr("exprt_PrintOK");
			InstanePrintDocument = new TPrintDocumentOnly(export);
			InstancePrintToStream = new TPrintDocumentToStream(export);
			// The printer document becomes current before InitListPrinter, which reads
			// Document.PrinterSettings.PrinterName.
			currentDocument = InstanePrintDocument;
			InitListPrinter();
		}

		/// <summary>
		/// Метод создания списка доступных принтеров системы.
		/// </summary>
		private void InitListPrinter()
		{
			cbPrinterSelect.Items.Clear();
			TCheckBoxItem<string> item = null;
			// Each installed printer becomes an item whose text and data are its name; selecting
			// the one matching the document's printer raises cbPrinterSelect_SelectedIndexChanged
			// while the list is still being filled.
			foreach (string PrinterName in PrinterSettings.InstalledPrinters)
			{
				item = new TCheckBoxItem<string>(PrinterName, PrinterName);
				cbPrinterSelect.Items.Add(item);
				if (PrinterName == Document.PrinterSettings.PrinterName)
					cbPrinterSelect.SelectedIndex = cbPrinterSelect.Items.Count - 1;
			}
			// The print-to-file entry is always last and is marked by empty Data; if no printer
			// name matched, nothing is selected.
			item = new TCheckBoxItem<string>(RadarUtils.GetResStr("exprt_PrintToFile"), string.Empty);
			cbPrinterSelect.Items.Add(item);
		}

		/// <summary>Fills the list of measure units.</summary>
		/// <param name="export">Parameters of output device.</param>
		private void FillMeasureUnits(TOLAPExportBase export)
		{
			// Lists every described unit except inch and print dot, selects the export's unit, and
			// stores the millimetre item's index in Tag.
			cbMeasureUnit.SuspendLayout();
			cbMeasureUnit.Items.Clear();
			FieldInfo[] fields = typeof(TMeasureUnits).GetFields();
			// Read after Clear, so it holds -1; the block at the end therefore runs only when no
			// unit was selected, because a selection already raised
			// cbMeasureUnit_SelectedIndexChanged, which does the same work.
			int currIndex = cbMeasureUnit.SelectedIndex;
			foreach (FieldInfo fi in fields)
				if (fi.IsStatic)
				{
					object f = fi.GetValue(typeof(TMeasureUnits));
					if (f is TMeasureUnits)
					{
						TMeasureUnits unit = (TMeasureUnits)f;
						// Inch and print dot are never offered, so an export set to one of them
						// ends with no selected unit.
						if (unit != TMeasureUnits.muInch && unit != TMeasureUnits.muPrintDot)
						{
							object[] r = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
							if (r.Length > 0)
							{
								TCheckBoxItem<TMeasureUnits> item = new TCheckBoxItem<TMeasureUnits>(((DescriptionAttribute)r[0]).Description,
								                                                                     unit);
								cbMeasureUnit.Items.Add(item);
							}
							// The item just added is selected, which raises the selection handler
							// and writes the unit back.
							if (unit == export.Options.Unit)
								cbMeasureUnit.SelectedIndex = cbMeasureUnit.Items.Count - 1;
							// The millimetre position is kept in Tag while the list is filled.
							if (unit == TMeasureUnits.muMM)
								cbMeasureUnit.Tag = cbMeasureUnit.Items.Count - 1;
						}
					}
				}
			// Loads the margins and paper sizes when the selection handler did not run.
			if (currIndex == cbMeasureUnit.SelectedIndex)
			{
				SetPadding(InstancePrintOption);
				DrawListPaperSizes(InstancePrintOption);
			}
			cbMeasureUnit.ResumeLayout();
		}

		/// <summary>Обработка выбора единицы измерения.</summary>
		/// <param name="sender">What dropped down.</param>
		/// <param name="e">Arguments of event.</param>
		private void cbMeasureUnit_SelectedIndexChanged(object sender, EventArgs e)
		{
			// The unit comes from the selected item's Data, so the combo must hold a selection
			// when this runs.
			TCheckBoxItem<TMeasureUnits> v = (cbMeasureUnit.SelectedItem as TCheckBoxItem<TMeasureUnits>);
			InstancePrintOption.Options.Unit = v.Data;
			// The margin boxes are reloaded and the paper list relabelled in the new unit, because
			// PageSizeToString takes the unit.
			SetPadding(InstancePrintOption);
			DrawListPaperSizes(InstancePrintOption);
			// Resolution is offered only for millimetres in print mode; otherwise the first entry
			// is forced.
			cbResolution.Enabled = OLAPExport.Options.Unit == TMeasureUnits.muMM && isPrintMode;
			if (!cbResolution.Enabled)
				cbResolution.SelectedIndex = 0;
		}

		/// <summary>
		/// Метод заполняющий закладки стилей ячеек и список скинов.
		/// </summary>
		/// <param name="export">Параметр обьекта выодного устройства.</param>
		private void DrawListCellTabs(TOLAPExportBase export)
		{
			// Clear removes the designer tabs as well, so every tab shown is built here with its
			// settings in Tag.
			TabControl_for_BackColorCels.TabPages.Clear();
			// Caption, member, member total and group tabs are added in every mode.
			Add_TabPage(RadarUtils.GetResStr("exprt_Caption"), export.Options.CellCaptionView);
			Add_TabPage(RadarUtils.GetResStr("exprt_Member"), export.Options.CellMemberView);
			Add_TabPage(RadarUtils.GetResStr("exprt_MemberTotal"), export.Options.CellMemberTotalView);
			Add_TabPage(RadarUtils.GetResStr("exprt_Group"), export.Options.CellGroupView);
			// Data tabs exist only in grid mode and the modificator tabs only in chart mode.
			if (InstancePrintOption.GridG.CellsetMode == TCellsetMode.cmGrid)
			{
				Add_TabPage(RadarUtils.GetResStr("exprt_Data"), export.Options.CellDataView);
				Add_TabPage(RadarUtils.GetResStr("exprt_DataTotal"), export.Options.CellDataTotalView);
			}
			if (InstancePrintOption.GridG.CellsetMode == TCellsetMode.cmChart)
			{
				Add_TabPage(RadarUtils.GetResStr("exprt_ModificatorContainer"), export.Options.ModificatorContainer);
				Add_TabPage(RadarUtils.GetResStr("exprt_ModificatorCustom"), export.Options.ModificatorCustom);
				Add_TabPage(RadarUtils.GetResStr("exprt_ModificatorHierarchy"), export.Options.ModificatorHierarchy);
				Add_TabPage(RadarUtils.GetResStr("exprt_ModificatorItem"), export.Options.ModificatorItem);
				Add_TabPage(RadarUtils.GetResStr("exprt_ModificatorMeasure"), export.Options.ModificatorMeasure);
			}
			// The handler is called directly because setting index 0 on a freshly filled control
			// may not raise SelectedIndexChanged, and the preview panel and grid must still be
			// bound to the first tab.
			TabControl_for_BackColorCels.SelectedIndex = 0;
			TabControl_for_BackColorCels_SelectedIndexChanged(TabControl_for_BackColorCels, EventArgs.Empty);

			tscbStyles.Items.Clear();
			// Without a grid the list stays empty and disabled, and the method returns.
			if (InstancePrintContainer == null)
			{
				tscbStyles.Enabled = false;
				return;
			}
			FieldInfo[] skinFields = typeof(TSkinType).GetFields();
			// Only these six skins are offered; they appear in the order of the enum's fields, not
			// the order of this list.
			List<TSkinType> allowedSkins = new List<TSkinType>();
			allowedSkins.Add(TSkinType.Blend);
			allowedSkins.Add(TSkinType.Blue);
			allowedSkins.Add(TSkinType.DarkBlue);
			allowedSkins.Add(TSkinType.ExtraRounded);
			allowedSkins.Add(TSkinType.Gray);
			allowedSkins.Add(TSkinType.Office);

			foreach (FieldInfo fi in skinFields)
				if (fi.IsStatic)
				{
					object f = fi.GetValue(typeof(TSkinType));
					if (f is TSkinType)
					{
						TSkinType sk = (TSkinType)f;
						// Only skins in the allowed list that also carry a Description become
						// entries.
						if (allowedSkins.Contains(sk))
						{
							object[] r = fi.GetCustomAttributes(typeof(DescriptionAttribute), true);
							if (r.Length > 0)
							{
								TCheckBoxItem<TSkinType> skinItem =
									new TCheckBoxItem<TSkinType>(((DescriptionAttribute)r[0]).Description, sk);
								tscbStyles.Items.Add(skinItem);
							}
						}
					}
				}
			// No skin is preselected, so opening the dialog never loads a skin; the handler
			// ignores -1.
			tscbStyles.SelectedIndex = -1;
		}

		/// <summary>
		/// Метод добавляющий закладку стиля ячеек.
		/// </summary>
		/// <param name="caption">Заголовок закладки.</param>
		/// <param name="settings">Настройки стиля ячеек.</param>
		private void Add_TabPage(string caption, ISettings settings)
		{
			// Pads captions with spaces to widen the tab buttons: a five-letter caption becomes
			// one space each side, a six-letter one two spaces each side; DrawItem trims them off
			// again.
			if (caption.Length < 6)
				caption = " " + caption + " ";
			else
				caption = "  " + caption + "  ";
			TabPage tabPage = new TabPage(caption);
			// The settings object rides in Tag; SelectedSettings, DrawItem and the style buttons
			// read it from there.
			tabPage.Tag = settings;
			TabControl_for_BackColorCels.TabPages.Add(tabPage);
		}

		/// <summary>Перенос отступов страницы <see cref="Padding"/> в поля
		/// редактирования.</summary><param name="export">Export component.</param>
		private void SetPadding(TOLAPExportBase export)
		{
			// Read into a local first, because each assignment below raises
			// nudPadding_ValueChanged, which rewrites PagePadding from all four boxes while the
			// later ones still show old values.
			Padding padding = export.Options.PagePadding;
			nudLeft.Value = padding.Left;
			nudTop.Value = padding.Top;
			nudRight.Value = padding.Right;
			nudBottom.Value = padding.Bottom;
		}

		/// <summary>Отображение порядка вывода ячеек.</summary>
		/// <param name="export">Export component.</param>
		private void UpdatePageBreakImage(TOLAPExportBase export)
		{
			// Any mode other than columns shows the row image.
			switch (export.Options.PageBreakeMode)
			{
				case TPageBreakMode.pbColumns:
					{
						pnTypeBreaking.BackgroundImage = TResourcesImages.GetImage("pageBreakColumn");
						break;
					}
				case TPageBreakMode.pbRows:
					{
						pnTypeBreaking.BackgroundImage = TResourcesImages.GetImage("pageBreakRow");
						break;
					}
				default:
					{
						pnTypeBreaking.BackgroundImage = TResourcesImages.GetImage("pageBreakRow");
						break;
					}
			}
		}

		/// <summary>Метод добавляюший список форматов страниц для вывода документов.</summary>
		/// <param name="export">Параметр который уже содержат настройки отображения документа.</param>
		private void DrawListPaperSizes(TOLAPExportBase export)
		{
			// Rebuilds the paper list for the current document and unit; the designer's string
			// items are cleared first.
			cbPageSize.Items.Clear();
			List<PaperKind> _paperKind = new List<PaperKind>();
			// In print mode with a document, only sizes the printer reports are listed, Custom
			// excluded. Exporting, or printing to file, lists every predefined size.
			bool printToFile = Document != null && Document == InstancePrintToStream;
			if (isPrintMode && Document != null && !printToFile)
				foreach (PaperSize size in Document.PrinterSettings.PaperSizes)
					if (size.Kind != PaperKind.Custom)
						_paperKind.Add(size.Kind);
			foreach (TPredefinedPageSize p in TPredefinedPageSize.Items)
			{
				// Exporting and file output pass every size; printing to a printer passes only
				// sizes whose PaperKind the printer listed.
				if (isPrintMode == false || _paperKind.Contains(p.PaperKind) || printToFile)
				{
					TCheckBoxItem<TPredefinedPageSize> item = new TCheckBoxItem<TPredefinedPageSize>(
						TExportCommon.PageSizeToString(
							p.ToString(),
							p,
							TPageOrientation.poPortrait,
							InstancePrintOption.Options.Unit),
						p);
					cbPageSize.Items.Add(item);
					// Only the same instance from TPredefinedPageSize.Items is selected; selecting
					// it raises indrPrintPaperSize, which writes it back and repaints the preview.
					if (ReferenceEquals(p, export.Options.PageSize))
						cbPageSize.SelectedIndex = cbPageSize.Items.Count - 1;
				}
			}
		}

		/// <summary>
		/// Показать диалоговое окно.
		/// </summary>
		public new DialogResult ShowDialog()
		{
			// Hides Form.ShowDialog so the print and restore steps run only when called through
			// this type.
			DialogResult r = base.ShowDialog();
			if (r == DialogResult.OK)
			{
				r = System.Windows.Forms.DialogResult.OK;
				if (isPrintMode)
				{
					// The current document's type decides the path: the stream document saves
					// image files, anything else goes to Document.Print.
					TPrintDocumentToStream streamDocument = Document as TPrintDocumentToStream;
					if (streamDocument != null)
					{
						string SaveFileName;
						TConvertType convertType;
						// Cancelling the save dialog prints nothing, yet the dialog still returns
						// OK and the edits stay in the export.
						if (ShowSaveFileDialog(out SaveFileName, out convertType))
						{
							streamDocument.ConvertType = convertType;
							// 72 is the fallback when no resolution item is selected.
							TPrintResolution resolution =
								TPrintResolution.pr72;
							TCheckBoxItem<TPrintResolution> rp = (cbResolution.SelectedItem as TCheckBoxItem<TPrintResolution>);
							if (rp != null)
								resolution = rp.Data;
							streamDocument.Resolution = resolution;
							// Print fills the stream document's Streams, which are then written to
							// disk one file per stream.
							streamDocument.Print();
							SaveFileToFileSystem(streamDocument.Streams, SaveFileName, convertType);
						}
					}
					else
					{
						Document.Print();
					}
				}
			}
			else
				InstancePrintOption.Assign(InstancePrintOptionBackUP);
			return r;
		}

		/// <summary>
		/// Метод сохранения файла в файловую систему управления.
		/// </summary>
		/// <param name="streams">Файловый поток.</param>
		/// <param name="path">Путь к файлу.</param>
		/// <param name="convertType">Тип конвертирования.</param>
		private void SaveFileToFileSystem(MemoryStream[] streams, string path, TConvertType convertType)
		{
			// Counts the streams so file names can be numbered from 1.
			int fileIndex = 0;
			foreach (MemoryStream memoryStream in streams)
			{
				FileStream fileStream = null;
				try
				{
					string directory = Path.GetDirectoryName(path);
					string fileName = Path.GetFileNameWithoutExtension(path);
					// With more than one stream the name is built from the resource format with
					// the base name and a 1-based index; a single stream keeps the chosen name.
					if (streams.Length > 1)
						fileName = string.Format(RadarUtils.GetResStr("exprt_ManyFileFormat"), fileName, fileIndex + 1);
					// The name has no extension here; ChangeExtention sets the one of the chosen
					// convert type.
					string filePath = Path.Combine(directory, fileName);
					TOLAPExportBase.ChangeExtention(ref filePath, convertType.Extention);
					// FileMode.Create overwrites a file that already exists.
					fileStream = new FileStream(filePath, FileMode.Create);

					byte[] data = memoryStream.ToArray();
					fileStream.Write(data, 0, data.Length);
				}
				finally
				{
					// The finally block closes the file even when Write throws.
					fileStream.Close();
				}
				fileIndex++;
			}
		}

		/// <summary>Диалог выбора файла и формата для сохранения.</summary><param
		/// name="fileName">Имя файла.</param><param
		/// name="convertType">Тип конвертирования.</param>
		private bool ShowSaveFileDialog(out string fileName, out TConvertType convertType)
		{
			// The out values are set first so a cancelled dialog still returns defined values.
			fileName = string.Empty;
			convertType = TConvertType.ctBMP;
			SaveFileDialog sfd = new SaveFileDialog();
			List<string> filters = new List<string>(10);
			List<TConvertType> types = new List<TConvertType>(10);
			// Only image types are offered; each filter has the form "Description (*.ext)|*.EXT",
			// lower case in the label and upper case in the pattern.
			foreach (TConvertType cType in TConvertType.Items)
				if (cType.ItsImage)
				{
					filters.Add(string.Format(
						"{0} (*.{1})|*.{2}",
						cType.Description,
						cType.Extention.ToLower(),
						cType.Extention.ToUpper()));
					types.Add(cType);
				}
			sfd.Filter = string.Join("|", filters.ToArray());
			if (types.Contains(TConvertType.ctGIF))
				sfd.FilterIndex = types.IndexOf(TConvertType.ctGIF) + 1;
			bool r = sfd.ShowDialog() == System.Windows.Forms.DialogResult.OK;
			if (r)
			{
				convertType = types[sfd.FilterIndex - 1];
				fileName = sfd.FileName;
			}
			return r;
		}

		/// <summary>
		/// A click on either orientation panel sets the orientation; any sender other than the
		/// vertical panel counts as landscape.
		/// </summary>
		private void OnClick_pgEdges(object sender, EventArgs e)
		{
			if (sender == pnPageVert)
			{
				pnWindow = pnPageVert;
				InstancePrintOption.Options.PageOrientation = TPageOrientation.poPortrait;
			}
			else
			{
				pnWindow = pnPageHorz;
				InstancePrintOption.Options.PageOrientation = TPageOrientation.poLandscape;
			}
			// Both panels repaint so the frame moves from the old panel to the new one.
			pnPageVert.Invalidate();
			pnPageHorz.Invalidate();
			// Recomputes the left and top maxima against the page size in the new orientation and
			// rewrites the padding, which also repaints the preview.
			nudPadding_ValueChanged(nudLeft, EventArgs.Empty);
			nudPadding_ValueChanged(nudTop, EventArgs.Empty);
		}

		/// <summary>
		/// Метод перерисовки состаяния двойной рамки.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргумент обрабатываемый в событии.</param>
		private void indpgEdges_Paint(object sender, PaintEventArgs e)
		{
			// Only the selected orientation panel gets the frame; for a 50 by 50 panel it is drawn
			// at (4,4) with size 39 by 39.
			if (sender == pnWindow)
			{
				Graphics g = e.Graphics;
				Panel b = (Panel)sender;
				Rectangle r = new Rectangle(0, 0, b.Width - 1, b.Height - 1);
				r.Inflate(-5, -5);
				r.Offset(-1, -1);
				g.DrawRectangle(new Pen(Brushes.Blue, 2), r);
			}
		}

		private void indrPrintPaperSize(object sender, EventArgs e)
		{
			// The selected item carries the page size in Data; writing it repaints the page
			// preview.
			TCheckBoxItem<TPredefinedPageSize> item = (TCheckBoxItem<TPredefinedPageSize>)cbPageSize.SelectedItem;
			InstancePrintOption.Options.PageSize = item.Data;
			pgPagePreview.Invalidate();
		}

		private void rbPageBreak_CheckedChanged(object sender, EventArgs e)
		{
			// The sender alone decides the mode: the row button gives rows and any other sender
			// gives columns.
			if (sender == rbPageBreakRow)
				InstancePrintOption.Options.PageBreakeMode = TPageBreakMode.pbRows;
			else
				InstancePrintOption.Options.PageBreakeMode = TPageBreakMode.pbColumns;
			// The image follows the mode now stored in the options.
			UpdatePageBreakImage(InstancePrintOption);
		}

		private void pgPagePreview_Paint(object sender, PaintEventArgs e)
		{
			Graphics g = e.Graphics;
			// The fit area starts as a square the width of the panel, inset by 5 on each side.
			Rectangle pageRect = new Rectangle(0, 0, pnPagePreview.Width, pnPagePreview.Width);
			pageRect.Inflate(-5, -5);
			Size pageSize = InstancePrintOption.Options.SizePageInPixels;
			float scaleHeight = pageSize.Height * 1.0f / pageRect.Height;
			// The larger ratio makes the page fit both ways: a page of 800 by 1100 pixels in a 190
			// by 190 area gives scale 5.79 and a preview of 138 by 190, centred in the panel.
			float scale = Math.Max(pageSize.Width * 1.0f / pageRect.Width, scaleHeight);
			pageSize.Width = Convert.ToInt32(pageSize.Width / scale);
			pageSize.Height = Convert.ToInt32(pageSize.Height / scale);
			pageRect.Size = pageSize;
			pageRect.X = (pnPagePreview.Width - pageRect.Width) / 2;
			pageRect.Y = (pnPagePreview.Height - pageRect.Height) / 2;
			g.FillRectangle(new SolidBrush(Color.White), pageRect);
			g.DrawRectangle(new Pen(Color.Black), pageRect);
			// Clipping keeps the placeholder cells and texts inside the page outline.
			g.SetClip(pageRect);
			Pen marginPen = new Pen(Color.Gray);
			// Margins are converted from the export's unit to dots and then divided by the same
			// scale as the page.
			Padding padding = TExportCommon.PaddingTo(
				InstancePrintOption.Options.PagePadding,
				InstancePrintOption.Options.Unit,
				TMeasureUnits.muDot);
			padding = new Padding(
				Convert.ToInt32(padding.Left / scale),
				Convert.ToInt32(padding.Top / scale),
				Convert.ToInt32(padding.Right / scale),
				Convert.ToInt32(padding.Bottom / scale));
			TRectUsial contentRect = new TRectUsial(pageRect);
			contentRect.Left += padding.Left;
			contentRect.Top += padding.Top;
			contentRect.Right -= padding.Right;
			contentRect.Bottom -= padding.Bottom;
			Rectangle workRect = contentRect.ToRectangle;
			// Header and footer bands use the content width and take the top and bottom margins as
			// their heights.
			Rectangle headerRect = workRect;
			Rectangle footerRect = workRect;
			headerRect.Height = padding.Top;
			headerRect.Y = pageRect.Y;
			footerRect.Height = padding.Bottom;
			footerRect.Y = workRect.Bottom;
			g.DrawRectangle(marginPen, workRect);

			workRect.Inflate(-2, -2);
			int widthPage = 20, heightPage = 10;
			// Placeholder cells are 20 by 10; the outer loop steps along X and the inner along Y,
			// so an area of 100 by 50 draws 5 by 5 cells, and at least one cell is drawn each way.
			int countRows = Math.Max(1, workRect.Width / widthPage), countCol = Math.Max(1, workRect.Height / heightPage);
			Rectangle cellPreview = new Rectangle(workRect.Location, new Size(widthPage, heightPage));
			for (int row = 0; row < countRows; row++)
			{
				cellPreview.Y = workRect.Y;
				for (int col = 0; col < countCol; col++)
				{
					g.DrawRectangle(Pens.LightGray, cellPreview);
					// Cells are shaded in the top row when column captions are on, and in the
					// leftmost column when row captions are on.
					if (InstancePrintOption.Options.PrintColCaptions && col == 0 || InstancePrintOption.Options.PrintRowCaptions && row == 0)
					{
						cellPreview.Inflate(-1, -1);
						g.FillRectangle(SystemBrushes.Control, cellPreview);
						cellPreview.Inflate(1, 1);
					}
					cellPreview.Y += heightPage;
				}
				cellPreview.X += widthPage;
			}

			THeaderFormat hf = InstancePrintOption.OptionsPDF.Header;
			string text = hf.Text;
			// The header font is shrunk by the page scale so the text matches the reduced page.
			Font font = new Font(hf.Font.FontFamily, hf.Font.Size / scale);
			g.DrawString(
				text,
				font,
				new SolidBrush(hf.ForeColor),
				headerRect,
				hf.StringFormat.Model);
			TPageNumberFormat nf = InstancePrintOption.OptionsPDF.PageNumber;
			text = nf.Text;
			font = new Font(nf.Font.FontFamily, nf.Font.Size / scale);
			// The footer shows the page number format filled with sample values.
			text = FormatPageNumber(text);
			g.DrawString(text, font, new SolidBrush(nf.ForeColor), footerRect, nf.StringFormat.Model);
		}

		/// <summary>
		/// Method formating page number
		/// </summary>
		/// <param name="str">Format string of the page number.</param>
		/// <returns>Formatted sample text, or the format string itself if it is invalid.</returns>
		private string FormatPageNumber(string str)
		{
			String _result = str;
			try
			{
				// Fills {0} with 1 and {1} with 10, so "Page {0} of {1}" becomes "Page 1 of 10"; a
				// format that throws, such as one using {2}, is shown unchanged.
				_result = String.Format(str, 1, 10);
			}
			catch (Exception)
			{
				_result = str;
			}
			return _result;
		}

		private void nudPadding_ValueChanged(object sender, EventArgs e)
		{
			// The page size is taken in the export's unit so the maxima stop opposite margins from
			// exceeding it: on a 210 mm wide page with a 10 mm right margin the left margin can
			// reach 200.
			Size pageSize = TExportCommon.SizeToFromDot(InstancePrintOption.Options.SizePageInPixels, InstancePrintOption.Options.Unit);
			if (sender == nudLeft)
				nudLeft.Maximum = pageSize.Width - nudRight.Value;
			if (sender == nudRight)
				nudRight.Maximum = pageSize.Width - nudLeft.Value;
			if (sender == nudTop)
				nudTop.Maximum = pageSize.Height - nudBottom.Value;
			if (sender == nudBottom)
				nudBottom.Maximum = pageSize.Height - nudTop.Value;
			Padding q = new Padding(
				Convert.ToInt32(nudLeft.Value),
				Convert.ToInt32(nudTop.Value),
				Convert.ToInt32(nudRight.Value),
				Convert.ToInt32(nudBottom.Value));
			// Negative values are clamped to 0 before the padding is stored.
			q.Left = Math.Max(q.Left, 0);
			q.Top = Math.Max(q.Top, 0);
			q.Right = Math.Max(q.Right, 0);
			q.Bottom = Math.Max(q.Bottom, 0);
			InstancePrintOption.Options.PagePadding = q;
			pgPagePreview.Invalidate();
		}

		private void btnResetEdge_Click(object sender, EventArgs e)
		{
			// The unit is set before the defaults so they are read in millimetres;
			// FillMeasureUnits then selects millimetres and reloads the boxes.
			InstancePrintOption.Options.Unit = TMeasureUnits.muMM;
			FillMeasureUnits(InstancePrintOption);
			// Each assignment raises nudPadding_ValueChanged, which stores the padding and
			// repaints the preview.
			nudLeft.Value = TExportOptions.__Padding_DEFAULT.Left;
			nudTop.Value = TExportOptions.__Padding_DEFAULT.Top;
			nudRight.Value = TExportOptions.__Padding_DEFAULT.Right;
			nudBottom.Value = TExportOptions.__Padding_DEFAULT.Bottom;
		}

		private void cbPrintCaptions_CheckStateChanged(object sender, EventArgs e)
		{
			// Both flags are written on any change, so each box always stays matched to its own
			// option.
			InstancePrintOption.Options.PrintColCaptions = cbPrintColumn.Checked;
			InstancePrintOption.Options.PrintRowCaptions = cbPrintRow.Checked;
		}

		private void pnColontitle_Paint(object sender, PaintEventArgs e)
		{
			Panel thisPanel = sender as Panel;
			// Only the panel's size is used; DrawTextFormat draws from the origin.
			DrawTextFormat(thisPanel.Bounds, InstancePrintOption.OptionsPDF.Header, e.Graphics);
		}

		private void pnPageNumber_Paint(object sender, PaintEventArgs e)
		{
			Panel thisPanel = sender as Panel;
			string text = FormatPageNumber(InstancePrintOption.OptionsPDF.PageNumber.Text);
			DrawTextFormat(thisPanel.Bounds, InstancePrintOption.OptionsPDF.PageNumber, text, e.Graphics);
		}

		private void DrawTextFormat(Rectangle bounds, TTextFormat format, Graphics g)
		{
			DrawTextFormat(bounds, format, format.Text, g);
		}

		private void DrawTextFormat(Rectangle bounds, TTextFormat format, string text, Graphics g)
		{
			Size st = InstancePrintOption.Options.SizePageInPixels;
			// DK is page width over preview width, at least 0.1; an 800 pixel page in a 375 pixel
			// panel gives about 2.13, so a 12 point font is drawn near 5.6 points.
			float DK = st.Width * 1.0f / (bounds.Width + 1);
			DK = Math.Max(0.1f, DK);
			Rectangle top = new Rectangle(Point.Empty, bounds.Size);
			top.Inflate(-5, -5);
			// The text area is the panel inset by 5 and moved 2 up and left.
			top.Offset(-2, -2);
			StringFormat stringFormat = StringFormat.GenericTypographic;
			stringFormat.Alignment = format.AlignText;
			stringFormat.LineAlignment = format.AlignLine;
			// Text that does not fit is cut off with an ellipsis.
			stringFormat.Trimming = StringTrimming.EllipsisCharacter;
			g.DrawString(text, new Font(format.Font.FontFamily, format.Font.Size / DK), new SolidBrush(format.ForeColor), top, stringFormat);
		}

		/// <summary>Метод вызывающий диалоговое окно шрифта заголовка страницы.</summary>
		/// <param name="sender">Senders.</param>
		/// <param name="e">Arguments of event.</param>
		private void tsbFontColontitle_Click(object sender, EventArgs e)
		{
			THeaderFormat fr = InstancePrintOption.OptionsPDF.Header;
			Color foreColor = fr.ForeColor;
			// The font dialog returns the font and updates the colour through ref; both are
			// written back to the header.
			fr.Font = DialogAll.ShowDialog(fr.Font, ref foreColor);
			fr.ForeColor = foreColor;
			UpdateTextBoxFonts();
			pnColontitle.Invalidate();
		}

		/// <summary>Метод устанавливающий шрифты полей ввода заголовка и номера страниц.</summary>
		private void UpdateTextBoxFonts()
		{
			// Only the family is taken; the size stays the default control size so the boxes keep
			// their height.
			tstbColontitle.Font = new Font(InstancePrintOption.OptionsPDF.Header.Font.FontFamily, Control.DefaultFont.Size);
			tstbNumberPage.Font = new Font(InstancePrintOption.OptionsPDF.PageNumber.Font.FontFamily, Control.DefaultFont.Size);
		}

		/// <summary>
		/// Метод открывает диалоговое окно выравнивания.
		/// </summary>
		/// <param name="sender">Обьект в котором вызвали отображение диалогового окна выравнивания.</param>
		/// <param name="e">Аргументы события.</param>
		private void tsbAlignColontitle_Click(object sender, EventArgs e)
		{
			THeaderFormat fr = InstancePrintOption.OptionsPDF.Header;
			// The align editor starts from the header's current format, and its chosen alignments
			// are copied back.
			rsAlignEditor f = new rsAlignEditor(fr.StringFormat.Model);
			f.ShowEditor();

			fr.AlignText = f.Alignment;
			fr.AlignLine = f.LineAlign;
			UpdateTextBoxFonts();
			pnColontitle.Invalidate();
		}

		/// <summary>
		/// Метод устанавливающий текст заголгка.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргумент обрабатываемый в событии.</param>
		private void tstbColontitle_TextChanged(object sender, EventArgs e)
		{
			// The typed text becomes the header text at once, and the header preview repaints.
			InstancePrintOption.OptionsPDF.Header.Text = tstbColontitle.Text;
			pnColontitle.Invalidate();
		}

		/// <summary>
		/// Метод открывающий диалоговое окно для установки шрифта в загаловке номера страниц.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргументы события.</param>
		private void tsbFontNumberPage_Click(object sender, EventArgs e)
		{
			TPageNumberFormat nbp = InstancePrintOption.OptionsPDF.PageNumber;
			Color foreColor = nbp.ForeColor;
			nbp.Font = DialogAll.ShowDialog(nbp.Font, ref foreColor);
			nbp.ForeColor = foreColor;

			UpdateTextBoxFonts();
			pnPageNumber.Invalidate();
		}

		/// <summary>
		/// Метод открывающий диалоговое окно для выравнивания номера страниц.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргументы события.</param>
		private void tsbAlignNumberPage_Click(object sender, EventArgs e)
		{
			TPageNumberFormat nbp = InstancePrintOption.OptionsPDF.PageNumber;
			// Same flow as the header alignment, applied to the page number format.
			rsAlignEditor pc = new rsAlignEditor(nbp.StringFormat.Model);
			pc.ShowEditor();

			nbp.AlignText = pc.Alignment;
			nbp.AlignLine = pc.LineAlign;

			pnPageNumber.Invalidate();
		}

		/// <summary>
		/// Метод добавляющий текст для отображения в номере страниц.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргумент обрабатываемый в событии.</param>
		private void tstbNumberPage_TextChanged(object sender, EventArgs e)
		{
			// Stores the typed text, so the preview formats it again through FormatPageNumber on
			// every keystroke.
			InstancePrintOption.OptionsPDF.PageNumber.Text = tstbNumberPage.Text;
			pnPageNumber.Invalidate();
		}

		/// <summary>
		/// Метод для перерисовки видимых закладок.
		/// </summary>
		/// <param name="sender">Обьект которому назначен данный метод.</param>
		/// <param name="e">Аннотации параметров рисования</param>
		private void TabControl_for_BackColorCels_DrawItem(object sender, DrawItemEventArgs e)
		{
			// Owner-draws each tab button in the style of its own settings, so the tab strip
			// doubles as a style preview.
			e.DrawBackground();
			Rectangle r = e.Bounds;
			TabPage tp = TabControl_for_BackColorCels.TabPages[e.Index];
			ISettings savedSettings = tp.Tag as ISettings;
			r.Width--;
			r.Height--;
			TDrawDataAdvanced drawData = new TDrawDataAdvanced(savedSettings);
			drawData.Radiuses = new TRadiuses(0);
			drawData.Decreases = Padding.Empty;
			drawData.Rect = r;
			// The family comes from the tab's settings but the size from the tab control, so every
			// button keeps the same height.
			drawData.Font = new Font(drawData.Font.FontFamily, TabControl_for_BackColorCels.Font.Size);
			// Trim removes the padding spaces added by Add_TabPage before the text is drawn.
			drawData.TextSTART = tp.Text.Trim();
			TDrawRouting.DrawBackground(e.Graphics, drawData);
			TDrawRouting.DrawTextImage(e.Graphics, drawData);
		}

		/// <summary>
		/// Method for drawing sample text
		/// </summary>
		/// <param name="g">Graphic class</param>
		/// <param name="bounds">Bounds of the sample cell</param>
		/// <param name="settings">Style of the cell</param>
		/// <param name="text">Sample text</param>
		private void DrawSampleCell(Graphics g, Rectangle bounds, ISettings settings, string text)
		{
			g.FillRectangle(
				new SolidBrush(settings.Background),
				bounds);
			// The border colour is the export-wide Border, not a per-tab value.
			g.DrawRectangle(new Pen(InstancePrintOption.Options.Border), bounds);
			bounds.Inflate(-5, -5);
			g.DrawString(
				text,
				settings.Font,
				new SolidBrush(settings.ForeColor),
				bounds,
				settings.StringFormat.Model);
		}

		/// <summary>
		/// Переключение закладки стилей ячеек.
		/// </summary>
		private void TabControl_for_BackColorCels_SelectedIndexChanged(object sender, EventArgs e)
		{
			TabControl tabControl = sender as TabControl;
			// One preview panel is shared by all tabs and moved into whichever tab is selected;
			// the grid is then bound to that tab's settings.
			pnBackPreviewCells.Parent = tabControl.SelectedTab;
			SelectedObject = SelectedSettings;
		}

		/// <summary>
		/// Настройки стилей печати выбранной закладки.
		/// </summary>
		private ISettings SelectedSettings
		{
			get
			{
				// Returns null when no tab is selected, and when the tab's Tag holds no ISettings.
				if (TabControl_for_BackColorCels.SelectedTab == null)
					return null;
				else
					return (TabControl_for_BackColorCels.SelectedTab.Tag as ISettings);
			}
		}

		/// <summary>
		/// Отрисовка образца ячейки.
		/// </summary>
		private void pnPreviewPaint_Paint(object sender, PaintEventArgs e)
		{
			// Painting is skipped until a tab is selected.
			if (TabControl_for_BackColorCels.SelectedTab == null)
				return;
			Panel panel = sender as Panel;
			e.Graphics.FillRectangle(
				DrawCaches.GetBrush(InstancePrintOption.Options.Background),
				new Rectangle(0, 0, panel.Width, panel.Height)
				);
			// For a 226 by 192 panel the sample cell is drawn at (8,28) with size 206 by 132, on
			// the page background colour.
			Rectangle bounds = new Rectangle(0, 0, pnPreviewPaint.Width, pnPreviewPaint.Height);
			bounds.Inflate(-10, -30);
			bounds.Offset(-2, -2);
			DrawSampleCell(e.Graphics, bounds, SelectedSettings, RadarUtils.GetResStr("exprt_SampleText"));
		}

		/// <summary>
		/// Метод открывающий диалоговое окно выбора шрифта ячеек.
		/// </summary>
		/// <param name="sender">Отправитель события.</param>
		/// <param name="e">Аргумент обрабатываемый в событии.</param>
		private void tsbStyleFont_Click(object sender, EventArgs e)
		{
			// The style buttons expect a selected tab; they edit its settings object and refresh
			// the sample.
			ISettings settings = TabControl_for_BackColorCels.SelectedTab.Tag as ISettings;
			Font font = settings.Font;
			Color foreColor = settings.ForeColor;

			settings.Font = DialogAll.ShowDialog(font, ref foreColor);
			settings.ForeColor = foreColor;
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Метод открывающий диалоговое окно выбора цвета шрифта ячеек.
		/// </summary>
		private void tsbStyleForeColor_Click(object sender, EventArgs e)
		{
			ISettings settings = TabControl_for_BackColorCels.SelectedTab.Tag as ISettings;
			Color foreColor = settings.ForeColor;
			foreColor = DialogAll.ShowDialog(foreColor);
			settings.ForeColor = foreColor;
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Метод открывающий диалоговое окно выравнивания шрифтов в ячейках.
		/// </summary>
		private void tsbStyleAlign_Click(object sender, EventArgs e)
		{
			ISettings settings = TabControl_for_BackColorCels.SelectedTab.Tag as ISettings;
			rsAlignEditor val = new rsAlignEditor(settings.StringFormat.Model);
			val.ShowEditor();
			// The alignments are read from the editor's StringFormat here, while the header and
			// page number handlers read its Alignment and LineAlign.
			settings.AlignText = val.StringFormat.Alignment;
			settings.AlignLine = val.StringFormat.LineAlignment;
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Метод открывающий диалоговое окно настройки цвета грани.
		/// </summary>
		private void tsbStyleBorder_Click(object sender, EventArgs e)
		{
			// Border colour is shared by every cell type, so it is kept in Options rather than in
			// a tab's settings.
			Color color = InstancePrintOption.Options.Border;

			color = DialogAll.ShowDialog(color);
			InstancePrintOption.Options.Border = color;
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Метод открывающий диалоговое окно настройки цвета фона.
		/// </summary>
		private void tsbStyleBackColor_Click(object sender, EventArgs e)
		{
			ISettings settings = TabControl_for_BackColorCels.SelectedTab.Tag as ISettings;
			Color color = settings.Background;

			color = DialogAll.ShowDialog(color);
			settings.Background = color;
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Метод запускаемый при выборе типа скинов для печати.
		/// </summary>
		private void tscbStyles_SelectedIndexChanged(object sender, EventArgs e)
		{
			// -1 comes from clearing or from the initial unselected state; no skin is applied
			// then.
			if (tscbStyles.SelectedIndex == -1)
				return;
			TCheckBoxItem<TSkinType> skinItem =
				(tscbStyles.SelectedItem as TCheckBoxItem<TSkinType>);
			// Loads the chosen skin's styles into the options from the grid; the whole tab page
			// repaints so tab buttons and sample show it.
			RadarUtils.LoadTo(this.InstancePrintOption.Options, InstancePrintContainer, skinItem.Data);
			tpColorFont.Refresh();
		}

		/// <summary>
		/// Обработка выбора принтера.
		/// </summary>
		private void cbPrinterSelect_SelectedIndexChanged(object sender, EventArgs e)
		{
			TCheckBoxItem<string> item = cbPrinterSelect.SelectedItem as TCheckBoxItem<string>;
			// Empty Data is the print-to-file entry. The stream document becomes current; it keeps
			// a printer's name (Mono reads no page settings of an empty one), and DrawListPaperSizes
			// knows it as file output.
			if (string.IsNullOrEmpty(item.Data) == true)
			{
				currentDocument = InstancePrintToStream;
				// File output allows a resolution only in millimetres; a selection is always
				// forced so the stream document has one.
				cbResolution.Enabled = OLAPExport.Options.Unit == TMeasureUnits.muMM;
				if (!cbResolution.Enabled)
					cbResolution.SelectedIndex = 0;
				if (cbResolution.SelectedIndex == -1)
					cbResolution.SelectedIndex = 0;
				// Printer properties need a real printer, so the button is off for file output.
				btnPrinterProperties.Enabled = false;
			}
			else
			{
				cbResolution.Enabled = false;
				cbResolution.Enabled = false;
				currentDocument = InstanePrintDocument;
				// The chosen name goes into the printer document before the paper list is rebuilt
				// from that printer's sizes.
				Document.PrinterSettings.PrinterName = item.Data;
				btnPrinterProperties.Enabled = true;
			}
			// Runs for both branches, so the paper list always matches the document just made
			// current.
			DrawListPaperSizes(InstancePrintOption);
		}

		private void btnPrinterProperties_Click(object sender, EventArgs e)
		{
			TCheckBoxItem<string> item = cbPrinterSelect.SelectedItem as TCheckBoxItem<string>;
			// Only an item with a printer name opens the property sheet; any exception from the
			// call is swallowed.
			if (item != null && string.IsNullOrEmpty(item.Data) == false)
			{
				try
				{
					SHInvokePrinterCommand(Document.PrinterSettings.GetHdevmode(), 1, Document.PrinterSettings.PrinterName, "", true);
				}
				catch
				{}
			}
		}

		/// <summary>
		/// Метод открывающий диалоговое окно выбора цвета страницы.
		/// </summary>
		private void tsbPageBackColor_Click(object sender, EventArgs e)
		{
			Color _color = InstancePrintOption.Options.Background;

			_color = DialogAll.ShowDialog(_color);
			// Page background fills the sample panel behind the cell.
			InstancePrintOption.Options.Background = _color;
			pnBackPreviewCells.Refresh();
		}

		/// <summary>
		/// Обработка выбора разрешения печати в файл.
		/// </summary>
		private void cbResolution_SelectedIndexChanged(object sender, EventArgs e)
		{
			TCheckBoxItem<TPrintResolution> resolution = (cbResolution.SelectedItem as TCheckBoxItem<TPrintResolution>);
			// Outside print mode there is no stream document, so the selection is not stored.
			if (InstancePrintToStream != null)
				InstancePrintToStream.Resolution = resolution.Data;
		}

		/// <summary>
		/// CheckedChanged fires for the button losing the check as well, so each range handler acts
		/// only when its own button is checked.
		/// </summary>
		private void ClickPrintAll(object sender, EventArgs e)
		{
			if (Document == null)
				return;
			if (rbPrintAll.Checked == false)
				return;
			// All pages: the boxes show 1 to the count and are locked.
			Document.PrinterSettings.PrintRange = PrintRange.AllPages;
			nudPageFrom.Value = 1;
			nudPageTo.Value = APagesCountPage;
			nudPageFrom.Enabled = false;
			nudPageTo.Enabled = false;
		}

		private void ClickCurrentPage(object sender, EventArgs e)
		{
			if (Document == null)
				return;
			if (rbPrintCurrent.Checked == false)
				return;
			Document.PrinterSettings.PrintRange = PrintRange.SomePages;
			// Current page: both boxes show the 1-based current page, so zero-based page 2 gives 3
			// and 3.
			nudPageFrom.Value = APagesCurrentPage + 1;
			nudPageTo.Value = APagesCurrentPage + 1;
			nudPageFrom.Enabled = true;
			nudPageTo.Enabled = true;
		}

		private void CustomPrint(object sender, EventArgs e)
		{
			if (Document == null)
				return;
			if (rbPrintCustom.Checked == false)
				return;
			// Custom range starts as the whole document with both boxes editable.
			Document.PrinterSettings.PrintRange = PrintRange.SomePages;
			nudPageFrom.Value = 1;
			nudPageTo.Value = APagesCountPage;
			nudPageFrom.Enabled = true;
			nudPageTo.Enabled = true;
		}

		private void nudPageFrom_ValueChanged(object sender, EventArgs e)
		{
			// In current-page mode the other box follows so both stay equal.
			if (rbPrintCurrent.Checked)
				if (nudPageTo.Value != nudPageFrom.Value)
					nudPageTo.Value = nudPageFrom.Value;
			// In custom mode a From above To is pushed back by one step.
			if (rbPrintCustom.Checked)
				if (nudPageTo.Value < nudPageFrom.Value)
					nudPageFrom.Value -= 1;
			if (Document.PrinterSettings.PrintRange == PrintRange.SomePages)
			{
				// The boxes are 1-based and the settings zero-based, so From 3 and To 5 give
				// FromPage 2 and ToPage 4.
				Document.PrinterSettings.FromPage = Convert.ToInt32(nudPageFrom.Value - 1);
				Document.PrinterSettings.ToPage = Convert.ToInt32(nudPageTo.Value - 1);
			}
		}

		private void nudPageTo_ValueChanged(object sender, EventArgs e)
		{
			// Mirror of nudPageFrom_ValueChanged: in custom mode a To below From is pushed up by
			// one step.
			if (rbPrintCurrent.Checked)
				if (nudPageTo.Value != nudPageFrom.Value)
					nudPageFrom.Value = nudPageTo.Value;
			if (rbPrintCustom.Checked)
				if (nudPageFrom.Value > nudPageTo.Value)
					nudPageTo.Value += 1;
			if (Document.PrinterSettings.PrintRange == PrintRange.SomePages)
			{
				Document.PrinterSettings.FromPage = Convert.ToInt32(nudPageFrom.Value - 1);
				Document.PrinterSettings.ToPage = Convert.ToInt32(nudPageTo.Value - 1);
			}
		}

		/// <summary>
		/// Метод который закрывает все обьекты.
		/// </summary>
		/// <param name="disposing"></param>
		protected override void Dispose(bool disposing)
		{
			// Disposes the designer container when one exists, then the base form.
			if (disposing)
				if (components != null)
					components.Dispose();
			base.Dispose(disposing);
		}

		#endregion

		///<summary>
		///<para lang="en">Required designer variable</para>
		///<para lang="ru">Переменная необходимая для дизайнера</para>
		///</summary>
		private System.ComponentModel.IContainer components = null;

		/// <summary>
		/// Method that create all display settings print.
		/// </summary>
		private void InitializeComponent()
		{
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			this.tcPrint = new System.Windows.Forms.TabControl();
			this.tpPrinter = new System.Windows.Forms.TabPage();
			this.groupBox7 = new System.Windows.Forms.GroupBox();
			this.cbPrintRow = new System.Windows.Forms.CheckBox();
			this.pnTypeBreaking = new System.Windows.Forms.Panel();
			this.cbPrintColumn = new System.Windows.Forms.CheckBox();
			this.rbPageBreakCol = new System.Windows.Forms.RadioButton();
			this.rbPageBreakRow = new System.Windows.Forms.RadioButton();
			this.gbPageForPrint = new System.Windows.Forms.GroupBox();
			this.lbPageTo = new System.Windows.Forms.Label();
			this.nudPageTo = new System.Windows.Forms.NumericUpDown();
			this.nudPageFrom = new System.Windows.Forms.NumericUpDown();
			this.label1 = new System.Windows.Forms.Label();
			this.rbPrintCustom = new System.Windows.Forms.RadioButton();
			this.rbPrintCurrent = new System.Windows.Forms.RadioButton();
			this.rbPrintAll = new System.Windows.Forms.RadioButton();
			this.gbPrintSelect = new System.Windows.Forms.GroupBox();
			this.cbResolution = new System.Windows.Forms.ComboBox();
			this.label2 = new System.Windows.Forms.Label();
			this.btnPrinterProperties = new System.Windows.Forms.Button();
			this.cbPrinterSelect = new System.Windows.Forms.ComboBox();
			this.tpEdges = new System.Windows.Forms.TabPage();
			this.groupBox2 = new System.Windows.Forms.GroupBox();
			this.cbMeasureUnit = new System.Windows.Forms.ComboBox();
			this.groupBox9 = new System.Windows.Forms.GroupBox();
			this.cbPageSize = new System.Windows.Forms.ComboBox();
			this.groupBox6 = new System.Windows.Forms.GroupBox();
			this.pnPagePreview = new System.Windows.Forms.Panel();
			this.bgEdge = new System.Windows.Forms.GroupBox();
			this.btnResetEdge = new System.Windows.Forms.Button();
			this.label5 = new System.Windows.Forms.Label();
			this.nudLeft = new System.Windows.Forms.NumericUpDown();
			this.nudTop = new System.Windows.Forms.NumericUpDown();
			this.label4 = new System.Windows.Forms.Label();
			this.nudBottom = new System.Windows.Forms.NumericUpDown();
			this.nudRight = new System.Windows.Forms.NumericUpDown();
			this.label3 = new System.Windows.Forms.Label();
			this.lnEdgeLeft = new System.Windows.Forms.Label();
			this.groupBox1 = new System.Windows.Forms.GroupBox();
			this.pnPageHorz = new System.Windows.Forms.Panel();
			this.pnPageVert = new System.Windows.Forms.Panel();
			this.tpColontitle = new System.Windows.Forms.TabPage();
			this.groupBox8 = new System.Windows.Forms.GroupBox();
			this.tsNumberPage = new System.Windows.Forms.ToolStrip();
			this.tsbFontNumberPage = new System.Windows.Forms.ToolStripButton();
			this.tsbAlignNumberPage = new System.Windows.Forms.ToolStripButton();
			this.tstbNumberPage = new System.Windows.Forms.ToolStripTextBox();
			this.pnPageNumber = new System.Windows.Forms.Panel();
			this.groupBox3 = new System.Windows.Forms.GroupBox();
			this.tsColontitle = new System.Windows.Forms.ToolStrip();
			this.tsbFontColontitle = new System.Windows.Forms.ToolStripButton();
			this.tsbAlignColontitle = new System.Windows.Forms.ToolStripButton();
			this.tstbColontitle = new System.Windows.Forms.ToolStripTextBox();
			this.pnColontitle = new System.Windows.Forms.Panel();
			this.tpColorFont = new System.Windows.Forms.TabPage();
			this.groupBox4 = new System.Windows.Forms.GroupBox();
			this.TabControl_for_BackColorCels = new System.Windows.Forms.TabControl();
			this.tpCaption = new System.Windows.Forms.TabPage();
			this.pnBackPreviewCells = new System.Windows.Forms.Panel();
			this.panel2 = new System.Windows.Forms.Panel();
			this.tsStyleMenu = new System.Windows.Forms.ToolStrip();
			this.tsbStyleFont = new System.Windows.Forms.ToolStripButton();
			this.tsbStyleForeColor = new System.Windows.Forms.ToolStripButton();
			this.tsbStyleAlign = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbStyleBorder = new System.Windows.Forms.ToolStripButton();
			this.tsbStyleBackColor = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
			this.tsbPageBackColor = new System.Windows.Forms.ToolStripButton();
			this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
			this.tslSkins = new System.Windows.Forms.ToolStripLabel();
			this.tscbStyles = new System.Windows.Forms.ToolStripComboBox();
			this.groupBox5 = new System.Windows.Forms.GroupBox();
			this.pnPreviewPaint = new System.Windows.Forms.Panel();
			this.tpMember = new System.Windows.Forms.TabPage();
			this.tpMemberTotal = new System.Windows.Forms.TabPage();
			this.tpGroup = new System.Windows.Forms.TabPage();
			this.tpData = new System.Windows.Forms.TabPage();
			this.tpDataTotal = new System.Windows.Forms.TabPage();
			this.tcPrint.SuspendLayout();
			this.tpPrinter.SuspendLayout();
			this.groupBox7.SuspendLayout();
			this.gbPageForPrint.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPageTo)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPageFrom)).BeginInit();
			this.gbPrintSelect.SuspendLayout();
			this.tpEdges.SuspendLayout();
			this.groupBox2.SuspendLayout();
			this.groupBox9.SuspendLayout();
			this.groupBox6.SuspendLayout();
			this.bgEdge.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLeft)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTop)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBottom)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRight)).BeginInit();
			this.groupBox1.SuspendLayout();
			this.tpColontitle.SuspendLayout();
			this.groupBox8.SuspendLayout();
			this.tsNumberPage.SuspendLayout();
			this.groupBox3.SuspendLayout();
			this.tsColontitle.SuspendLayout();
			this.tpColorFont.SuspendLayout();
			this.groupBox4.SuspendLayout();
			this.TabControl_for_BackColorCels.SuspendLayout();
			this.tpCaption.SuspendLayout();
			this.pnBackPreviewCells.SuspendLayout();
			this.panel2.SuspendLayout();
			this.tsStyleMenu.SuspendLayout();
			this.groupBox5.SuspendLayout();
			this.SuspendLayout();
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(260, 351);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 0;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(341, 351);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 1;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// tcPrint
			// 
			this.tcPrint.Controls.Add(this.tpPrinter);
			this.tcPrint.Controls.Add(this.tpEdges);
			this.tcPrint.Controls.Add(this.tpColontitle);
			this.tcPrint.Controls.Add(this.tpColorFont);
			this.tcPrint.Location = new System.Drawing.Point(12, 12);
			this.tcPrint.Name = "tcPrint";
			this.tcPrint.SelectedIndex = 0;
			this.tcPrint.Size = new System.Drawing.Size(407, 333);
			this.tcPrint.TabIndex = 2;
			// 
			// tpPrinter
			// 
			this.tpPrinter.Controls.Add(this.groupBox7);
			this.tpPrinter.Controls.Add(this.gbPageForPrint);
			this.tpPrinter.Controls.Add(this.gbPrintSelect);
			this.tpPrinter.Location = new System.Drawing.Point(4, 22);
			this.tpPrinter.Name = "tpPrinter";
			this.tpPrinter.Padding = new System.Windows.Forms.Padding(3);
			this.tpPrinter.Size = new System.Drawing.Size(399, 307);
			this.tpPrinter.TabIndex = 4;
			this.tpPrinter.Text = "Print";
			this.tpPrinter.UseVisualStyleBackColor = true;
			// 
			// groupBox7
			// 
			this.groupBox7.Controls.Add(this.cbPrintRow);
			this.groupBox7.Controls.Add(this.pnTypeBreaking);
			this.groupBox7.Controls.Add(this.cbPrintColumn);
			this.groupBox7.Controls.Add(this.rbPageBreakCol);
			this.groupBox7.Controls.Add(this.rbPageBreakRow);
			this.groupBox7.Location = new System.Drawing.Point(177, 115);
			this.groupBox7.Name = "groupBox7";
			this.groupBox7.Size = new System.Drawing.Size(216, 186);
			this.groupBox7.TabIndex = 2;
			this.groupBox7.TabStop = false;
			this.groupBox7.Text = "Grid options";
			// 
			// cbPrintRow
			// 
			this.cbPrintRow.AutoSize = true;
			this.cbPrintRow.Location = new System.Drawing.Point(16, 150);
			this.cbPrintRow.Name = "cbPrintRow";
			this.cbPrintRow.Size = new System.Drawing.Size(103, 17);
			this.cbPrintRow.TabIndex = 1;
			this.cbPrintRow.Text = "Print row header";
			this.cbPrintRow.UseVisualStyleBackColor = true;
			// 
			// pnTypeBreaking
			// 
			this.pnTypeBreaking.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
			this.pnTypeBreaking.BackgroundImage = TResourcesImages.GetImage("pageBreakColumn");
			this.pnTypeBreaking.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnTypeBreaking.Location = new System.Drawing.Point(112, 19);
			this.pnTypeBreaking.Name = "pnTypeBreaking";
			this.pnTypeBreaking.Size = new System.Drawing.Size(95, 72);
			this.pnTypeBreaking.TabIndex = 4;
			// 
			// cbPrintColumn
			// 
			this.cbPrintColumn.AutoSize = true;
			this.cbPrintColumn.Location = new System.Drawing.Point(15, 123);
			this.cbPrintColumn.Name = "cbPrintColumn";
			this.cbPrintColumn.Size = new System.Drawing.Size(120, 17);
			this.cbPrintColumn.TabIndex = 0;
			this.cbPrintColumn.Text = "Print column header";
			this.cbPrintColumn.UseVisualStyleBackColor = true;
			// 
			// rbPageBreakCol
			// 
			this.rbPageBreakCol.AutoSize = true;
			this.rbPageBreakCol.Location = new System.Drawing.Point(15, 60);
			this.rbPageBreakCol.Name = "rbPageBreakCol";
			this.rbPageBreakCol.Size = new System.Drawing.Size(79, 17);
			this.rbPageBreakCol.TabIndex = 3;
			this.rbPageBreakCol.Text = "By columns";
			this.rbPageBreakCol.UseVisualStyleBackColor = true;
			this.rbPageBreakCol.CheckedChanged += new System.EventHandler(this.rbPageBreak_CheckedChanged);
			// 
			// rbPageBreakRow
			// 
			this.rbPageBreakRow.AutoSize = true;
			this.rbPageBreakRow.Checked = true;
			this.rbPageBreakRow.Location = new System.Drawing.Point(15, 28);
			this.rbPageBreakRow.Name = "rbPageBreakRow";
			this.rbPageBreakRow.Size = new System.Drawing.Size(62, 17);
			this.rbPageBreakRow.TabIndex = 2;
			this.rbPageBreakRow.TabStop = true;
			this.rbPageBreakRow.Text = "By rows";
			this.rbPageBreakRow.UseVisualStyleBackColor = true;
			this.rbPageBreakRow.CheckedChanged += new System.EventHandler(this.rbPageBreak_CheckedChanged);
			// 
			// gbPageForPrint
			// 
			this.gbPageForPrint.Controls.Add(this.lbPageTo);
			this.gbPageForPrint.Controls.Add(this.nudPageTo);
			this.gbPageForPrint.Controls.Add(this.nudPageFrom);
			this.gbPageForPrint.Controls.Add(this.label1);
			this.gbPageForPrint.Controls.Add(this.rbPrintCustom);
			this.gbPageForPrint.Controls.Add(this.rbPrintCurrent);
			this.gbPageForPrint.Controls.Add(this.rbPrintAll);
			this.gbPageForPrint.Location = new System.Drawing.Point(6, 115);
			this.gbPageForPrint.Name = "gbPageForPrint";
			this.gbPageForPrint.Size = new System.Drawing.Size(165, 186);
			this.gbPageForPrint.TabIndex = 1;
			this.gbPageForPrint.TabStop = false;
			this.gbPageForPrint.Text = "Page for print";
			// 
			// lbPageTo
			// 
			this.lbPageTo.AutoSize = true;
			this.lbPageTo.Location = new System.Drawing.Point(14, 152);
			this.lbPageTo.Name = "lbPageTo";
			this.lbPageTo.Size = new System.Drawing.Size(20, 13);
			this.lbPageTo.TabIndex = 8;
			this.lbPageTo.Text = "To";
			// 
			// nudPageTo
			// 
			this.nudPageTo.Location = new System.Drawing.Point(73, 150);
			this.nudPageTo.Name = "nudPageTo";
			this.nudPageTo.Size = new System.Drawing.Size(77, 20);
			this.nudPageTo.TabIndex = 7;
			this.nudPageTo.ValueChanged += new System.EventHandler(this.nudPageTo_ValueChanged);
			// 
			// nudPageFrom
			// 
			this.nudPageFrom.Location = new System.Drawing.Point(73, 122);
			this.nudPageFrom.Name = "nudPageFrom";
			this.nudPageFrom.Size = new System.Drawing.Size(77, 20);
			this.nudPageFrom.TabIndex = 6;
			this.nudPageFrom.ValueChanged += new System.EventHandler(this.nudPageFrom_ValueChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(14, 124);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(30, 13);
			this.label1.TabIndex = 5;
			this.label1.Text = "From";
			// 
			// rbPrintCustom
			// 
			this.rbPrintCustom.AutoSize = true;
			this.rbPrintCustom.Location = new System.Drawing.Point(16, 92);
			this.rbPrintCustom.Name = "rbPrintCustom";
			this.rbPrintCustom.Size = new System.Drawing.Size(60, 17);
			this.rbPrintCustom.TabIndex = 3;
			this.rbPrintCustom.Text = "Custom";
			this.rbPrintCustom.UseVisualStyleBackColor = true;
			this.rbPrintCustom.CheckedChanged += new System.EventHandler(this.CustomPrint);
			// 
			// rbPrintCurrent
			// 
			this.rbPrintCurrent.AutoSize = true;
			this.rbPrintCurrent.Location = new System.Drawing.Point(16, 60);
			this.rbPrintCurrent.Name = "rbPrintCurrent";
			this.rbPrintCurrent.Size = new System.Drawing.Size(86, 17);
			this.rbPrintCurrent.TabIndex = 1;
			this.rbPrintCurrent.Text = "Current page";
			this.rbPrintCurrent.UseVisualStyleBackColor = true;
			this.rbPrintCurrent.CheckedChanged += new System.EventHandler(this.ClickCurrentPage);
			// 
			// rbPrintAll
			// 
			this.rbPrintAll.AutoSize = true;
			this.rbPrintAll.Checked = true;
			this.rbPrintAll.Location = new System.Drawing.Point(16, 28);
			this.rbPrintAll.Name = "rbPrintAll";
			this.rbPrintAll.Size = new System.Drawing.Size(36, 17);
			this.rbPrintAll.TabIndex = 0;
			this.rbPrintAll.TabStop = true;
			this.rbPrintAll.Text = "All";
			this.rbPrintAll.UseVisualStyleBackColor = true;
			this.rbPrintAll.CheckedChanged += new System.EventHandler(this.ClickPrintAll);
			// 
			// gbPrintSelect
			// 
			this.gbPrintSelect.Controls.Add(this.cbResolution);
			this.gbPrintSelect.Controls.Add(this.label2);
			this.gbPrintSelect.Controls.Add(this.btnPrinterProperties);
			this.gbPrintSelect.Controls.Add(this.cbPrinterSelect);
			this.gbPrintSelect.Location = new System.Drawing.Point(6, 6);
			this.gbPrintSelect.Name = "gbPrintSelect";
			this.gbPrintSelect.Size = new System.Drawing.Size(387, 103);
			this.gbPrintSelect.TabIndex = 0;
			this.gbPrintSelect.TabStop = false;
			this.gbPrintSelect.Text = "Printer select";
			// 
			// cbResolution
			// 
			this.cbResolution.FormattingEnabled = true;
			this.cbResolution.Items.AddRange(new object[] {
            "72",
            "100",
            "300",
            "600",
            "1200"});
			this.cbResolution.Location = new System.Drawing.Point(238, 61);
			this.cbResolution.Name = "cbResolution";
			this.cbResolution.Size = new System.Drawing.Size(140, 21);
			this.cbResolution.TabIndex = 7;
			this.cbResolution.SelectedIndexChanged += new System.EventHandler(this.cbResolution_SelectedIndexChanged);
			// 
			// label2
			// 
			this.label2.AutoSize = true;
			this.label2.Location = new System.Drawing.Point(168, 64);
			this.label2.Name = "label2";
			this.label2.Size = new System.Drawing.Size(57, 13);
			this.label2.TabIndex = 6;
			this.label2.Text = "Resolution";
			// 
			// btnPrinterProperties
			// 
			this.btnPrinterProperties.Location = new System.Drawing.Point(16, 24);
			this.btnPrinterProperties.Name = "btnPrinterProperties";
			this.btnPrinterProperties.Size = new System.Drawing.Size(75, 23);
			this.btnPrinterProperties.TabIndex = 1;
			this.btnPrinterProperties.Text = global::SydeMex.Common.RadarUtils.GetResStr("d_edProperties");
			this.btnPrinterProperties.UseVisualStyleBackColor = true;
			this.btnPrinterProperties.Click += new System.EventHandler(this.btnPrinterProperties_Click);
			// 
			// cbPrinterSelect
			// 
			this.cbPrinterSelect.FormattingEnabled = true;
			this.cbPrinterSelect.Location = new System.Drawing.Point(114, 26);
			this.cbPrinterSelect.Name = "cbPrinterSelect";
			this.cbPrinterSelect.Size = new System.Drawing.Size(264, 21);
			this.cbPrinterSelect.TabIndex = 0;
			this.cbPrinterSelect.SelectedIndexChanged += new System.EventHandler(this.cbPrinterSelect_SelectedIndexChanged);
			// 
			// tpEdges
			// 
			this.tpEdges.Controls.Add(this.groupBox2);
			this.tpEdges.Controls.Add(this.groupBox9);
			this.tpEdges.Controls.Add(this.groupBox6);
			this.tpEdges.Controls.Add(this.bgEdge);
			this.tpEdges.Controls.Add(this.groupBox1);
			this.tpEdges.Location = new System.Drawing.Point(4, 22);
			this.tpEdges.Name = "tpEdges";
			this.tpEdges.Padding = new System.Windows.Forms.Padding(3);
			this.tpEdges.Size = new System.Drawing.Size(399, 307);
			this.tpEdges.TabIndex = 1;
			this.tpEdges.Text = "Page and edge";
			this.tpEdges.UseVisualStyleBackColor = true;
			// 
			// groupBox2
			// 
			this.groupBox2.Controls.Add(this.cbMeasureUnit);
			this.groupBox2.Location = new System.Drawing.Point(7, 253);
			this.groupBox2.Name = "groupBox2";
			this.groupBox2.Size = new System.Drawing.Size(170, 48);
			this.groupBox2.TabIndex = 5;
			this.groupBox2.TabStop = false;
			this.groupBox2.Text = "Measure unit";
			// 
			// cbMeasureUnit
			// 
			this.cbMeasureUnit.FormattingEnabled = true;
			this.cbMeasureUnit.Location = new System.Drawing.Point(14, 19);
			this.cbMeasureUnit.Name = "cbMeasureUnit";
			this.cbMeasureUnit.Size = new System.Drawing.Size(144, 21);
			this.cbMeasureUnit.TabIndex = 5;
			this.cbMeasureUnit.SelectedIndexChanged += new System.EventHandler(this.cbMeasureUnit_SelectedIndexChanged);
			// 
			// groupBox9
			// 
			this.groupBox9.Controls.Add(this.cbPageSize);
			this.groupBox9.Location = new System.Drawing.Point(184, 253);
			this.groupBox9.Name = "groupBox9";
			this.groupBox9.Size = new System.Drawing.Size(209, 48);
			this.groupBox9.TabIndex = 4;
			this.groupBox9.TabStop = false;
			this.groupBox9.Text = "Paper size";
			// 
			// cbPageSize
			// 
			this.cbPageSize.AutoCompleteMode = System.Windows.Forms.AutoCompleteMode.Suggest;
			this.cbPageSize.AutoCompleteSource = System.Windows.Forms.AutoCompleteSource.HistoryList;
			this.cbPageSize.FlatStyle = System.Windows.Forms.FlatStyle.System;
			this.cbPageSize.Items.AddRange(new object[] {
            "A1",
            "A3",
            "A4"});
			this.cbPageSize.Location = new System.Drawing.Point(11, 17);
			this.cbPageSize.Name = "cbPageSize";
			this.cbPageSize.Size = new System.Drawing.Size(188, 21);
			this.cbPageSize.TabIndex = 0;
			this.cbPageSize.SelectedIndexChanged += new System.EventHandler(this.indrPrintPaperSize);
			// 
			// groupBox6
			// 
			this.groupBox6.Controls.Add(this.pnPagePreview);
			this.groupBox6.Location = new System.Drawing.Point(183, 6);
			this.groupBox6.Name = "groupBox6";
			this.groupBox6.Padding = new System.Windows.Forms.Padding(5);
			this.groupBox6.Size = new System.Drawing.Size(210, 242);
			this.groupBox6.TabIndex = 3;
			this.groupBox6.TabStop = false;
			this.groupBox6.Text = "Preview edge";
			// 
			// pnPagePreview
			// 
			this.pnPagePreview.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPagePreview.Location = new System.Drawing.Point(5, 18);
			this.pnPagePreview.Margin = new System.Windows.Forms.Padding(2);
			this.pnPagePreview.Name = "panel1";
			this.pnPagePreview.Size = new System.Drawing.Size(200, 219);
			this.pnPagePreview.TabIndex = 1;
			// 
			// bgEdge
			// 
			this.bgEdge.Controls.Add(this.btnResetEdge);
			this.bgEdge.Controls.Add(this.label5);
			this.bgEdge.Controls.Add(this.nudLeft);
			this.bgEdge.Controls.Add(this.nudTop);
			this.bgEdge.Controls.Add(this.label4);
			this.bgEdge.Controls.Add(this.nudBottom);
			this.bgEdge.Controls.Add(this.nudRight);
			this.bgEdge.Controls.Add(this.label3);
			this.bgEdge.Controls.Add(this.lnEdgeLeft);
			this.bgEdge.Location = new System.Drawing.Point(7, 90);
			this.bgEdge.Name = "bgEdge";
			this.bgEdge.Size = new System.Drawing.Size(170, 158);
			this.bgEdge.TabIndex = 2;
			this.bgEdge.TabStop = false;
			this.bgEdge.Text = "Edges";
			// 
			// btnResetEdge
			// 
			this.btnResetEdge.Location = new System.Drawing.Point(65, 127);
			this.btnResetEdge.Name = "btnResetEdge";
			this.btnResetEdge.Size = new System.Drawing.Size(93, 22);
			this.btnResetEdge.TabIndex = 9;
			this.btnResetEdge.Text = "Reset edges";
			this.btnResetEdge.UseVisualStyleBackColor = true;
			this.btnResetEdge.Click += new System.EventHandler(this.btnResetEdge_Click);
			// 
			// label5
			// 
			this.label5.AutoSize = true;
			this.label5.Location = new System.Drawing.Point(12, 105);
			this.label5.Name = "label5";
			this.label5.Size = new System.Drawing.Size(40, 13);
			this.label5.TabIndex = 8;
			this.label5.Text = "Bottom";
			// 
			// nudLeft
			// 
			this.nudLeft.Location = new System.Drawing.Point(65, 22);
			this.nudLeft.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudLeft.Name = "nudLeft";
			this.nudLeft.Size = new System.Drawing.Size(93, 20);
			this.nudLeft.TabIndex = 0;
			this.nudLeft.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudLeft.ValueChanged += new System.EventHandler(this.nudPadding_ValueChanged);
			// 
			// nudTop
			// 
			this.nudTop.Location = new System.Drawing.Point(65, 48);
			this.nudTop.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudTop.Name = "nudTop";
			this.nudTop.Size = new System.Drawing.Size(93, 20);
			this.nudTop.TabIndex = 3;
			this.nudTop.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudTop.ValueChanged += new System.EventHandler(this.nudPadding_ValueChanged);
			// 
			// label4
			// 
			this.label4.AutoSize = true;
			this.label4.Location = new System.Drawing.Point(12, 79);
			this.label4.Name = "label4";
			this.label4.Size = new System.Drawing.Size(32, 13);
			this.label4.TabIndex = 7;
			this.label4.Text = "Right";
			// 
			// nudBottom
			// 
			this.nudBottom.Location = new System.Drawing.Point(65, 101);
			this.nudBottom.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudBottom.Name = "nudBottom";
			this.nudBottom.Size = new System.Drawing.Size(93, 20);
			this.nudBottom.TabIndex = 4;
			this.nudBottom.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudBottom.ValueChanged += new System.EventHandler(this.nudPadding_ValueChanged);
			// 
			// nudRight
			// 
			this.nudRight.Location = new System.Drawing.Point(65, 75);
			this.nudRight.Maximum = new decimal(new int[] {
            500,
            0,
            0,
            0});
			this.nudRight.Name = "nudRight";
			this.nudRight.Size = new System.Drawing.Size(93, 20);
			this.nudRight.TabIndex = 5;
			this.nudRight.Value = new decimal(new int[] {
            10,
            0,
            0,
            0});
			this.nudRight.ValueChanged += new System.EventHandler(this.nudPadding_ValueChanged);
			// 
			// label3
			// 
			this.label3.AutoSize = true;
			this.label3.Location = new System.Drawing.Point(11, 50);
			this.label3.Name = "label3";
			this.label3.Size = new System.Drawing.Size(26, 13);
			this.label3.TabIndex = 6;
			this.label3.Text = "Top";
			// 
			// lnEdgeLeft
			// 
			this.lnEdgeLeft.AutoSize = true;
			this.lnEdgeLeft.Location = new System.Drawing.Point(11, 24);
			this.lnEdgeLeft.Name = "lnEdgeLeft";
			this.lnEdgeLeft.Size = new System.Drawing.Size(25, 13);
			this.lnEdgeLeft.TabIndex = 2;
			this.lnEdgeLeft.Text = "Left";
			// 
			// groupBox1
			// 
			this.groupBox1.Controls.Add(this.pnPageHorz);
			this.groupBox1.Controls.Add(this.pnPageVert);
			this.groupBox1.Location = new System.Drawing.Point(6, 5);
			this.groupBox1.Name = "groupBox1";
			this.groupBox1.Size = new System.Drawing.Size(171, 80);
			this.groupBox1.TabIndex = 0;
			this.groupBox1.TabStop = false;
			this.groupBox1.Text = "Page orientation";
			// 
			// pnPageHorz
			// 
			this.pnPageHorz.BackgroundImage = TResourcesImages.GetImage("pageHorz");
			this.pnPageHorz.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnPageHorz.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnPageHorz.Location = new System.Drawing.Point(96, 19);
			this.pnPageHorz.Name = "pnPageHorz";
			this.pnPageHorz.Size = new System.Drawing.Size(50, 50);
			this.pnPageHorz.TabIndex = 3;
			this.pnPageHorz.Click += new System.EventHandler(this.OnClick_pgEdges);
			this.pnPageHorz.Paint += new System.Windows.Forms.PaintEventHandler(this.indpgEdges_Paint);
			// 
			// pnPageVert
			// 
			this.pnPageVert.BackgroundImage = TResourcesImages.GetImage("pageVert");
			this.pnPageVert.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
			this.pnPageVert.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnPageVert.Location = new System.Drawing.Point(23, 19);
			this.pnPageVert.Name = "pnPageVert";
			this.pnPageVert.Size = new System.Drawing.Size(50, 50);
			this.pnPageVert.TabIndex = 2;
			this.pnPageVert.Click += new System.EventHandler(this.OnClick_pgEdges);
			this.pnPageVert.Paint += new System.Windows.Forms.PaintEventHandler(this.indpgEdges_Paint);
			// 
			// tpColontitle
			// 
			this.tpColontitle.Controls.Add(this.groupBox8);
			this.tpColontitle.Controls.Add(this.groupBox3);
			this.tpColontitle.Location = new System.Drawing.Point(4, 22);
			this.tpColontitle.Name = "tpColontitle";
			this.tpColontitle.Padding = new System.Windows.Forms.Padding(3);
			this.tpColontitle.Size = new System.Drawing.Size(399, 307);
			this.tpColontitle.TabIndex = 2;
			this.tpColontitle.Text = "Colontitles";
			this.tpColontitle.UseVisualStyleBackColor = true;
			// 
			// groupBox8
			// 
			this.groupBox8.Controls.Add(this.tsNumberPage);
			this.groupBox8.Controls.Add(this.pnPageNumber);
			this.groupBox8.Location = new System.Drawing.Point(6, 163);
			this.groupBox8.Name = "groupBox8";
			this.groupBox8.Size = new System.Drawing.Size(387, 136);
			this.groupBox8.TabIndex = 3;
			this.groupBox8.TabStop = false;
			this.groupBox8.Text = "Customize page number";
			// 
			// tsNumberPage
			// 
			this.tsNumberPage.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsNumberPage.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFontNumberPage,
            this.tsbAlignNumberPage,
            this.tstbNumberPage});
			this.tsNumberPage.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.tsNumberPage.Location = new System.Drawing.Point(3, 16);
			this.tsNumberPage.Name = "tsNumberPage";
			this.tsNumberPage.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.tsNumberPage.Size = new System.Drawing.Size(381, 23);
			this.tsNumberPage.TabIndex = 4;
			this.tsNumberPage.Text = "toolStrip1";
			// 
			// tsbFontNumberPage
			// 
			this.tsbFontNumberPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbFontNumberPage.Image = global::SydeMex.Common.TCommon.GetResBitmap("Font");
			this.tsbFontNumberPage.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbFontNumberPage.Name = "tsbFontNumberPage";
			this.tsbFontNumberPage.Size = new System.Drawing.Size(23, 20);
			this.tsbFontNumberPage.Text = "tsbFontNumberPage";
			this.tsbFontNumberPage.ToolTipText = "Font page number";
			this.tsbFontNumberPage.Click += new System.EventHandler(this.tsbFontNumberPage_Click);
			// 
			// tsbAlignNumberPage
			// 
			this.tsbAlignNumberPage.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAlignNumberPage.Image = global::SydeMex.Common.TCommon.GetResBitmap("CenterText");
			this.tsbAlignNumberPage.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbAlignNumberPage.Name = "tsbAlignNumberPage";
			this.tsbAlignNumberPage.Size = new System.Drawing.Size(23, 20);
			this.tsbAlignNumberPage.Text = "tsbAlignColontitle";
			this.tsbAlignNumberPage.ToolTipText = "Align page number";
			this.tsbAlignNumberPage.Click += new System.EventHandler(this.tsbAlignNumberPage_Click);
			// 
			// tstbNumberPage
			// 
			this.tstbNumberPage.Name = "tstbNumberPage";
			this.tstbNumberPage.Size = new System.Drawing.Size(300, 21);
			this.tstbNumberPage.Text = "Text for Header";
			this.tstbNumberPage.ToolTipText = "Format string for page number";
			this.tstbNumberPage.TextChanged += new System.EventHandler(this.tstbNumberPage_TextChanged);
			// 
			// pnPageNumber
			// 
			this.pnPageNumber.BackColor = System.Drawing.Color.White;
			this.pnPageNumber.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnPageNumber.Location = new System.Drawing.Point(6, 46);
			this.pnPageNumber.Name = "pnPageNumber";
			this.pnPageNumber.Size = new System.Drawing.Size(375, 67);
			this.pnPageNumber.TabIndex = 0;
			this.pnPageNumber.Paint += new System.Windows.Forms.PaintEventHandler(this.pnPageNumber_Paint);
			// 
			// groupBox3
			// 
			this.groupBox3.Controls.Add(this.tsColontitle);
			this.groupBox3.Controls.Add(this.pnColontitle);
			this.groupBox3.Location = new System.Drawing.Point(6, 6);
			this.groupBox3.Name = "groupBox3";
			this.groupBox3.Size = new System.Drawing.Size(387, 132);
			this.groupBox3.TabIndex = 2;
			this.groupBox3.TabStop = false;
			this.groupBox3.Text = "Customize page title";
			// 
			// tsColontitle
			// 
			this.tsColontitle.Dock = System.Windows.Forms.DockStyle.Bottom;
			this.tsColontitle.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsColontitle.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbFontColontitle,
            this.tsbAlignColontitle,
            this.tstbColontitle});
			this.tsColontitle.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.Flow;
			this.tsColontitle.Location = new System.Drawing.Point(3, 106);
			this.tsColontitle.Name = "tsColontitle";
			this.tsColontitle.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.tsColontitle.Size = new System.Drawing.Size(381, 23);
			this.tsColontitle.TabIndex = 3;
			this.tsColontitle.Text = "tsColontitle";
			// 
			// tsbFontColontitle
			// 
			this.tsbFontColontitle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbFontColontitle.Image = global::SydeMex.Common.TCommon.GetResBitmap("Font");
			this.tsbFontColontitle.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbFontColontitle.Name = "tsbFontColontitle";
			this.tsbFontColontitle.Size = new System.Drawing.Size(23, 20);
			this.tsbFontColontitle.Text = "tsbFontColontitle";
			this.tsbFontColontitle.ToolTipText = "Font colontitle";
			this.tsbFontColontitle.Click += new System.EventHandler(this.tsbFontColontitle_Click);
			// 
			// tsbAlignColontitle
			// 
			this.tsbAlignColontitle.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
			this.tsbAlignColontitle.Image = global::SydeMex.Common.TCommon.GetResBitmap("CenterText");
			this.tsbAlignColontitle.ImageTransparentColor = System.Drawing.Color.White;
			this.tsbAlignColontitle.Name = "tsbAlignColontitle";
			this.tsbAlignColontitle.Size = new System.Drawing.Size(23, 20);
			this.tsbAlignColontitle.Text = "tsbAlignColontitle";
			this.tsbAlignColontitle.ToolTipText = "Align colontitle";
			this.tsbAlignColontitle.Click += new System.EventHandler(this.tsbAlignColontitle_Click);
			// 
			// tstbColontitle
			// 
			this.tstbColontitle.AutoToolTip = true;
			this.tstbColontitle.Name = "tstbColontitle";
			this.tstbColontitle.Size = new System.Drawing.Size(300, 21);
			this.tstbColontitle.Text = "Text for Header";
			this.tstbColontitle.TextChanged += new System.EventHandler(this.tstbColontitle_TextChanged);
			// 
			// pnColontitle
			// 
			this.pnColontitle.BackColor = System.Drawing.Color.White;
			this.pnColontitle.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnColontitle.Location = new System.Drawing.Point(6, 19);
			this.pnColontitle.Name = "pnColontitle";
			this.pnColontitle.Size = new System.Drawing.Size(375, 67);
			this.pnColontitle.TabIndex = 0;
			this.pnColontitle.Paint += new System.Windows.Forms.PaintEventHandler(this.pnColontitle_Paint);
			// 
			// tpColorFont
			// 
			this.tpColorFont.Controls.Add(this.groupBox4);
			this.tpColorFont.Location = new System.Drawing.Point(4, 22);
			this.tpColorFont.Name = "tpColorFont";
			this.tpColorFont.Padding = new System.Windows.Forms.Padding(3);
			this.tpColorFont.Size = new System.Drawing.Size(399, 307);
			this.tpColorFont.TabIndex = 3;
			this.tpColorFont.Text = "Color and font";
			this.tpColorFont.UseVisualStyleBackColor = true;
			// 
			// groupBox4
			// 
			this.groupBox4.Controls.Add(this.TabControl_for_BackColorCels);
			this.groupBox4.Location = new System.Drawing.Point(6, 6);
			this.groupBox4.Name = "groupBox4";
			this.groupBox4.Size = new System.Drawing.Size(387, 281);
			this.groupBox4.TabIndex = 0;
			this.groupBox4.TabStop = false;
			this.groupBox4.Text = "Font and custom color of the cells being exported";
			// 
			// TabControl_for_BackColorCels
			// 
			this.TabControl_for_BackColorCels.Appearance = System.Windows.Forms.TabAppearance.Buttons;
			this.TabControl_for_BackColorCels.Controls.Add(this.tpCaption);
			this.TabControl_for_BackColorCels.Controls.Add(this.tpMember);
			this.TabControl_for_BackColorCels.Controls.Add(this.tpMemberTotal);
			this.TabControl_for_BackColorCels.Controls.Add(this.tpGroup);
			this.TabControl_for_BackColorCels.Controls.Add(this.tpData);
			this.TabControl_for_BackColorCels.Controls.Add(this.tpDataTotal);
			this.TabControl_for_BackColorCels.Dock = System.Windows.Forms.DockStyle.Fill;
			this.TabControl_for_BackColorCels.DrawMode = System.Windows.Forms.TabDrawMode.OwnerDrawFixed;
			this.TabControl_for_BackColorCels.Location = new System.Drawing.Point(3, 16);
			this.TabControl_for_BackColorCels.Name = "tcAllCells";
			this.TabControl_for_BackColorCels.SelectedIndex = 0;
			this.TabControl_for_BackColorCels.Size = new System.Drawing.Size(381, 262);
			this.TabControl_for_BackColorCels.TabIndex = 0;
			this.TabControl_for_BackColorCels.DrawItem += new System.Windows.Forms.DrawItemEventHandler(this.TabControl_for_BackColorCels_DrawItem);
			this.TabControl_for_BackColorCels.SelectedIndexChanged += new System.EventHandler(this.TabControl_for_BackColorCels_SelectedIndexChanged);
			// 
			// tpCaption
			// 
			this.tpCaption.Controls.Add(this.pnBackPreviewCells);
			this.tpCaption.Location = new System.Drawing.Point(4, 25);
			this.tpCaption.Name = "tpCaption";
			this.tpCaption.Padding = new System.Windows.Forms.Padding(3);
			this.tpCaption.Size = new System.Drawing.Size(373, 233);
			this.tpCaption.TabIndex = 0;
			this.tpCaption.Text = "Caption";
			this.tpCaption.UseVisualStyleBackColor = true;
			// 
			// pnBackPreviewCells
			// 
			this.pnBackPreviewCells.Controls.Add(this.panel2);
			this.pnBackPreviewCells.Controls.Add(this.groupBox5);
			this.pnBackPreviewCells.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnBackPreviewCells.Location = new System.Drawing.Point(3, 3);
			this.pnBackPreviewCells.Name = "pnBackPreviewCells";
			this.pnBackPreviewCells.Size = new System.Drawing.Size(367, 227);
			this.pnBackPreviewCells.TabIndex = 1;
			// 
			// panel2
			// 
			this.panel2.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
			this.panel2.Controls.Add(this.tsStyleMenu);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Left;
			this.panel2.Location = new System.Drawing.Point(0, 0);
			this.panel2.Name = "panel2";
			this.panel2.TabIndex = 2;
			// 
			// tsStyleMenu
			// 
			this.tsStyleMenu.AllowMerge = false;
			this.tsStyleMenu.CanOverflow = false;
			this.tsStyleMenu.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tsStyleMenu.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
			this.tsStyleMenu.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbStyleFont,
            this.tsbStyleForeColor,
            this.tsbStyleAlign,
            this.toolStripSeparator1,
            this.tsbStyleBorder,
            this.tsbStyleBackColor,
            this.toolStripSeparator2,
            this.tsbPageBackColor,
            this.toolStripSeparator3,
            this.tslSkins,
            this.tscbStyles});
			this.tsStyleMenu.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.VerticalStackWithOverflow;
			this.tsStyleMenu.Location = new System.Drawing.Point(0, 0);
			this.tsStyleMenu.Name = "tsStyleMenu";
			this.tsStyleMenu.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
			this.tsStyleMenu.Size = new System.Drawing.Size(117, 225);
			this.tsStyleMenu.TabIndex = 2;
			this.tsStyleMenu.Text = "tsMenu";
			// 
			// tsbStyleFont
			// 
			this.tsbStyleFont.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbStyleFont.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStyleFont.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleFont.Name = "tsbStyleFont";
			this.tsbStyleFont.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleFont.Size = new System.Drawing.Size(115, 21);
			this.tsbStyleFont.Text = "Font";
			this.tsbStyleFont.Click += new System.EventHandler(this.tsbStyleFont_Click);
			// 
			// tsbStyleForeColor
			// 
			this.tsbStyleForeColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbStyleForeColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStyleForeColor.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleForeColor.Name = "tsbStyleForeColor";
			this.tsbStyleForeColor.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleForeColor.Size = new System.Drawing.Size(115, 21);
			this.tsbStyleForeColor.Text = "Font color";
			this.tsbStyleForeColor.Click += new System.EventHandler(this.tsbStyleForeColor_Click);
			// 
			// tsbStyleAlign
			// 
			this.tsbStyleAlign.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbStyleAlign.Image = TResourcesImages.GetImage("CenterStringText");
			this.tsbStyleAlign.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStyleAlign.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleAlign.Name = "tsbStyleAlign";
			this.tsbStyleAlign.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleAlign.Size = new System.Drawing.Size(115, 21);
			this.tsbStyleAlign.Text = "Align text";
			this.tsbStyleAlign.Click += new System.EventHandler(this.tsbStyleAlign_Click);
			// 
			// toolStripSeparator1
			// 
			this.toolStripSeparator1.Name = "toolStripSeparator1";
			this.toolStripSeparator1.Size = new System.Drawing.Size(115, 6);
			// 
			// tsbStyleBorder
			// 
			this.tsbStyleBorder.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbStyleBorder.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStyleBorder.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleBorder.Name = "tsbStyleBorder";
			this.tsbStyleBorder.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleBorder.Size = new System.Drawing.Size(115, 21);
			this.tsbStyleBorder.Text = "Border color";
			this.tsbStyleBorder.Click += new System.EventHandler(this.tsbStyleBorder_Click);
			// 
			// tsbStyleBackColor
			// 
			this.tsbStyleBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbStyleBackColor.Image = TResourcesImages.GetImage("fill_colour");
			this.tsbStyleBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbStyleBackColor.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleBackColor.Name = "tsbStyleBackColor";
			this.tsbStyleBackColor.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbStyleBackColor.Size = new System.Drawing.Size(115, 21);
			this.tsbStyleBackColor.Text = "Back color";
			this.tsbStyleBackColor.Click += new System.EventHandler(this.tsbStyleBackColor_Click);
			// 
			// toolStripSeparator2
			// 
			this.toolStripSeparator2.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.toolStripSeparator2.Name = "toolStripSeparator2";
			this.toolStripSeparator2.Size = new System.Drawing.Size(115, 6);
			// 
			// tsbPageBackColor
			// 
			this.tsbPageBackColor.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
			this.tsbPageBackColor.Image = TResourcesImages.GetImage("fill_colour");
			this.tsbPageBackColor.ImageTransparentColor = System.Drawing.Color.Magenta;
			this.tsbPageBackColor.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbPageBackColor.Name = "tsbPageBackColor";
			this.tsbPageBackColor.Padding = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tsbPageBackColor.Size = new System.Drawing.Size(115, 21);
			this.tsbPageBackColor.Text = "Page back";
			this.tsbPageBackColor.Click += new System.EventHandler(this.tsbPageBackColor_Click);
			// 
			// toolStripSeparator3
			// 
			this.toolStripSeparator3.Name = "toolStripSeparator3";
			this.toolStripSeparator3.Size = new System.Drawing.Size(115, 6);
			// 
			// tslSkins
			// 
			this.tslSkins.Margin = new System.Windows.Forms.Padding(0, 2, 0, 2);
			this.tslSkins.Name = "tslSkins";
			this.tslSkins.Size = new System.Drawing.Size(115, 13);
			this.tslSkins.Text = "Skins";
			// 
			// tscbStyles
			// 
			this.tscbStyles.AutoToolTip = true;
			this.tscbStyles.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
			this.tscbStyles.MaxDropDownItems = 12;
			this.tscbStyles.Name = "tscbStyles";
			this.tscbStyles.Size = new System.Drawing.Size(113, 21);
			this.tscbStyles.ToolTipText = "Assign skin style";
			this.tscbStyles.SelectedIndexChanged += new System.EventHandler(this.tscbStyles_SelectedIndexChanged);
			// 
			// groupBox5
			// 
			this.groupBox5.Controls.Add(this.pnPreviewPaint);
			this.groupBox5.Location = new System.Drawing.Point(127, 8);
			this.groupBox5.Margin = new System.Windows.Forms.Padding(15);
			this.groupBox5.Name = "groupBox5";
			this.groupBox5.Dock = System.Windows.Forms.DockStyle.Right;
			this.groupBox5.TabIndex = 0;
			this.groupBox5.TabStop = false;
			this.groupBox5.Text = "Preview cell";
			// 
			// pnPreviewPaint
			// 
			this.pnPreviewPaint.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
			this.pnPreviewPaint.Dock = System.Windows.Forms.DockStyle.Fill;
			this.pnPreviewPaint.Location = new System.Drawing.Point(3, 16);
			this.pnPreviewPaint.Name = "pnPreviewPaint";
			this.pnPreviewPaint.Size = new System.Drawing.Size(226, 192);
			this.pnPreviewPaint.TabIndex = 0;
			this.pnPreviewPaint.Paint += new System.Windows.Forms.PaintEventHandler(this.pnPreviewPaint_Paint);
			// 
			// tpMember
			// 
			this.tpMember.Location = new System.Drawing.Point(4, 25);
			this.tpMember.Name = "tpMember";
			this.tpMember.Padding = new System.Windows.Forms.Padding(3);
			this.tpMember.Size = new System.Drawing.Size(373, 233);
			this.tpMember.TabIndex = 1;
			this.tpMember.Text = "Member";
			this.tpMember.UseVisualStyleBackColor = true;
			// 
			// tpMemberTotal
			// 
			this.tpMemberTotal.Location = new System.Drawing.Point(4, 25);
			this.tpMemberTotal.Name = "tpMemberTotal";
			this.tpMemberTotal.Padding = new System.Windows.Forms.Padding(3);
			this.tpMemberTotal.Size = new System.Drawing.Size(373, 233);
			this.tpMemberTotal.TabIndex = 2;
			this.tpMemberTotal.Text = "MemberTotal";
			this.tpMemberTotal.UseVisualStyleBackColor = true;
			// 
			// tpGroup
			// 
			this.tpGroup.Location = new System.Drawing.Point(4, 25);
			this.tpGroup.Name = "tpGroup";
			this.tpGroup.Size = new System.Drawing.Size(373, 233);
			this.tpGroup.TabIndex = 3;
			this.tpGroup.Text = "Group";
			this.tpGroup.UseVisualStyleBackColor = true;
			// 
			// tpData
			// 
			this.tpData.Location = new System.Drawing.Point(4, 25);
			this.tpData.Name = "tpData";
			this.tpData.Size = new System.Drawing.Size(373, 233);
			this.tpData.TabIndex = 4;
			this.tpData.Text = "Data";
			this.tpData.UseVisualStyleBackColor = true;
			// 
			// tpDataTotal
			// 
			this.tpDataTotal.Location = new System.Drawing.Point(4, 25);
			this.tpDataTotal.Name = "tpDataTotal";
			this.tpDataTotal.Size = new System.Drawing.Size(373, 233);
			this.tpDataTotal.TabIndex = 5;
			this.tpDataTotal.Text = "DataTotal";
			this.tpDataTotal.UseVisualStyleBackColor = true;
			// 
			// DialogExportSettings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(429, 386);
			this.Controls.Add(this.tcPrint);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
			this.Name = "TExportSettings";
			this.SizeGripStyle = System.Windows.Forms.SizeGripStyle.Hide;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Export settings";
			this.tcPrint.ResumeLayout(false);
			this.tpPrinter.ResumeLayout(false);
			this.groupBox7.ResumeLayout(false);
			this.groupBox7.PerformLayout();
			this.gbPageForPrint.ResumeLayout(false);
			this.gbPageForPrint.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudPageTo)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudPageFrom)).EndInit();
			this.gbPrintSelect.ResumeLayout(false);
			this.gbPrintSelect.PerformLayout();
			this.tpEdges.ResumeLayout(false);
			this.groupBox2.ResumeLayout(false);
			this.groupBox9.ResumeLayout(false);
			this.groupBox6.ResumeLayout(false);
			this.bgEdge.ResumeLayout(false);
			this.bgEdge.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this.nudLeft)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudTop)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudBottom)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.nudRight)).EndInit();
			this.groupBox1.ResumeLayout(false);
			this.tpColontitle.ResumeLayout(false);
			this.groupBox8.ResumeLayout(false);
			this.groupBox8.PerformLayout();
			this.tsNumberPage.ResumeLayout(false);
			this.tsNumberPage.PerformLayout();
			this.groupBox3.ResumeLayout(false);
			this.groupBox3.PerformLayout();
			this.tsColontitle.ResumeLayout(false);
			this.tsColontitle.PerformLayout();
			this.tpColorFont.ResumeLayout(false);
			this.groupBox4.ResumeLayout(false);
			this.TabControl_for_BackColorCels.ResumeLayout(false);
			this.tpCaption.ResumeLayout(false);
			this.pnBackPreviewCells.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.panel2.PerformLayout();
			this.tsStyleMenu.ResumeLayout(false);
			this.tsStyleMenu.PerformLayout();
			this.groupBox5.ResumeLayout(false);
			this.ResumeLayout(false);
		}

		/// <summary>
		/// Designer controls; CreatePropertyGrid, DrawListCellTabs and the fill methods rebuild or
		/// move several of them at runtime.
		/// </summary>
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
		private System.Windows.Forms.TabControl tcPrint;
		private System.Windows.Forms.TabPage tpPrinter;
		/// <summary>
		/// Its designer items are replaced by DrawListPaperSizes.
		/// </summary>
		private System.Windows.Forms.ComboBox cbPageSize;
		private System.Windows.Forms.GroupBox groupBox6;
		private System.Windows.Forms.Panel pnPagePreview;
		private System.Windows.Forms.GroupBox bgEdge;
		private System.Windows.Forms.NumericUpDown nudLeft;
		private System.Windows.Forms.NumericUpDown nudTop;
		private System.Windows.Forms.NumericUpDown nudRight;
		private System.Windows.Forms.NumericUpDown nudBottom;
		private System.Windows.Forms.Label lnEdgeLeft;
		private System.Windows.Forms.Label label3;
		private System.Windows.Forms.Label label4;
		private System.Windows.Forms.Label label5;
		private System.Windows.Forms.GroupBox groupBox1;
		private System.Windows.Forms.Panel pnPageVert;
		private System.Windows.Forms.Panel pnPageHorz;
		private System.Windows.Forms.TabPage tpColontitle;
		private System.Windows.Forms.GroupBox groupBox8;
		private System.Windows.Forms.Panel pnPageNumber;
		private System.Windows.Forms.GroupBox groupBox3;
		private System.Windows.Forms.Panel pnColontitle;
		private System.Windows.Forms.TabPage tpColorFont;
		private System.Windows.Forms.GroupBox groupBox4;
		/// <summary>
		/// Its designer tabs are all replaced by DrawListCellTabs, and each new tab carries its
		/// settings in Tag.
		/// </summary>
		private System.Windows.Forms.TabControl TabControl_for_BackColorCels;
		private System.Windows.Forms.TabPage tpCaption;
		/// <summary>
		/// Moved into the selected tab on each tab change, so it is never fixed to the caption tab.
		/// </summary>
		private System.Windows.Forms.Panel pnBackPreviewCells;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.GroupBox groupBox5;
		private System.Windows.Forms.Panel pnPreviewPaint;
		private System.Windows.Forms.TabPage tpMember;
		private System.Windows.Forms.TabPage tpMemberTotal;
		private System.Windows.Forms.TabPage tpGroup;
		private System.Windows.Forms.TabPage tpData;
		private System.Windows.Forms.TabPage tpDataTotal;
		private System.Windows.Forms.ComboBox cbMeasureUnit;
		private System.Windows.Forms.GroupBox gbPrintSelect;
		private System.Windows.Forms.ComboBox cbPrinterSelect;
		private System.Windows.Forms.Button btnPrinterProperties;
		private System.Windows.Forms.TabPage tpEdges;
		private System.Windows.Forms.ToolStrip tsStyleMenu;
		private System.Windows.Forms.ToolStrip tsNumberPage;
		private System.Windows.Forms.ToolStripButton tsbFontNumberPage;
		private System.Windows.Forms.ToolStripButton tsbAlignNumberPage;
		private System.Windows.Forms.ToolStripTextBox tstbNumberPage;
		private System.Windows.Forms.ToolStrip tsColontitle;
		private System.Windows.Forms.ToolStripButton tsbFontColontitle;
		private System.Windows.Forms.ToolStripButton tsbAlignColontitle;
		private System.Windows.Forms.ToolStripTextBox tstbColontitle;
		private System.Windows.Forms.Button btnResetEdge;
		private System.Windows.Forms.GroupBox gbPageForPrint;
		private System.Windows.Forms.Label label2;
		/// <summary>
		/// Its designer strings are replaced by FillResolutions with typed items.
		/// </summary>
		private System.Windows.Forms.ComboBox cbResolution;
		private System.Windows.Forms.GroupBox groupBox9;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.RadioButton rbPrintCustom;
		private System.Windows.Forms.RadioButton rbPrintCurrent;
		private System.Windows.Forms.RadioButton rbPrintAll;
		private System.Windows.Forms.GroupBox groupBox7;
		private System.Windows.Forms.Panel pnTypeBreaking;
		private System.Windows.Forms.CheckBox cbPrintRow;
		private System.Windows.Forms.CheckBox cbPrintColumn;
		private System.Windows.Forms.RadioButton rbPageBreakCol;
		private System.Windows.Forms.RadioButton rbPageBreakRow;
		/// <summary>
		/// Bounds and values are set by ShowPagination and ResetPrintPages; changes feed the
		/// zero-based page range of the current document.
		/// </summary>
		private System.Windows.Forms.NumericUpDown nudPageTo;
		private System.Windows.Forms.NumericUpDown nudPageFrom;
		private System.Windows.Forms.Label lbPageTo;
		private System.Windows.Forms.GroupBox groupBox2;
		private System.Windows.Forms.ToolStripButton tsbStyleFont;
		private System.Windows.Forms.ToolStripButton tsbStyleForeColor;
		private System.Windows.Forms.ToolStripButton tsbStyleAlign;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
		private System.Windows.Forms.ToolStripButton tsbStyleBorder;
		private System.Windows.Forms.ToolStripButton tsbStyleBackColor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
		private System.Windows.Forms.ToolStripButton tsbPageBackColor;
		private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
		private System.Windows.Forms.ToolStripLabel tslSkins;
		private System.Windows.Forms.ToolStripComboBox tscbStyles;
	}
}
