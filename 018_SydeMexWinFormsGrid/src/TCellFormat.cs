/*
 * Declares public handler types for cell-format drawing and conversion events, each taking a
 * sender and an argument object.
 */
using SydeMex.Common;
using SydeMex.WinForms.Docking;
using System.Drawing.Design;
using System.Drawing.Imaging;

namespace SydeMex.WinForms.Grid
{
    public delegate void TEventDrawCellFormat(object sender, TEventDrawCellFormatArgs e);
    public delegate void TEventConvertTo(object sender, TEventConvertToArgs e);

}
