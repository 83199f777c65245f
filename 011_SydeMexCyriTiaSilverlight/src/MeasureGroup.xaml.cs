/*
 * A Silverlight user control that shows one group of measures as a row of PivotPanel children and
 * accepts dragged measures as a drop target. Init fills the container from measure names looked up
 * in the page's measures collection and keeps a copy of that list. AllowDrop checks the copy to
 * refuse a measure already in the group. Drop passes the move to a pivot helper inside a grid
 * batch, then queues pie-chart preparation. ExportPrepare relabels the group for export and moves
 * its panel to the end of its stack.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;

namespace SydeMex.CyriTia.Silverlight
{
	public partial class MeasureGroup : UserControl, IDragDropReceiver
	{
        /// <summary>
        /// Changes to either brush property are copied onto LayoutRoot by DoPropertiesChanged.
        /// </summary>
        public static readonly DependencyProperty PanelBackgroundProperty = DependencyProperty.Register("PanelBackground", typeof(Brush),
            typeof(MeasureGroup), new PropertyMetadata(DoPropertiesChanged));

        public static readonly DependencyProperty PanelBorderBrushProperty = DependencyProperty.Register("PanelBorderBrush", typeof(Brush),
            typeof(MeasureGroup), new PropertyMetadata(DoPropertiesChanged));

        private OLAPControl _page;

		public int Index { get; set; }

		public MeasureGroup()
		{
			// Required to initialize variables
			InitializeComponent();
		}

        private List<string> measuresList;
        /// <summary>
        /// Drop and AllowDrop rely on _page and measuresList, so this must run before the control
        /// takes part in drag and drop.
        /// </summary>
        internal void Init(List<string> list, int idx, OLAPControl page)
        {
            _page = page;
            Cnt.Children.Clear();
            // A non-empty group shows the rsDragMeasure text with a tighter margin, and an empty
            // one shows rsDragMeasure2.
            if (list.Count > 0)
            {
                lbDragHere.Text = _page.GetResStr("rsDragMeasure", "");
                lbDragHere.Margin = new Thickness(3, 2, 3, 2);
            }
            else
                lbDragHere.Text = _page.GetResStr("rsDragMeasure2", "");

            measuresList = list.ToList();
            foreach (var s in list)
            {
                var m = _page.measures[s];
                var p = new PivotPanel();
                // Each panel's position is the child count before it is added, so panels are
                // numbered 0, 1, 2 in list order.
                p.Init(m, Cnt.Children.Count, true, page);
                Cnt.Children.Add(p);
                p.ClearBackground();
            }
            Index = idx;
        }

        public Brush PanelBackground
        {
            set { SetValue(PanelBackgroundProperty, value); }
            get { return (Brush)GetValue(PanelBackgroundProperty); }
        }

        public Brush PanelBorderBrush
        {
            set { SetValue(PanelBorderBrushProperty, value); }
            get { return (Brush)GetValue(PanelBorderBrushProperty); }
        }

        private static void DoPropertiesChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
        {
            MeasureGroup mg = (MeasureGroup)d;
            if (e.Property == PanelBackgroundProperty && mg.LayoutRoot != null)
                mg.LayoutRoot.Background = e.NewValue as Brush;
            if (e.Property == PanelBorderBrushProperty && mg.LayoutRoot != null)
                mg.LayoutRoot.BorderBrush = e.NewValue as Brush;
        }

        void IDragDropReceiver.Drop(IDraggableObject draggedControl)
        {
            if (draggedControl.Measure != null)
            {
                TInternalGrid grid = _page.iGrid;
                // BeginInit and EndInit wrap the pivot action and the queued work so the grid
                // applies them as one batch.
                grid.Batch.BeginInit();
                Tools.DoPivotToGroupAction(_page, draggedControl.UniqueName, Index, draggedControl.Area, 999);
                grid.ProcessManager.Enqueue("Drop", () =>
                {
                    if (grid.ChartSet != null && grid.ChartSet.IsPieExist)
                        grid.PrepearToPie();
                });
                grid.Batch.EndInit();
            }
        }
        Rect IDragDropReceiver.AllowDrop(IDraggableObject draggedControl)
        {
            if (draggedControl.Measure == null)
                return Rect.Empty;
            // A measure already in the group gets Rect.Empty, which refuses the drop. Any other
            // measure gets this control's bounds relative to the page.
            if (!measuresList.Contains(draggedControl.Measure.UniqueName))
                return this.GetRect(_page);
            else
                return Rect.Empty;
        }

        internal static void ExportPrepare(FrameworkElement fe, int index)
        {
            MeasureGroup mg = (MeasureGroup)fe;
            if (mg.Cnt.Children.Count == 0)
            {
                // An empty group gets a blank label, and its layout is left unchanged.
                mg.lbDragHere.Text = "";
                return;
            }
            // index is zero-based, so group 0 is labelled "Series of the 1 chart:".
            mg.lbDragHere.Text = String.Format("Series of the {0} chart:", index + 1);
            // Removing and re-adding LayoutRoot makes it the last child of spMeasureGroup.
            mg.spMeasureGroup.Children.Remove(mg.LayoutRoot);
            mg.spMeasureGroup.Children.Add(mg.LayoutRoot);
        }
	}
}
