/*
 * Base class for web controls that work with an OLAP grid on the same page, located through the
 * GridID string held in view state. The grid is found by a depth-first search of the page's
 * control tree and then cached in fGrid. Each successful lookup, from the Grid property or from
 * OnLoad, calls DoSetGrid so a subclass can attach to the grid. Changing GridID clears the cache
 * so the next access searches again.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Web;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using System.Security.Permissions;
using System.Xml.Schema;
using SydeMex.CyriTia;

namespace SydeMex.CyriTia.Web
{
    public abstract class TGridRelatedControl : WebControl
    {
        private TOLAPGridGeneric fGrid = null;

        internal string ImageUrl(String resName)
        {
          return TOLAPGridGeneric.images.ImageUrl(resName, Page, typeof(TOLAPGrid));
        }


            /// <summary>
            /// Gets or sets the ID of the OLAP Grid control. 
            /// </summary>
            [
            Category("Data"),
            IDReferenceProperty(),
            Description("Gets or sets the ID of the OLAP Grid control."),
            DefaultValue(""),
            Themeable(false),
            TypeConverter(typeof(SydeMex.CyriTia.Web.TOLAPExport.GridIDConverter))
            ]
        public string GridID {
          // Yields an empty string rather than null when no ID is stored.
          get { return (string)ViewState["GridID"] ?? ""; }
          set { 
            if ((string)ViewState["GridID"] != value) {
              // An empty or null value removes the key, so the getter falls back to "".
              if (String.IsNullOrEmpty(value)) ViewState.Remove("GridID");
              else ViewState["GridID"] = value;
              fGrid = null;
            }
          }
        }

        internal virtual void DoSetGrid(TOLAPGridGeneric grid) { }

        internal TOLAPGridGeneric Grid 
        {
          get
          {
            // Only a found grid is cached; a failed search returns null and is repeated on every
            // later access.
            if (fGrid != null) return fGrid;
            fGrid = FindControlRecursive(null, GridID) as TOLAPGridGeneric;
            if (fGrid != null) DoSetGrid(fGrid);
            return fGrid;
          }
        }
            
        protected override void OnLoad(EventArgs e)
        {
          base.OnLoad(e);
          // Resolving here lets subclasses receive DoSetGrid during Load even when nothing reads
          // Grid.
          if ((fGrid == null) && !String.IsNullOrEmpty(GridID))
          {
            fGrid = FindControlRecursive(null, GridID) as TOLAPGridGeneric;
            if (fGrid != null) DoSetGrid(fGrid);
          }
        }

        internal Control FindControlRecursive(Control parent, String uniqueName)
        {
          if (String.IsNullOrEmpty(uniqueName)) return null;
          // A null parent starts the search at the Page.
          if (parent == null) parent = Page;
          if (parent == null) return null;
          if (parent.UniqueID == uniqueName) return parent;
          if (parent.ID == uniqueName) return parent;
          Control c;
          c = parent.FindControl(uniqueName);
          // A hit from FindControl counts only if its ID equals the name exactly, so a lookup by a
          // path such as "a$b" is left to the child recursion.
          if ((c != null) && (c.ID == uniqueName)) return c;
          foreach(Control child in parent.Controls)
          {
            c = FindControlRecursive(child, uniqueName);
            if (c != null) return c;
          }
          return null;
        }

        internal bool IsIE {
          get {
            // Design mode and a missing request count as IE, while IsIE6 treats them as not IE6.
            if (DesignMode) return true;
            if ((Page == null) || (Page.Request == null)) return true;
              return Page.Request.Browser.Browser == "IE";
          }
        }

        /// <summary>
        /// throwException picks between raising InvalidOperationException and returning false.
        /// </summary>
        internal bool CheckGridAssigned(bool throwException) {
          if (String.IsNullOrEmpty(GridID)) {
            if (throwException) throw new InvalidOperationException("Please specify the GridID property for the "+ID+" control.");
            return false;
          }
          if (Grid == null) {
            if (throwException) throw new InvalidOperationException("The TOLAPGrid control with the "+GridID+" ID isn't found. Please check the "+ID+".GridID property.");
            return false;
          }
          return true;
        }

        internal bool IsIE6 {
          get {
            if (DesignMode) return false;
            if ((Page == null) || (Page.Request == null)) return false;
            return (Page.Request.Browser.Browser == "IE") && (Page.Request.Browser.MajorVersion == 6);
          }
        }



    }
}
