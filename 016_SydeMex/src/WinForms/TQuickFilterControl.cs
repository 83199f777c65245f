using System;
using System.Windows.Forms;

using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Panel that shows at most one quick-filter child, chosen from FilterData, and closes itself
    /// when that child raises OnCloseFilter.
    /// </summary>
    internal class TQuickFilterControl : TPanelTransparent, ITAPPivotList
    {
        private TOLAPControlGeneral FGrid;
        private IDescriptionable FData;
        private TQFMode FQFMode;

        public TQuickFilterControl()
        {
            InitializeComponent();

            Disposed += TQuickFilterControl_Disposed;
        }

        void TQuickFilterControl_Disposed(object sender, EventArgs e)
        {
            if (FGrid != null) FGrid = null;
            // Going through the FilterData setter rather than the field resolves the mode to None,
            // which removes the hosted filter control.
            FilterData = null;
        }

        public TOLAPControlGeneral Grid
        {
            get { return FGrid; }
            set
            {
                // Clearing FilterData before and after the swap empties the panel, so no filter
                // control built against a previous grid survives.
                if (FGrid != null) FilterData = null;
                if (FGrid != value) FGrid = value;
                if (FGrid != null) FilterData = null; 
            }
        }
        public IDescriptionable FilterData
        {
            get
            {
                return FData;
            }
            set
            {
                FData = value;

                // A measure selects Measure mode, a hierarchy or level selects Hierarchy mode, and
                // anything else, including null, selects None, which empties the panel.
                if (TDragDroper.ItsMeasure(FData))
                    QFMode = TQFMode.Measure;
                else if (TDragDroper.ItsHierOrLevel(FData))
                    QFMode = TQFMode.Hierarchy;
                else
                    QFMode = TQFMode.None;
            }
        }

        internal TOLAPControl OlapControl
        { 
            get 
            {
                // Null when the panel is empty or when its first child is not a TOLAPControl.
                if (Controls.Count == 0) return null;
                return Controls[0] as TOLAPControl; 
            }
        }

        internal TQFMode QFMode
        {
            get
            {
                // The mode is read back from the type of the first child, not from FQFMode.
                if (Controls.Count == 0) return TQFMode.None;

                if (Controls[0] is TMeasureFilterControl) return TQFMode.Measure;
                if (Controls[0] is THierarchyFilterControl) return TQFMode.Hierarchy;

                return TQFMode.None;
            }
            set
            {
                Control Control = null;

                switch (value)
                {
                    case TQFMode.Measure:
                        if(Controls.Count > 0) Control = Controls[0];
                        // When the current child already filters the same measure, it is reset
                        // with InitState(null) instead of being rebuilt.
                        if (Control is TMeasureFilterControl && ((TMeasureFilterControl)Control).Measure == FilterData)
                            ((TMeasureFilterControl)Control).InitState(null);
                        else
                        {
                            // The previous child is removed before the new control is built, so
                            // Controls[0] stays the only filter control.
                            Controls.Clear();
                            Control = new TMeasureFilterControl(FilterData as TMeasure, Grid);
                        }
                        break;
                    case TQFMode.Hierarchy:
                        Controls.Clear();
                        Control = new THierarchyFilterControl(FilterData as THierarchy, Grid);
                        break;
                    default:
                        Controls.Clear();
                        break;
                }

                // Control is non-null only in Measure and Hierarchy mode. Removing the handler
                // before adding it keeps a reused control from firing it twice.
                if (Control != null)
                {
                    (Control as TOLAPControl).OnCloseFilter -= TMeasureQuickFilterControl_OnCloseFilter;
                    (Control as TOLAPControl).OnCloseFilter += TMeasureQuickFilterControl_OnCloseFilter;
                    Control.Dock = DockStyle.Fill;
                    (Control as IOLAPGridParent).Init(Grid);
                    Controls.Add(Control);
                    // Grid is used without a check, so Grid must be set before FilterData is given
                    // a measure or hierarchy.
                    Grid.RefreshToolboxes();
                }
                FQFMode = value;
            }
        }

        /// <summary>
        /// Empties the panel, then hides the quick-filter area on the grid's dock panel.
        /// </summary>
        void TMeasureQuickFilterControl_OnCloseFilter(object sender, EventArgs e)
        {
            FilterData = null;
            Grid.OLAPDockPanel.ShowQuickFilter = false;
        }

        /// <summary>
        /// Explicit interface member that reads and writes the control's own Parent.
        /// </summary>
        Control ITAPPivotList.Parent
        {
            get
            {
                return Parent;
            }
            set
            {
                Parent = value;
            }
        }
        #region NamedComponents

        private System.ComponentModel.IContainer components;  // Required designer variable.

        protected override void Dispose(bool disposing)
        { // Clean up any resources being used.
            if (disposing && (components != null))
                components.Dispose();
            
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        { // Required method for Designer support - do not modify.
            components = new System.ComponentModel.Container();
        }
        #endregion
    }
}
