/*
 * Edits one chart appearance settings object through two tab pages: one for background, border,
 * gradient, fill and palette plus the interlace group, and one for the vertical and horizontal
 * hatch lines. InnerLoadEditingValue rebuilds the combo lists from enum names and copies
 * EditingValue into the widgets. InnerSaveEditingValue copies widget state back, and has each
 * nested hatch editor save itself first. Each widget's change handler reports through the
 * inherited EditingValueChange, and the color buttons go through ColorButtonClick.
 * SelectSettingsPage and SelectedSettingsPagePath map page names to and from the visible tab.
 */
using System;
using SydeMex.Common;
using System.Collections.Generic;
using Icon = System.Drawing.Icon;
using Cursor = System.Windows.Forms.Cursor;
using Cursors = System.Windows.Forms.Cursors;
using HorizontalAlignment = System.Windows.Forms.HorizontalAlignment;
using Padding = System.Windows.Forms.Padding;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Drawing;
using System.Windows.Forms;
using System.Linq;
using System.Runtime.CompilerServices;


namespace SydeMex.CommonChart
{
	/// <summary>
	/// Single setup control for a chart
	/// </summary>
	internal class CCSettingsChartBSetupControl : CCSettingsChartBSetupControlBase
	{
		/// <summary>
		/// InitializeComponent has to run first, because LocalizeComponent writes captions into the
		/// controls it creates. A null Site means the control is not hosted by a designer, so the
		/// background page is only forced at runtime.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public CCSettingsChartBSetupControl()
		{
			InitializeComponent();
			LocalizeComponent();

			if (Site == null || !Site.DesignMode)
			{
				ShowTabPage(tabPageBackground);
			}
		}
		private IContainer components;
		private System.Windows.Forms.Panel panelGeneral;
		private System.Windows.Forms.Button buttonBorderColor;
		private System.Windows.Forms.Button buttonBackground;
		private System.Windows.Forms.ComboBox comboBoxFillType;
		private System.Windows.Forms.Label labelFillType;
		private System.Windows.Forms.Label labelPaletteType;
		private System.Windows.Forms.ComboBox comboBoxPaletteType;
		private System.Windows.Forms.CheckBox checkBoxInterlace;
		private System.Windows.Forms.Label labelInterlaceDirection;
		private System.Windows.Forms.ComboBox comboBoxInterlaceDirection;
		private System.Windows.Forms.Button buttonInterlaceColor;
		private System.Windows.Forms.CheckBox checkBoxInterlaceAutoDirection;
		private System.Windows.Forms.CheckBox checkBoxInterlaceOddFirst;
		/// <summary>
		/// Each hatch editor works on a single line setting. Load hands it HatchHorizontal or
		/// HatchVertical, and save reads its EditingValue back.
		/// </summary>
		private CCSettingsCrossApparanceSetupControl controlHatchHorizontal;
		private CCSettingsCrossApparanceSetupControl controlHatchVertical;
		private CCSettingsGradientEditorControl gradientControl;
		private System.Windows.Forms.Label labelBackground;
		private System.Windows.Forms.Label labelBorderColor;
		private System.Windows.Forms.Label labelGradient;
		private System.Windows.Forms.GroupBox groupBoxHatchHorizontal;
		private System.Windows.Forms.GroupBox groupBoxHatchVertical;
		private System.Windows.Forms.GroupBox groupBoxInterlace;
		private System.Windows.Forms.Label labelInterlace;
		private System.Windows.Forms.Label labelInterlaceAutoDirection;
		private System.Windows.Forms.Label labelInterlaceColor;
		private System.Windows.Forms.Label labelInterlaceOddFirst;
		private System.Windows.Forms.TabControl tabControl;
		private System.Windows.Forms.TabPage tabPageBackground;
		private System.Windows.Forms.TabPage tabPageVerticalHorizontalHatches;
		private System.Windows.Forms.Panel panel1;
		private System.Windows.Forms.Panel panel2;
		private System.Windows.Forms.Panel panel3;

