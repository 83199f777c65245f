/*
 * Shows an OLAP grid's cube structure as a tree that can sit anywhere on the page, apart from the
 * grid. The grid is found by GridID, looked up lazily through the Grid property or in OnLoad, and
 * cached in fGrid; changing GridID clears the cache. Once found, the grid gets a reference to this
 * tree and fills its nodes in OnPreRender, so the tree's nodes come from the grid rather than from
 * data binding. Render wraps the tree in a div whose id comes from the grid's ID and adds
 * client-side scroll and click handlers that call scripts named after the grid's client IDs.
 */
using System.Web.UI.WebControls;
using System;
using System.Collections.Generic;
using System.Web.UI;
using System.ComponentModel;
using System.Drawing;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// Тhe Cube Structure Tree for CyriTia OLAP Grid control. Allows to set the Tree separately from the Grid.
    /// </summary>
    [
    ParseChildren(true),
    PersistChildren(false),
    ToolboxBitmap(typeof(TCubeStructureTree), "CubeStructureTree.bmp"),
    Description("The Cube Structure Tree for CyriTia OLAP Grid control. Allows to set the Tree separately from the Grid.")
    ]
    public class TCubeStructureTree : TreeView
    {
        /// <summary>
        /// Holds the resolved grid; null means it has not been found yet or GridID has changed
        /// since.
        /// </summary>
        private TOLAPGrid fGrid;
        /// <summary>
        /// Gets or sets the OLAP Grid control ID
        /// </summary>
        [
        IDReferenceProperty,
        Category("Data"),
        DefaultValue(""),
        Themeable(false),
        TypeConverter(typeof(TOLAPExport.GridIDConverter)),
        Description("Gets or sets the OLAP Grid control ID")
        ]
        public string GridID
        {
            get
            {
                return (string)ViewState["GridID"] ?? "";
            }
            set
            {
                // Setting the same value keeps the cached grid; a null or empty value removes the
                // key, so the getter then returns "".
                if ((string)ViewState["GridID"] != value)
                {
                    if (string.IsNullOrEmpty(value))
                        ViewState.Remove("GridID");
                    else
                        ViewState["GridID"] = value;
                    // Forces the next Grid access to search the page again for the new ID.
                    fGrid = null;
                }
            }
        }

        internal void DoSetGrid(TOLAPGrid grid)
        {
            // Registers this tree with the grid; outside the designer, ExpandDepth 0 makes the
            // nodes start collapsed.
            grid.fSeparatedTree = this;
            if (!this.DesignMode)
                ExpandDepth = 0;
        }

        internal TOLAPGrid Grid
        {
            get
            {
                if (fGrid != null)
                    return fGrid;
                // A null parent makes the search start at Page.
                fGrid = FindControlRecursive(null, GridID) as TOLAPGrid;
                if (fGrid != null)
                    DoSetGrid(fGrid);
                return fGrid;
            }
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            // Resolving the grid at load registers the tree with it before OnPreRender asks the
            // grid to fill the nodes.
            if ((fGrid == null) && !string.IsNullOrEmpty(GridID))
            {
                fGrid = FindControlRecursive(null, GridID) as TOLAPGrid;
                if (fGrid != null)
                    DoSetGrid(fGrid);
            }
        }

        /// <summary>
        /// Depth-first search that returns the first match, checking the control itself by UniqueID
        /// or ID, then its FindControl result, then each child in order. It returns null for an
        /// empty name or when there is no page.
        /// </summary>
        internal Control FindControlRecursive(Control parent, string uniqueName)
        {
            if (string.IsNullOrEmpty(uniqueName))
                return null;
            if (parent == null)
                parent = Page;
            if (parent == null)
                return null;
            if (parent.UniqueID == uniqueName)
                return parent;
            if (parent.ID == uniqueName)
                return parent;
            Control ctrl = parent.FindControl(uniqueName);
            // A FindControl hit counts only when its own ID equals the name; otherwise the walk
            // goes on into the children.
            if ((ctrl != null) && (ctrl.ID == uniqueName))
                return ctrl;
            foreach(Control item in parent.Controls)
            {
                ctrl = FindControlRecursive(item, uniqueName);
                if (ctrl != null)
                    return ctrl;
            }
            return null;
        }

        internal bool IsIE
        {
            get
            {
                // The designer and a page without a request take the IE branch in Render.
                if (DesignMode)
                    return true;
                if ((Page == null) || (Page.Request == null))
                    return true;
                // Only a browser name of exactly "IE" counts.
                return Page.Request.Browser.Browser == "IE";
            }
        }

        [Browsable(false)]
        public override string DataSourceID
        {
            get
            {
                return "";
            }
            set
            {
                // Whatever value is given, the base property is set to empty, so the tree never
                // binds to a data source.
                base.DataSourceID = "";
            }
        }

        public override object DataSource
        {
            get
            {
                return null;
            }
            set
            {
                base.DataSource = null;
            }
        }

        public TCubeStructureTree()
        {
            // Nodes are not kept between requests; the grid refills them in each OnPreRender.
            EnableViewState = false;
            PopulateNodesFromClient = false;
        }

        protected override void Render(HtmlTextWriter writer)
        {
            if (Grid != null)
            {
                if (!DesignMode)
                {
                    // Called only for its side effect of registering the page's postback script;
                    // the returned string is not used.
                    Page.ClientScript.GetPostBackEventReference(this, "");
                    if (IsIE)
                    {
                        // AddAttribute applies to the next RenderBeginTag, so these attributes go
                        // on the wrapper div, not on the tree.
                        writer.AddAttribute("unselectable", "on");
                        writer.AddAttribute("contenteditable", "false");
                    }
                    else
                        writer.AddAttribute("style", "-moz-user-select:none");
                }
                // For a grid with ID "Grid1", the div id is "Grid1_treeview".
                writer.AddAttribute(HtmlTextWriterAttribute.Id, Grid.ID + "_treeview");
                writer.RenderBeginTag(HtmlTextWriterTag.Div);
                if (DesignMode)
                    Grid.FillDesignTree();
                else
                    if (IsIE)
                {
                    // These go into the tree's own Attributes, which base.Render writes onto the
                    // tree's element inside the div.
                    Attributes.Add("onpropertychange", "if (event.propertyName == 'scrollLeft')	RS_" + Grid.ClientID + ".TreeScroll(this)");
                    Attributes.Add("onscroll", "if (RS_" + Grid.ClientID + ") RS_" + Grid.ClientID + ".TreeScroll(this);");
                    Attributes.Add("oncontextmenu", "event.ctrlLeft=' ';return " + Grid.ClientProxyID + ".MenuClick(event);");
                    Attributes.Add("onclick", "event.ctrlLeft=' ';return " + Grid.ClientProxyID + ".MenuClick(event);");
                }
                else
                    Attributes.Add("onscroll", "RS_" + Grid.ClientID + ".TreeScroll(this);return false");
                base.Render(writer);
                writer.RenderEndTag();
            }
            else
            {
                // The message appears only when no GridID is set; if a GridID is set but no grid
                // matches it, only the bare tree renders.
                if (GridID == "") writer.Write("<center>Grid Cube Structure Tree: No Grid assigned.</center>");
                base.Render(writer);
            }
        }

        protected override void OnPreRender(EventArgs e)
        {
            // Reading Grid here can trigger the page search if OnLoad did not find the grid.
            if (Grid != null)
                Grid.FillTree();
            // The node styles are set before the tree registers its styles (base.OnPreRender);
            // set later, in Render, they have no registered link style to render with.
            NodeStyle.HorizontalPadding = 2;
            LeafNodeStyle.CssClass = "TREENODE";
            base.OnPreRender(e);
        }

    }

}
