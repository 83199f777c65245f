/*
 * Measure panel that shows a measure list, taken from the bound grid's factory, inside a
 * scrollable child panel. Assigning Grid calls InitList, which picks the layout from the grid's
 * CellsetMode. Grid mode shows a pptMeasure list through InitTableMode; chart mode shows a series
 * list plus a new-chart group docked at the bottom through InitChartMode. After binding, the
 * control subscribes to the grid's events and keeps the unsubscribe step in RefreshOnGridEvent,
 * which also runs on disposal. A change of analysis type rebuilds everything by assigning Grid
 * null and then the same grid again.
 */
using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using SydeMex.Common;
namespace SydeMex.WinForms
{
    /// <summary>
    /// Расширение стандартной панели выбора отображаемых мер, которое обеспечивает 
    /// возможность полноценного оформления заголовка по центру Грида.
    /// </summary>
    [DisplayName("CyriTia OLAP PivotMeasure")]
    [DefaultProperty("Grid")]
    [ToolboxBitmap(typeof(TPivotMeasure), "PivotMeasure.bmp")]
    [ToolboxItem(false)]
    public class TPivotMeasure : TPanelTransparent, ITAPPivotList
    {
        /// <summary>
        /// The current measure list. It is null until a grid is assigned, and again after Grid is
        /// set to null.
        /// </summary>
        private TAPSIMPLEList fPivotList;
        /// <summary>
        /// Created only in chart mode and docked at the bottom of this control.
        /// </summary>
        private TAPPivotNewGraphGroup fPivotItemsC;
        /// <summary>
        /// Unsubscribes from the grid captured when subscribing, then sets itself to null. It is
        /// null when nothing is subscribed.
        /// </summary>
        private Action RefreshOnGridEvent;
        /// <summary>
        /// The scroll panel hosting the list, kept so that later initialisations can dispose or
        /// reuse it.
        /// </summary>
        private TScrollablePivotList fScrollable;

        public TPivotMeasure()
            : base()
        {
            Disposed += new EventHandler(TPivotMeasure_Disposed);
        }

        void TPivotMeasure_Disposed(object sender, EventArgs e)
        {
            // Only the grid subscription is released here.
            if (RefreshOnGridEvent != null)
                RefreshOnGridEvent();
        }

        [Browsable(true)]
        public TOLAPControlGeneral Grid
        {
            get
            {
                if (fPivotList == null)
                    return null;
                return fPivotList.Grid;
            }
            set
            {
                // Order matters: the list is built or rebound first, then the old subscription is
                // released, and the new subscription goes to whatever grid the list now reports.
                // Assigning null unparents and drops the list without disposing it, and leaves no
                // subscription.
                if (value == Grid)
                    return;
                if (value != null)
                    InitList(value);
                else
                {
                    fPivotList.Parent = null;
                    fPivotList = null;
                }
                if (RefreshOnGridEvent != null)
                    RefreshOnGridEvent();
                if (Grid != null)
                {
                    Grid.OnGridEvent += Grid_OnGridEvent;
                    TOLAPControlGeneral grid = Grid;
                    // The closure captures the grid it subscribed to, so it detaches from that
                    // grid even after Grid has changed.
                    RefreshOnGridEvent = delegate
                    {
                        grid.OnGridEvent -= Grid_OnGridEvent;
                        grid = null;
                        RefreshOnGridEvent = null;
                    };
                }
            }
        }

        private void Grid_OnGridEvent(object sender, TGridEventArgs e)
        {
            TGridEventType eType = e.EventType;
            if (eType == TGridEventType.geAnalysisTypeChanged)
            {
                // Assigning null first empties fPivotList. The second assignment then reaches
                // InitList with no list, so it builds a fresh one for the grid's current
                // CellsetMode with a fresh subscription.
                TOLAPControlGeneral fGrid = Grid;
                Grid = null;
                Grid = fGrid;
            }
        }

        private void InitTableMode(TOLAPControlGeneral AGrid)
        {
            SuspendLayout();
            AutoScroll = false;
            // A single existing child is reused as the scroll panel, and its previous content is
            // disposed before the new list is set. Otherwise the children are cleared, any old
            // scroll panel is disposed, and a new one is created to fill this control.
            if (Controls.Count == 1)
            {
                fScrollable = Controls[0] as TScrollablePivotList;
                IDisposable content = fScrollable.ContentList;
                if (content != null)
                    content.Dispose();
                fScrollable.ContentList = fPivotList;
            }
            else
            {
                if (Controls.Count != 0)
                    Controls.Clear();
                if (fScrollable != null)
                    fScrollable.Dispose();
                fScrollable = new TScrollablePivotList(fPivotList);
                fScrollable.Parent = this;
                fScrollable.AutoSize = true;
                fScrollable.Dock = DockStyle.Fill;
            }
            // Parenting, undocking, binding and sizing are grouped inside the list's
            // BeginLayout/EndLayout pair.
            fPivotList.BeginLayout();
            fPivotList.Parent = fScrollable;
            fPivotList.Dock = DockStyle.None;
            fPivotList.Init(AGrid);
            fScrollable.Width = Width;
            fScrollable.Height = Height;
            fPivotList.EndLayout();
            ResumeLayout(false);
            // Grid now returns AGrid because the list was bound above, so drag-drop is registered
            // for the new list.
            Grid.PivotManager.AssignedDragDropMethods(fPivotList);
        }

