/*
 * Builds the chart-side view model for the colour, shape, size and details axes of an OLAP chart
 * and keeps it in step with that chart. The constructor subscribes to the chart's grid events. A
 * node rebuild regenerates the colour, shape and size member lists; each refresh cleans up the
 * previous items before replacing them and then announces the change. The shape and size lists are
 * cached and rebuilt lazily whenever a getter finds the cache cleared, which happens when the
 * selected axis item or the size mode changes. CleanUp must be called to detach from the chart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;

namespace SydeMex.WinForms
{
    public class VM_ChartAxisLayout : VM_AxisLayout<TChartAxesLayout>,
        IVM_SizeAxisLayout, IVM_ShapeAxisLayout, IVM_DetailsAxisLayout
    {
        /// <summary>
        /// Set once in the constructor and nulled by CleanUp. The refresh methods and
        /// GetSizeForValue dereference it without a check, so they only work between those two
        /// calls.
        /// </summary>
        internal TOLAPChartObsolete OLAPChart { get; private set; }

        /// <summary>
        /// The base notifies listeners first, then this override reacts to particular names. The
        /// refresh methods raise their own notifications through this same override, so their
        /// property names must not match a branch here or the calls would recurse.
        /// </summary>
        protected override void RaisePropertyChanged(string propertyName)
        {
            base.RaisePropertyChanged(propertyName);
            if (propertyName == "ColorBackAxisItem")
            {
                RefreshColorMembers();
                // RefreshColorMembers raises ColorAxisItems only when the internal grid exists.
                // This explicit raise makes sure listeners hear it even when the refresh returns
                // early.
                RaisePropertyChanged("ColorAxisItems");
            }
            if (propertyName == "DetailsAxisItems")
            {
                RefreshTooltipMembers();
            }
            if (propertyName == "SizeMode")
            {
                // A new size mode changes the marker sizes, so the cell set is rebuilt at once.
                // The rebuild is skipped while the chart is mid-update or has no cell set yet.
                if (!OLAPChart.IsUpdating && OLAPChart.CellSet != null)
                {
                    OLAPChart.CellSet.Rebuild();
                }
            }
        }

        internal VM_ChartAxisLayout(TChartAxesLayout gridAxisLayout, TOLAPChartObsolete aOLAPChart) : base(gridAxisLayout)
        {
            OLAPChart = aOLAPChart;
            // This subscription keeps the view model reachable from the chart until CleanUp
            // removes it.
            OLAPChart.OnGridEvent += OnGridEvent;
        }

        public override void CleanUp()
        {
            // Unsubscribing before the reference is dropped detaches the handler; the null check
            // lets CleanUp run a second time without failing.
            if (OLAPChart != null)
            {
                OLAPChart.OnGridEvent -= OnGridEvent;
            }
            OLAPChart = null;
            base.CleanUp();
        }

        private void OnGridEvent(object sender, TGridEventArgs args)
        {
            var eventType = args.EventType;
            // Only a node rebuild changes the set of chart members, so every other grid event is
            // ignored.
            if (eventType == SydeMex.Common.TGridEventType.geRebuildNodes)
            {
                RefreshColorMembers();
                RefreshShapeMembers();
                RefreshSizeMembers();
                RefreshTooltipMembers();
            }
        }

        private void RefreshColorMembers()
        {
            // Without the chart's internal grid there is nothing to read, so the previous list and
            // its notification are left as they are.
            if (OLAPChart.ChartsInternalGrid == null) { return; }
            RefreshBackItems();
            RaisePropertyChanged("ColorAxisItems");
        }

        private void RefreshShapeMembers()
        {
            if (OLAPChart.ChartsInternalGrid == null) { return; }
            if (_ShapeAxisItems != null)
            {
                // Each old item's CleanUp runs before the list is replaced; the list is always
                // rebuilt from scratch, never patched.
                _ShapeAxisItems.ForEach(x => x.CleanUp());
            }
            var lst = new List<VM_ShapeMember>();
            // A missing cell set or member collection yields an empty list rather than null, so
            // the getter won't retry until the cache is cleared again.
            if (OLAPChart.CellSet != null && OLAPChart.CellSet.ShapeChartMembers != null)
            {
                lst.AddRange(OLAPChart.CellSet.ShapeChartMembers.Select(cm => new VM_ShapeMember(cm)));
            }
            _ShapeAxisItems = lst;
            RaisePropertyChanged("ShapeAxisItems");
        }

        private void RefreshSizeMembers()
        {
            if (OLAPChart.ChartsInternalGrid == null) { return; }
            if (_SizeAxisItems != null)
            {
                _SizeAxisItems.ForEach(x => x.CleanUp());
            }
            var lst = new List<VM_SizeMember>();
            if (OLAPChart.CellSet != null && OLAPChart.CellSet.SizeChartMembers != null)
            {
                lst.AddRange(OLAPChart.CellSet.SizeChartMembers.Select(cm => new VM_SizeMember(cm)));
            }
            _SizeAxisItems = lst;
            RaisePropertyChanged("SizeAxisItems");
        }

        private void RefreshTooltipMembers()
        {
        }


        /// <summary>
        /// Kept as an alias that returns the base class's MembersWithColoredBackground.
        /// </summary>
        [Obsolete("Use MembersWithColoredBackground properties")]
        public IEnumerable<VM_ColoredMember> ColorAxisItems
        {
            get { return MembersWithColoredBackground; }
        }

        private IEnumerable<VM_ShapeMember> _ShapeAxisItems;
        public IEnumerable<VM_ShapeMember> ShapeAxisItems
        {
            get
            {
                // Null means the cache was cleared. If the refresh returns early because the
                // internal grid is missing, this getter still returns null.
                if (_ShapeAxisItems == null)
                {
                    RefreshShapeMembers();
                }
                return _ShapeAxisItems;
            }
        }

        private VM_Descriptionable _ShapeAxisItem;

        public VM_Descriptionable ShapeAxisItem
        {
            get { return _ShapeAxisItem; }
            internal set
            {
                // The comparison is by reference, so assigning the same instance does nothing and
                // does not clean it up. A different value cleans up the old item and clears the
                // cache, so the next ShapeAxisItems read rebuilds the list.
                if (_ShapeAxisItem == value) { return; }
                if (_ShapeAxisItem != null) { _ShapeAxisItem.CleanUp(); }
                _ShapeAxisItem = value;
                RaisePropertyChanged("ShapeAxisItem");
                _ShapeAxisItems = null;
                RaisePropertyChanged("ShapeAxisItems");
            }
        }

        private IEnumerable<VM_SizeMember> _SizeAxisItems;
        public IEnumerable<VM_SizeMember> SizeAxisItems
        {
            get
            {
                if (_SizeAxisItems == null)
                {
                    RefreshSizeMembers();
                }
                return _SizeAxisItems;
            }
        }

        private SizeMode _SizeMode;

        public SizeMode SizeMode
        {
            get { return _SizeMode; }
            set
            {
                if (_SizeMode == value) { return; }
                _SizeMode = value;
                // This notification passes through the override and rebuilds the cell set before
                // the size list cache is cleared below.
                RaisePropertyChanged("SizeMode");
                _SizeAxisItems = null;
                RaisePropertyChanged("SizeAxisItems");
            }
        }

        private VM_Descriptionable _SizeAxisItem;

        public VM_Descriptionable SizeAxisItem
        {
            get { return _SizeAxisItem; }
            internal set
            {
                if (_SizeAxisItem == value) { return; }
                if (_SizeAxisItem != null) { _SizeAxisItem.CleanUp(); }
                _SizeAxisItem = value;
                RaisePropertyChanged("SizeAxisItem");
                _SizeAxisItems = null;
                RaisePropertyChanged("SizeAxisItems");
            }
        }


        private IEnumerable<VM_Descriptionable> _DetailsAxisItems;
        public IEnumerable<IDescriptionable> DetailsAxisItems
        {
            get { return _DetailsAxisItems; }
            internal set
            {
                // Old items are cleaned up before replacement. The incoming sequence is kept only
                // if its runtime type converts to IEnumerable<VM_Descriptionable>; any other
                // sequence leaves the field null.
                if (_DetailsAxisItems == value) { return; }
                if (_DetailsAxisItems != null)
                {
                    _DetailsAxisItems.ForEach(x => x.CleanUp());
                }
                _DetailsAxisItems = value as IEnumerable<VM_Descriptionable>;
                RaisePropertyChanged("DetailsAxisItems");
            }
        }

        public double GetSizeForValue(double value)
        {
            return GetSizeForValue(value, SizeAxisItem, SizeMode, OLAPChart);
        }

        /// <summary>
        /// Maps the value linearly onto the size measure's chart axis. Increase runs from 3 at Min
        /// to 22 at Max, and Reduction runs the reverse. Hill gives 3 at both ends and 22 at the
        /// midpoint. Pit gives 25 at both ends and 6 at the midpoint. Example with Min 0, Max 100
        /// and value 50: Increase gives 50/100*19+3 = 12.5.
        /// </summary>
        internal static double GetSizeForValue(double value, VM_Descriptionable SizeAxisItem, SizeMode SizeMode, TCustomOLAPControl olap)
        {
            var axis = SizeAxisItem.AsMeasure.GetAxis(olap);
            if (axis == null) { return 0; }

            var axisRange = axis.Max - axis.Min;
            // A missing axis or a flat range returns 0 and avoids a division by zero.
            if (axisRange == 0) { return 0; }

            double retval = 0;
            switch (SizeMode)
            {
                case SizeMode.Increase:
                    retval = (value - axis.Min) / axisRange * (25 - 3 - 3) + 3;
                    break;
                case SizeMode.Reduction:
                    retval = (axis.Max - value) / axisRange * (25 - 3 - 3) + 3;
                    break;
                case SizeMode.Hill:
                    retval = Math.Min(axis.Max - value, value - axis.Min) * 2 / axisRange * (25 - 3 - 3) + 3;
                    break;
                case SizeMode.Pit:
                    retval = (25 - 3) - Math.Min(axis.Max - value, value - axis.Min) * 2 / axisRange * (25 - 3 - 3) + 3;
                    break;
                default:
                    // Any SizeMode value not listed above throws.
                    throw new ArgumentOutOfRangeException();
            }
            // Values outside the axis range can fall below 3. For example, Increase with value -50
            // on 0..100 gives -6.5, and the floor raises it to 3.
            if (retval < 3)
            {
                retval = 3;
            }
            return retval;
        }
    }
}
