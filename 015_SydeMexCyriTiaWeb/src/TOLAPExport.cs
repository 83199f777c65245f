/*
 * A non-visual ASP.NET control that exports the cell set of an OLAP grid to a file or stream in a
 * format chosen by a convert type. It finds its grid in one of two ways: by looking up GridID in
 * the page's control tree, or from the constructor that takes a grid, which also subscribes to the
 * grid's events so a cached cell hash is cleared. Every public ExportTo overload funnels into
 * ExportToInner. That method creates the exporter class named by the convert type through
 * reflection, passing the grid and this control, then raises OnExportEnd. The per-format option
 * objects are created in Init and persisted as inner markup properties. Internal wrappers raise
 * the customization events only when handlers are attached.
 */
namespace SydeMex.CyriTia.Web
{
    using System;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Drawing;
    using System.IO;
    using System.Reflection;

    [System.Web.UI.ParseChildren(true),
    System.Web.UI.PersistChildren(false),
    System.ComponentModel.DefaultProperty("Options"),
    System.ComponentModel.Bindable(true),
    System.ComponentModel.Description("he component for exporting an OLAP slice provided by the TOLAPGrid control."),
    System.Drawing.ToolboxBitmap(typeof(TOLAPGrid), "RadarExportImage.bmp"),
    System.ComponentModel.DisplayName("Export Grid data"),
    System.ComponentModel.Designer(typeof(SydeMex.CyriTia.Web.Design.TExportGridDesigner)),
    System.Web.UI.NonVisualControl]
    public class TOLAPExport : System.Web.UI.Control, IDisposable
    {
        /// <summary>
        /// The flag is kept as the presence of a ViewState key. Setting true stores the key and
        /// setting false removes it, so the default adds nothing to ViewState.
        /// </summary>
        [Description("If True, then it doesn't take into account paging settings defined in Grid"),
         Category("Behavior"),
         DefaultValue(false),
         NotifyParentProperty(true)]
        public bool IgnoreGridPaging
        {
            // Any stored value reads as true; only the key's presence matters.
            get { return (ViewState["IgnoreGridPaging"] != null); }
            set
            {
                if (value)
                    ViewState["IgnoreGridPaging"] = true;
                else
                    ViewState.Remove("IgnoreGridPaging");
            }
        }

        protected override void OnInit(EventArgs e)
        {
            base.OnInit(e);

            // GridID yields string.Empty rather than null, so this lookup runs on every init. An
            // empty ID makes FindControlRecursive return null.
            if (this.GridID != null)
                this.Grid = FindControlRecursive(null, this.GridID) as TOLAPGrid;
        }

        [IDReferenceProperty,
        Description("Gets or sets the OLAP Grid ID"),
        Themeable(false),
        Category("Data"),
        DefaultValue("")]
        [TypeConverter(typeof(TOLAPExport.GridIDConverter))]
        public string GridID
        {
            get
            {
                string s = (string)ViewState["GridID"];
                // Both a null and an empty stored value come back as string.Empty.
                return string.IsNullOrEmpty(s) ? string.Empty : s;
            }

            set
            {
                // This compares object references, so only the same string instance (or null
                // against null) returns early. An equal but distinct string is stored again.
                if (ViewState["GridID"] == (object)value)
                    return;
                ViewState["GridID"] = (object)value;

                // Reading Grid already runs its lazy lookup with the new ID. The explicit lookup
                // here only repeats it when that failed.
                if (this.Grid == null)
                    this.Grid = FindControlRecursive(null, value) as TOLAPGrid;
            }
        }