		/// <summary>
		/// Set the localized captions.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void LocalizeComponent()
		{
			// These overwrite the placeholder texts set in InitializeComponent with names looked
			// up by property name.
			labelBackground.Text = PropertyDisplayName("Background", null);
			labelBorderColor.Text = PropertyDisplayName("BorderColor", null);
			labelFillType.Text = PropertyDisplayName("FillType", null);
			labelPaletteType.Text = PropertyDisplayName("PaletteType", null);
			labelGradient.Text = PropertyDisplayName("Gradient", null);
			groupBoxHatchHorizontal.Text = PropertyDisplayName("HatchHorizontal", null);
			groupBoxHatchVertical.Text = PropertyDisplayName("HatchVertical", null);
			groupBoxInterlace.Text = PropertyDisplayName("Interlace", null);
			labelInterlace.Text = PropertyDisplayName("Interlace", null);
			labelInterlaceAutoDirection.Text = PropertyDisplayName("InterlaceAutoDirection", null);
			labelInterlaceOddFirst.Text = PropertyDisplayName("InterlaceOddFirst", null);
			labelInterlaceDirection.Text = PropertyDisplayName("InterlaceDirection", null);
			labelInterlaceColor.Text = PropertyDisplayName("InterlaceColor", null);
			// This reuses groupBoxInterlace.Text, so it has to run after that caption is localized
			// above.
			tabPageBackground.Text = RadarUtils.GetResStr("property_CCChartSettingsAppearance_ChartBackground") + ", " + groupBoxInterlace.Text;
			tabPageVerticalHorizontalHatches.Text = RadarUtils.GetResStr("property_CCChartSettingsAppearance_Hatch");
		}

