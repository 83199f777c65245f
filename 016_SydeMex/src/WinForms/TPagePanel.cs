using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The page preview of the export settings dialog: a double-buffered panel that the dialog
    /// paints and that repaints whole when resized.
    /// </summary>
    internal class TPagePanel : Panel
    {
        public TPagePanel()
        {
            SetStyle(ControlStyles.OptimizedDoubleBuffer | ControlStyles.AllPaintingInWmPaint |
                ControlStyles.UserPaint | ControlStyles.ResizeRedraw, true);
        }
    }
}
