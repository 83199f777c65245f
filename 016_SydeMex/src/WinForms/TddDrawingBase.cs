using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A tool strip that paints its background from its settings' draw data (DrawData, whose
    /// Rect is the painted area) instead of the renderer's.
    /// </summary>
    internal class TddDrawingBase : ToolStrip
    {
        private readonly TDrawDataAdvanced fDrawData;

        public TddDrawingBase(TSettings ASettings)
        {
            fDrawData = new TDrawDataAdvanced(new TSettings());
            if (ASettings != null)
                fDrawData.Assign(ASettings);
        }

        internal TDrawDataAdvanced DrawData
        {
            get { return fDrawData; }
        }

        protected override void OnPaintBackground(PaintEventArgs e)
        {
            base.OnPaintBackground(e);
            if (!fDrawData.Rect.IsEmpty)
                TDrawRouting.DrawBackground(e.Graphics, fDrawData);
        }
    }
}