		/// <summary>
		/// Builds the layout. The combo items set here are placeholders that InnerLoadEditingValue
		/// replaces. Both hatch editors start as a shown light gray dashed line, and the gradient
		/// starts black to white at positions 0 and 1. Layout is suspended on every container until
		/// the end.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void InitializeComponent()
		{
			SydeMex.CommonChart.TSettingLine settingLine1 = new SydeMex.CommonChart.TSettingLine();
			SydeMex.CommonChart.TSettingLine settingLine2 = new SydeMex.CommonChart.TSettingLine();
			SydeMex.Common.TGradientColor gradientColor1 = new SydeMex.Common.TGradientColor();
			this.controlHatchVertical = new SydeMex.CommonChart.CCSettingsCrossApparanceSetupControl();
			this.controlHatchHorizontal = new SydeMex.CommonChart.CCSettingsCrossApparanceSetupControl();
			this.checkBoxInterlaceOddFirst = new System.Windows.Forms.CheckBox();
			this.labelInterlaceDirection = new System.Windows.Forms.Label();
			this.comboBoxInterlaceDirection = new System.Windows.Forms.ComboBox();
			this.buttonInterlaceColor = new System.Windows.Forms.Button();
			this.checkBoxInterlaceAutoDirection = new System.Windows.Forms.CheckBox();
			this.checkBoxInterlace = new System.Windows.Forms.CheckBox();
			this.panelGeneral = new System.Windows.Forms.Panel();
			this.comboBoxPaletteType = new System.Windows.Forms.ComboBox();
			this.comboBoxFillType = new System.Windows.Forms.ComboBox();
			this.gradientControl = new SydeMex.CommonChart.CCSettingsGradientEditorControl();
			this.buttonBorderColor = new System.Windows.Forms.Button();
			this.buttonBackground = new System.Windows.Forms.Button();
			this.labelGradient = new System.Windows.Forms.Label();
			this.labelBorderColor = new System.Windows.Forms.Label();
			this.labelBackground = new System.Windows.Forms.Label();
			this.labelPaletteType = new System.Windows.Forms.Label();
			this.labelFillType = new System.Windows.Forms.Label();
			this.groupBoxHatchHorizontal = new System.Windows.Forms.GroupBox();
			this.groupBoxHatchVertical = new System.Windows.Forms.GroupBox();
			this.groupBoxInterlace = new System.Windows.Forms.GroupBox();
			this.labelInterlaceOddFirst = new System.Windows.Forms.Label();
			this.labelInterlaceAutoDirection = new System.Windows.Forms.Label();
			this.labelInterlaceColor = new System.Windows.Forms.Label();
			this.labelInterlace = new System.Windows.Forms.Label();
			this.tabControl = new System.Windows.Forms.TabControl();
			this.tabPageBackground = new System.Windows.Forms.TabPage();
			this.panel1 = new System.Windows.Forms.Panel();
			this.tabPageVerticalHorizontalHatches = new System.Windows.Forms.TabPage();
			this.panel2 = new System.Windows.Forms.Panel();
			this.panel3 = new System.Windows.Forms.Panel();
			this.panelGeneral.SuspendLayout();
			this.groupBoxHatchHorizontal.SuspendLayout();
			this.groupBoxHatchVertical.SuspendLayout();
			this.groupBoxInterlace.SuspendLayout();
			this.tabControl.SuspendLayout();
			this.tabPageBackground.SuspendLayout();
			this.panel1.SuspendLayout();
			this.tabPageVerticalHorizontalHatches.SuspendLayout();
			this.panel2.SuspendLayout();
			this.SuspendLayout();
			// 
			// controlHatchVertical
			// 
			this.controlHatchVertical.AutoSize = true;
			settingLine1.Color = System.Drawing.Color.LightGray;
			settingLine1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			settingLine1.Show = true;
			this.controlHatchVertical.EditingValue = settingLine1;
			this.controlHatchVertical.Location = new System.Drawing.Point(6, 19);
			this.controlHatchVertical.Name = "controlHatchVertical";
			this.controlHatchVertical.Size = new System.Drawing.Size(247, 63);
			this.controlHatchVertical.TabIndex = 4;
			this.controlHatchVertical.EditingValueChanged += new System.EventHandler(this.controlHatchVertical_EditingValueChanged);
			// 
			// controlHatchHorizontal
			// 
			this.controlHatchHorizontal.AutoSize = true;
			settingLine2.Color = System.Drawing.Color.LightGray;
			settingLine2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			settingLine2.Show = true;
			this.controlHatchHorizontal.EditingValue = settingLine2;
			this.controlHatchHorizontal.Location = new System.Drawing.Point(6, 19);
			this.controlHatchHorizontal.Name = "controlHatchHorizontal";
			this.controlHatchHorizontal.Size = new System.Drawing.Size(247, 63);
			this.controlHatchHorizontal.TabIndex = 4;
			this.controlHatchHorizontal.EditingValueChanged += new System.EventHandler(this.controlHatchHorizontal_EditingValueChanged);
			// 
			// checkBoxInterlaceOddFirst
			// 
			this.checkBoxInterlaceOddFirst.AutoSize = true;
			this.checkBoxInterlaceOddFirst.Location = new System.Drawing.Point(136, 99);
			this.checkBoxInterlaceOddFirst.Name = "checkBoxInterlaceOddFirst";
			this.checkBoxInterlaceOddFirst.Size = new System.Drawing.Size(15, 14);
			this.checkBoxInterlaceOddFirst.TabIndex = 11;
			this.checkBoxInterlaceOddFirst.UseVisualStyleBackColor = true;
			this.checkBoxInterlaceOddFirst.CheckedChanged += new System.EventHandler(this.checkBoxInterlaceOddFirst_CheckedChanged);
			// 
			// labelInterlaceDirection
			// 
			this.labelInterlaceDirection.Location = new System.Drawing.Point(3, 75);
			this.labelInterlaceDirection.Name = "labelInterlaceDirection";
			this.labelInterlaceDirection.Size = new System.Drawing.Size(127, 13);
			this.labelInterlaceDirection.TabIndex = 10;
			this.labelInterlaceDirection.Text = "InterlaceDirection";
			// 
			// comboBoxInterlaceDirection
			// 
			this.comboBoxInterlaceDirection.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxInterlaceDirection.FormattingEnabled = true;
			this.comboBoxInterlaceDirection.Items.AddRange(new object[] {
            "[adHorizontal]",
            "[adVertical]"});
			this.comboBoxInterlaceDirection.Location = new System.Drawing.Point(136, 75);
			this.comboBoxInterlaceDirection.Name = "comboBoxInterlaceDirection";
			this.comboBoxInterlaceDirection.Size = new System.Drawing.Size(108, 21);
			this.comboBoxInterlaceDirection.TabIndex = 9;
			this.comboBoxInterlaceDirection.SelectedIndexChanged += new System.EventHandler(this.comboBoxInterlaceDirection_SelectedIndexChanged);
			// 
			// buttonInterlaceColor
			// 
			this.buttonInterlaceColor.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
			this.buttonInterlaceColor.Location = new System.Drawing.Point(136, 36);
			this.buttonInterlaceColor.Name = "buttonInterlaceColor";
			this.buttonInterlaceColor.Size = new System.Drawing.Size(108, 13);
			this.buttonInterlaceColor.TabIndex = 8;
			this.buttonInterlaceColor.UseVisualStyleBackColor = true;
			this.buttonInterlaceColor.Click += new System.EventHandler(this.buttonInterlaceColor_Click);
			// 
			// checkBoxInterlaceAutoDirection
			// 
			this.checkBoxInterlaceAutoDirection.AutoSize = true;
			this.checkBoxInterlaceAutoDirection.Location = new System.Drawing.Point(136, 55);
			this.checkBoxInterlaceAutoDirection.Name = "checkBoxInterlaceAutoDirection";
			this.checkBoxInterlaceAutoDirection.Size = new System.Drawing.Size(15, 14);
			this.checkBoxInterlaceAutoDirection.TabIndex = 7;
			this.checkBoxInterlaceAutoDirection.UseVisualStyleBackColor = true;
			this.checkBoxInterlaceAutoDirection.CheckedChanged += new System.EventHandler(this.checkBoxInterlaceAutoDirection_CheckedChanged);
			// 
			// checkBoxInterlace
			// 
			this.checkBoxInterlace.AutoSize = true;
			this.checkBoxInterlace.Location = new System.Drawing.Point(136, 16);
			this.checkBoxInterlace.Name = "checkBoxInterlace";
			this.checkBoxInterlace.Size = new System.Drawing.Size(15, 14);
			this.checkBoxInterlace.TabIndex = 6;
			this.checkBoxInterlace.UseVisualStyleBackColor = true;
			this.checkBoxInterlace.CheckedChanged += new System.EventHandler(this.checkBoxInterlace_CheckedChanged);
			// 
			// panelGeneral
			// 
			this.panelGeneral.Controls.Add(this.comboBoxPaletteType);
			this.panelGeneral.Controls.Add(this.comboBoxFillType);
			this.panelGeneral.Controls.Add(this.gradientControl);
			this.panelGeneral.Controls.Add(this.buttonBorderColor);
			this.panelGeneral.Controls.Add(this.buttonBackground);
			this.panelGeneral.Controls.Add(this.labelGradient);
			this.panelGeneral.Controls.Add(this.labelBorderColor);
			this.panelGeneral.Controls.Add(this.labelBackground);
			this.panelGeneral.Controls.Add(this.labelPaletteType);
			this.panelGeneral.Controls.Add(this.labelFillType);
			this.panelGeneral.Location = new System.Drawing.Point(3, 3);
			this.panelGeneral.Name = "panelGeneral";
			this.panelGeneral.Size = new System.Drawing.Size(258, 138);
			this.panelGeneral.TabIndex = 1;
			// 
			// comboBoxPaletteType
			// 
			this.comboBoxPaletteType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
			this.comboBoxPaletteType.FormattingEnabled = true;
			this.comboBoxPaletteType.Items.AddRange(new object[] {
            "[excel]",
            "[pastel]",
            "[grayscale]",
            "[bright]",
            "[violet]",
            "[spring]",
            "[automn]"});
			this.comboBoxPaletteType.Location = new System.Drawing.Point(136, 109);
			this.comboBoxPaletteType.Name = "comboBoxPaletteType";
			this.comboBoxPaletteType.Size = new System.Drawing.Size(108, 21);
			this.comboBoxPaletteType.TabIndex = 4;
			this.comboBoxPaletteType.SelectedIndexChanged += new System.EventHandler(this.comboBoxPaletteType_SelectedIndexChanged);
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
			this.comboBoxFillType.Location = new System.Drawing.Point(136, 82);
			this.comboBoxFillType.Name = "comboBoxFillType";
			this.comboBoxFillType.Size = new System.Drawing.Size(108, 21);
			this.comboBoxFillType.TabIndex = 2;
			this.comboBoxFillType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFillType_SelectedIndexChanged);
			// 
			// gradientControl
			// 
			this.gradientControl.CaptionText = "";
			gradientColor1.Colors = new System.Drawing.Color[] {
                System.Drawing.Color.Black,
                System.Drawing.Color.White};
			gradientColor1.Positions = new float[] {
                0F,
                1F};
			this.gradientControl.Gradient = gradientColor1;
			this.gradientControl.Location = new System.Drawing.Point(126, 38);
			this.gradientControl.MinimumSize = new System.Drawing.Size(30, 30);
			this.gradientControl.Name = "gradientControl";
			this.gradientControl.Size = new System.Drawing.Size(129, 38);
			this.gradientControl.TabIndex = 9;
			this.gradientControl.GradientChanged += new System.EventHandler(this.gradientControl_GradientChanged);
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
			this.labelGradient.Location = new System.Drawing.Point(3, 38);
			this.labelGradient.Name = "labelGradient";
			this.labelGradient.Size = new System.Drawing.Size(117, 13);
			this.labelGradient.TabIndex = 12;
			this.labelGradient.Text = "Gradient";
			// 
			// labelBorderColor
			// 
			this.labelBorderColor.Location = new System.Drawing.Point(3, 19);
			this.labelBorderColor.Name = "labelBorderColor";
			this.labelBorderColor.Size = new System.Drawing.Size(127, 13);
			this.labelBorderColor.TabIndex = 11;
			this.labelBorderColor.Text = "BorderColor";
			// 
			// labelBackground
			// 
			this.labelBackground.Location = new System.Drawing.Point(3, 0);
			this.labelBackground.Name = "labelBackground";
			this.labelBackground.Size = new System.Drawing.Size(127, 13);
			this.labelBackground.TabIndex = 10;
			this.labelBackground.Text = "Background";
			// 
			// labelPaletteType
			// 
			this.labelPaletteType.Location = new System.Drawing.Point(3, 109);
			this.labelPaletteType.Name = "labelPaletteType";
			this.labelPaletteType.Size = new System.Drawing.Size(127, 13);
			this.labelPaletteType.TabIndex = 5;
			this.labelPaletteType.Text = "PaletteType";
			// 
			// labelFillType
			// 
			this.labelFillType.Location = new System.Drawing.Point(3, 82);
			this.labelFillType.Name = "labelFillType";
			this.labelFillType.Size = new System.Drawing.Size(127, 13);
			this.labelFillType.TabIndex = 3;
			this.labelFillType.Text = "FillType";
			// 
			// groupBoxHatchHorizontal
			// 
			this.groupBoxHatchHorizontal.Controls.Add(this.controlHatchHorizontal);
			this.groupBoxHatchHorizontal.Location = new System.Drawing.Point(3, 96);
			this.groupBoxHatchHorizontal.Name = "groupBoxHatchHorizontal";
			this.groupBoxHatchHorizontal.Size = new System.Drawing.Size(258, 87);
			this.groupBoxHatchHorizontal.TabIndex = 2;
			this.groupBoxHatchHorizontal.TabStop = false;
			this.groupBoxHatchHorizontal.Text = "HatchHorizontal";
			// 
			// groupBoxHatchVertical
			// 
			this.groupBoxHatchVertical.Controls.Add(this.controlHatchVertical);
			this.groupBoxHatchVertical.Location = new System.Drawing.Point(3, 3);
			this.groupBoxHatchVertical.Name = "groupBoxHatchVertical";
			this.groupBoxHatchVertical.Size = new System.Drawing.Size(258, 87);
			this.groupBoxHatchVertical.TabIndex = 3;
			this.groupBoxHatchVertical.TabStop = false;
			this.groupBoxHatchVertical.Text = "HatchVertical";
			// 
			// groupBoxInterlace
			// 
			this.groupBoxInterlace.Controls.Add(this.checkBoxInterlaceOddFirst);
			this.groupBoxInterlace.Controls.Add(this.comboBoxInterlaceDirection);
			this.groupBoxInterlace.Controls.Add(this.checkBoxInterlaceAutoDirection);
			this.groupBoxInterlace.Controls.Add(this.buttonInterlaceColor);
			this.groupBoxInterlace.Controls.Add(this.checkBoxInterlace);
			this.groupBoxInterlace.Controls.Add(this.labelInterlaceOddFirst);
			this.groupBoxInterlace.Controls.Add(this.labelInterlaceAutoDirection);
			this.groupBoxInterlace.Controls.Add(this.labelInterlaceDirection);
			this.groupBoxInterlace.Controls.Add(this.labelInterlaceColor);
			this.groupBoxInterlace.Controls.Add(this.labelInterlace);
			this.groupBoxInterlace.Location = new System.Drawing.Point(3, 147);
			this.groupBoxInterlace.Name = "groupBoxInterlace";
			this.groupBoxInterlace.Size = new System.Drawing.Size(258, 120);
			this.groupBoxInterlace.TabIndex = 4;
			this.groupBoxInterlace.TabStop = false;
			this.groupBoxInterlace.Text = "Interlace";
			// 
			// labelInterlaceOddFirst
			// 
			this.labelInterlaceOddFirst.Location = new System.Drawing.Point(3, 99);
			this.labelInterlaceOddFirst.Name = "labelInterlaceOddFirst";
			this.labelInterlaceOddFirst.Size = new System.Drawing.Size(127, 13);
			this.labelInterlaceOddFirst.TabIndex = 11;
			this.labelInterlaceOddFirst.Text = "InterlaceOddFirst";
			// 
			// labelInterlaceAutoDirection
			// 
			this.labelInterlaceAutoDirection.Location = new System.Drawing.Point(3, 55);
			this.labelInterlaceAutoDirection.Name = "labelInterlaceAutoDirection";
			this.labelInterlaceAutoDirection.Size = new System.Drawing.Size(127, 13);
			this.labelInterlaceAutoDirection.TabIndex = 9;
			this.labelInterlaceAutoDirection.Text = "InterlaceAutoDirection";
			// 
			// labelInterlaceColor
			// 
			this.labelInterlaceColor.Location = new System.Drawing.Point(3, 36);
			this.labelInterlaceColor.Name = "labelInterlaceColor";
			this.labelInterlaceColor.Size = new System.Drawing.Size(127, 13);
			this.labelInterlaceColor.TabIndex = 7;
			this.labelInterlaceColor.Text = "InterlaceColor";
			// 
			// labelInterlace
			// 
			this.labelInterlace.Location = new System.Drawing.Point(3, 16);
			this.labelInterlace.Name = "labelInterlace";
			this.labelInterlace.Size = new System.Drawing.Size(127, 13);
			this.labelInterlace.TabIndex = 0;
			this.labelInterlace.Text = "Interlace";
			// 
			// tabControl
			// 
			this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
			this.tabControl.Controls.Add(this.tabPageBackground);
			this.tabControl.Controls.Add(this.tabPageVerticalHorizontalHatches);
			this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
			this.tabControl.ItemSize = new System.Drawing.Size(117, 18);
			this.tabControl.Location = new System.Drawing.Point(0, 0);
			this.tabControl.Multiline = true;
			this.tabControl.Name = "tabControl";
			this.tabControl.SelectedIndex = 0;
			this.tabControl.Size = new System.Drawing.Size(297, 343);
			this.tabControl.TabIndex = 5;
			this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
			// 
			// tabPage1
			// 
			this.tabPageBackground.AutoScroll = true;
			this.tabPageBackground.Controls.Add(this.panel1);
			this.tabPageBackground.Location = new System.Drawing.Point(4, 4);
			this.tabPageBackground.Name = "tabPage1";
			this.tabPageBackground.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageBackground.Size = new System.Drawing.Size(289, 317);
			this.tabPageBackground.TabIndex = 0;
			this.tabPageBackground.Text = "Background, Interlace";
			this.tabPageBackground.UseVisualStyleBackColor = true;
			// 
			// panel1
			// 
			this.panel1.Controls.Add(this.panelGeneral);
			this.panel1.Controls.Add(this.groupBoxInterlace);
			this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel1.Location = new System.Drawing.Point(3, 3);
			this.panel1.Name = "panel1";
			this.panel1.Size = new System.Drawing.Size(283, 311);
			this.panel1.TabIndex = 6;
			// 
			// tabPage2
			// 
			this.tabPageVerticalHorizontalHatches.AutoScroll = true;
			this.tabPageVerticalHorizontalHatches.Controls.Add(this.panel2);
			this.tabPageVerticalHorizontalHatches.Location = new System.Drawing.Point(4, 4);
			this.tabPageVerticalHorizontalHatches.Name = "tabPage2";
			this.tabPageVerticalHorizontalHatches.Padding = new System.Windows.Forms.Padding(3);
			this.tabPageVerticalHorizontalHatches.Size = new System.Drawing.Size(289, 317);
			this.tabPageVerticalHorizontalHatches.TabIndex = 1;
			this.tabPageVerticalHorizontalHatches.Text = "Hatch";
			this.tabPageVerticalHorizontalHatches.UseVisualStyleBackColor = true;
			// 
			// panel2
			// 
			this.panel2.Controls.Add(this.groupBoxHatchVertical);
			this.panel2.Controls.Add(this.groupBoxHatchHorizontal);
			this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
			this.panel2.Location = new System.Drawing.Point(3, 3);
			this.panel2.Name = "panel2";
			this.panel2.Size = new System.Drawing.Size(283, 311);
			this.panel2.TabIndex = 6;
			// 
			// panel3
			// 
			this.panel3.Dock = System.Windows.Forms.DockStyle.Top;
			this.panel3.Location = new System.Drawing.Point(0, 0);
			this.panel3.Name = "panel3";
			this.panel3.Size = new System.Drawing.Size(297, 3);
			this.panel3.TabIndex = 6;
			// 
			// CCSettingsChartBSetupControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.AutoSize = true;
			this.Controls.Add(this.panel3);
			this.Controls.Add(this.tabControl);
			this.Name = "CCSettingsChartBSetupControl";
			this.Size = new System.Drawing.Size(297, 343);
			this.Load += new System.EventHandler(this.CCSettingsChartSetupControl_Load);
			this.panelGeneral.ResumeLayout(false);
			this.groupBoxHatchHorizontal.ResumeLayout(false);
			this.groupBoxHatchHorizontal.PerformLayout();
			this.groupBoxHatchVertical.ResumeLayout(false);
			this.groupBoxHatchVertical.PerformLayout();
			this.groupBoxInterlace.ResumeLayout(false);
			this.groupBoxInterlace.PerformLayout();
			this.tabControl.ResumeLayout(false);
			this.tabPageBackground.ResumeLayout(false);
			this.panel1.ResumeLayout(false);
			this.tabPageVerticalHorizontalHatches.ResumeLayout(false);
			this.panel2.ResumeLayout(false);
			this.ResumeLayout(false);
		}
		/// <summary>
		/// Load lists and other values.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InnerLoadEditingValue()
		{
			// The lists are rebuilt on every load, so the index helpers used below have to match
			// the order EnumValueNames returns. Clearing the items also leaves each combo box with
			// no selection.
			comboBoxFillType.Items.Clear();
			comboBoxFillType.Items.AddRange(EnumValueNames<TFillType>());

			comboBoxPaletteType.Items.Clear();
			comboBoxPaletteType.Items.AddRange(EnumValueNames<TPaletteKind>());

			comboBoxInterlaceDirection.Items.Clear();
			comboBoxInterlaceDirection.Items.AddRange(EnumValueNames<TAxisDirection>());

			// When there is no value, the widgets keep what they showed before, and the three
			// rebuilt combo boxes stay unselected.
			if (EditingValue != null)
			{
				// Background:
				buttonBackground.BackColor = EditingValue.Background;
				buttonBorderColor.BackColor = EditingValue.BorderColor;
				gradientControl.Gradient = EditingValue.Gradient;
				comboBoxFillType.SelectedIndex = FillTypeToComboBoxIndex(EditingValue.FillType);
				comboBoxPaletteType.SelectedIndex = PaletteTypeToComboBoxIndex(EditingValue.PaletteType);

				// Hatch:
				controlHatchHorizontal.EditingValue = EditingValue.HatchHorizontal;
				controlHatchVertical.EditingValue = EditingValue.HatchVertical;

				// Interlace:
				checkBoxInterlace.Checked = EditingValue.Interlace;
				checkBoxInterlaceAutoDirection.Checked = EditingValue.InterlaceAutoDirection;
				checkBoxInterlaceOddFirst.Checked = EditingValue.InterlaceOddFirst;
				buttonInterlaceColor.BackColor = EditingValue.InterlaceColor;
				comboBoxInterlaceDirection.SelectedIndex = AxisDirectionToComboBoxIndex(EditingValue.InterlaceDirection);
			}

			// This runs for all three color buttons whether or not a value was loaded, after their
			// BackColor has been set.
			FixButtonColor(buttonBackground);
			FixButtonColor(buttonBorderColor);
			FixButtonColor(buttonInterlaceColor);
		}
		/// <summary>
		/// Save the current editing value.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void InnerSaveEditingValue()
		{
			// Background:
			EditingValue.Background = buttonBackground.BackColor;
			// The chosen colors live in the buttons' BackColor, so that is where they are read
			// back from.
			EditingValue.BorderColor = buttonBorderColor.BackColor;
			EditingValue.Gradient = gradientControl.Gradient;
			EditingValue.FillType = FillTypeFromComboBoxIndex(comboBoxFillType.SelectedIndex);
			EditingValue.PaletteType = PaletteTypeFromComboBoxIndex(comboBoxPaletteType.SelectedIndex);

			// Hatch:
			controlHatchHorizontal.SaveEditingValue();
			// The SaveEditingValue call just before makes the nested editor write its widgets into
			// its own EditingValue before that value is copied here. The vertical hatch follows
			// the same order.
			EditingValue.HatchHorizontal = controlHatchHorizontal.EditingValue;
			controlHatchVertical.SaveEditingValue();
			EditingValue.HatchVertical = controlHatchVertical.EditingValue;

			// InterLace:
			EditingValue.Interlace = checkBoxInterlace.Checked;
			EditingValue.InterlaceAutoDirection = checkBoxInterlaceAutoDirection.Checked;
			EditingValue.InterlaceOddFirst = checkBoxInterlaceOddFirst.Checked;
			EditingValue.InterlaceColor = buttonInterlaceColor.BackColor;
			EditingValue.InterlaceDirection = AxisDirectionFromComboBoxIndex(comboBoxInterlaceDirection.SelectedIndex);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override TOLAPChartSettingAppearance MakeNewEditingValue()
		{
			// Supplies a default appearance object when the base class needs a new value.
			return new TOLAPChartSettingAppearance();
		}
		/// <summary>
		/// Choose the visible tab page.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void ShowTabPage(TabPage newPage)
		{
			// A null page, or the page that is already selected, leaves the tab control untouched.
			if ((newPage != null) && (!ReferenceEquals(newPage, tabControl.SelectedTab)))
			{
				if (!tabControl.TabPages.Contains(newPage))
				{
					if (Site == null || !Site.DesignMode)
					{
						tabControl.TabPages.Clear();
					}
					// Once the add runs, the tab control holds newPage alone. A page already in
					// the collection is only selected, and no pages are removed.
					tabControl.TabPages.Clear();
					tabControl.TabPages.Add(newPage);
				}
				
				tabControl.SelectedTab = newPage;
			}
		}

		/// <summary>
		/// Example: with prefix "Appearance." and name "Appearance.HatchVertical", the name becomes
		/// "HatchVertical" and the hatch page is shown. A name that lacks the prefix is compared
		/// unchanged. Any other name, including null or empty, shows the background page. The
		/// method returns true in every case.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		public override bool SelectSettingsPage(string preffix, string name)
		{
			// Ignore the prefix:
			if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(preffix) && name.StartsWith(preffix))
			{
				name = name.Substring(preffix.Length);
			}

			if (name == "Hatch" || name == "HatchVertical" || name == "HatchHorizontal")
			{
				ShowTabPage(tabPageVerticalHorizontalHatches);
			}
			else
			{
				// Unknown page:
				ShowTabPage(tabPageBackground);
			}
			return true;
		}
		public override string SelectedSettingsPagePath
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The background page maps to an empty path, and SelectSettingsPage treats an
				// empty path as the background page.
				if (ReferenceEquals(tabControl.SelectedTab, tabPageBackground))
				{
					return "";
				}

