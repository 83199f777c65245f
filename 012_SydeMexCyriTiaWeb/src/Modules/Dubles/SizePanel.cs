using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds no members; its behaviour is the same as a bare TContentControl.
    /// </summary>
    public class SizePanel : TContentControl
    {
    }
}
