/*
 * Hosts an embedded rich client inside an ASP.NET control and feeds it OLAP grid data. In the page
 * lifecycle, the control finds the cube control by CubeID, restores its state and builds the
 * client host. OnPreRender then packs an initial OLAPResponse into the host's start-up parameters.
 * Later client requests arrive either as callbacks (RaiseCallbackEvent, then GetCallbackResult) or
 * as postbacks (RaisePostBackEvent, then RaiseZIPDataMethod); RaiseCallbackEvent stores the
 * action, request guid and selection in fields that MakeResponse reads to choose what to send
 * back. Errors in init, load and callback handling are stored in callbackException instead of
 * thrown, then rethrown in OnPreRender on full requests or returned as an error response on
 * callbacks.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Security.Permissions;
using System.Drawing;
using SydeMex.CyriTia.Common;
using System.ComponentModel;
using SydeMex.CyriTia.Web.Design;
using System.Reflection;
using System.Windows.Forms.Design;
using System.Drawing.Design;
using System.Drawing.Imaging;
using System.Web.SessionState;
using System.Data;
using System.Resources;
using SydeMex.CyriTia.Silverlight;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Grid control whose designer, toolbox bitmap and property-grid metadata come from these
    /// attributes. It takes part in callbacks and postbacks through the two interfaces it
    /// implements, and keeps export behavior in a TOLAPExport child control that it owns.
    /// </summary>
    [Designer(typeof(TOLAPGridGenericDesigner)),
    AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal),
    AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal),
    Bindable(true), 
    DefaultProperty("CubeID"), 
    Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice"), 
    DisplayName("CyriTia OLAP Grid - Ria version (with an embedded Silverlight appliction")
    , ToolboxBitmap(typeof(RiaOLAPGrid), "RIA_OLAP_GRID.bmp")
    ]
    public class RiaOLAPGrid : RiaOLAPControl<TExportOptions>, ICallbackEventHandler, IPostBackEventHandler
    {
        /// <summary>
        /// Created with the control and exposed only by a getter, so inner-property markup fills
        /// this same instance rather than replacing it.
        /// </summary>
        private GridAvailablePanels fAvailablePanels = new GridAvailablePanels();
        /// <summary>
        /// Unlike the two panel-settings objects, this one has a setter and can be replaced as a
        /// whole.
        /// </summary>
        private GridSettings fGridSettings = new GridSettings();
        private GridVisiblePanels fVisiblePanels = new GridVisiblePanels();
        private TToolboxSettings fAppearanceSettings;
        /// <summary>
        /// Backs every Export-category property and event below. It is created in the constructor,
        /// so those accessors expect it to be non-null, and CreateChildControls adds it as a child
        /// control.
        /// </summary>
        private TOLAPExport fExport;
        /// <summary>
        /// Client host, created in CreateChildControls only when IsReportMode is false; in report
        /// mode it stays null.
        /// </summary>
        private RiaHost _slClient;

        #region Props

        [Category("Appearance"), Description(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public GridAvailablePanels AvailablePanels { get { return fAvailablePanels; } }

        /// <summary>
        /// Lets you define formatting options (such as data format) for different grid areas (such as header or footer).
        /// </summary>
        [Category("Styles"), Description(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public GridSettings GridSettings { get { return fGridSettings; } set { fGridSettings = value; } }

        /// <summary>
        /// Specifies which panels should be visible when the Grid is first displayed
        /// </summary>
        [Category("Styles"), Description(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public GridVisiblePanels VisiblePanels { get { return fVisiblePanels; } }

        /// <summary>
        /// Hidden from the designer and not serialized; export settings are persisted through the
        /// Options* pass-through properties instead.
        /// </summary>
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TOLAPExport Export { get { return fExport; } }

        /// <summary>
        /// The event of specifying the cell format for export to XLS
        /// </summary>
        [Category("Export"), Description("The event of specifying the cell format for export to XLS"), DefaultValue(false)]
        public event TEventGetXlsFormat OnGetXlsFormat { add { fExport.OnGetXlsFormat += value; } remove { fExport.OnGetXlsFormat -= value; } }

        /// <summary>
        /// The event of specifying the cell properties. Appears when specifying the cell properties
        /// </summary>
        [Category("Export"), Description("The event of specifying the cell properties. Appears when specifying the cell properties"), DefaultValue(false)]
        public event TEventExportCell OnEventExportCell { add { fExport.OnEventExportCell += value; } remove { fExport.OnEventExportCell -= value; } }

        /// <summary>
        /// If True, then it doesn't take into account paging settings defined in Grid
        /// </summary>
        [Category("Export"), Description("If True, then it doesn't take into account paging settings defined in Grid"), DefaultValue(false), NotifyParentProperty(true)]
        public bool IgnoreGridPaging { get { return fExport.IgnoreGridPaging; } set { fExport.IgnoreGridPaging = value; } }

        /// <summary>
        /// Customize HTML export
        /// </summary>
        [Category("Export"), Description("Customize HTML export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TFormatOptionsHTML OptionsHTML { get { return fExport.OptionsHTML; } }

        /// <summary>
        /// Customize CSV export
        /// </summary>
        [Category("Export"), Description("Customize CSV export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TFormatOptionsCSV OptionsCSV { get { return fExport.OptionsCSV; } }

        /// <summary>
        /// Customize export to an image
        /// </summary>
        [Category("Export"), Description("Customize export to an image"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TFormatOptionsImage OptionsImage { get { return fExport.OptionsImage; } }

        /// <summary>
        /// Customize PDF export
        /// </summary>
        [Category("Export"), Description("Customize PDF export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TFormatOptionsPDF OptionsPDF { get { return fExport.OptionsPDF; } }

        /// <summary>
        /// Customize XLS export
        /// </summary>
        [Category("Export"), Description("Customize XLS export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TFormatOptionsXLS OptionsXLS { get { return fExport.OptionsXLS; } }

        /// <summary>
        /// Allows altering the contents of the standard context menus
        /// </summary>
        [Category("Behavior"), Description("Allows altering the contents of the standard context menus")]
        public event ShowRIAContextMenuEventHandler OnShowContextMenu;

        /// <summary>
        /// Raised for each cell from OnDrawCell; with no handler attached, OnDrawCell returns null
        /// without building event args.
        /// </summary>
        [Category("Appearance"), Description("Allows changing text, cell appearance, and assigning Tooltip for each of the Grid cells.")]
        public event DrawCellEventHandler DrawCell;

        #endregion

        /// <summary>
        /// Builds the layout, export component and toolbox settings up front, because the
        /// Export-category members forward straight to fExport.
        /// </summary>
        public RiaOLAPGrid()
        {
            FLayout = new TAxesLayout(this);
            fExport = new TOLAPExport();
            fAppearanceSettings = new TToolboxSettings();
        }

        internal override bool IsEval { get { return true; } }

        /// <summary>
        /// This grid always works with a partial cell set, built by CreateCellset as a TCellSet
        /// bound to this grid.
        /// </summary>
        internal override SydeMex.CyriTia.Web.TCellsetMode CellsetMode { get { return TCellsetMode.csPartial; } }

        internal override TCellSet CreateCellset() { return new TCellSet(this); }

        /// <summary>
        /// Makes the outer element a div; RenderBeginTag writes its notice in front of it, and
        /// Render appends the hidden selection div after it.
        /// </summary>
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        #region Overrided methods

        /// <summary>
        /// Prepares language, child controls and toolbar buttons before base initialization, then
        /// registers a PreLoad handler that resolves the cube and restores state. Any exception is
        /// kept in callbackException so that a callback can still answer with an error response.
        /// </summary>
        protected override void OnInit(EventArgs e)
        {
            try
            {
                // Checks access to the temp image folder only on a live page, not in the designer.
                if (Page != null && !IsDesignMode) images.CheckTempAccessibility(Page);
                DefinePreferredLang();
                // Child controls (client host and export component) must exist before custom
                // buttons are added and before base initialization runs.
                EnsureChildControls();
                AddCustomButtons(Buttons);

                base.OnInit(e);

                if (Page != null && !DesignMode)
                {
                    // By PreLoad the whole control tree exists, so the CubeID lookup can reach a
                    // cube declared anywhere on the page.
                    Page.PreLoad += delegate(object sender, EventArgs E)
                    {
                        try
                        {
                            if (Cube == null)
                            {
                                // Searches the page's own naming container first, then falls back
                                // to a recursive search, so a cube nested in another naming
                                // container is still found.
                                var c = Page.FindControl(CubeID) as TCyriTia;
                                if (c == null) c = FindControlRecursive(null, CubeID) as TCyriTia;
                                Cube = c;
                            }
                            // The cube is prepared for the request before this grid restores its
                            // own state.
                            if (Cube != null) Cube.DoPreLoad();
                            EnsureStateRestored();
                        }
                        catch (Exception ex)
                        {
                            // Stored rather than thrown: OnPreRender rethrows it on full requests,
                            // and GetCallbackResult turns it into an error response.
                            callbackException = ex;
                        }
                    };
                }
            }
            catch (Exception exception)
            {
                callbackException = exception;
            }
        }

        /// <summary>
        /// Clears stale session entries, registers the client callback functions, issues a
        /// per-request code on full requests, and resolves the cube again in case the control that
        /// CubeID points to has changed since PreLoad.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // On every full request (first load or postback), the session grid state kept for
                // this UniqueID is removed; callbacks keep it.
                if (!Page.IsCallback && SessionState != null) SessionState.Delete(TSessionKey.gridState, UniqueID);

                if (!DesignMode)
                {
                    // Clears the stored image file name only on the first GET of the page, not on
                    // postbacks or callbacks.
                    if (Page != null && !Page.IsPostBack && !Page.IsCallback && SessionState != null) SessionState.Delete(TSessionKey.fileNamePNG, UniqueID);

                    // Builds the client call that sends 'arg' to this control's
                    // ICallbackEventHandler. Both the reply and an error go to the generated
                    // <UniqueID>_rs function, with 'context' passed through.
                    string script = Page.ClientScript.GetCallbackEventReference(this, "arg", UniqueID + "_rs", "context", UniqueID + "_rs", false);
                    // Emits two functions named after UniqueID. _rs passes the reply to the
                    // embedded client object found by the element id in 'context', then calls
                    // olapgrid_ClientCallback; _sc starts a callback with the given argument. The
                    // registration key is UniqueID, so each grid instance gets its own block.
                    Page.ClientScript.RegisterClientScriptBlock(GetType(), UniqueID, "function " + UniqueID + "_rs (data, context) { WebForm_GetElementById(context).Content.Page.ReceiveCallback(data); olapgrid_ClientCallback(); } function " + UniqueID + "_sc(arg, context) { " + script + " }", true);
                    // Called for its side effect: the page then emits the postback script this
                    // control needs. The returned string is discarded.
                    Page.ClientScript.GetPostBackEventReference(this, "");

                    if (!Page.IsCallback)
                    {
                        // A fresh GUID for each full request, stored under the same key in view
                        // state and in session; callbacks leave both unchanged.
                        ViewState["CurrentRequestCode"] = Guid.NewGuid().ToString();
                        Page.Session["CurrentRequestCode"] = ViewState["CurrentRequestCode"];
                    }
                }

                // The cube is looked up again even if PreLoad already set it, and is replaced
                // whenever the lookup returns a different control, null included.
                var c_tmp = Page.FindControl(CubeID) as TCyriTia;
                if (c_tmp == null) c_tmp = FindControlRecursive(null, CubeID) as TCyriTia;
                if (Cube != c_tmp) Cube = c_tmp;

                // Runs after the cube reference is final and before FillToolbox builds the
                // toolbar.
                EnsureStateRestored();
                FillToolbox(Buttons);
            }
            catch (Exception exception)
            {
                // As in OnInit, a load failure is deferred to OnPreRender or to the callback
                // result.
                callbackException = exception;
            }
        }

        #region ContextMenu

        /// <summary>
        /// Lets page code change the menu built for a cell; with no handler attached, the menu is
        /// left as built.
        /// </summary>
        internal override void OnFillCustomMenu(SydeMex.CyriTia.Common.TGenericMenu mnu, ICell cell)
        {
            if (OnShowContextMenu != null)
            {
                var E = new ShowRIAContextMenuEventArgs(cell, mnu);
                OnShowContextMenu(this, E);
            }
        }

        /// <summary>
        /// Adds a client drillthrough item only for the product id checked below. Its href encodes
        /// command dodrillthrough2 with the cell's start column and row, which
        /// HandleSpecialCallback parses later; for example, a cell at column 3, row 7 gives
        /// 'javascript:dodrillthrough2|3|7'.
        /// </summary>
        internal override void FillDrillthroughMenu(IDataCell dc, TGenericMenu mnu)
        {
            if (Cube.GetProductID() == RadarUtils.rsAspNetDesktop)
            {
                mnu.AddSeparator();
                var item = new TGenericMenuItem(TGenericMenuActionType.Client, RadarUtils.GetResStr("rsDrillthrough", fPreferredLang), String.Empty,
                  "javascript:dodrillthrough2|" + dc.StartColumn.ToString() + "|" + dc.StartRow.ToString());
                mnu.Add(item);
            }
        }

        /// <summary>
        /// The separator is always added, but the edit item only when editing is allowed and the
        /// cell has a value. The value is JavaScript-string-encoded for the single-quoted literal,
        /// so a cell at column 2, row 5 holding 10 gives writeback('2|5','&lt;localized rsEditValue
        /// text&gt;','10').
        /// </summary>
        internal override void FillWritebackMenu(IDataCell dc, TGenericMenu mnu)
        {
            mnu.AddSeparator();
            if (AllowEditing && dc.Data != null)
            {
                string href = "javascript:olapgrid_manager.writeback('" + dc.StartColumn.ToString() + '|' + dc.StartRow.ToString() + "','"
                                + RadarUtils.GetResStr("rsEditValue", fPreferredLang) + "','" + HttpUtility.JavaScriptStringEncode(dc.Data.ToString()) + "')";
                TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.CellAction, RadarUtils.GetResStr("rsEditValue", fPreferredLang), ImageUrl("RenameGroup.gif"), href);
                mnu.Add(item);
            }
        }

        #endregion

        #region Toolbar

        /// <summary>
        /// Forwards to the base class unchanged. Callers treat a true result as "handlers ran",
        /// then copy ResultValue and stop if Handled is set.
        /// </summary>
        internal override bool OnToolboxItemAction(GridToolboxItemActionArgs e)
        {
            return base.OnToolboxItemAction(e);
        }

        #endregion

        #region SL

        /// <summary>
        /// Sizes the host to fill the grid and rethrows a deferred error on full requests. It then
        /// initializes session data when active, and outside report mode appends the serialized
        /// initial response to the host's start-up parameters, so the client starts with data
        /// already loaded.
        /// </summary>
        protected override void OnPreRender(EventArgs e)
        {
            try
            {
                if (_slClient != null)
                {
                    _slClient.Width = new Unit("100%");
                    _slClient.Height = new Unit("100%");
                }

                base.OnPreRender(e);
                if (!DesignMode)
                {
                    if (!Page.IsCallback)
                    {
                        // Errors deferred from init, load or the PreLoad handler surface here on
                        // full requests; on callbacks they are left for GetCallbackResult.
                        if (callbackException != null) throw callbackException;
                    }
                    if (Active) InitSessionData();
                    // Extends 'Name=<UniqueID>' from CreateChildControls to
                    // 'Name=<UniqueID>,Data=<payload>'. The payload is URL-encoded because
                    // InitParameters is a comma-separated key=value list.
                    if (!IsReportMode) _slClient.InitParameters += ",Data=" + Page.Server.UrlEncode(MakeResponse(true));
                }
            }
            catch (Exception e2)
            {
                // The deferred exception always propagates, and so does any error on a full
                // runtime request; in the designer or during a callback, the error is stored
                // instead.
                if (e2 == callbackException || !DesignMode && !Page.IsCallback)
                    throw;
                callbackException = e2;
            }
        }

        /// <summary>
        /// Create child controls for current instance.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Rebuilds the children from scratch, so a repeated call does not add the host or the
            // export control twice.
            Controls.Clear();
            if (!IsReportMode)
            {
                // The host exists only outside report mode; in the designer it is created but
                // never added to Controls.
                _slClient = new RiaHost();
                _slClient.Windowless = Windowless;
                _slClient.EnableViewState = false;
                _slClient.ID = UniqueID + "_sl";

                if (!DesignMode)
                {
                    // The source is the embedded client package, resolved through ImageUrl.
                    _slClient.Source = ImageUrl("SydeMex.CyriTia.Silverlight.Embedded.xap");
                    Controls.Add(_slClient);
                    // Start-up parameters begin with the control name; OnPreRender appends the
                    // data.
                    _slClient.InitParameters = "Name=" + UniqueID;
                }
            }
            ChildControlsCreated = true;

            // The export component is a child in both modes and is linked back to this grid by ID
            // and by reference.
            Controls.Add(fExport);
            fExport.GridID = ID;
            fExport.Grid = this;
        }

        /// <summary>
        /// Builds the payload sent to the client. The body depends on the action stored by
        /// RaiseCallbackEvent; when isInit is true, pivot data, dictionary, appearance, toolbox and
        /// custom column widths are added as well. The incoming request guid and the column widths
        /// are echoed into every parcel.
        /// </summary>
        internal override string MakeResponse(bool isInit)
        {
            var parcel = new OLAPResponse();
            parcel.RequestGuid = currentRequestGuid;
            parcel.GridColWidthsSL = GridColWidthsSL;

            switch (currentAction)
            {
                case OLAPAction.cEditMember:
                    {
                        // Edit-member data is filled only when the cube can provide connection
                        // info; otherwise the parcel carries just the guid and column widths.
                        if (Cube is IMSASConnectionInfoProvider)
                        {
                            var provider = Cube as IMSASConnectionInfoProvider;
                            parcel.Init(provider, currentActionString);
                        }
                        break;
                    }

                case OLAPAction.cShowMenu:
                // Both menu actions send back the menu built during RaiseCallbackEvent.
                case OLAPAction.cShowMultilevelFilterForm: parcel.Init(mnu, this); break;
                case OLAPAction.cCallbackCall: parcel.Init(memberCallbackData, this); break;
                case OLAPAction.cCustomCommand:
                    {
                        switch (currentActionString)
                        {
                            // Only the 'XMLString' custom command adds content; any other command
                            // string gives a parcel without a body.
                            case "XMLString": parcel.Init(Serializer.XMLString, this); break;
                        }
                        break;
                    }
                default:
                    {
                        // The initial render sends the full cell set. Later callbacks send cells
                        // or the drillthrough table according to callbackData, and any other
                        // value, such as cdNoChanges, sends no body.
                        if (isInit) parcel.Init(CellSet, this, true);
                        else
                            switch (callbackData)
                            {
                                case CallbackData.cdCells:
                                case CallbackData.cdCellsAndToolbox: parcel.Init(CellSet, this); break;
                                case CallbackData.cdFormattedResponse: parcel.Init(callbackTableData, this); break;
                            }
                        break;
                    }
            }
            // Pivot data is sent with initial renders and with callbacks that changed the toolbox
            // as well as the cells, such as ApplyMemberFilter.
            if (callbackData == CallbackData.cdCellsAndToolbox || isInit) parcel.InitPivotData(this);
            if (isInit)
            {
                parcel.InitDictionary(this);
                parcel.InitAppearance(this, GridSettings, VisiblePanels);
                parcel.InitToolbox(ToolBox, this);
                parcel.InitCustomColumnWidths(ColumnWidthSet);
            }

            return OLAPResponse.GetSendData(parcel);
        }

        #endregion

        #region DrawCell (DrawCell to interact with user in event´s handler)

        /// <summary>
        /// Returns null when no handler is attached, so callers can skip custom drawing. A
        /// background set by the handler is validated before the args are returned.
        /// </summary>
        internal override DrawCellEventArgs OnDrawCell(ICell cell)
        {
            if (DrawCell == null) return null;
            var e = new DrawCellEventArgs(cell);
            DrawCell(this, e);
            if (e.Background != null) e.Background.Validate();

            return e;
        }

        #endregion

        /// <summary>
        /// Writes an evaluation notice, including the assembly version, in front of the outer div
        /// on every render.
        /// </summary>
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            writer.Write("CyriTia evaluation version. The version number is: " + GetType().Assembly.GetName().Version.ToString() +
                              ". Click <a href=\"http://www.olapvendor.example/buy.aspx\" target=\"_blank\">here</a> to purchase the full version.");
            base.RenderBeginTag(writer);
        }

        /// <summary>
        /// The Grid's base class implementation for rendering its contents. If the Grid is rendered in the designer, a placeholder is displayed. Otherwise, renders main table
        /// </summary>
        /// <param name="writer"></param>
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // In the designer, draws a placeholder box with the type name and ID, plus a hint when
            // CubeID is empty, instead of grid content.
            if (DesignMode)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "buttonface");
                writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "outset");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);

                writer.Write("<b>" + GetType().Name + "</b> - " + ID);
                string excep = String.IsNullOrEmpty(CubeID) ? "<br />The CubeID property must be set. Please use the TOLAPCube or the TMDCube components as a data source for the Grid." : string.Empty;
                writer.Write(excep);

                writer.RenderEndTag();
                return;
            }
            base.RenderContents(writer);
        }

        /// <summary>
        /// After the control's markup, adds an empty div with id &lt;UniqueID&gt;_sel placed far
        /// off-screen, so it is in the page but never visible.
        /// </summary>
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (!DesignMode)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Top, "-10000px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Left, "-10000px");
                writer.AddAttribute(HtmlTextWriterAttribute.Id, UniqueID + "_sel");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderEndTag();
            }
        }

        #endregion

        #region Callbacks

        /// <summary>
        /// Runs after RaiseCallbackEvent in the same callback. An exception stored by any earlier
        /// stage replaces the normal reply with an error response, and a failure while building the
        /// reply is reported the same way.
        /// </summary>
        string System.Web.UI.ICallbackEventHandler.GetCallbackResult()
        {
            if (callbackException != null) return MakeErrorResponse(callbackException);
            try
            {
                return MakeResponse(false);
            }
            catch (Exception ex)
            {
                return MakeErrorResponse(ex);
            }
        }

        /// <summary>
        /// Decodes the compressed request, stores the action, its string and its guid for
        /// MakeResponse, resolves the target cell and dispatches on the action. Does nothing if an
        /// earlier stage already failed.
        /// </summary>
        void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            if (callbackException != null) return;
            try
            {
                OLAPRequest request = OLAPRequest.GetUnZipData(eventArgument);
                // A negative SelectionX means the request carries no selection, so the previous
                // one is kept.
                if (request.SelectionX >= 0) FSelection = new Rectangle(request.SelectionX, request.SelectionY, request.SelectionW, request.SelectionH);

                currentAction = request.Action;
                currentActionString = request.StringAction;
                currentRequestGuid = request.RequestGuid;

                ICell cell = null;
                if (request.Cell != null)
                {
                    int col, row;
                    // CellIndex is a flat row-major index: with 10 columns, index 23 gives row 2
                    // and column 3.
                    row = Math.DivRem(request.Cell.CellIndex, FCellSet.ColumnCount, out col);
                    cell = CellSet[col, row];
                }
                bool handled = true;

                switch (request.Action)
                {
                    case OLAPAction.cEditMember:
                        {
                            RCommonToolboxButton btn;
                            // A toolbox item whose key equals the action string may answer the
                            // request itself; if its handler sets Handled, the method returns
                            // before ApplyChanges.
                            if (Buttons.fToolItems.TryGetValue(currentActionString, out btn))
                            {
                                GridToolboxItemActionArgs e = new GridToolboxItemActionArgs(btn);
                                if (OnToolboxItemAction(e))
                                {
                                    Buttons.callbackResult = e.ResultValue;
                                    if (e.Handled) return;
                                }
                            }
                            handled = false;
                        }
                        break;

                    case OLAPAction.cShowMenu:
                        {
                            // Without a cell, the menu is built by MakeMeaserMenu instead.
                            if (cell != null) MakeMenu(cell); else MakeMeaserMenu();
                            handled = false;
                            break;
                        }
                    case OLAPAction.cShowMultilevelFilterForm: MakeFilterMenu(request.StringAction); handled = false; break;
                    case OLAPAction.cCallbackCall: HandleMembersCallback(request.StringAction); handled = false; break;
                    case OLAPAction.cCustomCommand: handled = false; break;
                    case OLAPAction.cApplyMDFilter: ApplyMemberFilter(request); break;
                    case OLAPAction.cApplyState: UploadStateFile(request.StateFile); break;
                    case OLAPAction.cSimpleCommand:
                        {
                            // Tries the data, pivot and special handlers in that order and stops
                            // at the first that accepts the command; a command none of them
                            // accepts becomes an error.
                            var processed = HandleDataCallback(request.StringAction) || HandlePivotCallback(request.StringAction, cell) || HandleSpecialCallback(request.StringAction);
                            if (!processed) throw new Exception("Action isn't handled: " + request.StringAction);
                        }
                        break;
                }
                // Only state-changing actions reach ApplyChanges. Menu, filter-form,
                // member-callback and custom-command requests just gather data for the reply.
                if (handled) ApplyChanges();
            }
            catch (Exception e2)
            {
                // The raw argument is kept together with the exception.
                callbackException = e2;
                callbackExceptionData = new Dictionary<string, string>(1);
                callbackExceptionData.Add("eventArgument", eventArgument);
            }
        }

        /// <summary>
        /// Handles the two drillthrough commands and returns false for anything else.
        /// 'dodrillthrough|action|col|row' runs a cube action's expression (so
        /// 'dodrillthrough|1|4|6' uses action 1 of the cell at column 4, row 6), while
        /// 'dodrillthrough2|col|row' from FillDrillthroughMenu drills the cell directly. Both fill
        /// callbackTableData inside a new DataSet.
        /// </summary>
        private bool HandleSpecialCallback(string eventArgument)
        {
            var cmds = eventArgument.Split(new [] { '|' });
            if (cmds[0] == "dodrillthrough")
            {
                var fCell = CellSet[Convert.ToInt32(cmds[2]), Convert.ToInt32(cmds[3])] as IDataCell;
                // A target that is not a data cell still counts as handled, but changes nothing.
                if (fCell == null)
                {
                    callbackData = CallbackData.cdNoChanges;
                    return true;
                }
                TCubeAction Action = fCell.CubeActions[Convert.ToInt32(cmds[1])];

                DataSet DS = new DataSet();
                callbackTableData = new DataTable();
                DS.Tables.Add(callbackTableData);

                FEngine.Drillthrough(callbackTableData, Action.Expression);

                // When DoDrillthrough returns false, the table is sent back as a formatted
                // response; when it returns true, nothing more is sent.
                if (!DoDrillthrough(DS)) callbackData = CallbackData.cdFormattedResponse; else callbackData = CallbackData.cdNoChanges;
                return true;
            }
            else
                if (cmds[0] == "dodrillthrough2")
                {
                    var fCell = CellSet[Convert.ToInt32(cmds[1]), Convert.ToInt32(cmds[2])] as IDataCell;
                    if (fCell == null)
                    {
                        callbackData = CallbackData.cdNoChanges;
                        return true;
                    }

                    DataSet DS = new DataSet();
                    callbackTableData = new DataTable();
                    DS.Tables.Add(callbackTableData);

                    fCell.Drillthrough(callbackTableData, 0);

                    if (!DoDrillthrough(DS)) callbackData = CallbackData.cdFormattedResponse; else callbackData = CallbackData.cdNoChanges;
                    return true;
                }
            return false;
        }

        /// <summary>
        /// Applies visibilities from MD filter to current hierarchy
        /// </summary>
        internal void ApplyMemberFilter(OLAPRequest r)
        {
            // Set to cells plus toolbox, so MakeResponse also sends pivot data.
            callbackData = CallbackData.cdCellsAndToolbox;
            var h = Dimensions.FindHierarchy(r.StringAction);
            h.BeginUpdate();
            // The filter for members not yet fetched is reapplied only when root visibility
            // actually changes; the new value is stored either way.
            if (h.UnfetchedMembersVisible != r.RootVisible) h.DoSetFilter(r.RootVisible);
            h.UnfetchedMembersVisible = r.RootVisible;
            if (r.Members != null)
                for (int i = 0; i < r.Members.Length; i++)
                {
                    // Members and Visibles are paired by position, so Visibles needs at least as
                    // many entries as Members.
                    var member = h.FindMemberByUniqueName(r.Members[i]);
                    member.FVisible = !r.Visibles[i];
                    member.Visible = r.Visibles[i];
                }
            h.EndUpdate();
        }

        /// <summary>
        /// Postbacks use the same compressed request format as callbacks.
        /// </summary>
        internal override void HandlePostback(string eventArgument)
        {
            RaiseZIPDataMethod(eventArgument);
        }

        /// <summary>
        /// Stores column widths and selection from the request, then either exports or routes the
        /// command string. A command whose first part is in except goes to the base handler unless
        /// its second part is in exportFormat; every other command goes to RaiseSimpleMethod.
        /// </summary>
        internal override void RaiseZIPDataMethod(string eventArgument)
        {
            OLAPRequest request = OLAPRequest.GetUnZipData(eventArgument);
            GridColWidthsSL = request.GridColWidthsSL;
            if (request.SelectionX >= 0) FSelection = new Rectangle(request.SelectionX, request.SelectionY, request.SelectionW, request.SelectionH);
            switch (request.Action)
            {
                case OLAPAction.cDoExport:
                    {
                        ExportData(request);
                        break;
                    }
                default:
                    {
                        var cmds = request.StringAction.Split(new[] { '|' });
                        // cmds[1] is read whenever cmds[0] is in except, so such commands need at
                        // least two '|' parts.
                        if (except.Contains(cmds[0]) && !exportFormat.Contains(cmds[1]))
                        {
                            base.HandlePostback(request.StringAction);
                        }
                        else
                        {
                            RaiseSimpleMethod(request.StringAction);
                        }
                        break;
                    }
            }
        }

        /// <summary>
        /// 'export|format|buttonKey|name' writes a file to the response and ends it, while
        /// 'customAction|buttonKey' only lets a toolbox handler run. For an export, a handler that
        /// sets Handled stops the file from being written.
        /// </summary>
        internal override void RaiseSimpleMethod(string eventArgument)
        {
            string[] cmds = eventArgument.Split(new [] { '|' });
            if (cmds[0] == "export")
            {
                RCommonToolboxButton btn;
                if (Buttons.fToolItems.TryGetValue(cmds[2], out btn))
                {
                    var itemArgs = new GridToolboxItemActionArgs(btn);
                    if (OnToolboxItemAction(itemArgs))
                    {
                        Buttons.callbackResult = itemArgs.ResultValue;
                        if (itemArgs.Handled) return;
                    }
                }

                // export the data
                Page.Response.ClearContent();
                // The response is emptied so the file is its only content; the octet-stream type
                // and the attachment disposition make the browser download it.
                Page.Response.Clear();
                Page.Response.ClearHeaders();
                Page.Response.ContentType = "APPLICATION/OCTET-STREAM";
                Page.Response.AppendHeader("Cache-Control", "maxage=0");
                Page.Response.AppendHeader("Pragma", "public");

                // For example, 'export|pdf|key|Sales; Q1' gives the file name 'Sales Q1.pdf'.
                var reportName = ReportFileName(cmds[3]);
                // 'bmp' is exported as JPEG under a .jpg name. An unknown format writes no body,
                // but the response is still flushed and ended.
                if (cmds[1] == "bmp")
                {
                    Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=\"" + reportName + ".jpg\"");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctJPG);
                }
                if (cmds[1]== "csv")
                {
                    Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=\"" + reportName + ".csv\"");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctCSV);
                }
                if (cmds[1] == "html")
                {
                    Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=\"" + reportName + ".htm\"");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctHTML);
                }
                if (cmds[1] == "pdf")
                {
                    Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=\"" + reportName + ".pdf\"");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctPDF);
                }
                if (cmds[1] == "xls")
                {
                    Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=\"" + reportName + ".xls\"");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctXLS);
                }
                Page.Response.Flush();
                // Ending the response stops the request here, so no page rendering follows the
                // file.
                Page.Response.End();
            }
            if (cmds[0] == "customAction")
            {
                RCommonToolboxButton btn;
                if (Buttons.fToolItems.TryGetValue(cmds[1], out btn))
                {
                    var itemArgs = new GridToolboxItemActionArgs(btn);
                    if (OnToolboxItemAction(itemArgs))
                    {
                        Buttons.callbackResult = itemArgs.ResultValue;
                        var handled = itemArgs.Handled;
                    }
                }
            }
        }

        /// <summary>
        /// Removes control characters, double quotes, backslashes, slashes and semicolons so the
        /// name fits inside the quoted header value, then trims. Falls back to 'OLAPReport' when
        /// nothing is left, as for the input ' "/; '.
        /// </summary>
        private static string ReportFileName(string name)
        {
            var result = String.IsNullOrEmpty(name) ? String.Empty :
                new string(name.Where(ch => !char.IsControl(ch) && ch != '"' && ch != '\\' && ch != '/' && ch != ';').ToArray()).Trim();
            return result.Length == 0 ? "OLAPReport" : result;
        }

        /// <summary>
        /// Read-only view of the selection last received from a callback or a postback.
        /// </summary>
        [Browsable(false)]
        public Rectangle Selection
        {
            get
            {
                return FSelection;
            }
        }

        /// <summary>
        /// Standard postbacks go through HandlePostback into the same compressed-request path.
        /// </summary>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            HandlePostback(eventArgument);
        }

        #endregion

        /// <summary>
        /// Pairs an image URI with its position.
        /// </summary>
        private class ImageLocate
        {
            private string fImageUri;
            private ImagePosition fPosition;

            public string ImageUri { get { return fImageUri; } set { fImageUri = value; } }

            public ImagePosition Position { get { return fPosition; } set { fPosition = value; } }

            internal ImageLocate(ImagePosition pos, string uri)
            {
                ImageUri = uri;
                Position = pos;
            }
        }
    }
}
