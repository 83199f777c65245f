/*
 * Supplies the grid's localization settings, finds its cube control by ID, saves and restores grid
 * state in session, detects the browser, and builds the context menu for a data cell.
 * RenderDataPopup appends items to the shared menu `mnu` in a fixed order: calculated-measure
 * editing, cube actions, value sorting, filter submenus from FillFilterMenu, a cell comment,
 * show-as modes, time-intelligence groups from CreateTIList, then the drillthrough and writeback
 * hooks. Most menu items carry a pipe-separated command string built from the cell's start column
 * and row or from unique names. `fPreferredLang` is set by DefaultLanguageCode and
 * DefinePreferredLang, and it selects the resource strings for the localized captions.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.Design;
using System.ComponentModel.Design;

using System.Security.Permissions;
using SydeMex.CyriTia.Common;
using System.ComponentModel;

namespace SydeMex.CyriTia.Web {
#region IOLAPGrid
	public abstract partial class TOLAPGridGeneric : TCustomOLAPGrid {
		/// <summary>
		/// The setter stores the value as given and does not check it against format-string rules.
		/// </summary>
		[Category("Localization")]
		[Description("A formatting string for \"Currency\" formatted measures. It must be obeyed general rules of NET's \"Numeric format strings\" described in MSDN.")]
		public string CurrencyFormatString {
			get { return  this.FCurrencyFormatString; }
			set { this.FCurrencyFormatString = value; }

		}
		[Category("Localization")]
		[DefaultValue("en")]
		[Description("The two-lettered language code is used by default")]
		public string DefaultLanguageCode {
			get { return fPreferredLang; }
			// Null or empty resets the language to "en". Any other value is lowercased, trimmed
			// and cut to two characters, so " DE-at" becomes "de-at" and then "de".
			set {
				if (string.IsNullOrEmpty(value)) {
					fPreferredLang = "en";
				}
				else {
					fPreferredLang = value.ToLower().Trim().Substring(0, 2);
				}
			}
		}														  

		#region Client API routines handling

		#region WritebackEventHandler
		/// <summary>
		/// Backing delegate for OnWriteback; the event accessors only combine and remove handlers
		/// on it.
		/// </summary>
		private WritebackHandler fOnWriteback;
		[Description("Handling of the current event allows you to handle the parameters of the writeback command after the cell editing operation accomplished by a user")]
		[Category("Behavior")]
		public event WritebackHandler OnWriteback {
			add { fOnWriteback += value; }
			remove { fOnWriteback -= value; }
		}
		#endregion

			#region CallbackException
		/// <summary>
		/// The setter keeps every exception for later reads, but an UnauthorizedAccessException is
		/// also rethrown at once, wrapped with the same message. Access errors therefore escape
		/// callers such as EnsureStateRestored, while other errors are only recorded.
		/// </summary>
		internal Exception callbackException {
			get { return _callbackException; }
			set {
				this._callbackException = value;
				if (value is UnauthorizedAccessException) {
					throw new UnauthorizedAccessException(value.Message, value);
				}											  
			}
		}
		#endregion

			#region DefinePreferredLang
		/// <summary>
		/// Runs only outside design mode and only while UsePreferredBrowserLanguage is true. It
		/// takes the first Request.UserLanguages entry, so "fr-CA" yields "fr". An "en" browser
		/// leaves any language configured through DefaultLanguageCode in place. With no page,
		/// request or languages the current value is kept, and any exception resets it to "en".
		/// </summary>
		internal void DefinePreferredLang() {
			try {
				if (!this.DesignMode && this.UsePreferredBrowserLanguage) {
					if (string.IsNullOrEmpty(fPreferredLang)) {
						fPreferredLang = "en";
					}
					if (this.Page == null || this.Page.Request == null) {
						return;
					}
					if (this.Page.Request.UserLanguages == null || this.Page.Request.UserLanguages.Length == 0) {
						return;
					}
					string l = this.Page.Request.UserLanguages[0];
					if (l == null || l.Length < 2) {
						return;
					}
					l = l.Substring(0, 2).ToLower();
					if (l != "en") {
						fPreferredLang = l;
					}
				}
			}
			catch {
				fPreferredLang = "en";
			}
		}
		#endregion

			#region UsePreferredBrowserLanguage
		[Category("Localization")]
		[Description("If true CyriTia tries using language resources depending on preferred client's browser language")]
		[DefaultValue(true)]
		public bool UsePreferredBrowserLanguage {
			// The flag is stored inverted: a missing ViewState key means true, and only false is
			// ever written. Setting true removes the key and immediately re-derives the language
			// from the browser.
			get {
				object o = this.ViewState["UsePreferredBrowserLanguage"];
				return o == null;
			}
			set {
				if (value) {
					this.ViewState.Remove("UsePreferredBrowserLanguage");
					this.DefinePreferredLang();
				}														   
				else {
					this.ViewState["UsePreferredBrowserLanguage"] = false;
				}														   
			}															   
		}															   
		#endregion

		#region EnsureStateRestored
		/// <summary>
		/// Reads the SessionStateData that InitSessionData wrote under olapgrid_sessionstate, keyed
		/// by this control's UniqueID, and applies it through Restore. In design mode `ssd` stays
		/// null, so nothing is restored. Failures go to callbackException, which rethrows only
		/// access errors.
		/// </summary>
		public void EnsureStateRestored() {
			try {
				SessionStateData ssd = null;
				if (SessionState == null) {
					return;
				}
				if (!this.DesignMode) {
					if (!SessionState.KeyExists(TSessionKey.olapgrid_sessionstate, this.UniqueID)) {
						return;
					}
					ssd = new SessionStateData();
					SessionState.ReadStreamedObject(TSessionKey.olapgrid_sessionstate, ssd, this.UniqueID);
				}
				if (ssd != null) {
					ssd.Restore(this);
				}
			}
			catch (Exception e) {
				this.callbackException = e;
			}
		}
		#endregion
		#endregion

		/// <summary>
		/// A null parent starts the search at the Page. A control matches when its UniqueID or ID
		/// equals the name. A FindControl hit is accepted only if its ID equals the name exactly.
		/// Otherwise the search goes depth-first through the children and the first match wins. An
		/// empty name or a missing page gives null.
		/// </summary>
		internal Control FindControlRecursive(Control parent, string uniqueName) {
			if (string.IsNullOrEmpty(uniqueName)) {
				return null;
			}
			if (parent == null) {
				parent = this.Page;
			}
			if (parent == null) {
				return null;
			}
			if (parent.UniqueID == uniqueName) {
				return parent;
			}													 
			if (parent.ID == uniqueName) {
				return parent;
			}													 
			Control res = parent.FindControl(uniqueName);
			if (res != null && res.ID == uniqueName) {
				return res;
			}													 
													 
			foreach(Control child in parent.Controls) {
				res = this.FindControlRecursive(child, uniqueName);
				if (res != null) {
					return res;
				}											  
			}												  
			return null;
		}

		#region CubeID
		[DefaultValue("")]
		[IDReferenceProperty]
		[Category("Data")]
		[Description("Gets or sets the data source ID for grid")]
		[System.Web.UI.Themeable(false)]
		[TypeConverter(typeof(SydeMex.CyriTia.Web.CubeIDConverter))]
		public string CubeID {
			// An unset ID reads as an empty string rather than null.
			get {
				string cubeID = (string)this.ViewState["CubeID"];
				if (cubeID != null) {
					return cubeID;
				}
				return string.Empty;
			}
			set {
				// Assigning the same ID again returns early, so ViewState is not touched.
				if ((string)this.ViewState["CubeID"] == value) {
					return;
				}
				this.ViewState["CubeID"] = value;
				TCyriTia cube = this.Cube;
				if (cube == null) {
					cube = this.FindControlRecursive(null, value) as TCyriTia;
				}
			}
		}
		#endregion

		/// <summary>
		/// Writes a fresh snapshot of the grid into session under the key that EnsureStateRestored
		/// reads. It is skipped when RunTimeMode is set. ApplyChanges calls it.
		/// </summary>
		internal void InitSessionData() {
			if (this.RunTimeMode) {
				return;
			}
			SessionStateData ssd = new SessionStateData();
			ssd.Init(this);
			this.SessionState.Write(ssd, TSessionKey.olapgrid_sessionstate, this.UniqueID);
		}

		/// <summary>
		/// With no page or request, and in design mode, the grid is treated as IE. IsIE6 below
		/// treats the same cases as false.
		/// </summary>
		internal bool IsIE {
			get {
				if (this.DesignMode) {
					return true;
				}
				if (this.Page == null || this.Page.Request == null) {
					return true;
				}
				return this.Page.Request.Browser.Browser == "IE";
			}
		}

		internal bool IsIE6 {
			get {
				if (this.DesignMode) {
					return false;
				}
				if (this.Page == null || this.Page.Request == null) {
					return false;
				}
				return (this.Page.Request.Browser.Browser == "IE") && (this.Page.Request.Browser.MajorVersion == 6);
			}
		}

		public override void ApplyChanges() {
			this.InitSessionData();
		}

		#region RunTimeMode
		/// <summary>
		/// Gates two things: it skips InitSessionData, and it lets the Cube setter assign base.Cube
		/// directly.
		/// </summary>
		private bool fRunTimeMode;
		[DefaultValue(false)]
		internal bool RunTimeMode {
			get { return this.fRunTimeMode; }
			set { this.fRunTimeMode = value; }
		}
		#endregion

		#region Cube
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public override TCyriTia Cube {
			// With no page it falls back to base.Cube. Otherwise it resolves CubeID with
			// Page.FindControl, then with the recursive search. It copies the result into
			// base.Cube whenever the two differ, including null when nothing is found, so
			// base.Cube follows the current ID.
			get {
				if (this.Page == null) {
					return base.Cube;
				}
				TCyriTia res =  this.Page.FindControl(this.CubeID) as TCyriTia;
				if (res == null) {
					res = this.FindControlRecursive(null, this.CubeID) as TCyriTia;	 
				}
				if (base.Cube != res) {
					base.Cube = res;
				}
				return res;
			}
			set {
				if (base.Cube == value) {
					return;
				}
				// A null value stores an empty ID. Outside RunTimeMode, base.Cube is left alone,
				// and the next getter read resolves it from the new ID.
				string cube_id = value == null ? "" : value.ID;
				this.CubeID = cube_id;
				if (this.RunTimeMode) {
					base.Cube = value;
				}
			}
		}
		#endregion

		#region GenericMnu
		internal TGenericMenu GenericMnu {
			get { return mnu; }
		}
		#endregion

		#region ImageUrl
		internal string ImageUrl(string resName) {
			return images.ImageUrl(resName, this.Page, this.GetType());
		}
		#endregion

		#region RenderDataPopup
		/// <summary>
		/// A cell without an address gets no items. `cell_coord` joins column and row, so column 3
		/// and row 5 give "3|5".
		/// </summary>
		internal void RenderDataPopup(IDataCell dc) {
			if (dc.Address == null) {
				return;
			}
			string cell_coord = dc.StartColumn + "|" + dc.StartRow;
			
			TGenericMenuItem item = null;
			this.ResolveUrl(this.Page.ClientScript.GetWebResourceUrl(typeof(TreeView), "WebPartMenu_Check.gif"));
			TMeasure msr = dc.Address.Measure;
			// Only calculated measures that have an expression get the edit and delete items.
			// Delete refreshes everything when IsRia is true, and only the data otherwise.
			if (msr != null && msr.AggregateFunction == TFunction.stCalculated && !string.IsNullOrEmpty(msr.Expression)) {
				item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rsEditCalcMeasure", fPreferredLang), ImageUrl("Calculated_edit.gif"), "editcalculatedmeasure|" + msr.UniqueName);
				mnu.Add(item);
				item = new TGenericMenuItem(this.IsRia ? TGenericMenuActionType.RefreshAll:TGenericMenuActionType.RefreshData, RadarUtils.GetResStr("rsDeleteCalcMeasure", fPreferredLang), ImageUrl("Calculated_delete.gif"), "deletecalculatedmeasure|" + msr.UniqueName);
				mnu.Add(item);
			}
			// URL actions open their expression in a new window. Drillthrough and rowset actions
			// pass the action's index in CubeActions plus the cell, e.g. "dodrillthrough|2|3|5".
			foreach(TCubeAction a in dc.CubeActions) {
				if (a.ActionType == TCubeActionType.caURL) {
					item = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, a.Caption, string.Empty, a.Expression);
					item.TargetPage = "_blank";
					mnu.Add(item);
				}
				if (a.ActionType == TCubeActionType.csDrillthrough || a.ActionType == TCubeActionType.caRowset) {
					item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, a.Caption, ImageUrl("dt.png"), "dodrillthrough|" + dc.CubeActions.IndexOf(a).ToString() + "|" + dc.StartColumn + "|" + dc.StartRow);
					mnu.Add(item);
				}
			}
			mnu.AddSeparator();
			// The sort command names only the column, with 0 for ascending and 1 for descending,
			// e.g. "valuesort|3|0".
			item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("rspSortAscending", fPreferredLang), string.Empty, "valuesort|" + dc.StartColumn.ToString() + "|0");
			mnu.Add(item);
			item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("rspSortDescending", fPreferredLang), string.Empty, "valuesort|" + dc.StartColumn.ToString() + "|1");
			mnu.Add(item);
			mnu.AddSeparator();
			// Filters come from the row member's hierarchy member cell. The MDX level name is
			// looked up by the cube member's level index only when that index is non-negative.
			// Otherwise it stays null, so FillFilterMenu can choose a default.
			if (dc.RowMember != null) {
				IMemberCell hmc = dc.RowMember;
				hmc = hmc.HierarchyMemberCell;
				if (hmc != null && hmc.Member != null) {
					string MDXPriorLevelUniqueName = null;
					if (hmc.Member.CubeMember != null && hmc.Member.CubeMember.FMDXLevelIndex >= 0) {
						MDXPriorLevelUniqueName = hmc.Member.CubeMember.ParentLevel.Hierarchy.FMDXLevelNames[hmc.Member.CubeMember.FMDXLevelIndex];
					}
					this.FillFilterMenu(mnu, hmc.Member.Level, MDXPriorLevelUniqueName, msr, "");
				}
			}
			
			mnu.AddSeparator();
			// The client script passes the coordinates, the localized prompt and the existing
			// comment to the grid's client-side modifyComment. The prompt and comment are
			// JavaScript-encoded, so quotes in them do not end the string literals.
			string onclick = "javascript:$find('" + this.ClientID + "').modifyComment('" + cell_coord + "','" + HttpUtility.JavaScriptStringEncode(RadarUtils.GetResStr("rsCommentCellPrompt", this.fPreferredLang)) + "','" + HttpUtility.JavaScriptStringEncode(dc.Comment) + "')";
			item = new TGenericMenuItem(TGenericMenuActionType.RedirectTo, RadarUtils.GetResStr("rsCommentCell", fPreferredLang), ImageUrl("EditComment.gif"), onclick);
			mnu.Add(item);
			// Builds a "show as" parent item with one child per show mode of the measure. Each
			// child receives SR.Visible, and its command identifies the mode by its caption. The
			// time-intelligence groups are appended after it.
			if (msr != null) { // ShowAs
				item = new TGenericMenuItem(RadarUtils.GetResStr("repShowAs", fPreferredLang));
				mnu.Add(item);												   
				TGenericMenuItem new_item;
				foreach (TMeasureShowMode SR in msr.ShowModes) {
					new_item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, SR.Caption, SR.Visible, "measureshowmode|" + msr.UniqueName + "|" + SR.Caption);
					item.ChildItems.Add(new_item);
				}
				this.CreateTIList(dc);
			}
			this.FillDrillthroughMenu(dc, mnu);
			this.FillWritebackMenu(dc, mnu);
		}
		#endregion

		#region FillDrillthroughMenu
		/// <summary>
		/// Adds a postback drillthrough item only when the cube's product ID equals
		/// rsAspNetDesktop. `this.Cube` re-resolves the cube from CubeID here.
		/// </summary>
		internal void FillDrillthroughMenu(IDataCell dc, TGenericMenu mnu) {
			if (this.Cube.GetProductID() == RadarUtils.rsAspNetDesktop) {
				mnu.AddSeparator();
				TGenericMenuItem item = new TGenericMenuItem(TGenericMenuActionType.Postback, RadarUtils.GetResStr("rsDrillthrough", fPreferredLang), ImageUrl("dt.png"), "dodrillthrough2|" + dc.StartColumn + "|" + dc.StartRow);
				mnu.Add(item);
			}
		}
		#endregion

		#region IsEval
		internal virtual bool IsEval {
			get { return true; }
		}
		#endregion
													
		#region IsRia
		/// <summary>
		/// Decides whether deleting a calculated measure refreshes everything or only the data.
		/// </summary>
		internal virtual bool IsRia {
			get { return true; }
		}
		#endregion

		#region FillWritebackMenu
		/// <summary>
		/// Empty here; it adds no writeback items.
		/// </summary>
		internal virtual void FillWritebackMenu(IDataCell dc, TGenericMenu mnu) {
		}
		#endregion

		#region FillFilterMenu
		/// <summary>
		/// When the hierarchy disallows filtering, this adds only a separator. For parent-child
		/// hierarchies without a given MDX level name, the first name is used. A reset item appears
		/// when a member or level filter is active. Up to three submenus follow: date (date
		/// hierarchies only), caption and value.
		/// </summary>
		internal void FillFilterMenu(TGenericMenu mnu, TLevel level, string MDXLevelName, TMeasure measure, string extraCommand) {
			THierarchy hier = level.Hierarchy;
			mnu.AddSeparator();
			if (hier.AllowFilter) {
				if (MDXLevelName == null && level.Hierarchy.Origin == THierarchyOrigin.hoParentChild && level.Hierarchy.CubeHierarchy.FMDXLevelNames.Count > 0) {
					MDXLevelName = level.Hierarchy.CubeHierarchy.FMDXLevelNames[0];
				}
				TGenericMenuItem reset_item;
				if (hier.Filtered || hier.FilteredByLevelFilters) {
					reset_item = new TGenericMenuItem(TGenericMenuActionType.RefreshAll, RadarUtils.GetResStr("repResetFilter", this.fPreferredLang), ImageUrl("FiltrClear.png"), "resetfilter|" + level.UniqueName);
					reset_item.ExtraCommand = extraCommand;
					mnu.Add(reset_item);
				}
				TOLAPFilterCondition[] filter_conds;
				TGenericMenuItem filter_menu_item = null;
				int prev_fc_val = 1;
				if (level.Hierarchy.IsDate) {
					filter_conds = new TOLAPFilterCondition[] { TOLAPFilterCondition.fcEqual, TOLAPFilterCondition.fcNotEqual, TOLAPFilterCondition.fcLess, TOLAPFilterCondition.fcNotLess, TOLAPFilterCondition.fcGreater, TOLAPFilterCondition.fcNotGreater, TOLAPFilterCondition.fcBetween, TOLAPFilterCondition.fcNotBetween };
					filter_menu_item = null;
					prev_fc_val = 1;
													 
					// Each candidate condition reuses the level's current filter when both
					// condition and type match, and otherwise uses a blank TFilter.
					// Cube.IsFilterAllowed drops conditions the cube rejects. The submenu is
					// created on the first allowed condition, so a type with none allowed gets no
					// submenu.
					foreach (TOLAPFilterCondition filter_cond in filter_conds) {
						TFilter fltr = level.Filter;
						if (fltr == null || fltr.FilterCondition != filter_cond || fltr.FilterType != TOLAPFilterType.ftOnDate) {
							fltr = new TFilter(level, TOLAPFilterType.ftOnDate, null, filter_cond, "", null);
							fltr.MDXLevelName = MDXLevelName;
						}
						if (!this.Cube.IsFilterAllowed(fltr)) {
							continue;
						}
						if (filter_menu_item == null) {
							filter_menu_item = new TGenericMenuItem(RadarUtils.GetResStr("rsfcFiltersOnDate", fPreferredLang));
							filter_menu_item.ImageUrl = ImageUrl("filtr_clock.gif");
							mnu.Add(filter_menu_item);
							filter_menu_item.IsChecked = level.Filter != null && level.Filter.FilterType == TOLAPFilterType.ftOnDate;
						}
						int val = (int)filter_cond;
						// A separator is added when the enum value jumps by more than one. For
						// example, a previous shown value of 2 followed by 5 inserts one. Because
						// `prev_fc_val` starts at 1, a first condition valued above 2 is preceded
						// by a separator.
						if ((val - prev_fc_val) > 1) {
							filter_menu_item.ChildItems.AddSeparator();
						}							 
						prev_fc_val = val;
						TGenericMenuItem filter_item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rs" + fltr.FilterCondition.ToString(), fPreferredLang) + "...", "", "showfiltersettings|" + level.UniqueName + "|" + TOLAPFilterType.ftOnDate.ToString() + "|" + filter_cond.ToString());
						filter_item.ExtraCommand = extraCommand;
						filter_menu_item.ChildItems.Add(filter_item);
						// The check compares references, so it is set only for the reused current
						// filter, which means the same condition and type.
						filter_item.IsChecked = (level.Filter == fltr);
					}
				}
				// Caption filters, like date filters, are built with no measure. Value filters
				// below use the cell's measure.
				filter_conds = new TOLAPFilterCondition[] {   TOLAPFilterCondition.fcEqual, 
														      TOLAPFilterCondition.fcNotEqual, 
														      TOLAPFilterCondition.fcStartsWith, 
														      TOLAPFilterCondition.fcNotStartsWith, 
														      TOLAPFilterCondition.fcEndsWith, 
														      TOLAPFilterCondition.fcNotEndsWith, 
														      TOLAPFilterCondition.fcContains, 
														      TOLAPFilterCondition.fcNotContains, 
														      TOLAPFilterCondition.fcLess, 
														      TOLAPFilterCondition.fcNotLess, 
														      TOLAPFilterCondition.fcGreater, 
														      TOLAPFilterCondition.fcNotGreater, 
														      TOLAPFilterCondition.fcBetween, 
														      TOLAPFilterCondition.fcNotBetween
                };
				filter_menu_item = null;
				prev_fc_val = 1;
												 
				foreach (TOLAPFilterCondition filter_cond in filter_conds) {
					TFilter fltr = level.Filter;
					if (fltr == null || fltr.FilterCondition != filter_cond || fltr.FilterType != TOLAPFilterType.ftOnCaption) {
						fltr = new TFilter(level, TOLAPFilterType.ftOnCaption, null, filter_cond, "", null);
						fltr.MDXLevelName = MDXLevelName;
					}
					if (!this.Cube.IsFilterAllowed(fltr)) {
						continue;
					}
					if (filter_menu_item == null) {
						filter_menu_item = new TGenericMenuItem(RadarUtils.GetResStr("rsfcFiltersOnCaption", fPreferredLang));
						filter_menu_item.ImageUrl = ImageUrl("filtr_caption.gif");
						mnu.Add(filter_menu_item);
						filter_menu_item.IsChecked = level.Filter != null && level.Filter.FilterType == TOLAPFilterType.ftOnCaption;
					}
					int val = (int)filter_cond;
					if ((val - prev_fc_val) > 1) {
						filter_menu_item.ChildItems.AddSeparator();
					}							   
					prev_fc_val = val;
					TGenericMenuItem filter_item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rs" + fltr.FilterCondition.ToString(), fPreferredLang) + "...", "", "showfiltersettings|" + level.UniqueName + "|" + TOLAPFilterType.ftOnCaption.ToString() + "|" + filter_cond.ToString());
					filter_item.ExtraCommand = extraCommand;
					filter_menu_item.ChildItems.Add(filter_item);
					filter_item.IsChecked = (level.Filter == fltr);
				}
				// Value conditions add fcFirstTen to the comparison set.
				filter_conds = new TOLAPFilterCondition[] {    TOLAPFilterCondition.fcEqual, 
														       TOLAPFilterCondition.fcNotEqual, 
														       TOLAPFilterCondition.fcLess, 
														       TOLAPFilterCondition.fcNotLess, 
														       TOLAPFilterCondition.fcGreater, 
														       TOLAPFilterCondition.fcNotGreater, 
														       TOLAPFilterCondition.fcBetween, 
														       TOLAPFilterCondition.fcNotBetween, 
														       TOLAPFilterCondition.fcFirstTen
                };
				filter_menu_item = null;
				prev_fc_val = 1;
												 
				foreach (TOLAPFilterCondition filter_cond in filter_conds) {
					TFilter fltr = level.Filter;
					if (fltr == null || fltr.FilterCondition != filter_cond || fltr.FilterType != TOLAPFilterType.ftOnValue) {
						fltr = new TFilter(level, TOLAPFilterType.ftOnValue, measure, filter_cond, "", null);
						fltr.MDXLevelName = MDXLevelName;
					}
					if (!this.Cube.IsFilterAllowed(fltr)) {
						continue;
					}
					if (filter_menu_item == null) {
						filter_menu_item = new TGenericMenuItem(RadarUtils.GetResStr("rsfcFiltersOnValue", fPreferredLang));
						filter_menu_item.ImageUrl = ImageUrl("filtr_calc.gif");
						mnu.Add(filter_menu_item);
						filter_menu_item.IsChecked = level.Filter != null && level.Filter.FilterType == TOLAPFilterType.ftOnValue;
					}
					int val = (int)filter_cond;
					if ((val - prev_fc_val) > 1) {
						filter_menu_item.ChildItems.AddSeparator();
					}							   
					prev_fc_val = val;
					TGenericMenuItem filter_item = new TGenericMenuItem(TGenericMenuActionType.ShowDialog, RadarUtils.GetResStr("rs" + fltr.FilterCondition.ToString(), fPreferredLang) + "...", "", "showfiltersettings|" + level.UniqueName + "|" + TOLAPFilterType.ftOnValue.ToString() + "|" + filter_cond.ToString());
					filter_item.ExtraCommand = extraCommand;
					filter_menu_item.ChildItems.Add(filter_item);
					filter_item.IsChecked = (level.Filter == fltr);
				}
			}
		}
		#endregion

		#region CreateTIList
		/// <summary>
		/// Walks every level in the cell's address and every intelligence item of that level's
		/// hierarchy. It makes one top-level menu item per intelligence group, added in first-seen
		/// order. Items already applied to the measure (FindShowMode not null) are checked and
		/// issue "remintelligence". Others issue "addintelligence". Both commands carry the item
		/// index, the hierarchy name and the measure name. It is called only when the measure is
		/// not null.
		/// </summary>
		private void CreateTIList(IDataCell dc) {
			Dictionary<string, TGenericMenuItem> groups = new Dictionary<string, TGenericMenuItem>();

			ICubeAddress addr = dc.Address;
			for (int i = 0; i < addr.LevelsCount; i++) {
				THierarchy h = addr.Levels(i).Hierarchy;
				for (int j = 0; j < h.Intelligence.Count; j++) {
					TIntelligence ti = h.Intelligence[j];
					TGenericMenuItem grp;
					if (!groups.TryGetValue(ti.fIntelligenceGroup, out grp)) {
						grp = new TGenericMenuItem(ti.fIntelligenceGroup);
						groups.Add(ti.fIntelligenceGroup, grp);
						mnu.Add(grp);
					}
					bool exists = ti.FindShowMode(addr.Measure) != null;
					TGenericMenuItem item;
					if (exists) {
					   item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, ti.fDisplayName, "", "remintelligence|" + j + "|" + h.UniqueName + "|" + addr.Measure.UniqueName);
					   item.IsChecked = true;
					}
					else {
					   item = new TGenericMenuItem(TGenericMenuActionType.RefreshData, ti.fDisplayName, "", "addintelligence|" + j + "|" + h.UniqueName + "|" + addr.Measure.UniqueName);
					}
					grp.ChildItems.Add(item);
				}
			}
		}
	#endregion
	}
	#endregion
}
