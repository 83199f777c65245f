/*
 * Serves the server side of an OLAP grid, answering client callbacks and postbacks and streaming
 * exported files. ASP.NET calls RaiseCallbackEvent first. It unpacks an OLAPRequest, records the
 * request GUID, selection, action and cell, and dispatches on the action; only actions that change
 * the grid then go through ApplyChanges. GetCallbackResult then turns the fields left behind
 * (currentAction, callbackData, callbackTableData, callbackException) into a serialized
 * OLAPResponse through MakeResponse. Postbacks take a separate path, HandlePostback to
 * RaiseZIPDataMethod, which either exports or writes a file to the HTTP response. All export
 * settings and events forward to one TOLAPExport instance that the grid creates and owns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web {

	/// <summary>
	/// Non-visual ASP.NET control that handles both callbacks (ICallbackEventHandler) and full
	/// postbacks (IPostBackEventHandler), with export settings exposed as designer-persisted inner
	/// properties.
	/// </summary>
	[
		System.Drawing.ToolboxBitmap(typeof(SilverlightOLAPGrid), "RIA_OLAP_GRID.bmp"),
		System.ComponentModel.DefaultProperty("CubeID"),
		System.ComponentModel.DisplayName("CyriTia Silverlight OLAP Grid - ASP.NET part"),
		System.Web.UI.NonVisualControl,
		System.ComponentModel.Bindable( true ),
		System.ComponentModel.Designer(typeof( SydeMex.CyriTia.Web.Design.SilverlightOLAPControlDesigner )),
		System.ComponentModel.Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice"),
		System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.InheritanceDemand, Level = System.Web.AspNetHostingPermissionLevel.Minimal),
		System.Web.AspNetHostingPermission(System.Security.Permissions.SecurityAction.LinkDemand, Level = System.Web.AspNetHostingPermissionLevel.Minimal)
	]
	public class SilverlightOLAPGrid : SilverlightOLAPControl<TExportOptions>, System.Web.UI.ICallbackEventHandler, System.Web.UI.IPostBackEventHandler
	{
		/// <summary>
		/// Assigned once in the constructor and never replaced, so every export property and event
		/// below reads and writes this same object's state.
		/// </summary>
		private TOLAPExport fExport;

		/// <summary>
		/// Created with the field, so VisiblePanels never returns null; the same instance is passed
		/// to InitAppearance when an initial response is built.
		/// </summary>
		private GridVisiblePanels fVisiblePanels = new GridVisiblePanels();
		/// <summary>Specify whether the panels will be displayed in the client mode if the visible panel state is saved. Thrown to the client.</summary>
		[
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof( System.ComponentModel.ExpandableObjectConverter )),
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.Category( "Styles" ),
		System.ComponentModel.Description( "" )
		]
		public GridVisiblePanels VisiblePanels
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fVisiblePanels; }
		}
	    /// <summary>The class to call the export functions</summary>
		[
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Hidden),
		System.ComponentModel.Browsable(false)
		]
		public TOLAPExport Export
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get {return fExport;}
		}
	    /// <summary>The event of specifying the cell format for export to XLS</summary>
		[
		System.ComponentModel.DefaultValue(false),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description("The event of specifying the cell format for export to XLS")
		]
		public event TEventGetXlsFormat OnGetXlsFormat {
			// Handlers are stored on the export object, not on the grid; subscribing works right
			// after construction because fExport already exists then.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add {fExport.OnGetXlsFormat += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove {fExport.OnGetXlsFormat -= value;}
		}
	    /// <summary>The event of specifying the cell properties. Appears when specifying the cell properties</summary>
		[
		System.ComponentModel.DefaultValue(false),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description("The event of specifying the cell properties. Appears when specifying the cell properties")
		]
		public event TEventExportCell OnEventExportCell {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			add {fExport.OnEventExportCell += value;}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			remove {fExport.OnEventExportCell -= value;}
		}

		/// <summary>A sign of whether to consider the paging.</summary>
		[
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.DefaultValue(false),
		System.ComponentModel.Category( "Export" ),
		System.ComponentModel.Description( "If True, then it doesn't take into account paging settings defined in Grid" )
		]
		public bool IgnoreGridPaging {
			// No local storage: the flag lives on the export object, so setting it here and
			// through Export.IgnoreGridPaging has the same effect.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fExport.IgnoreGridPaging; }
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set { fExport.IgnoreGridPaging = value; }
		}

		/// <summary>Customize HTML export (to create style sheet for Excel and the attribute for table)</summary>
		[
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof( System.ComponentModel.ExpandableObjectConverter )),
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description( "Customize HTML export" )
		]
		public TFormatOptionsHTML OptionsHTML {
			// Returns the export object's own options instance, so designer or code changes to its
			// members alter the export directly.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fExport.OptionsHTML; }
		}
		/// <summary>Customize CSV export</summary>
		[
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof( System.ComponentModel.ExpandableObjectConverter )),
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description("Customize CSV export")
		]
		public TFormatOptionsCSV OptionsCSV {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fExport.OptionsCSV; }
		}

		/// <summary>Customize export to an image (file format, dpi). May not be required for client programming</summary>
		[
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof( System.ComponentModel.ExpandableObjectConverter )),
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description("Customize export to an image")
		]
		public TFormatOptionsImage OptionsImage {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fExport.OptionsImage; }
		}
		/// <summary>Customize PDF export</summary>
		[
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter( typeof( System.ComponentModel.ExpandableObjectConverter )),
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description("Customize PDF export")
		]
		public TFormatOptionsPDF OptionsPDF {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fExport.OptionsPDF; }
		}
		/// <summary>Customize XLS export (size of the cells, layout, etc.)</summary>
		[
		System.Web.UI.PersistenceMode(System.Web.UI.PersistenceMode.InnerProperty),
		System.ComponentModel.DesignerSerializationVisibility(System.ComponentModel.DesignerSerializationVisibility.Content),
		System.ComponentModel.TypeConverter(typeof( System.ComponentModel.ExpandableObjectConverter )),
		System.ComponentModel.NotifyParentProperty(true),
		System.ComponentModel.Category("Export"),
		System.ComponentModel.Description("Customize XLS export")
		]
		public TFormatOptionsXLS OptionsXLS {
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return fExport.OptionsXLS; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public SilverlightOLAPGrid() : base() {
			// The layout object receives this grid as its owner when it is created.
			FLayout = new TAxesLayout(this);
			// Created here rather than in CreateChildControls so that the forwarding properties
			// and events work before child controls exist.
			fExport = new TOLAPExport();
		}
		// Property

		internal override bool IsEval {
			// Fixed to true for this grid type.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return true; }
		}

		internal override TCellsetMode CellsetMode
		{
			// This grid always requests calculated cells.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get { return TCellsetMode.ecCalcCells; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override TCellSet CreateCellset()
		{
			return new TCellSet(this);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void FillDrillthroughMenu( IDataCell dc, TGenericMenu mnu ){

			// The drillthrough item is added only when the cube reports the rsAspNetDesktop
			// product ID; otherwise the menu is left untouched, with no separator. The command
			// carries column then row, e.g. column 3, row 5 gives
			// "javascript:dodrillthrough2|3|5", matching the two-number form parsed in
			// HandleSpecialCallback.
			if( Cube.GetProductID() == RadarUtils.rsAspNetDesktop ){
				mnu.AddSeparator();
				TGenericMenuItem item = new TGenericMenuItem( TGenericMenuActionType.amtAction, RadarUtils.GetResStr("rsDrillthrough", fPreferredLang),String.Empty,
					"javascript:dodrillthrough2|" + dc.StartColumn + "|" + dc.StartRow);
				mnu.Add( item );
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void FillWritebackMenu(IDataCell dc, TGenericMenu mnu)
		{
			// The separator is added unconditionally; the edit item follows only when editing is
			// allowed and the cell holds data.
			mnu.AddSeparator();
			if (AllowEditing && dc.Data != null)
			{
				// The prompt text and current value are passed through JavaScriptStringEncode so
				// quotes in them cannot end the script string literals; the coordinates travel as
				// one 'column|row' argument.
				String cmd = "javascript:olapgrid_manager.writeback('" + dc.StartColumn + '|' + dc.StartRow + "','" + System.Web.HttpUtility.JavaScriptStringEncode(RadarUtils.GetResStr("rsEditValue", fPreferredLang)) + "','" + System.Web.HttpUtility.JavaScriptStringEncode(dc.Data.ToString()) + "')";
				TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.amtEdit, RadarUtils.GetResStr("rsEditValue", fPreferredLang), ImageUrl("RenameGroup.gif"), cmd);
				mnu.Add(item);
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		protected override void CreateChildControls()
		{
			// Clear Controls ...
			Controls.Clear();
			// After clearing, the export object is the only child control, which puts it into the
			// page's control tree.
			Controls.Add(fExport);

			// Marking children as created stops EnsureChildControls from running this method again
			// and re-adding the export object.
			ChildControlsCreated = true;

			// The export object gets this grid's ID and a reference back to the grid it exports.
			fExport.GridID = ID;
			fExport.Grid = this;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override String MakeResponse( bool isInit )
		{
			// Builds the reply from the state RaiseCallbackEvent stored; isInit is true when a
			// full initial response is needed, and the request GUID is echoed so the client can
			// match the reply.
			OLAPResponse r = new OLAPResponse();
			r.RequestGuid = currentRequestGuid;
			r.GridColWidthsSL = this.GridColWidthsSL;
			IMSASConnectionInfoProvider mca;
			switch( currentAction )
			{
				case OLAPAction.xlSimpleAction :
					// The simple-action reply is filled only when the cube implements
					// IMSASConnectionInfoProvider; otherwise the response carries no data for this
					// action.
					mca = this.Cube as IMSASConnectionInfoProvider;
					if( mca != null )
						r.Init( mca, currentActionString );
					break;
				case OLAPAction.xlmnu :
				case OLAPAction.xlmnuH :
					r.Init( mnu, this );
					break;
				case OLAPAction.xlmemberCB :
					r.Init( memberCallbackData, this );
					break;
				case OLAPAction.XMLString:
					// Filled only when the action string is exactly "XMLString"; any other string
					// leaves the response without this data.
					if (currentActionString == "XMLString")
						r.Init((this.Serializer as TOLAPAxisLayoutSerializer).XMLString, this);
					break;
				default :
					// On init the whole cellset is sent. Otherwise callbackData picks the payload:
					// cells for xlcdCell and xlcdAndHtml, the drillthrough table for xlcdTable,
					// and nothing for other values such as xlcdClientMessage.
					if( isInit )
						r.Init( CellSet, this, true );
					else {
						switch( callbackData ){
							case CallbackData.xlcdCell:
							case CallbackData.xlcdAndHtml:
								r.Init( CellSet, this );
								break;
							case CallbackData.xlcdTable:
								r.Init( callbackTableData, this );
								break;
						}
					}
					break;
			}
			// Pivot data is added on init or when callbackData is xlcdAndHtml; for example,
			// ApplyMemberFilter sets xlcdAndHtml, so a filter change returns both cells and pivot
			// layout.
			if( callbackData == CallbackData.xlcdAndHtml || isInit )
				r.InitPivotData( this );
			// Dictionary, appearance (including the visible-panel settings) and toolbox are only
			// sent with the initial response.
			if( isInit ){
				r.InitDictionary(this);
				r.InitAppearance( this, null, VisiblePanels );
				r.InitToolbox( ToolBox, this );
			}
			return OLAPResponse.GetSendData( r );
		}
		// Methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		string System.Web.UI.ICallbackEventHandler.GetCallbackResult()
		{
			// An exception recorded during RaiseCallbackEvent becomes the error response.
			// Exceptions while building the response are caught too, so the client always gets a
			// reply string rather than a server error.
			if( callbackException != null )
				return MakeErrorResponse( callbackException );
			try {
				return MakeResponse( false );
			} catch( Exception e ) {
				return MakeErrorResponse( e );
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void System.Web.UI.ICallbackEventHandler.RaiseCallbackEvent(String eventArgument)
		{
			// Once an exception has been recorded, later arguments are ignored so the first error
			// reaches GetCallbackResult.
			if( callbackException != null )
				return;
			try {
				OLAPRequest r = OLAPRequest.GetUnZipData( eventArgument );
				currentRequestGuid = r.RequestGuid;
				// A negative SelectionX means the client sent no selection, so the previous
				// FSelection is kept.
				if( r.SelectionX >= 0 )
					FSelection = new Rectangle( r.SelectionX, r.SelectionY, r.SelectionW, r.SelectionH );
				currentAction = r.Action;
				currentActionString = r.StringAction;
				ICell c = null;
				if( r.Cell != null )
				{
					// The quotient of CellIndex by ColumnCount goes to col and the remainder to
					// row; e.g. CellIndex 7 with 3 columns gives col 2, row 1, and the cell read
					// is CellSet[1,2].
					int col = Math.DivRem( r.Cell.CellIndex, FCellSet.ColumnCount, out int row );
					c = CellSet[row,col];
				}
				// Only the filter, state-file and data actions reach ApplyChanges; menu, member,
				// XML and simple actions just prepare data that MakeResponse reads.
				var defCallback = true;
				switch( r.Action ){
					case OLAPAction.xlSimpleAction :
						// When the toolbox handler reports success, its result is stored for the
						// client, and a Handled flag ends processing at once; either way
						// ApplyChanges is skipped for simple actions.
						if( Buttons.fToolItems.TryGetValue( currentActionString, out var button ))
						{
							var ea = new GridToolboxItemActionArgs(button);

							if (OnToolboxItemAction(ea))
							{
								Buttons.callbackResult = ea.ResultValue;
								if (ea.Handled)
									return;
							}
						}
						defCallback = false;
						break;
					case OLAPAction.xlmnu :
						if( c != null )
							MakeMenu( c );
						else
							MakeMeaserMenu();
						defCallback = false;
						break;
					case OLAPAction.xlmnuH :
						MakeFilterMenu( r.StringAction );
						defCallback = false;
						break;
					case OLAPAction.xlmemberCB :
						HandleMembersCallback( r.StringAction );
						defCallback = false;
						break;
					case OLAPAction.XMLString :
						// Do nothing 
						defCallback = false;
						break;
					case OLAPAction.xlFldFilter :
						ApplyMemberFilter( r );
						break;

					case OLAPAction.xlStateFile :
						UploadStateFile( r.StateFile );
						break;

					case OLAPAction.xlDataAction :
					{
						// Handlers are tried in order (data, pivot, special) and the first that
						// returns true stops the chain; if none claims the action, the thrown
						// exception is captured by the catch below.
						var eventProcessed = HandleDataCallback( r.StringAction )
							|| HandlePivotCallback( r.StringAction, c )
							|| HandleSpecialCallback( r.StringAction );
							
						if (!eventProcessed)
							throw new Exception("Action isn't handled: " + r.StringAction);
					}
						break;
				}
				if( defCallback )
					ApplyChanges();
			} catch( Exception e ) {
				// The exception and the raw argument are kept for MakeErrorResponse, which
				// GetCallbackResult calls next.
				callbackException = e;
				callbackExceptionData = new Dictionary<string, string>(1);
				callbackExceptionData.Add( "eventArgument", eventArgument );
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		bool HandleSpecialCallback( string eventArgument )
		{
			// Two formats are accepted: "dodrillthrough|actionIndex|a|b" runs a cube action's
			// expression, and "dodrillthrough2|a|b" drills through the cell itself. Any other
			// first part returns false, so the caller can report the action as unhandled.
			String[] actionParts = eventArgument.Split('|');
			if( actionParts[0] == "dodrillthrough" )
			{
				IDataCell dc = CellSet[Convert.ToInt32(actionParts[2]), Convert.ToInt32(actionParts[3])] as IDataCell;
				// When the coordinates do not address a data cell, the call is still reported as
				// handled, and only a client message is returned.
				if (dc == null)
				{
					callbackData = CallbackData.xlcdClientMessage;
					return true;
				}
				// The second part selects one of the cell's cube actions; its Expression is what
				// the engine drills through.
				var ca = dc.CubeActions[ Convert.ToInt32(actionParts[ 1 ])];
				DataSet drillDataTable = new DataSet();
				callbackTableData = new DataTable();
				// The table is placed in a DataSet before filling because DoDrillthrough receives
				// the whole DataSet. When it returns false the filled table is sent back as
				// xlcdTable; otherwise the client gets only a message.
				drillDataTable.Tables.Add(callbackTableData);
				FEngine.Drillthrough( callbackTableData, ca.Expression );
				
				if (!DoDrillthrough(drillDataTable))
					callbackData = CallbackData.xlcdTable;
				else
					callbackData = CallbackData.xlcdClientMessage;
				
				return true;
			}
            if (actionParts[0] == "dodrillthrough2")
            {
                IDataCell dc = CellSet[Convert.ToInt32(actionParts[1]), Convert.ToInt32(actionParts[2])] as IDataCell;
				if (dc == null)
				{
					callbackData = CallbackData.xlcdClientMessage;
					return true;
				}
				DataSet drillDataTable = new DataSet();
                callbackTableData = new DataTable();
				drillDataTable.Tables.Add(callbackTableData);
				// Drillthrough here comes from the data cell itself, called with 0, instead of
				// from a cube action.
				dc.Drillthrough(callbackTableData, 0);

				if (!DoDrillthrough(drillDataTable))
					callbackData = CallbackData.xlcdTable;
				else
					callbackData = CallbackData.xlcdClientMessage;

                return true;
            }
            return false;
        }

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void ApplyMemberFilter( OLAPRequest r )
		{
			// Setting xlcdAndHtml makes the response carry cells and pivot data. The hierarchy is
			// named by StringAction, and the BeginUpdate/EndUpdate pair brackets all changes made
			// to it.
			callbackData = CallbackData.xlcdAndHtml;
			THierarchy h = Dimensions.FindHierarchy( r.StringAction );
			h.BeginUpdate();
			// DoSetFilter runs only when the requested root visibility differs from the current
			// value; the value is then stored either way.
			if( h.UnfetchedMembersVisible != r.RootVisible )
				h.DoSetFilter( r.RootVisible );
			h.UnfetchedMembersVisible = r.RootVisible;
			if( r.Members != null )
			{
				for( int i = 0; i < r.Members.Length; i++ ){
					TMember m = h.FindMemberByUniqueName( r.Members[i] );
					// Members and Visibles are parallel arrays indexed together. FVisible is set
					// to the opposite of the requested value before Visible is assigned the
					// requested value.
					m.FVisible = !r.Visibles[i];
					m.Visible = r.Visibles[i];
				}
			}
			h.EndUpdate();
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void HandlePostback(String eventArgument)
		{
			// Every postback argument is treated as a compressed OLAPRequest.
			RaiseZIPDataMethod(eventArgument);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void RaiseZIPDataMethod(string eventArgument)
		{
			OLAPRequest r = OLAPRequest.GetUnZipData( eventArgument );
			// Column widths and a non-negative selection are taken from the request before
			// dispatch, so the export sees the client's current layout.
			GridColWidthsSL = r.GridColWidthsSL;
			if( r.SelectionX >= 0 )
				FSelection = new Rectangle( r.SelectionX, r.SelectionY, r.SelectionW, r.SelectionH );
			switch( r.Action ) {
				case OLAPAction.xlExport :
					ExportData( r );
					break;
				default :
					// The action string is split on '|', e.g. "export|xls|key|name". It goes to
					// the base handler only when the first part is in except and the second is not
					// in exportFormat; everything else goes to RaiseSimpleMethod.
					string [] list = r.StringAction.Split('|');
					if( except.Contains( list[ 0 ] ) && !exportFormat.Contains( list[ 1 ] ) )
						base.HandlePostback( r.StringAction );
					else
						RaiseSimpleMethod( r.StringAction );
					break;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal override void RaiseSimpleMethod( String eventArgument )
		{
			// Expected formats are "export|format|toolItemKey|fileName" and
			// "customAction|toolItemKey"; other first parts do nothing.
			string[] array = eventArgument.Split( '|' );
			switch( array[0] ){
				case "export":
					if( Buttons.fToolItems.TryGetValue( array[2], out var button ))
					{
						var ea = new GridToolboxItemActionArgs(button);

						if (OnToolboxItemAction(ea))
						{
							Buttons.callbackResult = ea.ResultValue;
							if (ea.Handled)
								return;
						}
					}
					// Content and headers are cleared so that only the exported file goes into the
					// response body.
					Page.Response.ClearContent();
					Page.Response.Clear();
					Page.Response.ClearHeaders();
					Page.Response.ContentType = "APPLICATION/OCTET-STREAM";
					Page.Response.AppendHeader( "Cache-Control", "maxage=0");
					Page.Response.AppendHeader( "Pragma", "public" );
					// An empty name falls back to "OLAPReport"; e.g. "export|pdf|key|Sales"
					// downloads as "Sales.pdf".
					String fileName = String.IsNullOrEmpty(array[3]) ? "OLAPReport" : array[3];
					switch (array[1]) {
						// The "bmp" format is written as a JPG and named with a .jpg extension.
						case "bmp":
							Page.Response.AppendHeader( "Content-Disposition", AttachmentHeader( fileName + ".jpg" ) );
							Export.ExportTo(Page.Response.OutputStream, TConvertType.ctJPG);
							break;
						case "csv":
							Page.Response.AppendHeader( "Content-Disposition", AttachmentHeader( fileName + ".csv" ) );
							Export.ExportTo( Page.Response.OutputStream, TConvertType.ctCSV );
							break;
						case "html":
							Page.Response.AppendHeader( "Content-Disposition", AttachmentHeader( fileName + ".htm" ) );
							Export.ExportTo( Page.Response.OutputStream, TConvertType.ctHTML );
							break;
						case "pdf":
							Page.Response.AppendHeader( "Content-Disposition", AttachmentHeader( fileName + ".pdf" ) );
							Export.ExportTo(Page.Response.OutputStream, TConvertType.ctPDF);
							break;
						case "xls":
							Page.Response.AppendHeader( "Content-Disposition", AttachmentHeader( fileName + ".xls" ) );
							Export.ExportTo( Page.Response.OutputStream, TConvertType.ctXLS );
							break;
					}
					// Response.End stops further page processing after the flush, so no page
					// markup is appended to the downloaded file.
					Page.Response.Flush();
					Page.Response.End();
					break;
				case "customAction":
					// A custom action only invokes the toolbox handler and stores its result;
					// nothing is written to the response here.
					if( Buttons.fToolItems.TryGetValue( array[1], out var tItem )){
						var cAA = new GridToolboxItemActionArgs( tItem );
						if (OnToolboxItemAction(cAA))
						{
							Buttons.callbackResult = cAA.ResultValue;
							if (cAA.Handled)
								return;
								
						}
					}
					break;
			}
		}

		/// <summary>
		/// Builds an attachment Content-Disposition value with ContentDisposition, which formats
		/// the file-name parameter.
		/// </summary>
		private static string AttachmentHeader( string fileName )
		{
			var disposition = new System.Net.Mime.ContentDisposition( System.Net.Mime.DispositionTypeNames.Attachment );
			disposition.FileName = fileName;
			return disposition.ToString();
		}

        /// <summary>
        /// Read-only view of FSelection, which callbacks and postbacks update whenever the request
        /// carries a non-negative SelectionX.
        /// </summary>
        [System.ComponentModel.Browsable(false)]
		public Rectangle Selection
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get{ return FSelection; }
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		void System.Web.UI.IPostBackEventHandler.RaisePostBackEvent( String eventArgument){
			// Full postbacks take the same route as HandlePostback, so they are also decoded as
			// compressed OLAPRequest data.
			HandlePostback( eventArgument );
		}
    }
}
