using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass that inherits centered alignment and tab fields from TContentControl.
    /// </summary>
    public class FilterGrid : TContentControl
    {
    }
}
