/*
 * Hosts an embedded Silverlight client inside a div and serves it OLAP data through ASP.NET client
 * callbacks and postbacks. During the page lifecycle the grid creates the Silverlight host and the
 * export component, finds its cube by CubeID, restores state, registers client script, and in
 * PreRender puts the first serialized response into the host's init parameters. Later callbacks
 * arrive in RaiseCallbackEvent, which decodes an OLAPRequest, records the action and changes the
 * layout. GetCallbackResult then serializes the answer through MakeResponse. Exceptions raised
 * along the way are stored in callbackException and reported in the next response instead of
 * breaking the callback.
 */
using System;
using System.Web.UI;

using System.ComponentModel;

using System.Collections.Generic;
using System.Linq;
using System.Drawing;
using System.Drawing.Design;

using System.Web;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Reflection;

using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
/// <summary>
/// The class for displaying and manipulating the cube structure and the data of the current OLAP slice
/// </summary>
  [DisplayName("CyriTia OLAP Grid - Ria version (with an embedded Silverlight appliction")]
  [Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice")]
  [DefaultProperty("CubeID")]
  [Bindable(true)]
  [ToolboxBitmap(typeof(RiaOLAPGrid), "RIA_OLAP_GRID.bmp"), Designer(typeof(Design.TOLAPGridGenericDesigner))]
  [AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  [AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
  public class RiaOLAPGrid : RiaOLAPControl<TExportOptions>, ICallbackEventHandler, IPostBackEventHandler
  {
    #region InnerClasses

    /// <summary>
    /// Pairs an image URI with an ImagePosition; both are set through the constructor and can be
    /// changed later through the properties.
    /// </summary>
    private class ImageLocate
    {
    /// <summary>
    /// The Url of the image for displaying the toolbox button or some Grid state
    /// </summary>
      internal ImageLocate(ImagePosition pos, string uri)
      {
        this.ImageUri = uri;
        this.Position = pos;
      }

      private string fImageUri;

      public string ImageUri
      {
        get { return fImageUri; }
        set { fImageUri = value; }
      }

      private ImagePosition fPosition;

      public ImagePosition Position
      {
        get { return fPosition; }
        set { fPosition = value; }
      }
    }

    #endregion

    #region Properties

    /// <summary>
    /// Created in the constructor; the remaining code here does not read it.
    /// </summary>
    private TToolboxSettings fAppearanceSettings;

    private GridAvailablePanels fAvailablePanels = new GridAvailablePanels();

    private GridSettings fGridSettings = new GridSettings();

    private GridVisiblePanels fVisiblePanels = new GridVisiblePanels();

    /// <summary>
    /// Created in the constructor and added as a child control in CreateChildControls, so the
    /// export events and option properties below can forward to it at any time.
    /// </summary>
    private TOLAPExport fExport;

    /// <summary>
    /// Stays null in report mode, so every use of it must check for null or IsReportMode first.
    /// </summary>
    private RiaHost _slClient;

    /// <summary>
    /// The grid structure (a collection of grid components displayed)
    /// </summary>
    [Category("Appearance"), Description(""), NotifyParentProperty(true),
     DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
     PersistenceMode(PersistenceMode.InnerProperty),
     TypeConverter(typeof(ExpandableObjectConverter))]
    public GridAvailablePanels AvailablePanels
    {
      get { return fAvailablePanels; }
    }

    /// <summary>
    /// Grid appearance properties to be used in the Ria client part of the Grid
    /// </summary>
    [Category("Styles"), Description(""), NotifyParentProperty(true),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
      PersistenceMode(PersistenceMode.InnerProperty),
      TypeConverter(typeof(ExpandableObjectConverter))]
    public GridSettings GridSettings
    {
      get { return fGridSettings; }
      set { fGridSettings = value; }
    }

    /// <summary>
    /// The standard Grid buttons that will be available in the Grid
    /// </summary>
    [Category("Styles"), Description(""), NotifyParentProperty(true),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
      PersistenceMode(PersistenceMode.InnerProperty),
      TypeConverter(typeof(ExpandableObjectConverter))]
    public GridVisiblePanels VisiblePanels
    {
      get { return fVisiblePanels; }
    }

    /// <summary>
    /// Customize exporting the Grid to a desktop version of file formats (using CyriTia Export library)
    /// </summary>
    [Browsable(false),
      DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
    public TOLAPExport Export
    {
      get { return fExport; }
    }

    /// <summary>
    /// The event of specifying the cell format for export to XLS
    /// </summary>
    [Description("The event of specifying the cell format for export to XLS")]
    [DefaultValue(false)]
    [Category("Export")]
    public new event TEventGetXlsFormat OnGetXlsFormat {
      // Handlers are attached straight to the export component, so they stay in effect for exports
      // run through Export.ExportTo.
      add { fExport.OnGetXlsFormat += value; }
      remove { fExport.OnGetXlsFormat -= value; }
    }
    /// <summary>
    /// The event of specifying the cell properties. Appears when specifying the cell properties 
    /// </summary>
    [Description("The event of specifying the cell properties. Appears when specifying the cell properties")]
    [DefaultValue(false)]
    [Category("Export")]
    public event TEventExportCell OnEventExportCell {
      add { fExport.OnEventExportCell += value; }
      remove { fExport.OnEventExportCell -= value; }
    }

    /// <summary>
    /// If True, then it doesn't take into account paging settings defined in Grid
    /// </summary>
    [Category("Export")]
    [Description("If True, then it doesn't take into account paging settings defined in Grid")]
    [DefaultValue(false)]
    [NotifyParentProperty(true)]
    public bool IgnoreGridPaging
    {
      // Forwards to the export component and does not store a value of its own.
      get { return fExport.IgnoreGridPaging; }
      set { fExport.IgnoreGridPaging = value; }
    }

    /// <summary>
    /// Allows customizing the Grid HTML export
    /// </summary>
    [Category("Export")]
    [Description("Customize HTML export")]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TFormatOptionsHTML OptionsHTML
    {
      get { return fExport.OptionsHTML; }
    }

    /// <summary>
    /// Allows customizing the Grid CSV export
    /// </summary>
    [Category("Export")]
    [Description("Customize CSV export")]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TFormatOptionsCSV OptionsCSV
    {
      get { return fExport.OptionsCSV; }
    }

    /// <summary>
    /// Allows customizing the export to an image
    /// </summary>
    [Category("Export")]
    [Description("Customize export to an image")]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TFormatOptionsImage OptionsImage
    {
      get { return fExport.OptionsImage; }
    }

    /// <summary>
    /// Allows customizing the Grid PDF export
    /// </summary>
    [Category("Export")]
    [Description("Customize PDF export")]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TFormatOptionsPDF OptionsPDF
    {
      get { return fExport.OptionsPDF; }
    }

    /// <summary>
    /// Allows customizing the Grid XLS export
    /// </summary>
    [Category("Export")]
    [Description("Customize XLS export")]
    [PersistenceMode(PersistenceMode.InnerProperty)]
    [DesignerSerializationVisibility(DesignerSerializationVisibility.Content), NotifyParentProperty(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public TFormatOptionsXLS OptionsXLS
    {
      get { return fExport.OptionsXLS; }
    }

    #endregion

    /// <summary>
    /// The standard class constructor
    /// </summary>
    public RiaOLAPGrid()
      : base()
    {
      // The layout is created here, so FLayout is never null once the grid exists;
      // ApplyMemberFilter relies on this when it checks the axes.
      FLayout = new TAxesLayout(this);

      fExport = new TOLAPExport();
      fAppearanceSettings = new TToolboxSettings();
    }

    internal override bool IsEval
    {
      // Always true here; RenderBeginTag writes the version notice on every render.
      get { return true; }
    }

    internal override TCellsetMode CellsetMode
    {
      // Cell sets are not cached, so each request builds its cell set again from the current
      // layout.
      get { return TCellsetMode.cmNoCaching; }
    }

    /// <summary>
    /// Creates a CellSet which is used in the Grid
    /// </summary>
    /// <returns>A cell set</returns>
    internal override TCellSet CreateCellset()
    {
      // Each call returns a new cell set bound to this grid.
      return new TCellSet(this);
    }

    /// <summary>
    /// Defines what tag will be created by the Grid on the web-page for displaying the grid HTML.
    /// </summary>
    protected override HtmlTextWriterTag TagKey
    {
      get
      {
        // The grid renders as a div; Render puts the hidden selection div after it.
        return HtmlTextWriterTag.Div;
      }
    }

    /// <summary>
    /// Overridden Init event handler
    /// </summary>
    /// <param name="e"></param>
    protected override void OnInit(EventArgs e)
    {
      // The temporary-folder check needs a live page, so it is skipped at design time.
      if (this.Page != null && !IsDesignMode)
      {
        images.CheckTempAccessibility(Page);
      }
      
      try
      {
        DefinePreferredLang();
        // Child controls are built before base.OnInit, so the Silverlight host and the export
        // component already exist when the base class initializes.
        EnsureChildControls();
        AddCustomButtons(this.Buttons);

        base.OnInit(e);

        // The cube is looked up in PreLoad, after view state is loaded and before Load, so the
        // stored grid state can be restored against it early in the request.
        if (this.Page  != null && !DesignMode)
          Page.PreLoad += delegate(object sender, EventArgs E)
          {
            try
            {
              if (Cube == null)
              {
                // Page.FindControl searches only the page's own naming container; if that fails, a
                // recursive search covers cubes inside nested containers.
                TCyriTia c = this.Page.FindControl(this.CubeID) as TCyriTia;
                if (c == null)
                  c = this.FindControlRecursive(null, this.CubeID) as TCyriTia;

                Cube = c;
              }
              if (Cube != null)
                Cube.DoPreLoad();

              this.EnsureStateRestored();
            }
            catch (Exception ex)
            {
              // The exception is only stored here; OnPreRender rethrows it on normal requests, and
              // GetCallbackResult turns it into an error response on callbacks.
              this.callbackException = ex;
            }
          };
      }
      catch (Exception ex)
      {
        this.callbackException = ex;
      }
    }

    /// <summary>
    /// Overridden Load event handler
    /// </summary>
    /// <param name="e"></param>
    protected override void OnLoad(EventArgs e)
    {
      try
      {
        base.OnLoad(e);

        // Any request that is not a callback drops the grid state kept in session under this
        // control's UniqueID.
        if (!this.Page.IsCallback && this.SessionState != null)
          this.SessionState.Delete(TSessionKey.skGridState, this.UniqueID);

        if (!DesignMode)
        {
          // The saved state file is dropped only on a first page load, so postbacks and callbacks
          // keep it.
          if (this.Page != null && !this.Page.IsPostBack && !this.Page.IsCallback && this.SessionState != null)
            this.SessionState.Delete(TSessionKey.skGridStateFile, this.UniqueID);
          // With control id "G1" the script defines G1_rs, which passes callback data to the
          // Silverlight page found through the context element id, and G1_sc, which sends arg to
          // the server through the standard callback reference.
          string cbRef = Page.ClientScript.GetCallbackEventReference(this, "arg",
              this.UniqueID + "_rs", "context",
              this.UniqueID + "_rs",
              false);
          Page.ClientScript.RegisterClientScriptBlock(GetType(), this.UniqueID,
              @"function " + this.UniqueID + "_rs (data, context) { WebForm_GetElementById(context).Content.Page.ReceiveCallback(data); } " +
              "function " + this.UniqueID + "_sc(arg, context) { " + cbRef + " }", true);
          // The return value is not needed; the call makes ASP.NET emit the postback script the
          // client uses to reach RaisePostBackEvent.
          Page.ClientScript.GetPostBackEventReference(this, "");

          if (!this.Page.IsCallback)
          {
            // A new code is written to both view state and session on each request that is not a
            // callback, so the two always hold the same value after a full page request.
            this.ViewState["CurrentRequestCode"] = Guid.NewGuid().ToString();
            Page.Session["CurrentRequestCode"] = this.ViewState["CurrentRequestCode"];
          }
        }

        // The cube is resolved again on every load, in case the earlier PreLoad lookup failed or
        // the cube control changed.
        TCyriTia c = this.Page.FindControl(this.CubeID) as TCyriTia;
        if (c == null)
          c = FindControlRecursive(null, this.CubeID) as TCyriTia;

        if (Cube != c)
          Cube = c;

        EnsureStateRestored();

        // The toolbox is filled after state is restored, so the buttons match the restored grid.
        FillToolbox(Buttons);
      }
      catch (Exception ex)
      {
        this.callbackException = ex;
      }
    }

    /// <summary>
    /// Overridden PreRender event handler
    /// </summary>
    /// <param name="e"></param>
    protected override void OnPreRender(EventArgs e)
    {
      try
      {
        // The host fills the grid's own div; the grid's Width and Height set the visible size.
        if (_slClient != null)
        {
          _slClient.Width = new Unit("100%");
          _slClient.Height = new Unit("100%");
        }

        base.OnPreRender(e);

        if (!DesignMode)
        {
          // An error stored earlier in the request is rethrown on normal requests so the page
          // shows it; on callbacks it is kept for GetCallbackResult.
          if (!this.Page.IsCallback)
            if (callbackException != null)
              throw callbackException;

          if (Active)
            InitSessionData();

          // InitParameters already holds "Name=<UniqueID>" from CreateChildControls, so the result
          // has the form "Name=G1,Data=<url-encoded response>" and the client receives its first
          // data set without a separate callback.
          if (!IsReportMode)
            _slClient.InitParameters += ",Data=" + this.Page.Server.UrlEncode(MakeResponse(true));
        } 
      }
      catch (Exception ex)
      {
        // The stored exception and any error on a normal request are rethrown; other errors during
        // a callback are stored so the client gets them as an error response.
        if (ex == callbackException || !DesignMode && !Page.IsCallback)
          throw;
        this.callbackException = ex;
      }
    }

    /// <summary>
    /// Overridden CreateChildControls event handler.
    /// The RIA host object is created here.
    /// </summary>
    protected override void CreateChildControls()
    {
      // Clearing first keeps repeated calls from adding a second host or a second export
      // component.
      Controls.Clear();

      if (!IsReportMode)
      {
        _slClient = new RiaHost();
        this._slClient.Windowless = this.Windowless;
        _slClient.EnableViewState = false;
        // The host id is the grid's UniqueID plus "_sl".
        _slClient.ID = this.UniqueID + "_sl";
        if (!DesignMode)
        {
          // The package URL comes from ImageUrl, the same helper that resolves the grid's other
          // resources.
          _slClient.Source = ImageUrl("SydeMex.CyriTia.Silverlight.Embedded.xap");

          this.Controls.Add(_slClient);
          // The client reads Name to know which grid's script functions to call; OnPreRender
          // appends the Data parameter to this string.
          _slClient.InitParameters = "Name=" + this.UniqueID;
        }
      }
      // The flag is set before the export component is added, so adding it cannot start another
      // CreateChildControls call.
      ChildControlsCreated = true;

      this.Controls.Add(fExport);
      // Export is added in every mode, report and design mode included, so the export settings are
      // always reachable.
      fExport.GridID = this.ID;
      fExport.Grid = this;
    }

    internal override string MakeResponse(bool isInit)
    {
      // The response always carries the request GUID and column widths; the action fills the
      // payload, and the init-only parts are added at the end.
      var resp = new OLAPResponse();
      resp.RequestGuid = currentRequestGuid;
      resp.GridColWidthsSL = GridColWidthsSL;
      switch (currentAction)
      {
        case OLAPAction.Mdx:
          var ci = this.Cube as IMSASConnectionInfoProvider;
          // An MDX response is filled only when the cube can supply MSAS connection info;
          // otherwise it is sent without MDX data.
          if (ci != null)
            resp.Init(ci, this.currentActionString);
          break;
        case OLAPAction.Menu:
        case OLAPAction.Filter:
          resp.Init(mnu, this);
          break;
        case OLAPAction.Members:
          resp.Init(memberCallbackData, this);
          break;
        case OLAPAction.GetXmlLayout:
          // Only the "XMLString" request is answered with the serialized layout; any other string
          // leaves the payload empty.
          switch (currentActionString)
          {
            case "XMLString":
              resp.Init(((TOLAPAxisLayoutSerializer)Serializer).XMLString, this);
              break;
          }
          break;
        default:
          // The initial response always sends the full cell set; on later callbacks callbackData
          // chooses between the cell set and only the updated table data.
          if (isInit)
            resp.Init(CellSet, this, true);
          else
            switch (callbackData)
            {
              case CallbackData.Pivot:
              case CallbackData.Full:
                resp.Init(CellSet, this);
                break;
              case CallbackData.FiltersUpdated:
                resp.Init(callbackTableData, this);
                break;
            }
          break;
      }

      // Pivot data goes out on the initial response and on callbacks marked Full, which
      // ApplyMemberFilter sets.
      if (callbackData == CallbackData.Full || isInit)
        resp.InitPivotData(this);

      // The dictionary, appearance, toolbox and custom column widths are sent only once, in the
      // response written into the host parameters.
      if (isInit)
      {
        resp.InitDictionary(this);
        resp.InitAppearance(this, GridSettings, VisiblePanels);
        resp.InitToolbox(ToolBox, this);
        resp.InitCustomColumnWidths(ColumnWidthSet);
      }

      return OLAPResponse.GetSendData(resp);
    }

    /// <summary>
    /// The handler is called for each Grid cell to be drawn in the Silverlight plugin.
    /// </summary>
    [Description("Allows changing text, cell appearance, and assigning Tooltip for each of the Grid cells.")]
    [Category("Appearance")]
    public event DrawCellEventHandler DrawCell;

    internal override DrawCellEventArgs OnDrawCell(ICell cell)
    {
      // Returning null when no handler is attached lets callers skip building per-cell arguments
      // for every cell.
      if (DrawCell == null)
        return null;

      var args = new DrawCellEventArgs(cell);
      DrawCell(this, args);

      // The background set by a handler is validated right away, so a bad value fails while this
      // cell is drawn and not later during serialization.
      if (args.Background != null)
        args.Background.Validate();

      return args;
    }

    public override void RenderBeginTag(HtmlTextWriter writer)
    {
      // The notice with the assembly version is written before the opening div, so it appears
      // above the grid.
      writer.Write("CyriTia evaluation version. The version number is: "
        + this.GetType().Assembly.GetName().Version.ToString() 
        + ". Click <a href=\"http://www.vendor.example/buy.aspx\" target=\"_blank\">here</a> to purchase the full version.");
      base.RenderBeginTag(writer); 
    }
    
    /// <summary>
    /// Recreates the Grid cellset and renders it to the page
    /// </summary>
    /// <param name="writer">an instance of the <see cref="System.Web.UI.HtmlTextWriter" /> used for writing</param>
    protected override void RenderContents(HtmlTextWriter writer)
    {
      if (DesignMode)
      {
        writer.AddStyleAttribute(HtmlTextWriterStyle.BackgroundColor, "buttonface");
        writer.AddStyleAttribute(HtmlTextWriterStyle.BorderStyle, "outset");
        writer.AddStyleAttribute(HtmlTextWriterStyle.Width, "100%");
        writer.AddStyleAttribute(HtmlTextWriterStyle.Height, "100%");
        // At design time the grid draws a flat placeholder with its type name and ID; Verdana is
        // set only when running on Unix.
        switch (System.Environment.OSVersion.Platform)
        {
          case PlatformID.Unix:
            writer.AddStyleAttribute(HtmlTextWriterStyle.FontFamily, "Verdana");
            break;
          default:
            break;
        }
        
        writer.RenderBeginTag(HtmlTextWriterTag.Div);
        writer.Write("<b>" + this.GetType().Name + "</b> - " + ID);
        // The hint is added only when CubeID is null or empty, since without it the grid has no
        // data source.
        string s = string.IsNullOrEmpty(this.CubeID) ? "<br />The CubeID property must be set. Please use the TOLAPCube or the TMDCube components as a data source for the Grid." : String.Empty;
        writer.Write(s);
        writer.RenderEndTag();
      }
      else
        base.RenderContents(writer);
    }

    /// <summary>
    /// Used to create a <see cref="System.Web.UI.HtmlTextWriter" /> object that renders all HTML to a specific collection. 
    /// </summary>
    /// <param name="writer">The  object used for writing.</param>
    protected override void Render(HtmlTextWriter writer)
    {
      base.Render(writer);

      if (!DesignMode)
      {
        // After the grid an empty div with id "<UniqueID>_sel" is placed 10000 pixels off screen,
        // so it is in the page but not visible.
        writer.AddStyleAttribute(HtmlTextWriterStyle.Position, "absolute");
        writer.AddStyleAttribute(HtmlTextWriterStyle.Top, "-10000px");
        writer.AddStyleAttribute(HtmlTextWriterStyle.Left, "-10000px");

        writer.AddAttribute(HtmlTextWriterAttribute.Id, this.UniqueID + "_sel");
        writer.RenderBeginTag(HtmlTextWriterTag.Div);
        writer.RenderEndTag();
      }
}

    #region Events and Methods

    string ICallbackEventHandler.GetCallbackResult()
    {
      // An exception from an earlier stage of the request, including RaiseCallbackEvent, is
      // reported first, and no data response is built.
      if (this.callbackException != null)
        return MakeErrorResponse(this.callbackException);

      try
      {
        return MakeResponse(false);
      }
      catch (Exception ex)
      {
        return MakeErrorResponse(ex);
      }
    }

    void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
    {
      // Once an earlier step has failed, the request is not processed; GetCallbackResult will
      // report that failure.
      if (this.callbackException != null)
        return;

      try
      {
        // The argument is compressed data; decoding gives the action, its string argument, the
        // selection and the cell, if any.
        var r = OLAPRequest.GetUnZipData(eventArgument);

        // A negative SelectionX means no selection was sent, and the previous selection is kept.
        if (r.SelectionX >= 0)
          FSelection = new Rectangle(r.SelectionX, r.SelectionY, r.SelectionW, r.SelectionH);

        currentAction = r.Action;
        currentActionString = r.StringAction;
        currentRequestGuid = r.RequestGuid;

        ICell cell = null;
        int id;
        if (r.Cell != null)
        {
          // The flat index is split by column count: with 5 columns, CellIndex 12 gives row 2 and
          // column 2, and CellSet is indexed column first.
          int row = System.Math.DivRem(r.Cell.CellIndex, FCellSet.ColumnCount, out id);
          cell = CellSet[id, row];
        }
        // Only actions that change the layout or filters leave pivot true; read-only requests such
        // as menus, member lists, MDX and layout XML skip ApplyChanges.
        bool pivot = true;

        switch (r.Action)
        {
          case OLAPAction.Mdx:
            pivot = false;
            break;
          case OLAPAction.Menu:
            // A cell gives a cell menu; without one the measures menu is built.
            if (cell != null)
              MakeMenu(cell);
            else
              MakeMeaserMenu();
            pivot = false;
            break;
          case OLAPAction.Filter:
            MakeFilterMenu(r.StringAction);
            pivot = false;
            break;
          case OLAPAction.Members:
            HandleMembersCallback(r.StringAction);
            pivot = false;
            break;

          case OLAPAction.GetXmlLayout:
            pivot = false;
            break;
          case OLAPAction.ApplyFilter:
            ApplyMemberFilter(r);
            break;
          case OLAPAction.UploadState:
            UploadStateFile(r.StateFile);
            break;
          case OLAPAction.Pivoting:
            // The data handler is tried first, and the pivot handler runs only if it declines; an
            // action that neither accepts fails the callback.
            bool handled = HandleDataCallback(r.StringAction) || HandlePivotCallback(r.StringAction, cell);
            if (!handled)
              throw new Exception("Action isn't handled: " + r.StringAction);
            break;
        }

        if (pivot)
          ApplyChanges();
      }
      catch (Exception ex)
      {
        // The raw argument is kept with the exception so the error response can show which request
        // failed.
        this.callbackException = ex;
        callbackExceptionData = new Dictionary<string, string>(1);
        callbackExceptionData.Add("eventArgument", eventArgument);
      }
    }

    internal void ApplyMemberFilter(OLAPRequest r)
    {
      // Full makes MakeResponse send the cell set and the pivot data, since a filter change can
      // alter both.
      callbackData = CallbackData.Full;
      // StringAction must hold the unique name of an existing hierarchy; the result is used
      // without a null check.
      THierarchy h = this.Dimensions.FindHierarchy(r.StringAction);
      // The updates run between BeginUpdate and EndUpdate, so the hierarchy sees the whole change
      // as one batch.
      h.BeginUpdate();
      // DoSetFilter runs only when the root visibility flag actually changes.
      if (h.UnfetchedMembersVisible != r.RootVisible)
        h.DoSetFilter(r.RootVisible);
      h.UnfetchedMembersVisible = r.RootVisible;
      // Members and Visibles are parallel arrays, matched by index; each name must resolve to a
      // member of the hierarchy.
      if (r.Members != null)
        for (int i = 0; i < r.Members.Length; i++)
        {
          TMember m = h.FindMemberByUniqueName(r.Members[i]);
          m.FVisible = !r.Visibles[i];
          m.Visible = r.Visibles[i];
        }
      h.EndUpdate();
      // A hierarchy already on an axis is also added to the filter area unless it is already
      // filtered; a hierarchy on no axis is pivoted into the filter area at position 999.
      if (FLayout.ColumnAxis.Contains(h) || FLayout.RowAxis.Contains(h) || FLayout.PageAxis.Contains(h))
      {
        if (!FFilteredHierarchies.Contains(h))
          PivotingOut(h, TLayoutArea.Filter, false);
      }
      else
        Pivoting(h, TLayoutArea.Filter, 999);
    }

    /// <summary>
    /// Every postback, including those from RaisePostBackEvent, goes through the compressed request
    /// decoder.
    /// </summary>
    internal override void HandlePostback(string eventArgument)
    {
      RaiseZIPDataMethod(eventArgument);
    }

    internal override void RaiseZIPDataMethod(string eventArgument)
    {
      var r = OLAPRequest.GetUnZipData(eventArgument);
      // The client sends column widths with every postback, and they are stored before the action
      // runs, so an export uses the current widths.
      GridColWidthsSL = r.GridColWidthsSL;
      
      if (r.SelectionX >= 0)
      {
        FSelection = new Rectangle(r.SelectionX, r.SelectionY, r.SelectionW, r.SelectionH);
      }

      switch (r.Action)
      {
        case OLAPAction.ExportData:
          ExportData(r);
          break;

        default:
          // The action string is pipe-separated; when its first part is in except and its second
          // is not in exportFormat, the base class handles it, and otherwise the grid handles it
          // itself.
          string[] arr = r.StringAction.Split(new char[] { '|' });
          if (except.Contains(arr[0]) && !exportFormat.Contains(arr[1]))
            base.HandlePostback(r.StringAction);
          else
            RaiseSimpleMethod(r.StringAction);
          break;
      }
    }

    internal override void RaiseSimpleMethod(string eventArgument)
    {
      var args = eventArgument.Split(new char[] { '|' });
      if (args[0] == "export") {
        // The response is cleared before the file is written, so the page markup is not mixed into
        // the download.
        Page.Response.ClearContent();
        Page.Response.Clear();
        Page.Response.ClearHeaders();
        Page.Response.ContentType = "APPLICATION/OCTET-STREAM";
        Page.Response.AppendHeader("Cache-Control", "maxage=0");
        Page.Response.AppendHeader("Pragma", "public");
        // An empty name part gives the default name "OLAPReport", for example "OLAPReport.csv".
        string fMask = string.IsNullOrEmpty(args[3]) ? "OLAPReport" : args[3];
        // The "bmp" format is written as a JPEG with a .jpg extension.
        if (args[1] == "bmp") {
          Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + QuoteFileName(fMask + ".jpg"));
          Export.ExportTo(Page.Response.OutputStream, TConvertType.ctJPG);
        }
        if (args[1] == "csv") {
          Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + QuoteFileName(fMask + ".csv"));
          Export.ExportTo(Page.Response.OutputStream, TConvertType.ctCSV);
        }
        if (args[1] == "html") {
          Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + QuoteFileName(fMask + ".htm"));
          Export.ExportTo(Page.Response.OutputStream, TConvertType.ctHTML);
        }
        if (args[1] == "pdf") {
          Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + QuoteFileName(fMask + ".pdf"));
          Export.ExportTo(Page.Response.OutputStream, TConvertType.ctPDF);
        }
        if (args[1] == "xls") {
          Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + QuoteFileName(fMask + ".xls"));
          Export.ExportTo(Page.Response.OutputStream, TConvertType.ctXLS);
        }       
        // Ending the response stops the rest of the page from rendering after the file.
        Page.Response.Flush();
        Page.Response.End();
        return;
      }
      if (args[0] == "customAction") {
        RCommonToolboxButton button;
        // An unknown button key is ignored; for a known one, the handler's ResultValue is stored
        // on the toolbox only when the handler reports the action handled.
        if (Buttons.fToolItems.TryGetValue(args[1], out button)) {
          var tiargs = new GridToolboxItemActionArgs(button);
          if (this.OnToolboxItemAction(tiargs)) {
            Buttons.callbackResult = tiargs.ResultValue;
          }
        }
      }
    }

    private static string QuoteFileName(string name)
    {
      // Quotes, backslashes and control characters become underscores and the name is wrapped in
      // quotes, so 'my"rep.csv' becomes "my_rep.csv" in the Content-Disposition header.
      return "\"" + new string(name.Select(c => c == '"' || c == '\\' || char.IsControl(c) ? '_' : c).ToArray()) + "\"";
    }

    /// <summary>
    /// Contains the selection the user has made on the Selection tab of the grid.
    /// </summary>
    [Browsable(false)]
    public Rectangle Selection {
      // Updated from the client's selection on callbacks and postbacks that send a non-negative
      // SelectionX.
      get { return FSelection; }
    }

    /// <summary>
    /// The event handler for recreating the grid appearance
    /// </summary>
    /// <param name="eventArgument"></param>
    void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
    {
      // Passed on unchanged to HandlePostback, so the argument is always treated as compressed
      // request data.
      HandlePostback(eventArgument); 
    }

    /// <summary>
    /// The event handler for recreating the grid data and appearance
    /// </summary>
    /// <param name="sender"> </param>
    /// <param name="E"></param>
    void OnPagePreLoad(object sender, EventArgs E)
    {
      try
      {
        // Does the same work as the PreLoad handler attached in OnInit: it finds the cube by
        // CubeID if none is set, runs its PreLoad step and restores state.
        if (Cube == null)
        {
          TCyriTia c = this.Page.FindControl(this.CubeID) as TCyriTia;
          if (c == null)
            c = this.FindControlRecursive(null, this.CubeID) as TCyriTia;

          Cube = c;
        }
        if (Cube != null)
          Cube.DoPreLoad();

        this.EnsureStateRestored();
      }
      catch (Exception ex)
      {
        this.callbackException = ex;
      }
    }

    #region ContextMenu

    /// <summary>
    /// Allows customizing the context menu after the context menu is filled with the standard items.
    /// </summary>
    [Description("Allows altering the contents of the standard context menus")]
    [Category("Behavior")]
    public event ShowRIAContextMenuEventHandler OnShowContextMenu;

    internal override void OnFillCustomMenu(TGenericMenu mnu, ICell cell)
    {
      // The event is raised with the cell and the already-filled menu, so handlers can change or
      // remove the standard items.
      if (OnShowContextMenu != null)
      {
        var args = new ShowRIAContextMenuEventArgs(cell, mnu);
        OnShowContextMenu(this, args);
      }
    }

    internal override void FillWritebackMenu(IDataCell dc, TGenericMenu mnu)
    {
      // The separator is always added, even when no edit item follows.
      mnu.AddSeparator();
      if (AllowEditing && dc.Data != null)
      {
        // The client call gets "column|row" of the cell, the localized caption and the current
        // value, each encoded for a quoted JavaScript string.
        string param = "javascript:olapgrid_manager.writeback('" + ((ICell)dc).StartColumn.ToString() + '|' + ((ICell)dc).StartRow.ToString()
          + "','" + JsUrlString(RadarUtils.GetResStr("rsEditValue", fPreferredLang)) + "','" + JsUrlString((dc).Data.ToString()) + "')";
        TGenericMenuItem action = new TGenericMenuItem(TGenericMenuActionType.SimpleAction, RadarUtils.GetResStr("rsEditValue", fPreferredLang), ImageUrl("RenameGroup.gif"), param);
        mnu.Add(action);
      }
    }

    private static string JsUrlString(string value)
    {
      return HttpUtility.JavaScriptStringEncode(value).Replace("%", "\\u0025");
    }

    #endregion

    #region Toolbox

    /// <summary>
    /// Handles clicking a custom toolbox button
    /// </summary>
    /// <param name="e"></param>
    /// <returns></returns>
    internal override bool OnToolboxItemAction(GridToolboxItemActionArgs e)
    {
      // Just passes the call to the base class; the result says whether a handler dealt with the
      // button.
      var handled = base.OnToolboxItemAction(e);

      return handled;
    }

    #endregion

    #endregion

  }
}
