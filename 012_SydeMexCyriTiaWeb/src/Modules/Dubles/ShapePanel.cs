using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass that takes its alignment and tab settings from TContentControl.
    /// </summary>
    public class ShapePanel : TContentControl
    {
    }
}
