/*
 * Runs the server side of a Silverlight OLAP grid, taking client requests either as asynchronous
 * callbacks or as full postbacks. A callback runs in two phases: RaiseCallbackEvent decodes the
 * compressed request, records the request guid, selection and action in shared fields, runs the
 * action and, unless the action only reads, applies the changes; GetCallbackResult then builds the
 * reply from those same fields through MakeResponse. A postback runs RaisePostBackEvent, then
 * HandlePostback, then RaiseZIPDataMethod, which either exports directly or passes a
 * pipe-separated command to the base handler or to RaiseSimpleMethod. All export settings and
 * export events are forwarded to a TOLAPExport instance that the grid owns and adds as its child
 * control.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Web;
using System.Web.UI;
using System.Web.UI.Design;
using System.Web.UI.WebControls;

using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Web.Design;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Grid control that answers client callbacks and postbacks, keeps the layout, selection and
    /// filter state, and forwards all export configuration to its own TOLAPExport child.
    /// </summary>
    [Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice")]
    [ToolboxBitmap(typeof(SilverlightOLAPGrid), "RIA_OLAP_GRID.bmp")]
    [DisplayName("CyriTia Silverlight OLAP Grid - ASP.NET part")]
    [DefaultProperty("CubeID")]
    [Designer(typeof(SilverlightOLAPControlDesigner))]
    [NonVisualControl]
    [Bindable(true)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    [AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = AspNetHostingPermissionLevel.Minimal)]
    public class SilverlightOLAPGrid : SilverlightOLAPControl<TExportOptions>, ICallbackEventHandler, IPostBackEventHandler
    {
        /// <summary>
        /// Created with the control and never replaced, because VisiblePanels has no setter;
        /// MakeResponse passes it to InitAppearance on the initial response.
        /// </summary>
        private GridVisiblePanels fVisiblePanels = new GridVisiblePanels();
        /// <summary>
        /// Created in the constructor, so the export properties and events below can forward to it
        /// as soon as markup is parsed. It becomes the only child control in CreateChildControls.
        /// </summary>
        private TOLAPExport fExport;

        /// <summary>
        /// Has only a getter, so markup and the designer set its sub-properties on the existing
        /// instance instead of assigning a new one.
        /// </summary>
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Styles")]
        [NotifyParentProperty(true)]
        [Description("")]
        public GridVisiblePanels VisiblePanels
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fVisiblePanels; }
        }

        /// <summary>
        /// Hidden from the designer and from serialization; RaiseSimpleMethod uses it to write
        /// exported files.
        /// </summary>
        [Browsable(false)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden)]
        public TOLAPExport Export
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport; }
        }

        /// <summary>
        /// Stores no handler on the grid: add and remove go straight to fExport, so handlers stay
        /// on the export object.
        /// </summary>
        [Description("The event of specifying the cell format for export to XLS")]
        [Category("Export")]
        [DefaultValue(false)]
        public event TEventGetXlsFormat OnGetXlsFormat
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fExport.OnGetXlsFormat += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fExport.OnGetXlsFormat -= value; }
        }

        /// <summary>
        /// Forwards to fExport in the same way as OnGetXlsFormat.
        /// </summary>
        [Description("The event of specifying the cell properties. Appears when specifying the cell properties")]
        [Category("Export")]
        [DefaultValue(false)]
        public event TEventExportCell OnEventExportCell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            add { fExport.OnEventExportCell += value; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            remove { fExport.OnEventExportCell -= value; }
        }

        /// <summary>
        /// Has no backing field here; both reading and writing go to fExport.
        /// </summary>
        [Description("If True, then it doesn't take into account paging settings defined in Grid")]
        [DefaultValue(false)]
        [Category("Export")]
        [NotifyParentProperty(true)]
        public bool IgnoreGridPaging
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fExport.IgnoreGridPaging; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { fExport.IgnoreGridPaging = value; }
        }

        /// <summary>
        /// Returns the export object's own options instance, so values persisted as inner
        /// properties change the export settings directly.
        /// </summary>
        [Description("Customize HTML export")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Export")]
        [NotifyParentProperty(true)]
        public TFormatOptionsHTML OptionsHTML
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fExport.OptionsHTML;
            }
        }

        /// <summary>
        /// Forwards to fExport like OptionsHTML.
        /// </summary>
        [Description("Customize CSV export")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Export")]
        [NotifyParentProperty(true)]
        public TFormatOptionsCSV OptionsCSV
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fExport.OptionsCSV;
            }
        }

        [Description("Customize export to an image")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Export")]
        [NotifyParentProperty(true)]
        public TFormatOptionsImage OptionsImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fExport.OptionsImage;
            }
        }

        [Description("Customize PDF export")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Export")]
        [NotifyParentProperty(true)]
        public TFormatOptionsPDF OptionsPDF
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fExport.OptionsPDF;
            }
        }

        [Description("Customize XLS export")]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Category("Export")]
        [NotifyParentProperty(true)]
        public TFormatOptionsXLS OptionsXLS
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return fExport.OptionsXLS;
            }
        }

        /// <summary>
        /// FLayout is built with this grid as its owner, and fExport is created here because every
        /// export member forwards to it without a null check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public SilverlightOLAPGrid()
        {
            FLayout = new TAxesLayout(this);
            fExport = new TOLAPExport();
        }

        /// <summary>
        /// Overridden to return true unconditionally.
        /// </summary>
        internal override bool IsEval
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return true; }
        }

        /// <summary>
        /// Fixed to the normal cellset mode for this grid.
        /// </summary>
        internal override TCellsetMode CellsetMode
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return TCellsetMode.cmNormal; }
        }

        /// <summary>
        /// Returns a new cellset bound to this grid on every call.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TCellSet CreateCellset()
        {
            return new TCellSet(this);
        }

        /// <summary>
        /// Always adds a separator, even when no edit item follows. The edit item appears only when
        /// editing is allowed and the cell holds a value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void FillWritebackMenu(IDataCell dc, TGenericMenu mnu)
        {
            mnu.AddSeparator();
            if (this.AllowEditing && dc.Data != null)
            {
                // The script call gets "column|row", then the localized caption, then the current
                // value. For a cell at column 3, row 5 holding 42, the first and last arguments
                // are '3|5' and '42'. The caption and the value pass through
                // JavaScriptStringEncode so that quotes or backslashes cannot end the
                // single-quoted literals.
                var onClick = "javascript:olapgrid_manager.writeback('" + dc.StartColumn.ToString() + "|" + dc.StartRow.ToString() +
                    "','" + HttpUtility.JavaScriptStringEncode(RadarUtils.GetResStr("rsEditValue", this.fPreferredLang)) +
                    "','" + HttpUtility.JavaScriptStringEncode(dc.Data.ToString()) + "')";

                var mnuItem = new TGenericMenuItem(
                    TGenericMenuActionType.amClientSideScript,
                    RadarUtils.GetResStr("rsEditValue", this.fPreferredLang),
                    this.ImageUrl("RenameGroup.gif"),
                    onClick);

                mnu.Add(mnuItem);
            }

        }

        /// <summary>
        /// Rebuilds the child list with the export control as its only child, then gives that
        /// control the grid's ID and a reference to the grid so it can read the grid's data when
        /// exporting.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void CreateChildControls()
        {
            Controls.Clear();
            Controls.Add(fExport);
            this.ChildControlsCreated = true;
            fExport.GridID = this.ID;
            fExport.Grid = this;
        }

        /// <summary>
        /// Uses the state left by RaiseCallbackEvent: currentAction picks the payload, and
        /// callbackData picks the payload for ordinary operations. isInit adds the extra sections
        /// the client needs on first load.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override string MakeResponse(bool isInit)
        {
            OLAPResponse resp = new OLAPResponse();
            resp.RequestGuid = currentRequestGuid;
            resp.GridColWidthsSL = GridColWidthsSL;

            switch (currentAction)
            {
                // The connect payload is filled only when the cube implements
                // IMSASConnectionInfoProvider; otherwise the reply carries just the guid and
                // column widths.
                case OLAPAction.actConnect:
                    var imsasCube = this.Cube as IMSASConnectionInfoProvider;
                    if (imsasCube != null)
                    {
                        resp.Init(imsasCube, currentActionString);
                    }
                    break;
                case OLAPAction.actDownload:
                case OLAPAction.actFilterDownload:
                    resp.Init(mnu, this);
                    break;
                case OLAPAction.actMembersCallback:
                    resp.Init(memberCallbackData, this);
                    break;
                case OLAPAction.actGetXML:
                    // Only the "XMLString" sub-action produces data. The explicit cast throws if
                    // the serializer is of another type, and GetCallbackResult turns that into an
                    // error response.
                    if (currentActionString == "XMLString")
                    {
                        resp.Init(((TOLAPAxisLayoutSerializer)Serializer).XMLString, this);
                    }
                    break;
                // On init the whole cellset is sent with the extra true flag. Otherwise
                // A_CELLS_PROPS and A_CELLS_PROPS_DRILL send the cellset, A_TABLE sends the table
                // data, and any other callbackData leaves the payload empty.
                default:
                    if (isInit)
                    {
                        resp.Init(CellSet, this, true);
                    }
                    else
                    {
                        switch (callbackData)
                        {
                            case CallbackData.A_CELLS_PROPS:
                            case CallbackData.A_CELLS_PROPS_DRILL:
                                resp.Init(CellSet, this);
                                break;
                            case CallbackData.A_TABLE:
                                resp.Init(callbackTableData, this);
                                break;
                        }
                    }
                    break;
            }

            // Pivot data goes with the reply after a drill-style change, such as
            // ApplyMemberFilter, and on init, so the client can refresh its layout panels.
            if (callbackData == CallbackData.A_CELLS_PROPS_DRILL || isInit)
            {
                resp.InitPivotData(this);
            }
            if (isInit)
            {
                resp.InitDictionary(this);
                resp.InitAppearance(this, new GridSettings() { StyleOnly = true }, VisiblePanels);
                resp.InitToolbox(ToolBox, this);
            }
            return OLAPResponse.GetSendData(resp);
        }

        /// <summary>
        /// Second phase of a callback. An exception stored by RaiseCallbackEvent skips response
        /// building, and any failure while building is also turned into an error response, so the
        /// client always gets a string back.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        string ICallbackEventHandler.GetCallbackResult()
        {
            if (callbackException != null)
            {
                return MakeErrorResponse(callbackException);
            }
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
        /// First phase of a callback. Once an exception has been recorded, later calls in the same
        /// request do nothing, so GetCallbackResult reports the first failure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
        {
            if (callbackException != null)
            {
                return;
            }
            try
            {
                OLAPRequest req = OLAPRequest.GetUnZipData(eventArgument);
                currentRequestGuid = req.RequestGuid;

                // A negative SelectionX means the client sent no selection, so the previous
                // FSelection is kept.
                if (req.SelectionX >= 0)
                {
                    FSelection = new Rectangle(req.SelectionX, req.SelectionY, req.SelectionW, req.SelectionH);
                }
                currentAction = req.Action;
                currentActionString = req.StringAction;
                ICell currentCell = null;
                // CellIndex is a row-major flat index: the quotient is the row and the remainder
                // the column. With 10 columns, index 23 gives row 2, column 3, which is CellSet[3,
                // 2].
                if (req.Cell != null)
                {
                    int cellId;
                    var rowId = Math.DivRem(req.Cell.CellIndex, FCellSet.ColumnCount, out cellId);
                    currentCell = CellSet[cellId, rowId];
                }
                // Actions that only read (connect, menus, member lists, XML) clear this flag.
                // Filter, state upload, OLAP operations and any action not listed keep it, so
                // ApplyChanges runs.
                bool needApplyChanges = true;

                switch (req.Action)
                {
                    case OLAPAction.actConnect:
                        needApplyChanges = false;
                        break;
                    case OLAPAction.actDownload:
                        if (currentCell != null)
                        {
                            MakeMenu(currentCell);
                        }
                        else
                        {
                            MakeMeaserMenu();
                        }
                        needApplyChanges = false;
                        break;
                    case OLAPAction.actFilterDownload:
                        MakeFilterMenu(req.StringAction);
                        needApplyChanges = false;
                        break;
                    case OLAPAction.actMembersCallback:
                        HandleMembersCallback(req.StringAction);
                        needApplyChanges = false;
                        break;
                    case OLAPAction.actGetXML:
                        needApplyChanges = false;
                        break;
                    case OLAPAction.actApplyMemberFilter:
                        ApplyMemberFilter(req);
                        break;
                    case OLAPAction.actWriteState:
                        UploadStateFile(req.StateFile);
                        break;
                    case OLAPAction.actOlapOperation:
                        // The data handler is tried first and the pivot handler only if it
                        // declines. A command neither accepts throws here and is stored as the
                        // callback error.
                        var isHandledCommand = HandleDataCallback(req.StringAction) || HandlePivotCallback(req.StringAction, currentCell);
                        if (!isHandledCommand)
                        {
                            throw new Exception("Action isn't handled: " + req.StringAction);
                        }
                        break;
                }

                if (needApplyChanges)
                {
                    ApplyChanges();
                }
            }
            catch (Exception ex)
            {
                // The exception and the raw argument are kept for GetCallbackResult to put into
                // the error response.
                callbackException = ex;
                callbackExceptionData = new Dictionary<string, string>(1);
                callbackExceptionData.Add("eventArgument", eventArgument);
            }
        }

        /// <summary>
        /// Sets callbackData to the drill kind so that MakeResponse also sends pivot data. The
        /// member changes run between BeginUpdate and EndUpdate.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ApplyMemberFilter(OLAPRequest r)
        {
            callbackData = CallbackData.A_CELLS_PROPS_DRILL;

            var h = Dimensions.FindHierarchy(r.StringAction);
            h.BeginUpdate();
            // DoSetFilter runs only when the root visibility actually changes, before the flag
            // itself is stored.
            if (h.UnfetchedMembersVisible != r.RootVisible)
            {
                h.DoSetFilter(r.RootVisible);
            }
            h.UnfetchedMembersVisible = r.RootVisible;
            // Members and Visibles are parallel arrays read by the same index, so Visibles must be
            // at least as long as Members.
            if (r.Members != null)
            {
                for (var i = 0; i < r.Members.Length; i++)
                {
                    var mberx = h.FindMemberByUniqueName(r.Members[i]);
                    mberx.FVisible = !r.Visibles[i];
                    mberx.Visible = r.Visibles[i];
                }
            }
            h.EndUpdate();
            // A hierarchy that is on no axis is pivoted to the out area. One already placed is
            // passed to PivotingOut only if it is not yet among the filtered hierarchies.
            if (!FLayout.ColumnAxis.Contains(h) &&
                !FLayout.RowAxis.Contains(h) &&
                !FLayout.PageAxis.Contains(h))
            {
                Pivoting(h, TLayoutArea.laOut);
            }
            else
            {
                if (!FFilteredHierarchies.Contains(h))
                {
                    PivotingOut(h, null, false);
                }
            }
        }

        /// <summary>
        /// Every postback argument is expected to be a compressed request, because it goes straight
        /// to RaiseZIPDataMethod.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void HandlePostback(string eventArgument)
        {
            this.RaiseZIPDataMethod(eventArgument);
        }

        /// <summary>
        /// Unlike the callback path, this also takes the grid column widths from the request.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RaiseZIPDataMethod(string eventArgument)
        {
            OLAPRequest req = OLAPRequest.GetUnZipData(eventArgument);
            GridColWidthsSL = req.GridColWidthsSL;
            if (req.SelectionX >= 0)
            {
                FSelection = new Rectangle(req.SelectionX, req.SelectionY, req.SelectionW, req.SelectionH);
            }

            switch (req.Action)
            {
                case OLAPAction.actExport:
                    ExportData(req);
                    break;
                default:
                    // The command must hold at least two pipe-separated parts, or the indexing
                    // throws. A first part listed in except, paired with a second part that is not
                    // an export format, goes to the base handler.
                    var actionArgs = req.StringAction.Split('|');
                    if (except.Contains(actionArgs[0]) && !exportFormat.Contains(actionArgs[1]))
                    {
                        base.HandlePostback(req.StringAction);
                        return;
                    }

                    this.RaiseSimpleMethod(req.StringAction);
                    break;
            }
        }

        /// <summary>
        /// Expects "verb|arg|…": for "export" the second part is the format and the fourth is the
        /// file name, so at least four parts are needed; the third part is not read here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void RaiseSimpleMethod(string eventArgument)
        {
            var actionArgs = eventArgument.Split('|');

            if (actionArgs[0] == "export")
            {
                // Clears any buffered content and headers so the download holds only the exported
                // bytes.
                this.Page.Response.ClearContent();
                this.Page.Response.Clear();
                this.Page.Response.ClearHeaders();
                this.Page.Response.ContentType = "APPLICATION/OCTET-STREAM";
                this.Page.Response.AppendHeader("Cache-Control", "maxage=0");
                this.Page.Response.AppendHeader("Pragma", "public");

                // An empty name falls back to "OLAPReport"; for example "export|pdf||" downloads
                // OLAPReport.pdf.
                string fileName = string.IsNullOrEmpty(actionArgs[3]) ? "OLAPReport" : actionArgs[3];


                // The "bmp" format is written as JPG with a .jpg extension. A format matching none
                // of the five checks still sends the headers, but the body is empty.
                if (actionArgs[1] == "bmp")
                {
                    this.Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + fileName + ".jpg");
                    Export.ExportTo(this.Page.Response.OutputStream, TConvertType.ctJPG);
                }

                if (actionArgs[1] == "csv")
                {
                    this.Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + fileName + ".csv");
                    Export.ExportTo(this.Page.Response.OutputStream, TConvertType.ctCSV);
                }

                if (actionArgs[1] == "html")
                {
                    this.Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + fileName + ".htm");
                    Export.ExportTo(this.Page.Response.OutputStream, TConvertType.ctHTML);
                }

                if (actionArgs[1] == "pdf")
                {
                    this.Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + fileName + ".pdf");
                    Export.ExportTo(this.Page.Response.OutputStream, TConvertType.ctPDF);
                }

                if (actionArgs[1] == "xls")
                {
                    this.Page.Response.AppendHeader("Content-Disposition", "Attachment; Filename=" + fileName + ".xls");
                    Export.ExportTo(this.Page.Response.OutputStream, TConvertType.ctXLS);
                }

                // End stops the rest of the page lifecycle, so nothing after this point runs for
                // an export.
                this.Page.Response.Flush();
                this.Page.Response.End();
            }
            else if (actionArgs[0] == "customAction")
            {
                RCommonToolboxButton btn;
                if (Buttons.fToolItems.TryGetValue(actionArgs[1], out btn))
                {
                    var toolItemActionArgs = new GridToolboxItemActionArgs(btn);
                    if (OnToolboxItemAction(toolItemActionArgs))
                    {
                        Buttons.callbackResult = toolItemActionArgs.ResultValue;
                    }
                }
            }
        }

        /// <summary>
        /// Read-only view of FSelection, which changes only when a request arrives with a
        /// non-negative SelectionX.
        /// </summary>
        [Browsable(false)]
        public Rectangle Selection
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FSelection; }
        }

        /// <summary>
        /// Postback entry point; all handling goes through HandlePostback.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        void IPostBackEventHandler.RaisePostBackEvent(string eventArgument)
        {
            this.HandlePostback(eventArgument);
        }
    }
}