        [System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
        System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
        internal class GridIDConverter : ControlIDConverter
        {
            protected override bool FilterControl(System.Web.UI.Control control)
            {
                return (control is TOLAPGridGeneric);
            }
        }

        [System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
        System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
        internal class ExportIDConverter : ControlIDConverter
        {
            protected override bool FilterControl(System.Web.UI.Control control)
            {
                return (control is TOLAPExport);
            }
        }

        /// <summary>
        /// Depth-first search that starts at the page when parent is null. Each node is matched by
        /// UniqueID or ID, then through its naming container's FindControl, and then its children
        /// are searched in order. The first hit wins, and null comes back when nothing matches or
        /// no page exists yet.
        /// </summary>
        private Control FindControlRecursive(Control parent, string uniqueName)
        {
            if (String.IsNullOrEmpty(uniqueName))
                return null;
            if (parent == null)
                parent = this.Page;
            if (parent == null)
                return null;
            if (parent.UniqueID == uniqueName)
                return parent;
            if (parent.ID == uniqueName)
                return parent;
            Control control1 = parent.FindControl(uniqueName);
            // A FindControl hit counts only when its ID equals the name. For a path such as "a$b"
            // the found control has ID "b", so it is skipped here; it is matched by UniqueID once
            // recursion reaches it.
            if ((control1 != null) && (control1.ID == uniqueName))
                return control1;

            foreach (Control childControl in parent.Controls)
            {
                Control foundControl = this.FindControlRecursive(childControl, uniqueName);
                if (foundControl != null)
                    return foundControl;
            }

            return null;
        }
        /// <summary>
        /// Resolved lazily by the Grid getter or set directly by the constructor.
        /// </summary>
        private TCustomOLAPGrid _Grid = null;
        /// <summary>
        /// Cache of cell data, cleared against the grid's cell set whenever the grid raises an
        /// event.
        /// </summary>
        private THashICells _HashICells = null;
        internal THashICells ICells
        {
            get { return _HashICells; }
        }

        /// <summary>
        /// While no grid is held, every read retries the lookup by GridID. The cast to
        /// TOLAPGridGeneric makes any other kind of control found under that ID read as null.
        /// </summary>
        [Browsable(false), DefaultValue((string)null), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TCustomOLAPGrid Grid
        {
            get
            {
                if (_Grid == null)
                    _Grid = FindControlRecursive(null, this.GridID) as TOLAPGridGeneric;
                return _Grid;
            }
            set
            {
                _Grid = value;
            }
        }

        /// <summary>
        /// This handler is only attached by the constructor that takes a grid. It empties the cell
        /// cache so the next export does not reuse data from before the grid changed.
        /// </summary>
        private void Grid_OnGridEvent(object Sender, TGridEventArgs EventArgs)
        {
            if (this.Grid == null)
                return;
            _HashICells.Clear(this.Grid.CellSet);
        }

        private TExportOptions _ExportOptions;
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverterAttribute(typeof(ExpandableObjectConverter)),
        Description("Setting the basic export parameters")]
        public TExportOptions Options
        {
            get { return _ExportOptions; }
            set { _ExportOptions = value; }
        }

        private System.Globalization.CultureInfo _CultureInfo;
        internal System.Globalization.CultureInfo CultureInfo
        {
            get { return _CultureInfo; }
            set { _CultureInfo = value; }
        }
        private System.Text.Encoding _Encoding;
        [Description("Encoding type")]
        internal System.Text.Encoding Encoding
        {
            get { return _Encoding; }
            set { _Encoding = value; }
        }
        /// <summary>
        /// Resets every option group and default. The general and XLS options receive this control
        /// as their owner. The culture is the thread's current culture at the moment Init runs, and
        /// the encoding is UTF-8.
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

        public TOLAPExport()
            : base()
        {
            this.Init();
        }

        /// <summary>
        /// Chains to the default constructor, so Init has built the options and cell cache before
        /// the grid is stored. A null grid throws a NullReferenceException at the subscription.
        /// </summary>
        public TOLAPExport(TCustomOLAPGrid AGrid)
            : this()
        {
            _Grid = AGrid;
            _Grid.OnGridEvent += new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
        }

        private TConvertType _ConvertType;
        [Browsable(false)]
        internal TConvertType ConvertType
        {
            get { return _ConvertType; }
            set { _ConvertType = value; }
        }

        /// <summary>
        /// Only the text after the last dot is replaced, or an extension is appended when there is
        /// no dot. For example, "report.tar.gz" with "pdf" becomes "report.tar.pdf", and "data"
        /// becomes "data.pdf".
        /// </summary>
        internal static void ChangeExtention(ref string AFileName, string AExt)
        {
            int i = AFileName.LastIndexOf('.');
            if (i != -1)
            {
                string s = AFileName.Substring(0, i);
                AFileName = string.Format("{0}.{1}", s, AExt);
            }
            else
                AFileName = string.Format("{0}.{1}", AFileName, AExt);
        }

        /// <summary>
        /// The obj argument is either a file name or a Stream. With no grid, an inactive grid or an
        /// inactive cube, the method returns silently and OnExportEnd is not raised.
        /// </summary>
        private void ExportToInner(object obj, TConvertType AConvertType, Rectangle ASelection)
        {
            if ((Grid == null) || (!Grid.Active) || (!this.Grid.Cube.Active))
                return;

            _ConvertType = AConvertType;
            BindingFlags bf = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly;

            string s = obj as string;
            System.IO.Stream stream = obj as System.IO.Stream;
            // When a stream is passed, s is null and falls back to "export.bmp". The name still
            // gets its extension changed but is not written to.
            if (String.IsNullOrEmpty(s))
                s = "export.bmp";

            _ConvertType = AConvertType;

            // The selection travels to the exporter through the shared options. Rectangle.Empty
            // comes from the overloads without a selection.
            _ExportOptions.Selection = ASelection;
            ChangeExtention(ref s, _ConvertType.Extention);

            object[] parameters = new object[2] { Grid, this };
            // Creates the exporter through a constructor, public or not, that takes the grid and
            // this control, in that order.
            object target = _ConvertType.TypeCreator.InvokeMember(null, bf | BindingFlags.CreateInstance, null, null, parameters);
            // Image exporters also need the concrete image format carried by the convert type.
            if (_ConvertType.ItsImage)
                (target as TExportToImage).ImageFormat = _ConvertType.ImageFormat;
            TExportBase exp = (TExportBase)target;
            // When a stream is present it takes priority, and the file name is ignored.
            if (stream != null)
                exp.ExportTo(stream);
            else
                exp.ExportTo(s);

            exp.Dispose();
            // Raised only after the exporter has finished and been disposed; an exception thrown
            // by the exporter skips it.
            this.ExportEnd(this, EventArgs.Empty);
        }

        public void ExportTo(System.IO.Stream AStream, TConvertType AConvertType)
        {
            this.ExportTo(AStream, AConvertType, Rectangle.Empty);
        }

        /// <summary>
        /// There is no null check here. A null stream leaves both the name and the stream null
        /// inside ExportToInner, so the data goes to a file named "export" with the format's
        /// extension.
        /// </summary>
        public void ExportTo(System.IO.Stream AStream, TConvertType AConvertType, Rectangle ASelection)
        {
            this.ExportToInner(AStream, AConvertType, ASelection);
        }

        public void ExportTo(string AFileName, TConvertType AConvertType)
        {
            this.ExportTo(AFileName, AConvertType, Rectangle.Empty);
        }

        public void ExportTo(string AFileName, TConvertType AConvertType, Rectangle ASelection)
        {
            // Unlike the stream overloads, an empty or null file name is rejected before any work
            // starts.
            if (String.IsNullOrEmpty(AFileName))
                throw new ArgumentNullException("Filename is empty or null");
            this.ExportToInner(AFileName, AConvertType, ASelection);
        }

        [Description("Occurs when the export grid data is finished ")]
        public event EventHandler OnExportEnd;

        /// <summary>
        /// Handlers always receive this control and EventArgs.Empty, whatever arguments are passed
        /// in.
        /// </summary>
        protected void ExportEnd(object sender, EventArgs e)
        {
            if (this.OnExportEnd != null)
                this.OnExportEnd(this, EventArgs.Empty);
        }

        [Description("The event of specifying the cell properties. Appears when specifying the cell properties")]
        public event TEventExportCell OnEventExportCell;

        [Browsable(true)]
        [Description("The event of specifying the TTF font file")]
        public event TEventGetFontFile OnGetFontFile;

        [Description("The event of specifying the cell preferred width")]
        public event TEventGetPreferredWidth OnGetPreferredWidth;

        [Description("The event of specifying the cell format for export to XLS")]
        public event TEventGetXlsFormat OnGetXlsFormat;

        private TFormatOptionsHTML _OptionsHTML;
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverterAttribute(typeof(ExpandableObjectConverter)),
        Description("Customize HTML export")]
        public TFormatOptionsHTML OptionsHTML
        {
            get { return _OptionsHTML; }
            set { _OptionsHTML = value; }
        }

        private TFormatOptionsCSV _OptionsCSV;
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverterAttribute(typeof(ExpandableObjectConverter)),
        Description("Customize CSV export")]
        public TFormatOptionsCSV OptionsCSV
        {
            get { return _OptionsCSV; }
            set { _OptionsCSV = value; }
        }

