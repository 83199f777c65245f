/*
 * Wraps a TGradientEditor in a user control with a caption label over its lower edge. The caption
 * is kept equal to the control's Text, whether that is set through CaptionText, through Text or at
 * construction. The label is hidden when the mouse enters it or the editor. Gradient reads and
 * writes the inner editor's gradient, and the editor's GradientChanged event is raised again from
 * this control behind the changeLock guard.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    class CCSettingsGradientEditorControl : System.Windows.Forms.UserControl
    {
        private string captionText;
        /// <summary>
        /// True while GradientChanged is being raised, so a gradient change made by a subscriber
        /// during that call is not raised again recursively.
        /// </summary>
        bool changeLock = false;

        private System.ComponentModel.IContainer components = null;
        private TGradientEditor gradientEditor;
        private System.Windows.Forms.Label labelText;

        public CCSettingsGradientEditorControl()
        {
            InitializeComponent();
            // Replaces the placeholder caption set in InitializeComponent with the control's Text.
            if (labelText.Text != Text)
                labelText.Text = Text;
        }

        void gradientEditor_ActiveMarkerChanged(object sender, EventArgs e)
        {
        }

        [Browsable(true)]
        public string CaptionText
        {
            get
            {
                return captionText;
            }
            set
            {
                if (captionText != value)
                {
                    captionText = value;
                    // Assigning Text runs OnTextChanged, which already updates the label. The
                    // check below covers the case where Text already held this value and no
                    // TextChanged fired.
                    if (Text != value)
                        Text = value;
                    if (labelText.Text != value)
                        labelText.Text = Text;
                    this.Invalidate();
                }
            }
        }

        public TGradientColor Gradient
        {
            get
            {
                return gradientEditor.Gradient;
            }
            set
            {
                // Only a value that differs by != is passed to the editor and followed by a
                // repaint.
                if (gradientEditor.Gradient != value)
                {
                    gradientEditor.Gradient = value;
                    this.Invalidate();
                }
            }
        }

        private void CCGradientEditorControl_Enter(object sender, EventArgs e)
        {
        }

        private void CCGradientEditorControl_Leave(object sender, EventArgs e)
        {
        }

        protected override void OnTextChanged(EventArgs e)
        {
            if (labelText.Text != Text)
                labelText.Text = Text;
            base.OnTextChanged(e);
        }

        private void labelText_TextChanged(object sender, EventArgs e)
        {
        }

        private void labelText_MouseEnter(object sender, EventArgs e)
        {
            labelText.Hide();
        }

        private void gradientEditor_MouseEnter(object sender, EventArgs e)
        {
            labelText.Hide();
        }

        private void gradientEditor_MouseLeave(object sender, EventArgs e)
        {
        }

        private void gradientEditor_GradientChanged(object sender, EventArgs e)
        {
            if (!changeLock)
            {
                changeLock = true;
                try
                {
                    OnGradientChanged(e);
                }
                finally
                {
                    // The finally clears the guard even when a subscriber throws, so later
                    // gradient changes are still reported.
                    changeLock = false;
                }
            }
        }

        private void gradientEditor_MarkerPositionChanged(object sender, EventArgs e)
        {
        }

        [Browsable(true)]
        public event EventHandler GradientChanged;

        /// <summary>
        /// Subscribers receive this control as sender, not the inner editor.
        /// </summary>
        protected virtual void OnGradientChanged(EventArgs e)
        {
            if (GradientChanged != null)
                GradientChanged(this, e);
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            TGradientColor gradientColor1 = new TGradientColor();
            this.gradientEditor = new TGradientEditor();
            this.labelText = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // gradientEditor
            // 
            this.gradientEditor.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            gradientColor1.Colors = new System.Drawing.Color[] {
            System.Drawing.Color.Black,
            System.Drawing.Color.White};
            gradientColor1.Positions = new float[] {
            0F,
            1F};
            this.gradientEditor.Gradient = gradientColor1;
            this.gradientEditor.Location = new System.Drawing.Point(0, 0);
            this.gradientEditor.MinimumSize = new System.Drawing.Size(30, 30);
            this.gradientEditor.Name = "gradientEditor";
            this.gradientEditor.Size = new System.Drawing.Size(75, 34);
            this.gradientEditor.TabIndex = 1;
            this.gradientEditor.MouseLeave += new System.EventHandler(this.gradientEditor_MouseLeave);
            this.gradientEditor.MarkerPositionChanged += new System.EventHandler(this.gradientEditor_MarkerPositionChanged);
            this.gradientEditor.GradientChanged += new System.EventHandler(this.gradientEditor_GradientChanged);
            this.gradientEditor.ActiveMarkerChanged += new System.EventHandler(this.gradientEditor_ActiveMarkerChanged);
            this.gradientEditor.MouseEnter += new System.EventHandler(this.gradientEditor_MouseEnter);
            // 
            // labelText
            // 
            this.labelText.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Bottom | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.labelText.Location = new System.Drawing.Point(0, 21);
            this.labelText.Name = "labelText";
            this.labelText.Size = new System.Drawing.Size(75, 13);
            this.labelText.TabIndex = 2;
            this.labelText.Text = "GradientEditor";
            this.labelText.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.labelText.Visible = false;
            this.labelText.TextChanged += new System.EventHandler(this.labelText_TextChanged);
            this.labelText.MouseEnter += new System.EventHandler(this.labelText_MouseEnter);
            // 
            // CCSettingsGradientEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.labelText);
            this.Controls.Add(this.gradientEditor);
            this.MinimumSize = new System.Drawing.Size(30, 30);
            this.Name = "CCSettingsGradientEditorControl";
            this.Size = new System.Drawing.Size(75, 34);
            this.Leave += new System.EventHandler(this.CCGradientEditorControl_Leave);
            this.Enter += new System.EventHandler(this.CCGradientEditorControl_Enter);
            this.ResumeLayout(false);
        }
    }
}
