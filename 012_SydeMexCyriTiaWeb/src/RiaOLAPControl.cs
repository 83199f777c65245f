/*
 * Serves as the shared abstract base for the RIA OLAP web controls built on TOLAPGridGeneric. It
 * keeps per-request action state, streams an XPS export to the browser and exposes
 * designer-persisted style and settings objects. Concrete controls supply the export options and
 * build the response text, while postbacks go straight to the base class. ExportData unpacks the
 * grid into a file under ~/Temp/, writes it to the response under a cleaned-up name, deletes it
 * and ends the response. Scale lives in a TPageState, SetScale also writes it to session state,
 * and Windowless is kept in ViewState.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.IO;
using System.IO.Compression;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Windows;
using SydeMex.CyriTia.Web;
using Color = System.Drawing.Color;


namespace SydeMex.CyriTia.Web {
    /// <summary>
    /// Abstract base class for the RIA OLAP web controls.
    /// </summary>
    #region

    public abstract class RiaOLAPControl : TOLAPGridGeneric

    #endregion

    {
        #region Web Specific

        internal OLAPAction currentAction;
        internal string currentActionString;
        internal Guid currentRequestGuid;
        /// <summary>
        /// Set by ConvertGenericMenu, which keeps the generic menu as-is instead of building a
        /// platform menu from it.
        /// </summary>
        internal TGenericMenu mnu;
        #region

        /// <summary>
        /// Supplied by each concrete control; ExportData passes it to GridUnPacker.Start to drive
        /// the export.
        /// </summary>
        internal abstract TExportOptionsBase OptionsInner { get; }

        #endregion


        #region

        internal abstract string MakeResponse(bool isInit);

        #endregion


        #region

        /// <summary>
        /// Adds nothing to the base behaviour; it only gives subclasses an override point on the
        /// postback path.
        /// </summary>
        internal override void HandlePostback(string eventArgument) {
            base.HandlePostback(eventArgument);
        }

        /// <summary>
        /// Empty hook that concrete controls may override.
        /// </summary>
        internal virtual void RaiseSimpleMethod(string eventArgument) {
        }

        /// <summary>
        /// Empty hook that concrete controls may override.
        /// </summary>
        internal virtual void RaiseZIPDataMethod(string eventArgument) {
        }

        /// <summary>
        /// Works only for export requests and replaces the whole page response with the generated
        /// file, so nothing after it on the page runs.
        /// </summary>
        internal void ExportData(OLAPRequest r) {
            // Guard: any other action throws before the response is touched.
            if (r.Action != OLAPAction.ExportData)
                throw new ArgumentException("Action");
            // The second '|' segment, if present, is the download name; for "x|Sales Q1" the file
            // is offered as "Sales Q1.xps", and with no '|' the name is empty, giving ".xps".
            var pars = r.XpsButtonInfo.Split('|');
            var unp = new GridUnPacker(r.StringAction);
            // Hands the unpacker the physical path of the Temp folder; afterwards unp.Result is
            // the path of the file it produced, which is streamed and then deleted.
            unp.Start(OptionsInner, Page.MapPath("~/Temp/"));
            // Drops any buffered output and headers so that only the file bytes reach the client.
            Page.Response.Clear();
            Page.Response.ClearHeaders();
            Page.Response.ClearContent();
            Page.Response.ContentType = "APPLICATION/OCTET-STREAM";
            Page.Response.AppendHeader("Cache-Control", "maxage=0");
            Page.Response.AppendHeader("Pragma", "public");
            // The name is sanitized first because it is placed inside the quoted
            // Content-Disposition value.
            var fileName = DownloadFileName(pars.Length > 1 ? pars[1] : string.Empty);
            Page.Response.AppendHeader("Content-Disposition",
                                       "Attachment; Filename=\"" + fileName + ".xps\"");
            // Copies the generated file into the response stream before the temporary file is
            // removed.
            Tools.ConvertTo(unp.Result, Page.Response.OutputStream);
            // Removes the temporary file so exports don't pile up in ~/Temp/.
            if (File.Exists(unp.Result))
                File.Delete(unp.Result);
            // Flush sends the buffered file before End, which stops further processing of the
            // request.
            Page.Response.Flush();
            Page.Response.End();
        }

        /// <summary>
        /// Replaces every control character, ';' and character that Path.GetInvalidFileNameChars
        /// reports with '_', keeping the length unchanged. For example, "a;b/c" becomes "a_b_c",
        /// because ';' is replaced explicitly and '/' is always an invalid file-name character. An
        /// empty string comes back empty.
        /// </summary>
        private static string DownloadFileName(string name) {
            var invalid = Path.GetInvalidFileNameChars();
            var chars = name.ToCharArray();
            for (var i = 0; i < chars.Length; i++)
                if (char.IsControl(chars[i]) || chars[i] == ';' || Array.IndexOf(invalid, chars[i]) >= 0)
                    chars[i] = '_';
            return new string(chars);
        }

        internal string[] except = {
                                       "export", "cancelcallback", "savestate",
                                       "custommenuaction"
                                   };
        #endregion


        #region

        /// <summary>
        /// realMenu is ignored here; only the generic menu reference is kept in mnu.
        /// </summary>
        internal override void ConvertGenericMenu(TGenericMenu genericMenu, object realMenu) {
            mnu = genericMenu;
        }

        #endregion

        #endregion


        #region Unique Methods

        bool fIsReportMode;
        internal bool IsReportMode {
            get { return fIsReportMode; }
            set { fIsReportMode = value; }
        }

        internal string[] exportFormat = {"html", "csv", "xls", "txt", "pdf", "bmp"};

        /// <summary>
        /// Backing store for Scale; replacing PageState also changes what Scale returns.
        /// </summary>
        TPageState _PageState = new TPageState();
        internal string __Scale_STATE = "ScaleState";

        /// <summary>
        /// DefaultValue attributes only inform the designer and serializer, so the constructor sets
        /// the matching runtime values itself: Office2003 style and measure color modifiers
        /// enabled. It also gives a full-width, 500-pixel-high control.
        /// </summary>
        public RiaOLAPControl() {
            RiaStyle = RiaControlStyles.Office2003;
            Width = new Unit(100, UnitType.Percentage);
            Height = new Unit(500, UnitType.Pixel);
            IsReportMode = false;
            EnableMeasureColorModifiers = true;
        }

        internal TPageState PageState {
            get { return _PageState; }
            set { _PageState = value; }
        }

        /// <summary>
        /// Reads and writes through the current PageState; setting it here does not touch session
        /// state.
        /// </summary>
        public Point Scale {
            get { return _PageState.Scale; }
            set { _PageState.Scale = value; }
        }


        /// <summary>
        /// Unlike the Scale setter, this also saves the new scale in session, keyed by UniqueID so
        /// each control on a page keeps its own entry.
        /// </summary>
        public void SetScale(double X, double Y) {
            Scale = new Point(X, Y);
            SessionState.Write(Scale, SydeMex.CyriTia.Common.TSessionKey.olapchart_scale,
                               UniqueID);
        }

        internal ChartDefinitions chartDefinitions = new ChartDefinitions();

        /// <summary>
        /// Per-measure chart overrides: a color, a series type and a trend wrapper, each keyed by
        /// TMeasure and each optional.
        /// </summary>
        internal class ChartDefinitions {
            internal Dictionary<TMeasure, System.Drawing.Color> MeasureColors =
                new Dictionary<TMeasure, System.Drawing.Color>();

            internal
                Dictionary
                    <TMeasure, SydeMex.CyriTia.Chart.SeriesType>
                MeasureTypes
                    =
                    new Dictionary
                        <TMeasure,
                            SydeMex.CyriTia.Chart.
                                SeriesType>();

            internal
                Dictionary
                    <TMeasure, TrendWrapper>
                TrendTypes =
                    new Dictionary
                        <TMeasure, TrendWrapper>();

            /// <summary>
            /// True only when all three dictionaries are empty, i.e. no measure has any override.
            /// </summary>
            internal bool IsEmpty {
                get {
                    return MeasureColors.Count == 0 && MeasureTypes.Count == 0 &&
                           TrendTypes.Count == 0;
                }
            }

            public ChartDefinitions() {
            }
        }

        #endregion


        #region 2010

        /// <summary>
        /// Created eagerly so designer inner-property persistence always has an instance to fill.
        /// </summary>
        ToolboxSettings fToolboxSettings = new ToolboxSettings();

        /// <summary>
        /// The in-built Toolbox settings. Allow you to set the visual properties of the Toolbox and define the visibility/invisibility of its buttons.
        /// </summary>
        [Description(
             "The in-built Toolbox settings. Allow you to set the visual properties of the Toolbox and define the visibility/invisibility of its buttons.")
        , Category("Styles")
        ,
         TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))
        , PersistenceMode(PersistenceMode.InnerProperty)
        , NotifyParentProperty(true)
        , DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        ]
        public ToolboxSettings ToolboxSettings {
            get { return fToolboxSettings; }
            set { fToolboxSettings = value; }
        }

        RiaPanelSettings fPanelSettings = new RiaPanelSettings();

        /// <summary>
        /// Allows you to set the visibility/invisibility of control Tool-panels (such as row or column areas) as well as their visual properties.
        /// </summary>
        [
        Description(
             "Allows you to set the visibility/invisibility of control Tool-panels (such as row or column areas) as well as their visual properties.")
        ,
         TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))
        , PersistenceMode(PersistenceMode.InnerProperty)
        , NotifyParentProperty(true)
        , DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        , Category("Styles")
        ]
        public RiaPanelSettings PanelSettings {
            get { return fPanelSettings; }
            set { fPanelSettings = value; }
        }

        CubeStructureTreeSettings fCubeStructureTreeSettings = new CubeStructureTreeSettings();

        /// <summary>
        /// Allows to set the visual properties of the Cube Structure Tree.
        /// </summary>
        [
        Description("Allows to set the visual properties of the Cube Structure Tree.")
        ,
         TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))
        , PersistenceMode(PersistenceMode.InnerProperty)
        , NotifyParentProperty(true)
        , DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        , Category("Styles")
        ]
        public CubeStructureTreeSettings CubeStructureTreeSettings {
            get { return fCubeStructureTreeSettings; }
            set { fCubeStructureTreeSettings = value; }
        }


        PivotPanelSettings fPivotPanelSettings = new PivotPanelSettings();

        /// <summary>
        /// Allows you to set the visual properties of the pivot-panels.
        /// </summary>
        [
        Description("Allows you to set the visual properties of the pivot-panels.")
        ,
         TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))
        , PersistenceMode(PersistenceMode.InnerProperty)
        , NotifyParentProperty(true)
        , DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        , Category("Styles")
        ]
        public PivotPanelSettings PivotPanelSettings {
            get { return fPivotPanelSettings; }
            set { fPivotPanelSettings = value; }
        }


        FilterGridSettings fFilterGridSettings = new FilterGridSettings();

        /// <summary>
        /// Allows you to set the visual properties of the Grid that contains the description of the filters applied to the cube.
        /// </summary>

        [
        Description(
             "Allows you to set the visual properties of the Grid that contains the description of the filters applied to the cube.")
        ,
         TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))
        , PersistenceMode(PersistenceMode.InnerProperty)
        , NotifyParentProperty(true)
        , DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        , Category("Styles")
        ]
        public FilterGridSettings FilterGridSettings {
            get { return fFilterGridSettings; }
            set { fFilterGridSettings = value; }
        }

        SelectionSettings fSelectionSettings = new SelectionSettings();

        /// <summary>
        /// Allows you to set the visual properties of the Grid or Chart selection area.
        /// </summary>

        [
        Description("Allows you to set the visual properties of the Grid or Chart selection area.")
        ,
         TypeConverter(typeof (System.ComponentModel.ExpandableObjectConverter))
        , PersistenceMode(PersistenceMode.InnerProperty)
        , NotifyParentProperty(true)
        , DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)
        , Category("Styles")
        ]
        public SelectionSettings SelectionSettings {
            // Read-only: callers and the designer change the properties of this existing object
            // rather than replacing it.
            get { return fSelectionSettings; }
        }

        RiaControlStyles fRiaStyle;

        /// <summary>
        /// The pre-defined style (skin) of the RIA OLAP control.
        /// </summary>
        [Description("The pre-defined style (skin) of the RIA OLAP control.")
        , NotifyParentProperty(true)
        , DefaultValue(RiaControlStyles.Office2003)
        , RefreshProperties(RefreshProperties.All)
        , Category("Styles")
        ]
        public RiaControlStyles RiaStyle {
            get { return fRiaStyle; }
            set { fRiaStyle = value; }
        }

        bool fEnableMeasureColorModifiers;

        /// <summary>
        /// Enables or disables the measure color modifiers.
        /// </summary>
        [Description("Enables or disables the measure color modifiers.")
        , NotifyParentProperty(true)
        , DefaultValue(true)
        , RefreshProperties(RefreshProperties.All)
        , Category("Behavior")     
        ]
        public virtual bool EnableMeasureColorModifiers {
            get { return fEnableMeasureColorModifiers; }
            set { fEnableMeasureColorModifiers = value; }
        }


        /// <summary>
        /// True if the embedded Silverlight plug-in displays in a windowless mode, otherwise False.
        /// </summary>
        [Description(
             "True if the embedded Silverlight plug-in displays in a windowless mode, otherwise False.")
        , NotifyParentProperty(true)
        , DefaultValue(false)
        , Category("Silverlight")
        ]
        public bool Windowless {
            // Presence of the key alone means true; the stored value itself is never read.
            get {
                object conf = ViewState["Windowless"];
                return conf == null ? false : true;
            }
            set {
                // false is stored by removing the key, which keeps ViewState smaller and matches
                // the getter's "absent means false" rule.
                if (!value) {
                    ViewState.Remove("Windowless");
                }
                else {
                    ViewState["Windowless"] = value;
                }
            }
        }

        #endregion
    }
}
