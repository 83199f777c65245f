using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Inside this namespace the name resolves to this class, not WPF's ComboBox.
    /// </summary>
    public class ComboBox : TContentControl
    {
    }
}
