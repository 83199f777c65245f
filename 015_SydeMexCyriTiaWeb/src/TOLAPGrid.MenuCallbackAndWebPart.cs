using System;
using System.Collections.Generic;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.ComponentModel;
using System.Web.UI.WebControls.WebParts;
using System.Collections;
using System.Drawing.Design;
using System.Web.Security;
using SydeMex.CyriTia.Common;
using System.Web;

namespace SydeMex.CyriTia.Web
{
	/// <summary><para>The class for displaying and manipulating the cube structure and the data of the current OLAP slice</para>
	/// </summary>
	public partial class TOLAPGrid : TOLAPGridGeneric, IWebPart, IWebActionable, IPostBackEventHandler, ICallbackEventHandler
	{
		internal class ContextMenu : Menu
		{
			internal TOLAPGrid grid;

			protected override void RaisePostBackEvent(string eventArgument)
			{
				grid.RaiseContextMenuClick(eventArgument);
				base.RaisePostBackEvent(eventArgument);
			}
		}

		private MenuItem DoConvertGenericMenu(object parent, MenuItem previousMenu, TGenericMenuItem item)
		{
			string SeparatorImageURL = ImageUrl("Separator.gif");
			// the library's own tick (Mono's TreeView has no TreeView.checked.gif among its web resources)
			string CheckedImageURL = ImageUrl("Checked.gif");
			
			// With no ExtraCommand the marker closes the call after the main command; otherwise
			// ExtraCommand is passed as a second quoted argument. The "-main-command-" placeholder
			// is replaced per action type below (the functions are in CyriTiaGrid_SWF.js).
			string ParamMarker = (string.IsNullOrEmpty(item.ExtraCommand) ? "')" : "','" + item.ExtraCommand + "')");
			string JSMarker = "javascript:JSFunctionCall('-main-command-" + ParamMarker;
			string CBMarker = "javascript:CBFunctionCall('-main-command-" + ParamMarker;
			string QSMarker = "javascript:QueryStringCall('-main-command-" + ParamMarker;
			string MSG_EmptyImageURL = ImageUrl("msg_empty.gif");

			MenuItem mit = new MenuItem(item.Caption);
			mit.ImageUrl = item.ImageUrl;
			mit.Target = item.TargetPage;
			if (item.IsChecked)
				mit.ImageUrl = CheckedImageURL;

			if (String.IsNullOrEmpty(mit.ImageUrl)) 
				mit.ImageUrl= MSG_EmptyImageURL;

			switch (item.ActionType)
			{
				case TGenericMenuActionType.Nothing:
					mit.Selectable = false;
					break;

				case TGenericMenuActionType.Postback:
					mit.NavigateUrl = "javascript:" + Page.ClientScript.GetPostBackEventReference(this, item.MenuItemValue);
					break;

				case TGenericMenuActionType.RedirectTo:
					mit.NavigateUrl = item.MenuItemValue;
					break;

				case TGenericMenuActionType.ShowDialog:
					mit.NavigateUrl = JSMarker.Replace("-main-command-", item.MenuItemValue);
					break;

				case TGenericMenuActionType.RefreshData:
					mit.NavigateUrl = CBMarker.Replace("-main-command-", item.MenuItemValue);
					break;

				// A separator adds no item of its own: it sets the separator image on the item
				// before it and returns that item, so the next sibling still sees it as the
				// previous one. A separator first in its menu (a data cell's menu begins with one)
				// has no previous item to attach to and is left out.
				case TGenericMenuActionType.Separator:
					if (previousMenu != null)
						previousMenu.SeparatorImageUrl = SeparatorImageURL;
					return previousMenu;

				case TGenericMenuActionType.RefreshAll:
					mit.NavigateUrl = QSMarker.Replace("-main-command-", item.MenuItemValue);
					break;
			}

			if (parent is ContextMenu)
			{
				((ContextMenu)parent).Items.Add(mit);
			}
			else if (parent is MenuItem)
			{
				((MenuItem)parent).ChildItems.Add(mit);
			}

			if (item.ChildItems.Count > 0)
			{
				MenuItem previousChildMenu = null;
				foreach (TGenericMenuItem submenu in item.ChildItems)
				{
					// Each child is given the previously returned sibling so that a following
					// separator can decorate it.
					previousChildMenu = DoConvertGenericMenu(mit, previousChildMenu, submenu);
				}
			}

			return mit;
		}

		private void UpdateMenuRecursive(MenuItem MI)
		{
			// Only selectable leaf items with no URL get a postback; the argument is prefixed
			// "MENU=" so it can be told apart from other postback arguments.
			if (MI.NavigateUrl == "" && MI.Selectable && MI.ChildItems.Count == 0)
			{
				MI.NavigateUrl = "javascript:" + Page.ClientScript.GetPostBackEventReference(this, "MENU=" + MI.Value, false);
			}

			foreach (MenuItem mi in MI.ChildItems)
			{
				UpdateMenuRecursive(mi);
			}
		}

