/*
 * Connects a Silverlight OLAP chart client to the server-side cube for ASP.NET pages and supplies
 * the matching design-time support. Client requests reach the control either as callbacks or as
 * postbacks, are unzipped into an OLAPRequest and are dispatched by action. Data-changing actions
 * end in ApplyChanges, and MakeResponse then packs the chart cellset, menus, filters or
 * drillthrough tables into an OLAPResponse. The callback path keeps its state in instance fields
 * between the two ASP.NET callback steps: the current action, the callback data kind and any
 * caught exception. The designer classes cache their action lists on first use and clear them on
 * disposal.
 */
namespace SydeMex.CyriTia.Web {
  #region Imports

  using System;
  using System.Data;
  using System.Web;
  using System.Web.UI;
  using System.Drawing;
  using System.Linq;
  using System.Collections.Generic;
  using System.ComponentModel;
  using System.ComponentModel.Design;
  using System.IO;
  using System.Runtime.CompilerServices;
  using SydeMex.CyriTia;
  using SydeMex.CyriTia.Common;
  using System.Security.Permissions;
  using System.Web.UI.WebControls;
  using System.Web.Security;

  #endregion

  #region TOLAPChart

  /// <summary>
  /// The control for displayng OLAP-slice as a set of charts.
  /// </summary>
  [DisplayName("CyriTia Silverlight OLAP Chart - ASP.NET part")]
  [ToolboxBitmap(typeof(SilverlightOLAPChart), "Ria_OLAPCHART.bmp")]
  [DefaultProperty("CubeID")]
  [Bindable(true)]
  [Description("The control for displayng OLAP-slice as a set of charts.")]
  [AspNetHostingPermission(SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  [AspNetHostingPermission(SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  [Designer(typeof(SydeMex.CyriTia.Web.Design.SilverlightOLAPControlDesigner))]
  public class SilverlightOLAPChart : SilverlightOLAPControl<TExportOptionsChart>, ICallbackEventHandler, IPostBackEventHandler {

 #region TOLAPChartGeneric

    /// <summary>
    /// Read-only; the persisted content of the panel settings object is edited in place instead of
    /// the property being replaced.
    /// </summary>
    [NotifyParentProperty(true)]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [Description("")]
    [Category("Styles")]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
    public ChartVisiblePanels VisiblePanels {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fVisiblePanels; }
    }

    private ChartVisiblePanels fVisiblePanels = new ChartVisiblePanels();

    /// <summary>
    /// Restores the streamed page state when its tag is met, and then lets that state re-attach
    /// itself to this control; every other tag goes to the base reader.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void ReadByDerivedClass(Tags tag, BinaryReader reader) {
      switch (tag) {
        case Tags.tagVisiblePanels : {
          TStreamUtils.ReadStreamedObject(reader, PageState);
          PageState.RestoreAfterSerialization(this);
          break;
        } // case Tags.tagVisiblePanels
        default: {
          base.ReadByDerivedClass(tag, reader);
          break;
        }
      } //switch
    }

    /// <summary>
    /// Writes the page state under the visible-panels tag before the base data, so
    /// ReadByDerivedClass meets that tag while it walks the stream.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void WriteStreamedObjectByDerivedClass(BinaryWriter writer) {
      TStreamUtils.WriteStreamedObject(writer, PageState, Tags.tagVisiblePanels);
      base.WriteStreamedObjectByDerivedClass(writer);
    }

    #endregion

    #region CreateChartArea

    /// <summary>
    /// Fills the client cell's chart areas with one area per chart of the cell; cells that are not
    /// chart cells keep whatever ChartAreas the client cell already had.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void InitChartAreas(
      RCell rcell,
      ICell cell) {
      if (cell is IChartCell) {
        var chartCell = (IChartCell)cell;
        rcell.ChartAreas = chartCell.Charts.Select(item => item.CreateChartArea()).ToArray();
      }
    }

    #endregion


    /// <summary>
    /// Always true for this control.
    /// </summary>
    internal override bool IsEval {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return true; }
    }

    /// <summary>
    /// Copies the chart-specific axes and member sets from the server cellset into the client
    /// cellset, and then builds a lookup from member unique names to display names.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void InitChartCellset(RCellset rcellset) {
      var chartCellSet = CellSet as TChartCellSet;

