using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// An empty subclass that takes everything from TContentControl, including centered content
    /// alignment.
    /// </summary>
    public class MeasureGroup : TContentControl
    {
    }
}
