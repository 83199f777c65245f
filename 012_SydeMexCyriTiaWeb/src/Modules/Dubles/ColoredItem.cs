using System.Windows;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass whose content is centered by default through TContentControl.
    /// </summary>
    public class ColoredItem : TContentControl
    {
    }
}
