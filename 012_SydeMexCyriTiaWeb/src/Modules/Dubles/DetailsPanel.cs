using System.Windows;
using System.Printing;

using System.Windows.Controls;


namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds nothing; the content alignment defaults to Center through TContentControl.
    /// </summary>
    public class DetailsPanel : TContentControl
    {
    }
}
