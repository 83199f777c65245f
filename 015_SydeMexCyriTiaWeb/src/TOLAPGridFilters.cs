using System.Web.UI;
using System.Web.UI.WebControls;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The filter panel a grid may hold (TOLAPGrid.fFilter): a callback that refreshes the grid's
    /// cells sends its contents along with the cells and the pivot areas.
    /// </summary>
    internal class TOLAPGridFilters : WebControl
    {
        internal void DoRenderContents(HtmlTextWriter writer)
        {
            RenderContents(writer);
        }
    }
}
