using System.Windows;
using System.Printing;

using System.Windows.Controls;

namespace SydeMex.CyriTia.Web.Modules.Dubles
{
    /// <summary>
    /// Adds no members; content alignment and tab settings come from TContentControl.
    /// </summary>
    public class NumericUpDown : TContentControl
    {
    }
}
