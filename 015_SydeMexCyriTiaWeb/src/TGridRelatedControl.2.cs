/*
 * Base class for web controls that are tied to an OLAP grid by its ID. The grid is found by a
 * recursive search from the page. It is cached in fGrid, and subclasses are notified through
 * DoSetGrid each time a search succeeds. A change of GridID clears the cache, so the next access
 * to Grid searches again. The class also provides image URLs and browser checks for IE and IE6.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;
using SydeMex.CyriTia.SliceSource;
using System.Web;
using System.ComponentModel;
using System.Drawing.Design;
using System.Drawing.Printing;
using SydeMex.CyriTia.EngineUtils;
using System.Xml.Serialization;
using System.Drawing.Imaging;
using SydeMex.CyriTia.Translations;
using SydeMex.CyriTia.Web.HtmlPainters;
using System.Drawing.Drawing2D;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;

namespace SydeMex.CyriTia.Web
{
	/// <summary>
	/// Represents a control which works with the OLAP Grid control.
	/// </summary>
	public abstract class TGridRelatedControl : WebControl
	{
		/// <summary>
		/// Cached result of the grid lookup. It is null until a search succeeds or after GridID
		/// changes.
		/// </summary>
		private TOLAPGridGeneric fGrid;

		internal string ImageUrl(string resName)
		{
			return TOLAPGridGeneric.images.ImageUrl(resName, this.Page, typeof(TOLAPGrid));
		}

		/// <summary>
		/// Gets or sets the ID of the OLAP Grid control.
		/// </summary>
		[Themeable(false)]
		[DefaultValue("")]
		[Category("Data")]
		[Description("Gets or sets the ID of the OLAP Grid control.")]
		[IDReferenceProperty]
		[TypeConverter(typeof(TOLAPExport.GridIDConverter))]
		public string GridID
		{
			get
			{
				return (string)ViewState["GridID"] ?? "";
			}
			set
			{
				if ((string)ViewState["GridID"] != value)
				{
					// A null or empty value removes the ViewState entry, so the getter returns ""
					// rather than null.
					if (string.IsNullOrEmpty(value))
					{
						ViewState.Remove("GridID");
					}
					else
					{
						ViewState["GridID"] = value;
					}
					// Clearing the cache makes the next Grid read look up the new ID.
					fGrid = null;
				}
			}
		}

		internal virtual void DoSetGrid(TOLAPGridGeneric grid)
		{
		}

		internal TOLAPGridGeneric Grid
		{
			get
			{
				if (fGrid != null)
					return fGrid;
				// When the lookup fails, fGrid stays null, so every later read searches the page
				// again.
				fGrid = FindControlRecursive(null, GridID) as TOLAPGridGeneric;

				if (fGrid != null)
				{
					DoSetGrid(fGrid);
				}
				return fGrid;
			}
		}

		protected override void OnLoad(EventArgs e)
		{
			base.OnLoad(e);

			// Resolving during load runs DoSetGrid early even if nothing has read Grid yet.
			if ((fGrid == null) && !string.IsNullOrEmpty(GridID))
			{
				fGrid = FindControlRecursive(null, GridID) as TOLAPGridGeneric;

				if (fGrid != null)
				{
					DoSetGrid(fGrid);
				}

			}

		}

		internal Control FindControlRecursive(Control parent, string uniqueName)
		{
			if (string.IsNullOrEmpty(uniqueName))
			{
				return null;
			}

			if (parent == null) parent = this.Page;

			if (parent == null) return null;

			// The matching order is UniqueID first, then ID, then FindControl within this naming
			// container, then a depth-first search of the children.
			if (parent.UniqueID == uniqueName) return parent;

			if (parent.ID == uniqueName) return parent;

			Control c = parent.FindControl(uniqueName);

			// A FindControl hit is accepted only when its own ID equals uniqueName exactly.
			if (c != null && c.ID == uniqueName) return c;

			foreach (Control sub in parent.Controls)
			{
				c = FindControlRecursive(sub, uniqueName);
				if (c != null) return c;
			}

			return null;

		}


		internal bool IsIE
		{
			get
			{

				// With no live request, this check assumes IE, while IsIE6 assumes not IE6.
				if (DesignMode)
				{
					return true;
				}
				if (Page == null || Page.Request == null)
				{
					return true;
				}

				return Page.Request.Browser.Browser == "IE";
			}
		}

		internal bool CheckGridAssigned(bool throwException)
		{
			// A missing ID is reported before any lookup is attempted.
			if (string.IsNullOrEmpty(GridID))
			{
				if (throwException)
				{
					throw new InvalidOperationException("OLAPGrid ID is not assigned to " + this.ID);
				}
				return false;
			}
			if (Grid == null)
			{
				if (throwException)
				{
					throw new InvalidOperationException("Referenced OLAPGrid control with ID='" + GridID +
						"' is not found in Page Controls collection, check ID of " + this.ID);
				}
				return false;
			}

			return true;

		}

		
		internal bool IsIE6
		{
			get
			{
				if (DesignMode)
				{
					return false;
				}

				if (Page == null || Page.Request == null)
				{
					return false;
				}

				return Page.Request.Browser.Browser == "IE" && Page.Request.Browser.MajorVersion == 6;
			}

		}
	}
}
