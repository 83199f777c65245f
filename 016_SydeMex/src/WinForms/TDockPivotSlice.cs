/*
 * A dockable panel that shows an OLAP grid's own tool strip at its top and exposes the grid's
 * inner control through the mediator interface. The grid constructor runs the private constructor
 * first, then wraps the grid's strip in a transparent top panel and hooks the chart-reset button
 * and disposal cleanup. The designer-built strip is detached in the private constructor, so its
 * buttons exist but are not shown on this panel. Closing, Clear and disposal drop the grid
 * reference, so handlers that use the grid expect to run before these.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Docking;
using WeifenLuo.WinFormsUI.Docking;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Docking content for one grid, with the mediator members implemented explicitly so they are
    /// reachable only through the interface.
    /// </summary>
    internal class TDockPivotSlice: TDockContent, IMediator
    {
        private TOLAPControlGeneral cgridMain;
        private Common.TPanelTransparent pnToolboxInner;
        /// <summary>
        /// Parent of the grid's inner control, saved when it is extracted; used both to put the
        /// control back and to tell whether it is out.
        /// </summary>
        private Control parentInner;
        private ToolStrip tsMain;
        /// <summary>
        /// Set only by the grid constructor, where the panel receives the grid's tool strip.
        /// </summary>
        internal System.Windows.Forms.Control pnToolbox { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.pnToolboxInner;} }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TDockPivotSlice()
        {
            InitializeComponent();
            this.OnBeforClose += new EventHandler(this.TDockChart_OnBeforClose);
            this.ShowHint = DockState.Document;

            // The designer strip leaves the form here but stays referenced by the field, so the
            // disposed handler can still clear its items.
            this.tsMain.Parent = null;
            this.IsPersistStringByNameInner = false;
        }

        private Panel pnContent;
        internal System.Windows.Forms.Panel ContentPanel { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.pnContent;} }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TDockPivotSlice(TOLAPControlGeneral AGrid)
            : this()
        {
            this.cgridMain = AGrid;

            this.tsbZoomReset.Click += new EventHandler(this.tsbZoomReset_Click);

            // Removing before adding keeps this handler attached at most once to the grid's
            // settings event.
            this.cgridMain.OLAPGridSettingsGeneral.OnChangedIsStandardMenu -= new EventHandler(this.WMenuInner_OnChangedIsStandardMenu);
            this.cgridMain.OLAPGridSettingsGeneral.OnChangedIsStandardMenu += new EventHandler(this.WMenuInner_OnChangedIsStandardMenu);

            this.cgridMain.OLAPToolStrip.Dock = DockStyle.Fill;

            this.pnToolboxInner = new TPanelTransparent();
            this.pnToolboxInner.Dock = DockStyle.Top;
            // The top panel takes the strip's height so the strip, filling the panel, is shown at
            // its natural size.
            this.pnToolboxInner.Height = this.cgridMain.OLAPToolStrip.Height;
            this.pnToolboxInner.Controls.Add(this.cgridMain.OLAPToolStrip);

            this.Controls.Add(this.pnToolboxInner);

            // Same remove-then-add step, so the cleanup runs once per disposal.
            this.Disposed -= new EventHandler(this.TDockPivotGrid_Disposed);
            this.Disposed += new EventHandler(this.TDockPivotGrid_Disposed);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TDockPivotGrid_Disposed(object sender, EventArgs e)
        {
            // The grid's toolbar was already detached in Dispose, before child controls were
            // disposed; clearing again is harmless.
            pnToolboxInner.Controls.Clear();
            // The strip is not a child control after construction, so it may or may not be
            // disposed by now; its items are cleared only while it is alive.
            if (tsMain != null && !tsMain.IsDisposed)
            {
                tsMain.Items.Clear();
            }
            cgridMain = null;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            // Detach the grid's toolbar before child controls are disposed, so it survives.
            if (disposing && pnToolboxInner != null) pnToolboxInner.Controls.Clear();
            base.Dispose(disposing);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TDockChart_OnMouseMove()
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void WMenuInner_OnChangedIsStandardMenu(object sender, EventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbZoomReset_Click(object sender, EventArgs e)
        {
            // Uses the grid directly, so this applies only while a grid is attached.
            cgridMain.ResetAllChart();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void TDockChart_OnBeforClose(object sender, EventArgs e)
        {
            // Detaches the grid control from its current parent before the reference is dropped.
            if (cgridMain != null) cgridMain.Parent = null;
            cgridMain = null;

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbSettings_Click(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbCustom_Click(object sender, EventArgs e)
        {
        }



        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbAdd_Click(object sender, EventArgs e)
        {
            // Shows a fixed text and changes nothing.
            MessageBox.Show("chart.ChartsInternalGrid.SettingsPool.Clear();");
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void toolStripButton1_Click(object sender, EventArgs e)
        {
            // Appearance is reset first, then the grid is told its settings changed, then it
            // repaints, so the repaint sees the reset values.
            cgridMain.OLAPPivotAppearanceGeneral.Reset();
            cgridMain.ChangedSettings();
            cgridMain.Refresh();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tsbZoomInWidth_Click(object obj)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbZoomOutWidth_Click(object obj)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        void toolStripButton3_Click(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void SetPropertyGridInstance(PropertyGrid pg)
        {
            // The property grid edits the grid's appearance object itself, not a copy made here.
            pg.SelectedObject = cgridMain.OLAPPivotAppearanceGeneral;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void toolStripButton2_Click(object sender, EventArgs e)
        {
            cgridMain.ResetAll();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbResize_Click(object sender, EventArgs e)
        {
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        void tsbResetAll_Click(object sender, EventArgs e)
        {
            // Same action as toolStripButton2, which resets the whole grid.
            toolStripButton2_Click(sender, e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override string GetPersistString()
        {
            return base.GetPersistString();
        }
        string IMediator.Text { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.Text; } }
        Image IMediator.Image { [MethodImpl(MethodImplOptions.NoInlining)] get { return this.Image; } }
        /// <summary>
        /// Returns the grid's inner control, not the grid wrapper.
        /// </summary>
        Control IMediator.Item { [MethodImpl(MethodImplOptions.NoInlining)] get { return cgridMain.InternalGrid; } }
        bool IMediator.IsExtracted
        {
            // Compares the inner grid's parent with the parent saved from it when it was
            // detached; before any detach nothing is saved and the grid is in place.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return parentInner != null && cgridMain.InternalGrid.Parent != parentInner; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // True saves the current parent and unparents the control; false restores the
                // saved parent. Setting true twice saves null the second time, so the getter then
                // reads false and a later false leaves the control without a parent.
                if (value) { parentInner = cgridMain.InternalGrid.Parent; cgridMain.InternalGrid.Parent = null; }
                else cgridMain.InternalGrid.Parent = parentInner;
            }
        }
        /// <summary>
        /// Always reports the grid type.
        /// </summary>
        TPivotTypeInner IMediator.PanelType { [MethodImpl(MethodImplOptions.NoInlining)] get { return TPivotTypeInner.Grid; } }
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Clear()
        {
            // Drops both references without moving any control.
            this.cgridMain = null;
            parentInner = null;
        }
        /// <summary>
        /// Builds the strip with its buttons and a content panel that fills the client area; the
        /// chart-reset click is wired by the grid constructor instead.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(TDockPivotGrid));
            this.tsMain = new System.Windows.Forms.ToolStrip();
            this.tsbSettings = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton3 = new System.Windows.Forms.ToolStripButton();
            this.tsbCustom = new System.Windows.Forms.ToolStripButton();
            this.toolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsbAdd = new System.Windows.Forms.ToolStripButton();
            this.toolStripButton1 = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomInWidth = new System.Windows.Forms.ToolStripButton();
            this.tsbZoomOutWidth = new System.Windows.Forms.ToolStripDropDownButton();
            this.tsbZoomReset = new System.Windows.Forms.ToolStripButton();
            this.tsbResetAll = new System.Windows.Forms.ToolStripButton();
            this.pnContent = new System.Windows.Forms.Panel();
            this.tsMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // tsMain
            // 
            this.tsMain.GripStyle = System.Windows.Forms.ToolStripGripStyle.Hidden;
            this.tsMain.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.tsbSettings,
            this.toolStripButton3,
            this.tsbCustom,
            this.toolStripSeparator1,
            this.tsbAdd,
            this.toolStripButton1,
            this.tsbZoomInWidth,
            this.tsbZoomOutWidth,
            this.tsbZoomReset,
            this.tsbResetAll});
            this.tsMain.Location = new System.Drawing.Point(0, 0);
            this.tsMain.Name = "toolStrip1";
            this.tsMain.RenderMode = System.Windows.Forms.ToolStripRenderMode.System;
            this.tsMain.Size = new System.Drawing.Size(558, 25);
            this.tsMain.TabIndex = 1;
            this.tsMain.Text = "toolStrip1";
            // 
            // tsbSettings
            // 
            this.tsbSettings.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbSettings.Image = ((System.Drawing.Image)(resources.GetObject("tsbSettings.Image")));
            this.tsbSettings.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbSettings.Name = "tsbSettings";
            this.tsbSettings.Size = new System.Drawing.Size(50, 22);
            this.tsbSettings.Text = "Settings";
            this.tsbSettings.Click += new System.EventHandler(this.tsbSettings_Click);
            // 
            // toolStripButton3
            // 
            this.toolStripButton3.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton3.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton3.Image")));
            this.toolStripButton3.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton3.Name = "toolStripButton3";
            this.toolStripButton3.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton3.Text = "toolStripButton3";
            this.toolStripButton3.Click += new System.EventHandler(this.toolStripButton3_Click);
            // 
            // tsbCustom
            // 
            this.tsbCustom.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbCustom.Image = ((System.Drawing.Image)(resources.GetObject("tsbCustom.Image")));
            this.tsbCustom.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbCustom.Name = "tsbCustom";
            this.tsbCustom.Size = new System.Drawing.Size(47, 22);
            this.tsbCustom.Text = "Custom";
            this.tsbCustom.Click += new System.EventHandler(this.tsbCustom_Click);
            // 
            // toolStripSeparator1
            // 
            this.toolStripSeparator1.Name = "toolStripSeparator1";
            this.toolStripSeparator1.Size = new System.Drawing.Size(6, 25);
            // 
            // tsbAdd
            // 
            this.tsbAdd.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbAdd.Image = ((System.Drawing.Image)(resources.GetObject("tsbAdd.Image")));
            this.tsbAdd.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbAdd.Name = "tsbAdd";
            this.tsbAdd.Size = new System.Drawing.Size(44, 22);
            this.tsbAdd.Text = "Adding";
            this.tsbAdd.Click += new System.EventHandler(this.tsbAdd_Click);
            // 
            // toolStripButton1
            // 
            this.toolStripButton1.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Image;
            this.toolStripButton1.Image = ((System.Drawing.Image)(resources.GetObject("toolStripButton1.Image")));
            this.toolStripButton1.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.toolStripButton1.Name = "toolStripButton1";
            this.toolStripButton1.Size = new System.Drawing.Size(23, 22);
            this.toolStripButton1.Text = "toolStripButton1";
            this.toolStripButton1.Click += new System.EventHandler(this.toolStripButton1_Click);
            // 
            // tsbZoomInWidth
            // 
            this.tsbZoomInWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbZoomInWidth.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomInWidth.Image")));
            this.tsbZoomInWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomInWidth.Name = "tsbZoomInWidth";
            this.tsbZoomInWidth.Size = new System.Drawing.Size(49, 22);
            this.tsbZoomInWidth.Text = "InWidth";
            // 
            // tsbZoomOutWidth
            // 
            this.tsbZoomOutWidth.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbZoomOutWidth.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomOutWidth.Image")));
            this.tsbZoomOutWidth.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomOutWidth.Name = "tsbZoomOutWidth";
            this.tsbZoomOutWidth.Size = new System.Drawing.Size(66, 22);
            this.tsbZoomOutWidth.Text = "OutWidth";
            // 
            // tsbZoomReset
            // 
            this.tsbZoomReset.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbZoomReset.Image = ((System.Drawing.Image)(resources.GetObject("tsbZoomReset.Image")));
            this.tsbZoomReset.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbZoomReset.Name = "tsbZoomReset";
            this.tsbZoomReset.Size = new System.Drawing.Size(74, 22);
            this.tsbZoomReset.Text = "Reset Charts";
            // 
            // tsbResetAll
            // 
            this.tsbResetAll.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsbResetAll.Image = ((System.Drawing.Image)(resources.GetObject("tsbResetAll.Image")));
            this.tsbResetAll.ImageTransparentColor = System.Drawing.Color.Magenta;
            this.tsbResetAll.Name = "tsbResetAll";
            this.tsbResetAll.Size = new System.Drawing.Size(52, 22);
            this.tsbResetAll.Text = "Reset all";
            this.tsbResetAll.Click += new System.EventHandler(this.tsbResetAll_Click);
            // 
            // pnContent
            // 
            this.pnContent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnContent.Location = new System.Drawing.Point(0, 25);
            this.pnContent.Name = "panel1";
            this.pnContent.Size = new System.Drawing.Size(558, 321);
            this.pnContent.TabIndex = 2;
            // 
            // TDockPivotGrid
            // 
            this.ClientSize = new System.Drawing.Size(558, 346);
            this.Controls.Add(this.pnContent);
            this.Controls.Add(this.tsMain);
            this.DockAreas = ((DockAreas)(((((DockAreas.DockLeft | DockAreas.DockRight)
                        | DockAreas.DockTop)
                        | DockAreas.DockBottom)
                        | DockAreas.Document)));
            this.HideOnClose = true;
            this.Name = "TDockPivotGrid";
            this.ShowHint = WeifenLuo.WinFormsUI.Docking.DockState.Document;
            this.TabText = "OLAP Grid";
            this.Text = "OLAP Grid";
            this.tsMain.ResumeLayout(false);
            this.tsMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Toolbar items created in InitializeComponent; only some have click handlers attached.
        /// </summary>
        private ToolStripButton tsbSettings;
        private ToolStripButton tsbCustom;
        private ToolStripSeparator toolStripSeparator1;
        private ToolStripButton tsbAdd;
        private ToolStripButton tsbZoomInWidth;
        private ToolStripDropDownButton tsbZoomOutWidth;
        private ToolStripButton tsbZoomReset;
        private ToolStripButton tsbResetAll;
        private ToolStripButton toolStripButton1;
        private ToolStripButton toolStripButton3;
    }
}
