using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// A dialog that edits a copy of a colour gradient in a TGradientEditor; GradientColor gives
    /// the edited copy.
    /// </summary>
    internal class TGradientColorEditor : TDialogOKCancel
    {
        protected readonly TGradientEditor Editor;

        public TGradientColorEditor(TGradientColor AGradient)
        {
            TGradientColor copy = new TGradientColor();
            copy.Assign(AGradient);
            Editor = new TGradientEditor { Dock = DockStyle.Fill, Gradient = copy };
            Controls.Add(Editor);
            Controls.SetChildIndex(Editor, 0);
            Padding = new Padding(8);
            ClientSize = new Size(320, 110);
            Text = RadarUtils.GetResStr("MF_Gradient");
        }

        /// <summary>The gradient as edited.</summary>
        public TGradientColor GradientColor()
        {
            return Editor.Gradient;
        }
    }
}
