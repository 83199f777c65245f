namespace OLAPSenseLite
{
    [global::Microsoft.VisualBasic.CompilerServices.DesignerGenerated()]
    public partial class frmMain : System.Windows.Forms.Form
    {
        // Form overrides dispose to clean up the component list.
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components is object)
                {
                    components.Dispose();
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.ComponentModel.IContainer components;

        // NOTE: The following procedure is required by the Windows Form Designer
        // It can be modified using the Windows Form Designer.  
        // Do not modify it using the code editor.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            System.Windows.Forms.TreeNode TreeNode1 = new System.Windows.Forms.TreeNode("Assets", 0, 0);
            {
                TreeNode1.Nodes.Add("Assets1", "Assets - Time Spents (hrs)", 1, 1);
                TreeNode1.Nodes.Add("Assets2", "Assets - Time Spents (mins)", 1, 1);
                TreeNode1.Nodes.Add("Assets3", "Assets - Average Time Spents (hrs)", 1, 1);
                TreeNode1.Nodes.Add("Assets4", "Assets - Average Time Spents (mins)", 1, 1);
                TreeNode1.Nodes.Add("Assets5", "Assets - Cases");
                TreeNode1.Nodes.Add("Assets6", "Assets - Cost");
            }
            System.Windows.Forms.TreeNode TreeNode7 = new System.Windows.Forms.TreeNode("Cases", 0, 0);
            {
                TreeNode7.Nodes.Add("Cases1", "Origin - Cases");
                TreeNode7.Nodes.Add("Cases2", "Origin - Time Spents (hrs)", 1, 1);
                TreeNode7.Nodes.Add("Cases3", "Author - Cases");
                TreeNode7.Nodes.Add("Cases4", "Closed - Cases");
                TreeNode7.Nodes.Add("Cases5", "Status - Cases", 1, 1);
                TreeNode7.Nodes.Add("Cases6", "Status - Time Spent (mins)", 1, 1);
                TreeNode7.Nodes.Add("Cases7", "Importance - Cases", 1, 1);
                TreeNode7.Nodes.Add("Cases8", "Importance - Time Spent (mins)", 1, 1);
                TreeNode7.Nodes.Add("Cases9", "Cases - Cost", 1, 1);
                TreeNode7.Nodes.Add("Cases10", "Cases - Service Level", 1, 1);
            }
            System.Windows.Forms.TreeNode TreeNode17 = new System.Windows.Forms.TreeNode("Callers", 0, 0);
            {
                TreeNode17.Nodes.Insert(0, "Callers1", "Callers - Time Spent (hrs)", 1, 1);
                TreeNode17.Nodes.Insert(1, "Callers2", "Callers - Average Time Spent (hrs)", 1, 1);
                TreeNode17.Nodes.Insert(2, "Callers3", "Callers - Time Spent (mins)", 1, 1);
                TreeNode17.Nodes.Insert(3, "Callers4", "Callers - Average Time Spent (mins)", 1, 1);
                TreeNode17.Nodes.Insert(4, "Callers5", "Callers - Cases", 1, 1);
                TreeNode17.Nodes.Insert(5, "Callers6", "Callers - Cost", 1, 1);
            }
            System.Windows.Forms.TreeNode TreeNode25 = new System.Windows.Forms.TreeNode("Date/Time", 0, 0);
            {
                TreeNode25.Nodes.Add("Date/Time1", "Created Date - Cases", 1, 1);
                TreeNode25.Nodes.Add("Date/Time2", "Due Date - Cases", 1, 1);
                TreeNode25.Nodes.Add("Date/Time3", "Closed Date - Cases", 1, 1);
                TreeNode25.Nodes.Add("Date/Time4", "Closed Date - Cost", 1, 1);
                TreeNode25.Nodes.Add("Date/Time5", "Closed Date - Time Spent (hrs)", 1, 1);
                TreeNode25.Nodes.Add("Date/Time6", "Closed Date - Time Spent (mins)", 1, 1);
                TreeNode25.Nodes.Add("Date/Time7", "Closed Date - Average Time Spent (hrs)", 1, 1);
                TreeNode25.Nodes.Add("Date/Time8", "Closed Date - Average Time Spent (mins)", 1, 1);
            }
            System.Windows.Forms.TreeNode TreeNode34 = new System.Windows.Forms.TreeNode("Problems", 0, 0);
            {
                TreeNode34.Nodes.Insert(0, "Problems1", "Problems - Time Spents (hrs)", 1, 1);
                TreeNode34.Nodes.Insert(1, "Problems2", "Problems - Time Spents (mins)", 1, 1);
                TreeNode34.Nodes.Insert(2, "Problems3", "Problems - Cases", 1, 1);
                TreeNode34.Nodes.Insert(3, "Problems4", "Problems - Cost", 1, 1);
                TreeNode34.Nodes.Insert(4, "Problems5", "Problems - Average Time Spent (hrs)", 1, 1);
                TreeNode34.Nodes.Insert(5, "Problems6", "Problems - Average Time Spent (mins)", 1, 1);
            }
            System.Windows.Forms.TreeNode TreeNode43 = new System.Windows.Forms.TreeNode("Technicians", 0, 0);
            {
                TreeNode43.Nodes.Insert(0, "Technicians1", "Technicians - Cases", 1, 1);
                TreeNode43.Nodes.Insert(1, "Technicians2", "Technicians - Cost", 1, 1);
                TreeNode43.Nodes.Insert(2, "Technicians3", "Technicians - Time Spents (hrs)", 1, 1);
                TreeNode43.Nodes.Insert(3, "Technicians4", "Technicians - Time Spents (mins)", 1, 1);
                TreeNode43.Nodes.Insert(4, "Technicians5", "Technicians - Average Time Spents (hrs)", 1, 1);
                TreeNode43.Nodes.Insert(5, "Technicians6", "Technicians - Average Time Spents (mins)", 1, 1);
            }
            objReportFolderNode = new System.Windows.Forms.TreeNode("User-Defined Reports", 2, 2);
            this.components = new System.ComponentModel.Container();
            var resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            this.SplitContainer1 = new System.Windows.Forms.SplitContainer();
            this.Label1 = new System.Windows.Forms.Label();
            this.tvReports = new System.Windows.Forms.TreeView();
            this.ilReports = new System.Windows.Forms.ImageList(this.components);
            this.tcOLAP = new System.Windows.Forms.TabControl();
            this.tabGrid = new System.Windows.Forms.TabPage();
            this.TolapGrid1 = new SydeMex.WinForms.Grid.TOLAPGrid();
            this.tabChart = new System.Windows.Forms.TabPage();
            this.TolapChart1 = new SydeMex.WinForms.GridChart.TOLAPChart();
            this.tsReportBar = new System.Windows.Forms.ToolStrip();
            this.tsReportLabel = new System.Windows.Forms.ToolStripLabel();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsSaveReport = new System.Windows.Forms.ToolStripButton();
            this.tsSaveToFile = new System.Windows.Forms.ToolStripButton();
            this.TolapCube1 = new SydeMex.WinForms.Desktop.TOLAPCube();
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer1).BeginInit();
            this.SplitContainer1.Panel1.SuspendLayout();
            this.SplitContainer1.Panel2.SuspendLayout();
            this.SplitContainer1.SuspendLayout();
            this.tcOLAP.SuspendLayout();
            this.tabGrid.SuspendLayout();
            this.tabChart.SuspendLayout();
            this.tsReportBar.SuspendLayout();
            this.SuspendLayout();
            // 
            // SplitContainer1
            // 
            this.SplitContainer1.BackColor = System.Drawing.Color.Black;
            this.SplitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SplitContainer1.Location = new System.Drawing.Point(0, 0);
            this.SplitContainer1.Name = "SplitContainer1";
            // 
            // SplitContainer1.Panel1
            // 
            this.SplitContainer1.Panel1.BackColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.SplitContainer1.Panel1.Controls.Add(this.Label1);
            this.SplitContainer1.Panel1.Controls.Add(this.tvReports);
            // 
            // SplitContainer1.Panel2
            // 
            this.SplitContainer1.Panel2.BackColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.SplitContainer1.Panel2.Controls.Add(this.tcOLAP);
            this.SplitContainer1.Panel2.Controls.Add(this.tsReportBar);
            this.SplitContainer1.Size = new System.Drawing.Size(792, 529);
            this.SplitContainer1.SplitterDistance = 264;
            this.SplitContainer1.TabIndex = 7;
            this.SplitContainer1.SplitterMoving += new System.Windows.Forms.SplitterCancelEventHandler(this.SplitContainer1_SplitterMoving);
            this.SplitContainer1.SplitterMoved += new System.Windows.Forms.SplitterEventHandler(this.SplitContainer1_SplitterMoved);
            this.SplitContainer1.Resize += new System.EventHandler(this.SplitContainer1_Resize);
            // 
            // Label1
            // 
            this.Label1.AutoSize = true;
            this.Label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Bold)), System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.Label1.ForeColor = System.Drawing.Color.White;
            this.Label1.Location = new System.Drawing.Point(35, 11);
            this.Label1.Name = "Label1";
            this.Label1.Size = new System.Drawing.Size(151, 16);
            this.Label1.TabIndex = 7;
            this.Label1.Text = "SupportCalls Reports";
            // 
            // tvReports
            // 
            this.tvReports.AccessibleRole = System.Windows.Forms.AccessibleRole.Alert;
            this.tvReports.FullRowSelect = true;
            this.tvReports.HideSelection = false;
            this.tvReports.ImageIndex = 0;
            this.tvReports.ImageList = this.ilReports;
            this.tvReports.Location = new System.Drawing.Point(3, 35);
            this.tvReports.Name = "tvReports";
            TreeNode1.Name = "";
            TreeNode1.Text = "Assets";
            TreeNode7.Name = "";
            TreeNode7.Text = "Cases";
            TreeNode17.Name = "";
            TreeNode17.Text = "Callers";
            TreeNode25.Name = "";
            TreeNode25.Text = "Date/Time";
            TreeNode34.Name = "";
            TreeNode34.Text = "Problems";
            TreeNode43.Name = "";
            TreeNode43.Text = "Technicians";
            objReportFolderNode.Name = "";
            objReportFolderNode.Text = "User-Defined Reports";
            this.tvReports.Nodes.AddRange(new System.Windows.Forms.TreeNode[] { TreeNode1, TreeNode7, TreeNode17, TreeNode25, TreeNode34, TreeNode43, objReportFolderNode });
            this.tvReports.SelectedImageIndex = 0;
            this.tvReports.ShowNodeToolTips = true;
            this.tvReports.Size = new System.Drawing.Size(234, 487);
            this.tvReports.TabIndex = 6;
            this.tvReports.AfterSelect += new System.Windows.Forms.TreeViewEventHandler(this.tvReports_AfterSelect);
            this.tvReports.NodeMouseClick += new System.Windows.Forms.TreeNodeMouseClickEventHandler(this.tvReports_NodeMouseClick);
            // 
            // ilReports
            // 
            this.ilReports.ImageStream = (System.Windows.Forms.ImageListStreamer)(resources.GetObject("ilReports.ImageStream"));
            this.ilReports.TransparentColor = System.Drawing.Color.Transparent;
            this.ilReports.Images.SetKeyName(0, "folder");
            this.ilReports.Images.SetKeyName(1, "report");
            this.ilReports.Images.SetKeyName(2, "userReport");
            // 
            // tcOLAP
            // 
            this.tcOLAP.Appearance = System.Windows.Forms.TabAppearance.Buttons;
            this.tcOLAP.Controls.Add(this.tabGrid);
            this.tcOLAP.Controls.Add(this.tabChart);
            this.tcOLAP.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tcOLAP.Location = new System.Drawing.Point(0, 25);
            this.tcOLAP.Name = "tcOLAP";
            this.tcOLAP.SelectedIndex = 0;
            this.tcOLAP.Size = new System.Drawing.Size(524, 504);
            this.tcOLAP.TabIndex = 2;
            // 
            // tabGrid
            // 
            this.tabGrid.BackColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.tabGrid.Controls.Add(this.TolapGrid1);
            this.tabGrid.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)204));
            this.tabGrid.Location = new System.Drawing.Point(4, 25);
            this.tabGrid.Name = "tabGrid";
            this.tabGrid.Padding = new System.Windows.Forms.Padding(3);
            this.tabGrid.Size = new System.Drawing.Size(516, 475);
            this.tabGrid.TabIndex = 0;
            this.tabGrid.Text = "Grid";
            // 
            // TolapGrid1
            // 
            this.TolapGrid1.OLAPGridSettings.Background = System.Drawing.SystemColors.Control;
            this.TolapGrid1.OLAPGridSettings.CellData.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)204));
            this.TolapGrid1.OLAPGridSettings.CellData.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapGrid1.OLAPGridSettings.CellData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapGrid1.OLAPGridSettings.CellMember.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapGrid1.OLAPGridSettings.CellMember.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapGrid1.DecimalSeparator = default;
            this.TolapGrid1.OLAPGridSettings.DefaultRowHeight = 21;
            this.TolapGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TolapGrid1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.TolapGrid1.OLAPGridSettings.CellDataTotal.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapGrid1.OLAPGridSettings.CellDataTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapGrid1.ForeColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.TolapGrid1.OLAPGridSettings.LineColor = System.Drawing.Color.Silver;
            this.TolapGrid1.GridLineWidth = 1.5F;
            this.TolapGrid1.Location = new System.Drawing.Point(3, 3);
            this.TolapGrid1.Name = "TolapGrid1";
            this.TolapGrid1.ReadOnly = false;
            this.TolapGrid1.OLAPGridSettings.CellMember.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapGrid1.OLAPGridSettings.CellMember.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapGrid1.RowHeaderWidth = 200F;
            this.TolapGrid1.ShowGridLines = true;
            this.TolapGrid1.ShowHeader = true;
            this.TolapGrid1.OLAPGridSettings.CellData.AllowHyphernation = true;
            this.TolapGrid1.TotalRowHeaderWidth = 200F;
            this.TolapGrid1.Units = SydeMex.Common.TUnits.Pixel;
            this.TolapGrid1.OLAPPanelSettings.WidthTree = 0;
            this.TolapGrid1.ZoomFactor = 1F;
            // 
            // tabChart
            // 
            this.tabChart.BackColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.tabChart.Controls.Add(this.TolapChart1);
            this.tabChart.Location = new System.Drawing.Point(4, 25);
            this.tabChart.Name = "tabChart";
            this.tabChart.Padding = new System.Windows.Forms.Padding(3);
            this.tabChart.Size = new System.Drawing.Size(516, 475);
            this.tabChart.TabIndex = 1;
            this.tabChart.Text = "Chart";
            // 
            // TolapChart1
            // 
            this.TolapChart1.OLAPGridSettings.Background = System.Drawing.SystemColors.Control;
            this.TolapChart1.OLAPGridSettings.CellData.Font = new System.Drawing.Font("Segoe UI Symbol", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)204));
            this.TolapChart1.OLAPGridSettings.CellData.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapChart1.OLAPGridSettings.CellData.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapChart1.OLAPGridSettings.CellMember.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapChart1.OLAPGridSettings.CellMember.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapChart1.OLAPGridSettings.CellMemberTotal.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapChart1.OLAPGridSettings.CellMemberTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapChart1.DecimalSeparator = default;
            this.TolapChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TolapChart1.DockContainerType = SydeMex.WinForms.GridChart.TDockContainerType.Tabbed;
            this.TolapChart1.Font = new System.Drawing.Font("Segoe UI", 9f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Pixel);
            this.TolapChart1.OLAPGridSettings.CellDataTotal.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapChart1.OLAPGridSettings.CellDataTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapChart1.ForeColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.TolapChart1.OLAPGridSettings.LineColor = System.Drawing.Color.LightGray;
            this.TolapChart1.GridLineWidth = 1.5F;
            this.TolapChart1.Location = new System.Drawing.Point(3, 3);
            this.TolapChart1.Name = "TolapChart1";
            this.TolapChart1.ReadOnly = false;
            this.TolapChart1.OLAPGridSettings.CellMember.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapChart1.OLAPGridSettings.CellMember.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapChart1.OLAPGridSettings.CellMemberTotal.Background = System.Drawing.SystemColors.ControlLightLight;
            this.TolapChart1.OLAPGridSettings.CellMemberTotal.ForeColor = System.Drawing.SystemColors.ControlText;
            this.TolapChart1.Size = new System.Drawing.Size(510, 469);
            this.TolapChart1.TabIndex = 2;
            this.TolapChart1.OLAPGridSettings.CellData.AllowHyphernation = true;
            this.TolapChart1.TotalRowHeaderWidth = 200F;
            this.TolapChart1.Units = SydeMex.Common.TUnits.Pixel;
            this.TolapChart1.ZoomFactor = 1F;
            // 
            // tsReportBar
            // 
            this.tsReportBar.BackColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.tsReportBar.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
            this.tsReportBar.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.tsReportLabel, this.ToolStripSeparator1, this.tsSaveReport, this.tsSaveToFile });
            this.tsReportBar.Location = new System.Drawing.Point(0, 0);
            this.tsReportBar.Name = "tsReportBar";
            this.tsReportBar.RenderMode = System.Windows.Forms.ToolStripRenderMode.Professional;
            this.tsReportBar.Size = new System.Drawing.Size(524, 25);
            this.tsReportBar.TabIndex = 0;
            this.tsReportBar.Text = "ToolStrip1";
            // 
            // tsReportLabel
            // 
            this.tsReportLabel.ForeColor = System.Drawing.Color.White;
            this.tsReportLabel.Name = "tsReportLabel";
            this.tsReportLabel.Size = new System.Drawing.Size(120, 22);
            this.tsReportLabel.Text = "SupportCalls Report";
            // 
            // ToolStripSeparator1
            // 
            this.ToolStripSeparator1.Name = "ToolStripSeparator1";
            this.ToolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsSaveReport
            // 
            this.tsSaveReport.AutoToolTip = false;
            this.tsSaveReport.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSaveReport.Image = (System.Drawing.Image)resources.GetObject("tsSaveReport.Image");
            this.tsSaveReport.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSaveReport.Name = "tsSaveReport";
            this.tsSaveReport.Size = new System.Drawing.Size(32, 22);
            this.tsSaveReport.Text = "Save Report";
            this.tsSaveReport.Click += new System.EventHandler(this.tsSaveReport_Click);
            // 
            // tsSaveToFile
            // 
            this.tsSaveToFile.AutoToolTip = false;
            this.tsSaveToFile.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSaveToFile.Image = (System.Drawing.Image)resources.GetObject("tsSaveToFile.Image");
            this.tsSaveToFile.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsSaveToFile.Name = "tsSaveToFile";
            this.tsSaveToFile.Size = new System.Drawing.Size(52, 22);
            this.tsSaveToFile.Text = "Save to File";
            this.tsSaveToFile.Click += new System.EventHandler(this.tsSaveToFile_Click);
            // 
            // TolapCube1
            // 
            this.TolapCube1.SubSetSeparator = ", ";
            this.TolapCube1.OnCalculateField += new SydeMex.WinForms.Desktop.TCalculateFieldEvent(TolapCube1_OnCalculateField);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)70), ((int)95), ((int)155));
            this.ClientSize = new System.Drawing.Size(792, 529);
            this.Controls.Add(this.SplitContainer1);
            this.Font = new System.Drawing.Font("Tahoma", 8.25F, ((System.Drawing.FontStyle)(System.Drawing.FontStyle.Regular)), System.Drawing.GraphicsUnit.Point, ((byte)0));
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "SupportCalls Reports";
            this.SplitContainer1.Panel1.ResumeLayout(false);
            this.SplitContainer1.Panel1.PerformLayout();
            this.SplitContainer1.Panel2.ResumeLayout(false);
            this.SplitContainer1.Panel2.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)this.SplitContainer1).EndInit();
            this.SplitContainer1.ResumeLayout(false);
            this.tcOLAP.ResumeLayout(false);
            this.tabGrid.ResumeLayout(false);
            this.tabChart.ResumeLayout(false);
            this.tsReportBar.ResumeLayout(false);
            this.tsReportBar.PerformLayout();
            this.ResumeLayout(false);
        }

        internal System.Windows.Forms.SplitContainer SplitContainer1;
        internal System.Windows.Forms.Label Label1;
        internal System.Windows.Forms.TreeView tvReports;
        internal System.Windows.Forms.TabControl tcOLAP;
        internal System.Windows.Forms.TabPage tabGrid;
        internal System.Windows.Forms.TabPage tabChart;
        internal System.Windows.Forms.ToolStrip tsReportBar;
        internal System.Windows.Forms.ToolStripLabel tsReportLabel;
        internal System.Windows.Forms.ToolStripSeparator ToolStripSeparator1;
        internal System.Windows.Forms.ToolStripButton tsSaveReport;
        internal System.Windows.Forms.ImageList ilReports;
        internal System.Windows.Forms.ToolStripButton tsSaveToFile;
        internal SydeMex.WinForms.Grid.TOLAPGrid TolapGrid1;
        internal SydeMex.WinForms.GridChart.TOLAPChart TolapChart1;
        internal SydeMex.WinForms.Desktop.TOLAPCube TolapCube1;
    }
}
