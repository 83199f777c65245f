/*
 * Renders an OLAP grid as an ASP.NET web control. CreateChildControls builds a tree view for the
 * cube structure and two context menus. OnInit sets the language, creates those children and asks
 * for control state once PreLoad fires. OnLoad registers client scripts, style sheet rules and
 * cell styles, then finds the cube control named by CubeID and restores state. Settings such as
 * filter area visibility and the show-areas mode are kept in ViewState only when they differ from
 * their defaults. Context menu clicks find their cell from column and row coordinates kept in
 * session state.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Drawing.Design;
using System.Security.Permissions;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Text;
using SydeMex.CyriTia.Common;


namespace SydeMex.CyriTia.Web {
	/// <summary>
	/// <para lang="en">The class for displaying and manipulating the cube structure and the data of the current OLAP slice</para>
	/// </summary>
	[ToolboxBitmap(typeof(TOLAPGrid), "RadarGrid.bmp")]
	[Bindable(true)]
	[AspNetHostingPermission(SecurityAction.InheritanceDemand,
		Level = AspNetHostingPermissionLevel.Minimal)]
	[AspNetHostingPermission(SecurityAction.LinkDemand,
		Level = AspNetHostingPermissionLevel.Minimal)]
	[DisplayName("CyriTia OLAP Grid")]
	[Designer("SydeMex.CyriTia.Web.Design.TOLAPGridDesigner")]
	[Description("The class for displaying and manipulating the cube structure and the data of the current OLAP slice")]
	[DefaultProperty("CubeID")]
	public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler {

		private const string fDefaultTitle = "OLAP grid";

		/// <summary>
		/// When set, _FTree returns this tree instead of the FTree built in CreateChildControls.
		/// </summary>
		internal TCubeStructureTree fSeparatedTree;
		internal bool HasSeparatedPivots;

		//Contains TPivotControl components:
		internal Dictionary<PivotPanelType, TPivotControl> fPivotControls;

		internal THierarchyEditorStyle fHierarchyEditorStyle;

		/// <summary>
		/// Built in CreateChildControls with view state off, so its nodes are rebuilt on each
		/// request rather than restored from view state.
		/// </summary>
		internal System.Web.UI.WebControls.TreeView FTree;

		private TCubeStructureStyle _cubestructurestyle;

		private ContextMenu mnu;
		internal ContextMenu mnu_cf;
		private Style _fPopupStyle;
		private Style _fPopupHoverStyle;
		private bool FUseFixedHeaders;

		internal TOLAPGridFilters fFilter;

		private bool fExpandMeasuresNode;
		private bool fExpandDimensionsNode;
		private bool fHideDimensionNameIfPossible;

        private TableStyle pivotPanelStyle = null;
        private TableStyle internalGridStyle = null;

		private Style fDraggedItemStyle = null;

        private TableItemStyle levelCellStyle = null;
        private TableItemStyle memberCellStyle = null;
        private TableItemStyle memberCellStyleAlt = null;
        private TableItemStyle memberGroupCellStyle = null;
        private TableItemStyle _dataCellStyle = null;
        private TableItemStyle _dataCellStyleAlt = null;
        private TableItemStyle memberTotalCellStyle = null;
        private TableItemStyle memberVertTotalCellStyle = null;
        private TableItemStyle memberVertTotalCellStyleAlt = null;
        private TableItemStyle dataTotalCellStyle = null;
        private TableItemStyle dataGrandTotalCellStyle = null;
        private TableItemStyle dataVertTotalCellStyle = null;
        private TableItemStyle dataVertTotalCellStyleAlt = null;
        private TableItemStyle pivotAreaStyle = null;

		private TRenderPivotEvent fRenderPivot;
		private RenderCellEventHandler fRenderCell;
		private string _filterconditiondlg;
		private ShowContextMenuEventHandler fShowContextMenu;

		private THierarchyEditor heditor;
		private int icol, irow;

		private EventHandler fEventHandler;
		private GetVerbsHandler fGetVerbs;

		#region Overridden Methods

		/// <summary>
		/// Always adds a separator, even when no edit item follows. The edit item is added only
		/// when editing is allowed and the cell holds data.
		/// </summary>
		internal override void FillWritebackMenu(IDataCell dc, TGenericMenu mnu) {
			mnu.AddSeparator();

            if (AllowEditing && dc.Data != null) {
                // The action text carries the cell's start column and row joined by a bar. For a
                // cell at column 3, row 5 holding 42, col is "3|5" and the value reads as the
                // localized edit word, a colon and 42.
                string s = "<writeback col=\"" + dc.StartColumn.ToString() + "|" + dc.StartRow.ToString() + "\" ><value>" + RadarUtils.GetResStr("../Resources.CyriTiaGrid.Edit", fPreferredLang) + ": " + dc.Data.ToString() + "</value></writeback>";
                TGenericMenuItem menu_item = new TGenericMenuItem(TGenericMenuActionType.CustomAction,
									RadarUtils.GetResStr("../Resources.CyriTiaGrid.CmdEdit", fPreferredLang), ImageUrl("Edit.gif"), s);
				mnu.Add(menu_item);
			}
		}

		/// <summary>
		/// A false result from the base drillthrough becomes an ApplicationException, so this
		/// override either returns true or throws.
		/// </summary>
		internal override bool DoDrillthrough(DataSet DS) {
			if (!base.DoDrillthrough(DS)) {
				throw new ApplicationException("The OLAP grid was not able to show the requested data");
			} else {
				return true;
			}
		}

		internal override TCellsetMode CellsetMode {
			get { return TCellsetMode.cmGrid; }
		}

		internal override TCellSet CreateCellset() {
			return new TCellSet(this);
		}

		internal void RaiseContextMenuClick(string id) {
			// Coordinates come from session keys written earlier. Convert.ToInt32 turns a missing
			// (null) entry into 0, so absent keys point at column 0, row 0.
			ICell c = CellSet.Cells(Convert.ToInt32(SessionState.ReadObject(TSessionKey.olapgrid_cellcoordcol)), Convert.ToInt32(SessionState.ReadObject(TSessionKey.olapgrid_cellcoordrow)));
			base.DoContextMenuClick(id, c);
		}
		#endregion

		#region Properties

		/// <summary>
		/// <para lang="en">Used for the hierarchy editor style definition (if the grid is connected to the analytical server)</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Styles")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public THierarchyEditorStyle HierarchyEditorStyle {
			get { return fHierarchyEditorStyle; }
		}

		/// <summary>
		/// <para lang="en">Specifies whether to show the pivot Filter area</para>
		/// </summary>
		[Category("Appearance")]
		[DefaultValue(true)]
		[Description("Specifies whether to show the pivot Filter area")]
		public bool FilterAreaVisible {
			// Only the presence of the key matters. Any stored value means hidden, and the false
			// that is stored is never read.
			get { return ViewState["TS_NOFA"] == null; }
			set {
				if (!value) {
					ViewState["TS_NOFA"] = false;
				} else {
					// Removing the key for the default keeps view state empty when the area is
					// visible.
					ViewState.Remove("TS_NOFA");
				}
			}
		}

		/// <summary>
		/// <para lang="en">The two-lettered language code is used by default</para>
		/// </summary>
		[Category("Localization")]
		[DefaultValue("en")]
		[Description("The two-lettered language code is used by default")]
		public string DefaultLanguageCode {
			get { return fPreferredLang; }
			set {
				// Null or empty gives "en". Otherwise the code is lowercased, trimmed and cut to
				// its first two characters, so "EN-us" becomes "en".
				if (String.IsNullOrEmpty(value)) {
					fPreferredLang = "en";
				} else {
					fPreferredLang = value.ToLower().Trim().Substring(0, 2);
				}
			}
		}

		/// <summary>
		/// <para lang="en">Specifies whether to show the "Cube Structure Tree" and "Pivot Areas" areas</para>
		/// </summary>
		[Category("Layout")]
		[DefaultValue(TrsShowAreasOLAPGrid.rsAll)]
		[Themeable(false)]
		[Description("Specifies whether to show the \"Cube Structure Tree\" and \"Pivot Areas\" areas")]
		public TrsShowAreasOLAPGrid ShowAreasMode {
			get {
				// Query-result mode or separated controls force data-only whatever has been
				// stored.
				if (fMode == OLAPGridMode.gmQueryResult || HasSeparatedControls) {
					return TrsShowAreasOLAPGrid.rsDataOnly;
				}

				if (ViewState["TS_SAMODE"] == null) {
					return TrsShowAreasOLAPGrid.rsAll;
				} else {
					return (TrsShowAreasOLAPGrid)ViewState["TS_SAMODE"];
				}
			}
			set {
				// rsAll is the default, so it is stored by removing the key, and the getter maps a
				// missing key back to rsAll.
				if (value == TrsShowAreasOLAPGrid.rsAll) {
					ViewState.Remove("TS_SAMODE");
				} else {
					ViewState["TS_SAMODE"] = value;
				}
			}
		}
		#endregion Properties

		#region Internal Properties
		internal TreeView _FTree {
			get {
				if (fSeparatedTree != null) {
					return fSeparatedTree;
				} else {
					return FTree;
				}
			}
		}

		#endregion Internal Properties

		#region Protected Methods

		/// <summary>
		/// <para lang="en">Used for cube structure style definition</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Styles")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		public TCubeStructureStyle CubeStructureStyle {
			get { return _cubestructurestyle; }
		}

		protected override void CreateChildControls() {
			// Clearing first means a repeated call does not leave earlier trees or menus in the
			// collection.
			Controls.Clear();
			FTree = new TreeView();
			FTree.EnableViewState = false;
			FTree.PopulateNodesFromClient = false;

			// Both menus keep a reference back to this grid and have fixed IDs, so their client
			// IDs stay predictable under this control.
			mnu = new ContextMenu();
			mnu.grid = this;
			mnu.ID = "TS_RC_MENU";
			mnu.EnableViewState = false;
			mnu.StaticMenuItemStyle.ItemSpacing = new Unit("1px");
			mnu.DynamicMenuItemStyle.ItemSpacing = new Unit("1px");

			mnu_cf = new ContextMenu();
			mnu_cf.grid = this;
			mnu_cf.ID = "TS_RC_MENU_CF";
			mnu_cf.EnableViewState = false;

			Controls.Add(FTree);
			Controls.Add(mnu);
			Controls.Add(mnu_cf);

			// The cube structure style is applied only after the tree has been added to the
			// control collection.
			_cubestructurestyle.InitTree(FTree);

			//In order to compactly restore the tree view:
			if (!DesignMode) {
				FTree.ExpandDepth = 0;
			}

			// Marking children as created stops EnsureChildControls from running this method
			// again.
			ChildControlsCreated = true;
		}

		/// <summary>
		/// <para lang="en">Indicates an HTML tag, which is used by rendering the control.</para>
		/// </summary>
		protected override HtmlTextWriterTag TagKey {
			// The whole grid is rendered inside a div element.
			get { return HtmlTextWriterTag.Div; }
		}

		[DefaultValue(typeof(Unit), "750px")]
		public override Unit Width {
			get { return base.Width; }
			set { base.Width = value; }
		}

		[DefaultValue(typeof(Unit), "500px")]
		public override Unit Height {
			get { return base.Height; }
			set { base.Height = value; }
		}
		#endregion Public Properties

		#region Protected methods

		protected override void OnInit(EventArgs e) {
			try {
				// The preferred language is set before the child controls are created and before
				// the base init runs.
				DefinePreferredLang();
				this.EnsureChildControls();
				base.OnInit(e);
				if (Page != null && !DesignMode) {
					// Registration is put off until PreLoad, and any exception it throws there is
					// ignored.
					Page.PreLoad += new EventHandler(delegate(object sender, EventArgs arg) {
						try {
							Page.RegisterRequiresControlState(this);
						} catch { };
					});
				}
			} catch (Exception ex) {
				// Exceptions are not rethrown. They are kept in callbackException, and page
				// processing goes on.
				callbackException = ex;
			}
		}

		/// <summary>
		/// <para lang="en">Used for grid context menu style definition</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Styles")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Describes the style of the grid context menu")]
		public Style PopupMenuStyle {
			get {
				return _fPopupStyle;
			}
		}

		/// <summary>
		/// <para lang="en">Used for grid context menu items hover style definition</para>
		/// </summary>
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		[Category("Styles")]
		[NotifyParentProperty(true)]
		[PersistenceMode(PersistenceMode.InnerProperty)]
		[Description("Describes the style of grid context menu items when the mouse hovers on it.")]
		public Style PopupMenuHoverStyle {
			get {
				return _fPopupHoverStyle;
			}
		}

		protected override void OnLoad(EventArgs e) {
			try {
				base.OnLoad(e);
				// The context menu entry survives only across callbacks. Any full request, whether
				// a first load or a postback, drops it.
				if (!Page.IsCallback && SessionState != null) {
					SessionState.Delete(TSessionKey.olapgrid_contextmenu);
				}



				if (!DesignMode) {

					if (Page != null && !Page.IsPostBack && !Page.IsCallback && SessionState != null) {
						// The active button entry is cleared only on a first load, not on
						// postbacks or callbacks.
						SessionState.Delete(TSessionKey.olapgrid_activebutton);
					}
					if (IsIE)
						Page.ClientScript.RegisterClientScriptResource(typeof(TOLAPGrid), "CyriTiaGrid_SWF.js");
					else
						Page.ClientScript.RegisterClientScriptResource(typeof(TOLAPGrid), "CyriTiaGrid_SWF.js");
					StringBuilder cjss = new StringBuilder();

					// The cursor values for the sq and hsq classes come from localized resources
					// rather than being fixed.
					cjss.AppendLine(".sq{cursor:" + SydeMex.CyriTia.Common.RadarUtils.GetResStr("../Resources.Common.CursorHover", fPreferredLang) + ";}");
					cjss.AppendLine(".hsq{cursor:" + SydeMex.CyriTia.Common.RadarUtils.GetResStr("../Resources.Common.CursorClick", fPreferredLang) + ";}");

					// The roh class name ends with this control's ClientID, so each grid on a page
					// gets its own white-space rule. FUseFixedHeaders gives nowrap, otherwise
					// normal.
					cjss.AppendLine(".roh" + this.ClientID + "{");
					cjss.AppendLine("white-space:" + (FUseFixedHeaders ? "nowrap;" : "normal;") + "}");

                    // Registering the style gives it a generated class name in the page header.
                    // RegisteredCssClass is read only after that.
                    Page.Header.StyleSheet.RegisterStyle(fDraggedItemStyle, null);
                    cjss.AppendLine(".ghost{"
                        + fDraggedItemStyle.RegisteredCssClass + "}");

					if (!IsIE)
						cjss.AppendLine("body {background-image:url(" + ImageUrl("piksel.gif") + ");}");
					// The rules are style sheet, not script: they go in a style element of their own.
					Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "tskwcss", "<style type=\"text/css\">" + cjss.ToString() + "</style>", false);

					// This is a postback reference with the argument OLAP_CELL_DATA. Any
					// "setTimeout" text is stripped from it before it goes into the unload
					// handler.
					string ll = Page.ClientScript.GetPostBackEventReference(this, "OLAP_CELL_DATA");


					Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "olap_cell_data_scr", @"
	 window.onunload = function() {" + ll.Replace("setTimeout", "") + @";}
", true);

					// The script calls showgrid at once only if the document has already finished
					// loading when the block runs.
					cjss = new StringBuilder("//Check if the Status Line is positioned above the grid under the grid edit area\r\n");

					cjss.AppendLine("  if (document.readyState==\"complete\"){ ");
					cjss.AppendLine("    showgrid();}");
					Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "localinit", cjss.ToString(), true);


					string t_prov_link;
					// The callback passes rn as both argument and context, calls do_callb on
					// success and do_callb_error on failure, and is not asynchronous.
					string cb_prov_link = Page.ClientScript.GetCallbackEventReference(this, "rn", "do_callb", "rn", "do_callb_error", false);
						t_prov_link = "function provide_cell_data(a,b,rn){" + cb_prov_link + ";}";
					Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "tsopcd", t_prov_link, true);
					// The context menu of the cell (its svpos) comes back through the callback as a
					// RENDER_CONTEXT_MENU answer. The generated reference has "arg" replaced with
					// "transmit", so the menu argument comes from the client function's parameter.
					string s_showmenu_link = Page.ClientScript.GetCallbackEventReference(this, "'RENDER_CONTEXT_MENU|'+arg", "do_callb", "'RENDER_CONTEXT_MENU'", "do_callb_error", false);
					string s_showmenu_script = "function showmenu(a,b,transmit){var obj=" + s_showmenu_link.Replace("arg", "transmit") + ";}";
					Page.ClientScript.RegisterClientScriptBlock(typeof(TOLAPGrid), "basicmenufunc", s_showmenu_script, true);



					// This startup script flags the page and stores escb in esid, keyed by the
					// client ID of the tree followed by "_cubestructuretree".
					Page.ClientScript.RegisterStartupScript(typeof(TOLAPGrid), "jscript_init", "is_radar_page=true;esid['" + this.ClientID + "_cubestructuretree']=escb;", true);

					// Style rules are applied before the cell and panel styles are registered in
					// the page header below.
					DoApplyStyleRules();

                    // Each registered style gets its generated class name here, so Page.Header
                    // must exist when this code runs.
                    Page.Header.StyleSheet.RegisterStyle(_dataCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(_dataCellStyleAlt, null);
                    Page.Header.StyleSheet.RegisterStyle(dataTotalCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(dataGrandTotalCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(dataVertTotalCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(dataVertTotalCellStyleAlt, null);
                    Page.Header.StyleSheet.RegisterStyle(memberCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(memberCellStyleAlt, null);
                    Page.Header.StyleSheet.RegisterStyle(memberTotalCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(memberVertTotalCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(memberVertTotalCellStyleAlt, null);
                    Page.Header.StyleSheet.RegisterStyle(memberGroupCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(levelCellStyle, null);
                    Page.Header.StyleSheet.RegisterStyle(pivotPanelStyle, null);
				}

				// Page.FindControl searches only the page's own naming container, so a recursive
				// search is the fallback. Cube is assigned only when the control found differs,
				// which also clears it when nothing matches.
				TCyriTia ccube = Page.FindControl(CubeID) as TCyriTia;
				if (ccube == null) ccube = FindControlRecursive(null, CubeID) as TCyriTia;
				if (Cube != ccube) Cube = ccube;

				// State is restored only after the cube reference has been settled.
				EnsureStateRestored();
			} catch (Exception ex) {
				// As in OnInit, the exception is kept for later rather than ending the request.
				callbackException = ex;
			};
		}

		#endregion


	}
}
