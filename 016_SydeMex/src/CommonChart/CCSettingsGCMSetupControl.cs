/*
 * Edits a TGradientColorMarginal through a panel of two offset spinners, two width spinners and
 * two drop-down lists. The base class owns the edited object. It calls InnerLoadEditingValue to
 * copy the object's fields into the controls and InnerSaveEditingValue to write them back, and
 * MakeNewEditingValue supplies a fresh object. Every control's change event calls
 * EditingValueChange on the base, so each user edit is reported upward without this class keeping
 * any state of its own.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Xml.Linq;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    class CCSettingsGCMSetupControl : CCSettingsGCMSetupControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.NumericUpDown numericUpDownOffsetX;
        private System.Windows.Forms.NumericUpDown numericUpDownWidthPercent;
        private System.Windows.Forms.NumericUpDown numericUpDownOffsetY;
        private System.Windows.Forms.NumericUpDown numericUpDownWidthPixel;
        private System.Windows.Forms.Label labelOffsetX;
        private System.Windows.Forms.Label labelWidthPercent;
        private System.Windows.Forms.Label labelOffsetY;
        private System.Windows.Forms.Label labelWidthPixel;
        private System.Windows.Forms.ComboBox comboBoxGradientType;
        private System.Windows.Forms.ComboBox comboBoxWidthUnit;
        private System.Windows.Forms.Label labelGradientType;
        private System.Windows.Forms.Label labelWidthUnit;

        public CCSettingsGCMSetupControl()
        {

            InitializeComponent();
            // Label captions come from the inherited PropertyDisplayName lookup and replace the
            // placeholder text set in InitializeComponent. Both axes share the one Offset name,
            // with X or Y appended.
            labelOffsetX.Text = CCSettingsCommonSetupControl<TGradientColorMarginal>.PropertyDisplayName("Offset", null) + " X";
            labelOffsetY.Text = PropertyDisplayName("Offset", null) + " Y";
            labelGradientType.Text = PropertyDisplayName("GradientType", null);
            labelWidthPercent.Text = PropertyDisplayName("WidthPercent", null);
            labelWidthPixel.Text = PropertyDisplayName("WidthPixel", null);
            labelWidthUnit.Text = PropertyDisplayName("WidthUnit", null);
        }

        protected override void InnerLoadEditingValue()
        {
            // The placeholder items are replaced by the enum value names, so the lists hold the
            // names from EnumValueNames. The index helpers below translate between those list
            // positions and enum values.
            comboBoxGradientType.Items.Clear();
            comboBoxGradientType.Items.AddRange(EnumValueNames<TGradientType>());
            comboBoxWidthUnit.Items.Clear();
            comboBoxWidthUnit.Items.AddRange(EnumValueNames<TWidthUnit>());
            // With no edited object, the controls keep the values they already had. Setting each
            // Value or SelectedIndex here can fire the change handlers below, which report an edit
            // through EditingValueChange.
            if (base.EditingValue != null)
            {
                numericUpDownOffsetX.Value = (decimal)base.EditingValue.Offset.X;
                numericUpDownOffsetY.Value = (decimal)base.EditingValue.Offset.Y;
                // This spinner keeps the NumericUpDown default range of 0 to 100 with no decimals,
                // so the stored percentage must lie in that range to load.
                numericUpDownWidthPercent.Value = (decimal)base.EditingValue.WidthPercent;
                numericUpDownWidthPixel.Value = (decimal)base.EditingValue.WidthPixel;
                comboBoxGradientType.SelectedIndex = GradientTypeToComboBoxIndex(base.EditingValue.GradientType);
                comboBoxWidthUnit.SelectedIndex = WidthUnitToComboBoxIndex(base.EditingValue.WidthUnit);
            }
        }

        protected override void InnerSaveEditingValue()
        {
            // There is no null check here, so this runs only while EditingValue is set. The
            // decimal-to-int casts cannot overflow: the offset spinners are bounded by
            // int.MinValue and int.MaxValue, WidthPixel by 0 and int.MaxValue, and WidthPercent by
            // 0 and 100.
            base.EditingValue.Offset = new Point((int)numericUpDownOffsetX.Value, (int)numericUpDownOffsetY.Value);
            base.EditingValue.WidthPercent = (int)numericUpDownWidthPercent.Value;
            base.EditingValue.WidthPixel = (int)numericUpDownWidthPixel.Value;
            base.EditingValue.GradientType = GradientTypeFromComboBoxIndex(comboBoxGradientType.SelectedIndex);
            base.EditingValue.WidthUnit = WidthUnitFromComboBoxIndex(comboBoxWidthUnit.SelectedIndex);
        }

        protected override TGradientColorMarginal MakeNewEditingValue()
        {
            return new TGradientColorMarginal();
        }

        private void numericUpDownOffsetX_ValueChanged(object sender, EventArgs e)
        {
            base.EditingValueChange();
        }

        private void numericUpDownOffsetY_ValueChanged(object sender, EventArgs e)
        {
            base.EditingValueChange();
        }

        private void numericUpDownWidthPercent_ValueChanged(object sender, EventArgs e)
        {
            base.EditingValueChange();
        }

        private void numericUpDownWidthPixel_ValueChanged(object sender, EventArgs e)
        {
            base.EditingValueChange();
        }

        private void comboBoxGradientType_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.EditingValueChange();
        }

        private void comboBoxWidthUnit_SelectedIndexChanged(object sender, EventArgs e)
        {
            base.EditingValueChange();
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
            this.numericUpDownOffsetX = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWidthPercent = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownOffsetY = new System.Windows.Forms.NumericUpDown();
            this.numericUpDownWidthPixel = new System.Windows.Forms.NumericUpDown();
            this.labelOffsetX = new System.Windows.Forms.Label();
            this.labelWidthPercent = new System.Windows.Forms.Label();
            this.labelOffsetY = new System.Windows.Forms.Label();
            this.labelWidthPixel = new System.Windows.Forms.Label();
            this.comboBoxGradientType = new System.Windows.Forms.ComboBox();
            this.comboBoxWidthUnit = new System.Windows.Forms.ComboBox();
            this.labelGradientType = new System.Windows.Forms.Label();
            this.labelWidthUnit = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetX)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthPercent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetY)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthPixel)).BeginInit();
            this.SuspendLayout();
            // 
            // numericUpDownOffsetX
            // 
            this.numericUpDownOffsetX.Location = new System.Drawing.Point(136, 0);
            this.numericUpDownOffsetX.Maximum = int.MaxValue;
            this.numericUpDownOffsetX.Minimum = int.MinValue;
            this.numericUpDownOffsetX.Name = "numericUpDownOffsetX";
            this.numericUpDownOffsetX.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownOffsetX.TabIndex = 0;
            this.numericUpDownOffsetX.ValueChanged += new System.EventHandler(this.numericUpDownOffsetX_ValueChanged);
            // 
            // numericUpDownWidthPercent
            // 
            this.numericUpDownWidthPercent.Location = new System.Drawing.Point(136, 79);
            this.numericUpDownWidthPercent.Name = "numericUpDownWidthPercent";
            this.numericUpDownWidthPercent.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownWidthPercent.TabIndex = 1;
            this.numericUpDownWidthPercent.ValueChanged += new System.EventHandler(this.numericUpDownWidthPercent_ValueChanged);
            // 
            // numericUpDownOffsetY
            // 
            this.numericUpDownOffsetY.Location = new System.Drawing.Point(136, 26);
            this.numericUpDownOffsetY.Maximum = int.MaxValue;
            this.numericUpDownOffsetY.Minimum = int.MinValue;
            this.numericUpDownOffsetY.Name = "numericUpDownOffsetY";
            this.numericUpDownOffsetY.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownOffsetY.TabIndex = 2;
            this.numericUpDownOffsetY.ValueChanged += new System.EventHandler(this.numericUpDownOffsetY_ValueChanged);
            // 
            // numericUpDownWidthPixel
            // 
            this.numericUpDownWidthPixel.Location = new System.Drawing.Point(136, 105);
            this.numericUpDownWidthPixel.Maximum = int.MaxValue;
            this.numericUpDownWidthPixel.Name = "numericUpDownWidthPixel";
            this.numericUpDownWidthPixel.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownWidthPixel.TabIndex = 3;
            this.numericUpDownWidthPixel.ValueChanged += new System.EventHandler(this.numericUpDownWidthPixel_ValueChanged);
            // 
            // labelOffsetX
            // 
            this.labelOffsetX.Location = new System.Drawing.Point(-3, 0);
            this.labelOffsetX.Name = "labelOffsetX";
            this.labelOffsetX.Size = new System.Drawing.Size(127, 13);
            this.labelOffsetX.TabIndex = 4;
            this.labelOffsetX.Text = "OffsetX";
            // 
            // labelWidthPercent
            // 
            this.labelWidthPercent.Location = new System.Drawing.Point(-3, 79);
            this.labelWidthPercent.Name = "labelWidthPercent";
            this.labelWidthPercent.Size = new System.Drawing.Size(127, 13);
            this.labelWidthPercent.TabIndex = 5;
            this.labelWidthPercent.Text = "WidthPercent";
            // 
            // labelOffsetY
            // 
            this.labelOffsetY.Location = new System.Drawing.Point(-3, 26);
            this.labelOffsetY.Name = "labelOffsetY";
            this.labelOffsetY.Size = new System.Drawing.Size(127, 13);
            this.labelOffsetY.TabIndex = 6;
            this.labelOffsetY.Text = "OffsetY";
            // 
            // labelWidthPixel
            // 
            this.labelWidthPixel.Location = new System.Drawing.Point(-3, 105);
            this.labelWidthPixel.Name = "labelWidthPixel";
            this.labelWidthPixel.Size = new System.Drawing.Size(127, 13);
            this.labelWidthPixel.TabIndex = 7;
            this.labelWidthPixel.Text = "WidthPixel";
            // 
            // comboBoxGradientType
            // 
            this.comboBoxGradientType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxGradientType.FormattingEnabled = true;
            this.comboBoxGradientType.Items.AddRange(new object[] {
            "[Continuous]",
            "[Discrete]"});
            this.comboBoxGradientType.Location = new System.Drawing.Point(136, 52);
            this.comboBoxGradientType.Name = "comboBoxGradientType";
            this.comboBoxGradientType.Size = new System.Drawing.Size(108, 21);
            this.comboBoxGradientType.TabIndex = 8;
            this.comboBoxGradientType.SelectedIndexChanged += new System.EventHandler(this.comboBoxGradientType_SelectedIndexChanged);
            // 
            // comboBoxWidthUnit
            // 
            this.comboBoxWidthUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxWidthUnit.FormattingEnabled = true;
            this.comboBoxWidthUnit.Items.AddRange(new object[] {
            "[nPercent]",
            "[inPixels]"});
            this.comboBoxWidthUnit.Location = new System.Drawing.Point(136, 131);
            this.comboBoxWidthUnit.Name = "comboBoxWidthUnit";
            this.comboBoxWidthUnit.Size = new System.Drawing.Size(108, 21);
            this.comboBoxWidthUnit.TabIndex = 9;
            this.comboBoxWidthUnit.SelectedIndexChanged += new System.EventHandler(this.comboBoxWidthUnit_SelectedIndexChanged);
            // 
            // labelGradientType
            // 
            this.labelGradientType.Location = new System.Drawing.Point(-3, 52);
            this.labelGradientType.Name = "labelGradientType";
            this.labelGradientType.Size = new System.Drawing.Size(127, 13);
            this.labelGradientType.TabIndex = 10;
            this.labelGradientType.Text = "GradientType";
            // 
            // labelWidthUnit
            // 
            this.labelWidthUnit.Location = new System.Drawing.Point(-3, 131);
            this.labelWidthUnit.Name = "labelWidthUnit";
            this.labelWidthUnit.Size = new System.Drawing.Size(127, 13);
            this.labelWidthUnit.TabIndex = 11;
            this.labelWidthUnit.Text = "WidthUnit";
            // 
            // CCSettingsGCMSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.comboBoxWidthUnit);
            this.Controls.Add(this.numericUpDownWidthPixel);
            this.Controls.Add(this.numericUpDownWidthPercent);
            this.Controls.Add(this.comboBoxGradientType);
            this.Controls.Add(this.numericUpDownOffsetY);
            this.Controls.Add(this.numericUpDownOffsetX);
            this.Controls.Add(this.labelWidthUnit);
            this.Controls.Add(this.labelGradientType);
            this.Controls.Add(this.labelWidthPixel);
            this.Controls.Add(this.labelOffsetY);
            this.Controls.Add(this.labelWidthPercent);
            this.Controls.Add(this.labelOffsetX);
            this.Name = "CCSettingsGCMSetupControl";
            this.Size = new System.Drawing.Size(247, 155);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetX)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthPercent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownOffsetY)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownWidthPixel)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
