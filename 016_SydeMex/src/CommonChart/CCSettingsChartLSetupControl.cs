/*
 * An editor for a TOLAPChartSettingAppearance value that covers bar column width and margins, the
 * shadow switch and gradient, and the zero line. InnerLoadEditingValue copies EditingValue into
 * the widgets and the two child editors. InnerSaveEditingValue writes the widgets back, letting
 * each child editor save before its value is taken. Every widget, child-editor and tab change
 * calls EditingValueChange. At run time the tab strip is shrunk to almost nothing, and the host
 * picks a page through SelectSettingsPage.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.CommonChart
{
	internal class CCSettingsChartLSetupControl : SydeMex.CommonChart.CCSettingsChartLSetupControlBase
	{
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.CheckBox checkBoxShowShadow;
		private System.Windows.Forms.Panel panelGeneral;
		private System.Windows.Forms.Label label8;
		private System.Windows.Forms.Label label11;
		private System.Windows.Forms.Label label9;
		private System.Windows.Forms.Label label10;
		private System.Windows.Forms.NumericUpDown numericUpDownLSRightMargin;
		private System.Windows.Forms.NumericUpDown numericUpDownLSMargin;
		private System.Windows.Forms.NumericUpDown numericUpDownLSLeftMargin;
		private System.Windows.Forms.NumericUpDown numericUpDownLSColumnWidth;
		private CCSettingsGCMSetupControl controlShadow;
		private CCSettingsCrossApparanceSetupControl controlZeroLine;
		private System.Windows.Forms.GroupBox groupBoxShadow;
		private System.Windows.Forms.Label labelShowShadow;
		private System.Windows.Forms.GroupBox groupBoxZeroLine;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPage1;
		private System.Windows.Forms.TabPage tabPage2;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;
		private System.Windows.Forms.Panel panel4;
		private System.Windows.Forms.Panel panel5;

		public CCSettingsChartLSetupControl()
		{
			InitializeComponent();
			PublishResources();
			// A null Site counts as run time, so the first page is selected unless a designer
			// hosts the control.
			if ((this.Site == null) || !(this.Site.DesignMode))
			{
				SelectPage(this.tabPage1);
			}
		}
		
		private void PublishResources()
		{
			// Display names replace the designer's placeholder texts. The four bar fields are
			// looked up against TChartSettingAllBars, and the rest pass null.
			this.label10.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("ColumnWidth", typeof(TChartSettingAllBars));
			this.label9.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("LeftMargin", typeof(TChartSettingAllBars));
			this.label11.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("Margin", typeof(TChartSettingAllBars));
			this.label8.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("RightMargin", typeof(TChartSettingAllBars));
			this.groupBoxShadow.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("Shadow", null);
			this.labelShowShadow.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("ShowShadow", null);
			this.groupBoxZeroLine.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("ZeroLine", null);
			// This reads groupBoxZeroLine.Text, so it must run after the zero-line title is set.
			this.tabPage1.Text = CCSettingsCommonSetupControl<TOLAPChartSettingAppearance>.PropertyDisplayName("LayerSettings", null) + ", " + this.groupBoxZeroLine.Text;
			this.tabPage2.Text = this.groupBoxShadow.Text;
		}
		
		protected override void InnerLoadEditingValue()
		{
			// When EditingValue is null the widgets keep whatever they already show.
			if (this.EditingValue != null)
			{
				// Setting Value fires ValueChanged and so EditingValueChange. A value below the
				// spinner's Minimum or above 10000 throws.
				this.numericUpDownLSColumnWidth.Value = EditingValue.LayerSettings.AllBars.ColumnWidth;
				this.numericUpDownLSLeftMargin.Value = EditingValue.LayerSettings.AllBars.LeftMargin;
				this.numericUpDownLSMargin.Value = EditingValue.LayerSettings.AllBars.Margin;
				this.numericUpDownLSRightMargin.Value = EditingValue.LayerSettings.AllBars.RightMargin;
				this.checkBoxShowShadow.Checked = EditingValue.ShowShadow;
				this.controlShadow.EditingValue = EditingValue.Shadow;
				this.controlZeroLine.EditingValue = EditingValue.ZeroLine;
			}
		}
		
		/// <summary>
		/// Unlike loading, this has no null check, so EditingValue must already exist.
		/// </summary>
		protected override void InnerSaveEditingValue()
		{
			EditingValue.LayerSettings.AllBars.ColumnWidth = (int)numericUpDownLSColumnWidth.Value;
			EditingValue.LayerSettings.AllBars.LeftMargin = (int)numericUpDownLSLeftMargin.Value;
			EditingValue.LayerSettings.AllBars.Margin = (int)numericUpDownLSMargin.Value;
			EditingValue.LayerSettings.AllBars.RightMargin = (int)numericUpDownLSRightMargin.Value;
			EditingValue.ShowShadow = this.checkBoxShowShadow.Checked;
			// The child commits its own widgets first, or the value copied on the next line would
			// be stale.
			this.controlShadow.SaveEditingValue();
			EditingValue.Shadow = this.controlShadow.EditingValue;
			this.controlZeroLine.SaveEditingValue();
			EditingValue.ZeroLine = this.controlZeroLine.EditingValue;
		}

		protected override TOLAPChartSettingAppearance MakeNewEditingValue()
		{
			return new TOLAPChartSettingAppearance();
		}
		
		/// <summary>
		/// A null page or the already selected page does nothing. A page not in the collection
		/// replaces all current pages, so at run time only one page is held at a time.
		/// </summary>
		private void SelectPage(TabPage page)
		{
			if ((page != null) && (page != tabControl.SelectedTab))
			{
				if (!tabControl.TabPages.Contains(page))
				{
					if ((this.Site == null) || !(this.Site.DesignMode))
					{
						tabControl.TabPages.Clear();
					}
					tabControl.TabPages.Clear();
					tabControl.TabPages.Add(page);
				}
				tabControl.SelectedTab = page;
			}
		}
		
		/// <summary>
		/// A matching prefix is stripped: with prefix "Appearance." and name "Appearance.Shadow",
		/// name becomes "Shadow" and the shadow page opens. Any other name, including null, opens
		/// the first page, and the result is always true.
		/// </summary>
		public override bool SelectSettingsPage(string preffix, string name)
		{
			if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(preffix) && name.StartsWith(preffix))
			{
				name = name.Substring(preffix.Length);
			}
			
			if (name == "Shadow")
			{
				SelectPage(this.tabPage2);
			}
			else
			{
				SelectPage(this.tabPage1);
			}
			return true;
		}
		
		/// <summary>
		/// "Shadow" round-trips through SelectSettingsPage. The first page and any other state give
		/// an empty string, which SelectSettingsPage maps back to the first page.
		/// </summary>
		public override string SelectedSettingsPagePath
		{
			get
			{
				if (tabControl.SelectedTab == tabPage1)
					return "";
				if (tabControl.SelectedTab == tabPage2)
					return "Shadow";
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Each handler below only forwards to EditingValueChange, and the notification is the same
		/// whichever widget changed.
		/// </summary>
		private void numericUpDownLSColumnWidth_ValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		private void numericUpDownLSLeftMargin_ValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		private void numericUpDownLSMargin_ValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		private void numericUpDownLSRightMargin_ValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		private void checkBoxShowShadow_CheckedChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		private void controlShadow_EditingValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		private void controlZeroLine_EditingValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		/// <summary>
		/// Switching pages is also reported as an edit.
		/// </summary>
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		
		/// <summary>
		/// Top alignment, button appearance and a 1×1 item size make the tab headers almost
		/// invisible. The page is then chosen only through SelectPage.
		/// </summary>
		private void CCSettingsChartLSetupControl_Load(object sender, EventArgs e)
		{
			if ((this.Site == null) || !(this.Site.DesignMode))
			{
				SelectPage(this.tabPage1);
				tabControl.Alignment = System.Windows.Forms.TabAlignment.Top;
				tabControl.Appearance = System.Windows.Forms.TabAppearance.Buttons;
				tabControl.ItemSize = new Size(1, 1);
			}
		}
		
		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				if (components != null)
					components.Dispose();
			}
			base.Dispose(disposing);
		}
		
		/// <summary>
		/// panel4, which holds the three margin spinners, starts hidden, so only column width is
		/// visible. The child editors get default values (a light gray dashed line and a
		/// black-to-transparent gradient), and InnerLoadEditingValue overwrites them when
		/// EditingValue is non-null.
		/// </summary>
		private void InitializeComponent()
		{
			TSettingLine tSettingLine1 = new TSettingLine();
			SydeMex.Common.TGradientColorMarginal tGradientColorMarginal1 = new SydeMex.Common.TGradientColorMarginal();
			this.controlZeroLine = new CCSettingsCrossApparanceSetupControl();
			this.panelGeneral = new System.Windows.Forms.Panel();
			this.numericUpDownLSColumnWidth = new System.Windows.Forms.NumericUpDown();
			this.label10 = new System.Windows.Forms.Label();
			this.numericUpDownLSRightMargin = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownLSMargin = new System.Windows.Forms.NumericUpDown();
			this.numericUpDownLSLeftMargin = new System.Windows.Forms.NumericUpDown();
			this.label8 = new System.Windows.Forms.Label();
			this.label9 = new System.Windows.Forms.Label();
			this.label11 = new System.Windows.Forms.Label();
			this.controlShadow = new CCSettingsGCMSetupControl();
			this.checkBoxShowShadow = new System.Windows.Forms.CheckBox();
			this.groupBoxShadow = new System.Windows.Forms.GroupBox();
			this.labelShowShadow = new System.Windows.Forms.Label();
			this.groupBoxZeroLine = new System.Windows.Forms.GroupBox();
			this.panel5 = new System.Windows.Forms.Panel();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPage1 = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.panel4 = new System.Windows.Forms.Panel();
			this.tabPage2 = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelGeneral.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSColumnWidth)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSRightMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSMargin)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSLeftMargin)).BeginInit();
			this.groupBoxShadow.SuspendLayout();
			this.groupBoxZeroLine.SuspendLayout();
			this.panel5.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPage1.SuspendLayout();
			this.panel1.SuspendLayout();
			this.panel4.SuspendLayout();
			this.tabPage2.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlZeroLine
			// 
			this.controlZeroLine.AutoSize = true;
			tSettingLine1.Color = System.Drawing.Color.LightGray;
			tSettingLine1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			tSettingLine1.Show = true;
			this.controlZeroLine.EditingValue = tSettingLine1;
			this.controlZeroLine.Location = new System.Drawing.Point(2, -17);
			this.controlZeroLine.Name = "controlZeroLine";
			this.controlZeroLine.Size = new System.Drawing.Size(247, 63);
			this.controlZeroLine.TabIndex = 4;
			this.controlZeroLine.EditingValueChanged += new System.EventHandler(this.controlZeroLine_EditingValueChanged);
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.Add(this.numericUpDownLSColumnWidth);
			this.panelGeneral.Controls.Add(this.label10);
			this.panelGeneral.Location = new System.Drawing.Point(4, 6);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(258, 26);
			this.panelGeneral.TabIndex = 10;
			// 
			// numericUpDownLSColumnWidth
			// 
			this.numericUpDownLSColumnWidth.Location = new System.Drawing.Point(141, 1);
			this.numericUpDownLSColumnWidth.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownLSColumnWidth.Name = "numericUpDownLSColumnWidth";
			this.numericUpDownLSColumnWidth.Size = new System.Drawing.Size(108, 20);
			this.numericUpDownLSColumnWidth.TabIndex = 0;
			this.numericUpDownLSColumnWidth.ValueChanged += new System.EventHandler(this.numericUpDownLSColumnWidth_ValueChanged);
			// 
			// label10
			// 
			this.label10.Location = new System.Drawing.Point(-2, 0);
			this.label10.Name = "labelLSColumnWidth";
			this.label10.Size = new System.Drawing.Size(127, 13);
			this.label10.TabIndex = 4;
			this.label10.Text = "ColumnWidth";
			// 
			// numericUpDownLSRightMargin
			// 
			this.numericUpDownLSRightMargin.Location = new System.Drawing.Point(136, 55);
			this.numericUpDownLSRightMargin.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownLSRightMargin.Name = "numericUpDownLSRightMargin";
			this.numericUpDownLSRightMargin.Size = new System.Drawing.Size(108, 20);
			this.numericUpDownLSRightMargin.TabIndex = 3;
			this.numericUpDownLSRightMargin.ValueChanged += new System.EventHandler(this.numericUpDownLSRightMargin_ValueChanged);
			// 
			// numericUpDownLSMargin
			// 
			this.numericUpDownLSMargin.Location = new System.Drawing.Point(136, 29);
			this.numericUpDownLSMargin.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownLSMargin.Name = "numericUpDownLSMargin";
			this.numericUpDownLSMargin.Size = new System.Drawing.Size(108, 20);
			this.numericUpDownLSMargin.TabIndex = 2;
			this.numericUpDownLSMargin.ValueChanged += new System.EventHandler(this.numericUpDownLSMargin_ValueChanged);
			// 
			// numericUpDownLSLeftMargin
			// 
			this.numericUpDownLSLeftMargin.Location = new System.Drawing.Point(136, 3);
			this.numericUpDownLSLeftMargin.Maximum = new decimal(new int[] { 10000, 0, 0, 0 });
			this.numericUpDownLSLeftMargin.Name = "numericUpDownLSLeftMargin";
			this.numericUpDownLSLeftMargin.Size = new System.Drawing.Size(108, 20);
			this.numericUpDownLSLeftMargin.TabIndex = 1;
			this.numericUpDownLSLeftMargin.ValueChanged += new System.EventHandler(this.numericUpDownLSLeftMargin_ValueChanged);
			// 
			// label8
			// 
			this.label8.Location = new System.Drawing.Point(3, 55);
			this.label8.Name = "labelLSRightMargin";
			this.label8.Size = new System.Drawing.Size(127, 13);
			this.label8.TabIndex = 7;
			this.label8.Text = "RightMargin";
			// 
			// label9
			// 
			this.label9.Location = new System.Drawing.Point(3, 3);
			this.label9.Name = "labelLSLeftMargin";
			this.label9.Size = new System.Drawing.Size(127, 13);
			this.label9.TabIndex = 5;
			this.label9.Text = "LeftMargin";
			// 
			// label11
			// 
			this.label11.Location = new System.Drawing.Point(3, 29);
			this.label11.Name = "labelLSMargin";
			this.label11.Size = new System.Drawing.Size(127, 13);
			this.label11.TabIndex = 6;
			this.label11.Text = "Margin";
			// 
			// controlShadow
			// 
			this.controlShadow.AutoSize = true;
			tGradientColorMarginal1.Colors = new System.Drawing.Color[] { System.Drawing.Color.Black, System.Drawing.Color.Transparent };
			tGradientColorMarginal1.Offset = new System.Drawing.Point(0, 0);
			tGradientColorMarginal1.Positions = new float[] { 0F, 1F };
			this.controlShadow.EditingValue = tGradientColorMarginal1;
			this.controlShadow.Location = new System.Drawing.Point(6, 42);
			this.controlShadow.Name = "controlShadow";
			this.controlShadow.Size = new System.Drawing.Size(247, 155);
			this.controlShadow.TabIndex = 12;
			this.controlShadow.EditingValueChanged += new System.EventHandler(this.controlShadow_EditingValueChanged);
			// 
			// checkBoxShowShadow
			// 
			this.checkBoxShowShadow.AutoSize = true;
			this.checkBoxShowShadow.Location = new System.Drawing.Point(142, 19);
			this.checkBoxShowShadow.Name = "checkBoxShowShadow";
			this.checkBoxShowShadow.Size = new System.Drawing.Size(15, 14);
			this.checkBoxShowShadow.TabIndex = 7;
			this.checkBoxShowShadow.UseVisualStyleBackColor = true;
			this.checkBoxShowShadow.CheckedChanged += new System.EventHandler(this.checkBoxShowShadow_CheckedChanged);
			// 
			// groupBoxShadow
			// 
			this.groupBoxShadow.Controls.Add(this.checkBoxShowShadow);
			this.groupBoxShadow.Controls.Add(this.controlShadow);
			this.groupBoxShadow.Controls.Add(this.labelShowShadow);
			this.groupBoxShadow.Location = new System.Drawing.Point(3, 3);
			this.groupBoxShadow.Name = "groupBoxShadow";
			this.groupBoxShadow.Size = new System.Drawing.Size(258, 206);
			this.groupBoxShadow.TabIndex = 11;
			this.groupBoxShadow.TabStop = false;
			this.groupBoxShadow.Text = "Shadow";
			// 
			// labelShowShadow
			// 
			this.labelShowShadow.Location = new System.Drawing.Point(3, 19);
			this.labelShowShadow.Name = "labelShowShadow";
			this.labelShowShadow.Size = new System.Drawing.Size(127, 13);
			this.labelShowShadow.TabIndex = 8;
			this.labelShowShadow.Text = "ShowShadow";
			// 
			// groupBoxZeroLine
			// 
			this.groupBoxZeroLine.Controls.Add(this.panel5);
			this.groupBoxZeroLine.Location = new System.Drawing.Point(0, 35);
			this.groupBoxZeroLine.Name = "groupBoxZeroLine";
			this.groupBoxZeroLine.Size = new System.Drawing.Size(258, 44);
			this.groupBoxZeroLine.TabIndex = 12;
			this.groupBoxZeroLine.TabStop = false;
			this.groupBoxZeroLine.Text = "ZeroLine";
			// 
			// panel5
			// 
			this.panel5.Controls.Add(this.controlZeroLine);
			this.panel5.Location = new System.Drawing.Point(5, 15);
			this.panel5.Name = "panel5";
			this.panel5.Size = new System.Drawing.Size(250, 20);
			this.panel5.TabIndex = 14;
			// 
			// tabControl
			// 
			this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl.Controls.Add(this.tabPage1);
			this.tabControl.Controls.Add(this.tabPage2);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.ItemSize = new System.Drawing.Size(111, 18);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(297, 343);
			this.tabControl.TabIndex = 13;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPage1.Controls.Add(this.panel1);
			this.tabPage1.Location = new System.Drawing.Point(4, 4);
			this.tabPage1.Name = "tabPage1";
			this.tabPage1.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage1.Size = new System.Drawing.Size(289, 317);
			this.tabPage1.TabIndex = 0;
			this.tabPage1.Text = "ChartLayer, ZeroLine";
			this.tabPage1.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panel4);
			this.panel1.Controls.Add(this.panelGeneral);
			this.panel1.Controls.Add(this.groupBoxZeroLine);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(283, 311);
			this.panel1.TabIndex = 0;
			// 
			// panel4
			// 
			this.panel4.Controls.Add(this.numericUpDownLSRightMargin);
			this.panel4.Controls.Add(this.label9);
			this.panel4.Controls.Add(this.numericUpDownLSMargin);
			this.panel4.Controls.Add(this.label11);
			this.panel4.Controls.Add(this.numericUpDownLSLeftMargin);
			this.panel4.Controls.Add(this.label8);
			this.panel4.Location = new System.Drawing.Point(29, 228);
			this.panel4.Name = "panel4";
			this.panel4.Size = new System.Drawing.Size(257, 86);
			this.panel4.TabIndex = 13;
			this.panel4.Visible = false;
			// 
			// tabPage2
			// 
			this.tabPage2.Controls.Add(this.panel2);
			this.tabPage2.Location = new System.Drawing.Point(4, 4);
			this.tabPage2.Name = "tabPage2";
			this.tabPage2.Padding = new System.Windows.Forms.Padding(3);
			this.tabPage2.Size = new System.Drawing.Size(289, 317);
			this.tabPage2.TabIndex = 1;
			this.tabPage2.Text = "Shadow";
			this.tabPage2.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBoxShadow);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(283, 311);
			this.panel2.TabIndex = 0;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(297, 3);
			this.panel3.TabIndex = 14;
			// 
			// CCSettingsChartLSetupControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.tabControl);
			this.Name = "CCSettingsChartLSetupControl";
			this.Size = new System.Drawing.Size(297, 343);
			this.Load += new System.EventHandler(this.CCSettingsChartLSetupControl_Load);
			this.panelGeneral.ResumeLayout(false);
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSColumnWidth)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSRightMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSMargin)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.numericUpDownLSLeftMargin)).EndInit();
			this.groupBoxShadow.ResumeLayout(false);
			this.groupBoxShadow.PerformLayout();
			this.groupBoxZeroLine.ResumeLayout(false);
			this.panel5.ResumeLayout(false);
			this.panel5.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tabPage1.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.panel4.ResumeLayout(false);
			this.tabPage2.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
	} // class CCSettingsChartLSetupControl
	
}
