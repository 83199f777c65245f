/*
 * Five addon kinds with fixed integer values, zero for Color through four for ColorFore.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Serialization;

namespace SydeMex.WinForms.GridChart;

internal enum TAddonType : int
{
    Color = 0,
    Size = 1,
    Shape = 2,
    Details = 3,
    ColorFore = 4
}
