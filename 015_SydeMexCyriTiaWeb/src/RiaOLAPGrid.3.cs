/*
 * Hosts an OLAP pivot grid as a Silverlight client inside an ASP.NET page and answers that
 * client's requests on the server. During the page cycle, OnInit and OnLoad link the control to
 * the cube control named by CubeID and restore state, CreateChildControls builds the Silverlight
 * host, and OnPreRender passes the first serialized response to it through its init parameters.
 * Client callbacks reach RaiseCallbackEvent, which decodes an OLAPRequest, records the action and
 * carries it out; GetCallbackResult then builds the reply with MakeResponse from that recorded
 * action. Full postbacks go through HandlePostback, mostly to exports written straight to the HTTP
 * response. Most handlers store exceptions in callbackException instead of throwing, and these
 * surface later as a thrown error or an error response.
 */
using System;
using System.Web;
using System.Resources;
using System.Reflection;
using System.Data;
using System.Data.Common;
using System.Security.Permissions;
using System.ComponentModel;
using System.Drawing;
using System.Web.UI;
using System.Web.UI.SilverlightControls;
using System.Web.UI.WebControls;
using System.Linq;
using System.Data.OleDb;
using System.Collections.Generic;
using System.Runtime.Remoting.Messaging;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// The class for displaying and manipulating the cube structure and the data of the current OLAP slice.
	/// </summary>
	[
             DefaultProperty("CubeID"),
             Bindable(true),
             Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice"),
             DisplayName("CyriTia OLAP Grid - Silverlight version"), Designer(typeof(Design.TOLAPGridGenericDesigner)), ToolboxBitmap(typeof(RiaOLAPGrid), "RIA_OLAP_GRID.bmp")
             , AspNetHostingPermission(SecurityAction.LinkDemand, Level=AspNetHostingPermissionLevel.Minimal), AspNetHostingPermission(SecurityAction.InheritanceDemand, Level=AspNetHostingPermissionLevel.Minimal)
    ]
    public class RiaOLAPGrid : RiaOLAPControl<TExportOptions>, IPostBackEventHandler, System.Web.UI.ICallbackEventHandler
    {
        /// <summary>
        /// Created once in the constructor and exposed without a setter, so settings persisted in
        /// markup as an inner property are applied to this same instance.
        /// </summary>
        private GridAvailablePanels fAvailablePanels;
        [Category("Appearance"), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), Description(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        public GridAvailablePanels AvailablePanels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fAvailablePanels; }
        }

        /// <summary>
        /// Export engine created in the constructor. The export events, IgnoreGridPaging and the
        /// Options properties all forward to it, and CreateChildControls links it back to this
        /// grid.
        /// </summary>
        private TOLAPExport fExport;
        [Browsable(false), DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TOLAPExport Export
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport; }
        }
        [Category("Export"), DefaultValue(false), Description("The event of specifying the cell format for export to XLS")]
        public event TEventGetXlsFormat OnGetXlsFormat
        {
            // Handlers are attached to the export object's event, not stored on the grid.
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fExport.OnGetXlsFormat += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fExport.OnGetXlsFormat -= value; }
        }

        [Category("Export"), DefaultValue(false), Description("The event of specifying the cell properties. Appears when specifying the cell properties")]
        public event TEventExportCell OnEventExportCell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fExport.OnEventExportCell += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fExport.OnEventExportCell -= value; }
        }

        [Category("Export"), DefaultValue(false), NotifyParentProperty(true), Description("If True, then it doesn't take into account paging settings defined in Grid")]
        public bool IgnoreGridPaging
        {
            // The flag is kept on the export object, so the grid's own paging state is not changed
            // by it.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.IgnoreGridPaging; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fExport.IgnoreGridPaging = value; }
        }

        private GridVisiblePanels fVisiblePanels;
        [Category("Styles"), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), Description(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        public GridVisiblePanels VisiblePanels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fVisiblePanels; }
        }

        /// <summary>
        /// Unlike the panel objects this one can be replaced; the current instance is what
        /// MakeResponse passes to InitAppearance on the initial response.
        /// </summary>
        private GridSettings fGridSettings;
        [Category("Styles"), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), Description(""), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
        public GridSettings GridSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fGridSettings; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fGridSettings = value; }
        }
        [Category("Export"), Description("Customize HTML export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), NotifyParentProperty(true)]
        public TFormatOptionsHTML OptionsHTML
        {
            // Returns the export object's own options instance, so markup settings for HTML export
            // end up on the export engine.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.OptionsHTML; }
        }
        [Category("Export"), Description("Customize CSV export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), NotifyParentProperty(true)]
        public TFormatOptionsCSV OptionsCSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.OptionsCSV; }
        }
        [Category("Export"), Description("Customize export to an image"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), NotifyParentProperty(true)]
        public TFormatOptionsImage OptionsImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.OptionsImage; }
        }
        [Category("Export"), Description("Customize PDF export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), NotifyParentProperty(true)]
        public TFormatOptionsPDF OptionsPDF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.OptionsPDF; }
        }
        [Category("Export"), Description("Customize XLS export"), DesignerSerializationVisibility(DesignerSerializationVisibility.Content), PersistenceMode(PersistenceMode.InnerProperty), TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter)), NotifyParentProperty(true)]
        public TFormatOptionsXLS OptionsXLS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.OptionsXLS; }
        }

        /// <summary>
        /// Builds every helper object up front so the forwarding properties and the layout, which
        /// receives this grid as its owner, are usable before any page event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public RiaOLAPGrid()
            : base()
        {
            fAvailablePanels = new GridAvailablePanels();

			fVisiblePanels = new GridVisiblePanels();
			fGridSettings = new GridSettings();
			FLayout = new TAxesLayout(this);

            fExport = new TOLAPExport();
        }

        internal override bool IsEval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }
        /// <summary>
        /// Fixed at pivot mode; CreateCellset below supplies the cell set bound to this grid.
        /// </summary>
        internal override TCellsetMode CellsetMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TCellsetMode.cmPivot; }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCellSet CreateCellset()
        {
            return new TCellSet(this);
        }
        /// <summary>
        /// The grid renders as a div that holds the Silverlight host; Render adds a separate
        /// downloader div after it.
        /// </summary>
        protected override System.Web.UI.HtmlTextWriterTag TagKey
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return HtmlTextWriterTag.Div; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnInit(EventArgs e)
        {
            try
            {
                // The preferred language is set before child controls are built.
                DefinePreferredLang();

                // Creates the Silverlight host this early so that it exists when OnPreRender
                // appends to its init parameters.
                EnsureChildControls();

                base.OnInit(e);

                // The cube is looked up in PreLoad, after the state has been restored, so
                // that control state is ready before the cube is linked. A cube already set ends
                // the handler early.
                if (Page != null && !DesignMode)
                    Page.PreLoad += delegate
                    {
                        try
                        {
                            // Runs before the Cube check because the cube link may already come
                            // back with the restored state.
                            EnsureStateRestored();
                            if (Cube != null)
                                return;

                            TCyriTia cube;
                            // Page.FindControl searches only the page's own naming container, so a
                            // cube nested in another naming container is found by the recursive
                            // fallback; if neither finds it, Cube is set to null.
                            cube = Page.FindControl(CubeID) as TCyriTia;
                            if (cube == null)
                                cube = FindControlRecursive(null, CubeID) as TCyriTia;

                            Cube = cube;
                        }
                        catch (Exception ex)
                        {
                            // Stored, not thrown; OnPreRender rethrows it on full requests and
                            // GetCallbackResult turns it into an error response on callbacks.
                            callbackException = ex;
                        }
                    };
            }
            catch (Exception ex)
            {
                callbackException = ex;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);

                // Every request that is not a callback clears the progress-done flag kept in
                // session.
                if (!Page.IsCallback)
                    if (SessionState != null)
                        SessionState.Delete(TSessionKey.fProgressDone);

                if (!DesignMode)
                {
                    // The saved selection is dropped only on a first request (neither postback nor
                    // callback), so postbacks and callbacks keep it.
                    if (Page != null)
                        if (!Page.IsPostBack)
                            if (!Page.IsCallback)
                                if (SessionState != null)
                                    SessionState.Delete(TSessionKey.fSelection);

                    // Registers the control's embedded client script with the page's script
                    // manager.
                    ScriptManager.RegisterClientScriptResource(this, this.GetType(), MyResourceName);

                    // The returned strings are discarded; the calls are made so the page registers
                    // the client callback script, with CallbackResponse and CallbackError as the
                    // client success and error functions, and the postback script that leads to
                    // RaisePostBackEvent.
                    Page.ClientScript.GetCallbackEventReference(this, "arg", "CallbackResponse", "context", "CallbackError", false);
                    Page.ClientScript.GetPostBackEventReference(this, "");
                    // A new GUID is issued on each full request and kept in both ViewState and
                    // Session; callbacks keep the value issued by the last full request.
                    if (!Page.IsCallback)
                    {
                        ViewState["uniqueguid"] = Guid.NewGuid().ToString();
                        Page.Session["uniqueguid"] = ViewState["uniqueguid"];
                    }
                }

                // Unlike the PreLoad handler, this lookup runs on every load and reassigns Cube
                // whenever the found control differs, including setting it to null when CubeID
                // matches nothing.
                TCyriTia cube;
                cube = Page.FindControl(CubeID) as TCyriTia;
                if (cube == null)
                    cube = FindControlRecursive(null, CubeID) as TCyriTia;
                if (Cube != cube)
                    Cube = cube;

                // Called again after the cube may have been relinked above.
                EnsureStateRestored();
            }
            catch (Exception ex)
            {
                callbackException = ex;
            }
        }

        /// <summary>
        /// Synchronized add and remove take a lock on the grid instance while changing the handler
        /// list.
        /// </summary>
        private ShowRIAContextMenuEventHandler fShowContextMenu;
        [Category("Behavior"), Description("Allows altering the contents of the standard context menus")]
        public event ShowRIAContextMenuEventHandler OnShowContextMenu
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add { fShowContextMenu += value; }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove { fShowContextMenu -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void OnFillCustomMenu(TGenericMenu mnu, ICell cell)
        {
            // With no handlers the menu is left as built; handlers get the cell and the menu and
            // change the menu in place.
            if (fShowContextMenu != null)
            {
                ShowRIAContextMenuEventArgs E = new ShowRIAContextMenuEventArgs(cell, mnu);
                fShowContextMenu(this, E);
            }
        }

        private ScriptManager _sm;
        /// <summary>
        /// Resolves the page's ScriptManager on first use and caches it; throws
        /// InvalidOperationException if the page has none.
        /// </summary>
        internal ScriptManager SM
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (_sm != null) return _sm;

                _sm = ScriptManager.GetCurrent(Page);
                if (_sm == null) throw new InvalidOperationException("There must be a ScriptManager on the Web Form in order to use " + ID);
                return _sm;
            }
        }

        /// <summary>
        /// Created in CreateChildControls; OnPreRender appends to its InitParameters, so child
        /// controls must exist first.
        /// </summary>
        private Silverlight _slClient;
        /// <summary>
        /// Set by ConvertGenericMenu and read by MakeResponse when answering ShowContextMenu and
        /// ShowFilterMenu actions.
        /// </summary>
        private TGenericMenu mnu;

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPreRender(EventArgs e)
        {
            try
            {
                base.OnPreRender(e);

                if (!DesignMode)
                {
                    // On a full request an exception stored by earlier stages is thrown here;
                    // during a callback it stays stored for GetCallbackResult.
                    if (!Page.IsCallback)
                        if (callbackException != null)
                            throw callbackException;

                    if (Active)
                        InitSessionData();

                    // Appends the full initial response, URL-encoded, so the parameters become
                    // "gridid=<UniqueID>&preload=<encoded response>" and the client receives the
                    // grid, pivot data, dictionary and appearance together with the page.
                    _slClient.InitParameters += "&preload=" + Page.Server.UrlEncode(MakeResponse(true));
                }
            }
            catch (Exception ex)
            {
                // Rethrows when the exception is the stored one, or on a normal run-time request;
                // only in design mode or during a callback is it stored instead. In design mode
                // the check short-circuits before Page is read.
                if (ex == callbackException || !DesignMode && !Page.IsCallback)
                    throw;
                callbackException = ex;
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CreateChildControls()
        {
            // Any existing children are cleared first, so a second call replaces the host instead
            // of adding another.
            Controls.Clear();

            _slClient = new Silverlight();
            _slClient.EnableViewState = false;
            // The ID is built from the grid's UniqueID, so several grids on one page get distinct
            // hosts.
            _slClient.ID = UniqueID + "slClient";
            // In design mode the host is created but neither configured nor added; the export
            // wiring at the end still runs.
            if (!DesignMode)
            {
                _slClient.Source = ImageUrl("SydeMex.CyriTia");
                _slClient.Width = Width;
                _slClient.Height = Height;
                _slClient.Windowless = true;
                // Outside Internet Explorer the host is placed off-screen at -1000px with absolute
                // positioning.
                if (!IsIE)
                {
                    _slClient.Attributes.Add("style", "position: absolute; top: -1000px; left: -1000px");
                }
                Controls.Add(_slClient);

                // Starts the parameter string that OnPreRender extends with the preload data.
                _slClient.InitParameters = "gridid=" + UniqueID;
            }
            ChildControlsCreated = true;

            fExport.GridID = ID;
            fExport.Grid = this;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal string MakeResponse(bool isInit)
        {
            // Chooses the response body from the action recorded by RaiseCallbackEvent; appearance
            // and dictionary data are added only for the initial response.
            OLAPResponse r = new OLAPResponse();
            switch(currentAction)
            {
                case OLAPAction.MakeDataSourceChange:
                    // A data-source change is answered only when the cube provides connection
                    // information; otherwise the response goes out without that body.
                    IMSASConnectionInfoProvider icip = Cube as IMSASConnectionInfoProvider;
                    if (icip != null)
                        r.Init(icip, currentActionString);
                    break;
                case OLAPAction.ShowContextMenu:
                case OLAPAction.ShowFilterMenu:
                    r.Init(mnu, this);
                    break;
                case OLAPAction.MemberCallback:
                    r.Init(memberCallbackData, this);
                    break;
                default:
                    // For the initial response the whole cell set is always sent. On later
                    // callbacks, grid and pivot-refresh requests send the cell set and table
                    // requests send the drillthrough table; any other callbackData value, such as
                    // the drillthrough error marker, adds no body here.
                    if (isInit)
                        r.Init(CellSet, this);
                    else
                        switch (callbackData)
                        {
                            case CallbackData.cdGrid:
                            case CallbackData.cdPivotRefreshData:
                                r.Init(CellSet, this);
                                break;
                            case CallbackData.cdTableData:
                                r.Init(callbackTableData, this);
                                break;
                        }
                    break;
            }

            // Pivot data is added for the initial response and for pivot refreshes, whatever the
            // action branch above chose.
            if (this.callbackData == CallbackData.cdPivotRefreshData || isInit)
                r.InitPivotData(this);

            if (isInit)
            {
                r.InitDictionary(this);
                r.InitAppearance(this, GridSettings, VisiblePanels);
            }

            // The assembled response is turned into the string form that is sent to the client.
            return OLAPResponse.GetSendData(r);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ConvertGenericMenu(TGenericMenu genericMenu, object realMenu)
        {
            mnu = genericMenu;
        }


        /// <summary>
        /// Synchronized add and remove lock the grid instance, as with the context-menu event.
        /// </summary>
        private DrawCellEventHandler fDrawCell;
        [Category("Appearance"), Description("Allows changing text, cell appearance, and assigning Tooltip for each of the Grid cells.")]
        public event DrawCellEventHandler DrawCell
        {
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            add { fDrawCell += value; }
            [MethodImpl(MethodImplOptions.NoInlining | MethodImplOptions.Synchronized)]
            remove { fDrawCell -= value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override DrawCellEventArgs OnDrawCell(ICell cell)
        {
            // Returns null when no handler is attached, so callers must treat null as no per-cell
            // change.
            if (fDrawCell == null)
                return null;

            DrawCellEventArgs r = new DrawCellEventArgs(cell);
            fDrawCell(this, r);
            // The background set by handlers is validated only after all of them have run.
            if (r.Background != null)
                r.Background.Validate();
            return r;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            // Writes an HTML comment carrying the assembly version just before the grid's div
            // opens.
            writer.Write(@"<!-- CyriTia OLAP Grid for Silverlight version " + this.GetType().Assembly.GetName().Version.ToString() +
            @"(c). http://www.vendor.example/ -->");
            base.RenderBeginTag(writer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void RenderContents(HtmlTextWriter writer)
        {
            // At design time a fixed 250 by 100 pixel box shows the type name and ID, plus a red
            // warning when CubeID is empty; at run time the base renders the child Silverlight
            // host.
            if (DesignMode)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "#99B3FF");
                writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "Solid");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "250px");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100px");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.Write(this.GetType().Name + "<br>Id = " + this.ID);
                string strEr = String.IsNullOrEmpty(CubeID) ? "<p style=\"color: red;\">The CubeID property is not set</p>" : string.Empty;
                writer.Write(strEr);
                writer.RenderEndTag();
            }
            else base.RenderContents(writer);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Render(HtmlTextWriter writer)
        {
            base.Render(writer);
            if (!DesignMode)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Top, "-1000");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Left, "-1000");
                writer.AddAttribute(HtmlTextWriterAttribute.Id, this.UniqueID + "_downloader");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.RenderEndTag();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        string System.Web.UI.ICallbackEventHandler.GetCallbackResult()
        {
            if (callbackException != null)
                return MakeErrorResponse(callbackException);

            try
            {
                return MakeResponse(false);
            }
            catch (Exception ex)
            {
                return MakeErrorResponse(ex);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            // If an earlier stage has already failed, the request is not processed;
            // GetCallbackResult will report that failure.
            if (callbackException != null)
                return;

            try
            {
                OLAPRequest r = OLAPRequest.GetUnZipData(eventArgument);

                // A negative SelectionX means the client sent no selection, so the stored
                // selection is kept.
                if (r.SelectionX >= 0)
                    FSelection = new Rectangle(r.SelectionX, r.SelectionY, r.SelectionW, r.SelectionH);
                // The action and its string are stored so MakeResponse can pick the reply in
                // GetCallbackResult.
                currentAction = r.Action;
                currentActionString = r.StringAction;
                ICell cell = null;
                int col, row;
                if (r.Cell != null)
                {
                    // CellIndex is a row-major flat index: with ColumnCount 5, index 12 gives row
                    // 2 and column 2 through Math.DivRem.
                    row = Math.DivRem(r.Cell.CellIndex, FCellSet.ColumnCount, out col);
                    cell = CellSet[col, row];
                }

                // Actions that only read data (menus, member lists, data-source changes) clear the
                // flag and skip ApplyChanges; filters, state uploads, simple methods and any
                // action not listed apply their changes.
                bool handled = true;
                switch(r.Action)
                {
                    case OLAPAction.MakeDataSourceChange:
                        handled = false;
                        break;
                    case OLAPAction.ShowContextMenu:
                        MakeMenu(cell);
                        handled = false;
                        break;
                    case OLAPAction.ShowFilterMenu:
                        MakeFilterMenu(r.StringAction);
                        handled = false;
                        break;
                    case OLAPAction.MemberCallback:
                        HandleMembersCallback(r.StringAction);
                        handled = false;
                        break;
                    case OLAPAction.MemberFilter:
                        ApplyMemberFilter(r);
                        break;
                    case OLAPAction.UploadStateFile:
                        UploadStateFile(r.StateFile);
                        break;
                    case OLAPAction.SimpleMethod:
                        // The handlers are tried in order, data, then pivot, then special, and the
                        // first to return true stops the chain; if none accepts the string, the
                        // thrown exception is caught below like any other.
                        bool handled2 = HandleDataCallback(r.StringAction) ||
                        HandlePivotCallback(r.StringAction, cell) ||
                        HandleSpecialCallback(r.StringAction);
                        if (!handled2)
                            throw new Exception("Wrong simple method call: " + r.StringAction);
                        break;
                }

                if (handled)
                    this.ApplyChanges();
            }
            catch (Exception ex)
            {
                // The raw argument is kept beside the exception as extra error detail.
                callbackException = ex;
                callbackExceptionData = new Dictionary<string, string>(1);
                callbackExceptionData.Add("Event Argument", eventArgument);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private bool HandleSpecialCallback(string eventArgument)
        {
            // Expects "drill|<action index>|<column>|<row>"; for example "drill|0|3|5" runs cube
            // action 0 of the cell at column 3, row 5. A non-numeric part makes Convert.ToInt32
            // throw, and RaiseCallbackEvent catches that.
            string[] es = eventArgument.Split('|');
            if (es[0] == "drill")
            {
                IDataCell cell = CellSet[Convert.ToInt32(es[2]), Convert.ToInt32(es[3])] as IDataCell;
                // A cell that is not a data cell produces the drillthrough error marker instead of
                // an exception.
                if (cell == null)
                {
                    this.callbackData = CallbackData.cdDrillthroughError;
                    return true;
                }
                TCubeAction act = cell.CubeActions[Convert.ToInt32(es[1])];

                // The table is put into a DataSet before the engine fills it, so DoDrillthrough
                // receives the whole set.
                DataSet ds = new DataSet();
                this.callbackTableData = new DataTable();
                ds.Tables.Add(callbackTableData);
                this.FEngine.Drillthrough(callbackTableData, act.Expression);

                // If DoDrillthrough returns false the table is sent as the reply; if it returns
                // true the error marker is sent. Any "drill" string counts as handled, and any
                // other prefix returns false.
                if (!DoDrillthrough(ds))
                {
                    callbackData = CallbackData.cdTableData;
                    return true;
                }

                callbackData = CallbackData.cdDrillthroughError;
                return true;
            }
            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ApplyMemberFilter(OLAPRequest r)
        {
            // The reply to a filter change always carries pivot data and the cell set.
            callbackData = CallbackData.cdPivotRefreshData;

            // StringAction carries the hierarchy name; BeginUpdate and EndUpdate group all member
            // changes below into one update.
            THierarchy h = this.Dimensions.FindHierarchy(r.StringAction);
            h.BeginUpdate();
            // DoSetFilter runs only when the visibility of unfetched members actually changes; the
            // flag is then stored either way.
            if(h.UnfetchedMembersVisible != r.RootVisible)
                h.DoSetFilter(r.RootVisible);
            h.UnfetchedMembersVisible = r.RootVisible;
            // Members and Visibles are parallel arrays matched by index.
            if (r.Members != null)
                for (int i = 0; i < r.Members.Length; i++)
                {
                    TMember m = h.FindMemberByUniqueName(r.Members[i]);
                    m.FVisible = !r.Visibles[i]; // to make apply run
                    m.Visible = r.Visibles[i];
                }
            h.EndUpdate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void HandlePostback(string eventArgument)
        {
            // Full postbacks use the same compressed request format as callbacks.
            RaiseZIPDataMethod(eventArgument);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RaiseZIPDataMethod(string eventArgument)
        {
            OLAPRequest r = OLAPRequest.GetUnZipData(eventArgument);
            if (r.SelectionX >= 0)
                FSelection = new Rectangle(r.SelectionX, r.SelectionY, r.SelectionW, r.SelectionH);

            OLAPAction currAct = r.Action;
            // Export requests are handled directly. Other strings listed in except go to the base
            // postback handler, and everything else goes to RaiseSimpleMethod.
            switch (currAct)
            {
                case OLAPAction.ExportData:
                    ExportData(r);
                    break;

                default:
                    if (except.Contains(r.StringAction))
                        base.HandlePostback(r.StringAction);
                    else
                        RaiseSimpleMethod(r.StringAction);
                    break;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RaiseSimpleMethod(string eventArgument)
        {
            // Only arguments of the form "export|<format>" do anything here; other strings are
            // ignored.
            string[] es = eventArgument.Split('|');
            if (es[0] == "export")
            {
                // Content type and cleared content are set before the format is checked, so an
                // unknown format still flushes and ends an empty response.
                Page.Response.ContentType = "application/file";
                Page.Response.ClearContent();

                // Each known format (jpg, csv, html, pdf, xls) sets a fixed attachment file name
                // and streams the export straight into the response.
                if (es[1] == "jpg")
                {
                    Page.Response.AppendHeader("Content-Disposition", "attachment; filename=export.jpg");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctJPG);
                }
                else if (es[1] == "csv")
                {
                    Page.Response.AppendHeader("Content-Disposition", "attachment; filename=export.csv");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctCSV);
                }
                else if (es[1] == "html")
                {
                    Page.Response.AppendHeader("Content-Disposition", "attachment; filename=export.html");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctHTML);
                }
                else if (es[1] == "pdf")
                {
                    Page.Response.AppendHeader("Content-Disposition", "attachment; filename=export.pdf");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctPDF);
                }
                else if (es[1] == "xls")
                {
                    Page.Response.AppendHeader("Content-Disposition", "attachment; filename=export.xls");
                    Export.ExportTo(Page.Response.OutputStream, TConvertType.ctXLS);
                }

                Page.Response.Flush();
                // Response.End stops further page processing, so nothing else is rendered after
                // the exported file.
                Page.Response.End();
            }
        }

        /// <summary>
        /// Written by RaiseCallbackEvent and read by MakeResponse within the same callback request.
        /// </summary>
        private OLAPAction currentAction;
        private string currentActionString;

        /// <summary>
        /// Read-only view of the selection last received from a callback or postback request.
        /// </summary>
        public Rectangle Selection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FSelection; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void System.Web.UI.IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            // Postbacks aimed at this control by the script registered in OnLoad arrive here and
            // share the HandlePostback path.
            this.HandlePostback(eventArgument);
        }
    }
}
