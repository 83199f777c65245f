/*
 * Cell border with a settable line color and line style.
 */
#pragma warning disable 1591

using System.Drawing;

namespace SydeMex.WinForms
{
    public interface ICellBorder
    {
        Color LineColor { get; set; }

        LineStyle LineStyle { get; set; }
    }
}
