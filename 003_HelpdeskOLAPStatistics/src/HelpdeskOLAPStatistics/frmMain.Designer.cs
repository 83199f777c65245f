using System;
using System.Runtime.CompilerServices;

namespace HelpdeskOLAPStatistics
{
    public partial class frmMain : System.Windows.Forms.Form
    {
        [System.Diagnostics.DebuggerNonUserCode()]
        protected override void Dispose(bool disposing)
        {
            try
            {
                if (disposing && components != null)
                {
                    {
                        components.Dispose();
                    }
                }
            }
            finally
            {
                base.Dispose(disposing);
            }
        }

        private System.Windows.Forms.ImageList _ilReports;

        internal virtual System.Windows.Forms.ImageList ilReports
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ilReports;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ilReports = value;
            }
        }

        private SydeMex.WinForms.Desktop.TOLAPCube _TolapCube1;

        internal virtual SydeMex.WinForms.Desktop.TOLAPCube TolapCube1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TolapCube1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                SydeMex.WinForms.Desktop.TCalculateFieldEvent value1 = TolapCube1_OnCalculateField;
                if (_TolapCube1 != null)
                {
                    _TolapCube1.OnCalculateField -= value1;
                }
                _TolapCube1 = value;
                if (_TolapCube1 != null)
                {
                    _TolapCube1.OnCalculateField += value1;
                }
            }
        }

        private System.Windows.Forms.TabControl _tcOLAP;

        internal virtual System.Windows.Forms.TabControl tcOLAP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tcOLAP;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tcOLAP = value;
            }
        }

        private System.Windows.Forms.TabPage _tabGrid;

        internal virtual System.Windows.Forms.TabPage tabGrid
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tabGrid;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tabGrid = value;
            }
        }

        private SydeMex.WinForms.Grid.TOLAPGrid _TolapGrid1;

        internal virtual SydeMex.WinForms.Grid.TOLAPGrid TolapGrid1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TolapGrid1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TolapGrid1 = value;
            }
        }

        private System.Windows.Forms.TabPage _tabChart;

        internal virtual System.Windows.Forms.TabPage tabChart
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tabChart;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tabChart = value;
            }
        }

        private SydeMex.WinForms.GridChart.TOLAPChart _TolapChart1;

        internal virtual SydeMex.WinForms.GridChart.TOLAPChart TolapChart1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _TolapChart1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _TolapChart1 = value;
            }
        }

        private System.Windows.Forms.MenuStrip _MenuStrip1;

        internal virtual System.Windows.Forms.MenuStrip MenuStrip1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _MenuStrip1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _MenuStrip1 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _OptionsToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem OptionsToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OptionsToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _OptionsToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem1;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripMenuItem1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripMenuItem1 = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem2;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripMenuItem2;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripMenuItem2 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ExitToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem ExitToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ExitToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = ExitToolStripMenuItem_Click;
                if (_ExitToolStripMenuItem != null)
                {
                    _ExitToolStripMenuItem.Click -= value1;
                }

                _ExitToolStripMenuItem = value;
                if (_ExitToolStripMenuItem != null)
                {
                    _ExitToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _OpenOLAPViewToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem OpenOLAPViewToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OpenOLAPViewToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = OpenOLAPViewToolStripMenuItem_Click;
                if (_OpenOLAPViewToolStripMenuItem != null)
                {
                    _OpenOLAPViewToolStripMenuItem.Click -= value1;
                }

                _OpenOLAPViewToolStripMenuItem = value;
                if (_OpenOLAPViewToolStripMenuItem != null)
                {
                    _OpenOLAPViewToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _SaveOLAPViewToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem SaveOLAPViewToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SaveOLAPViewToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = SaveOLAPViewToolStripMenuItem_Click;
                if (_SaveOLAPViewToolStripMenuItem != null)
                {
                    _SaveOLAPViewToolStripMenuItem.Click -= value1;
                }

                _SaveOLAPViewToolStripMenuItem = value;
                if (_SaveOLAPViewToolStripMenuItem != null)
                {
                    _SaveOLAPViewToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _SaveOLAPViewAsToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem SaveOLAPViewAsToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SaveOLAPViewAsToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = SaveOLAPViewAsToolStripMenuItem_Click;
                if (_SaveOLAPViewAsToolStripMenuItem != null)
                {
                    _SaveOLAPViewAsToolStripMenuItem.Click -= value1;
                }

                _SaveOLAPViewAsToolStripMenuItem = value;
                if (_SaveOLAPViewAsToolStripMenuItem != null)
                {
                    _SaveOLAPViewAsToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripMenuItem3;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripMenuItem3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripMenuItem3;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripMenuItem3 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _CloseCubeToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem CloseCubeToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _CloseCubeToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = CloseCubeToolStripMenuItem_Click;
                if (_CloseCubeToolStripMenuItem != null)
                {
                    _CloseCubeToolStripMenuItem.Click -= value1;
                }

                _CloseCubeToolStripMenuItem = value;
                if (_CloseCubeToolStripMenuItem != null)
                {
                    _CloseCubeToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _ViewsToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem ViewsToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ViewsToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ViewsToolStripMenuItem = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _EmptyChartGridToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem EmptyChartGridToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _EmptyChartGridToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = EmptyChartGridToolStripMenuItem_Click;
                if (_EmptyChartGridToolStripMenuItem != null)
                {
                    _EmptyChartGridToolStripMenuItem.Click -= value1;
                }

                _EmptyChartGridToolStripMenuItem = value;
                if (_EmptyChartGridToolStripMenuItem != null)
                {
                    _EmptyChartGridToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _SynchronizeChartGridToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem SynchronizeChartGridToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SynchronizeChartGridToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = SynchronizeChartGridToolStripMenuItem_Click;
                if (_SynchronizeChartGridToolStripMenuItem != null)
                {
                    _SynchronizeChartGridToolStripMenuItem.Click -= value1;
                }

                _SynchronizeChartGridToolStripMenuItem = value;
                if (_SynchronizeChartGridToolStripMenuItem != null)
                {
                    _SynchronizeChartGridToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStrip _tsOLAP;

        internal virtual System.Windows.Forms.ToolStrip tsOLAP
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsOLAP;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _tsOLAP = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _tsOpenSchema;

        internal virtual System.Windows.Forms.ToolStripButton tsOpenSchema
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsOpenSchema;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = tsOpenSchema_Click;
                if (_tsOpenSchema != null)
                {
                    _tsOpenSchema.Click -= value1;
                }

                _tsOpenSchema = value;
                if (_tsOpenSchema != null)
                {
                    _tsOpenSchema.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _tsOpenView;

        internal virtual System.Windows.Forms.ToolStripButton tsOpenView
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsOpenView;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = tsOpenView_Click;
                if (_tsOpenView != null)
                {
                    _tsOpenView.Click -= value1;
                }

                _tsOpenView = value;
                if (_tsOpenView != null)
                {
                    _tsOpenView.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _tsSaveView;

        internal virtual System.Windows.Forms.ToolStripButton tsSaveView
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsSaveView;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = tsSaveView_Click;
                if (_tsSaveView != null)
                {
                    _tsSaveView.Click -= value1;
                }

                _tsSaveView = value;
                if (_tsSaveView != null)
                {
                    _tsSaveView.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _tsResetChartGrid;

        internal virtual System.Windows.Forms.ToolStripButton tsResetChartGrid
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsResetChartGrid;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = tsResetChartGrid_Click;
                if (_tsResetChartGrid != null)
                {
                    _tsResetChartGrid.Click -= value1;
                }

                _tsResetChartGrid = value;
                if (_tsResetChartGrid != null)
                {
                    _tsResetChartGrid.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripButton _tsSyncChartGrid;

        internal virtual System.Windows.Forms.ToolStripButton tsSyncChartGrid
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsSyncChartGrid;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = tsSyncChartGrid_Click;
                if (_tsSyncChartGrid != null)
                {
                    _tsSyncChartGrid.Click -= value1;
                }

                _tsSyncChartGrid = value;
                if (_tsSyncChartGrid != null)
                {
                    _tsSyncChartGrid.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sep1;

        internal virtual System.Windows.Forms.ToolStripSeparator sep1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _sep1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sep1 = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sep2;

        internal virtual System.Windows.Forms.ToolStripSeparator sep2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _sep2;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sep2 = value;
            }
        }

        private System.Windows.Forms.ToolStripSeparator _sep3;

        internal virtual System.Windows.Forms.ToolStripSeparator sep3
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _sep3;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _sep3 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _GenerateOfflineCubeToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem GenerateOfflineCubeToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _GenerateOfflineCubeToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = GenerateOfflineCubeToolStripMenuItem_Click;
                if (_GenerateOfflineCubeToolStripMenuItem != null)
                {
                    _GenerateOfflineCubeToolStripMenuItem.Click -= value1;
                }

                _GenerateOfflineCubeToolStripMenuItem = value;
                if (_GenerateOfflineCubeToolStripMenuItem != null)
                {
                    _GenerateOfflineCubeToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _LoadOfflineCubeToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem LoadOfflineCubeToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LoadOfflineCubeToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = LoadOfflineCubeToolStripMenuItem_Click;
                if (_LoadOfflineCubeToolStripMenuItem != null)
                {
                    _LoadOfflineCubeToolStripMenuItem.Click -= value1;
                }

                _LoadOfflineCubeToolStripMenuItem = value;
                if (_LoadOfflineCubeToolStripMenuItem != null)
                {
                    _LoadOfflineCubeToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator1;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator1 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _LoadReportViewFromFileToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem LoadReportViewFromFileToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _LoadReportViewFromFileToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = LoadReportViewFromFileToolStripMenuItem_Click;
                if (_LoadReportViewFromFileToolStripMenuItem != null)
                {
                    _LoadReportViewFromFileToolStripMenuItem.Click -= value1;
                }

                _LoadReportViewFromFileToolStripMenuItem = value;
                if (_LoadReportViewFromFileToolStripMenuItem != null)
                {
                    _LoadReportViewFromFileToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.OpenFileDialog _OpenFileDialog1;

        internal virtual System.Windows.Forms.OpenFileDialog OpenFileDialog1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _OpenFileDialog1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _OpenFileDialog1 = value;
            }
        }

        private System.Windows.Forms.SaveFileDialog _SaveFileDialog1;

        internal virtual System.Windows.Forms.SaveFileDialog SaveFileDialog1
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SaveFileDialog1;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _SaveFileDialog1 = value;
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _SaveCubeUncompressedToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem SaveCubeUncompressedToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _SaveCubeUncompressedToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = SaveCubeUncompressedToolStripMenuItem_Click;
                if (_SaveCubeUncompressedToolStripMenuItem != null)
                {
                    _SaveCubeUncompressedToolStripMenuItem.Click -= value1;
                }

                _SaveCubeUncompressedToolStripMenuItem = value;
                if (_SaveCubeUncompressedToolStripMenuItem != null)
                {
                    _SaveCubeUncompressedToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripMenuItem _PredefinedViewsToolStripMenuItem;

        internal virtual System.Windows.Forms.ToolStripMenuItem PredefinedViewsToolStripMenuItem
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _PredefinedViewsToolStripMenuItem;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = PredefinedViewsToolStripMenuItem_Click;
                if (_PredefinedViewsToolStripMenuItem != null)
                {
                    _PredefinedViewsToolStripMenuItem.Click -= value1;
                }

                _PredefinedViewsToolStripMenuItem = value;
                if (_PredefinedViewsToolStripMenuItem != null)
                {
                    _PredefinedViewsToolStripMenuItem.Click += value1;
                }
            }
        }

        private System.Windows.Forms.ToolStripSeparator _ToolStripSeparator2;

        internal virtual System.Windows.Forms.ToolStripSeparator ToolStripSeparator2
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _ToolStripSeparator2;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                _ToolStripSeparator2 = value;
            }
        }

        private System.Windows.Forms.ToolStripButton _tsPredefinedViews;

        internal virtual System.Windows.Forms.ToolStripButton tsPredefinedViews
        {
            [System.Diagnostics.DebuggerNonUserCode()]
            get
            {
                return _tsPredefinedViews;
            }
            [System.Diagnostics.DebuggerNonUserCode(), MethodImpl(MethodImplOptions.Synchronized)]
            set
            {
                EventHandler value1 = tsPredefinedViews_Click;
                if (_tsPredefinedViews != null)
                {
                    _tsPredefinedViews.Click -= value1;
                }

                _tsPredefinedViews = value;
                if (_tsPredefinedViews != null)
                {
                    _tsPredefinedViews.Click += value1;
                }
            }
        }


        // The menu, the tool bar and the Grid and Chart tabs (in that order: SynchronizeView selects
        // them by index) over one cube. frmMain_Resize places the tabs below the tool bar.
        [System.Diagnostics.DebuggerStepThrough()]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ilReports = new System.Windows.Forms.ImageList(this.components);
            this.TolapCube1 = new SydeMex.WinForms.Desktop.TOLAPCube();
            this.tcOLAP = new System.Windows.Forms.TabControl();
            this.tabGrid = new System.Windows.Forms.TabPage();
            this.TolapGrid1 = new SydeMex.WinForms.Grid.TOLAPGrid();
            this.tabChart = new System.Windows.Forms.TabPage();
            this.TolapChart1 = new SydeMex.WinForms.GridChart.TOLAPChart();
            this.MenuStrip1 = new System.Windows.Forms.MenuStrip();
            this.OptionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.OpenOLAPViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveOLAPViewToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveOLAPViewAsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator1 = new System.Windows.Forms.ToolStripSeparator();
            this.LoadReportViewFromFileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem1 = new System.Windows.Forms.ToolStripSeparator();
            this.LoadOfflineCubeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.GenerateOfflineCubeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SaveCubeUncompressedToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem2 = new System.Windows.Forms.ToolStripSeparator();
            this.CloseCubeToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripMenuItem3 = new System.Windows.Forms.ToolStripSeparator();
            this.ExitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.EmptyChartGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.SynchronizeChartGridToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.ToolStripSeparator2 = new System.Windows.Forms.ToolStripSeparator();
            this.PredefinedViewsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.tsOLAP = new System.Windows.Forms.ToolStrip();
            this.tsOpenSchema = new System.Windows.Forms.ToolStripButton();
            this.sep1 = new System.Windows.Forms.ToolStripSeparator();
            this.tsOpenView = new System.Windows.Forms.ToolStripButton();
            this.tsSaveView = new System.Windows.Forms.ToolStripButton();
            this.sep2 = new System.Windows.Forms.ToolStripSeparator();
            this.tsResetChartGrid = new System.Windows.Forms.ToolStripButton();
            this.tsSyncChartGrid = new System.Windows.Forms.ToolStripButton();
            this.sep3 = new System.Windows.Forms.ToolStripSeparator();
            this.tsPredefinedViews = new System.Windows.Forms.ToolStripButton();
            this.OpenFileDialog1 = new System.Windows.Forms.OpenFileDialog();
            this.SaveFileDialog1 = new System.Windows.Forms.SaveFileDialog();
            this.tcOLAP.SuspendLayout();
            this.tabGrid.SuspendLayout();
            this.tabChart.SuspendLayout();
            this.MenuStrip1.SuspendLayout();
            this.tsOLAP.SuspendLayout();
            this.SuspendLayout();
            //
            // MenuStrip1
            //
            this.MenuStrip1.Items.AddRange(new System.Windows.Forms.ToolStripItem[] { this.OptionsToolStripMenuItem, this.ViewsToolStripMenuItem });
            this.MenuStrip1.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip1.Name = "MenuStrip1";
            this.MenuStrip1.Size = new System.Drawing.Size(792, 24);
            this.OptionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.OpenOLAPViewToolStripMenuItem, this.SaveOLAPViewToolStripMenuItem, this.SaveOLAPViewAsToolStripMenuItem, this.ToolStripSeparator1,
                this.LoadReportViewFromFileToolStripMenuItem, this.ToolStripMenuItem1, this.LoadOfflineCubeToolStripMenuItem,
                this.GenerateOfflineCubeToolStripMenuItem, this.SaveCubeUncompressedToolStripMenuItem, this.ToolStripMenuItem2,
                this.CloseCubeToolStripMenuItem, this.ToolStripMenuItem3, this.ExitToolStripMenuItem });
            this.OptionsToolStripMenuItem.Name = "OptionsToolStripMenuItem";
            this.OptionsToolStripMenuItem.Text = "&Options";
            this.OpenOLAPViewToolStripMenuItem.Name = "OpenOLAPViewToolStripMenuItem";
            this.OpenOLAPViewToolStripMenuItem.Text = "&Open OLAP View...";
            this.SaveOLAPViewToolStripMenuItem.Name = "SaveOLAPViewToolStripMenuItem";
            this.SaveOLAPViewToolStripMenuItem.Text = "&Save OLAP View...";
            this.SaveOLAPViewAsToolStripMenuItem.Name = "SaveOLAPViewAsToolStripMenuItem";
            this.SaveOLAPViewAsToolStripMenuItem.Text = "Save OLAP View &As...";
            this.LoadReportViewFromFileToolStripMenuItem.Name = "LoadReportViewFromFileToolStripMenuItem";
            this.LoadReportViewFromFileToolStripMenuItem.Text = "Load Report View from &File...";
            this.LoadOfflineCubeToolStripMenuItem.Name = "LoadOfflineCubeToolStripMenuItem";
            this.LoadOfflineCubeToolStripMenuItem.Text = "&Load Offline Cube...";
            this.GenerateOfflineCubeToolStripMenuItem.Name = "GenerateOfflineCubeToolStripMenuItem";
            this.GenerateOfflineCubeToolStripMenuItem.Text = "&Generate Offline Cube...";
            this.SaveCubeUncompressedToolStripMenuItem.Name = "SaveCubeUncompressedToolStripMenuItem";
            this.SaveCubeUncompressedToolStripMenuItem.Text = "Save Cube &Uncompressed...";
            this.CloseCubeToolStripMenuItem.Name = "CloseCubeToolStripMenuItem";
            this.CloseCubeToolStripMenuItem.Text = "&Close Cube";
            this.ExitToolStripMenuItem.Name = "ExitToolStripMenuItem";
            this.ExitToolStripMenuItem.Text = "E&xit";
            this.ViewsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.EmptyChartGridToolStripMenuItem, this.SynchronizeChartGridToolStripMenuItem, this.ToolStripSeparator2, this.PredefinedViewsToolStripMenuItem });
            this.ViewsToolStripMenuItem.Name = "ViewsToolStripMenuItem";
            this.ViewsToolStripMenuItem.Text = "&Views";
            this.EmptyChartGridToolStripMenuItem.Name = "EmptyChartGridToolStripMenuItem";
            this.EmptyChartGridToolStripMenuItem.Text = "&Empty Chart and Grid";
            this.SynchronizeChartGridToolStripMenuItem.Name = "SynchronizeChartGridToolStripMenuItem";
            this.SynchronizeChartGridToolStripMenuItem.Text = "&Synchronize Chart and Grid";
            this.PredefinedViewsToolStripMenuItem.Name = "PredefinedViewsToolStripMenuItem";
            this.PredefinedViewsToolStripMenuItem.Text = "&Predefined Views...";
            //
            // tsOLAP
            //
            this.tsOLAP.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
                this.tsOpenSchema, this.sep1, this.tsOpenView, this.tsSaveView, this.sep2, this.tsResetChartGrid, this.tsSyncChartGrid, this.sep3, this.tsPredefinedViews });
            this.tsOLAP.Location = new System.Drawing.Point(0, 24);
            this.tsOLAP.Name = "tsOLAP";
            this.tsOLAP.Size = new System.Drawing.Size(792, 25);
            this.tsOpenSchema.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsOpenSchema.Name = "tsOpenSchema";
            this.tsOpenSchema.Text = "Load Offline Cube";
            this.tsOpenView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsOpenView.Name = "tsOpenView";
            this.tsOpenView.Text = "Open View";
            this.tsSaveView.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSaveView.Name = "tsSaveView";
            this.tsSaveView.Text = "Save View";
            this.tsResetChartGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsResetChartGrid.Name = "tsResetChartGrid";
            this.tsResetChartGrid.Text = "Empty";
            this.tsSyncChartGrid.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsSyncChartGrid.Name = "tsSyncChartGrid";
            this.tsSyncChartGrid.Text = "Synchronize";
            this.tsPredefinedViews.DisplayStyle = System.Windows.Forms.ToolStripItemDisplayStyle.Text;
            this.tsPredefinedViews.Name = "tsPredefinedViews";
            this.tsPredefinedViews.Text = "Predefined Views";
            //
            // tcOLAP
            //
            this.tcOLAP.Controls.Add(this.tabGrid);
            this.tcOLAP.Controls.Add(this.tabChart);
            this.tcOLAP.Location = new System.Drawing.Point(0, 49);
            this.tcOLAP.Name = "tcOLAP";
            this.tcOLAP.SelectedIndex = 0;
            this.tcOLAP.Size = new System.Drawing.Size(792, 517);
            this.tabGrid.Controls.Add(this.TolapGrid1);
            this.tabGrid.Name = "tabGrid";
            this.tabGrid.Text = "Grid";
            this.TolapGrid1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TolapGrid1.Name = "TolapGrid1";
            this.tabChart.Controls.Add(this.TolapChart1);
            this.tabChart.Name = "tabChart";
            this.tabChart.Text = "Chart";
            this.TolapChart1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TolapChart1.Name = "TolapChart1";
            //
            // frmMain
            //
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(792, 566);
            this.Controls.Add(this.tcOLAP);
            this.Controls.Add(this.tsOLAP);
            this.Controls.Add(this.MenuStrip1);
            this.MainMenuStrip = this.MenuStrip1;
            this.MinimumSize = new System.Drawing.Size(640, 480);
            this.Name = "frmMain";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Helpdesk OLAP Statistics";
            this.tcOLAP.ResumeLayout(false);
            this.tabGrid.ResumeLayout(false);
            this.tabChart.ResumeLayout(false);
            this.MenuStrip1.ResumeLayout(false);
            this.MenuStrip1.PerformLayout();
            this.tsOLAP.ResumeLayout(false);
            this.tsOLAP.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
    }
}
