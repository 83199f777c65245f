using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The gradient dialog of a measure's colour scale: the gradient of the values from AMin to
    /// AMax (their texts under the strip's ends), the value at the chosen stop, and a Preview
    /// button that hands the edited gradient (ReturnGradient) to OnPreview before the dialog
    /// closes.
    /// </summary>
    internal class TGradientEditorForm : TGradientColorEditor
    {
        private readonly double fMin;
        private readonly double fMax;
        private readonly Label lbValue;

        /// <summary>Raised by the Preview button.</summary>
        public event EventHandler OnPreview;

        public TGradientEditorForm(TGradientColor AGradient, string AMinText, string AMaxText, double AMin, double AMax, TOLAPControlGeneral AGrid)
            : base(AGradient)
        {
            fMin = AMin;
            fMax = AMax;
            Panel pnScale = new Panel { Dock = DockStyle.Bottom, Height = 20 };
            pnScale.Controls.Add(new Label { Text = AMinText ?? AMin.ToString(CultureInfo.CurrentCulture), Dock = DockStyle.Left, AutoSize = true });
            pnScale.Controls.Add(new Label { Text = AMaxText ?? AMax.ToString(CultureInfo.CurrentCulture), Dock = DockStyle.Right, AutoSize = true });
            lbValue = new Label { Dock = DockStyle.Fill, TextAlign = ContentAlignment.MiddleCenter };
            pnScale.Controls.Add(lbValue);
            Controls.Add(pnScale);
            Controls.SetChildIndex(pnScale, 1);

            Button btnPreview = new Button { Text = "Preview", Size = btnOK.Size, Anchor = btnOK.Anchor };
            btnPreview.Location = new Point(btnOK.Left - btnPreview.Width - 6, btnOK.Top);
            btnPreview.Click += (sender, e) => OnPreview?.Invoke(this, EventArgs.Empty);
            pnButtons.Controls.Add(btnPreview);

            Editor.ActiveMarkerChanged += (sender, e) => ShowValue();
            Editor.MarkerPositionChanged += (sender, e) => ShowValue();
            ClientSize = new Size(360, 140);
        }

        /// <summary>The gradient as edited.</summary>
        public TGradientColor ReturnGradient
        {
            get { return GradientColor(); }
        }

        private void ShowValue()
        {
            TMarker m = Editor.ActiveMarker;
            lbValue.Text = m == null ? string.Empty : (fMin + m.Position * (fMax - fMin)).ToString("#,0.##", CultureInfo.CurrentCulture);
        }
    }
}