				if (ReferenceEquals(tabControl.SelectedTab, tabPageVerticalHorizontalHatches))
				{
					// "HatchHorizontal" goes back through SelectSettingsPage to this same hatch
					// page, so the path round-trips.
					return "HatchHorizontal";
				}

				// This is reached when neither known page is selected.
				return string.Empty;
			}
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonBackground_Click(object sender, EventArgs e)
		{
			// The button is passed itself, because its BackColor is the stored color that
			// InnerSaveEditingValue reads.
			ColorButtonClick(buttonBackground);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonBorderColor_Click(object sender, EventArgs e)
		{
			ColorButtonClick(buttonBorderColor);
		}

		// Background:

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxFillType_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Every widget change, whatever its kind, is reported through the same inherited
			// EditingValueChange call.
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxPaletteType_SelectedIndexChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		// Hatch:

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void controlHatchVertical_EditingValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void controlHatchHorizontal_EditingValueChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}

		// Interlace:

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxInterlace_CheckedChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxInterlaceAutoDirection_CheckedChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void checkBoxInterlaceOddFirst_CheckedChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void buttonInterlaceColor_Click(object sender, EventArgs e)
		{
			ColorButtonClick(buttonInterlaceColor);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void comboBoxInterlaceDirection_SelectedIndexChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void gradientControl_GradientChanged(object sender, EventArgs e)
		{
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void tabControl_SelectedIndexChanged(object sender, EventArgs e)
		{
			// Switching tabs is reported as a change too, even though no setting value differs.
			EditingValueChange();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void CCSettingsChartSetupControl_Load(object sender, EventArgs e)
		{
			// Hide tab buttons at runtime:
			if (Site == null || !Site.DesignMode)
			{
				// Outside design mode the tab strip moves to the top as buttons and the item size
				// drops to 1 by 1 pixel. After that, pages change only through ShowTabPage, either
				// by SelectSettingsPage or at construction and load.
				ShowTabPage(tabPageBackground);
				tabControl.Alignment = TabAlignment.Top;
				tabControl.Appearance = TabAppearance.Buttons;
				tabControl.ItemSize = new Size(1, 1);
			}
		}
		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		protected override void Dispose(bool disposing)
		{
			// The components container is disposed only on an explicit dispose, and only when it
			// exists. The base class then does the rest of the disposal.
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
	}
}