      // Leaves the client cellset untouched when the cellset was not created as a TChartCellSet.
      if (chartCellSet == null) return;
      // Each axis is copied only when both its descriptor and the descriptor's axis exist; the
      // others keep their default values on the client cellset.
      if (chartCellSet.SizeAxisDescriptor != null && chartCellSet.SizeAxisDescriptor.Axis != null)
        rcellset.SizeAxis = chartCellSet.SizeAxisDescriptor.Axis.CreateChartAxis();
      if (chartCellSet.ColorAxisDescriptor != null && chartCellSet.ColorAxisDescriptor.Axis != null)
        rcellset.ColorAxis = chartCellSet.ColorAxisDescriptor.Axis.CreateChartAxis();
      if (chartCellSet.ShapeAxisDescriptor != null && chartCellSet.ShapeAxisDescriptor.Axis != null)
        rcellset.ShapeAxis = chartCellSet.ShapeAxisDescriptor.Axis.CreateChartAxis();
      if (chartCellSet.XAxisDescriptor != null && chartCellSet.XAxisDescriptor.Axis != null)
        rcellset.XAxis = chartCellSet.XAxisDescriptor.Axis.CreateChartAxis();
      // Yields one client Y axis per chart area of the Y-axes descriptor.
      if (chartCellSet.YAxesDescriptor != null && chartCellSet.YAxesDescriptor.ChartAreas.Count > 0)
        rcellset.YAxes = chartCellSet.YAxesDescriptor.ChartAreas.Select(item => item.Axis.CreateChartAxis()).ToArray();
      // Row and column chart members are nested lists, so each inner list is converted on its own
      // into ClientMember objects.
      if (chartCellSet.fRowChartMembers != null)
        rcellset.RowChartMembers = chartCellSet.fRowChartMembers.Select(item => item.Select(item2 => new ClientMember(item2)).ToList()).ToList();
      if (chartCellSet.fColumnChartMembers != null)
        rcellset.ColumnChartMembers = chartCellSet.fColumnChartMembers.Select(item => item.Select(item2 => new ClientMember(item2)).ToList()).ToList();
      if (chartCellSet.fColorChartMembers != null)
        rcellset.ColorChartMembers = chartCellSet.fColorChartMembers.Select(item => new ClientMember(item)).ToArray();
      if (chartCellSet.fSizeChartMembers != null)
        rcellset.SizeChartMembers = chartCellSet.fSizeChartMembers.Select(item => new ClientMember(item)).ToArray();
      if (chartCellSet.fShapeChartMembers != null)
        rcellset.ShapeChartMembers = chartCellSet.fShapeChartMembers.Select(item => new ClientMember(item)).ToArray();

      // Keyed by unique name; the first display name seen for a name is kept and later duplicates
      // are skipped.
      var uniqnames = new Dictionary<String, string>();
      
      // Sources are read in this order: the first visible level of each details hierarchy, then
      // column levels, then row levels. A member found in both a column and a row level therefore
      // takes its display name from the column level.
      if (AxesLayout.DetailsAxis.Count > 0) {
        foreach (var hier in AxesLayout.DetailsAxis) 
          foreach (TMember member in hier.FirstVisibleLevel().Members) {
            if (!uniqnames.ContainsKey(member.UniqueName))
              uniqnames.Add(member.UniqueName, member.DisplayName);
          }
      }
      
      foreach (TLevel level in AxesLayout.fColumnLevels)
        foreach (TMember member in level.Members) {
            if (!uniqnames.ContainsKey(member.UniqueName))
              uniqnames.Add(member.UniqueName, member.DisplayName);
          }
      foreach (TLevel level in AxesLayout.fRowLevels)
        foreach (TMember member in level.Members) {
            if (!uniqnames.ContainsKey(member.UniqueName))
              uniqnames.Add(member.UniqueName, member.DisplayName);
        }

