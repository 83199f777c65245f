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


        // Required by the Windows Form Designer
        private System.ComponentModel.IContainer components;
    }
}
