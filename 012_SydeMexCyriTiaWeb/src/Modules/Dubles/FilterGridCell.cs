using System.Windows;
using System.Printing;

using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds no members; all of its settings come from TContentControl.
    /// </summary>
    public class FilterGridCell : TContentControl
    {
    }
}
