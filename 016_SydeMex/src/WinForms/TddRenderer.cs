using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The renderer of the draw-data tool strips: the strips and items paint their own
    /// backgrounds, so it draws neither the strip's background nor its border.
    /// </summary>
    internal class TddRenderer : ToolStripProfessionalRenderer
    {
        public TddRenderer()
        {
            RoundedEdges = false;
        }

        protected override void OnRenderToolStripBackground(ToolStripRenderEventArgs e)
        {
        }

        protected override void OnRenderToolStripBorder(ToolStripRenderEventArgs e)
        {
        }
    }
}
