/*
 * Hosts an OLAP chart view in an ASP.NET page by embedding a Silverlight client and exchanging
 * zipped request and response payloads with it. At creation the control installs a chart-specific
 * layout. At page init and load it finds its cube control by CubeID and restores state. At
 * prerender it appends the initial serialized response to the Silverlight init parameters.
 * Callbacks and postbacks decode an OLAPRequest, dispatch on its action, and set shared fields
 * (currentAction, callbackData, callbackTableData, mnu) that MakeResponse later reads to build the
 * reply. Exceptions are stored in callbackException rather than thrown, and are surfaced at
 * prerender or in the callback result.
 */
namespace SydeMex.CyriTia.Web
{
    using SydeMex.CyriTia;
    using SydeMex.CyriTia.Web.ChartDesign;
    using SydeMex.CyriTia.Common;
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.ComponentModel.Design;
    using System.Data;
    using System.Drawing;
    using System.IO;
    using System.Linq;
    using System.Security.Permissions;
    using System.Web;
    using System.Web.UI;
    using System.Web.UI.WebControls;

    /// <summary>
    /// Chart control that derives from RiaOLAPControl with chart export options and handles both
    /// client callbacks and postbacks through the two interfaces it implements.
    /// </summary>
    [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level=AspNetHostingPermissionLevel.Minimal),
     AspNetHostingPermission(SecurityAction.LinkDemand, Level=AspNetHostingPermissionLevel.Minimal),
     ToolboxBitmap(typeof(RiaOLAPChart), "Ria_OLAPCHART.bmp"),
     Designer(typeof(TOLAPChartDesigner)), Description("The control for displayng OLAP-slice as a set of charts."),
     DisplayName("CyriTia OLAP Chart - Ria version (with an embedded Silverlight appliction"),
     DefaultProperty("CubeID"), Bindable(true)]
    public class RiaOLAPChart : RiaOLAPControl<TExportOptionsChart>, ICallbackEventHandler, IPostBackEventHandler
    {
        /// <summary>
        /// Renders HTML opening tag of the control
        /// </summary>
        /// <param name="writer"></param>
        public override void RenderBeginTag(HtmlTextWriter writer)
        {
            // Writes a text notice with the running assembly's version and a purchase link ahead
            // of the control's own opening tag, so it appears outside the div.
            writer.Write("CyriTia evaluation version. " +
                "The version number is: " +
                this.GetType().Assembly.GetName().Version.ToString() +
                ". Click <a href=\"http://www.vendor.example/buy.aspx\" target=\"_blank\">here</a> " +
                "to purchase the full version.");
            // The base writes the actual div opening tag, because TagKey returns Div.
            base.RenderBeginTag(writer);
        }

        protected override void RenderContents(HtmlTextWriter writer)
        {
            // In the designer no Silverlight host is rendered, so a plain outset div shows the
            // type name and ID instead.
            if (DesignMode)
            {
                writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "buttonface");
                writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "outset");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
                writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                writer.Write("<b>" + this.GetType().Name + "</b> - " + this.ID);
                // A hint about setting CubeID is added only when CubeID is null or empty;
                // otherwise nothing extra is written.
                string s = string.IsNullOrEmpty(this.CubeID) ? "<br />The CubeID property must be set. " +
                    "Please use the TOLAPCube or the TMDCube components as a data source for the Grid." : string.Empty;
                writer.Write(s);
                writer.RenderEndTag();
            }
            else
                base.RenderContents(writer);
        }

        /// <summary>
        /// Backing store for AvailablePanels; it is created once with the control and exposed
        /// read-only, so markup fills it in place.
        /// </summary>
        private ChartAvailablePanels fAvailablePanels = new ChartAvailablePanels();

        /// <summary>
        /// Backing store for VisiblePanels; MakeResponse passes it to InitAppearance when building
        /// the first response.
        /// </summary>
        private ChartVisiblePanels fVisiblePanels = new ChartVisiblePanels();

        /// <summary>
        /// Allows defining a set of available panels (what the end-user can see and use) of the charts.
        /// </summary>
        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Category("Appearance"), Description(""),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter))]
        public ChartAvailablePanels AvailablePanels { get { return fAvailablePanels; } }

        /// <summary>
        /// Handles stream tags that belong to the chart. A tPageState tag is read into the existing
        /// PageState object, which is then re-linked to this control. Every other tag falls through
        /// to the base reader.
        /// </summary>
        internal override void ReadByDerivedClass(Tags tag, BinaryReader reader)
        {
            switch (tag)
            {
                case Tags.tPageState:
                    // The stream is read into the existing PageState object rather than into a new
                    // one.
                    TStreamUtils.ReadStreamedObject(reader, PageState);
                    // The object needs this control after deserialization, so this call must
                    // follow the read.
                    PageState.RestoreAfterSerialization(this);
                    break;
                default:
                    base.ReadByDerivedClass(tag, reader);
                    break;
            }
        }

        internal override void WriteStreamedObjectByDerivedClass(BinaryWriter writer)
        {
            // PageState is written under its own tag so that ReadByDerivedClass can route it back
            // by tag, whatever position it takes in the stream.
            TStreamUtils.WriteStreamedObject(writer, PageState, Tags.tPageState);
            base.WriteStreamedObjectByDerivedClass(writer);
        }

        internal override void InitChartAreas(RCell rcell, ICell cell)
        {
            // Only IChartCell cells carry charts; for any other cell rcell.ChartAreas is left
            // untouched.
            if (cell is IChartCell) //all other cells are NamedNumericCell with no charts
            {
                // One chart area is produced per chart in the cell, in the same order as the
                // Charts sequence.
                rcell.ChartAreas = (from item in ((IChartCell)cell).Charts
                                    select item.CreateChartArea()).ToArray();
            }
        }

        /// <summary>
        /// Always reports true for this control.
        /// </summary>
        internal override bool IsEval { get { return true; } }

        internal override void InitChartCellset(RCellset rcellset)
        {
            {
                // CreateCellset returns a TChartCellSet, so this cast normally succeeds; when it
                // does not, the client cellset is left unchanged.
                TChartCellSet cellSet = CellSet as TChartCellSet;
                if (cellSet == null) return;
                // Each axis (size, color, shape, X) is copied only when both its descriptor and
                // that descriptor's Axis exist, so a missing axis stays at the RCellset default.
                if (cellSet.SizeAxisDescriptor != null && cellSet.SizeAxisDescriptor.Axis != null)
                {
                    rcellset.SizeAxis = cellSet.SizeAxisDescriptor.Axis.CreateChartAxis();
                }
                if (cellSet.ColorAxisDescriptor != null && cellSet.ColorAxisDescriptor.Axis != null)
                {
                    rcellset.ColorAxis = cellSet.ColorAxisDescriptor.Axis.CreateChartAxis();
                }
                if (cellSet.ShapeAxisDescriptor != null && cellSet.ShapeAxisDescriptor.Axis != null)
                {
                    rcellset.ShapeAxis = cellSet.ShapeAxisDescriptor.Axis.CreateChartAxis();
                }
                if (cellSet.XAxisDescriptor != null && cellSet.XAxisDescriptor.Axis != null)
                {
                    rcellset.XAxis = cellSet.XAxisDescriptor.Axis.CreateChartAxis();
                }
                // Y axes are taken per chart area, so the array holds one axis for each entry in
                // YAxesDescriptor.ChartAreas.
                if (cellSet.YAxesDescriptor != null && cellSet.YAxesDescriptor.ChartAreas.Count > 0)
                {
                    rcellset.YAxes = (from item in cellSet.YAxesDescriptor.ChartAreas
                        select item.Axis.CreateChartAxis()).ToArray();
                }
                // Row and column chart members are nested collections; the inner grouping is kept
                // as a list of lists of ClientMember.
                if (cellSet.fRowChartMembers != null)
                {
                    rcellset.RowChartMembers = (from item in cellSet.fRowChartMembers
                                                select (from member in item
                                                        select new ClientMember(member)).ToList()).ToList();
                }
                if (cellSet.fColumnChartMembers != null)
                {
                    rcellset.ColumnChartMembers = (from item in cellSet.fColumnChartMembers
                        select (from member in item
                                select new ClientMember(member)).ToList()).ToList();
                }
                // Color, size and shape members are flat collections and become plain arrays of
                // ClientMember.
                if (cellSet.fColorChartMembers != null)
                {
                    rcellset.ColorChartMembers = (from item in cellSet.fColorChartMembers
                                                  select new ClientMember(item)).ToArray();
                }
                if (cellSet.fSizeChartMembers != null)
                {
                    rcellset.SizeChartMembers = (from item in cellSet.fSizeChartMembers
                                                 select new ClientMember(item)).ToArray();
                }
                if (cellSet.fShapeChartMembers != null)
                {
                    rcellset.ShapeChartMembers = (from item in cellSet.fShapeChartMembers
                                                  select new ClientMember(item)).ToArray();
                }

                // Collects unique member names with display names from the details axis, then
                // column levels, then row levels. The first occurrence wins, so a member seen on
                // both the column and row levels keeps the display name from the column level.
                Dictionary<string, string> members2d = new Dictionary<string, string>();

                if (AxesLayout.DetailsAxis.Count > 0)
                    foreach (var item in AxesLayout.DetailsAxis)
                    {
                       // On the details axis only the first visible level of each item contributes
                       // members, whereas every column and row level contributes all of its
                       // members.
                       foreach (var member in item.FirstVisibleLevel().Members)
                        {
                            if (!members2d.ContainsKey(member.UniqueName))
                                members2d.Add(member.UniqueName, member.DisplayName);
                        }                            
                    }

                foreach (var item in AxesLayout.fColumnLevels)
                {
                    foreach (var member in item.Members)
                    {
                        if (!members2d.ContainsKey(member.UniqueName))
                            members2d.Add(member.UniqueName, member.DisplayName);
                    }
                }
                foreach (var item in AxesLayout.fRowLevels)
                {
                    foreach (var member in item.Members)
                    {
                        if (!members2d.ContainsKey(member.UniqueName))
                            members2d.Add(member.UniqueName, member.DisplayName);
                    }
                }
                // The two arrays are filled only when at least one member was found; otherwise
                // both stay at their defaults.
                if (members2d.Count > 0)
                {
                    // Dictionary Keys and Values enumerate in matching order, so index i in
                    // Members2UniqueNames pairs with index i in Members2DisplayNames.
                    rcellset.Members2UniqueNames = (from item in members2d.Keys
                                                    select item).ToArray();
                    rcellset.Members2DisplayNames = (from item in members2d.Values
                                                    select item).ToArray();

                }
            }
        }

        /// <summary>
        ///  Allows defining visible panels (what the end-user can see and use) of the charts.
        /// </summary>
        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Category("Styles"), Description(""),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter))]
        public ChartVisiblePanels VisiblePanels { get { return fVisiblePanels; } }

        /// <summary>
        /// Settable backing store for ChartSettings; MakeResponse sends it to the client together
        /// with VisiblePanels in the first response.
        /// </summary>
        private ChartSettings fChartSettings = new ChartSettings();

        /// <summary>
        /// Defines internal settings of the chart.
        /// </summary>
        [NotifyParentProperty(true), PersistenceMode(PersistenceMode.InnerProperty), Category("Styles"), Description(""),
        DesignerSerializationVisibility(DesignerSerializationVisibility.Content), TypeConverter(typeof(ExpandableObjectConverter))]
        public ChartSettings ChartSettings
        {
            get { return fChartSettings; }
            set { fChartSettings = value; }
        }

        /// <summary>
        /// Creates the object of the control.
        /// </summary>
        public RiaOLAPChart()
        {
            // The chart layout is installed in the constructor so it is in place before any other
            // member of the control runs.
            FLayout = new TChartAxesLayout(this);
        }

        internal override TCellsetMode CellsetMode
        {
            // Fixed chart mode for this control.
            get { return TCellsetMode.cmChart; }
        }

        internal override TCellSet CreateCellset()
        {
            // Supplies the cellset type that InitChartCellset casts CellSet to.
            return new TChartCellSet(this);
        }

        /// <summary>
        /// The control renders as a div, which RenderBeginTag and the design-time placeholder rely
        /// on.
        /// </summary>
        protected override HtmlTextWriterTag TagKey { get { return HtmlTextWriterTag.Div; } }

        /// <summary>
        /// Applies a member filter sent by the client. The request's StringAction names the
        /// hierarchy, and Members and Visibles are parallel arrays indexed together. Setting
        /// callbackData to refresh makes MakeResponse add pivot data to the next reply.
        /// </summary>
        internal void ApplyMemberFilter(OLAPRequest r)
        {
            callbackData = CallbackData.cdRefreshControl;
            var hier = Dimensions.FindHierarchy(r.StringAction);
            try
            {
                // BeginUpdate groups the changes, and EndUpdate sits in finally so it runs even
                // when a member lookup fails.
                hier.BeginUpdate();
                // DoSetFilter runs only when the root-visibility flag actually changes; with an
                // unchanged flag only the per-member values below are applied.
                if (hier.UnfetchedMembersVisible != r.RootVisible)
                {
                    hier.DoSetFilter(r.RootVisible);
                }
                hier.UnfetchedMembersVisible = r.RootVisible;
                // When Members is null, only the root-visibility setting is applied.
                if (r.Members != null)
                    for (int i = 0; i < r.Members.Length; i++)
                    {
                        var member = hier.FindMemberByUniqueName(r.Members[i]);

                        member.FVisible = !r.Visibles[i];
                        member.Visible = r.Visibles[i];
                    }
            }
            finally
            {
                hier.EndUpdate();
            }
        }

        protected override void OnInit(EventArgs e)
        {
            // Temp-folder accessibility is checked at runtime only, and before the try block, so
            // its failure is not captured into callbackException.
            if (Page != null && !IsDesignMode) TOLAPGridGeneric.images.CheckTempAccessibility(Page);
            try
            {
                DefinePreferredLang();
                EnsureChildControls();
                // Custom buttons are added after child controls exist and before the base init
                // runs.
                AddCustomButtons(Buttons);
                base.OnInit(e);
                if (Page != null && !DesignMode)
                {
                    // Resolves the cube control and restores state at PreLoad, so both are ready
                    // before Load events. A failure is stored in callbackException so that
                    // OnPreRender or GetCallbackResult can report it.
                    Page.PreLoad += delegate(object sender, EventArgs E)
                                    {
                                        try
                                        {
                                            if (Cube == null)
                                            {
                                                // The cube is looked up on the page first and then
                                                // by a recursive search, and only when no cube is
                                                // assigned yet.
                                                var c = Page.FindControl(CubeID) as TCyriTia;
                                                if (c == null) c = FindControlRecursive(null, CubeID) as TCyriTia;
                                                Cube = c;
                                            }
                                            if (Cube != null) Cube.DoPreLoad();
                                            EnsureStateRestored();
                                        }
                                        catch (Exception ex)
                                        {
                                            callbackException = ex;
                                        }
                                    };
                }
            }
            catch (Exception ex)
            {
                // Errors during init are deferred in the same way as PreLoad errors.
                callbackException = ex;
            }
        }

        /// <summary>
        /// Always returns true; assignments are ignored and the property is hidden from designers
        /// and IntelliSense.
        /// </summary>
        [Browsable(false), EditorBrowsable(EditorBrowsableState.Never)]
        public override bool EnableMeasureColorModifiers
        {
            get
            {
                return true;
            }
            set
            {
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            try
            {
                base.OnLoad(e);
                // On any request that is not a callback the stored selected-cell entry for this
                // control is removed from session state.
                if (!Page.IsCallback && SessionState != null)
                    SessionState.Delete(TSessionKey.riSelectedCell, UniqueID);

                if (!DesignMode)
                {
                    // On the first GET of the page the layout state kept in session is removed, so
                    // a fresh page does not reuse an earlier layout.
                    if (Page != null && !Page.IsPostBack && !Page.IsCallback && SessionState != null)
                        SessionState.Delete(TSessionKey.riLayoutStateFromSessionState, UniqueID);

                    // Builds the client script call that starts a callback to this control, with
                    // UniqueID_rs as both the success and the error handler.
                    string cbReference = Page.ClientScript.GetCallbackEventReference(this, "arg",
                        this.UniqueID + "_rs", "context", UniqueID + "_rs", false);

                    // Registers two client functions. UniqueID_sc starts the callback, and
                    // UniqueID_rs passes the returned data to ReceiveCallback on the Silverlight
                    // element whose id arrives as the context.
                    Page.ClientScript.RegisterClientScriptBlock(this.GetType(), this.UniqueID,
                        "function " + UniqueID +
                        "_rs (data, context) { " +
                        "WebForm_GetElementById(context).Content.Page.ReceiveCallback(data); } " +
                        "function " + UniqueID + "_sc(arg, context) { " + cbReference + " }", true);
                    // The returned string is discarded; the call is made for its side effect of
                    // registering the postback script the client needs.
                    Page.ClientScript.GetPostBackEventReference(this, "");
                    if (!Page.IsCallback)
                    {
                        // Each full (non-callback) request gets a new GUID, stored both in
                        // ViewState and in the session under the same key.
                        ViewState["CurrentRequestCode"] = Guid.NewGuid().ToString();
                        Page.Session["CurrentRequestCode"] = ViewState["CurrentRequestCode"];
                    }
                }

                // The cube is looked up again here, in case it changed since PreLoad, and
                // reassigned only when it differs.
                TCyriTia c = Page.FindControl(CubeID) as TCyriTia;
                if (c == null) c = FindControlRecursive(null, CubeID) as TCyriTia;
                if (Cube != c) Cube = c;
                EnsureStateRestored();
                FillToolbox(Buttons);
            }
            catch (Exception ex)
            {
                callbackException = ex;
            }
        }

        /// <summary>
        /// Allows altering the contents of the standard context menus.
        /// </summary>
        [Description("Allows altering the contents of the standard context menus"), Category("Behavior")]
        public event ShowRIAContextMenuEventHandler OnShowContextMenu;

        /// <summary>
        /// Raises OnShowContextMenu with the cell and the menu so handlers can edit the menu; with
        /// no subscribers nothing happens.
        /// </summary>
        internal override void OnFillCustomMenu(TGenericMenu mnu, ICell cell)
        {
            if (OnShowContextMenu != null)
            {
                var e = new ShowRIAContextMenuEventArgs(cell, mnu);
                OnShowContextMenu(this, e);
            }
        }

        /// <summary>
        /// Creates client code Silverlight class,
        /// used to embed to the HTML.
        /// </summary>
        private RiaHost _slClient;

        protected override void OnPreRender(System.EventArgs e)
        {
            try
            {
                // _slClient exists only when CreateChildControls ran outside report mode, so the
                // size is set only when it is present.
                if (_slClient != null)
                {
                    _slClient.Width = new Unit("100%");
                    _slClient.Height = new Unit("100%");
                }
                base.OnPreRender(e);
                if (!DesignMode)
                {
                    // On a full request, an error deferred from init, load or postback handling is
                    // thrown here so the page reports it.
                    if (!Page.IsCallback && callbackException != null)
                        throw callbackException;

                    if (Active)
                    {
                            InitSessionData();
                    }

                    // Appends the URL-encoded initial response to the init parameters that
                    // CreateChildControls started, for example "Name=Chart1" becomes
                    // "Name=Chart1,Data=<encoded>".
                    if (!IsReportMode)
                        _slClient.InitParameters += ",Data=" + Page.Server.UrlEncode(MakeResponse(true));
                }
            }
            catch (Exception ex)
            {
                // Because && binds tighter than ||, the exception is rethrown when it is the
                // deferred one, or when the request is a runtime non-callback; in a callback or in
                // design mode it is stored for later.
                if (ex == callbackException || !DesignMode && !Page.IsCallback) throw;
                callbackException = ex;
            }
        }

        /// <summary>
        /// Pivots selected measure to the destinatory area of axes layout.
        /// </summary>
        /// <param name="Source">Pivoted measure</param>
        /// <param name="DestArea">Destinatory area</param>
        /// <returns>Result measure group (can be the measure itself)</returns>
        public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea)
        {
            // Delegates with no destination measure group.
            return Pivoting(Source, DestArea, null);
        }

        /// <summary>
        /// Pivots selected measure to the destinatory measure group and area of axes layout.
        /// </summary>
        /// <param name="Source">Pivoted measure</param>
        /// <param name="DestArea">Destinatory area</param>
        /// <param name="destMeasureGroup">Destinatory measure group</param>
        /// <returns>Result measure group (can be the measure itself)</returns>
        public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea, TMeasureGroup destMeasureGroup)
        {
            // Delegates to the four-argument overload with a null final argument.
            return Pivoting(Source, DestArea, destMeasureGroup, null);
        }

        /// <summary>
        /// Pivots measure out of measure this layout area.
        /// </summary>
        /// <param name="measure">Measure to pivot</param>
        /// <param name="from">Origin layout area</param>
        public void PivotingOut(TMeasure measure, TLayoutArea from)
        {
            // Delegates with true as the second argument.
            PivotingOut(measure, true, from);
        }

        /// <summary>
        /// Method which is inherited from the WebControl 
        /// to generate the whole control design by the means of child controls tree.
        /// </summary>
        protected override void CreateChildControls()
        {
            // Existing children are cleared first, so repeated calls never add a second host.
            Controls.Clear();
            if (!IsReportMode)
            {
                // In design mode the host is created but not added, and it has no source; in
                // report mode no host exists at all.
                _slClient = new RiaHost();
                _slClient.Windowless = Windowless;
                _slClient.EnableViewState = false;
                // The host ID is derived from UniqueID, so it stays unique when the chart is
                // placed in a naming container.
                _slClient.ID = UniqueID + "_sl";
                if (!DesignMode)
                {
                    _slClient.Source = ImageUrl("SydeMex.CyriTia.Silverlight.Embedded.xap");
                    Controls.Add(_slClient);
                    _slClient.InitParameters = "Name=" + UniqueID;
                }
            }
            ChildControlsCreated = true;
        }

        /// <summary>
        /// Builds the serialized reply from the shared request state. currentAction chooses the
        /// main payload, and callbackData refines the default case. Pivot data is added on init or
        /// after a refresh. The dictionary, appearance and toolbox are added only when isInit is
        /// true.
        /// </summary>
        internal override string MakeResponse(bool isInit)
        {
            var r = new OLAPResponse();
            // The request GUID is echoed so the client can pair the reply with its request.
            r.RequestGuid = currentRequestGuid;

            switch (currentAction)
            {
                case OLAPAction.oaGetCubeStructure:
                    // The structure payload is built only when the cube provides MSAS connection
                    // info; otherwise the reply carries no structure.
                    var hier = Cube as IMSASConnectionInfoProvider;
                    if (hier != null)
                        r.Init(hier, currentActionString);
                    break;
                case OLAPAction.oaDisplayCellInfo:
                case OLAPAction.oaAddOrder:
                    // The menu built by MakeMenu, MakeMeaserMenu or MakeFilterMenu during the
                    // callback is sent back.
                    r.Init(mnu, this);
                    break;
                case OLAPAction.oaGetMembers:
                    r.Init(memberCallbackData, this);
                    break;
                case OLAPAction.oaGetXML:
                    switch (currentActionString)
                    {
                        // Only "XMLString" is recognized; any other string leaves the reply
                        // without an XML payload.
                        case "XMLString":
                            r.Init(Serializer.XMLString, this);
                            break;
                    }
                    break;
                default:
                    // The first response always carries the full cellset. Later replies depend on
                    // callbackData: data and refresh send the cellset, drillthrough sends the
                    // table, and cdRefreshAll matches no case, so no main payload is added.
                    if (isInit)
                        r.Init(CellSet, this, isInit);
                    else
                        switch (callbackData)
                        {
                            case CallbackData.cdData:
                            case CallbackData.cdRefreshControl:
                                r.Init(CellSet, this);
                                break;
                            case CallbackData.cdDrillthrough:
                                r.Init(callbackTableData, this);
                                break;
                        }
                    break;
            }
            if ((callbackData == CallbackData.cdRefreshControl) || isInit)
                r.InitPivotData(this);
            if (isInit)
            {
                r.InitDictionary(this);
                r.InitAppearance(this, ChartSettings, VisiblePanels);
                r.InitToolbox(ToolBox, this);
            }
            return OLAPResponse.GetSendData(r);
        }

        /// <summary>
        /// Occurs when a new cell is about to be output to client (for constant cells only).
        /// </summary>
        public event DrawCellEventHandler DrawCell;

        /// <summary>
        /// Returns null when nobody subscribes or the cell is not a constant cell; otherwise it
        /// returns the same args after the handlers ran, so the caller can read their changes.
        /// </summary>
        internal override DrawCellEventArgs OnDrawCell(ICell cell)
        {
            if (this.DrawCell == null || cell.CellType != TCellType.ctConstant)
                return null;
            DrawCellEventArgs e = new DrawCellEventArgs(cell);
            this.DrawCell(this, e);
            return e;
        }

        string ICallbackEventHandler.GetCallbackResult()
        {
            // ASP.NET calls RaiseCallbackEvent before this method, so an error stored there or
            // earlier in the page cycle is returned as an error response.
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

        /// <summary>
        /// Cell action callback event.
        /// All visualization events (sorting, drillthrough, etc) are handlers here.
        /// Triggered by the client-side Silverlight user interaction.
        /// </summary>
        /// <param name="eventArgument">Client-side arguments</param>
        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            // After an earlier failure the callback is skipped and the stored error is kept for
            // GetCallbackResult.
            if (callbackException != null) return;
            try
            {
                // Unpacks the zipped argument and stores the GUID, action and action string in
                // fields that MakeResponse reads.
                var r = OLAPRequest.GetUnZipData(eventArgument);
                currentRequestGuid = r.RequestGuid;
                currentAction = r.Action;
                currentActionString = r.StringAction;

                ICell cell = null;
                if (r.Cell != null)
                {
                    int row, col;
                    // Math.DivRem puts the quotient into col and the remainder into row; with
                    // ColumnCount 5 and CellIndex 12, col is 2 and row is 2.
                    col = Math.DivRem(r.Cell.CellIndex, FCellSet.ColumnCount, out row);
                    cell = CellSet[row, col];
                }
                // When repaintNotRequired stays true, ApplyChanges runs after the switch.
                // Query-style actions (structure, menus, members, XML, export) set it to false.
                bool repaintNotRequired = true;
                switch (r.Action)
                {
                    case OLAPAction.oaGetCubeStructure:
                        repaintNotRequired = false;
                        break;
                    case OLAPAction.oaDisplayCellInfo:
                        // Without a cell, the measure menu is built instead of the cell menu.
                        if (cell != null)
                            MakeMenu(cell);
                        else
                            MakeMeaserMenu();
                        repaintNotRequired = false;
                        break;
                    case OLAPAction.oaAddOrder:
                        MakeFilterMenu(r.StringAction);
                        repaintNotRequired = false;
                        break;
                    case OLAPAction.oaGetMembers:
                        HandleMembersCallback(r.StringAction);
                        repaintNotRequired = false;
                        break;
                    case OLAPAction.oaGetXML:
                        repaintNotRequired = false;
                        break;
                    case OLAPAction.oaApplyFilter:
                        ApplyMemberFilter(r);
                        break;
                    case OLAPAction.oaLoadStateStream:
                        UploadStateFile(r.StateFile);
                        break;
                    case OLAPAction.oaApplyMemberFilter:
                        ApplyChartMemberFilter(r.Members);
                        break;
                    case OLAPAction.oaSpecialAction:
                        // The handlers are tried in order and the first one that returns true
                        // stops the chain; when none claims the action, the exception below is
                        // stored as the callback error.
                        bool handled = HandleDataCallback(r.StringAction) 
                            || HandlePivotCallback(r.StringAction, cell) 
                            || HandleSpecialCallback(r.StringAction);
                        if (!handled)
                            throw new Exception("Action isn't handled: " + r.StringAction);
                        break;
                    case OLAPAction.oaExportTo:
                        ExportData(r);
                        repaintNotRequired = false;
                        break;
                }
                if (repaintNotRequired) ApplyChanges();
            }
            catch (Exception ex)
            {
                callbackException = ex;
                // The raw argument is kept with the exception, so the error response can refer to
                // the request that failed.
                callbackExceptionData = new Dictionary<string, string>(1);
                callbackExceptionData.Add("eventArgument", eventArgument);
            }
        }

        /// <summary>
        /// Handles "dodrillthrough" arguments split on '|': part 1 indexes the cell's cube actions,
        /// and parts 2 and 3 are passed in that order to the CellSet indexer. For example
        /// "dodrillthrough|0|3|1" uses action 0 on CellSet[3, 1]. Any other first part returns
        /// false.
        /// </summary>
        private bool HandleSpecialCallback(string eventArgument)
        {
            string[] callbackParts = eventArgument.Split('|');
            switch (callbackParts[0])
            {
                case "dodrillthrough":
                    var fc = CellSet[Convert.ToInt32(callbackParts[2]), Convert.ToInt32(callbackParts[3])] as IDataCell;
                    // When the addressed cell is not a data cell, a full refresh is requested and
                    // the action still counts as handled.
                    if (fc == null)
                    {
                        callbackData = CallbackData.cdRefreshAll;
                        return true;
                    }
                    var cubeAction = fc.CubeActions[Convert.ToInt32(callbackParts[1])];
                    // The drillthrough table is placed in a DataSet so DoDrillthrough receives it,
                    // while callbackTableData keeps a reference that MakeResponse can send.
                    DataSet rDataSet = new DataSet();
                    callbackTableData = new DataTable();
                    rDataSet.Tables.Add(callbackTableData);
                    FEngine.Drillthrough(callbackTableData, cubeAction.Expression);
                    // When DoDrillthrough returns false, the table itself goes to the client; when
                    // it returns true, only a full refresh is requested.
                    if (!DoDrillthrough(rDataSet))
                    {
                        callbackData = CallbackData.cdDrillthrough;
                    }
                    else
                        callbackData = CallbackData.cdRefreshAll;
                    return true;
            }
            return false;
        }

        /// <summary>
        /// Cell action post-back event.
        /// All visualization events (sorting, drillthrough, etc) are handlers here.
        /// Triggered by the client-side Silverlight user interaction.
        /// </summary>
        /// <param name="eventArgument">Client-side arguments</param>
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            // Follows the same deferral pattern as RaiseCallbackEvent: it skips after an earlier
            // error and stores any new one with its argument.
            if (callbackException != null) return;
            try
            {
                RaiseZIPDataMethod(eventArgument);
            }
            catch (Exception ex)
            {
                callbackException = ex;
                callbackExceptionData = new Dictionary<string, string>(1);
                callbackExceptionData.Add("eventArgument", eventArgument);
            }
        }

        internal override void HandlePostback(string eventArgument)
        {
            base.HandlePostback(eventArgument);
        }

        /// <summary>
        /// Postback counterpart of RaiseCallbackEvent. It also copies the chart-type settings from
        /// the request, and it reads the cell by the Col and Row fields rather than by a flat
        /// index.
        /// </summary>
        internal override void RaiseZIPDataMethod(string eventArgument)
        {
            var r = OLAPRequest.GetUnZipData(eventArgument);
            currentAction = r.Action;
            currentActionString = r.StringAction;
            this.FChartTypes = r.ChartTypes;
            this._ChartsType = r.ChartsType;
            ICell cell = null;
            if (r.Cell != null)
                cell = CellSet[r.Cell.Col, r.Cell.Row];
            // The action string is split on '|', and its first two parts decide whether the
            // request is routed as a simple postback.
            string[] actionParts = currentActionString.Split(new char[] { '|' });

            // When the first part is in except and the second is not in exportFormat, the raw
            // action string goes to RaiseSimpleMethod and no request handling below takes place.
            if (except.Contains(actionParts[0]) && !exportFormat.Contains<string>(actionParts[1]))
            {
                RaiseSimpleMethod(currentActionString);
                return;
            }
            // Has the same role as repaintNotRequired in the callback path: ApplyChanges runs
            // unless a query-style action clears it.
            bool applyRequired = true;
            switch (r.Action)
            {
                case OLAPAction.oaGetCubeStructure:
                    applyRequired = false;
                    break;

                case OLAPAction.oaDisplayCellInfo:
                    MakeMenu(cell);
                    applyRequired = false;
                    break;

                case OLAPAction.oaAddOrder:
                    MakeFilterMenu(r.StringAction);
                    applyRequired = false;
                    break;

                case OLAPAction.oaGetMembers:
                    HandleMembersCallback(r.StringAction);
                    applyRequired = false;
                    break;

                case OLAPAction.oaApplyFilter:
                    ApplyMemberFilter(r);
                    break;

                case OLAPAction.oaLoadStateStream:
                    UploadStateFile(r.StateFile);
                    break;

                case OLAPAction.oaApplyMemberFilter:
                    ApplyChartMemberFilter(r.Members);
                    break;

                case OLAPAction.oaSpecialAction:
                    {
                        bool flag = ((this.HandleDataCallback(r.StringAction) || this.HandlePivotCallback(r.StringAction, cell)) || this.HandleSpecialCallback(r.StringAction));
                        if (!flag)
                        {
                            throw new Exception("Action isn't handled: " + r.StringAction);
                        }
                        break;
                    }

                case OLAPAction.oaExportTo:
                    this.ExportData(r);
                    applyRequired = false;
                    break;
            }
            if (applyRequired)
                this.ApplyChanges();
        }

        /// <summary>
        /// Passes the argument directly to the base postback handling.
        /// </summary>
        internal override void RaiseSimpleMethod(string eventArgument)
        {
            base.HandlePostback(eventArgument);
        }

    }
}
