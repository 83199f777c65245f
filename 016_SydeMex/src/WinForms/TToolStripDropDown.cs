using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The drop-down of the draw-data buttons and menu items: its background is painted from its
    /// settings. LayoutStandard false tells its items (TddMenuItem) to lay themselves out as a
    /// table.
    /// </summary>
    internal class TToolStripDropDown : ToolStripDropDownMenu
    {
        internal TSettings Settings { get; set; }

        internal bool LayoutStandard { get; set; } = true;

        internal static ToolStripDropDown GetToolStripDropDownMenu(TSettings ASettings)
        {
            return new TToolStripDropDown { Settings = ASettings };
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (Settings != null)
                TDrawRouting.DrawBackground(e.Graphics, new TDrawData(Settings) { Rect = ClientRectangle });
        }
    }
}
