using SydeMex.Common;
namespace SydeMex.CommonChart
{
    partial class CCSettingsSetupControl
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

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            SydeMex.Common.TGradientColor tGradientColor1 = new SydeMex.Common.TGradientColor();
            SydeMex.CommonChart.TChartSettingAxis tChartSettingAxis1 = new SydeMex.CommonChart.TChartSettingAxis();
            SydeMex.CommonChart.TSettingDirectedArbitrary tSettingDirectedArbitrary1 = new SydeMex.CommonChart.TSettingDirectedArbitrary();
            SydeMex.CommonChart.TChartSettingAxis tChartSettingAxis2 = new SydeMex.CommonChart.TChartSettingAxis();
            SydeMex.CommonChart.TSettingDirectedArbitrary tSettingDirectedArbitrary2 = new SydeMex.CommonChart.TSettingDirectedArbitrary();
            SydeMex.CommonChart.TOLAPChartSettingAppearance tOLAPChartSettingAppearance1 = new SydeMex.CommonChart.TOLAPChartSettingAppearance();
            SydeMex.Common.TGradientColor tGradientColor2 = new SydeMex.Common.TGradientColor();
            SydeMex.CommonChart.TSettingLine tSettingLine1 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TSettingLine tSettingLine2 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TChartSettingLayer tChartSettingLayer1 = new SydeMex.CommonChart.TChartSettingLayer();
            SydeMex.CommonChart.TChartSettingAllBars tChartSettingAllBars1 = new SydeMex.CommonChart.TChartSettingAllBars();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal1 = new SydeMex.Common.TGradientColorMarginal();
            SydeMex.CommonChart.TSettingLine tSettingLine3 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TOLAPChartSettingAppearance tOLAPChartSettingAppearance2 = new SydeMex.CommonChart.TOLAPChartSettingAppearance();
            SydeMex.Common.TGradientColor tGradientColor3 = new SydeMex.Common.TGradientColor();
            SydeMex.CommonChart.TSettingLine tSettingLine4 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TSettingLine tSettingLine5 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TChartSettingLayer tChartSettingLayer2 = new SydeMex.CommonChart.TChartSettingLayer();
            SydeMex.CommonChart.TChartSettingAllBars tChartSettingAllBars2 = new SydeMex.CommonChart.TChartSettingAllBars();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal2 = new SydeMex.Common.TGradientColorMarginal();
            SydeMex.CommonChart.TSettingLine tSettingLine6 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TSettingLine tSettingLine7 = new SydeMex.CommonChart.TSettingLine();
            SydeMex.CommonChart.TSettingSelection tSettingSelection1 = new SydeMex.CommonChart.TSettingSelection();
            SydeMex.Common.TGradientColor tGradientColor4 = new SydeMex.Common.TGradientColor();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal3 = new SydeMex.Common.TGradientColorMarginal();
            SydeMex.CommonChart.TSettingSelection tSettingSelection2 = new SydeMex.CommonChart.TSettingSelection();
            SydeMex.Common.TGradientColor tGradientColor5 = new SydeMex.Common.TGradientColor();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal4 = new SydeMex.Common.TGradientColorMarginal();
            SydeMex.CommonChart.TSettingSelection tSettingSelection3 = new SydeMex.CommonChart.TSettingSelection();
            SydeMex.Common.TGradientColor tGradientColor6 = new SydeMex.Common.TGradientColor();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal5 = new SydeMex.Common.TGradientColorMarginal();
            SydeMex.CommonChart.TSettingSelection tSettingSelection4 = new SydeMex.CommonChart.TSettingSelection();
            SydeMex.Common.TGradientColor tGradientColor7 = new SydeMex.Common.TGradientColor();
            SydeMex.Common.TGradientColorMarginal tGradientColorMarginal6 = new SydeMex.Common.TGradientColorMarginal();
            SydeMex.CommonChart.TChartSettingSeries tChartSettingSeries1 = new SydeMex.CommonChart.TChartSettingSeries();
            this.tabControl = new System.Windows.Forms.TabControl();
            this.tabPageGeneral = new System.Windows.Forms.TabPage();
            this.buttonAdvanced = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.gradientControl = new SydeMex.CommonChart.CCSettingsGradientEditorControl();
            this.comboBoxFillType = new System.Windows.Forms.ComboBox();
            this.buttonBorderColor = new System.Windows.Forms.Button();
            this.buttonBackground = new System.Windows.Forms.Button();
            this.labelGradient = new System.Windows.Forms.Label();
            this.labelBorderColor = new System.Windows.Forms.Label();
            this.labelBackground = new System.Windows.Forms.Label();
            this.labelFillType = new System.Windows.Forms.Label();
            this.propertyGrid = new System.Windows.Forms.PropertyGrid();
            this.tabPageAxisX = new System.Windows.Forms.TabPage();
            this.controlAxisX = new SydeMex.CommonChart.CCSettingsAxisSetupControl();
            this.tabPageAxisY = new System.Windows.Forms.TabPage();
            this.controlAxisY = new SydeMex.CommonChart.CCSettingsAxisSetupControl();
            this.tabPageChartBackground = new System.Windows.Forms.TabPage();
            this.controlBChart = new SydeMex.CommonChart.CCSettingsChartBSetupControl();
            this.tabPageChartLayer = new System.Windows.Forms.TabPage();
            this.controlLChart = new SydeMex.CommonChart.CCSettingsChartLSetupControl();
            this.tabPageCrossApparance = new System.Windows.Forms.TabPage();
            this.controlCrossApparance = new SydeMex.CommonChart.CCSettingsCrossApparanceSetupControl();
            this.tabPageSelection = new System.Windows.Forms.TabPage();
            this.controlSelection = new SydeMex.CommonChart.CCSettingsSelectionSetupControl();
            this.tabPageSelectionBars = new System.Windows.Forms.TabPage();
            this.controlSelectionBars = new SydeMex.CommonChart.CCSettingsSelectionSetupControl();
            this.tabPageSelectionBubles = new System.Windows.Forms.TabPage();
            this.controlSelectionBubles = new SydeMex.CommonChart.CCSettingsSelectionSetupControl();
            this.tabPageSelectionLines = new System.Windows.Forms.TabPage();
            this.controlSelectionLines = new SydeMex.CommonChart.CCSettingsSelectionSetupControl();
            this.tabPageSeries = new System.Windows.Forms.TabPage();
            this.controlSeries = new SydeMex.CommonChart.CCSettingsSeriesSetupControl();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.panel2 = new System.Windows.Forms.Panel();
            this.tabControl.SuspendLayout();
            this.tabPageGeneral.SuspendLayout();
            this.panel1.SuspendLayout();
            this.tabPageAxisX.SuspendLayout();
            this.tabPageAxisY.SuspendLayout();
            this.tabPageChartBackground.SuspendLayout();
            this.tabPageChartLayer.SuspendLayout();
            this.tabPageCrossApparance.SuspendLayout();
            this.tabPageSelection.SuspendLayout();
            this.tabPageSelectionBars.SuspendLayout();
            this.tabPageSelectionBubles.SuspendLayout();
            this.tabPageSelectionLines.SuspendLayout();
            this.tabPageSeries.SuspendLayout();
            this.SuspendLayout();
            // 
            // tabControl
            // 
            this.tabControl.Alignment = System.Windows.Forms.TabAlignment.Bottom;
            this.tabControl.Controls.Add(this.tabPageGeneral);
            this.tabControl.Controls.Add(this.tabPageAxisX);
            this.tabControl.Controls.Add(this.tabPageAxisY);
            this.tabControl.Controls.Add(this.tabPageChartBackground);
            this.tabControl.Controls.Add(this.tabPageChartLayer);
            this.tabControl.Controls.Add(this.tabPageCrossApparance);
            this.tabControl.Controls.Add(this.tabPageSelection);
            this.tabControl.Controls.Add(this.tabPageSelectionBars);
            this.tabControl.Controls.Add(this.tabPageSelectionBubles);
            this.tabControl.Controls.Add(this.tabPageSelectionLines);
            this.tabControl.Controls.Add(this.tabPageSeries);
            this.tabControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControl.ItemSize = new System.Drawing.Size(58, 18);
            this.tabControl.Location = new System.Drawing.Point(0, 0);
            this.tabControl.Name = "tabControl";
            this.tabControl.SelectedIndex = 0;
            this.tabControl.Size = new System.Drawing.Size(307, 394);
            this.tabControl.TabIndex = 0;
            this.tabControl.SelectedIndexChanged += new System.EventHandler(this.tabControl_SelectedIndexChanged);
            // 
            // tabPageGeneral
            // 
            this.tabPageGeneral.AutoScroll = true;
            this.tabPageGeneral.Controls.Add(this.buttonAdvanced);
            this.tabPageGeneral.Controls.Add(this.panel1);
            this.tabPageGeneral.Controls.Add(this.propertyGrid);
            this.tabPageGeneral.Location = new System.Drawing.Point(4, 4);
            this.tabPageGeneral.Name = "tabPageGeneral";
            this.tabPageGeneral.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageGeneral.Size = new System.Drawing.Size(299, 368);
            this.tabPageGeneral.TabIndex = 6;
            this.tabPageGeneral.Text = "General";
            this.tabPageGeneral.UseVisualStyleBackColor = true;
            // 
            // buttonAdvanced
            // 
            this.buttonAdvanced.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.buttonAdvanced.Location = new System.Drawing.Point(180, 339);
            this.buttonAdvanced.Name = "buttonAdvanced";
            this.buttonAdvanced.Size = new System.Drawing.Size(74, 23);
            this.buttonAdvanced.TabIndex = 8;
            this.buttonAdvanced.Text = "Advanced";
            this.buttonAdvanced.UseVisualStyleBackColor = true;
            this.buttonAdvanced.Click += new System.EventHandler(this.buttonAdvanced_Click);
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.gradientControl);
            this.panel1.Controls.Add(this.comboBoxFillType);
            this.panel1.Controls.Add(this.buttonBorderColor);
            this.panel1.Controls.Add(this.buttonBackground);
            this.panel1.Controls.Add(this.labelGradient);
            this.panel1.Controls.Add(this.labelBorderColor);
            this.panel1.Controls.Add(this.labelBackground);
            this.panel1.Controls.Add(this.labelFillType);
            this.panel1.Location = new System.Drawing.Point(10, 9);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(258, 110);
            this.panel1.TabIndex = 7;
            // 
            // gradientControl
            // 
            this.gradientControl.CaptionText = "Gradient";
            tGradientColor1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.White};
            tGradientColor1.Positions = new float[] {
        0F,
        1F};
            this.gradientControl.Gradient = tGradientColor1;
            this.gradientControl.Location = new System.Drawing.Point(126, 65);
            this.gradientControl.MinimumSize = new System.Drawing.Size(30, 30);
            this.gradientControl.Name = "gradientControl";
            this.gradientControl.Size = new System.Drawing.Size(129, 38);
            this.gradientControl.TabIndex = 6;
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
            this.comboBoxFillType.Location = new System.Drawing.Point(136, 38);
            this.comboBoxFillType.Name = "comboBoxFillType";
            this.comboBoxFillType.Size = new System.Drawing.Size(108, 21);
            this.comboBoxFillType.TabIndex = 2;
            this.comboBoxFillType.SelectedIndexChanged += new System.EventHandler(this.comboBoxFillType_SelectedIndexChanged);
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
            this.labelGradient.Location = new System.Drawing.Point(3, 65);
            this.labelGradient.Name = "labelGradient";
            this.labelGradient.Size = new System.Drawing.Size(117, 13);
            this.labelGradient.TabIndex = 7;
            this.labelGradient.Text = "Gradient";
            // 
            // labelBorderColor
            // 
            this.labelBorderColor.Location = new System.Drawing.Point(3, 19);
            this.labelBorderColor.Name = "labelBorderColor";
            this.labelBorderColor.Size = new System.Drawing.Size(127, 13);
            this.labelBorderColor.TabIndex = 1;
            this.labelBorderColor.Text = "BorderColor";
            // 
            // labelBackground
            // 
            this.labelBackground.Location = new System.Drawing.Point(3, 0);
            this.labelBackground.Name = "labelBackground";
            this.labelBackground.Size = new System.Drawing.Size(127, 13);
            this.labelBackground.TabIndex = 0;
            this.labelBackground.Text = "Background";
            // 
            // labelFillType
            // 
            this.labelFillType.Location = new System.Drawing.Point(3, 38);
            this.labelFillType.Name = "labelFillType";
            this.labelFillType.Size = new System.Drawing.Size(127, 13);
            this.labelFillType.TabIndex = 3;
            this.labelFillType.Text = "FillType";
            // 
            // propertyGrid
            // 
            this.propertyGrid.HelpVisible = false;
            this.propertyGrid.Location = new System.Drawing.Point(10, 125);
            this.propertyGrid.Name = "propertyGrid";
            this.propertyGrid.Size = new System.Drawing.Size(258, 237);
            this.propertyGrid.TabIndex = 5;
            this.propertyGrid.ToolbarVisible = false;
            this.propertyGrid.Visible = false;
            this.propertyGrid.PropertyValueChanged += new System.Windows.Forms.PropertyValueChangedEventHandler(this.propertyGrid_PropertyValueChanged);
            // 
            // tabPageAxisX
            // 
            this.tabPageAxisX.Controls.Add(this.controlAxisX);
            this.tabPageAxisX.Location = new System.Drawing.Point(4, 4);
            this.tabPageAxisX.Name = "tabPageAxisX";
            this.tabPageAxisX.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAxisX.Size = new System.Drawing.Size(299, 368);
            this.tabPageAxisX.TabIndex = 0;
            this.tabPageAxisX.Text = "AxisX";
            this.tabPageAxisX.UseVisualStyleBackColor = true;
            // 
            // controlAxisX
            // 
            this.controlAxisX.AutoScroll = true;
            this.controlAxisX.AutoSize = true;
            this.controlAxisX.Dock = System.Windows.Forms.DockStyle.Fill;
            tChartSettingAxis1.Background = System.Drawing.Color.White;
            tChartSettingAxis1.BorderColor = System.Drawing.Color.Transparent;
            tSettingDirectedArbitrary1.AlignLine = System.Drawing.StringAlignment.Center;
            tSettingDirectedArbitrary1.AlignText = System.Drawing.StringAlignment.Center;
            tSettingDirectedArbitrary1.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            tSettingDirectedArbitrary1.TextAngle = 0;
            tChartSettingAxis1.Label = tSettingDirectedArbitrary1;
            tChartSettingAxis1.TitleShow = SydeMex.Common.TShowMode.smShow;
            this.controlAxisX.EditingValue = tChartSettingAxis1;
            this.controlAxisX.Location = new System.Drawing.Point(3, 3);
            this.controlAxisX.Name = "controlAxisX";
            this.controlAxisX.Size = new System.Drawing.Size(293, 362);
            this.controlAxisX.TabIndex = 0;
            this.controlAxisX.EditingValueChanged += new System.EventHandler(this.controlAxisX_EditingValueChanged);
            // 
            // tabPageAxisY
            // 
            this.tabPageAxisY.Controls.Add(this.controlAxisY);
            this.tabPageAxisY.Location = new System.Drawing.Point(4, 4);
            this.tabPageAxisY.Name = "tabPageAxisY";
            this.tabPageAxisY.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageAxisY.Size = new System.Drawing.Size(299, 368);
            this.tabPageAxisY.TabIndex = 1;
            this.tabPageAxisY.Text = "AxisY";
            this.tabPageAxisY.UseVisualStyleBackColor = true;
            // 
            // controlAxisY
            // 
            this.controlAxisY.AutoScroll = true;
            this.controlAxisY.AutoSize = true;
            this.controlAxisY.Dock = System.Windows.Forms.DockStyle.Fill;
            tChartSettingAxis2.Background = System.Drawing.Color.White;
            tChartSettingAxis2.BorderColor = System.Drawing.Color.Transparent;
            tSettingDirectedArbitrary2.AlignLine = System.Drawing.StringAlignment.Center;
            tSettingDirectedArbitrary2.AlignText = System.Drawing.StringAlignment.Center;
            tSettingDirectedArbitrary2.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(204)));
            tSettingDirectedArbitrary2.TextAngle = 0;
            tChartSettingAxis2.Label = tSettingDirectedArbitrary2;
            tChartSettingAxis2.TitleShow = SydeMex.Common.TShowMode.smShow;
            this.controlAxisY.EditingValue = tChartSettingAxis2;
            this.controlAxisY.Location = new System.Drawing.Point(3, 3);
            this.controlAxisY.Name = "controlAxisY";
            this.controlAxisY.Size = new System.Drawing.Size(293, 362);
            this.controlAxisY.TabIndex = 0;
            this.controlAxisY.EditingValueChanged += new System.EventHandler(this.controlAxisY_EditingValueChanged);
            // 
            // tabPageChartBackground
            // 
            this.tabPageChartBackground.Controls.Add(this.controlBChart);
            this.tabPageChartBackground.Location = new System.Drawing.Point(4, 4);
            this.tabPageChartBackground.Name = "tabPageChartBackground";
            this.tabPageChartBackground.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChartBackground.Size = new System.Drawing.Size(299, 368);
            this.tabPageChartBackground.TabIndex = 2;
            this.tabPageChartBackground.Text = "ChartBackground";
            this.tabPageChartBackground.UseVisualStyleBackColor = true;
            // 
            // controlBChart
            // 
            this.controlBChart.AutoScroll = true;
            this.controlBChart.AutoSize = true;
            this.controlBChart.Dock = System.Windows.Forms.DockStyle.Fill;
            tOLAPChartSettingAppearance1.Background = System.Drawing.Color.White;
            tOLAPChartSettingAppearance1.BorderColor = System.Drawing.Color.Black;
            tOLAPChartSettingAppearance1.FillType = SydeMex.Common.TFillType.gtUsual;
            tGradientColor2.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColor2.Positions = new float[] {
        0F,
        1F};
            tOLAPChartSettingAppearance1.Gradient = tGradientColor2;
            tSettingLine1.Color = System.Drawing.Color.LightGray;
            tSettingLine1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine1.Show = true;
            tOLAPChartSettingAppearance1.HatchHorizontal = tSettingLine1;
            tSettingLine2.Color = System.Drawing.Color.LightGray;
            tSettingLine2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine2.Show = true;
            tOLAPChartSettingAppearance1.HatchVertical = tSettingLine2;
            tOLAPChartSettingAppearance1.InterlaceColor = System.Drawing.Color.LightBlue;
            tChartSettingAllBars1.ColumnWidth = 90;
            tChartSettingAllBars1.LeftMargin = 5;
            tChartSettingAllBars1.Margin = 10;
            tChartSettingAllBars1.RightMargin = 5;
            tChartSettingLayer1.AllBars = tChartSettingAllBars1;
            tChartSettingLayer1.ChartView = SydeMex.CommonChart.TChartView.pvPoint;
            tOLAPChartSettingAppearance1.LayerSettings = tChartSettingLayer1;
            tOLAPChartSettingAppearance1.PaletteType = SydeMex.CommonChart.TPaletteKind.excel;
            tGradientColorMarginal1.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal1.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal1.Positions = new float[] {
        0F,
        1F};
            tOLAPChartSettingAppearance1.Shadow = tGradientColorMarginal1;
            tOLAPChartSettingAppearance1.ShowShadow = true;
            tSettingLine3.Color = System.Drawing.Color.LightGray;
            tSettingLine3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine3.Show = true;
            tOLAPChartSettingAppearance1.ZeroLine = tSettingLine3;
            this.controlBChart.EditingValue = tOLAPChartSettingAppearance1;
            this.controlBChart.Location = new System.Drawing.Point(3, 3);
            this.controlBChart.Name = "controlBChart";
            this.controlBChart.Size = new System.Drawing.Size(293, 362);
            this.controlBChart.TabIndex = 0;
            this.controlBChart.EditingValueChanged += new System.EventHandler(this.controlBChart_EditingValueChanged);
            // 
            // tabPageChartLayer
            // 
            this.tabPageChartLayer.Controls.Add(this.controlLChart);
            this.tabPageChartLayer.Location = new System.Drawing.Point(4, 4);
            this.tabPageChartLayer.Name = "tabPageChartLayer";
            this.tabPageChartLayer.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageChartLayer.Size = new System.Drawing.Size(299, 368);
            this.tabPageChartLayer.TabIndex = 10;
            this.tabPageChartLayer.Text = "ChartLayer";
            this.tabPageChartLayer.UseVisualStyleBackColor = true;
            // 
            // controlLChart
            // 
            this.controlLChart.AutoScroll = true;
            this.controlLChart.AutoSize = true;
            this.controlLChart.Dock = System.Windows.Forms.DockStyle.Fill;
            tOLAPChartSettingAppearance2.Background = System.Drawing.Color.White;
            tOLAPChartSettingAppearance2.BorderColor = System.Drawing.Color.Black;
            tOLAPChartSettingAppearance2.FillType = SydeMex.Common.TFillType.gtUsual;
            tGradientColor3.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColor3.Positions = new float[] {
        0F,
        1F};
            tOLAPChartSettingAppearance2.Gradient = tGradientColor3;
            tSettingLine4.Color = System.Drawing.Color.LightGray;
            tSettingLine4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine4.Show = true;
            tOLAPChartSettingAppearance2.HatchHorizontal = tSettingLine4;
            tSettingLine5.Color = System.Drawing.Color.LightGray;
            tSettingLine5.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine5.Show = true;
            tOLAPChartSettingAppearance2.HatchVertical = tSettingLine5;
            tOLAPChartSettingAppearance2.InterlaceColor = System.Drawing.Color.LightBlue;
            tChartSettingAllBars2.ColumnWidth = 90;
            tChartSettingAllBars2.LeftMargin = 5;
            tChartSettingAllBars2.Margin = 10;
            tChartSettingAllBars2.RightMargin = 5;
            tChartSettingLayer2.AllBars = tChartSettingAllBars2;
            tChartSettingLayer2.ChartView = SydeMex.CommonChart.TChartView.pvPoint;
            tOLAPChartSettingAppearance2.LayerSettings = tChartSettingLayer2;
            tOLAPChartSettingAppearance2.PaletteType = SydeMex.CommonChart.TPaletteKind.excel;
            tGradientColorMarginal2.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal2.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal2.Positions = new float[] {
        0F,
        1F};
            tOLAPChartSettingAppearance2.Shadow = tGradientColorMarginal2;
            tOLAPChartSettingAppearance2.ShowShadow = true;
            tSettingLine6.Color = System.Drawing.Color.LightGray;
            tSettingLine6.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine6.Show = true;
            tOLAPChartSettingAppearance2.ZeroLine = tSettingLine6;
            this.controlLChart.EditingValue = tOLAPChartSettingAppearance2;
            this.controlLChart.Location = new System.Drawing.Point(3, 3);
            this.controlLChart.Name = "controlLChart";
            this.controlLChart.Size = new System.Drawing.Size(293, 362);
            this.controlLChart.TabIndex = 0;
            this.controlLChart.EditingValueChanged += new System.EventHandler(this.controlLChart_EditingValueChanged);
            // 
            // tabPageCrossApparance
            // 
            this.tabPageCrossApparance.Controls.Add(this.controlCrossApparance);
            this.tabPageCrossApparance.Location = new System.Drawing.Point(4, 4);
            this.tabPageCrossApparance.Name = "tabPageCrossApparance";
            this.tabPageCrossApparance.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageCrossApparance.Size = new System.Drawing.Size(299, 368);
            this.tabPageCrossApparance.TabIndex = 3;
            this.tabPageCrossApparance.Text = "CrossApparance";
            this.tabPageCrossApparance.UseVisualStyleBackColor = true;
            // 
            // controlCrossApparance
            // 
            this.controlCrossApparance.AutoScroll = true;
            this.controlCrossApparance.AutoSize = true;
            this.controlCrossApparance.Dock = System.Windows.Forms.DockStyle.Fill;
            tSettingLine7.Color = System.Drawing.Color.LightGray;
            tSettingLine7.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            tSettingLine7.Show = true;
            this.controlCrossApparance.EditingValue = tSettingLine7;
            this.controlCrossApparance.Location = new System.Drawing.Point(3, 3);
            this.controlCrossApparance.Name = "controlCrossApparance";
            this.controlCrossApparance.Size = new System.Drawing.Size(293, 362);
            this.controlCrossApparance.TabIndex = 0;
            this.controlCrossApparance.EditingValueChanged += new System.EventHandler(this.controlCrossApparance_EditingValueChanged);
            // 
            // tabPageSelection
            // 
            this.tabPageSelection.Controls.Add(this.controlSelection);
            this.tabPageSelection.Location = new System.Drawing.Point(4, 4);
            this.tabPageSelection.Name = "tabPageSelection";
            this.tabPageSelection.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelection.Size = new System.Drawing.Size(299, 368);
            this.tabPageSelection.TabIndex = 4;
            this.tabPageSelection.Text = "Selection";
            this.tabPageSelection.UseVisualStyleBackColor = true;
            // 
            // controlSelection
            // 
            this.controlSelection.AutoScroll = true;
            this.controlSelection.AutoSize = true;
            this.controlSelection.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlSelection.Dock = System.Windows.Forms.DockStyle.Fill;
            tSettingSelection1.Background = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(200)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            tSettingSelection1.BorderColor = System.Drawing.Color.Black;
            tSettingSelection1.FillType = SydeMex.Common.TFillType.gtUsual;
            tGradientColor4.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColor4.Positions = new float[] {
        0F,
        1F};
            tSettingSelection1.Gradient = tGradientColor4;
            tGradientColorMarginal3.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal3.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal3.Positions = new float[] {
        0F,
        1F};
            tSettingSelection1.OuterGlow = tGradientColorMarginal3;
            tSettingSelection1.Radiuses.LeftBottom = 2;
            tSettingSelection1.Radiuses.LeftTop = 2;
            tSettingSelection1.Radiuses.RightBottom = 2;
            tSettingSelection1.Radiuses.RightTop = 2;
            this.controlSelection.EditingValue = tSettingSelection1;
            this.controlSelection.Location = new System.Drawing.Point(3, 3);
            this.controlSelection.Name = "controlSelection";
            this.controlSelection.Size = new System.Drawing.Size(293, 362);
            this.controlSelection.TabIndex = 0;
            this.controlSelection.EditingValueChanged += new System.EventHandler(this.controlSelection_EditingValueChanged);
            // 
            // tabPageSelectionBars
            // 
            this.tabPageSelectionBars.Controls.Add(this.controlSelectionBars);
            this.tabPageSelectionBars.Location = new System.Drawing.Point(4, 4);
            this.tabPageSelectionBars.Name = "tabPageSelectionBars";
            this.tabPageSelectionBars.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelectionBars.Size = new System.Drawing.Size(299, 368);
            this.tabPageSelectionBars.TabIndex = 7;
            this.tabPageSelectionBars.Text = "SelectionBars";
            this.tabPageSelectionBars.UseVisualStyleBackColor = true;
            // 
            // controlSelectionBars
            // 
            this.controlSelectionBars.AutoScroll = true;
            this.controlSelectionBars.AutoSize = true;
            this.controlSelectionBars.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlSelectionBars.Dock = System.Windows.Forms.DockStyle.Fill;
            tSettingSelection2.Background = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(200)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            tSettingSelection2.BorderColor = System.Drawing.Color.Black;
            tSettingSelection2.FillType = SydeMex.Common.TFillType.gtUsual;
            tGradientColor5.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColor5.Positions = new float[] {
        0F,
        1F};
            tSettingSelection2.Gradient = tGradientColor5;
            tGradientColorMarginal4.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal4.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal4.Positions = new float[] {
        0F,
        1F};
            tSettingSelection2.OuterGlow = tGradientColorMarginal4;
            tSettingSelection2.Radiuses.LeftBottom = 2;
            tSettingSelection2.Radiuses.LeftTop = 2;
            tSettingSelection2.Radiuses.RightBottom = 2;
            tSettingSelection2.Radiuses.RightTop = 2;
            this.controlSelectionBars.EditingValue = tSettingSelection2;
            this.controlSelectionBars.Location = new System.Drawing.Point(3, 3);
            this.controlSelectionBars.Name = "controlSelectionBars";
            this.controlSelectionBars.Size = new System.Drawing.Size(293, 362);
            this.controlSelectionBars.TabIndex = 0;
            this.controlSelectionBars.EditingValueChanged += new System.EventHandler(this.controlSelectionBars_EditingValueChanged);
            // 
            // tabPageSelectionBubles
            // 
            this.tabPageSelectionBubles.Controls.Add(this.controlSelectionBubles);
            this.tabPageSelectionBubles.Location = new System.Drawing.Point(4, 4);
            this.tabPageSelectionBubles.Name = "tabPageSelectionBubles";
            this.tabPageSelectionBubles.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelectionBubles.Size = new System.Drawing.Size(299, 368);
            this.tabPageSelectionBubles.TabIndex = 8;
            this.tabPageSelectionBubles.Text = "SelectionBubles";
            this.tabPageSelectionBubles.UseVisualStyleBackColor = true;
            // 
            // controlSelectionBubles
            // 
            this.controlSelectionBubles.AutoScroll = true;
            this.controlSelectionBubles.AutoSize = true;
            this.controlSelectionBubles.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlSelectionBubles.Dock = System.Windows.Forms.DockStyle.Fill;
            tSettingSelection3.Background = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(200)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            tSettingSelection3.BorderColor = System.Drawing.Color.Black;
            tSettingSelection3.FillType = SydeMex.Common.TFillType.gtUsual;
            tGradientColor6.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColor6.Positions = new float[] {
        0F,
        1F};
            tSettingSelection3.Gradient = tGradientColor6;
            tGradientColorMarginal5.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal5.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal5.Positions = new float[] {
        0F,
        1F};
            tSettingSelection3.OuterGlow = tGradientColorMarginal5;
            tSettingSelection3.Radiuses.LeftBottom = 2;
            tSettingSelection3.Radiuses.LeftTop = 2;
            tSettingSelection3.Radiuses.RightBottom = 2;
            tSettingSelection3.Radiuses.RightTop = 2;
            this.controlSelectionBubles.EditingValue = tSettingSelection3;
            this.controlSelectionBubles.Location = new System.Drawing.Point(3, 3);
            this.controlSelectionBubles.Name = "controlSelectionBubles";
            this.controlSelectionBubles.Size = new System.Drawing.Size(293, 362);
            this.controlSelectionBubles.TabIndex = 0;
            this.controlSelectionBubles.EditingValueChanged += new System.EventHandler(this.controlSelectionBubles_EditingValueChanged);
            // 
            // tabPageSelectionLines
            // 
            this.tabPageSelectionLines.Controls.Add(this.controlSelectionLines);
            this.tabPageSelectionLines.Location = new System.Drawing.Point(4, 4);
            this.tabPageSelectionLines.Name = "tabPageSelectionLines";
            this.tabPageSelectionLines.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSelectionLines.Size = new System.Drawing.Size(299, 368);
            this.tabPageSelectionLines.TabIndex = 9;
            this.tabPageSelectionLines.Text = "SelectionLines";
            this.tabPageSelectionLines.UseVisualStyleBackColor = true;
            // 
            // controlSelectionLines
            // 
            this.controlSelectionLines.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.controlSelectionLines.Dock = System.Windows.Forms.DockStyle.Top;
            tSettingSelection4.Background = System.Drawing.Color.FromArgb(((int)(((byte)(150)))), ((int)(((byte)(200)))), ((int)(((byte)(224)))), ((int)(((byte)(255)))));
            tSettingSelection4.BorderColor = System.Drawing.Color.Black;
            tSettingSelection4.FillType = SydeMex.Common.TFillType.gtUsual;
            tGradientColor7.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColor7.Positions = new float[] {
        0F,
        1F};
            tSettingSelection4.Gradient = tGradientColor7;
            tGradientColorMarginal6.Colors = new System.Drawing.Color[] {
        System.Drawing.Color.Black,
        System.Drawing.Color.Transparent};
            tGradientColorMarginal6.Offset = new System.Drawing.Point(0, 0);
            tGradientColorMarginal6.Positions = new float[] {
        0F,
        1F};
            tSettingSelection4.OuterGlow = tGradientColorMarginal6;
            tSettingSelection4.Radiuses.LeftBottom = 2;
            tSettingSelection4.Radiuses.LeftTop = 2;
            tSettingSelection4.Radiuses.RightBottom = 2;
            tSettingSelection4.Radiuses.RightTop = 2;
            this.controlSelectionLines.EditingValue = tSettingSelection4;
            this.controlSelectionLines.Location = new System.Drawing.Point(3, 3);
            this.controlSelectionLines.Name = "controlSelectionLines";
            this.controlSelectionLines.Size = new System.Drawing.Size(293, 144);
            this.controlSelectionLines.TabIndex = 0;
            this.controlSelectionLines.EditingValueChanged += new System.EventHandler(this.controlSelectionLines_EditingValueChanged);
            // 
            // tabPageSeries
            // 
            this.tabPageSeries.Controls.Add(this.controlSeries);
            this.tabPageSeries.Location = new System.Drawing.Point(4, 4);
            this.tabPageSeries.Name = "tabPageSeries";
            this.tabPageSeries.Padding = new System.Windows.Forms.Padding(3);
            this.tabPageSeries.Size = new System.Drawing.Size(299, 368);
            this.tabPageSeries.TabIndex = 5;
            this.tabPageSeries.Text = "Serries";
            this.tabPageSeries.UseVisualStyleBackColor = true;
            // 
            // controlSeries
            // 
            this.controlSeries.AutoScroll = true;
            this.controlSeries.AutoSize = true;
            this.controlSeries.Dock = System.Windows.Forms.DockStyle.Fill;
            tChartSettingSeries1.Background = System.Drawing.Color.Red;
            tChartSettingSeries1.Bars.Pseudo3d = SydeMex.CommonChart.TChartBarsStyles.cpOnce;
            tChartSettingSeries1.Bars.View = SydeMex.CommonChart.TColumnView.cvRect;
            tChartSettingSeries1.BorderColor = System.Drawing.Color.Transparent;
            tChartSettingSeries1.Lines.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dLines.None;
            tChartSettingSeries1.Lines.ShowMarker = true;
            tChartSettingSeries1.Lines.View = SydeMex.CommonChart.TLinesView.Line;
            tChartSettingSeries1.Points.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dBubbles.cspGlare;
            tChartSettingSeries1.Points.View = SydeMex.Common.TMarkerType.Bubble;
            tChartSettingSeries1.Points.Width = 8;
            this.controlSeries.EditingValue = tChartSettingSeries1;
            this.controlSeries.Location = new System.Drawing.Point(3, 3);
            this.controlSeries.Name = "controlSeries";
            this.controlSeries.Size = new System.Drawing.Size(293, 362);
            this.controlSeries.TabIndex = 0;
            this.controlSeries.EditingValueChanged += new System.EventHandler(this.controlSeries_EditingValueChanged);
            // 
            // panel2
            // 
            this.panel2.Dock = System.Windows.Forms.DockStyle.Top;
            this.panel2.Location = new System.Drawing.Point(0, 0);
            this.panel2.Name = "panel2";
            this.panel2.Size = new System.Drawing.Size(307, 3);
            this.panel2.TabIndex = 1;
            // 
            // CCSettingsSetupControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.panel2);
            this.Controls.Add(this.tabControl);
            this.Name = "CCSettingsSetupControl";
            this.Size = new System.Drawing.Size(307, 394);
            this.Load += new System.EventHandler(this.CCSettingsSetupControl_Load);
            this.tabControl.ResumeLayout(false);
            this.tabPageGeneral.ResumeLayout(false);
            this.panel1.ResumeLayout(false);
            this.tabPageAxisX.ResumeLayout(false);
            this.tabPageAxisX.PerformLayout();
            this.tabPageAxisY.ResumeLayout(false);
            this.tabPageAxisY.PerformLayout();
            this.tabPageChartBackground.ResumeLayout(false);
            this.tabPageChartBackground.PerformLayout();
            this.tabPageChartLayer.ResumeLayout(false);
            this.tabPageChartLayer.PerformLayout();
            this.tabPageCrossApparance.ResumeLayout(false);
            this.tabPageCrossApparance.PerformLayout();
            this.tabPageSelection.ResumeLayout(false);
            this.tabPageSelection.PerformLayout();
            this.tabPageSelectionBars.ResumeLayout(false);
            this.tabPageSelectionBars.PerformLayout();
            this.tabPageSelectionBubles.ResumeLayout(false);
            this.tabPageSelectionBubles.PerformLayout();
            this.tabPageSelectionLines.ResumeLayout(false);
            this.tabPageSeries.ResumeLayout(false);
            this.tabPageSeries.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TabControl tabControl;
        private System.Windows.Forms.TabPage tabPageAxisX;
        private SydeMex.CommonChart.CCSettingsAxisSetupControl controlAxisX;
        private System.Windows.Forms.TabPage tabPageAxisY;
        private SydeMex.CommonChart.CCSettingsAxisSetupControl controlAxisY;
        private System.Windows.Forms.TabPage tabPageChartBackground;
        private SydeMex.CommonChart.CCSettingsChartBSetupControl controlBChart;
        private System.Windows.Forms.TabPage tabPageCrossApparance;
        private SydeMex.CommonChart.CCSettingsCrossApparanceSetupControl controlCrossApparance;
        private SydeMex.CommonChart.CCSettingsSelectionSetupControl controlSelection;
        private SydeMex.CommonChart.CCSettingsSeriesSetupControl controlSeries;
        private System.Windows.Forms.TabPage tabPageSelection;
        private System.Windows.Forms.TabPage tabPageSelectionBars;
        private SydeMex.CommonChart.CCSettingsSelectionSetupControl controlSelectionBars;
        private System.Windows.Forms.TabPage tabPageSelectionBubles;
        private SydeMex.CommonChart.CCSettingsSelectionSetupControl controlSelectionBubles;
        private System.Windows.Forms.TabPage tabPageSelectionLines;
        private SydeMex.CommonChart.CCSettingsSelectionSetupControl controlSelectionLines;
        private System.Windows.Forms.TabPage tabPageSeries;
        private System.Windows.Forms.TabPage tabPageGeneral;
        private System.Windows.Forms.Label labelFillType;
        private System.Windows.Forms.ComboBox comboBoxFillType;
        private System.Windows.Forms.Button buttonBorderColor;
        private System.Windows.Forms.Button buttonBackground;
        private System.Windows.Forms.PropertyGrid propertyGrid;
        private System.Windows.Forms.TabPage tabPageChartLayer;
        private SydeMex.CommonChart.CCSettingsChartLSetupControl controlLChart;
        private System.Windows.Forms.ToolTip toolTip1;
        private CCSettingsGradientEditorControl gradientControl;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Label labelBorderColor;
        private System.Windows.Forms.Label labelBackground;
        private System.Windows.Forms.Label labelGradient;
        private System.Windows.Forms.Panel panel2;
        private System.Windows.Forms.Button buttonAdvanced;
    }
}
