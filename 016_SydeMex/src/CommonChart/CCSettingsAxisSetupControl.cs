/*
 * A settings page edits one chart axis setting on two tab pages: the axis' own colours and title
 * mode, and its label's font, colour, alignments and angle. InnerLoadEditingValue fills the
 * editors from EditingValue, and InnerSaveEditingValue writes them back. Every editor change
 * reports through EditingValueChange. Outside the designer the tab headers are hidden, and
 * SelectSettingsPage switches pages by showing one page at a time.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
    /// <summary>
    /// Settings page of one chart axis (AxisX or AxisY of TChartSettingsAppearance): the axis page
    /// holds its colours and whether the title shows, the "Label" page the label text format.
    /// </summary>
    internal class CCSettingsAxisSetupControl : CCSettingsAxisSetupControlBase
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageAxis;
        private System.Windows.Forms.TabPage tabPageLabel;
        private System.Windows.Forms.Label labelBackground;
        private System.Windows.Forms.Label labelBorderColor;
        private System.Windows.Forms.Label labelTitleShow;
        private System.Windows.Forms.Button buttonBackground;
        private System.Windows.Forms.Button buttonBorderColor;
        private System.Windows.Forms.ComboBox comboBoxTitleShow;
        private System.Windows.Forms.Label labelFont;
        private System.Windows.Forms.Label labelForeColor;
        private System.Windows.Forms.Label labelAlignText;
        private System.Windows.Forms.Label labelAlignLine;
        private System.Windows.Forms.Label labelTextAngle;
        private System.Windows.Forms.Button buttonFont;
        private System.Windows.Forms.Button buttonForeColor;
        private System.Windows.Forms.ComboBox comboBoxAlignText;
        private System.Windows.Forms.ComboBox comboBoxAlignLine;
        private System.Windows.Forms.NumericUpDown numericUpDownTextAngle;

        public CCSettingsAxisSetupControl()
        {
            InitializeComponent();
            // The axis' own captions are looked up with no type given, while the label page's
            // captions are looked up against TSettingDirectedArbitrary. The text that AddRow put
            // in each label is replaced here.
            labelBackground.Text = PropertyDisplayName("Background", null);
            labelBorderColor.Text = PropertyDisplayName("BorderColor", null);
            labelTitleShow.Text = PropertyDisplayName("TitleShow", null);
            labelFont.Text = PropertyDisplayName("Font", typeof(TSettingDirectedArbitrary));
            labelForeColor.Text = PropertyDisplayName("ForeColor", typeof(TSettingDirectedArbitrary));
            labelAlignText.Text = PropertyDisplayName("AlignText", typeof(TSettingDirectedArbitrary));
            labelAlignLine.Text = PropertyDisplayName("AlignLine", typeof(TSettingDirectedArbitrary));
            labelTextAngle.Text = PropertyDisplayName("TextAngle", typeof(TSettingDirectedArbitrary));
            tabPageLabel.Text = PropertyDisplayName("Label", null);
            // In the designer every page is kept, so it is not narrowed to the first one.
            if ((Site == null) || !Site.DesignMode)
                SelectPage(tabPageAxis);
        }

        protected override void InnerLoadEditingValue()
        {
            // The lists are refilled before their indexes are set, so the index conversions always
            // map onto the current items.
            comboBoxTitleShow.Items.Clear();
            comboBoxTitleShow.Items.AddRange(EnumValueNames<TShowMode>());
            comboBoxAlignText.Items.Clear();
            comboBoxAlignText.Items.AddRange(EnumValueNames<StringAlignment>());
            comboBoxAlignLine.Items.Clear();
            comboBoxAlignLine.Items.AddRange(EnumValueNames<StringAlignment>());
            // With no value to edit, the lists are still filled but the editors keep whatever they
            // showed.
            if (EditingValue != null)
            {
                buttonBackground.BackColor = EditingValue.Background;
                buttonBorderColor.BackColor = EditingValue.BorderColor;
                comboBoxTitleShow.SelectedIndex = EnumValueToIndex(EditingValue.TitleShow);
                buttonFont.Font = EditingValue.Label.Font;
                buttonForeColor.BackColor = EditingValue.Label.ForeColor;
                comboBoxAlignText.SelectedIndex = StringAlignmentToComboBoxIndex(EditingValue.Label.AlignText);
                comboBoxAlignLine.SelectedIndex = StringAlignmentToComboBoxIndex(EditingValue.Label.AlignLine);
                // NumericUpDown throws if the value falls outside its range, so a stored TextAngle
                // must lie between -90 and 90.
                numericUpDownTextAngle.Value = EditingValue.Label.TextAngle;
            }
            FixButtonColor(buttonBackground);
            FixButtonColor(buttonBorderColor);
            FixButtonColor(buttonForeColor);
        }

        protected override void InnerSaveEditingValue()
        {
            // Unlike loading, saving does not check EditingValue, so it may only run while a value
            // is being edited.
            EditingValue.Background = buttonBackground.BackColor;
            EditingValue.BorderColor = buttonBorderColor.BackColor;
            EditingValue.TitleShow = EnumValueFromIndex(comboBoxTitleShow.SelectedIndex, TShowMode.smShow);
            EditingValue.Label.Font = buttonFont.Font;
            EditingValue.Label.ForeColor = buttonForeColor.BackColor;
            EditingValue.Label.AlignText = StringAlignmentFromComboBoxIndex(comboBoxAlignText.SelectedIndex);
            EditingValue.Label.AlignLine = StringAlignmentFromComboBoxIndex(comboBoxAlignLine.SelectedIndex);
            EditingValue.Label.TextAngle = (int)numericUpDownTextAngle.Value;
        }

        protected override TChartSettingAxis MakeNewEditingValue()
        {
            return new TChartSettingAxis();
        }

        /// <summary>
        /// Outside the designer only the requested page stays in the tab strip, as in the other
        /// settings pages.
        /// </summary>
        private void SelectPage(TabPage page)
        {
            // A null page, or the page already selected, leaves the tab strip as it is.
            if ((page == null) || (page == tabControl.SelectedTab))
                return;
            if (!tabControl.TabPages.Contains(page))
            {
                // Outside the designer the strip is emptied so it holds only the requested page.
                // The removed pages live on in their fields and are added back when asked for. For
                // example, with the axis page shown, asking for the label page leaves the label
                // page alone in the strip.
                if ((Site == null) || !Site.DesignMode)
                    tabControl.TabPages.Clear();
                tabControl.TabPages.Add(page);
            }
            tabControl.SelectedTab = page;
        }

        /// <summary>
        /// "Label" after the prefix (the tree node "AxisXLabel") opens the label page; any other
        /// name opens the axis page.
        /// </summary>
        public override bool SelectSettingsPage(string preffix, string name)
        {
            // The prefix is cut off first. With prefix "AxisX", the name "AxisXLabel" becomes
            // "Label" and opens the label page, while "AxisX", a null name or any other name opens
            // the axis page. The request always counts as handled.
            if (!string.IsNullOrEmpty(name) && !string.IsNullOrEmpty(preffix) && name.StartsWith(preffix))
                name = name.Substring(preffix.Length);
            SelectPage(name == "Label" ? tabPageLabel : tabPageAxis);
            return true;
        }

        public override string SelectedSettingsPagePath
        {
            get
            {
                // This gives back the same suffix that SelectSettingsPage looks for, so the prefix
                // plus this path reopens the current page. The axis page has the empty path.
                if (tabControl.SelectedTab == tabPageLabel)
                    return "Label";
                return string.Empty;
            }
        }

        private void buttonBackground_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonBackground);
        }

        private void buttonBorderColor_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonBorderColor);
        }

        private void buttonForeColor_Click(object sender, EventArgs e)
        {
            ColorButtonClick(buttonForeColor);
        }

        private void buttonFont_Click(object sender, EventArgs e)
        {
            FontButtonClick(buttonFont);
        }

        private void buttonFont_Paint(object sender, PaintEventArgs e)
        {
            DrowFontButton(buttonFont, e);
        }

        /// <summary>
        /// This handler is also wired to the tab control's SelectedIndexChanged, so switching pages
        /// reports a change just as editing a value does.
        /// </summary>
        private void control_ValueChanged(object sender, EventArgs e)
        {
            EditingValueChange();
        }

        private void CCSettingsAxisSetupControl_Load(object sender, EventArgs e)
        {
            // The 1x1 tab headers hide the tab strip; pages change only through SelectSettingsPage.
            if ((Site == null) || !Site.DesignMode)
            {
                SelectPage(tabPageAxis);
                tabControl.Alignment = TabAlignment.Top;
                tabControl.Appearance = TabAppearance.Buttons;
                tabControl.ItemSize = new Size(1, 1);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
                components.Dispose();
            base.Dispose(disposing);
        }

        /// <summary>
        /// Creates the editors, places them with AddRow, and hooks the combo boxes, the angle box
        /// and the tab control to control_ValueChanged. The buttons are handled through their Click
        /// handlers, and the font button also paints itself in buttonFont_Paint. The angle box is
        /// limited to -90..90 here.
        /// </summary>
        private void InitializeComponent()
        {
            tabControl = new TabControl();
            tabPageAxis = new TabPage();
            tabPageLabel = new TabPage();
            labelBackground = new Label();
            labelBorderColor = new Label();
            labelTitleShow = new Label();
            buttonBackground = new Button();
            buttonBorderColor = new Button();
            comboBoxTitleShow = new ComboBox();
            labelFont = new Label();
            labelForeColor = new Label();
            labelAlignText = new Label();
            labelAlignLine = new Label();
            labelTextAngle = new Label();
            buttonFont = new Button();
            buttonForeColor = new Button();
            comboBoxAlignText = new ComboBox();
            comboBoxAlignLine = new ComboBox();
            numericUpDownTextAngle = new NumericUpDown();
            tabControl.SuspendLayout();
            tabPageAxis.SuspendLayout();
            tabPageLabel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(numericUpDownTextAngle)).BeginInit();
            SuspendLayout();

            AddRow(tabPageAxis, 0, labelBackground, "Background", buttonBackground);
            AddRow(tabPageAxis, 1, labelBorderColor, "BorderColor", buttonBorderColor);
            AddRow(tabPageAxis, 2, labelTitleShow, "TitleShow", comboBoxTitleShow);
            AddRow(tabPageLabel, 0, labelFont, "Font", buttonFont);
            AddRow(tabPageLabel, 1, labelForeColor, "ForeColor", buttonForeColor);
            AddRow(tabPageLabel, 2, labelAlignText, "AlignText", comboBoxAlignText);
            AddRow(tabPageLabel, 3, labelAlignLine, "AlignLine", comboBoxAlignLine);
            AddRow(tabPageLabel, 4, labelTextAngle, "TextAngle", numericUpDownTextAngle);
            buttonBackground.Click += new EventHandler(buttonBackground_Click);
            buttonBorderColor.Click += new EventHandler(buttonBorderColor_Click);
            buttonForeColor.Click += new EventHandler(buttonForeColor_Click);
            buttonFont.Click += new EventHandler(buttonFont_Click);
            buttonFont.Paint += new PaintEventHandler(buttonFont_Paint);
            comboBoxTitleShow.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxTitleShow.SelectedIndexChanged += new EventHandler(control_ValueChanged);
            comboBoxAlignText.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAlignText.SelectedIndexChanged += new EventHandler(control_ValueChanged);
            comboBoxAlignLine.DropDownStyle = ComboBoxStyle.DropDownList;
            comboBoxAlignLine.SelectedIndexChanged += new EventHandler(control_ValueChanged);
            numericUpDownTextAngle.Minimum = -90;
            numericUpDownTextAngle.Maximum = 90;
            numericUpDownTextAngle.ValueChanged += new EventHandler(control_ValueChanged);
            // 
            // tabPageAxis
            // 
            tabPageAxis.Name = "tabPageAxis";
            tabPageAxis.Padding = new Padding(3);
            tabPageAxis.TabIndex = 0;
            tabPageAxis.Text = "Axis";
            tabPageAxis.UseVisualStyleBackColor = true;
            // 
            // tabPageLabel
            // 
            tabPageLabel.Name = "tabPageLabel";
            tabPageLabel.Padding = new Padding(3);
            tabPageLabel.TabIndex = 1;
            tabPageLabel.Text = "Label";
            tabPageLabel.UseVisualStyleBackColor = true;
            // 
            // tabControl
            // 
            tabControl.Alignment = TabAlignment.Bottom;
            tabControl.Controls.Add(tabPageAxis);
            tabControl.Controls.Add(tabPageLabel);
            tabControl.Dock = DockStyle.Fill;
            tabControl.Name = "tabControl";
            tabControl.SelectedIndex = 0;
            tabControl.Size = new Size(293, 362);
            tabControl.TabIndex = 0;
            tabControl.SelectedIndexChanged += new EventHandler(control_ValueChanged);
            // 
            // CCSettingsAxisSetupControl
            // 
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(tabControl);
            Name = "CCSettingsAxisSetupControl";
            Size = new Size(293, 362);
            Load += new EventHandler(CCSettingsAxisSetupControl_Load);
            ((System.ComponentModel.ISupportInitialize)(numericUpDownTextAngle)).EndInit();
            tabPageLabel.ResumeLayout(false);
            tabPageAxis.ResumeLayout(false);
            tabControl.ResumeLayout(false);
            ResumeLayout(false);
        }

        /// <summary>
        /// Places a caption and its editor on one 26-pixel row of a page.
        /// </summary>
        private static void AddRow(TabPage page, int row, Label label, string name, Control editor)
        {
            // Rows are 26 pixels apart, and each label sits 3 pixels below its editor to line up
            // 13-pixel text with a 20-pixel box. For example, row 2 puts the label at y 58 and the
            // editor at y 55.
            label.Location = new Point(3, 6 + 26 * row);
            label.Name = "label" + name;
            label.Size = new Size(127, 13);
            label.Text = name;
            editor.Location = new Point(136, 3 + 26 * row);
            // The name prefix follows the editor's type and falls back to numericUpDown, giving
            // names such as comboBoxTitleShow.
            editor.Name = (editor is Button ? "button" : editor is ComboBox ? "comboBox" : "numericUpDown") + name;
            editor.Size = new Size(108, 20);
            // Tab order follows the rows and is counted separately on each page.
            editor.TabIndex = row;
            page.Controls.Add(label);
            page.Controls.Add(editor);
        }
    }
}
