/*
 * A WinForms panel for editing a TChartSettingSeries: background and border colours, plus Pseudo3d
 * and View options for bars, lines and points, a marker flag for lines and a width for points. The
 * generic base supplies EditingValue and calls the load, save and factory overrides.
 * InnerLoadEditingValue refills every combo box from enum names, then copies the value into the
 * controls. InnerSaveEditingValue copies the controls back, and every input handler reports edits
 * through EditingValueChange.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Closes the generic editor base over TChartSettingSeries so the concrete control below
    /// derives from a non-generic class.
    /// </summary>
    internal class CCSettingsSeriesSetupControlBase : CCSettingsCommonSetupControl<TChartSettingSeries>
    {
        /// <summary>
        /// Protected, so only derived classes can construct it.
        /// </summary>
        protected CCSettingsSeriesSetupControlBase()
        {
        }
    }

    internal class CCSettingsSeriesSetupControl : CCSettingsSeriesSetupControlBase
    {
        private IContainer components = null;
        private Panel panelGeneral;
        private Button buttonBorderColor;
        private Button buttonBackground;
        private Label labelBView;
        private Label labelBPseudo3d;
        private ComboBox comboBoxBView;
        private ComboBox comboBoxBPseudo3d;
        private CheckBox checkBoxLShowMarker;
        private Label labelLView;
        private Label labelLPseudo3d;
        private ComboBox comboBoxLView;
        private ComboBox comboBoxLPseudo3d;
        private Label labelPWidth;
        private Label labelPView;
        private Label labelPPseudo3d;
        private NumericUpDown numericUpDownPWidth;
        private ComboBox comboBoxPView;
        private ComboBox comboBoxPPseudo3d;
        private Label labelBackground;
        private Label labelBorderColor;
        private GroupBox groupBoxBars;
        private GroupBox groupBoxLines;
        private Label labelShowMarker;
        private GroupBox groupBoxPoints;

        public CCSettingsSeriesSetupControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, because the labels and group boxes it writes to are
            // created there and are null before it runs.
            LocalizeStrings();
        }

        /// <summary>
        /// The general labels and group captions use the one-argument lookup. Pseudo3d, View,
        /// ShowMarker and Width pass the owning setting type, because the same property names exist
        /// on the bar, line and point settings.
        /// </summary>
        private void LocalizeStrings()
        {
            labelBackground.Text = PropertyDisplayName("Background");
            labelBorderColor.Text = PropertyDisplayName("BorderColor");

            groupBoxBars.Text = PropertyDisplayName("Bars");
            labelBPseudo3d.Text = PropertyDisplayName("Pseudo3d", typeof(TChartSettingBar));
            labelBView.Text = PropertyDisplayName("View", typeof(TChartSettingBar));

            groupBoxLines.Text = PropertyDisplayName("Lines");
            labelLPseudo3d.Text = PropertyDisplayName("Pseudo3d", typeof(TChartSettingLine));
            labelLView.Text = PropertyDisplayName("View", typeof(TChartSettingLine));
            labelShowMarker.Text = PropertyDisplayName("ShowMarker", typeof(TChartSettingLine));


            groupBoxPoints.Text = PropertyDisplayName("Points");
            labelPPseudo3d.Text = PropertyDisplayName("Pseudo3d", typeof(TChartSettingPoint));
            labelPView.Text = PropertyDisplayName("View", typeof(TChartSettingPoint));
            labelPWidth.Text = PropertyDisplayName("Width", typeof(TChartSettingPoint));
        }

        /// <summary>
        /// Each list is cleared before refilling, so repeated loads don't pile up duplicates and
        /// the designer's placeholder items are dropped. The lists are filled before any
        /// SelectedIndex is set, so the mapped index points into the current items. With a null
        /// EditingValue the combos keep no selection and the buttons keep their colours.
        /// </summary>
        protected override void InnerLoadEditingValue()
        {
            comboBoxBPseudo3d.Items.Clear();
            comboBoxBPseudo3d.Items.AddRange(EnumValueNames<TChartBarsStyles>());

            comboBoxBView.Items.Clear();
            comboBoxBView.Items.AddRange(EnumValueNames<TColumnView>());

            comboBoxLPseudo3d.Items.Clear();
            comboBoxLPseudo3d.Items.AddRange(EnumValueNames<TChartPseudo3dLines>());

            comboBoxLView.Items.Clear();
            comboBoxLView.Items.AddRange(EnumValueNames<TLinesView>());

            comboBoxPPseudo3d.Items.Clear();
            comboBoxPPseudo3d.Items.AddRange(EnumValueNames<TChartPseudo3dBubbles>());

            comboBoxPView.Items.Clear();
            comboBoxPView.Items.AddRange(EnumValueNames<TMarkerType>());

            if (EditingValue != null)
            {
                buttonBackground.BackColor = EditingValue.Background;
                buttonBorderColor.BackColor = EditingValue.BorderColor;

                // The ToComboBoxIndex helpers turn an enum value into its position in the matching
                // EnumValueNames list. The FromComboBoxIndex helpers in the save method must use
                // the same order, or a save after a load would change the setting.
                comboBoxBPseudo3d.SelectedIndex = CharBarStylesToComboBoxIndex(EditingValue.Bars.Pseudo3d);
                comboBoxBView.SelectedIndex = ColumnViewToComboBoxIndex(EditingValue.Bars.View);

                comboBoxLPseudo3d.SelectedIndex = ChartPseudo3dLinesToComboBoxIndex(EditingValue.Lines.Pseudo3d);
                comboBoxLView.SelectedIndex = LinesViewToComboBoxIndex(EditingValue.Lines.View);
                checkBoxLShowMarker.Checked = EditingValue.Lines.ShowMarker;

                comboBoxPPseudo3d.SelectedIndex = ChartPseudo3dBubblesToComboBoxIndex(EditingValue.Points.Pseudo3d);
                comboBoxPView.SelectedIndex = MarkerTypeToComboBoxIndex(EditingValue.Points.View);
                // NumericUpDown keeps its default 0 to 100 range here, so setting a Width outside
                // that range throws ArgumentOutOfRangeException.
                numericUpDownPWidth.Value = EditingValue.Points.Width;
            }

            // Runs whether or not a value was loaded.
            FixButtonColor(buttonBackground);
            FixButtonColor(buttonBorderColor);
        }

        /// <summary>
        /// Unlike the load, this dereferences EditingValue without a null check, so a value must be
        /// present before saving.
        /// </summary>
        protected override void InnerSaveEditingValue()
        {
            EditingValue.Background = buttonBackground.BackColor;
            EditingValue.BorderColor = buttonBorderColor.BackColor;

            EditingValue.Bars.Pseudo3d = CharBarStylesFromComboBoxIndex(comboBoxBPseudo3d.SelectedIndex);
            EditingValue.Bars.View = ColumnViewFromComboBoxIndex(comboBoxBView.SelectedIndex);

            EditingValue.Lines.Pseudo3d = ChartPseudo3dLinesFromComboBoxIndex(comboBoxLPseudo3d.SelectedIndex);
            EditingValue.Lines.View = LinesViewFromComboBoxIndex(comboBoxLView.SelectedIndex);
            EditingValue.Lines.ShowMarker = checkBoxLShowMarker.Checked;

            EditingValue.Points.Pseudo3d = ChartPseudo3dBubblesFromComboBoxIndex(comboBoxPPseudo3d.SelectedIndex);
            EditingValue.Points.View = MarkerTypeFromComboBoxIndex(comboBoxPView.SelectedIndex);
            // The control has no decimal places set, so the cast only drops a zero fraction, e.g.
            // 12.0 becomes 12.
            EditingValue.Points.Width = (int)numericUpDownPWidth.Value;
        }

        /// <summary>
        /// Gives the base a default-constructed series setting when it needs a fresh value.
        /// </summary>
        protected override TChartSettingSeries MakeNewEditingValue()
        {
            return new TChartSettingSeries();
        }

        /// <summary>
        /// The colour lives in the button's BackColor, which InnerSaveEditingValue reads back.
        /// </summary>
        private void buttonBackground_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonBackground);
        }

        private void buttonBorderColor_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonBorderColor);
        }

        /// <summary>
        /// Setting SelectedIndex during a load also raises this event, so loading can report
        /// changes as well as user edits.
        /// </summary>
        private void comboBoxBPseudo3d_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void comboBoxBView_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void comboBoxLPseudo3d_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void comboBoxLView_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void comboBoxPPseudo3d_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void comboBoxPView_SelectedIndexChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void numericUpDownPWidth_ValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void checkBoxLShowMarker_CheckedChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        /// <summary>
        /// Releases the designer container's components before the base class disposes the control.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out the general colour panel and three group boxes stacked down the control. The
        /// combo items set here are only placeholders, which InnerLoadEditingValue replaces.
        /// </summary>
        private void InitializeComponent()
        {
            this.panelGeneral = new System.Windows.Forms.Panel();
            this.buttonBorderColor = new System.Windows.Forms.Button();
            this.buttonBackground = new System.Windows.Forms.Button();
            this.labelBorderColor = new System.Windows.Forms.Label();
            this.labelBackground = new System.Windows.Forms.Label();
            this.labelBView = new System.Windows.Forms.Label();
            this.labelBPseudo3d = new System.Windows.Forms.Label();
            this.comboBoxBView = new System.Windows.Forms.ComboBox();
            this.comboBoxBPseudo3d = new System.Windows.Forms.ComboBox();
            this.checkBoxLShowMarker = new System.Windows.Forms.CheckBox();
            this.labelLView = new System.Windows.Forms.Label();
            this.labelLPseudo3d = new System.Windows.Forms.Label();
            this.comboBoxLView = new System.Windows.Forms.ComboBox();
            this.comboBoxLPseudo3d = new System.Windows.Forms.ComboBox();
            this.labelPWidth = new System.Windows.Forms.Label();
            this.labelPView = new System.Windows.Forms.Label();
            this.labelPPseudo3d = new System.Windows.Forms.Label();
            this.numericUpDownPWidth = new System.Windows.Forms.NumericUpDown();
            this.comboBoxPView = new System.Windows.Forms.ComboBox();
            this.comboBoxPPseudo3d = new System.Windows.Forms.ComboBox();
            this.groupBoxBars = new System.Windows.Forms.GroupBox();
            this.groupBoxLines = new System.Windows.Forms.GroupBox();
            this.labelShowMarker = new System.Windows.Forms.Label();
            this.groupBoxPoints = new System.Windows.Forms.GroupBox();
            this.panelGeneral.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPWidth)).BeginInit();
            this.groupBoxBars.SuspendLayout();
            this.groupBoxLines.SuspendLayout();
            this.groupBoxPoints.SuspendLayout();
            this.SuspendLayout();
            // 
            // panelGeneral
            // 
            this.panelGeneral.Controls.Add(this.buttonBorderColor);
            this.panelGeneral.Controls.Add(this.buttonBackground);
            this.panelGeneral.Controls.Add(this.labelBorderColor);
            this.panelGeneral.Controls.Add(this.labelBackground);
            this.panelGeneral.Location = new System.Drawing.Point(3, 0);
            this.panelGeneral.Name = "panelGeneral";
            this.panelGeneral.Size = new System.Drawing.Size(258, 37);
            this.panelGeneral.TabIndex = 1;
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
            // labelBorderColor
            // 
            this.labelBorderColor.Location = new System.Drawing.Point(3, 19);
            this.labelBorderColor.Name = "labelBorderColor";
            this.labelBorderColor.Size = new System.Drawing.Size(127, 13);
            this.labelBorderColor.TabIndex = 3;
            this.labelBorderColor.Text = "BorderColor";
            // 
            // labelBackground
            // 
            this.labelBackground.Location = new System.Drawing.Point(3, 0);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(127, 13);
            this.labelBackground.TabIndex = 2;
            this.labelBackground.Text = "Background";
            // 
            // labelBView
            // 
            this.labelBView.Location = new System.Drawing.Point(6, 43);
            this.labelBView.Name = "labelBView";
            this.labelBView.Size = new System.Drawing.Size(127, 13);
            this.labelBView.TabIndex = 3;
            this.labelBView.Text = "View";
            // 
            // labelBPseudo3d
            // 
            this.labelBPseudo3d.Location = new System.Drawing.Point(6, 16);
            this.labelBPseudo3d.Name = "labelBPseudo3d";
            this.labelBPseudo3d.Size = new System.Drawing.Size(127, 13);
            this.labelBPseudo3d.TabIndex = 2;
            this.labelBPseudo3d.Text = "Pseudo3d";
            // 
            // comboBoxBView
            // 
            this.comboBoxBView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBView.FormattingEnabled = true;
            this.comboBoxBView.Items.AddRange(new object[] {
            "[cvRect]"});
            this.comboBoxBView.Location = new System.Drawing.Point(136, 43);
            this.comboBoxBView.Name = "comboBoxBView";
            this.comboBoxBView.Size = new System.Drawing.Size(108, 21);
            this.comboBoxBView.TabIndex = 1;
            this.comboBoxBView.SelectedIndexChanged += new System.EventHandler(this.comboBoxBView_SelectedIndexChanged);
            // 
            // comboBoxBPseudo3d
            // 
            this.comboBoxBPseudo3d.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxBPseudo3d.FormattingEnabled = true;
            this.comboBoxBPseudo3d.Items.AddRange(new object[] {
            "[cpOnce]",
            "[cpNone]",
            "[cpTwins]",
            "[cpGrad]",
            "[cpRoundTwins]"});
            this.comboBoxBPseudo3d.Location = new System.Drawing.Point(136, 16);
            this.comboBoxBPseudo3d.Name = "comboBoxBPseudo3d";
            this.comboBoxBPseudo3d.Size = new System.Drawing.Size(108, 21);
            this.comboBoxBPseudo3d.TabIndex = 0;
            this.comboBoxBPseudo3d.SelectedIndexChanged += new System.EventHandler(this.comboBoxBPseudo3d_SelectedIndexChanged);
            // 
            // checkBoxLShowMarker
            // 
            this.checkBoxLShowMarker.AutoSize = true;
            this.checkBoxLShowMarker.Location = new System.Drawing.Point(136, 73);
            this.checkBoxLShowMarker.Name = "checkBoxLShowMarker";
            this.checkBoxLShowMarker.Size = new System.Drawing.Size(15, 14);
            this.checkBoxLShowMarker.TabIndex = 4;
            this.checkBoxLShowMarker.UseVisualStyleBackColor = true;
            this.checkBoxLShowMarker.CheckedChanged += new System.EventHandler(this.checkBoxLShowMarker_CheckedChanged);
            // 
            // labelLView
            // 
            this.labelLView.Location = new System.Drawing.Point(6, 46);
            this.labelLView.Name = "labelLView";
            this.labelLView.Size = new System.Drawing.Size(127, 13);
            this.labelLView.TabIndex = 3;
            this.labelLView.Text = "View";
            // 
            // labelLPseudo3d
            // 
            this.labelLPseudo3d.Location = new System.Drawing.Point(6, 19);
            this.labelLPseudo3d.Name = "labelLPseudo3d";
            this.labelLPseudo3d.Size = new System.Drawing.Size(127, 13);
            this.labelLPseudo3d.TabIndex = 2;
            this.labelLPseudo3d.Text = "Pseudo3d";
            // 
            // comboBoxLView
            // 
            this.comboBoxLView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLView.FormattingEnabled = true;
            this.comboBoxLView.Items.AddRange(new object[] {
            "[Line]",
            "[Spline]",
            "[Step]"});
            this.comboBoxLView.Location = new System.Drawing.Point(136, 46);
            this.comboBoxLView.Name = "comboBoxLView";
            this.comboBoxLView.Size = new System.Drawing.Size(108, 21);
            this.comboBoxLView.TabIndex = 1;
            this.comboBoxLView.SelectedIndexChanged += new System.EventHandler(this.comboBoxLView_SelectedIndexChanged);
            // 
            // comboBoxLPseudo3d
            // 
            this.comboBoxLPseudo3d.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxLPseudo3d.FormattingEnabled = true;
            this.comboBoxLPseudo3d.Items.AddRange(new object[] {
            "[None]"});
            this.comboBoxLPseudo3d.Location = new System.Drawing.Point(136, 19);
            this.comboBoxLPseudo3d.Name = "comboBoxLPseudo3d";
            this.comboBoxLPseudo3d.Size = new System.Drawing.Size(108, 21);
            this.comboBoxLPseudo3d.TabIndex = 0;
            this.comboBoxLPseudo3d.SelectedIndexChanged += new System.EventHandler(this.comboBoxLPseudo3d_SelectedIndexChanged);
            // 
            // labelPWidth
            // 
            this.labelPWidth.Location = new System.Drawing.Point(6, 73);
            this.labelPWidth.Name = "labelPWidth";
            this.labelPWidth.Size = new System.Drawing.Size(127, 13);
            this.labelPWidth.TabIndex = 5;
            this.labelPWidth.Text = "Width";
            // 
            // labelPView
            // 
            this.labelPView.Location = new System.Drawing.Point(6, 46);
            this.labelPView.Name = "labelPView";
            this.labelPView.Size = new System.Drawing.Size(127, 13);
            this.labelPView.TabIndex = 4;
            this.labelPView.Text = "View";
            // 
            // labelPPseudo3d
            // 
            this.labelPPseudo3d.Location = new System.Drawing.Point(6, 19);
            this.labelPPseudo3d.Name = "labelPPseudo3d";
            this.labelPPseudo3d.Size = new System.Drawing.Size(127, 13);
            this.labelPPseudo3d.TabIndex = 3;
            this.labelPPseudo3d.Text = "Pseudo3d";
            // 
            // numericUpDownPWidth
            // 
            this.numericUpDownPWidth.Location = new System.Drawing.Point(136, 73);
            this.numericUpDownPWidth.Name = "numericUpDownPWidth";
            this.numericUpDownPWidth.Size = new System.Drawing.Size(108, 20);
            this.numericUpDownPWidth.TabIndex = 2;
            this.numericUpDownPWidth.ValueChanged += new System.EventHandler(this.numericUpDownPWidth_ValueChanged);
            // 
            // comboBoxPView
            // 
            this.comboBoxPView.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPView.FormattingEnabled = true;
            this.comboBoxPView.Items.AddRange(new object[] {
            "[None]",
            "[Bagel]",
            "[SquareBorder]",
            "[DiamondBorder]",
            "[Cross]",
            "[CrossBuck]",
            "[UpTriangle]",
            "[DownTriangle]",
            "[LeftTriangle]",
            "[RightTriangle]",
            "[UpTriangle90]",
            "[DownTriangle90]",
            "[Arc]",
            "[Bubble]",
            "Diamond",
            "Square"});
            this.comboBoxPView.Location = new System.Drawing.Point(136, 46);
            this.comboBoxPView.Name = "comboBoxPView";
            this.comboBoxPView.Size = new System.Drawing.Size(108, 21);
            this.comboBoxPView.TabIndex = 1;
            this.comboBoxPView.SelectedIndexChanged += new System.EventHandler(this.comboBoxPView_SelectedIndexChanged);
            // 
            // comboBoxPPseudo3d
            // 
            this.comboBoxPPseudo3d.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.comboBoxPPseudo3d.FormattingEnabled = true;
            this.comboBoxPPseudo3d.Items.AddRange(new object[] {
            "[cspGlare]",
            "[cspNone]",
            "[cspGrad]",
            "[cspUpGlare]",
            "[cspUpDownLight]"});
            this.comboBoxPPseudo3d.Location = new System.Drawing.Point(136, 19);
            this.comboBoxPPseudo3d.Name = "comboBoxPPseudo3d";
            this.comboBoxPPseudo3d.Size = new System.Drawing.Size(108, 21);
            this.comboBoxPPseudo3d.TabIndex = 0;
            this.comboBoxPPseudo3d.SelectedIndexChanged += new System.EventHandler(this.comboBoxPPseudo3d_SelectedIndexChanged);
            // 
            // groupBoxBars
            // 
            this.groupBoxBars.Controls.Add(this.comboBoxBView);
            this.groupBoxBars.Controls.Add(this.comboBoxBPseudo3d);
            this.groupBoxBars.Controls.Add(this.labelBView);
            this.groupBoxBars.Controls.Add(this.labelBPseudo3d);
            this.groupBoxBars.Location = new System.Drawing.Point(3, 43);
            this.groupBoxBars.Name = "groupBoxBars";
            this.groupBoxBars.Size = new System.Drawing.Size(258, 69);
            this.groupBoxBars.TabIndex = 2;
            this.groupBoxBars.TabStop = false;
            this.groupBoxBars.Text = "Bars";
            // 
            // groupBoxLines
            // 
            this.groupBoxLines.Controls.Add(this.checkBoxLShowMarker);
            this.groupBoxLines.Controls.Add(this.comboBoxLView);
            this.groupBoxLines.Controls.Add(this.comboBoxLPseudo3d);
            this.groupBoxLines.Controls.Add(this.labelShowMarker);
            this.groupBoxLines.Controls.Add(this.labelLView);
            this.groupBoxLines.Controls.Add(this.labelLPseudo3d);
            this.groupBoxLines.Location = new System.Drawing.Point(3, 118);
            this.groupBoxLines.Name = "groupBoxLines";
            this.groupBoxLines.Size = new System.Drawing.Size(258, 94);
            this.groupBoxLines.TabIndex = 3;
            this.groupBoxLines.TabStop = false;
            this.groupBoxLines.Text = "Lines";
            // 
            // labelShowMarker
            // 
            this.labelShowMarker.Location = new System.Drawing.Point(6, 73);
            this.labelShowMarker.Name = "labelShowMarker";
            this.labelShowMarker.Size = new System.Drawing.Size(127, 13);
            this.labelShowMarker.TabIndex = 5;
            this.labelShowMarker.Text = "ShowMarker";
            // 
            // groupBoxPoints
            // 
            this.groupBoxPoints.Controls.Add(this.numericUpDownPWidth);
            this.groupBoxPoints.Controls.Add(this.comboBoxPView);
            this.groupBoxPoints.Controls.Add(this.comboBoxPPseudo3d);
            this.groupBoxPoints.Controls.Add(this.labelPWidth);
            this.groupBoxPoints.Controls.Add(this.labelPView);
            this.groupBoxPoints.Controls.Add(this.labelPPseudo3d);
            this.groupBoxPoints.Location = new System.Drawing.Point(3, 218);
            this.groupBoxPoints.Name = "groupBoxPoints";
            this.groupBoxPoints.Size = new System.Drawing.Size(258, 99);
            this.groupBoxPoints.TabIndex = 4;
            this.groupBoxPoints.TabStop = false;
            this.groupBoxPoints.Text = "Points";
            // 
            // CCSettingsSeriesSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.groupBoxPoints);
            this.Controls.Add(this.groupBoxLines);
            this.Controls.Add(this.groupBoxBars);
            this.Controls.Add(this.panelGeneral);
            this.Name = "CCSettingsSeriesSetupControl";
            this.Size = new System.Drawing.Size(264, 320);
            this.panelGeneral.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.numericUpDownPWidth)).EndInit();
            this.groupBoxBars.ResumeLayout(false);
            this.groupBoxLines.ResumeLayout(false);
            this.groupBoxLines.PerformLayout();
            this.groupBoxPoints.ResumeLayout(false);
            this.ResumeLayout(false);
        }
    }
}