      // Keys and Values of one Dictionary enumerate in the same order, so the two arrays stay
      // index-aligned. When no members are found, both arrays are left unset.
      if(uniqnames.Count > 0) {
        rcellset.Members2UniqueNames = uniqnames.Keys.ToArray();
        rcellset.Members2DisplayNames = uniqnames.Values.ToArray();
      }
    }
    
    /// <summary>
    /// Constructor.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public SilverlightOLAPChart() {
      // Installs the chart-specific axes layout that InitChartCellset reads through AxesLayout.
      FLayout = new TChartAxesLayout(this);
    }
    
    internal override TCellsetMode CellsetMode 
    { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return TCellsetMode.cmChart; } 
    }
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override TCellSet CreateCellset() {
      // InitChartCellset relies on this returning a TChartCellSet; any other cellset makes that
      // method return early.
      return new TChartCellSet(this);
    }

    /// <summary>
    /// Applies a filter on one hierarchy, found by the request's StringAction, and marks the next
    /// response as a member-filter response so that pivot data is included.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ApplyMemberFilter(OLAPRequest r) {
      callbackData = CallbackData.cbDataMemberFilters;
      var hier = Dimensions.FindHierarchy(r.StringAction);
      // BeginUpdate and EndUpdate bracket all changes, so the hierarchy sees them as one update.
      hier.BeginUpdate();
      // DoSetFilter runs only when the unfetched-members flag actually changes, and it runs before
      // the flag is stored.
      if (hier.UnfetchedMembersVisible != r.RootVisible)
        hier.DoSetFilter(r.RootVisible);
      hier.UnfetchedMembersVisible = r.RootVisible;
      if (r.Members != null) {
        // Members and Visibles are parallel arrays: Visibles[i] applies to the member named by
        // Members[i].
        for (int i = 0; i < r.Members.Length; i++) {
          var member = hier.FindMemberByUniqueName(r.Members[i]);
          // The backing field is first set to the opposite of the requested value, so the Visible
          // assignment always goes from a different value to the requested one.
          member.FVisible = !r.Visibles[i];
          member.Visible = r.Visibles[i];
        }
      }
      hier.EndUpdate();     
    }

    /// <summary>
    /// Always reports true; assigned values are ignored, and the property is hidden from the
    /// designer and from IntelliSense.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    [Browsable(false)]
    public override bool EnableMeasureColorModifiers {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return true; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { }
    }

    /// <summary>
    /// Passes null for the destination measure group.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea) {
      return Pivoting(Source, DestArea, null);
    }

    /// <summary>
    /// Passes null for the fourth argument of the fuller overload.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TMeasureGroup Pivoting(TMeasure Source, TLayoutArea DestArea, TMeasureGroup destMeasureGroup) {
      return Pivoting(Source, DestArea, destMeasureGroup, null);
    }

    /// <summary>
    /// Forwards with true as the middle argument.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void PivotingOut(TMeasure measure, TLayoutArea from) {
      PivotingOut(measure, true, from);
    }

    /// <summary>
    /// Leaves the control with no server-side child controls and marks them as created.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void CreateChildControls() {
      Controls.Clear();
      ChildControlsCreated = true;
    }

    /// <summary>
    /// Picks the response payload from the current action. For other actions the payload comes from
    /// callbackData, or, on the first request, from the full cellset.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override string MakeResponse(bool isInit) {
      var rr = new OLAPResponse();
      rr.RequestGuid = currentRequestGuid;
      switch (currentAction) {
        case OLAPAction.actionGetConnectionInfo: {
          if (Cube is IMSASConnectionInfoProvider) 
            rr.Init((Cube as IMSASConnectionInfoProvider), currentActionString);
          break;
        }
        case OLAPAction.actionMakeMenu :
        case OLAPAction.actionMakeFiltersMenu : {
          rr.Init(mnu, this);
          break;
        }
        case OLAPAction.actionMemberCallback : {
          rr.Init(memberCallbackData, this);
          break;
        }
        case OLAPAction.actionDrillThrough : {
          switch (currentActionString) {
            // Only the "XMLString" action string fills the response; any other action string
            // returns an empty drillthrough response.
            case "XMLString" : { rr.Init(Serializer.XMLString, this); break; }
          } // switch
          break;
        }
        default : {
          if (isInit)
            rr.Init(CellSet, this, isInit); // Initialization of client for first time
          else { 
            // cbChartInfoDialog matches no case here, so the response then carries only the data
            // added below.
            switch (callbackData) {
              case CallbackData.cbData : 
              case CallbackData.cbDataMemberFilters : {
                rr.Init(CellSet, this);
                break;
              }
              case CallbackData.cbDataDrillThrough: {
                rr.Init(callbackTableData, this);
                break;
              }
            }
          }
          break;
        }
      } //switch
      
      // Pivot data travels with the first response and after any member filter change, since
      // filters change the pivot state.
      if (callbackData == CallbackData.cbDataMemberFilters || isInit) 
        rr.InitPivotData(this);
      
      // The dictionary, appearance with the visible panels and the toolbox are sent only once, on
      // initialization.
      if (isInit) {
        rr.InitDictionary(this);
        rr.InitAppearance(this, null, VisiblePanels);
        rr.InitToolbox(ToolBox, this);
      }
      return OLAPResponse.GetSendData(rr);
    }

    /// <summary>
    /// ASP.NET calls this after RaiseCallbackEvent, so an exception stored there is turned into an
    /// error response instead of normal data.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    string ICallbackEventHandler.GetCallbackResult() {
      if (callbackException != null) 
        return MakeErrorResponse(callbackException);
      try {
        return MakeResponse(false);
      } 
      catch (Exception ex) {
        return MakeErrorResponse(ex);
      }
    }

    /// <summary>
    /// First step of an ASP.NET callback: decodes the request, runs its action and stores any
    /// exception for GetCallbackResult.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void ICallbackEventHandler.RaiseCallbackEvent(String eventArgument) {
      // Once an exception is stored, later events in the same request are skipped.
      if (callbackException != null)
        return;
      try {
        OLAPRequest rr = OLAPRequest.GetUnZipData(eventArgument);
        currentRequestGuid = rr.RequestGuid;
        currentAction = rr.Action;
        currentActionString = rr.StringAction;
        ICell cell = null;
        if (rr.Cell != null) {
          // The quotient goes into c and the remainder into r; with CellIndex 7 and 3 columns, c
          // is 2 and r is 1, giving CellSet[1, 2]. The remainder is passed first, in the same
          // order RaiseZIPDataMethod passes Col before Row.
          int r, c = Math.DivRem(rr.Cell.CellIndex, FCellSet.ColumnCount, out r);
          cell = CellSet[r, c];
        }
        // Read-only actions set this to false, so ApplyChanges runs only for actions that change
        // the layout or filters.
        bool doMakeStateData = true;
        switch (rr.Action) {
          case OLAPAction.actionGetConnectionInfo : { 
            doMakeStateData = false; 
            break; 
          }
          case OLAPAction.actionMakeMenu: {
            // Without a target cell, the measure menu is built.
            if (cell != null)
              MakeMenu(cell);
            else	
              MakeMeaserMenu();
            doMakeStateData = false;
            break; 
          }
          case OLAPAction.actionMakeFiltersMenu : {
            MakeFilterMenu(rr.StringAction);
            doMakeStateData = false;
            break;
          }
          case OLAPAction.actionMemberCallback : {
            HandleMembersCallback(rr.StringAction);
            doMakeStateData = false;
            break;
          }
          case OLAPAction.actionDrillThrough: {
            doMakeStateData = false; // data direct is transferred
            break;
          }
          case OLAPAction.actionRequestMemberFilter : {
            ApplyMemberFilter(rr);
            break;
          }
          case OLAPAction.actionUploadMetafile: {
            UploadStateFile(rr.StateFile);
            break;
          }
          case OLAPAction.actionRequestChartMemberFilter : {
            ApplyChartMemberFilter(rr.Members);
            break;
          }
          case OLAPAction.actionCallbackData : {
            // The three handlers are tried in order, and the || operators stop at the first one
            // that accepts the action string; if none does, the exception is stored like any other
            // failure.
            bool rez = HandleDataCallback(rr.StringAction);
            rez = rez || HandlePivotCallback(rr.StringAction, cell);
            rez = rez || HandleSpecialCallback(rr.StringAction);
            if (!rez)
              throw new Exception("Action isn't handled: " + rr.StringAction);
            break;
          }
          case OLAPAction.actionExportData: {
            ExportData(rr);
            doMakeStateData = false; // data direct is transferred
            break;
          }
        }
        if (doMakeStateData)
          ApplyChanges();
      } 
      catch (Exception ex) {
        // The raw event argument is kept with the exception for the error response.
        callbackException = ex;
        callbackExceptionData = new Dictionary<String, String>(1);
        callbackExceptionData.Add("eventArgument", eventArgument);
      }
    }

    /// <summary>
    /// Handles "dodrillthrough|actionIndex|x|y" strings: the third and fourth parts pick the cell,
    /// and the second picks the cube action.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private bool HandleSpecialCallback(String eventArgument) {
      String[] ss = eventArgument.Split('|');
      if (ss[0] == "dodrillthrough") {
        var dataCell = CellSet[Convert.ToInt32(ss[2]), Convert.ToInt32(ss[3])] as IDataCell;
        // A cell that is not a data cell ends in the chart info dialog without running a query.
        if (dataCell == null) {
          callbackData = CallbackData.cbChartInfoDialog;
          return true;
        }
        var act = dataCell.CubeActions[Convert.ToInt32(ss[1])];
        var ds = new DataSet();
        // The table is added to a new DataSet before being filled, so DoDrillthrough receives it
        // inside that DataSet.
        callbackTableData = new DataTable();
        ds.Tables.Add(callbackTableData);
        FEngine.Drillthrough(callbackTableData, act.Expression);
        // When DoDrillthrough returns false, the filled table is sent to the client; otherwise the
        // dialog response is used.
        if (!DoDrillthrough(ds))
          callbackData = CallbackData.cbDataDrillThrough;
        else
          callbackData = CallbackData.cbChartInfoDialog;
        return true;
      }
      return false;
    }

    /// <summary>
    /// Postbacks follow the same exception rule as callbacks and are routed through
    /// RaiseZIPDataMethod.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void IPostBackEventHandler.RaisePostBackEvent(String eventArgument) {
      if (callbackException != null) 
        return;
      try {
        ((RiaOLAPControl)this).RaiseZIPDataMethod(eventArgument);
      } 
      catch (Exception ex) {
        callbackException = ex;
       callbackExceptionData = new Dictionary<String, String>(1);
       callbackExceptionData.Add("eventArgument", eventArgument);
      }
    }
    
    /// <summary>
    /// Adds nothing to the base handling.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void HandlePostback(string eventArgument) {
      base.HandlePostback(eventArgument);
    }

    /// <summary>
    /// Postback counterpart of RaiseCallbackEvent. It does not record the request GUID and has no
    /// drillthrough case, and a menu request here always goes to MakeMenu, even without a cell.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void RaiseZIPDataMethod(string eventArgument) {
      OLAPRequest rr = OLAPRequest.GetUnZipData(eventArgument);
      currentAction = rr.Action;
      currentActionString = rr.StringAction;
      ICell cell = null;
      if (rr.Cell != null) 
        cell = CellSet[rr.Cell.Col, rr.Cell.Row];
      String[] ss = currentActionString.Split('|');
      // Thanks to short-circuit evaluation, ss[1] is read only when the first part is in except.
      // Such actions, unless their second part is an export format, skip the dispatch below and
      // take the plain postback path.
      if (except.Contains(ss[0]) && !exportFormat.Contains(ss[1])) {
        ((RiaOLAPControl)this).RaiseSimpleMethod(currentActionString);
        return;
      }
      bool doMakeStateData = true;
      switch (rr.Action) {
        case OLAPAction.actionGetConnectionInfo : { 
          doMakeStateData = false; 
          break; 
        }
        case OLAPAction.actionMakeMenu: {
          MakeMenu(cell);
          doMakeStateData = false;
          break; 
        }
        case OLAPAction.actionMakeFiltersMenu : {
          MakeFilterMenu(rr.StringAction);
          doMakeStateData = false;
          break;
        }
        case OLAPAction.actionMemberCallback : {
          HandleMembersCallback(rr.StringAction);
          doMakeStateData = false;
          break;
        }
        case OLAPAction.actionRequestMemberFilter : {
          ApplyMemberFilter(rr);
          break;
        }
        case OLAPAction.actionUploadMetafile: {
          UploadStateFile(rr.StateFile);
          break;
        }
        case OLAPAction.actionRequestChartMemberFilter : {
          ApplyChartMemberFilter(rr.Members);
          break;
        }
        case OLAPAction.actionCallbackData : {
          bool rez = HandleDataCallback(rr.StringAction);
          rez = rez || HandlePivotCallback(rr.StringAction, cell);
          rez = rez || HandleSpecialCallback(rr.StringAction);
          if (!rez)
            throw new Exception("Action isn't handled: " + rr.StringAction);
          break;
        }
        case OLAPAction.actionExportData: {
          ExportData(rr);
          doMakeStateData = false; // data direct is transferred
          break;
        }
      }
      // Actions that changed state are applied before the response is built.
      if (doMakeStateData)
        ApplyChanges();
    }

    /// <summary>
    /// Sends the action string to the base postback handler, bypassing this class's HandlePostback
    /// override.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void RaiseSimpleMethod(string eventArgument) {
      base.HandlePostback(eventArgument);
    }
  }

  #endregion
}

