using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds nothing of its own; it uses TContentControl's alignment and tab fields.
    /// </summary>
    public class ExportPanel : TContentControl
    {
    }
}
