using System;
using System.Web.UI;
using System.Web.UI.WebControls;

namespace SydeMex.CyriTia.Web
{
    /// <summary>
    /// The base of the web OLAP controls (grids and charts): a WebControl bound to a cube.
    /// </summary>
    public abstract partial class TCustomOLAPGrid : WebControl
    {
    }
}
