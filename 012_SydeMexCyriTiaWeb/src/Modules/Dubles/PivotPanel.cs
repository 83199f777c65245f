using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds nothing; it inherits the alignment and tab settings from TContentControl.
    /// </summary>
    public class PivotPanel : TContentControl
    {
    }
}