namespace SydeMex.CyriTia.Web.ChartDesign {

  using System;
  using System.Web;
  using System.ComponentModel;
  using System.Drawing.Design;
  using System.ComponentModel.Design;
  using System.Web.UI;
  using System.Web.UI.Design;
  using SydeMex.CyriTia.Web;
  using SydeMex.CyriTia.Web.Design;
  using System.Runtime.CompilerServices;

  #region TOLAPChartActionList

  /// <summary>
  /// Adds no chart-specific items; it returns the base action items as they are.
  /// </summary>
  internal class TOLAPChartActionList : TOLAPControlActionList {
    
    [MethodImpl(MethodImplOptions.NoInlining)]
    public TOLAPChartActionList(IComponent component) : base(component) { }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override DesignerActionItemCollection GetSortedActionItems() {
      DesignerActionItemCollection items = base.GetSortedActionItems();
      return items;
    }
  }

  #endregion

  #region ZalreLinCompositeControlDesigner

  /// <summary>
  /// Adds a reference to the "SydeMex.CyriTia.Web.Chart" name after the base control references are
  /// ensured.
  /// </summary>
  internal class ZalreLinCompositeControlDesigner : RSCompositeControlDesigner {

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal override void EnsureControlReferences() {
      base.EnsureControlReferences();
      base.EnsureReferences(new String[] { "SydeMex.CyriTia.Web.Chart" });
    }

  }

