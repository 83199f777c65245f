#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web.Design {
#else
namespace SydeMex.WinForms.Desktop {
#endif
  partial class TCubeEditor {
    private System.ComponentModel.IContainer components = null;

    protected override void Dispose(bool disposing) {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Windows Form Designer generated code

    private void InitializeComponent() {
      this.components = new System.ComponentModel.Container();
      System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TCubeEditor));
      this.ssHelp = new System.Windows.Forms.StatusStrip();
      this.lbHelp = new System.Windows.Forms.ToolStripStatusLabel();
      this.toolStrip1 = new System.Windows.Forms.ToolStrip();
      this.tsbOK = new System.Windows.Forms.ToolStripButton();
      this.tsbApply = new System.Windows.Forms.ToolStripButton();
      this.tsbCancel = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbUndo = new System.Windows.Forms.ToolStripButton();
      this.tsbRedo = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator5 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbAutoStructured = new System.Windows.Forms.ToolStripButton();
      this.tsbAutoPlaced = new System.Windows.Forms.ToolStripButton();
      this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
      this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbMeasure = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbMeasureAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbMeasureDel = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbHierarchy = new System.Windows.Forms.ToolStripDropDownButton();
      this.tsbHierarchyAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbHierarchyUDAdd = new System.Windows.Forms.ToolStripMenuItem();
      this.toolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbHierarchyDel = new System.Windows.Forms.ToolStripMenuItem();
      this.tsbDelete = new System.Windows.Forms.ToolStripButton();
      this.toolStripSeparator3 = new System.Windows.Forms.ToolStripSeparator();
      this.tsbLearningMode = new System.Windows.Forms.ToolStripButton();
      this.tsbHome = new System.Windows.Forms.ToolStripButton();
      this.IL = new System.Windows.Forms.ImageList(this.components);
      this.splitContainer1 = new System.Windows.Forms.SplitContainer();
      this.panel1 = new System.Windows.Forms.Panel();
      this.pnBackTables = new System.Windows.Forms.Panel();
      this.panel2 = new System.Windows.Forms.Panel();
      this.panel3 = new System.Windows.Forms.Panel();
      this._CubeTables = new TCubeTables();
      this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
      this.panel4 = new System.Windows.Forms.Panel();
      this.btnMoreHelp = new System.Windows.Forms.Button();
      this.gbBrief = new System.Windows.Forms.GroupBox();
      this.tgLabel1 = new TgLabel();
      this.sptTree = new System.Windows.Forms.Splitter();
      this.pnTree = new System.Windows.Forms.Panel();
      this.groupBox1 = new System.Windows.Forms.GroupBox();
      this.CubeTreeView = new TCubeEditorTree();
      this.toolStrip2 = new System.Windows.Forms.ToolStrip();
      this.toolStripButton2 = new System.Windows.Forms.ToolStripButton();
      this.tsbCollapse = new System.Windows.Forms.ToolStripButton();
      this.ssHelp.SuspendLayout();
      this.toolStrip1.SuspendLayout();
      this.splitContainer1.Panel1.SuspendLayout();
      this.splitContainer1.SuspendLayout();
      this.panel1.SuspendLayout();
      this.pnBackTables.SuspendLayout();
      this.panel2.SuspendLayout();
      this.panel3.SuspendLayout();
      this.tableLayoutPanel1.SuspendLayout();
      this.panel4.SuspendLayout();
      this.gbBrief.SuspendLayout();
      this.pnTree.SuspendLayout();
      this.groupBox1.SuspendLayout();
      this.toolStrip2.SuspendLayout();
      this.SuspendLayout();
      // 
      // ssHelp
      // 
      this.ssHelp.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.lbHelp});
      this.ssHelp.LayoutStyle = System.Windows.Forms.ToolStripLayoutStyle.HorizontalStackWithOverflow;
      this.ssHelp.Location = new System.Drawing.Point(0, 450);
      this.ssHelp.Name = "ssHelp";
      this.ssHelp.ShowItemToolTips = true;
      this.ssHelp.Size = new System.Drawing.Size(794, 22);
      this.ssHelp.TabIndex = 0;
      // 
      // lbHelp
      // 
      this.lbHelp.Name = "lbHelp";
      this.lbHelp.Overflow = System.Windows.Forms.ToolStripItemOverflow.Never;
      this.lbHelp.Size = new System.Drawing.Size(70, 17);
      this.lbHelp.Text = "hint message";
      this.lbHelp.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
      this.lbHelp.TextDirection = System.Windows.Forms.ToolStripTextDirection.Horizontal;
      // 
      // toolStrip1
      // 
      this.toolStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsbOK,
        this.tsbApply,
        this.tsbCancel,
        this.toolStripSeparator1,
        this.tsbUndo,
        this.tsbRedo,
        this.toolStripSeparator5,
        this.tsbAutoStructured,
        this.tsbAutoPlaced,
        this.toolStripButton1,
        this.toolStripButton3,
        this.toolStripSeparator2,
        this.tsbMeasure,
        this.tsbHierarchy,
        this.tsbDelete,
        this.toolStripSeparator3,
        this.tsbLearningMode,
        this.tsbHome});
      this.toolStrip1.Location = new System.Drawing.Point(0, 0);
      this.toolStrip1.Name = "toolStrip1";
      this.toolStrip1.Size = new System.Drawing.Size(794, 25);
      this.toolStrip1.TabIndex = 2;
      this.toolStrip1.Text = "toolStrip1";
      // 
      // tsbOK
      // 
      this.tsbOK.Image = OLAPRes.Task;
      this.tsbOK.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbOK.Name = "tsbOK";
      this.tsbOK.Size = new System.Drawing.Size(54, 22);
      this.tsbOK.Text = "Finish";
      this.tsbOK.ToolTipText = "Save changes and close the Cube Editor";
      this.tsbOK.Click += new System.EventHandler(this.tsbOK_Click);
      // 
      // tsbApply
      // 
      this.tsbApply.Image = OLAPRes.Save;
      this.tsbApply.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbApply.Name = "tsbApply";
      this.tsbApply.Size = new System.Drawing.Size(54, 22);
      this.tsbApply.Text = "Apply";
      this.tsbApply.ToolTipText = "Save the cube structure";
      this.tsbApply.Visible = false;
      this.tsbApply.Click += new System.EventHandler(this.tsbApply_Click);
      // 
      // tsbCancel
      // 
      this.tsbCancel.Image = OLAPRes.Refresh_Cancel;
      this.tsbCancel.ImageAlign = System.Drawing.ContentAlignment.MiddleRight;
      this.tsbCancel.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCancel.Name = "tsbCancel";
      this.tsbCancel.Size = new System.Drawing.Size(59, 22);
      this.tsbCancel.Text = "Cancel";
      this.tsbCancel.ToolTipText = "Cancel any changes and close the editor";
      this.tsbCancel.Click += new System.EventHandler(this.tsbCancel_Click);
      // 
      // toolStripSeparator1
      // 
      this.toolStripSeparator1.Name = "toolStripSeparator1";
      this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
      // 
      // tsbUndo
      // 
      this.tsbUndo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbUndo.Image = OLAPRes.Undo;
      this.tsbUndo.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbUndo.Name = "tsbUndo";
      this.tsbUndo.Size = new System.Drawing.Size(23, 22);
      this.tsbUndo.Text = "Undo";
      this.tsbUndo.ToolTipText = "Undo the changes of the сube structure";
      this.tsbUndo.Click += new System.EventHandler(this.tsbUndo_Click);
      // 
      // tsbRedo
      // 
      this.tsbRedo.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbRedo.Image = OLAPRes.Redo;
      this.tsbRedo.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbRedo.Name = "tsbRedo";
      this.tsbRedo.Size = new System.Drawing.Size(23, 22);
      this.tsbRedo.Text = "Redo";
      this.tsbRedo.ToolTipText = "Redo the changes of the сube structure";
      this.tsbRedo.Click += new System.EventHandler(this.tsbRedo_Click);
      // 
      // toolStripSeparator5
      // 
      this.toolStripSeparator5.Name = "toolStripSeparator5";
      this.toolStripSeparator5.Size = new System.Drawing.Size(6, 25);
      // 
      // tsbAutoStructured
      // 
      this.tsbAutoStructured.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbAutoStructured.Image = OLAPRes.wizard;
      this.tsbAutoStructured.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAutoStructured.Name = "tsbAutoStructured";
      this.tsbAutoStructured.Size = new System.Drawing.Size(23, 22);
      this.tsbAutoStructured.Text = "Create the cube structure automatically if it is empty";
      this.tsbAutoStructured.Click += new System.EventHandler(this.tsbAutoStructured_Click);
      // 
      // tsbAutoPlaced
      // 
      this.tsbAutoPlaced.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbAutoPlaced.Image = OLAPRes.Usial1;
      this.tsbAutoPlaced.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbAutoPlaced.Name = "tsbAutoPlaced";
      this.tsbAutoPlaced.Size = new System.Drawing.Size(23, 22);
      this.tsbAutoPlaced.Text = "Autoplaced tables";
      this.tsbAutoPlaced.ToolTipText = "Layout the tables automatically";
      this.tsbAutoPlaced.Click += new System.EventHandler(this.tsbAutoPlaced_Click);
      // 
      // toolStripButton1
      // 
      this.toolStripButton1.Checked = true;
      this.toolStripButton1.CheckState = System.Windows.Forms.CheckState.Checked;
      this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButton1.Image = OLAPRes.ToBottom12;
      this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.White;
      this.toolStripButton1.Name = "toolStripButton1";
      this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
      this.toolStripButton1.Text = "toolStripButton1";
      this.toolStripButton1.ToolTipText = "Show/hide the Cube Structure Tree";
      this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
      // 
      // toolStripButton3
      // 
      this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.toolStripButton3.Image = OLAPRes.Properties;
      this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.White;
      this.toolStripButton3.Name = "toolStripButton3";
      this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
      this.toolStripButton3.Text = "toolStripButton3";
      this.toolStripButton3.ToolTipText = "Show/hide the Properties Panel";
      this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
      // 
      // toolStripSeparator2
      // 
      this.toolStripSeparator2.Name = "toolStripSeparator2";
      this.toolStripSeparator2.Size = new System.Drawing.Size(6, 25);
      // 
      // tsbMeasure
      // 
      this.tsbMeasure.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbMeasure.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsbMeasureAdd,
        this.toolStripMenuItem2,
        this.tsbMeasureDel});
      this.tsbMeasure.Enabled = false;
      this.tsbMeasure.Image = OLAPRes.MeasureFile;
      this.tsbMeasure.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbMeasure.Name = "tsbMeasure";
      this.tsbMeasure.Size = new System.Drawing.Size(29, 22);
      this.tsbMeasure.Text = "Measure";
      this.tsbMeasure.ToolTipText = "Create/delete the selected measure";
      // 
      // tsbMeasureAdd
      // 
      this.tsbMeasureAdd.Image = OLAPRes.MeasureFile;
      this.tsbMeasureAdd.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbMeasureAdd.Name = "tsbMeasureAdd";
      this.tsbMeasureAdd.Size = new System.Drawing.Size(354, 22);
      this.tsbMeasureAdd.Text = "Mark this item as a measure";
      // 
      // toolStripMenuItem2
      // 
      this.toolStripMenuItem2.Name = "toolStripMenuItem2";
      this.toolStripMenuItem2.Size = new System.Drawing.Size(351, 6);
      // 
      // tsbMeasureDel
      // 
      this.tsbMeasureDel.Image = OLAPRes.delgroup;
      this.tsbMeasureDel.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbMeasureDel.Name = "tsbMeasureDel";
      this.tsbMeasureDel.Size = new System.Drawing.Size(354, 22);
      this.tsbMeasureDel.Text = "Unmark this item by deleting the corresponding measure";
      // 
      // tsbHierarchy
      // 
      this.tsbHierarchy.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbHierarchy.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.tsbHierarchyAdd,
        this.tsbHierarchyUDAdd,
        this.toolStripMenuItem1,
        this.tsbHierarchyDel});
      this.tsbHierarchy.Enabled = false;
      this.tsbHierarchy.Image = OLAPRes.OrgChart;
      this.tsbHierarchy.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHierarchy.Name = "tsbHierarchy";
      this.tsbHierarchy.Size = new System.Drawing.Size(29, 22);
      this.tsbHierarchy.Text = "Hierarchy";
      this.tsbHierarchy.ToolTipText = "Create/delete the selected hierarchy";
      this.tsbHierarchy.MouseEnter += new System.EventHandler(this.tsbHierarchy_MouseEnter);
      // 
      // tsbHierarchyAdd
      // 
      this.tsbHierarchyAdd.Image = OLAPRes.hoAttribute;
      this.tsbHierarchyAdd.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbHierarchyAdd.Name = "tsbHierarchyAdd";
      this.tsbHierarchyAdd.Size = new System.Drawing.Size(358, 22);
      this.tsbHierarchyAdd.Text = "Mark this field as a hierarchy";
      // 
      // tsbHierarchyUDAdd
      // 
      this.tsbHierarchyUDAdd.Image = OLAPRes.hoUserDefined;
      this.tsbHierarchyUDAdd.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbHierarchyUDAdd.Name = "tsbHierarchyUDAdd";
      this.tsbHierarchyUDAdd.Size = new System.Drawing.Size(358, 22);
      this.tsbHierarchyUDAdd.Text = "Create a multilevel hierarchy";
      this.tsbHierarchyUDAdd.Visible = false;
      this.tsbHierarchyUDAdd.MouseEnter += new System.EventHandler(this.tsbHierarchy_MouseEnter);
      // 
      // toolStripMenuItem1
      // 
      this.toolStripMenuItem1.Name = "toolStripMenuItem1";
      this.toolStripMenuItem1.Size = new System.Drawing.Size(355, 6);
      // 
      // tsbHierarchyDel
      // 
      this.tsbHierarchyDel.Image = OLAPRes.delgroup;
      this.tsbHierarchyDel.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbHierarchyDel.Name = "tsbHierarchyDel";
      this.tsbHierarchyDel.Size = new System.Drawing.Size(358, 22);
      this.tsbHierarchyDel.Text = "Unmark this item by deleting the corresponding hierarchy";
      // 
      // tsbDelete
      // 
      this.tsbDelete.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbDelete.Enabled = false;
      this.tsbDelete.Image = OLAPRes.delgroup;
      this.tsbDelete.ImageTransparentColor = System.Drawing.Color.White;
      this.tsbDelete.Name = "tsbDelete";
      this.tsbDelete.Size = new System.Drawing.Size(23, 22);
      this.tsbDelete.Text = "toolStripButton3";
      this.tsbDelete.ToolTipText = "Delete the selected Cube element";
      this.tsbDelete.Click += new System.EventHandler(this.tsbDelete_Click);
      // 
      // toolStripSeparator3
      // 
      this.toolStripSeparator3.Name = "toolStripSeparator3";
      this.toolStripSeparator3.Size = new System.Drawing.Size(6, 25);
      // 
      // tsbLearningMode
      // 
      this.tsbLearningMode.Checked = true;
      this.tsbLearningMode.CheckState = System.Windows.Forms.CheckState.Checked;
      this.tsbLearningMode.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbLearningMode.Image = OLAPRes.book_active_directory;
      this.tsbLearningMode.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbLearningMode.Name = "tsbLearningMode";
      this.tsbLearningMode.Size = new System.Drawing.Size(23, 22);
      this.tsbLearningMode.Text = "Learning mode";
      this.tsbLearningMode.ToolTipText = "Show/hide the Learning Panel";
      this.tsbLearningMode.Click += new System.EventHandler(this.tsbLearningMode_Click);
      // 
      // tsbHome
      // 
      this.tsbHome.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
      this.tsbHome.Image = OLAPRes.Web;
      this.tsbHome.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbHome.Name = "tsbHome";
      this.tsbHome.Size = new System.Drawing.Size(23, 22);
      this.tsbHome.Text = "company syte";
      this.tsbHome.ToolTipText = "Open the CyriTia home page";
      this.tsbHome.Click += new System.EventHandler(this.tsbHome_Click);
      // 
      // IL
      // 
      this.IL.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("IL.ImageStream")));
      this.IL.TransparentColor = System.Drawing.Color.Transparent;
      this.IL.Images.SetKeyName(0, "Help.bmp");
      // 
      // splitContainer1
      // 
      this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.splitContainer1.Location = new System.Drawing.Point(0, 25);
      this.splitContainer1.Name = "splitContainer1";
      // 
      // splitContainer1.Panel1
      // 
      this.splitContainer1.Panel1.Controls.Add(this.panel1);
      // 
      // splitContainer1.Panel2
      // 
      this.splitContainer1.Panel2.MouseLeave += new System.EventHandler(this.tsi_MouseLeave);
      this.splitContainer1.Panel2.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tsbBtns_MouseMove);
      this.splitContainer1.Size = new System.Drawing.Size(794, 425);
      this.splitContainer1.SplitterDistance = 615;
      this.splitContainer1.TabIndex = 3;
      // 
      // panel1
      // 
      this.panel1.Controls.Add(this.pnBackTables);
      this.panel1.Controls.Add(this.sptTree);
      this.panel1.Controls.Add(this.pnTree);
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(615, 425);
      this.panel1.TabIndex = 0;
      // 
      // pnBackTables
      // 
      this.pnBackTables.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Stretch;
      this.pnBackTables.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
      this.pnBackTables.Controls.Add(this.panel2);
      this.pnBackTables.Dock = System.Windows.Forms.DockStyle.Fill;
      this.pnBackTables.Location = new System.Drawing.Point(205, 0);
      this.pnBackTables.Name = "pnBackTables";
      this.pnBackTables.Size = new System.Drawing.Size(410, 425);
      this.pnBackTables.TabIndex = 3;
      // 
      // panel2
      // 
      this.panel2.Controls.Add(this.panel3);
      this.panel2.Controls.Add(this.tableLayoutPanel1);
      this.panel2.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel2.Location = new System.Drawing.Point(0, 0);
      this.panel2.Name = "panel2";
      this.panel2.Size = new System.Drawing.Size(408, 423);
      this.panel2.TabIndex = 2;
      // 
      // panel3
      // 
      this.panel3.Controls.Add(this._CubeTables);
      this.panel3.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel3.Location = new System.Drawing.Point(0, 118);
      this.panel3.Name = "panel3";
      this.panel3.Size = new System.Drawing.Size(408, 305);
      this.panel3.TabIndex = 2;
      // 
      // _CubeTables
      // 
      this._CubeTables.AutoScroll = true;
      this._CubeTables.BackColor = System.Drawing.SystemColors.ControlDark;
      this._CubeTables.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this._CubeTables.Dock = System.Windows.Forms.DockStyle.Fill;
      this._CubeTables.Location = new System.Drawing.Point(0, 0);
      this._CubeTables.Name = "_CubeTables";
      this._CubeTables.Size = new System.Drawing.Size(408, 305);
      this._CubeTables.TabIndex = 0;
      this._CubeTables.Load += new System.EventHandler(this._CubeTables_Load);
      this._CubeTables.Scroll += new System.Windows.Forms.ScrollEventHandler(this._CubeTables_Scroll);
      this._CubeTables.SizeChanged += new System.EventHandler(this._CubeTables_SizeChanged);
      // 
      // tableLayoutPanel1
      // 
      this.tableLayoutPanel1.AutoSize = true;
      this.tableLayoutPanel1.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.tableLayoutPanel1.BackColor = System.Drawing.SystemColors.Control;
      this.tableLayoutPanel1.ColumnCount = 2;
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
      this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
      this.tableLayoutPanel1.Controls.Add(this.panel4, 1, 0);
      this.tableLayoutPanel1.Controls.Add(this.gbBrief, 0, 0);
      this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Top;
      this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
      this.tableLayoutPanel1.Name = "tableLayoutPanel1";
      this.tableLayoutPanel1.RowCount = 1;
      this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle());
      this.tableLayoutPanel1.Size = new System.Drawing.Size(408, 118);
      this.tableLayoutPanel1.TabIndex = 1;
      // 
      // panel4
      // 
      this.panel4.AutoSize = true;
      this.panel4.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.panel4.BackColor = System.Drawing.SystemColors.Control;
      this.panel4.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.panel4.Controls.Add(this.btnMoreHelp);
      this.panel4.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel4.Location = new System.Drawing.Point(375, 3);
      this.panel4.MaximumSize = new System.Drawing.Size(30, 0);
      this.panel4.MinimumSize = new System.Drawing.Size(30, 30);
      this.panel4.Name = "panel4";
      this.panel4.Size = new System.Drawing.Size(30, 112);
      this.panel4.TabIndex = 0;
      // 
      // btnMoreHelp
      // 
      this.btnMoreHelp.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.btnMoreHelp.BackgroundImageLayout = System.Windows.Forms.ImageLayout.Center;
      this.btnMoreHelp.Dock = System.Windows.Forms.DockStyle.Fill;
      this.btnMoreHelp.Image = OLAPRes.Help;
      this.btnMoreHelp.Location = new System.Drawing.Point(0, 0);
      this.btnMoreHelp.Name = "btnMoreHelp";
      this.btnMoreHelp.Size = new System.Drawing.Size(30, 112);
      this.btnMoreHelp.TabIndex = 0;
      this.btnMoreHelp.UseVisualStyleBackColor = true;
      this.btnMoreHelp.MouseLeave += new System.EventHandler(this.tsi_MouseLeave);
      this.btnMoreHelp.Click += new System.EventHandler(this.btnMoreHelp_Click);
      this.btnMoreHelp.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tsbBtns_MouseMove);
      // 
      // gbBrief
      // 
      this.gbBrief.AutoSize = true;
      this.gbBrief.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
      this.gbBrief.Controls.Add(this.tgLabel1);
      this.gbBrief.Dock = System.Windows.Forms.DockStyle.Fill;
      this.gbBrief.Location = new System.Drawing.Point(3, 3);
      this.gbBrief.Name = "gbBrief";
      this.gbBrief.Padding = new System.Windows.Forms.Padding(4, 0, 0, 0);
      this.gbBrief.Size = new System.Drawing.Size(366, 112);
      this.gbBrief.TabIndex = 1;
      this.gbBrief.TabStop = false;
      this.gbBrief.Text = "Info";
      // 
      // tgLabel1
      // 
      this.tgLabel1.AutoSize = true;
      this.tgLabel1.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
      this.tgLabel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tgLabel1.Location = new System.Drawing.Point(4, 13);
      this.tgLabel1.Name = "tgLabel1";
      this.tgLabel1.Size = new System.Drawing.Size(360, 99);
      this.tgLabel1.TabIndex = 0;
      this.tgLabel1.Text = resources.GetString("tgLabel1.Text");
      this.tgLabel1.WrapText = true;
      this.tgLabel1.SizeChanged += new System.EventHandler(this.tgLabel1_SizeChanged);
      // 
      // sptTree
      // 
      this.sptTree.Location = new System.Drawing.Point(200, 0);
      this.sptTree.MinSize = 0;
      this.sptTree.Name = "sptTree";
      this.sptTree.Size = new System.Drawing.Size(5, 425);
      this.sptTree.TabIndex = 2;
      this.sptTree.TabStop = false;
      // 
      // pnTree
      // 
      this.pnTree.Controls.Add(this.groupBox1);
      this.pnTree.Dock = System.Windows.Forms.DockStyle.Left;
      this.pnTree.Location = new System.Drawing.Point(0, 0);
      this.pnTree.Name = "pnTree";
      this.pnTree.Size = new System.Drawing.Size(200, 425);
      this.pnTree.TabIndex = 1;
      // 
      // groupBox1
      // 
      this.groupBox1.Controls.Add(this.CubeTreeView);
      this.groupBox1.Controls.Add(this.toolStrip2);
      this.groupBox1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.groupBox1.Location = new System.Drawing.Point(0, 0);
      this.groupBox1.Name = "groupBox1";
      this.groupBox1.Size = new System.Drawing.Size(200, 425);
      this.groupBox1.TabIndex = 0;
      this.groupBox1.TabStop = false;
      this.groupBox1.Text = "Cube struct";
      // 
      // CubeTreeView
      // 
      this.CubeTreeView.AllowDrop = true;
