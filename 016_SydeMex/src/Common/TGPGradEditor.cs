using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.Common
{
    /// <summary>
    /// The designer's gradient dialog: the gradient's stops in a TGradPanel (a double click adds a
    /// stop, a right click recolours one, a drag moves one, Ctrl+click removes one).
    /// </summary>
    internal class TGPGradEditor : TDialogOKCancel
    {
        private readonly TGradPanel fPanel;

        public TGPGradEditor(TGradientColor AGradient)
        {
            fPanel = new TGradPanel(AGradient) { Dock = DockStyle.Fill };
            Controls.Add(fPanel);
            Controls.SetChildIndex(fPanel, 0);
            Padding = new Padding(8);
            ClientSize = new Size(320, 100);
            Text = RadarUtils.GetResStr("MF_Gradient");
        }

        public TGPGradEditor(TGradientColorMarginal AGradient)
            : this((TGradientColor)AGradient)
        {
        }

        /// <summary>The gradient as edited.</summary>
        public TGradientColor GradientColor
        {
            get { return fPanel.Gradient; }
        }

        /// <summary>The gradient as edited, when it was given as a marginal gradient.</summary>
        public TGradientColorMarginal Gradient
        {
            get { return fPanel.Gradient as TGradientColorMarginal; }
        }
    }
}
