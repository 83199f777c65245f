using System.Windows;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds no members; it inherits centered content alignment from TContentControl.
    /// </summary>
    public class SizedItem : TContentControl
    {
    }
}
