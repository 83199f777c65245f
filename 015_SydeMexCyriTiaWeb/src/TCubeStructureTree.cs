/*
 * Renders the cube structure tree as a control separate from its OLAP grid. The GridID property,
 * kept in ViewState, names the grid. The Grid property looks that name up in the page's control
 * tree, caches the result in fGrid and links the tree back to the grid. OnLoad tries this lookup
 * early, and OnPreRender asks the grid to fill the tree. Render then wraps the base output in a
 * div with drag-and-drop script attributes chosen per browser, or writes a hint when no GridID is
 * set.
 */
using System.Runtime.CompilerServices;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Web.UI;
using SydeMex.CyriTia.Web;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Represent the Cube structure tree.
	/// </summary>
	[ToolboxItem(false), Browsable(false), ToolboxBitmap(typeof(global::SydeMex.CyriTia.Web.TCubeStructureTree), "CubeStructureTree.bmp"), Description("The Cube Structure Tree for CyriTia OLAP Grid control. Allows to set the Tree separately from the Grid."), PersistChildren(false), ParseChildren(true)]
	public class TCubeStructureTree : jQueryTree
	{
		/// <summary>
		/// Cached grid; it stays null until a lookup succeeds and is reset whenever GridID changes.
		/// </summary>
		private global::SydeMex.CyriTia.Web.TOLAPGrid fGrid = null;

		/// <summary>
		/// Gets or sets grid id binded with tree.
		/// </summary>
		[Themeable(false), Category("Data"), Description("Gets or sets the OLAP Grid control ID"), DefaultValue(""), TypeConverter(typeof(global::SydeMex.CyriTia.Web.TOLAPExport.GridIDConverter)), IDReferenceProperty()]
		public string GridID
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns "" when nothing is stored, so callers never see null.
				return ((ViewState["GridID"] as string)) ?? "";
			}

			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Acts only on a real change: it stores the value, or removes the key for null or
				// empty, and drops the cached grid so the next Grid access searches again.
				if ((ViewState["GridID"] as string) != value)
				{
					if (string.IsNullOrEmpty(value))
						ViewState.Remove("GridID");
					else
						ViewState["GridID"] = value;
					fGrid = null;
				}
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void DoSetGrid(TOLAPGrid grid)
		{
			// Back-link so the grid knows which separate tree belongs to it.
			grid.fSeparatedTree = this;
		}

		internal global::SydeMex.CyriTia.Web.TOLAPGrid Grid
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A failed search leaves fGrid null, so the search runs again on every access
				// until the grid is found.
				if (fGrid != null)
					return fGrid;
				fGrid = FindControlRecursive(null, GridID) as global::SydeMex.CyriTia.Web.TOLAPGrid;
				if (fGrid != null)
					DoSetGrid(fGrid);
				return fGrid;
			}
		}

		/// <summary>
		/// Handles OnLoad event and assigns grid to tree.
		/// <seealso cref="System.Web.UI.Control.OnLoad"/>
		/// <param name="e">Event args.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnLoad(System.EventArgs e)
		{
			base.OnLoad(e);
			// Resolves the grid once at load time, but only if it is not cached yet and a GridID
			// is set.
			if ((fGrid == null) && (!string.IsNullOrEmpty(GridID)))
			{
				fGrid = FindControlRecursive(null, GridID) as global::SydeMex.CyriTia.Web.TOLAPGrid;
				if (fGrid != null)
					DoSetGrid(fGrid);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal System.Web.UI.Control FindControlRecursive(System.Web.UI.Control parent, string uniqueName)
		{
			if (string.IsNullOrEmpty(uniqueName))
				return null;
			if (parent == null)
				parent = this.Page;
			if (parent == null)
				return null;
			if (parent.UniqueID == uniqueName)
				return parent;
			if (parent.ID == uniqueName)
				return parent;

			System.Web.UI.Control ctrl = parent.FindControl(uniqueName);
			if (ctrl != null && ctrl.ID == uniqueName)
				return ctrl;

			foreach (System.Web.UI.Control c in parent.Controls)
			{
				ctrl = FindControlRecursive(c, uniqueName);
				if (ctrl != null)
					return ctrl;
			}

			return null;
		}

		/// <summary>
		/// Design mode, or a missing page or request, counts as IE; otherwise the request's browser
		/// name must equal "IE".
		/// </summary>
		internal bool IsIE
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				if (this.DesignMode)
					return true;
				if (this.Page == null || this.Page.Request == null)
					return true;
				return this.Page.Request.Browser.Browser == "IE";
			}
		}

		/// <summary>
		/// TCubeStructureTree constructor.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public TCubeStructureTree() : base()
		{
			this.EnableViewState = false;
		}

		/// <summary>
		/// Renders the control.
		/// <seealso cref="System.Web.UI.Control.Render"/>
		/// <param name="writer">HtmlTextWriter.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Render(System.Web.UI.HtmlTextWriter writer)
		{
			if (Grid != null)
			{
				if (!this.DesignMode)
				{
					// Called only for its effect of registering postback support for this control;
					// the returned string is discarded.
					this.Page.ClientScript.GetPostBackEventReference(this, "*****");
					// IE gets native drop and dragover handlers, while other browsers get a
					// mouseup handler that ends the drag by hand and clears olapgrid_dragged.
					if (IsIE)
					{
						writer.AddAttribute("ondrop", "olapgrid_manager.pivotingOut(olapgrid_dragged); event.cancelBubble = true;");
						writer.AddAttribute("ondragover", "olapgrid_manager.dragOver()");
					}
					else
						writer.AddAttribute("onmouseup", "if (olapgrid_dragged != null) { olapgrid_manager.pivotingOut(olapgrid_dragged); olapgrid_manager.dragEnd(event); event.preventDefault(); event.stopPropagation(); olapgrid_dragged = null; }");
				}
				// The wrapper div always gets the id olapgrid_tdtree, whatever the control's own
				// ID is.
				writer.AddAttribute(System.Web.UI.HtmlTextWriterAttribute.Id, "olapgrid_tdtree");
				writer.RenderBeginTag(System.Web.UI.HtmlTextWriterTag.Div);
				// The attributes below go into this control's Attributes collection before
				// base.Render, so they are written on the tree's own element inside the wrapper
				// div.
				if (this.DesignMode)
					Grid.FillDesignTree();
				else if (IsIE)
				{
					Attributes.Add("ondragstart", "return olapgrid_manager.startDrag('node_')");
					Attributes.Add("ondrag", "olapgrid_manager.drag(event)");
					Attributes.Add("ondragend", "olapgrid_manager.dragEnd(event)");
					Attributes.Add("onselectstart", "event.srcElement.dragDrop(); return false;");
				}
				else
					Attributes.Add("onmousedown", "olapgrid_manager.startDrag('node_', event)");
				base.Render(writer);
				writer.RenderEndTag();
			}
			else
			{
				// The hint appears only when GridID is empty; a GridID that matches no grid
				// renders just the base output.
				if (GridID == "")
					writer.Write("Assign the GridID property to attach the Cube Structure Tree to the Grid.");
				base.Render(writer);
			}
		}

		/// <summary>
		/// Handles OnPreRender event and calls Grid.FillTree().
		/// <seealso cref="System.Web.UI.Control.OnPreRender"/>
		/// <param name="e">Event args.</param>
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void OnPreRender(System.EventArgs e)
		{
			// The tree is filled before base.OnPreRender runs.
			if (Grid != null)
				Grid.FillTree();
			base.OnPreRender(e);
		}
	}

}
