using System.Windows;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass whose alignment and tab settings come from TContentControl.
    /// </summary>
    public class ShapedMarker : TContentControl
    {
    }
}
