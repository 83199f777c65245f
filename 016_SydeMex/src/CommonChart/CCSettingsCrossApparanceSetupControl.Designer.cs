namespace SydeMex.CommonChart
{
    partial class CCSettingsCrossApparanceSetupControl
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        private void InitializeComponent()
        {
            this.buttonColor = new System.Windows.Forms.Button();
            this.comboBoxDashStyle = new System.Windows.Forms.ComboBox();
            this.labelDashStyle = new System.Windows.Forms.Label();
            this.checkBoxShow = new System.Windows.Forms.CheckBox();
            this.labelShow = new System.Windows.Forms.Label();
            this.labelColor = new System.Windows.Forms.Label();
            this.SuspendLayout();
            // 
            // buttonColor
            // 
            this.buttonColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonColor.Location = new System.Drawing.Point(136, 20);
            this.buttonColor.Name = "buttonColor";
            this.buttonColor.Size = new System.Drawing.Size(108, 13);
            this.buttonColor.TabIndex = 0;
            this.buttonColor.UseVisualStyleBackColor = true;
            this.buttonColor.Click += new System.EventHandler(this.buttonColor_Click);
            // 
            // comboBoxDashStyle
            // 
            this.comboBoxDashStyle.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxDashStyle.FormattingEnabled = true;
            this.comboBoxDashStyle.Items.AddRange(new object[] {
            "[Solid]",
            "[Dash]",
            "[Dot]",
            "[DashDot]",
            "[DashDotDot]",
            "[Custom]"});
            this.comboBoxDashStyle.Location = new System.Drawing.Point(136, 39);
            this.comboBoxDashStyle.Name = "comboBoxDashStyle";
            this.comboBoxDashStyle.Size = new System.Drawing.Size(108, 21);
            this.comboBoxDashStyle.TabIndex = 1;
            this.comboBoxDashStyle.SelectedIndexChanged += new System.EventHandler(this.comboBoxDashStyle_SelectedIndexChanged);
            // 
            // labelDashStyle
            // 
            this.labelDashStyle.Location = new System.Drawing.Point(-3, 39);
            this.labelDashStyle.Name = "labelDashStyle";
            this.labelDashStyle.Size = new System.Drawing.Size(127, 13);
            this.labelDashStyle.TabIndex = 2;
            this.labelDashStyle.Text = "DashStyle";
            // 
            // checkBoxShow
            // 
            this.checkBoxShow.AutoSize = true;
            this.checkBoxShow.Location = new System.Drawing.Point(136, 0);
            this.checkBoxShow.Name = "checkBoxShow";
            this.checkBoxShow.Size = new System.Drawing.Size(15, 14);
            this.checkBoxShow.TabIndex = 3;
            this.checkBoxShow.UseVisualStyleBackColor = true;
            this.checkBoxShow.CheckedChanged += new System.EventHandler(this.checkBoxShow_CheckedChanged);
            // 
            // labelShow
            // 
            this.labelShow.Location = new System.Drawing.Point(-3, 0);
            this.labelShow.Name = "labelShow";
            this.labelShow.Size = new System.Drawing.Size(127, 13);
            this.labelShow.TabIndex = 4;
            this.labelShow.Text = "Show";
            // 
            // labelColor
            // 
            this.labelColor.Location = new System.Drawing.Point(-3, 20);
            this.labelColor.Name = "labelColor";
            this.labelColor.Size = new System.Drawing.Size(127, 13);
            this.labelColor.TabIndex = 5;
            this.labelColor.Text = "Color";
            // 
            // CCSettingsCrossApparanceSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.comboBoxDashStyle);
            this.Controls.Add(this.buttonColor);
            this.Controls.Add(this.checkBoxShow);
            this.Controls.Add(this.labelColor);
            this.Controls.Add(this.labelShow);
            this.Controls.Add(this.labelDashStyle);
            this.Name = "CCSettingsCrossApparanceSetupControl";
            this.Size = new System.Drawing.Size(247, 63);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion

        private System.Windows.Forms.Button buttonColor;
        private System.Windows.Forms.ComboBox comboBoxDashStyle;
        private System.Windows.Forms.Label labelDashStyle;
        private System.Windows.Forms.CheckBox checkBoxShow;
        private System.Windows.Forms.Label labelShow;
        private System.Windows.Forms.Label labelColor;
    }
}