        private void Grid_OnGridEvent2(object sender, TGridEventArgs e)
        {
            if (e.EventType != TGridEventType.geEndUpdate)
                return;
            InitTableMode(e.Grid as TOLAPControlGeneral);
        }

        private void listBox1_DrawItem(object sender, DrawItemEventArgs e)
        {
            e.DrawBackground();
            TMeasure tMeasure = (sender as ListBox).Items[e.Index] as TMeasure;
            TDrawDataAdvanced tDrawDataAdvanced = new TDrawDataAdvanced(new TSettings(), true);
            tDrawDataAdvanced.TextSTART = tMeasure.DisplayName;
            tDrawDataAdvanced.MarginTop = e.Bounds.Y;
            TDrawRouting.DrawTextImage(e.Graphics, tDrawDataAdvanced);
            e.DrawFocusRectangle();
        }

        private void listBox1_MeasureItem(object sender, MeasureItemEventArgs e)
        {
            e.ItemHeight = 20;
        }

        private void InitChartMode(TOLAPControlGeneral AGrid)
        {
            TPivotManager pivotManager = AGrid.PivotManager;
            AutoScroll = false;
            // A single existing child is reused as the scroll panel; otherwise a new one is
            // created, as in table mode.
            if (Controls.Count == 1)
            {
                fScrollable = Controls[0] as TScrollablePivotList;
                fScrollable.ContentList = fPivotList;
            }
            else
            {
                if (Controls.Count != 0)
                    Controls.Clear();
                if (fScrollable != null)
                    fScrollable.Dispose();
                fScrollable = new TScrollablePivotList(fPivotList);
                fScrollable.Parent = this;
                fScrollable.AutoSize = true;
                fScrollable.Dock = DockStyle.Fill;
            }
            fPivotList.BeginLayout();
            fPivotList.Dock = DockStyle.None;
            fPivotList.Location = new System.Drawing.Point(0, 0);
            // The list gets the pptListListSeries/pptListSeries type pair and is bound to the grid
            // before being parented into the scroll panel.
            fPivotList.Init(TPivotPanelType.pptListListSeries, TPivotPanelType.pptListSeries);
            fPivotList.Init(AGrid);
            fPivotList.Parent = fScrollable;
            fScrollable.Width = Width;
            fScrollable.Height = Height;
            fPivotList.EndLayout();
            Grid.PivotManager.AssignedDragDropMethods(fPivotList);
            // A new group is created on each chart-mode initialisation, named from the rsNewChat
            // resource string. It is bound to the grid and registered for drag-drop like the list.
            fPivotItemsC = new TAPPivotNewGraphGroup();
            fPivotItemsC.Name = RadarUtils.GetResStr("rsNewChat");
            fPivotItemsC.Parent = this;
            fPivotItemsC.Dock = DockStyle.Bottom;
            fPivotItemsC.Init(Grid);
            Grid.PivotManager.AssignedDragDropMethods(fPivotItemsC);
        }

        private void InitList(TOLAPControlGeneral AGrid)
        {
            // An existing list already bound to AGrid needs nothing. A list bound to no grid is
            // only bound, without rebuilding the layout.
            if (fPivotList != null)
            {
                if (fPivotList.Grid == AGrid)
                    return;
                if (fPivotList.Grid == null)
                {
                    fPivotList.Init(AGrid);
                    return;
                }
            }
            SuspendLayout();
            if (fPivotList != null)
                fPivotList.Clear();
            // Otherwise the old list is cleared and a new one is fetched from AGrid's factory, so
            // each rebuild starts from a fresh list.
            fPivotList = AGrid.InstanceFabrica.GetMeasureList();
            TCellsetMode cellsetMode = AGrid.CellsetMode;
            if (cellsetMode == TCellsetMode.cmGrid)
            {
                fPivotList.Init(TPivotPanelType.pptMeasure, TPivotPanelType.pptMeasure);
                InitTableMode(AGrid);
            }
            else
            {
                // Only grid and chart modes are handled; any other mode throws.
                if (cellsetMode != TCellsetMode.cmChart)
                    throw new Exception("UnKnown type of TCellsetMode");
                fPivotList.Init(TPivotPanelType.pptListListSeries, TPivotPanelType.pptListSeries);
                InitChartMode(AGrid);
            }
            ResumeLayout(false);
        }

        internal TPivotPanelType PivotPanelType
        {
            get
            {
                // Returns pptNone when no list exists.
                if (fPivotList == null)
                    return TPivotPanelType.pptNone;
                return fPivotList.ListType;
            }
        }

        /// <summary>
        /// Explicit interface member that forwards to the control's own Parent.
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
    }
}
