/*
 * Renders a one-row HTML table of toolbar buttons for an OLAP grid and routes each button's client
 * callback or postback either to subscribers of ToolboxItemAction or to built-in behaviour:
 * connecting to a server, running MDX, loading or saving a layout, switching grid areas, or
 * streaming an export. The constructor creates and registers the built-in buttons in fToolItems.
 * OnLoad adds the custom buttons and emits one client script function per callback-style button.
 * RenderContents then draws the toolbar and its popup windows. RaiseCallbackEvent answers the
 * Connect and CubeList steps, keeping the chosen server and database in Session for the later
 * login postback, and passes every other argument to RaisePostBackEvent.
 */
using System;
using System.ComponentModel;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Web.UI;
using System.Web;
using System.Drawing;
using System.Collections.Generic;
using System.Security;
using SydeMex.CyriTia.Common;


namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Signature for ToolboxItemAction subscribers; the toolbox is passed as sender, and the args
    /// carry the button that was acted on plus the ResultValue and Handled values the toolbox reads
    /// back.
    /// </summary>
    public delegate void ToolboxItemActionHandler(object sender, ToolboxItemActionArgs e);

    /// <summary>
    /// ParseChildren(true) with PersistChildren(false) makes inner markup set properties such as
    /// ConnectButton or CustomButtons instead of becoming child controls.
    /// </summary>
    [ToolboxBitmap(typeof(TOLAPToolbox), "RadarToolBox.bmp"),
    Description("Toolbox for CyriTia OLAP Grid control"),
    PersistChildren(false),
    DefaultEvent("ToolboxItemAction"),
    ParseChildren(true)]
    public class TOLAPToolbox : TGridRelatedControl, ICallbackEventHandler, IPostBackEventHandler                                              
    {
        /// <summary>
        /// Filled from page markup through the CustomButtons inner property; its items are added to
        /// fToolItems only in OnLoad, not in the constructor.
        /// </summary>
        private TCustomToolboxButtonCollection fCustomButtons;
        private TOLAPExport fExport;
        /// <summary>
        /// Every button keyed by ButtonID. A duplicate ID makes SortedList.Add throw. The key's
        /// position in sorted order names the client callback function, and RaisePostBackEvent
        /// looks buttons up here by exact ID.
        /// </summary>
        internal SortedList<String, TCommonToolboxButton> fToolItems;
        /// <summary>
        /// Created last in the constructor and given this control as owner; RenderContents reads
        /// its starter and closer image paths.
        /// </summary>
        private TToolboxSettings fToolSettings;
        private TConnectToolboxButton fConnectButton;
        private TSaveLayoutToolboxButton fSaveLayoutButton;
        private TLoadLayoutButton fLoadLayoutButton;
        private TMDXQueryButton fMDXQueryButton;
        private TAddCalculatedMeasureButton fAddCalcMeasureButton;
        private TImagesToolboxButton fJPEGButton;
        private TImagesToolboxButton fCSVButton;
        private TImagesToolboxButton fXlsButton;
        private TImagesToolboxButton fHTMLButton;
        private TImagesToolboxButton fPDFButton;
        private TAllAreasToolboxButton fAllAreasButton;
        private TDataAreaToolboxButton fDataAreaButton;
        private TPivotAreaToolboxButton fPivotAreaButton;

        #region Properties

        #region Unavailable Properties

        /// <summary>
        /// Styling members are hidden from the designer and IntelliSense but still pass values
        /// straight through to the base control.
        /// </summary>
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Color BackColor
        {
            get
            {
                return base.BackColor;
            }
            set
            {
                base.BackColor = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Color BorderColor
        {
            get
            {
                return base.BorderColor;
            }
            set
            {
                base.BorderColor = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override BorderStyle BorderStyle
        {
            get
            {
                return base.BorderStyle;
            }
            set
            {
                base.BorderStyle = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Color ForeColor
        {
            get
            {
                return base.ForeColor;
            }
            set
            {
                base.ForeColor = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Unit Height
        {
            get
            {
                return base.Height;
            }
            set
            {
                base.Height = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Unit BorderWidth
        {
            get
            {
                return base.BorderWidth;
            }
            set
            {
                base.BorderWidth = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override Unit Width
        {
            get
            {
                return base.Width;
            }
            set
            {
                base.Width = value;
            }
        }
        [EditorBrowsable(EditorBrowsableState.Never), Browsable(false)]
        public override string ToolTip
        {
            get
            {
                return base.ToolTip;
            }
            set
            {
                base.ToolTip = value;
            }
        }
        #endregion

        /// <summary>
        /// Exposes the protected DesignMode flag to other types in the assembly.
        /// </summary>
        internal bool IsDesignMode
        {
            get
            {
                return this.DesignMode;
            }
        }

        #endregion

        #region Overridden Methods

        /// <summary>
        /// Makes the outer element a div, which then wraps the table that RenderContents writes.
        /// </summary>
        protected override HtmlTextWriterTag TagKey
        {
            get
            {
                return HtmlTextWriterTag.Div;
            }
        }
        /// <summary>
        /// In design mode it writes warnings for a missing GridID or ExportID and still draws the
        /// toolbar. At run time it draws nothing when no grid is found. Layout: one table row
        /// holding the starter image, the button cells and the closer image, followed by the popup
        /// windows outside the table.
        /// </summary>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            if (DesignMode)
            {
                if (String.IsNullOrEmpty(GridID))
                    writer.Write(Resources.NotASCIIStrings.rs_GridID_Not_Assigned);

                if (String.IsNullOrEmpty(ExportID))
                    writer.Write(Resources.NotASCIIStrings.rs_ExportID_Not_Assigned);
            }
            else
                if (Grid == null)
                    return;

            // HtmlTextWriter attaches pending attributes to the next begin tag, so these must be
            // added before the table tag is opened.
            writer.AddAttribute(HtmlTextWriterAttribute.Border, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellpadding, "0");
            writer.AddAttribute(HtmlTextWriterAttribute.Cellspacing, "0");
            writer.RenderBeginTag(HtmlTextWriterTag.Table);

            writer.RenderBeginTag(HtmlTextWriterTag.Tr);

            String url;
            // An empty StarterImage falls back to the built-in image; a custom path is resolved
            // against the client URL of this control.
            if (String.IsNullOrEmpty(fToolSettings.StarterImage))
                url = ImageUrl("ToolBoxStarter.gif");
            else url = ResolveClientUrl(fToolSettings.StarterImage);

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            // Src has to be queued before the Img tag opens, or it would attach to the wrong
            // element.
            writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();

            RenderButtons(writer);

            if (String.IsNullOrEmpty(fToolSettings.CloserImage))
                url = ImageUrl("ToolBoxCloser.gif");
            else url = ResolveClientUrl(fToolSettings.CloserImage);

            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, url);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();

            // Closes the row; the next end tag closes the table.
            writer.RenderEndTag();

            writer.RenderEndTag();

            // The login window is also drawn in design mode. The MDX and upload windows are drawn
            // only at run time.
            if (fConnectButton.Visible && fConnectButton.ShowLoginWindow)
            {
                fConnectButton.RenderLoginWindow(writer);
            }

            if (fMDXQueryButton.Visible && fMDXQueryButton.ShowMDXWindow && !this.DesignMode)
            {

                fMDXQueryButton.RenderMDXWindow(writer);
            }
            if (fLoadLayoutButton.Visible && !this.DesignMode)
            {
                fLoadLayoutButton.RenderUploadWindow(writer);
            }
        }

        /// <summary>
        /// Custom buttons are registered here because their collection is filled from markup after
        /// construction. The loop that follows therefore sees every button when it computes
        /// callback names.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            Page.ClientScript.RegisterClientScriptResource(GetType(), "ScriptsWeb.ToolboxScript.js");
            foreach (TCustomToolboxButton button in this.CustomButtons)
            {
                RegisterToolItem(button);
            }
            foreach (var item in fToolItems.Values)
            {
                if (item.HandlingType == TClientActionHandlingType.Callback)
                {
                    // The name is ClientID plus "_cb_" plus the key's sorted index. For example,
                    // ClientID "Toolbox1" with the button at index 3 gives "Toolbox1_cb_3". Adding
                    // a button with a smaller ID shifts the names of the buttons after it.
                    item.fCallbackFunction = this.ClientID + "_cb_" + fToolItems.IndexOfKey(item.ButtonID).ToString();
                    // Wraps the button's ClientScript as the body of a function(arg, context); the
                    // function name doubles as the registration key, so each block is emitted once
                    // per page.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), item.fCallbackFunction,
                        " function " + item.fCallbackFunction + "(arg, context)" +
                        "{" +
                            item.ClientScript +
                        "}",
                        true);
                }
            }
        }
        #endregion

        #region Custom Buttons
        /// <summary>
        /// Always returns the same collection instance, which lets the markup parser add items to
        /// it.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Represents the collection of custom toolbox buttons.")]
        public TCustomToolboxButtonCollection CustomButtons
        {
            get
            {
                return fCustomButtons;
            }
        }
        #endregion

        #region OLAP Export

        /// <summary>
        /// Kept in ViewState. The getter returns "" when nothing is stored. Setting null or ""
        /// removes the entry and drops the cached export control.
        /// </summary>
        [TypeConverter(typeof(TOLAPExport.ExportIDConverter)),
        DefaultValue(""), IDReferenceProperty,
        Description("Gets or sets the OLAP Export component ID"), Category("Data"),
        Themeable(false)]
        public string ExportID
        {
            get
            {
                return (String)ViewState["ExportID"] ?? "";
            }
            set
            {
                if (String.IsNullOrEmpty(value))
                {
                    ViewState.Remove("ExportID");
                    fExport = null;
                    return;
                }
                ViewState["ExportID"] = value;
            }
        }

        /// <summary>
        /// Looks up the export control by ExportID on first use and caches it. A failed lookup
        /// caches nothing, so it is retried on every access; export buttons are shown only when
        /// this is non-null or in design mode.
        /// </summary>
        internal TOLAPExport Export
        {
            get
            {
                if (fExport != null) return fExport;
                fExport = FindControlRecursive(null, ExportID) as TOLAPExport;
                return fExport;
            }
        }
        #endregion

        #region Internal Members

        /// <summary>
        /// Null when no grid is linked; MDCube depends on this.
        /// </summary>
        internal TCyriTia Cube
        {
            get
            {
                if (Grid != null) return Grid.Cube;
                return null;
            }
        }

        /// <summary>
        /// Null when the cube does not implement IMSASConnectionInfoProvider. In that case the
        /// connect, MDX and calculated-measure buttons are not rendered at run time, and the
        /// callbacks return an error string.
        /// </summary>
        internal IMSASConnectionInfoProvider MDCube
        {
            get
            {
                return this.Cube as IMSASConnectionInfoProvider;
            }
        }
        #endregion

        #region Private Methods

        /// <summary>
        /// Gives the button this toolbox as owner and shares this control's ViewState, so button
        /// state travels with the toolbox's own view state.
        /// </summary>
        private void RegisterToolItem(TCommonToolboxButton item)
        {
            item.fOwner = this;
            item.fState = ViewState;
            fToolItems.Add(item.ButtonID, item);
        }
        /// <summary>
        /// Fixed order: server-related buttons (only in design mode or when MDCube exists), a
        /// separator, layout and area buttons, then the export group with its own separator, and
        /// custom buttons last.
        /// </summary>
        private void RenderButtons(HtmlTextWriter writer)
        {
            if (fConnectButton.Visible)
                if (DesignMode || MDCube != null)
                fConnectButton.RenderContents(writer);

            if (fMDXQueryButton.Visible)
                if (DesignMode || MDCube != null)
                fMDXQueryButton.RenderContents(writer);

            if (fAddCalcMeasureButton.Visible)
                if (DesignMode || MDCube != null)
                fAddCalcMeasureButton.RenderContents(writer);

            // This separator is always drawn, even when none of the three server buttons above
            // were rendered.
            RenderSeparator(writer);

            if (fSaveLayoutButton.Visible)
                fSaveLayoutButton.RenderContents(writer);
            if (fLoadLayoutButton.Visible)
                fLoadLayoutButton.RenderContents(writer);

            if (fAllAreasButton.Visible)
                fAllAreasButton.RenderContents(writer);

            if (fPivotAreaButton.Visible)
                fPivotAreaButton.RenderContents(writer);

            if (fDataAreaButton.Visible)
                fDataAreaButton.RenderContents(writer);

            // The whole export group, separator included, is skipped when no export control is
            // found outside design mode.
            if (Export != null || DesignMode)
            {
                RenderSeparator(writer);

                if (fJPEGButton.Visible)
                    fJPEGButton.RenderContents(writer);

                if (fCSVButton.Visible)
                    fCSVButton.RenderContents(writer);

                if (fHTMLButton.Visible)
                    fHTMLButton.RenderContents(writer);

                if (fPDFButton.Visible)
                    fPDFButton.RenderContents(writer);

                if (fXlsButton.Visible)
                    fXlsButton.RenderContents(writer);
            }

            foreach (TCustomToolboxButton item in CustomButtons)
            {
                // The owner is set again here so custom buttons rendered in design mode, where
                // OnLoad may not have registered them, still have one.
                item.fOwner = this;
                item.RenderContents(writer);
            }
        }

        /// <summary>
        /// Emits a table cell holding the separator image; SeparatorPath is written as-is, without
        /// URL resolution.
        /// </summary>
        internal void RenderSeparator(HtmlTextWriter writer)
        {
            writer.RenderBeginTag(HtmlTextWriterTag.Td);
            writer.AddAttribute(HtmlTextWriterAttribute.Src, ToolboxSettings.SeparatorPath);
            writer.RenderBeginTag(HtmlTextWriterTag.Img);
            writer.RenderEndTag();
            writer.RenderEndTag();
        }
        #endregion
        #region Toolbox Items Infrastructure

        /// <summary>
        /// The sort order of fToolItems comes from ButtonID, not from the order of registration
        /// below.
        /// </summary>
        public TOLAPToolbox()
            : base()
        {
            fCustomButtons = new TCustomToolboxButtonCollection();
            fToolItems = new SortedList<string, TCommonToolboxButton>();

            fConnectButton = new TConnectToolboxButton();
            RegisterToolItem(fConnectButton);
            // The login window settings need the toolbox as owner as well as the button itself.
            this.fConnectButton.LoginWindowSettings.fOwner = this;

            fMDXQueryButton = new TMDXQueryButton();
            RegisterToolItem(fMDXQueryButton);

            fAddCalcMeasureButton = new TAddCalculatedMeasureButton();
            RegisterToolItem(fAddCalcMeasureButton);

            fSaveLayoutButton = new TSaveLayoutToolboxButton();
            RegisterToolItem(fSaveLayoutButton);

            fLoadLayoutButton = new TLoadLayoutButton();
            RegisterToolItem(fLoadLayoutButton);
            // The file input of the load-layout button is added as a real child control, so it
            // takes part in the page's form and postback.
            Controls.Add(fLoadLayoutButton.fFile);

            fAllAreasButton = new TAllAreasToolboxButton();
            RegisterToolItem(fAllAreasButton);

            fPivotAreaButton = new TPivotAreaToolboxButton();
            RegisterToolItem(fPivotAreaButton);

            fDataAreaButton = new TDataAreaToolboxButton();
            RegisterToolItem(fDataAreaButton);

            fJPEGButton = new TImagesToolboxButton();
            // Init runs before RegisterToolItem, which reads ButtonID for the key; each export
            // button is tied to one convert type here.
            fJPEGButton.Init(new Guid("919c1559-1262-42ae-af36-08ce2d7424a5"), TConvertType.TKey.ctJPG);
            RegisterToolItem(fJPEGButton);

            fCSVButton = new TImagesToolboxButton();
            fCSVButton.Init(new Guid("7491b5a4-c17e-4778-9ad0-24509fc5fd36"), TConvertType.TKey.ctCSV);
            RegisterToolItem(fCSVButton);

            fHTMLButton = new TImagesToolboxButton();
            fHTMLButton.Init(new Guid("c485f53f-1d40-40c9-937d-0c0cbbcea2ff"), TConvertType.TKey.ctHTML);
            RegisterToolItem(fHTMLButton);

            fPDFButton = new TImagesToolboxButton();
            fPDFButton.Init(new Guid("7d57c842-ad7a-48b9-95e9-e93487e40f63"), TConvertType.TKey.ctPDF);
            RegisterToolItem(fPDFButton);

            fXlsButton = new TImagesToolboxButton();
            fXlsButton.Init(new Guid("1ec60147-c452-42ef-b05e-93b10665ab77"), TConvertType.TKey.ctXLS);
            RegisterToolItem(fXlsButton);

            // Settings are created after all buttons; nothing in the constructor reads them before
            // this point.
            fToolSettings = new TToolboxSettings();

            fToolSettings.fOwner = this;
        }

        #region Toolbox Settings

        /// <summary>
        /// Read-only; designers and markup change its content, not the instance.
        /// </summary>
        [Category("Appearance"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties to customizing the Toolbox")]
        public TToolboxSettings ToolboxSettings
        {
            get
            {
                return fToolSettings;
            }
        }
        #endregion

        #region Toolbox Buttons

        #region Connect
        /// <summary>
        /// Each built-in button is exposed as a read-only inner property so markup can set its
        /// visibility and appearance.
        /// </summary>
        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Connect\" toolbox button")]
        public TConnectToolboxButton ConnectButton
        {
            get
            {
                return fConnectButton;
            }
        }
        #endregion
        #region SaveLayout
        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Save layout\" toolbox button")]
        public TSaveLayoutToolboxButton SaveLayoutButton
        {
            get
            {
                return fSaveLayoutButton;
            }
        }
        #endregion
        #region LoadLayout
        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Load layout\" toolbox button")]
        public TLoadLayoutButton LoadLayoutButton
        {
            get
            {
                return fLoadLayoutButton;
            }
        }

        #endregion
        #region MDX
        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"MDX Query\" toolbox button")]
        public TMDXQueryButton MDXQueryButton
        {
            get
            {
                return fMDXQueryButton;
            }
        }
        #endregion
        #region AddCalcMeasure
        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Add calculated measure\" toolbox button")]
        public TAddCalculatedMeasureButton AddCalculatedMeasureButton
        {
            get
            {
                return fAddCalcMeasureButton;
            }
        }
        #endregion
        #region Export

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Export to JPEG\" toolbox button")]
        public TImagesToolboxButton ExportJPEGButton
        {
            get
            {
                return fJPEGButton;
            }
        }

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Export to CSV\" toolbox button")]
        public TImagesToolboxButton ExportCSVButton
        {
            get
            {
                return fCSVButton;
            }
        }

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Export to XLS\" toolbox button")]
        public TImagesToolboxButton ExportXLSButton
        {
            get
            {
                return fXlsButton;
            }
        }

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Export to HTML\" toolbox button")]
        public TImagesToolboxButton ExportHTMLButton
        {
            get
            {
                return fHTMLButton;
            }
        }

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Export to PDF\" toolbox button")]
        public TImagesToolboxButton ExportPDFButton
        {
            get
            {
                return fPDFButton;
            }
        }
        #endregion

        #region Areas

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Show all areas\" toolbox button")]
        public TAllAreasToolboxButton AllAreasButton
        {
            get
            {
                return fAllAreasButton;
            }
        }

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Show data area\" toolbox button")]
        public TDataAreaToolboxButton DataAreaButton
        {
            get
            {
                return fDataAreaButton;
            }
        }

        [Category("Buttons"),
        PersistenceMode(PersistenceMode.InnerProperty),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
        Description("Contains all necessary properties for \"Show data & pivot areas\" toolbox button")]
        public TPivotAreaToolboxButton PivotAreaButton
        {
            get
            {
                return fPivotAreaButton;
            }
        }
        #endregion

        #endregion
        /// <summary>
        /// Walks every ancestor and throws if any one's assembly-qualified type name begins with
        /// "System.Web.UI.UpdatePanel". It is called before writing a file into the response, and
        /// when an upload arrives with no posted file.
        /// </summary>
        private void CheckAJAXUpdatePanel()
        {
            var p = Parent;
            while (p != null)
            {
                var t = p.GetType();
                if (t.AssemblyQualifiedName.StartsWith("System.Web.UI.UpdatePanel"))
                {
                    throw new Exception(Resources.NotASCIIStrings.rs_Wrong_UpdatePanel_Design);
                }
                p = p.Parent;
            }
        }
        #endregion
        #region ToolboxItemAction
        #region Declarations
        /// <summary>
        /// Backing delegate for the explicit event accessors below.
        /// </summary>
        private ToolboxItemActionHandler fToolboxItemAction;
        #endregion

        #region Events

        /// <summary>
        /// Explicit accessors combine and remove handlers on fToolboxItemAction.
        /// </summary>
        [Description("Occurs when a user fulfills the action on a toolbox item (for example, presses a button)")]
        public event ToolboxItemActionHandler ToolboxItemAction
        {
            add
            {
                fToolboxItemAction = (ToolboxItemActionHandler)Delegate.Combine(fToolboxItemAction, value);
            }
            remove
            {
                fToolboxItemAction = (ToolboxItemActionHandler)Delegate.Remove(fToolboxItemAction, value);
            }
        }
        #endregion

        #region Methods

        /// <summary>
        /// Returns true only when at least one handler is attached. Callers then copy ResultValue
        /// into callbackResult and skip the built-in action if Handled is set; false means the
        /// built-in action always runs.
        /// </summary>
        internal bool OnToolboxItemAction(ToolboxItemActionArgs e)
        {
            if (fToolboxItemAction != null)
            {
                fToolboxItemAction(this, e);
                return true;
            }
            return false;
        }
        #endregion
        #endregion
        /// <summary>
        /// Set by RaiseCallbackEvent or copied from a handler's ResultValue; GetCallbackResult
        /// returns it, so it is null when nothing set it during the request.
        /// </summary>
        private String callbackResult;
        string ICallbackEventHandler.GetCallbackResult()
        {
            return callbackResult;
        }
        /// <summary>
        /// The argument is split on '|' and the first part selects the action. "Connect|srv" stores
        /// srv in Session under ClientID+"_SName" and returns "D" plus the database list, or "R"
        /// plus the formatted ErrorString. "CubeList|db" returns "C" plus the cube list, or "Rr"
        /// plus the error. Any other text is handled as a postback.
        /// </summary>
        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            String[] args = eventArgument.Split('|');
            if (args[0] == "Connect")
            {
                if (MDCube == null)
                {
                    // This message carries none of the D/R/C prefixes the other replies use.
                    callbackResult = Resources.NotASCIIStrings.rc_MDCube_Not_Assigned;
                    return;
                }
                Page.Session[ClientID + "_SName"] = args[1];
                String br;
                if (!MDCube.GetDatabasesList(args[1], "", out br))
                {
                    callbackResult = "R" + String.Format(this.ConnectButton.LoginWindowSettings.ErrorString, br);
                    return;
                }
                callbackResult = "D" + br;
                return;
            }
            if (args[0] == "CubeList")
            {
                if (MDCube == null)
                {
                    callbackResult = Resources.NotASCIIStrings.rc_MDCube_Not_Assigned;
                    return;
                }
                // The server saved by the earlier Connect callback is used if present; otherwise
                // the default server from the login window settings.
                String servername = Page.Session[this.ClientID + "_SName"] as string ?? this.ConnectButton.LoginWindowSettings.ServerName;
                Page.Session[ClientID + "_DBName"] = args[1];
                String br;
                if (!MDCube.GetCubesList(servername, args[1], "", out br))
                {
                    callbackResult = "Rr" + String.Format(this.ConnectButton.LoginWindowSettings.ErrorString, br);
                    return;
                }
                callbackResult = "C" + br;
            }
            else
                ((IPostBackEventHandler)this).RaisePostBackEvent(eventArgument);
        }

        #region IPostBackEventHandler Members

        /// <summary>
        /// Dispatches on prefix: ClientID+"_Login_", ClientID+"_Upload", ClientID+"_MDX_", and
        /// otherwise an exact ButtonID match in fToolItems. Each branch offers the event to
        /// subscribers before its built-in action.
        /// </summary>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {

            if (eventArgument.StartsWith(ClientID + "_Login_"))
            {
                String[] args = eventArgument.Split('|');
                #region Connect
                // Server and database come from the Session values saved by the Connect and
                // CubeList callbacks, falling back to the login window defaults. The text after
                // the first '|' is passed as the third argument to Activate.
                String ServerName = Page.Session[ClientID + "_SName"] as string ?? this.ConnectButton.LoginWindowSettings.ServerName;
                String DBName = Page.Session[ClientID + "_DBName"] as string ?? this.ConnectButton.LoginWindowSettings.DatabaseName;
                var cae = new ToolboxItemActionArgs(fConnectButton);
                if (OnToolboxItemAction(cae))
                {
                    this.callbackResult = cae.ResultValue;
                    if (cae.Handled) return;
                }
                this.MDCube.Activate(ServerName, DBName, args[1], "");
                #endregion
                return;
            }
            if (eventArgument.StartsWith(ClientID + "_Upload"))
            {
                var actionArgs = new ToolboxItemActionArgs(fLoadLayoutButton);
                if (OnToolboxItemAction(actionArgs))
                {
                    this.callbackResult = actionArgs.ResultValue;
                    if (actionArgs.Handled) return;
                }
                #region Upload
                // Only a posted file whose name ends in ".xml" (any case) is read into the grid
                // serializer; other files are ignored. A request with no posted file goes to
                // CheckAJAXUpdatePanel, which throws when the toolbox sits inside an UpdatePanel.
                HttpPostedFile File = fLoadLayoutButton.fFile.PostedFile;
                if (File != null)
                {
                    if (File.FileName.ToLower().EndsWith(".xml"))
                    {
                        Grid.Serializer.ReadXML(File.InputStream);
                        return;
                    }

                }
                else
                    CheckAJAXUpdatePanel();
                return;

                #endregion
            }
            if (eventArgument.StartsWith(ClientID + "_MDX_"))
            {
                #region MDX
                String[] args = eventArgument.Split('|');
                // The query is stored on the button before the event is raised, so handlers can
                // read it from the button.
                fMDXQueryButton.MDX = args[1];
                var ae = new ToolboxItemActionArgs(fMDXQueryButton);
                if (OnToolboxItemAction(ae))
                {
                    this.callbackResult = ae.ResultValue;
                    if (ae.Handled) return;
                }
                // The query runs only when both a suitable cube and a grid exist.
                if ((this.MDCube != null) && (Grid != null))
                    this.MDCube.ExecuteMDX(args[1], Grid);
                return;
                #endregion
            }
            TCommonToolboxButton btn;
            // Exact match on ButtonID; arguments matching no branch and no button are ignored.
            if (fToolItems.TryGetValue(eventArgument, out btn))
            {
                var tca = new ToolboxItemActionArgs(btn);
                if (OnToolboxItemAction(tca))
                {
                    this.callbackResult = tca.ResultValue;
                    if (tca.Handled) return;
                }
                #region HTML Grid
                // Area buttons take effect only when the grid is a TOLAPGrid; each one sets
                // ShowAreasMode and stops.
                if ((this.HTMLGrid != null))
                {
                    if ((btn == fAllAreasButton) && (Grid != null))
                    {
                        this.HTMLGrid.ShowAreasMode = TrsShowAreasOLAPGrid.rsAll;
                        return;
                    }
                    if ((btn == fPivotAreaButton) && (Grid != null))
                    {
                        this.HTMLGrid.ShowAreasMode = TrsShowAreasOLAPGrid.rsPivot;
                        return;
                    }
                    if ((btn == fDataAreaButton) && (Grid != null))
                    {
                        this.HTMLGrid.ShowAreasMode = TrsShowAreasOLAPGrid.rsDataOnly;
                        return;
                    }
                }
                
                // expt streams the grid through the export control in the given format. expl
                // writes the layout XML and ignores the format argument.
                Action<TConvertType> expt = (ct1) => Export.ExportTo(Page.Response.OutputStream, ct1);
                Action<TConvertType> expl = (ct1) => Grid.Serializer.WriteXML(Page.Response.OutputStream);
                // Acts only when btn is the given button and a grid exists. It sets attachment
                // headers with the filename equal to the button's FileName followed by
                // ct.Extention, writes the file, then calls Response.End, which ends the request
                // so none of the later doexp calls run.
                Action<TConvertType, TCommonToolboxButton, Action<TConvertType>> doexp = (ct, imtb, exportAction) =>
                {
                    if (btn == imtb)
                        if (Grid != null)
                        {
                            CheckAJAXUpdatePanel();
                            Page.Response.ContentType = "Content-Type: application/octet-stream; name=\"xxx\"";
                            Page.Response.AppendHeader("Content-Disposition", "attachment; filename=\"" + imtb.FileName + ct.Extention + "\"");
                            exportAction(ct);
                            Page.Response.End();
                        }
                };

                // Each export button is paired with its convert type; at most one pair matches the
                // clicked button.
                doexp(TConvertType.ctJPG, fJPEGButton, expt);
                doexp(TConvertType.ctCSV, fCSVButton, expt);
                doexp(TConvertType.ctHTML, fHTMLButton, expt);
                doexp(TConvertType.ctPDF, fPDFButton, expt);
                doexp(TConvertType.ctXLS, fXlsButton, expt);
                // Save layout uses the same download path but writes the XML layout instead of an
                // export.
                doexp(TConvertType.ctXML, fSaveLayoutButton, expl);
                #endregion
            }
        }

        /// <summary>
        /// Null when the linked grid is not a TOLAPGrid; area switching is skipped then.
        /// </summary>
        internal TOLAPGrid HTMLGrid
        {
            get
            {
                return Grid as TOLAPGrid;
            }
        }


        #endregion
    }

}
