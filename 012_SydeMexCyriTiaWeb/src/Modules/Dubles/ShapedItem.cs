using System.Windows;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass that inherits everything, including the tab fields, from TContentControl.
    /// </summary>
    public class ShapedItem : TContentControl
    {
    }
}
