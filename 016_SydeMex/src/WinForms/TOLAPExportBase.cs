namespace SydeMex.WinForms {
	using System;
	using System.Collections.Generic;
	using System.Text;
	using System.Windows.Forms;
	using System.ComponentModel;
	using System.Drawing;
	using System.IO;
	using System.Resources;

	using SydeMex.Common;
	using SydeMex.WinForms.Analysis;
	using System.Data;
#if !NET35
	using System.Drawing.Imaging;
#endif

	/// <summary>The component for exporting an OLAP slice provided by the TOLAPGrid and TOLAPChart controls.</summary>
	[ToolboxItem(false)]
	[Description("The component for exporting an OLAP slice provided by the TOLAPGrid and TOLAPChart controls.")]
	[DefaultProperty("Options")]
	[DisplayName("Export OLAP Slice")]
	public class TOLAPExportBase:	Component, IDisposable {
		TCustomOLAPControl FGrid;
		/// <summary>This method converts and saves an OLAP slice using one of the TConvertType formats.</summary>
		/// <param name="aFileName">The file name (with the path) where the 'converted' data is saved.</param>
		/// <param name="aConvertType">The format data converted at.</param>
		/// <param name="aTable">DataTable</param>
		public void ExportDataTable(String aFileName, TConvertType aConvertType, System.Data.DataTable aTable) {
			FileStream S = null;
			try {
				string fname = aFileName;
				ChangeExtention(ref fname, aConvertType.Extention);
				if (File.Exists(fname))
					File.Delete(fname);
				S = new FileStream(fname, FileMode.CreateNew);
				ExportDataTable(S, aConvertType, aTable);
			} finally {
				if (S != null)
					S.Close();
			}
		}
		/// <summary>This method converts and saves an OLAP slice using one of the TConvertType formats in Stream</summary>
		/// <param name="aStream">Stream where exporting data to</param>
		/// <param name="aConvertType">The format data converted at.</param>
		/// <param name="aTable">DataTable</param>
		public void ExportDataTable(Stream aStream, TConvertType aConvertType, System.Data.DataTable aTable) {
			TExportBase etCell = GridG.InstanceFabrica.GetExporter(aConvertType, this.Grid as TOLAPControlGeneral, this);
			etCell.CellSet = LegendCellSet.CreateDataTable_CellSet(etCell, aTable);
			Rectangle Sel = etCell.Options.Selection;
			etCell.Options.Selection = Rectangle.Empty;
			etCell.ExportTo(aStream);
			etCell.Options.Selection = Sel;
			etCell.Dispose();
		}

		bool FIsLegendProcessing;
		internal bool IsLegendProcessing {
			get { return FIsLegendProcessing; }
			set {
				if (FIsLegendProcessing == value)
					return;
				FIsLegendProcessing = value;
			}
		}
		THashICells FICells;
		internal THashICells ICells { get { return FICells; } }

		bool FIgnoreGridPaging;
		/// <summary>If True, then it doesn't take into account paging settings defined in Grid</summary>
		[DefaultValue(false)]
		[Category("Behavior")]
		[NotifyParentProperty(true)]
		[Description("If True, then it doesn't take into account paging settings defined in Grid")]
		public bool IgnoreGridPaging {
			get { return FIgnoreGridPaging; }
			set { FIgnoreGridPaging = value; }
		}
		internal TOLAPControlGeneral GridG { get { return (TOLAPControlGeneral)Grid; } }
		/// <summary>The Grid controls which the TOLAPExportBase works with.</summary>
		[Browsable(true)]
		[DefaultValue(null)]
		internal TCustomOLAPControl Grid {
			get { return FGrid; }
			set {
				if (FGrid != null) {
					FGrid.OnGridEvent -= new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
				}
				FGrid = value;
				if (FGrid != null) {
					FGrid.OnGridEvent += new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
					Grid_OnGridEvent(this, new TGridEventArgs(value, TGridEventType.geEndUpdate, new object[0]));
				}
			}
		}
		/// <param name="Sender">The sender.</param>
		/// <param name="EventArgs">The <see cref="TGridEventArgs"/> instance containing the event data.</param>
		protected void Grid_OnGridEvent(object Sender, TGridEventArgs EventArgs) {
			if (Grid == null) return;
			if (Grid.CellSet == null) return;
			FICells.Clear(Grid.CellSetInterface);
		}

		TSkinType FSkin;
		/// <summary>Specifies the export skin</summary>
		/// <remarks>Allows to export slices using different skins</remarks>
		[DefaultValue(TSkinType.Blue)]
		[RefreshProperties(RefreshProperties.Repaint)]
		public TSkinType Skin {
			get { return FSkin; }
			set {
				if (GridG != null)
					RadarUtils.LoadTo(Options, GridG, value);
				FSkin = value;
			}
		}
		protected TExportOptions _ExportOptions;
		/// <summary>Setting the basic export parameters</summary>
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Description("Setting the basic export parameters")]
		public TExportOptions Options {
			get { return _ExportOptions; }
			set { _ExportOptions = value; }
		}
		System.Globalization.CultureInfo FCultureInfo;
		internal System.Globalization.CultureInfo CultureInfo {
			get { return FCultureInfo; }
			set { FCultureInfo = value; }
		}
		Encoding FEncoding;
		/// <summary>Encoding type</summary>
		[Description("Encoding type"),
		Browsable(false)]
		public Encoding Encoding {
			get { return FEncoding; }
			set { FEncoding = value; }
		}
		internal virtual void Init() {
			this._ExportOptions = new TExportOptions(this);
			FConvertType = TConvertType.ctBMP;
			FOptionsHTML = new TFormatOptionsHTML();
			FOptionsCSV = new TFormatOptionsCSV();
			FOptionsImage = new TFormatOptionsImage();
			FOptionsPDF = new TFormatOptionsPDF();
			FOptionsXLS = new TFormatOptionsXLS(this);
			FOptionsXLSX = new TFormatOptionsXLSX(this);
			FICells = new THashICells();
			FCultureInfo = System.Globalization.CultureInfo.CurrentCulture;
			FEncoding = Encoding.UTF8;
			FSkin = TSkinType.Blue;
			Disposed += new EventHandler(TOLAPExportBase_Disposed);
		}
		internal TOLAPExportBase() {
			Init();
		}
		/// <summary>Creating an instance of the TOLAPExportBase component</summary>
		/// <param name="AGrid">Grid</param>
		public TOLAPExportBase(TCustomOLAPControl AGrid)
			: this() {
			FGrid = AGrid;
			FGrid.OnGridEvent += new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
		}
		/// <summary>Specifies the convert type</summary>
		/// <remarks>Sets the required format to download data</remarks>
		[Browsable(false)]
		internal TConvertType ConvertType {
			get { return FConvertType; }
			set { FConvertType = value; }
		}
		internal static void ChangeExtention(ref string AFileName, string AExt) {
			int i = AFileName.LastIndexOf('.');
			if (i != -1) {
				string Ext = AFileName.Substring(0, i);
				AFileName = String.Format("{0}.{1}", Ext, AExt);
				return;
			}
			AFileName = String.Format("{0}.{1}", AFileName, AExt);
		}
		internal void ExportToInner(Object obj, TConvertType AConvertType, Rectangle ASelection) {
			if (Grid == null || !Grid.Active || !Grid.Cube.Active)
				return;
			HierarchiesDisplayMode FHD = Grid.HierarchiesDisplayMode;
			bool FChange = false;
			if (Grid.CellsetMode == TCellsetMode.cmGrid)
				switch (Options.HierarchiesDisplayMode) {
					case HierarchiesDisplayModeForExport.TableLike:
						if (Grid.HierarchiesDisplayMode != HierarchiesDisplayMode.TableLike) {
							Grid.BeginUpdate();
							Grid.HierarchiesDisplayMode = HierarchiesDisplayMode.TableLike;
							FChange = true;
						}
						break;
					case HierarchiesDisplayModeForExport.TreeLike:
						if (Grid.HierarchiesDisplayMode != HierarchiesDisplayMode.TreeLike) {
							Grid.BeginUpdate();
							Grid.HierarchiesDisplayMode = HierarchiesDisplayMode.TreeLike;
							FChange = true;
						}
						break;
				}
			Cursor FCCursor = Cursor.Current;
			try {
			if (!GridG.AllowedConvertType.Contains(AConvertType))
				throw new Exception("Unable convert to " + AConvertType.ToString() + " this format!");
			ConvertType = AConvertType;
			Cursor.Current = Cursors.WaitCursor;
			string sfile = obj as string;
			Stream st = obj as Stream;
			if (String.IsNullOrEmpty(sfile))
				sfile = "export.bmp";
			FConvertType = AConvertType;
			Options.Selection = ASelection;
			ChangeExtention(ref sfile, ConvertType.Extention);
			Object exp = GridG.InstanceFabrica.GetExporter(ConvertType, this.Grid as TOLAPControlGeneral, this);
			if (ConvertType.ItsImage)
				(exp as TExportToImageBase).ImageFormat = ConvertType.ImageFormat;
			TExportBase exp1 = exp as TExportBase;
			try {
			if (st != null)
				exp1.ExportTo(st);
			else
				exp1.ExportTo(sfile);
			} finally {
			exp1.Dispose();
			}
			ExportEnd(this, EventArgs.Empty);
			} finally {
			Cursor.Current = FCCursor;
			Grid.HierarchiesDisplayMode = FHD;
			if (FChange)
				Grid.EndUpdate();
			}
		}
		TExportToPrintBase FExportToPrint;
		internal TExportToPrintBase ExportPrint {
			get {
				if (FExportToPrint == null)
					InitExportToPrint();
				return FExportToPrint;
			}
		}
		internal void InitExportToPrint() {
			FExportToPrint = GridG.InstanceFabrica.GetExportToPrint(this);
		}
		/// <summary>Exports OLAP Slice</summary>
		/// <param name="AStream">The Stream.</param>
		/// <param name="AConvertType">The convert type.</param>
		/// <remarks>Exports the OLAP Slice to the required stream in the required format.</remarks>
		public void ExportTo(Stream AStream, TConvertType AConvertType) {
			ExportTo(AStream, AConvertType, Rectangle.Empty);
		}
		/// <summary>Exports OLAP Slice</summary>
		/// <param name="AStream">The Stream.</param>
		/// <param name="AConvertType">The convert type.</param>
		/// <param name="ASelection">The exported area.</param>
		/// <remarks>Exports the OLAP Slice to the required stream in the required format.</remarks>
		public void ExportTo(Stream AStream, TConvertType AConvertType, Rectangle ASelection) {
			ExportToInner(AStream, AConvertType, ASelection);
		}
		/// <summary>Exports OLAP Slice </summary>
		/// <param name="AFileName">Name of the A file.</param>
		/// <param name="AConvertType">Type of the A convert.</param>
		/// <remarks>Exports the OLAP Slice to the required file in the required format.</remarks>
		public void ExportTo(string AFileName, TConvertType AConvertType) {
			ExportTo(AFileName, AConvertType, Rectangle.Empty);
		}
		/// <summary>Exports OLAP Slice </summary>
		/// <param name="AFileName">Name of the A file.</param>
		/// <param name="AConvertType">Type of the A convert.</param>
		/// <param name="ASelection">The exported area.</param>
		/// <remarks>Exports the OLAP Slice to the required file in the required format.</remarks>
		public void ExportTo(string AFileName, TConvertType AConvertType, Rectangle ASelection) {
			if (String.IsNullOrEmpty(AFileName)) throw new ArgumentNullException("Filename is empty or null");
			ExportToInner(AFileName, AConvertType, ASelection);
		}
		EventHandler FOnExportStart;
		/// <summary>Occurs when the export grid dat is started </summary>
		[Description("Occurs when the export grid data is started ")]
		public event EventHandler OnExportStart {
			add {
				EventHandler d1;
				EventHandler d2 = FOnExportStart;
				do {
					d1 = d2;
					EventHandler d3 = (EventHandler)Delegate.Combine(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref FOnExportStart, d3, d1);
				} while (d2 != d1);
			}
			remove {
				EventHandler d1;
				EventHandler d2 = FOnExportStart;
				do {
					d1 = d2;
					EventHandler d3 = (EventHandler)Delegate.Remove(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref FOnExportStart, d3, d1);
				} while (d2 != d1);
			}
		}

		protected internal virtual void ExportStart(object sender, EventArgs e) {
			if (FOnExportStart != null)
				FOnExportStart(this, EventArgs.Empty);
		}

		EventHandler FOnExportEnd;
		/// <summary>Occurs when the export grid data is finished </summary>
		[Description("Occurs when the export grid data is finished ")]
		public event EventHandler OnExportEnd {
			add {
				EventHandler d1;
				EventHandler d2 = FOnExportEnd;
				do {
					d1 = d2;
					EventHandler d3 = (EventHandler)Delegate.Combine(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref FOnExportEnd, d3, d1);
				} while (d2 != d1);
			}
			remove {
				EventHandler d1;
				EventHandler d2 = FOnExportEnd;
				do {
					d1 = d2;
					EventHandler d3 = (EventHandler)Delegate.Remove(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<EventHandler>(ref FOnExportEnd, d3, d1);
				} while (d2 != d1);
			}
		}

		protected internal virtual void ExportEnd(object sender, EventArgs e) {
			if (FOnExportEnd != null)
				FOnExportEnd(this, EventArgs.Empty);
		}

		TEventExportCell FOnEventExportCell;
		/// <summary>The event of specifying the cell properties. Appears when specifying the cell properties</summary>
		[Description("The event of specifying the cell properties. Appears when specifying the cell properties")]
		public event TEventExportCell OnEventExportCell {
			add {
				TEventExportCell d1;
				TEventExportCell d2 = FOnEventExportCell;
				do {
					d1 = d2;
					TEventExportCell d3 = (TEventExportCell)Delegate.Combine(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventExportCell>(ref FOnEventExportCell, d3, d1);
				} while (d2 != d1);
			}
			remove {
				TEventExportCell d1;
				TEventExportCell d2 = FOnEventExportCell;
				do {
					d1 = d2;
					TEventExportCell d3 = (TEventExportCell)Delegate.Remove(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventExportCell>(ref FOnEventExportCell, d3, d1);
				} while (d2 != d1);
			}
		}

		TEventGetFontFile FOnGetFontFile;
		/// <summary>The event of specifying the TTF font file</summary>
		[Browsable(true),
		Description("The event of specifying the TTF font file")]
		public event TEventGetFontFile OnGetFontFile {
			add {
				TEventGetFontFile d1;
				TEventGetFontFile d2 = FOnGetFontFile;
				do {
					d1 = d2;
					TEventGetFontFile d3 = (TEventGetFontFile)Delegate.Combine(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventGetFontFile>(ref FOnGetFontFile, d3, d1);
				} while (d2 != d1);
			}
			remove {
				TEventGetFontFile d1;
				TEventGetFontFile d2 = FOnGetFontFile;
				do {
					d1 = d2;
					TEventGetFontFile d3 = (TEventGetFontFile)Delegate.Remove(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventGetFontFile>(ref FOnGetFontFile, d3, d1);
				} while (d2 != d1);
			}
		}

		TEventGetPreferredWidth FOnGetPreferredWidth;
		/// <summary>The event of specifying the cell preferred width</summary>
		[Description("The event of specifying the cell preferred width")]
		public event TEventGetPreferredWidth OnGetPreferredWidth {
			add {
				TEventGetPreferredWidth d1;
				TEventGetPreferredWidth d2 = FOnGetPreferredWidth;
				do {
					d1 = d2;
					TEventGetPreferredWidth d3 = (TEventGetPreferredWidth)Delegate.Combine(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventGetPreferredWidth>(ref FOnGetPreferredWidth, d3, d1);
				} while (d2 != d1);
			}
			remove {
				TEventGetPreferredWidth d1;
				TEventGetPreferredWidth d2 = FOnGetPreferredWidth;
				do {
					d1 = d2;
					TEventGetPreferredWidth d3 = (TEventGetPreferredWidth)Delegate.Remove(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventGetPreferredWidth>(ref FOnGetPreferredWidth, d3, d1);
				} while (d2 != d1);
			}
		}

		TEventGetXlsFormat FOnGetXlsFormat;
		/// <summary>The event of specifying the cell format for export to XLS</summary>
		[Description("The event of specifying the cell format for export to XLS")]
		public event TEventGetXlsFormat OnGetXlsFormat {
			add {
				TEventGetXlsFormat d1;
				TEventGetXlsFormat d2 = FOnGetXlsFormat;
				do {
					d1 = d2;
					TEventGetXlsFormat d3 = (TEventGetXlsFormat)Delegate.Combine(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventGetXlsFormat>(ref FOnGetXlsFormat, d3, d1);
				} while (d2 != d1);
			}
			remove {
				TEventGetXlsFormat d1;
				TEventGetXlsFormat d2 = FOnGetXlsFormat;
				do {
					d1 = d2;
					TEventGetXlsFormat d3 = (TEventGetXlsFormat)Delegate.Remove(d1, value);
					d2 = System.Threading.Interlocked.CompareExchange<TEventGetXlsFormat>(ref FOnGetXlsFormat, d3, d1);
				} while (d2 != d1);
			}
		}
		internal bool PresentEventExportCell { get { return FOnEventExportCell != null; } }

		internal void ExportCell(TCell ACell, TCellView View) {
			ExportCell(new TEventExportCellArgs(View, ACell.Cell, ConvertType));
		}

		internal void ExportCell(TEventExportCellArgs e) {
			if (FOnEventExportCell != null)
				FOnEventExportCell(this, e);
		}
		internal bool PresentEventGetFontFile { get { return FOnGetFontFile != null; } }
		internal string GetFontFile(TEventGetFontFileArgs e) {
			if (FOnGetFontFile != null)
				FOnGetFontFile(this, e);
			return e.FileName;
		}

		internal void ChangeCellWidth(TCell ACell) {
			if (FOnGetPreferredWidth != null)
				FOnGetPreferredWidth(this, new TEventGetPreferredWidthArgs(ACell));
		}

		internal void ChangeExcelCellFormat(TCell ACell, CellStyle ACellStyle, ExcelCell ec) {
			if (FOnGetXlsFormat != null) {
				FOnGetXlsFormat(this, new TEventGetXlsFormatArgs(ACell, ACellStyle, ec));
			}
		}
		TFormatOptionsHTML FOptionsHTML;
		/// <summary>Customize HTML export </summary>
		[Description("Customize HTML export ")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TFormatOptionsHTML OptionsHTML {
			get { return FOptionsHTML; }
			set { FOptionsHTML = value; }
		}
		TFormatOptionsCSV FOptionsCSV;
		/// <summary>Customize CSV export</summary>
		[Description("Customize CSV export")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TFormatOptionsCSV OptionsCSV {
			get { return FOptionsCSV; }
			set { FOptionsCSV = value; }
		}
		TFormatOptionsImage FOptionsImage;
		/// <summary>Customize Image export</summary>
		[Description("Customize Image export")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TFormatOptionsImage OptionsImage {
			get { return FOptionsImage; }
			set { FOptionsImage = value; }
		}
		TFormatOptionsPDF FOptionsPDF;
		/// <summary>Customize PDF export</summary>
		[Description("Customize PDF export")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TFormatOptionsPDF OptionsPDF {
			get { return FOptionsPDF; }
			set { FOptionsPDF = value; }
		}
		TFormatOptionsXLS FOptionsXLS;
		/// <summary>Customize XLS export</summary>
		[Description("Customize XLS export")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TFormatOptionsXLS OptionsXLS {
			get { return FOptionsXLS; }
			set { FOptionsXLS = value; }
		}
		TFormatOptionsXLSX FOptionsXLSX;
		/// <summary>Customize XLSX export</summary>
		[Description("Customize XLSX export")]
		[TypeConverter(typeof(ExpandableObjectConverter))]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TFormatOptionsXLSX OptionsXLSX {
			get { return FOptionsXLSX; }
			set { FOptionsXLSX = value; }
		}


		bool FPreviewMode;
		internal bool PreviewMode {
			get { return FPreviewMode; }
			set { FPreviewMode = value; }
		}
		internal virtual void Assign(TOLAPExportBase ASource) {
			Grid          = ASource.Grid;
			Options.Assign(ASource.Options);
			OptionsCSV.Assign(ASource.OptionsCSV);
			OptionsHTML.Assign(ASource.OptionsHTML);
			OptionsImage.Assign(ASource.OptionsImage);
			OptionsPDF.Assign(ASource.OptionsPDF);
		}
		void TOLAPExportBase_Disposed(object a, EventArgs b) { Close(); }
		internal virtual void Close() {
			if (FGrid != null) {
				FGrid.OnGridEvent -= new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
			}
			FGrid = null;
			FConvertType = null;
			if (_ExportOptions != null)
				_ExportOptions.Dispose();
			if (FExportToPrint != null && !FExportToPrint.IsDisposed)
				FExportToPrint.Dispose();
			if(FICells != null) {
				FICells.Clear(null);
				FICells = null;
			}
		}
		void IDisposable.Dispose() { Dispose(); }
		internal IEnumerable<System.Drawing.Image> GetLegendImages() {
			List<System.Drawing.Image> L = new List<Image>();
			if (IsLegendProcessing)
				throw new ArgumentException("IsLegendProcessing == true");
			IsLegendProcessing = true;
			OnGetPreferredWidth += new TEventGetPreferredWidth(OLAPExport_OnGetPreferredWidth);
			foreach (ICellSet item in LegendCellSet.GetLegendCellSets(this)) {
				TExportToImageInstance etLegendImage = new TExportToImageInstance(Grid, this);
				etLegendImage.CellSet = item;
				using (MemoryStream strLegend = new MemoryStream()) {
					Rectangle Sel = etLegendImage.Options.Selection;
					etLegendImage.Options.Selection = Rectangle.Empty;
					etLegendImage.ExportTo(strLegend);
					etLegendImage.Options.Selection = Sel;
					L.Add(etLegendImage._bitmap);
					strLegend.Close();
					etLegendImage.Dispose();
				}
			}
			OnGetPreferredWidth -= new TEventGetPreferredWidth(OLAPExport_OnGetPreferredWidth);
			IsLegendProcessing = false;
			return L;
		}

		internal void OLAPExport_OnGetPreferredWidth(object sender, TEventGetPreferredWidthArgs e) {
			if (Extentions.IsFill(e.Text) && e.ExpCell.Col == 1)
				e.ExpCell.Width = e.Width;
		}

		internal IEnumerable<ICellSet> GetLegendCellSets() {
			List<ICellSet> L = new List<ICellSet>();
			if (IsLegendProcessing)
				throw new ArgumentException("IsLegendProcessing == true");
			IsLegendProcessing = true;
			OnGetPreferredWidth += new TEventGetPreferredWidth(OLAPExport_OnGetPreferredWidth);
			L.AddRange(LegendCellSet.GetLegendCellSets(this));
			OnGetPreferredWidth -= new TEventGetPreferredWidth(OLAPExport_OnGetPreferredWidth);
			IsLegendProcessing = false;
			return L;
		}

		internal double GetFontSize(IDataCell idatacell, double arg) {
			return (Grid as TOLAPAnalysis).GetFontSizeFunc(arg, idatacell);
		}

		TConvertType FConvertType;

		/// <summary>Preview</summary>
		/// <remarks>Preview</remarks>
		public void Preview() {
			if (Grid == null)
				throw new ArgumentNullException("Grid");
			TOLAPPreview etPrevForm = new TOLAPPreview(this);
			etPrevForm.ShowDialog();
			etPrevForm.Dispose();
		}
		/// <summary>Print</summary>
		/// <remarks>Print</remarks>
		public void Print() {
			if (Grid == null)
				throw new ArgumentNullException("Grid");
			TOLAPPrint etPrint = new TOLAPPrint(this);
			etPrint.ShowDialog();
			etPrint.Dispose();
		}
		/// <summary>ShowSettings</summary>
		/// <remarks>ShowSettings</remarks>
		public void ShowSettings() {
			TOLAPDialogExportSettings ff = new TOLAPDialogExportSettings(this);
			ff.ShowDialog();
			ff.Dispose();
		}
		/// <summary>ToStreams</summary>
		/// <param name="AConvertType">The convert type.</param>
		/// <param name="APrintResolution">The print resolution.</param>
		/// <remarks>ToStreams</remarks>
		public MemoryStream[] ToStreams(TConvertType AConvertType, TPrintResolution APrintResolution) {
			if (Grid == null)
				throw new ArgumentNullException("Grid");
			TOLAPPrint etPrint = new TOLAPPrint(this);
			MemoryStream[] ms = etPrint.ToStreams(AConvertType, APrintResolution);
			etPrint.Dispose();
			return ms;
		}
		/// <summary>ToStreams</summary>
		/// <param name="AConvertType">The convert type.</param>
		/// <remarks>ToStreams</remarks>
		public MemoryStream[] ToStreams(TConvertType AConvertType) {
			return ToStreams(AConvertType ?? TConvertType.ctGIF, TPrintResolution.pr72);
		}
		/// <summary>ToStreams</summary>
		/// <remarks>ToStreams</remarks>
		public MemoryStream[] ToStreams() {
			return ToStreams(TConvertType.ctGIF, TPrintResolution.pr72);
		}
	}
}