#if CYRITIA_WEB
      this.CubeTreeView.Already = false;
#endif
      this.CubeTreeView.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom) 
        | System.Windows.Forms.AnchorStyles.Left) 
        | System.Windows.Forms.AnchorStyles.Right)));
      this.CubeTreeView.ImageIndex = 0;
      this.CubeTreeView.ImageList = this.IL;
      this.CubeTreeView.KPIFill = true;
      this.CubeTreeView.Location = new System.Drawing.Point(5, 44);
      this.CubeTreeView.Name = "CubeTreeView";
      this.CubeTreeView.SelectedImageIndex = 0;
      this.CubeTreeView.Size = new System.Drawing.Size(191, 378);
      this.CubeTreeView.Sorted = true;
      this.CubeTreeView.TabIndex = 0;
      this.CubeTreeView.ToolTipEnabled = true;
      this.CubeTreeView.DragDrop += new System.Windows.Forms.DragEventHandler(this.CubeTreeView_DragDrop);
      this.CubeTreeView.DragOver += new System.Windows.Forms.DragEventHandler(this.CubeTreeView_DragOver);
      this.CubeTreeView.MouseMove += new System.Windows.Forms.MouseEventHandler(this.CubeTreeView_MouseMove);
      this.CubeTreeView.MouseLeave += new System.EventHandler(this.tsi_MouseLeave);
      this.CubeTreeView.BeforeSelect += new System.Windows.Forms.TreeViewCancelEventHandler(this.CubeTreeView_BeforeSelect);
      this.CubeTreeView.MouseDown += new System.Windows.Forms.MouseEventHandler(this.CubeTreeView_MouseDown);
      // 
      // toolStrip2
      // 
      this.toolStrip2.AccessibleRole = System.Windows.Forms.AccessibleRole.ToolTip;
      this.toolStrip2.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
        this.toolStripButton2,
        this.tsbCollapse});
      this.toolStrip2.Location = new System.Drawing.Point(3, 16);
      this.toolStrip2.Name = "toolStrip2";
      this.toolStrip2.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
      this.toolStrip2.Size = new System.Drawing.Size(194, 25);
      this.toolStrip2.TabIndex = 4;
      this.toolStrip2.Text = "Expand all";
      // 
      // toolStripButton2
      // 
      this.toolStripButton2.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.toolStripButton2.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton2.Image")));
      this.toolStripButton2.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.toolStripButton2.Name = "toolStripButton2";
      this.toolStripButton2.Size = new System.Drawing.Size(60, 22);
      this.toolStripButton2.Text = "Expand all";
      this.toolStripButton2.Click += new System.EventHandler(this.toolStripButton2_Click_1);
      // 
      // tsbCollapse
      // 
      this.tsbCollapse.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
      this.tsbCollapse.Image = ((System.Drawing.Image)(resources.GetObject("tsbCollapse.Image")));
      this.tsbCollapse.ImageTransparentColor = System.Drawing.Color.Magenta;
      this.tsbCollapse.Name = "tsbCollapse";
      this.tsbCollapse.Size = new System.Drawing.Size(64, 22);
      this.tsbCollapse.Text = "Collapse all";
      this.tsbCollapse.Click += new System.EventHandler(this.tsbCollapse_Click);
      // 
      // TCubeEditor
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.ClientSize = new System.Drawing.Size(794, 472);
      this.Controls.Add(this.splitContainer1);
      this.Controls.Add(this.toolStrip1);
      this.Controls.Add(this.ssHelp);
      this.Name = "TCubeEditor";
      this.Text = "Cube Editor";
      this.FormClosed += new System.Windows.Forms.FormClosedEventHandler(this.TCubeEditor_FormClosed);
      this.SizeChanged += new System.EventHandler(this.TCubeEditor_SizeChanged);
      this.Shown += new System.EventHandler(this.TCubeEditor_Shown);
      this.LocationChanged += new System.EventHandler(this.TCubeEditor_LocationChanged);
      this.ssHelp.ResumeLayout(false);
      this.ssHelp.PerformLayout();
      this.toolStrip1.ResumeLayout(false);
      this.toolStrip1.PerformLayout();
      this.splitContainer1.Panel1.ResumeLayout(false);
      this.splitContainer1.ResumeLayout(false);
      this.panel1.ResumeLayout(false);
      this.pnBackTables.ResumeLayout(false);
      this.panel2.ResumeLayout(false);
      this.panel2.PerformLayout();
      this.panel3.ResumeLayout(false);
      this.tableLayoutPanel1.ResumeLayout(false);
      this.tableLayoutPanel1.PerformLayout();
      this.panel4.ResumeLayout(false);
      this.gbBrief.ResumeLayout(false);
      this.gbBrief.PerformLayout();
      this.pnTree.ResumeLayout(false);
      this.groupBox1.ResumeLayout(false);
      this.groupBox1.PerformLayout();
      this.toolStrip2.ResumeLayout(false);
      this.toolStrip2.PerformLayout();
      this.ResumeLayout(false);
      this.PerformLayout();
    }

    #endregion

    private System.Windows.Forms.StatusStrip ssHelp;
    private System.Windows.Forms.ToolStrip toolStrip1;
    private System.Windows.Forms.SplitContainer splitContainer1;
    private System.Windows.Forms.Panel panel1;
    private System.Windows.Forms.ImageList IL;
    private System.Windows.Forms.ToolStripDropDownButton tsbMeasure;
    private System.Windows.Forms.ToolStripMenuItem tsbMeasureAdd;
    private System.Windows.Forms.ToolStripMenuItem tsbMeasureDel;
    private System.Windows.Forms.ToolStripDropDownButton tsbHierarchy;
    private System.Windows.Forms.ToolStripMenuItem tsbHierarchyAdd;
    private System.Windows.Forms.ToolStripMenuItem tsbHierarchyDel;
    private System.Windows.Forms.Panel pnTree;
    private System.Windows.Forms.GroupBox groupBox1;
    private System.Windows.Forms.Splitter sptTree;
    private TCubeEditorTree CubeTreeView;
    private System.Windows.Forms.ToolStripButton toolStripButton1;
    private System.Windows.Forms.Panel pnBackTables;
    private System.Windows.Forms.ToolStrip toolStrip2;
    private System.Windows.Forms.ToolStripButton toolStripButton2;
    private System.Windows.Forms.ToolStripButton tsbDelete;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator1;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator2;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator3;
    private System.Windows.Forms.ToolStripMenuItem tsbHierarchyUDAdd;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem1;
    private System.Windows.Forms.ToolStripSeparator toolStripMenuItem2;
    private System.Windows.Forms.ToolStripButton toolStripButton3;
    private System.Windows.Forms.ToolStripButton tsbOK;
    private System.Windows.Forms.ToolStripButton tsbApply;
    private System.Windows.Forms.ToolStripButton tsbCancel;
    private System.Windows.Forms.ToolStripSeparator toolStripSeparator5;
    private System.Windows.Forms.ToolStripButton tsbUndo;
    private System.Windows.Forms.ToolStripButton tsbRedo;
    private System.Windows.Forms.ToolStripButton tsbCollapse;
    private System.Windows.Forms.ToolStripButton tsbLearningMode;
    private System.Windows.Forms.ToolStripButton tsbHome;
    private System.Windows.Forms.Panel panel2;
    private System.Windows.Forms.TableLayoutPanel tableLayoutPanel1;
    private System.Windows.Forms.Panel panel4;
    private System.Windows.Forms.GroupBox gbBrief;
    private TgLabel tgLabel1;
    private System.Windows.Forms.Button btnMoreHelp;
    private System.Windows.Forms.Panel panel3;
    private System.Windows.Forms.ToolStripButton tsbAutoPlaced;
    private System.Windows.Forms.ToolStripStatusLabel lbHelp;
    private System.Windows.Forms.ToolStripButton tsbAutoStructured;
  }
}