  #endregion

  #region TOLAPChartGenericDesigner

  internal class TOLAPChartGenericDesigner : ZalreLinCompositeControlDesigner {

    /// <summary>
    /// Holds the designed component cast to TOLAPGridGeneric; the cast in Initialize throws for any
    /// other component.
    /// </summary>
    private TOLAPGridGeneric fChart;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Initialize(IComponent component) {
      fChart = (TOLAPGridGeneric)component;
      base.Initialize(component);
    }

    private DesignerActionListCollection actionLists;

    /// <summary>
    /// Built on first access and cached, with the chart action list placed before the common one;
    /// Dispose clears the cache.
    /// </summary>
    public override DesignerActionListCollection ActionLists {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        if (actionLists == null) {
          actionLists = new DesignerActionListCollection();
          actionLists.Add(new TOLAPChartActionList(Component));
          actionLists.Add(new CommonActionList(Component));
        }
        return actionLists;
      }
    }

    /// <summary>
    /// Drops the component and action list references before the base dispose.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing) {
      fChart = null;
      actionLists = null;
      base.Dispose(disposing);
    }

  }

  #endregion

  #region TOLAPChartDesigner

  internal class TOLAPChartDesigner : ZalreLinCompositeControlDesigner {

    /// <summary>
    /// Declared as TOLAPGridGeneric but assigned through a cast to RiaOLAPChart, so Initialize
    /// accepts only RiaOLAPChart components.
    /// </summary>
    private TOLAPGridGeneric fChart;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void Initialize(IComponent component) {
      fChart = (RiaOLAPChart)component;
      base.Initialize(component);
    }

    private DesignerActionListCollection actionLists;

    /// <summary>
    /// Same lazy caching as in TOLAPChartGenericDesigner: the two action lists are created once per
    /// designer instance.
    /// </summary>
    public override DesignerActionListCollection ActionLists {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get {
        if (actionLists == null) {
          actionLists = new DesignerActionListCollection();
          actionLists.Add(new TOLAPChartActionList(Component));
          actionLists.Add(new CommonActionList(Component));
        }
        return actionLists;
      }
    }

    /// <summary>
    /// Clears both cached references, then lets the base designer dispose.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void Dispose(bool disposing) {
      fChart = null;
      actionLists = null;
      base.Dispose(disposing);
    }

  }

  #endregion
}
