using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds nothing of its own; it behaves exactly like TContentControl.
    /// </summary>
    public class ColorBar : TContentControl
    {
    }
}