        private TFormatOptionsImage _OptionsImage;
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverterAttribute(typeof(ExpandableObjectConverter)),
        Description("Customize export to an image")]
        public TFormatOptionsImage OptionsImage
        {
            get { return _OptionsImage; }
            set { _OptionsImage = value; }
        }

        private TFormatOptionsPDF _OptionsPDF;
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverterAttribute(typeof(ExpandableObjectConverter)),
        Description("Customize PDF export")]
        public TFormatOptionsPDF OptionsPDF
        {
            get { return _OptionsPDF; }
            set { _OptionsPDF = value; }
        }
        private TFormatOptionsXLS _OptionsXLS;
        [NotifyParentProperty(true),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        TypeConverterAttribute(typeof(ExpandableObjectConverter)),
        Description("Customize XLS export")]
        public TFormatOptionsXLS OptionsXLS
        {
            get { return _OptionsXLS; }
            set { _OptionsXLS = value; }
        }

        public void Dispose()
        {
            // Unsubscribing with a new delegate still removes the handler, because delegates
            // compare equal by target and method.
            _ExportOptions = null;
            if (_Grid != null)
                _Grid.OnGridEvent -= new EventHandler<TGridEventArgs>(Grid_OnGridEvent);
            _Grid = null;

            base.Dispose();
        }

        /// <summary>
        /// Lets callers skip building cell event arguments when no one listens.
        /// </summary>
        internal bool PresentEventExportCell
        {
            get { return (this.OnEventExportCell != null); }
        }
        /// <summary>
        /// The event arguments carry the view, the cell's underlying Cell and the convert type of
        /// the current export.
        /// </summary>
        internal void ExportCell(TCell tCell, TCellView View)
        {
            if (this.OnEventExportCell != null)
            {
                OnEventExportCell(this, new TEventExportCellArgs(View, tCell.Cell, this.ConvertType));
            }
        }
        internal void ExportCell(TEventExportCellArgs e)
        {
            if (OnEventExportCell != null)
                OnEventExportCell(this, e);
        }

        internal bool PresentEventGetFontFile
        {
            get { return (this.OnGetFontFile != null); }
        }
        /// <summary>
        /// Returns whatever FileName the arguments hold after the handlers run; with no handlers,
        /// the caller's original value comes back.
        /// </summary>
        internal string GetFontFile(TEventGetFontFileArgs e)
        {
            if (this.OnGetFontFile != null)
                this.OnGetFontFile(this, e);
            return e.FileName;
        }

        private bool _PreviewMode = false;
        internal bool PreviewMode
        {
            get { return _PreviewMode; }
            set { _PreviewMode = value; }
        }
        /// <summary>
        /// Copies the general, CSV, HTML, image and PDF options from the source. The XLS options,
        /// grid, culture and encoding are left as they are.
        /// </summary>
        internal void Assign(TOLAPExport ASource)
        {
            this.Options.Assign(ASource.Options);
            this.OptionsCSV.Assign(ASource.OptionsCSV);
            this.OptionsHTML.Assign(ASource.OptionsHTML);
            this.OptionsImage.Assign(ASource.OptionsImage);
            this.OptionsPDF.Assign(ASource.OptionsPDF);
        }

        /// <summary>
        /// Raised only when handlers exist; the arguments wrap the cell whose width is being
        /// decided.
        /// </summary>
        internal void ChangeCellWidth(TCell ACell)
        {
            if (OnGetPreferredWidth != null)
                OnGetPreferredWidth(this, new TEventGetPreferredWidthArgs(ACell));
        }
        /// <summary>
        /// Handlers receive the cell together with the style object passed in, and the arguments
        /// are built only when someone listens.
        /// </summary>
        internal void ChangeExcelCellFormat(TCell ACell, CellStyle ACellStyle)
        {
            if (OnGetXlsFormat != null)
            {
                TEventGetXlsFormatArgs e = new TEventGetXlsFormatArgs(ACell, ACellStyle);
                OnGetXlsFormat(this, e);
            }
        }
    }

    /// <summary>
    /// A named List of TCell that adds no members of its own.
    /// </summary>
    internal class TCells1Dim : System.Collections.Generic.List<TCell>
    {
    }
}
