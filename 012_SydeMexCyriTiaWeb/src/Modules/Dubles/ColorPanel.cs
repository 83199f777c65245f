using System.Windows;
using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass that inherits centered alignment and the tab fields from TContentControl.
    /// </summary>
    public class ColorPanel : TContentControl
    {
    }
}
