/*
 * Callback types for export drawing: one paints a cell view's background, the other draws text
 * with a font, colour and string format.
 */
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
    internal delegate void TDrawExportCellBack(TCellView AView, System.Drawing.Graphics g, System.Drawing.Rectangle ARect);
    internal delegate void TDrawExportCellText(System.Drawing.Graphics g, string AText, System.Drawing.Font AFont, System.Drawing.Color AFore, System.Drawing.Rectangle ARect, System.Drawing.StringFormat sf);

}