		/// <summary>
		///  Having handled this event, you can alter the contents of the standard context menus offered to a user
		/// </summary>
		[Description("Having handled this event, you can alter the contents of the standard context menus offered to a user")]
		[Category("Behavior")]
		public event ShowContextMenuEventHandler OnShowContextMenu
		{
			add
			{
				fShowContextMenu += value;
			}
			remove
			{
				fShowContextMenu -= value;
			}
		}

		/// <summary>
		/// Applied to release resources on the TOLAPGrid control being destroyed. You must call the inherited OnUnload method
		/// </summary>
		protected override void OnUnload(EventArgs e)
		{
			if (heditor != null)
				heditor.Unload();

			base.OnUnload(e);
		}

		void ICallbackEventHandler.RaiseCallbackEvent(string eventArgument)
		{
			// The client encodes "|" as this token inside the argument, so it is turned back into
			// "|" before splitting; the split below then treats every "|" as a field separator.
			eventArgument = eventArgument.Replace(@"<!$%>", "|");

			// Once a callback has failed in this request, later callback events are ignored so the
			// first exception is the one reported.
			if (callbackException != null)
				return;

			try
			{
				string[] values = eventArgument.Split('|');
				if (values[0] == "EXPAND_ENTER")
				{
					// The list of expanded hierarchy entries is kept in session state across
					// callbacks and created on the first expand; each expand appends, so repeats
					// are kept.
					List<string> hlist = (List<string>)Page.Session["_RS_HIERARCHY_EDITOR"];
					if (hlist == null)
					{
						hlist = new List<string>();
					}
					hlist.Add(values[1]);
					Page.Session["_RS_HIERARCHY_EDITOR"] = hlist;
					callbackData = CallbackData.Nothing;
					return;
				}

				if (values[0] == "HIERARCHY")
				{
					if (values[1] == "ALL")
					{
						callbackData = CallbackData.Nothing;
						SessionState.Delete(TSessionKey.olapgrid_heditor);
						return;
					}
					// The generic editor is restored from session, applied to the grid and then
					// deleted, so a later HIERARCHY callback starts a new editor.
					if (values[1] == "GENERIC")
					{
						callbackData = CallbackData.Nothing;
						heditor = new THierarchyEditor(this);
						SessionState.ReadStreamedObject(TSessionKey.olapgrid_heditor, heditor);
						heditor.Restore(this);
						heditor.Apply();
						SessionState.Delete(TSessionKey.olapgrid_heditor);
						heditor = null;
						return;
					}

					// The editor state is restored from session when present, so a sequence of
					// callbacks edits one editor; it is written back after each callback.
					if (SessionState.KeyExists(TSessionKey.olapgrid_heditor))
					{
						heditor = new THierarchyEditor(this);
						SessionState.ReadStreamedObject(TSessionKey.olapgrid_heditor, heditor);
						heditor.Restore(this);
					}
					else
						heditor = new THierarchyEditor(this);

					callbackData = heditor.ProcessCallback(values);
					SessionState.Write(heditor, TSessionKey.olapgrid_heditor);
					return;
				}

				// RENDER_CONTEXT_MENU (the grid's showmenu) names the cell as CELLPROP does, and
				// the answer is the cell's context menu.
				if (values[0] == "CELLPROP" || values[0] == "RENDER_CONTEXT_MENU")
				{
					// With fewer than four fields the second field is a flat cell index. For
					// example, index 23 with 10 columns gives row 2, column 3. A column count of
					// zero throws, and the exception is stored below.
					if (values.Length < 4)
					{
						int index = Convert.ToInt32(values[1]);
						irow = Math.DivRem(index, FCellSet.ColumnCount, out icol);
					}
					// The row and column are written to session even when not recomputed here, so
					// the values left from earlier are reused.
					SessionState.Write(irow, TSessionKey.olapgrid_cellcoordrow);
					SessionState.Write(icol, TSessionKey.olapgrid_cellcoordcol);

					callbackData = values[0] == "CELLPROP" ? CallbackData.Nothing : CallbackData.Popup;
					return;
				}

				((IPostBackEventHandler)this).RaisePostBackEvent(eventArgument);
			}
			catch (Exception E)
			{
				// Exceptions are kept with the raw argument for reporting rather than thrown out
				// of the callback.
				callbackException = E;
				callbackExceptionData = new Dictionary<string, string>(1);
				callbackExceptionData.Add("Event Argument", eventArgument);
			}
		}

		internal class TableItemStyle2 : TableItemStyle
		{
			/// <summary>
			/// Wrap is copied explicitly after the base copy, but only when the source is a
			/// TableItemStyle.
			/// </summary>
			public override void CopyFrom(Style s)
			{
				base.CopyFrom(s);
				if (s is TableItemStyle)
					Wrap = ((TableItemStyle)s).Wrap;
			}
		}

		internal struct TreeHelper
		{
			internal TreeNode Node;
			internal SortedList<string, TreeNode> SL;
			internal object obj;
			internal TreeHelper(string Caption)
			{
				Node = new TreeNode(Caption);
				SL = new SortedList<string, TreeNode>();
				obj = null;
			}
		}

