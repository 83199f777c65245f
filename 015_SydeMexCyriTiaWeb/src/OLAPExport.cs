/*
 * Provides a non-visual ASP.NET control that exports the current slice of an OLAP grid to a file
 * or stream in a format chosen by a TConvertType. The grid is found by GridID through a
 * depth-first search of the page's control tree, or passed directly to the constructor, which also
 * subscribes to the grid's events so the cell cache is cleared when the grid changes. All ExportTo
 * overloads lead to ExportToInner. It builds an exporter object by reflection, handing it both the
 * grid and this component, writes to the stream or file, disposes the exporter and raises
 * OnExportEnd. The internal ExportCell, GetFontFile, ChangeCellWidth and ChangeExcelCellFormat
 * methods forward to the public events so handlers can adjust the output.
 */
namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia;
    using SydeMex.CyriTia.Web.Design;
    using System;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing;
    using System.Globalization;
    using System.IO;
    using System.Reflection;
    using System.Security.Permissions;
    using System.Text;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// The component for exporting an OLAP slice provided by the TOLAPGrid control.
    /// </summary>
    [DefaultProperty("Options"),
    ToolboxBitmap(typeof(TOLAPGrid), "RadarExportImage.bmp"), DisplayName("Export Grid data"),
    Designer(typeof(TExportGridDesigner), typeof(IDesigner)), Bindable(true), Description("he component for exporting an OLAP slice provided by the TOLAPGrid control."),
    NonVisualControl, PersistChildren(false), ParseChildren(true)]
    public class TOLAPExport : Control, IDisposable
    {
        /// <summary>
        /// The OLAPGrid component
        /// </summary>
        private TCustomOLAPGrid _Grid;
        /// <summary>
        /// Cell cache exposed through ICells; Grid_OnGridEvent clears it against the grid's current
        /// CellSet.
        /// </summary>
        private THashICells _HashICells;
        private TExportOptions _ExportOptions;
        private CultureInfo _CultureInfo;
        private Encoding _Encoding;
        private TConvertType _ConvertType;
        private EventHandler _OnExportEnd;
        private TEventExportCell _OnEventExportCell;

        /// <summary>
        /// If True, then it doesn't take into account paging settings defined in Grid
        /// </summary>
        [DefaultValue(false), NotifyParentProperty(true), Category("Behavior"),
        Description("If True, then it doesn't take into account paging settings defined in Grid")]
        public bool IgnoreGridPaging
        {
            // Only the presence of the key matters, so setting false removes the entry instead of
            // storing false, which keeps view state smaller.
            get { return (ViewState["IgnoreGridPaging"] != null); }
            set
            {
                if (value) ViewState["IgnoreGridPaging"] = true;
                else ViewState.Remove("IgnoreGridPaging");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);
            // Runs after base initialisation and, when GridID is set, replaces any grid assigned
            // earlier; the cast is to TOLAPGrid, so a grid of another TCustomOLAPGrid subclass
            // yields null here.
            if (!String.IsNullOrEmpty(GridID)) Grid = FindControlRecursive(null, GridID) as TOLAPGrid;
        }


        /// <summary>
        /// Gets or sets the OLAP Grid ID
        /// </summary>
        [Category("Data"), Themeable(false), DefaultValue(""),
        Description("Gets or sets the OLAP Grid ID"),
        IDReferenceProperty,
        TypeConverter(typeof(GridIDConverter))]
        public string GridID
        {
            get
            {
                // A missing view state entry reads as an empty string, never null, matching the
                // DefaultValue("") attribute.
                string result = (string)ViewState["GridID"];
                if (result != null) return result;
                else return String.Empty;
            }
            set
            {
                // This is a reference comparison, so it returns early only when the same string
                // instance (or null twice) is assigned again.
                if (ViewState["GridID"] == (object)value) return;
                ViewState["GridID"] = value;
                // Evaluating Grid calls the getter, which already searches with the new ID as
                // TOLAPGridGeneric; this second search as TOLAPGrid runs only if that found
                // nothing, and an already resolved grid is kept.
                if (Grid == null) Grid = FindControlRecursive(null, value) as TOLAPGrid;
            }
        }

        /// <summary>
        /// Depth-first search starting at the Page when parent is null; each control matches on
        /// UniqueID or ID, then FindControl is tried within it before recursing into the children
        /// in order, and the first match wins. Returns null for an empty name or when the control
        /// is not yet on a page.
        /// </summary>
        private Control FindControlRecursive(Control parent, string uniqueName)
        {
            if (String.IsNullOrEmpty(uniqueName)) return null;
            if (parent == null) parent = this.Page;
            if (parent == null) return null;

            if (parent.UniqueID == uniqueName) return parent;
            if (parent.ID == uniqueName) return parent;
            Control c = parent.FindControl(uniqueName);
            // FindControl can resolve a qualified path to a control whose own ID differs, so only
            // an exact ID match is accepted at this level.
            if ((c != null) && (c.ID == uniqueName)) return c;

            foreach (Control child in parent.Controls)
            {
                c = FindControlRecursive(child, uniqueName);
                if (c != null) return c;
            }

            return null;
        }

        /// <summary>
        /// Exposes the cell cache created in Init so other code in the assembly can read and fill
        /// it.
        /// </summary>
        internal THashICells ICells { get { return _HashICells; } }
        /// <summary>
        /// Gets or sets the OLAP grid from which this component will get data
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden),
        DefaultValue((String)null)]
        public TCustomOLAPGrid Grid
        {
            get
            {
                // Lazy lookup, cached after the first success; while nothing is found, each read
                // searches the whole page again.
                if (_Grid == null) _Grid = FindControlRecursive(null, GridID) as TOLAPGridGeneric;
                return _Grid;
            }
            set { _Grid = value; }
        }

        /// <summary>
        /// Attached only by the constructor that takes a grid. Any grid event empties the cell
        /// cache so cached cells never outlive the cell set they came from.
        /// </summary>
        private void Grid_OnGridEvent(object Sender, TGridEventArgs EventArgs)
        {
            if (Grid == null) return;
            _HashICells.Clear(Grid.CellSet);
        }
        /// <summary>
        /// Setting the basic export parameters
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty), NotifyParentProperty(true),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Setting the basic export parameters"),
        TypeConverter(typeof(ExpandableObjectConverter))]
        public TExportOptions Options
        {
            get { return _ExportOptions; }
            set { _ExportOptions = value; }
        }

        internal CultureInfo CultureInfo { get { return _CultureInfo; } set { _CultureInfo = value; } }
        /// <summary>
        /// Encoding type
        /// </summary>
        [Description("Encoding type")]
        internal Encoding Encoding { get { return _Encoding; } set { _Encoding = value; } }

        /// <summary>
        /// Shared by both constructors (the grid overload chains through this()). It sets the
        /// defaults: BMP conversion, the current thread culture, UTF-8, and fresh option objects,
        /// of which TExportOptions and TFormatOptionsXLS are given this component.
        /// </summary>
        internal void Init()
        {
            _ExportOptions = new TExportOptions(this);
            _ConvertType = TConvertType.ctBMP;
            _OptionsHTML = new TFormatOptionsHTML();
            _OptionsCSV = new TFormatOptionsCSV();
            _OptionsImage = new TFormatOptionsImage();
            _OptionsPDF = new TFormatOptionsPDF();
            _OptionsXLS = new TFormatOptionsXLS(this);
            _HashICells = new THashICells();
            _CultureInfo = System.Globalization.CultureInfo.CurrentCulture;
            _Encoding = System.Text.Encoding.UTF8;
        }

        /// <summary>
        /// Creates an instance of the TOLAPExport object
        /// </summary>
        public TOLAPExport() : base() { Init(); }

        /// <summary>
        /// Creates an instance of the TOLAPExport object and binds it with the specified OLAP grid
        /// </summary>
        /// <param name="AGrid"></param>
        public TOLAPExport(TCustomOLAPGrid AGrid) : this() { _Grid = AGrid; _Grid.OnGridEvent += Grid_OnGridEvent; }

        /// <summary>
        /// Overwritten at the start of every export, and read by ExportCell to tell event handlers
        /// which format is being produced.
        /// </summary>
        [Browsable(false)]
        internal TConvertType ConvertType { get { return _ConvertType; } set { _ConvertType = value; } }

        /// <summary>
        /// Replaces everything after the last dot, or appends when there is none. For example
        /// "report.v1.txt" with "pdf" gives "report.v1.pdf", and "report" gives "report.pdf".
        /// </summary>
        internal static void ChangeExtention(ref string AFileName, string AExt)
        {
            int pos = AFileName.LastIndexOf('.');
            if (pos != -1)
            {
                String s = AFileName.Substring(0, pos);
                AFileName = String.Format("{0}.{1}", s, AExt);
            }
            else AFileName = String.Format("{0}.{1}", AFileName, AExt);
        }

        /// <summary>
        /// Common path for all ExportTo overloads, where obj is either a file name or a Stream.
        /// When there is no grid, or the grid or its cube is inactive, it returns without exporting
        /// and without raising OnExportEnd.
        /// </summary>
        private void ExportToInner(object obj, TConvertType AConvertType, Rectangle ASelection)
        {
            if ((Grid == null) || (!Grid.Active) || (!Grid.Cube.Active)) return;
            _ConvertType = AConvertType;

            BindingFlags flags = BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.Public | BindingFlags.DeclaredOnly;
            string fileName = obj as string;
            Stream stream = obj as Stream;
            // A stream target leaves fileName null, so a default base name is used. A null obj
            // also ends up here and is written to that default file name.
            if (String.IsNullOrEmpty(fileName)) fileName = "Radarcub";
            _ConvertType = AConvertType;

            // Stored on the shared options before the exporter is created so the exporter can read
            // it; Rectangle.Empty comes from the overloads without a selection.
            _ExportOptions.Selection = ASelection;
            ChangeExtention(ref fileName, _ConvertType.Extention);
            // The exporter type comes from the convert type and must have a constructor taking
            // (grid, this component). NonPublic is included so internal constructors can be
            // invoked, and DeclaredOnly limits the lookup to that type itself.
            object[] Params = new object[2] { Grid, this };
            object export = _ConvertType.TypeCreator.InvokeMember(null,
                flags | BindingFlags.CreateInstance,
                null,
                null, Params
                );
            // For image formats the created object is cast to TExportToImage, which receives the
            // image format from the convert type before writing.
            if (_ConvertType.ItsImage) (export as TExportToImage).ImageFormat = _ConvertType.ImageFormat;
            TExportBase ExportBase = (TExportBase)export;

            // A stream takes precedence. The file name, with its extension changed, is used only
            // when no stream was given.
            if (stream != null) ExportBase.ExportTo(stream);
            else ExportBase.ExportTo(fileName);
            // If ExportTo throws, the exception propagates before Dispose and ExportEnd run, so
            // OnExportEnd is raised only after a completed write.
            ExportBase.Dispose();
            ExportEnd(this, EventArgs.Empty);
        }
        /// <summary>
        /// Exports OLAP grid data to the specified stream in a format defined by the AConvertType parameter.
        /// </summary>
        /// <param name="AStream"></param>
        /// <param name="AConvertType"></param>
        public void ExportTo(Stream AStream, TConvertType AConvertType)
        {
            // Rectangle.Empty is passed as the selection region.
            ExportTo(AStream, AConvertType, Rectangle.Empty);
        }
        /// <summary>
        /// Exports OLAP grid data to the specified stream in a format defined by the AConvertType parameter.
        /// Besides, the ASelection parameter defines which area of OLAP slice will be exported.
        /// </summary>
        /// <param name="AStream"></param>
        /// <param name="AConvertType"></param>
        /// <param name="ASelection"></param>
        public void ExportTo(Stream AStream, TConvertType AConvertType, Rectangle ASelection)
        {
            ExportToInner(AStream, AConvertType, ASelection);
        }
        /// <summary>
        /// Exports OLAP grid data to the specified file in a format defined by the AConvertType parameter.
        /// </summary>
        /// <param name="AFileName"></param>
        /// <param name="AConvertType"></param>
        public void ExportTo(string AFileName, TConvertType AConvertType)
        {
            ExportTo(AFileName, AConvertType, Rectangle.Empty);
        }
        /// <summary>
        /// Exports OLAP grid data to the specified file in a format defined by the AConvertType parameter.
        /// Besides, the ASelection parameter defines which area of OLAP slice will be exported.
        /// </summary>
        /// <param name="AFileName"></param>
        /// <param name="AConvertType"></param>
        /// <param name="ASelection"></param>
        public void ExportTo(string AFileName, TConvertType AConvertType, Rectangle ASelection)
        {
            // The file overloads reject a null or empty name up front, unlike the stream
            // overloads, which pass their argument straight on.
            if (String.IsNullOrEmpty(AFileName)) throw new ArgumentNullException("AFileName");
            ExportToInner(AFileName, AConvertType, ASelection);
        }

        /// <summary>
        /// Runs the OnExportEnd event procedure
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        protected void ExportEnd(object sender, EventArgs e)
        {
            // The sender and e parameters are ignored; handlers always receive this component and
            // EventArgs.Empty.
            if (this._OnExportEnd != null)
                this._OnExportEnd(this, EventArgs.Empty);
        }

        /// <summary>
        /// Occurs when the export grid data is finished
        /// </summary>
        [Description("Occurs when the export grid data is finished ")]
        public event System.EventHandler OnExportEnd
        {
            add
            {
                this._OnExportEnd += value;
            }
            remove
            {
                this._OnExportEnd -= value;
            }
        }
        /// <summary>
        /// The event of specifying the cell properties. Appears when specifying the cell properties
        /// </summary>
        [Description("The event of specifying the cell properties. Appears when specifying the cell properties")]
        public event TEventExportCell OnEventExportCell
        {
            add
            {
                this._OnEventExportCell += value;
            }
            remove
            {
                this._OnEventExportCell -= value;
            }
        }

        /// <summary>
        /// Each event below is stored in a private delegate field through explicit add/remove
        /// accessors, so it is raised only by this class's internal methods.
        /// </summary>
        private TEventGetFontFile _OnGetFontFile;
        /// <summary>
        /// The event of specifying the TTF font file
        /// </summary>
        [Description("The event of specifying the TTF font file"), Browsable(true)]
        public event TEventGetFontFile OnGetFontFile
        {
            add
            {
                this._OnGetFontFile += value;
            }
            remove
            {
                this._OnGetFontFile -= value;
            }
        }

        private TEventGetPreferredWidth _OnGetPreferredWidth;
        /// <summary>
        /// The event of specifying the cell preferred width
        /// </summary>
        [Description("The event of specifying the cell preferred width")]
        public event TEventGetPreferredWidth OnGetPreferredWidth
        {
            add
            {
                this._OnGetPreferredWidth += value;
            }
            remove
            {
                this._OnGetPreferredWidth -= value;
            }
        }

        private TEventGetXlsFormat _OnGetXlsFormat;
        /// <summary>
        /// The event of specifying the cell format for export to XLS
        /// </summary>
        [Description("The event of specifying the cell format for export to XLS")]
        public event TEventGetXlsFormat OnGetXlsFormat
        {
            add
            {
                this._OnGetXlsFormat += value;
            }
            remove
            {
                this._OnGetXlsFormat -= value;
            }
        }

        private TFormatOptionsHTML _OptionsHTML;
        /// <summary>
        /// Customize HTML export
        /// </summary>
        [Description("Customize HTML export"), TypeConverter(typeof(ExpandableObjectConverter)),
        NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public TFormatOptionsHTML OptionsHTML { get { return _OptionsHTML; } set { _OptionsHTML = value; } }

        private TFormatOptionsCSV _OptionsCSV;
        /// <summary>
        /// Customize CSV export
        /// </summary>
        [Description("Customize CSV export"), TypeConverter(typeof(ExpandableObjectConverter)),
        NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public TFormatOptionsCSV OptionsCSV { get { return _OptionsCSV; } set { _OptionsCSV = value; } }

        private TFormatOptionsImage _OptionsImage;
        /// <summary>
        /// Customize export to an image
        /// </summary>
        [Description("Customize export to an image"), TypeConverter(typeof(ExpandableObjectConverter)),
        NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public TFormatOptionsImage OptionsImage { get { return _OptionsImage; } set { _OptionsImage = value; } }

        private TFormatOptionsPDF _OptionsPDF;
        /// <summary>
        /// Customize PDF export
        /// </summary>
        [Description("Customize PDF export"), TypeConverter(typeof(ExpandableObjectConverter)),
        NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public TFormatOptionsPDF OptionsPDF { get { return _OptionsPDF; } set { _OptionsPDF = value; } }

        private TFormatOptionsXLS _OptionsXLS;
        /// <summary>
        /// Customize XLS export
        /// </summary>
        [Description("Customize XLS export"), TypeConverter(typeof(ExpandableObjectConverter)),
        NotifyParentProperty(true), DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        PersistenceMode(PersistenceMode.InnerProperty)]
        public TFormatOptionsXLS OptionsXLS { get { return _OptionsXLS; } set { _OptionsXLS = value; } }

        /// <summary>
        /// Releases all resources used by the component
        /// </summary>
        public void Dispose()
        {
            _ExportOptions = null;

            if (_Grid != null) _Grid.OnGridEvent -= Grid_OnGridEvent;
            _Grid = null;

            base.Dispose();
        }

        /// <summary>
        /// Lets callers skip building per-cell event arguments when nobody is listening.
        /// </summary>
        internal bool PresentEventExportCell { get { return this._OnEventExportCell != null; } }

        internal void ExportCell(TCell tCell, TCellView View)
        {
            if (this._OnEventExportCell != null)
            {
                // Arguments combine the view, the cell's underlying Cell and the format set by the
                // current export.
                this._OnEventExportCell(this, new TEventExportCellArgs(View, tCell.Cell, ConvertType));
            }
        }

        internal void ExportCell(TEventExportCellArgs e)
        {
            if (this._OnEventExportCell != null)
            {
                this._OnEventExportCell(this, e);
            }
        }

        internal bool PresentEventGetFontFile { get { return this._OnGetFontFile != null; } }

        /// <summary>
        /// Handlers may set FileName on the arguments; with no handler, whatever value the
        /// arguments already held is returned unchanged.
        /// </summary>
        internal String GetFontFile(TEventGetFontFileArgs e)
        {
            if (this._OnGetFontFile != null)
            {
                this._OnGetFontFile(this, e);
            }

            return e.FileName;
        }

        private bool _PreviewMode;
        /// <summary>
        /// Plain flag kept on the component; nothing in this class reads it.
        /// </summary>
        internal bool PreviewMode { get { return _PreviewMode; } set { _PreviewMode = value; } }

        /// <summary>
        /// Copies the general, CSV, HTML, image and PDF option objects from the source; OptionsXLS
        /// and the grid binding are left as they are.
        /// </summary>
        internal void Assign(TOLAPExport ASource)
        {
            Options.Assign(ASource.Options);
            OptionsCSV.Assign(ASource.OptionsCSV);
            OptionsHTML.Assign(ASource.OptionsHTML);
            OptionsImage.Assign(ASource.OptionsImage);
            OptionsPDF.Assign(ASource.OptionsPDF);
        }

        /// <summary>
        /// Nothing is returned, so any width decision has to be carried through the cell wrapped in
        /// the arguments.
        /// </summary>
        internal void ChangeCellWidth(TCell ACell)
        {
            if (this._OnGetPreferredWidth != null)
            {
                this._OnGetPreferredWidth(this, new TEventGetPreferredWidthArgs(ACell));
            }
        }

        /// <summary>
        /// Arguments wrap both the cell and its Excel style. The finally block only clears the
        /// local reference, so an exception thrown by a handler still reaches the caller.
        /// </summary>
        internal void ChangeExcelCellFormat(TCell ACell, CellStyle ACellStyle)
        {
            if (this._OnGetXlsFormat != null)
            {
                TEventGetXlsFormatArgs args = new TEventGetXlsFormatArgs(ACell, ACellStyle);
                try
                {
                    this._OnGetXlsFormat(this, args);
                }
                finally
                {
                    args = null;
                }
            }
        }

        [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
        [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
        internal class GridIDConverter : System.Web.UI.WebControls.ControlIDConverter
        {
            /// <summary>
            /// Used by GridID's TypeConverter so the designer's ID list offers only
            /// TOLAPGridGeneric controls.
            /// </summary>
            protected override bool FilterControl(System.Web.UI.Control control)
            {
                return control is TOLAPGridGeneric;
            }
        }

        [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
        [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
        internal class ExportIDConverter : System.Web.UI.WebControls.ControlIDConverter
        {
            /// <summary>
            /// Same filtering idea as GridIDConverter, but it lists only TOLAPExport controls.
            /// </summary>
            protected override bool FilterControl(System.Web.UI.Control control)
            {
                return control is TOLAPExport;
            }
        }
    }

    /// <summary>
    /// Plain generic list of TCell with no members of its own.
    /// </summary>
    internal class TCells1Dim : System.Collections.Generic.List<TCell> { }
}
