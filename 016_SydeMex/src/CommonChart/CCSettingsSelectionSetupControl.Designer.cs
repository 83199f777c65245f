namespace SydeMex.CommonChart
{
    internal partial class CCSettingsSelectionSetupControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows Form Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            SydeMex.Common.TGradientColor tGradientColor1 = new SydeMex.Common.TGradientColor();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal1 = new SydeMex.Common.TGradientColorMarginal();
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.gradientControl = new SydeMex.CommonChart.CCSettingsGradientEditorControl();
            this.comboBoxFillType = new System.Windows.Forms.ComboBox();
            this.numericUpDownBorderWidth = new System.Windows.Forms.NumericUpDown();
            this.buttonBorderColor = new System.Windows.Forms.Button();
            this.buttonBackground = new System.Windows.Forms.Button();
            this.labelGradient = new System.Windows.Forms.Label();
            this.labelBorderColor = new System.Windows.Forms.Label();
            this.labelBackground = new System.Windows.Forms.Label();
            this.labelFillType = new System.Windows.Forms.Label();
            this.labelBorderWidth = new System.Windows.Forms.Label();
            this.controlOuterLight = new SydeMex.CommonChart.CCSettingsGCMSetupControl();
            this.labelRRightBottom = new System.Windows.Forms.Label();
            this.labelRRightTop = new System.Windows.Forms.Label();
            this.labelRLeftBottom = new System.Windows.Forms.Label();
            this.labelRLeftTop = new System.Windows.Forms.Label();
            this.numericUpDownRRightBottom = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRRightTop = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRLeftBottom = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownRLeftTop = new System.Windows.Forms.NumericUpDown();
            this.groupBoxOuterLight = new System.Windows.Forms.GroupBox();
            this.groupBoxRadiuses = new System.Windows.Forms.GroupBox();
            this.panelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBorderWidth)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRRightBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRRightTop)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRLeftBottom)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRLeftTop)).BeginInit();
            this.groupBoxOuterLight.SuspendLayout();
            this.groupBoxRadiuses.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.gradientControl);
            this.panelGeneral.Controls.Add(this.comboBoxFillType);
            this.panelGeneral.Controls.Add(this.numericUpDownBorderWidth);
            this.panelGeneral.Controls.Add(this.buttonBorderColor);
            this.panelGeneral.Controls.Add(this.buttonBackground);
            this.panelGeneral.Controls.Add(this.labelGradient);
            this.panelGeneral.Controls.Add(this.labelBorderColor);
            this.panelGeneral.Controls.Add(this.labelBackground);
            this.panelGeneral.Controls.Add(this.labelFillType);
            this.panelGeneral.Controls.Add(this.labelBorderWidth);
            this.panelGeneral.Location = new System.Drawing.Point(3, 3);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(258, 135);
            this.panelGeneral.TabIndex = 1;
            // 
            // gradientControl
            // 
            this.gradientControl.AutoSize = true;
            this.gradientControl.CaptionText = "";
            tGradientColor1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.White};
            tGradientColor1.Positions = new float[] {
        0F,
        1F};
            this.gradientControl.Gradient = tGradientColor1;
            this.gradientControl.Location = new System.Drawing.Point(126, 91);
            this.gradientControl.MinimumSize = new System.Drawing.Size(30, 30);
            this.gradientControl.Name = "gradientControl";
            this.gradientControl.Size = new System.Drawing.Size(129, 38);
            this.gradientControl.TabIndex = 7;
            this.gradientControl.GradientChanged += new System.EventHandler(this.gradientControl_GradientChanged);
            // 
            // comboBoxFillType
            // 
            this.comboBoxFillType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxFillType.FormattingEnabled = true;
            this.comboBoxFillType.Items.AddRange(new object[] {
            "[gtUsual]",
            "[gtToBottom]",
            "[gtToRight]",
            "[gtCenterToEdge]"});
            this.comboBoxFillType.Location = new System.Drawing.Point(136, 64);
            this.comboBoxFillType.Name = "comboBoxFillType";
            this.comboBoxFillType.Size = new System.Drawing.Size(108, 21);
            this.comboBoxFillType.TabIndex = 4;
            this.comboBoxFillType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFillType_SelectedIndexChanged);
            // 
            // numericUpDownBorderWidth
            // 
            this.numericUpDownBorderWidth.Location = new System.Drawing.Point(136, 38);
            this.numericUpDownBorderWidth.Name = "numericUpDownBorderWidth";
            this.numericUpDownBorderWidth.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownBorderWidth.TabIndex = 2;
            this.numericUpDownBorderWidth.ValueChanged += new System.EventHandler(this.numericUpDownBorderWidth_ValueChanged);
            // 
            // buttonBorderColor
            // 
            this.buttonBorderColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonBorderColor.Location = new System.Drawing.Point(136, 19);
            this.buttonBorderColor.Name = "buttonBorderColor";
            this.buttonBorderColor.Size = new System.Drawing.Size(108, 13);
            this.buttonBorderColor.TabIndex = 1;
            this.buttonBorderColor.UseVisualStyleBackColor = true;
            this.buttonBorderColor.Click += new System.EventHandler(this.buttonBorderColor_Click);
            // 
            // buttonBackground
            // 
            this.buttonBackground.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonBackground.Location = new System.Drawing.Point(136, 0);
            this.buttonBackground.Name = "buttonBackground";
            this.buttonBackground.Size = new System.Drawing.Size(108, 13);
            this.buttonBackground.TabIndex = 0;
            this.buttonBackground.UseVisualStyleBackColor = true;
            this.buttonBackground.Click += new System.EventHandler(this.buttonBackground_Click);
            // 
            // labelGradient
            // 
            this.labelGradient.Location = new System.Drawing.Point(3, 91);
            this.labelGradient.Name = "labelGradient";
            this.labelGradient.Size = new System.Drawing.Size(117, 13);
            this.labelGradient.TabIndex = 10;
            this.labelGradient.Text = "Gradient";
            // 
            // labelBorderColor
            // 
            this.labelBorderColor.Location = new System.Drawing.Point(3, 19);
            this.labelBorderColor.Name = "labelBorderColor";
            this.labelBorderColor.Size = new System.Drawing.Size(127, 13);
            this.labelBorderColor.TabIndex = 9;
            this.labelBorderColor.Text = "BorderColor";
            // 
            // labelBackground
            // 
            this.labelBackground.Location = new System.Drawing.Point(3, 0);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(127, 13);
            this.labelBackground.TabIndex = 8;
            this.labelBackground.Text = "Background";
            // 
            // labelFillType
            // 
            this.labelFillType.Location = new System.Drawing.Point(3, 64);
            this.labelFillType.Name = "labelFillType";
            this.labelFillType.Size = new System.Drawing.Size(127, 13);
            this.labelFillType.TabIndex = 5;
            this.labelFillType.Text = "FillType";
            // 
            // labelBorderWidth
            // 
            this.labelBorderWidth.Location = new System.Drawing.Point(3, 38);
            this.labelBorderWidth.Name = "labelBorderWidth";
            this.labelBorderWidth.Size = new System.Drawing.Size(127, 13);
            this.labelBorderWidth.TabIndex = 3;
            this.labelBorderWidth.Text = "BorderWidth";
            // 
            // controlOuterLight
            // 
            this.controlOuterLight.AutoSize = true;
            tGradientColorMarginal1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal1.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal1.Positions = new float[] {
        0F,
        1F};
            this.controlOuterLight.EditingValue = tGradientColorMarginal1;
            this.controlOuterLight.Location = new System.Drawing.Point(6, 19);
            this.controlOuterLight.Name = "controlOuterLight";
            this.controlOuterLight.Size = new System.Drawing.Size(247, 155);
            this.controlOuterLight.TabIndex = 0;
            this.controlOuterLight.EditingValueChanged += new System.EventHandler(this.controlOuterLight_EditingValueChanged);
            // 
            // labelRRightBottom
            // 
            this.labelRRightBottom.Location = new System.Drawing.Point(3, 94);
            this.labelRRightBottom.Name = "labelRRightBottom";
            this.labelRRightBottom.Size = new System.Drawing.Size(127, 13);
            this.labelRRightBottom.TabIndex = 7;
            this.labelRRightBottom.Text = "RightBottom";
            // 
            // labelRRightTop
            // 
            this.labelRRightTop.Location = new System.Drawing.Point(3, 42);
            this.labelRRightTop.Name = "labelRRightTop";
            this.labelRRightTop.Size = new System.Drawing.Size(127, 13);
            this.labelRRightTop.TabIndex = 6;
            this.labelRRightTop.Text = "RightTop";
            // 
            // labelRLeftBottom
            // 
            this.labelRLeftBottom.Location = new System.Drawing.Point(3, 68);
            this.labelRLeftBottom.Name = "labelRLeftBottom";
            this.labelRLeftBottom.Size = new System.Drawing.Size(127, 13);
            this.labelRLeftBottom.TabIndex = 5;
            this.labelRLeftBottom.Text = "LeftBottom";
            // 
            // labelRLeftTop
            // 
            this.labelRLeftTop.Location = new System.Drawing.Point(3, 16);
            this.labelRLeftTop.Name = "labelRLeftTop";
            this.labelRLeftTop.Size = new System.Drawing.Size(127, 13);
            this.labelRLeftTop.TabIndex = 4;
            this.labelRLeftTop.Text = "LeftTop";
            // 
            // numericUpDownRRightBottom
            // 
            this.numericUpDownRRightBottom.Location = new System.Drawing.Point(136, 94);
            this.numericUpDownRRightBottom.Name = "numericUpDownRRightBottom";
            this.numericUpDownRRightBottom.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownRRightBottom.TabIndex = 3;
            this.numericUpDownRRightBottom.ValueChanged += new System.EventHandler(this.numericUpDownRRightBottom_ValueChanged);
            // 
            // numericUpDownRRightTop
            // 
            this.numericUpDownRRightTop.Location = new System.Drawing.Point(136, 42);
            this.numericUpDownRRightTop.Name = "numericUpDownRRightTop";
            this.numericUpDownRRightTop.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownRRightTop.TabIndex = 2;
            this.numericUpDownRRightTop.ValueChanged += new System.EventHandler(this.numericUpDownRRightTop_ValueChanged);
            // 
            // numericUpDownRLeftBottom
            // 
            this.numericUpDownRLeftBottom.Location = new System.Drawing.Point(136, 68);
            this.numericUpDownRLeftBottom.Name = "numericUpDownRLeftBottom";
            this.numericUpDownRLeftBottom.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownRLeftBottom.TabIndex = 1;
            this.numericUpDownRLeftBottom.ValueChanged += new System.EventHandler(this.numericUpDownRLeftBottom_ValueChanged);
            // 
            // numericUpDownRLeftTop
            // 
            this.numericUpDownRLeftTop.Location = new System.Drawing.Point(136, 16);
            this.numericUpDownRLeftTop.Name = "numericUpDownRLeftTop";
            this.numericUpDownRLeftTop.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownRLeftTop.TabIndex = 0;
            this.numericUpDownRLeftTop.ValueChanged += new System.EventHandler(this.numericUpDownRLeftTop_ValueChanged);
            // 
            // groupBoxOuterLight
            // 
            this.groupBoxOuterLight.Controls.Add(this.controlOuterLight);
            this.groupBoxOuterLight.Location = new System.Drawing.Point(3, 144);
            this.groupBoxOuterLight.Name = "groupBoxOuterLight";
            this.groupBoxOuterLight.Size = new System.Drawing.Size(258, 181);
            this.groupBoxOuterLight.TabIndex = 2;
            this.groupBoxOuterLight.TabStop = false;
            this.groupBoxOuterLight.Text = "OuterLight";
            // 
            // groupBoxRadiuses
            // 
            this.groupBoxRadiuses.Controls.Add(this.numericUpDownRRightBottom);
            this.groupBoxRadiuses.Controls.Add(this.numericUpDownRLeftBottom);
            this.groupBoxRadiuses.Controls.Add(this.numericUpDownRRightTop);
            this.groupBoxRadiuses.Controls.Add(this.numericUpDownRLeftTop);
            this.groupBoxRadiuses.Controls.Add(this.labelRRightBottom);
            this.groupBoxRadiuses.Controls.Add(this.labelRLeftTop);
            this.groupBoxRadiuses.Controls.Add(this.labelRLeftBottom);
            this.groupBoxRadiuses.Controls.Add(this.labelRRightTop);
            this.groupBoxRadiuses.Location = new System.Drawing.Point(3, 331);
            this.groupBoxRadiuses.Name = "groupBoxRadiuses";
            this.groupBoxRadiuses.Size = new System.Drawing.Size(258, 123);
            this.groupBoxRadiuses.TabIndex = 3;
            this.groupBoxRadiuses.TabStop = false;
            this.groupBoxRadiuses.Text = "Radiuses";
            this.groupBoxRadiuses.Visible = false;
            // 
            // CCSettingsSelectionSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.groupBoxOuterLight);
            this.Controls.Add(this.panelGeneral);
            this.Controls.Add(this.groupBoxRadiuses);
            this.Name = "CCSettingsSelectionSetupControl";
            this.Size = new System.Drawing.Size(264, 331);
            this.Load += new System.EventHandler(this.CCSettingsSelectionSetupControl_Load);
            this.panelGeneral.ResumeLayout(false);
            this.panelGeneral.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownBorderWidth)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRRightBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRRightTop)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRLeftBottom)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownRLeftTop)).EndInit();
            this.groupBoxOuterLight.ResumeLayout(false);
            this.groupBoxOuterLight.PerformLayout();
            this.groupBoxRadiuses.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.Panel panelGeneral;
        private CCSettingsGCMSetupControl controlOuterLight;
        private System.Windows.Forms.Button buttonBorderColor;
        private System.Windows.Forms.Button buttonBackground;
        private System.Windows.Forms.Label labelBorderColor;
        private System.Windows.Forms.ComboBox comboBoxFillType;
        private System.Windows.Forms.Label labelFillType;
        private System.Windows.Forms.NumericUpDown numericUpDownBorderWidth;
        private System.Windows.Forms.Label labelBorderWidth;
        private System.Windows.Forms.Label labelRRightBottom;
        private System.Windows.Forms.Label labelRRightTop;
        private System.Windows.Forms.Label labelRLeftBottom;
        private System.Windows.Forms.Label labelRLeftTop;
        private System.Windows.Forms.NumericUpDown numericUpDownRRightBottom;
        private System.Windows.Forms.NumericUpDown numericUpDownRRightTop;
        private System.Windows.Forms.NumericUpDown numericUpDownRLeftBottom;
        private System.Windows.Forms.NumericUpDown numericUpDownRLeftTop;
        private CCSettingsGradientEditorControl gradientControl;
        private System.Windows.Forms.Label labelBackground;
        private System.Windows.Forms.Label labelGradient;
        private System.Windows.Forms.GroupBox groupBoxOuterLight;
        private System.Windows.Forms.GroupBox groupBoxRadiuses;
    }
}