		/// <summary>
		/// Reference to the TreeView object
		/// </summary>
		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public TreeView CubeStructureTree
		{
			get
			{
				return _FTree;
			}

		}

		/// <summary>
		/// Event raised during each callback operation with Grid.
		/// </summary>
		[Description("This event raises during each callback operation with Grid.")]
		public event EventHandler OnCallback
		{
			add
			{
				fEventHandler += value;
			}
			remove
			{
				fEventHandler -= value;
			}
		}

		private void ApplyPopupStylesAndRebindCube(object sender, EventArgs E)
		{
			try
			{
				mnu.StaticMenuStyle.CopyFrom(_fPopupStyle);
				mnu.DynamicMenuStyle.CopyFrom(_fPopupStyle);
				mnu.StaticHoverStyle.CopyFrom(_fPopupHoverStyle);
				mnu.DynamicHoverStyle.CopyFrom(_fPopupHoverStyle);

				mnu_cf.DynamicHoverStyle.CopyFrom(_fPopupHoverStyle);
				mnu_cf.StaticHoverStyle.CopyFrom(_fPopupHoverStyle);
				mnu_cf.DynamicMenuStyle.CopyFrom(_fPopupStyle);

				EnsureStateRestored();
				// With no cube, the cube is looked up by CubeID, first on the page and then
				// recursively; a cube already set is kept.
				if (Cube == null)
				{
					TCyriTia _c = Page.FindControl(CubeID) as TCyriTia;
					if (_c == null)
						_c = FindControlRecursive(null, CubeID) as TCyriTia;

					Cube = _c;
				}

			}
			catch (Exception Ex)
			{
				// Errors during setup are stored as the callback exception, so the callback
				// handler then skips its work.
				callbackException = Ex;
			}
		}

		[Browsable(false)]
		[EditorBrowsable(EditorBrowsableState.Never)]
		string IWebPart.CatalogIconImageUrl
		{
			get
			{
				return ImageUrl("GridNearTitleMarker.gif");
			}
			set	
			{
			}
		}

		[Category("Web Parts")]
		[DefaultValue("")]
		[Description("Gets or sets a brief phrase that summarizes what a control does, for use in ToolTips and catalogs of WebPart controls")]
		public string Description
		{
			get
			{
				string s = (string)this.ViewState["Description"];
				if (s != null)
				{
					return s;
				}
				return string.Empty;
			}
			set
			{
				// An empty value is removed from view state rather than stored, so the getter
				// returns an empty string.
				if (string.IsNullOrEmpty(value))
				{
					this.ViewState.Remove("Description");
				}
				else
				{
					this.ViewState["Description"] = value;
				}
			}
		}

		/// <summary>
		/// Gets a string that is concatenated with the Title property value to form a complete title for a WebPart control
		/// </summary>
		[Browsable(false)]
		[Description("Gets a string that is concatenated with the Title property value to form a complete title for a WebPart control")]
		[DefaultValue("")]
		[Category("Web Parts")]
		public string Subtitle
		{
			get
			{
				return string.Empty;
			}
		}

		[Category("Web Parts")]
		[DefaultValue("OLAP grid")]
		[Description("Gets or sets the title of a WebPart control")]
		public string Title
		{
			get
			{
				string s = (string)this.ViewState["Title"];
				if (s != null)
				{
					return s;
				}
				return "OLAP grid";
			}
			set
			{
				// The default title and an empty string are both removed from view state, so
				// assigning an empty title reads back as "OLAP grid".
				if ((value == "") || (value == "OLAP grid"))
				{
					this.ViewState.Remove("Title");
				}
				else
				{
					this.ViewState["Title"] = value;
				}
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		string IWebPart.TitleIconImageUrl
		{
			get
			{
				return ((IWebPart)this).CatalogIconImageUrl;
			}
			set
			{
			}
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		[Browsable(false)]
		string IWebPart.TitleUrl
		{
			get
			{
				return string.Empty;
			}
			set
			{
			}
		}

		[Category("Web Parts")]
		[Description("If TOLAPGrid is used in the Web Parts Zone, then it allows you to add a set of the own Web Parts Verbs to the list of the standard Web Parts Verbs for that controller")]
		public event GetVerbsHandler OnGetWebPartVerbs
		{
			add
			{
				fGetVerbs += value;
			}
			remove
			{
				fGetVerbs -= value;
			}
		}

		WebPartVerbCollection
            IWebActionable.Verbs
		{
			get
			{
				// With no handler attached, the shared empty collection is returned; otherwise
				// handlers fill GetVerbArgs and their verbs are wrapped in a new collection.
				if (fGetVerbs == null)
					return WebPartVerbCollection.Empty;

				GetVerbArgs Args = new GetVerbArgs();
				fGetVerbs(this, Args);
				return new WebPartVerbCollection(Args.Verbs);
			}
		}
	}
}
