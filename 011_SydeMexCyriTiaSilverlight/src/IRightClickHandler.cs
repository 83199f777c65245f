/*
 * Supplies and wires up chart axes for a set of charts, and handles right clicks on axis labels.
 * TAxisFactoryRS.GetAxis reuses a matching axis from the chart set's panel for the chart's column
 * (X) or row (Y). Otherwise it builds a category or linear axis, turns on auto-fit and hooks it to
 * the chart set's shared series listeners and common range. GetAxisType overrides the base axis
 * types using the layout's measures. TAxis turns a right click on a label carrying a ClientMember
 * into the page's context menu, whose items send pipe-separated command strings to DoStringAction.
 */
using System;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Collections.Generic;
using System.Windows.Controls.DataVisualizationModified;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Windows.Controls.DataVisualizationModified.Charting.Primitives;

namespace SydeMex.CyriTia.Silverlight
{
    internal class TAxisFactoryRS: TAxisFactory
    {
        /// <summary>
        /// Chart set shared by every chart this factory serves: it holds the axis panels indexed by
        /// column and row, the registered series lists and the common ranges.
        /// </summary>
        private TChartSet _ChartSet;

        public TAxisFactoryRS(Chart AChart, TChartSet AChartSet)
            : base(AChart)
        {
            _ChartSet = AChartSet;
            AutoDataRanged = false;
        }

        /// <summary>
        /// The lookup runs first, so charts in the same column share one X axis and charts in the
        /// same row share one Y axis. For example, a chart at Col 2 asking for a Category X axis
        /// scans AxisesX[2]. A CategoryAxis found there is returned as is, without AxisFit being
        /// run again.
        /// </summary>
        public override Axis GetAxis(AxisOrientation AOrientation, AxisType AAxisType)
        {
            Panel panel = GetPanel(AOrientation);
            foreach (UIElement ea in panel.Children)
            {
                Axis ax = ea as Axis;
                if (ax != null && ax.AxisType == AAxisType)
                    return ax;
            }
            Axis result = null;
            // Only Category gets a CategoryAxis; every other axis type falls to the default branch
            // and becomes a LinearAxis.
            switch (AAxisType)
            {
                case AxisType.Category:
                    CategoryAxis cax = new CategoryAxis();
                    cax.Orientation = AOrientation;
                    result = cax;
                    break;
                default:
                    LinearAxis lax = new LinearAxis()
                    {
                        Orientation = AOrientation
                    };
                    result = lax;
                    break;
            }
            result.AutoFit = true;
            AxisFit(result);
            return result;
        }

        /// <summary>
        /// Gives each new axis the chart set's listener list and common range for its orientation,
        /// so every axis of one orientation works from the same shared objects. Any orientation
        /// other than X takes the Y range.
        /// </summary>
        private void AxisFit(Axis res)
        {
            switch (res.Orientation)
            {
                case AxisOrientation.X:
                    res.RegisteredListeners = _ChartSet.RegisteredSeriesX;
                    break;
                case AxisOrientation.Y:
                    res.RegisteredListeners = _ChartSet.RegisteredSeriesY;
                    break;
            }
            res.CommonRange = res.Orientation == AxisOrientation.X ? _ChartSet.CommonRangeX : _ChartSet.CommonRangeY;
            SetCategoryCollectionInner(res);
            res.RightClick += new Axis.RightClickEventHandler(res_RightClick);
        }

        private void res_RightClick(object sender, RightClickEventArgs e)
        {
        }

        /// <summary>
        /// Only category axes take a category-collection delegate; any other axis returns
        /// unchanged. The delegate comes from the chart and matches the axis orientation.
        /// </summary>
        private void SetCategoryCollectionInner(Axis axis)
        {
            CategoryAxis ax = axis as CategoryAxis;
            if (ax == null)
                return;
            if(ax.Orientation == AxisOrientation.X)
                ax.CreateCategoryCollectionInner = Chart.CreateCategoryCollectionInnerX;
            else 
                ax.CreateCategoryCollectionInner = Chart.CreateCategoryCollectionInnerY;
        }

        /// <summary>
        /// For a pie series, the X delegate is used whatever the axis orientation, and the Y
        /// delegate only when the X one is null. Every other series falls back to the
        /// orientation-based choice.
        /// </summary>
        public override void SetCategoryCollectionInner(Axis axis, Series ASeries)
        {
            CategoryAxis ax = axis as CategoryAxis;
            if (!(ASeries is PieSeries))
            {
                SetCategoryCollectionInner(ax); 
                return;
            }
            ax.CreateCategoryCollectionInner =
                Chart.CreateCategoryCollectionInnerX != null ? Chart.CreateCategoryCollectionInnerX : Chart.CreateCategoryCollectionInnerY;
        }

        /// <summary>
        /// Picks the panel from the chart's own grid position: Col for X, Row for Y. Chart must be
        /// a TChart for the cast to give an index.
        /// </summary>
        private Panel GetPanel(AxisOrientation AOrientation)
        {
            if (AOrientation == AxisOrientation.X)
                return _ChartSet.AxisesX[(Chart as TChart).Col];
            else
                return _ChartSet.AxisesY[(Chart as TChart).Row];
        }

        /// <summary>
        /// Starts from the base types and lets the layout decide when measures are present. With Y
        /// measures and no X measure, X is Category and Y is Linear. With only an X measure, the
        /// two are swapped. With both, both axes are Linear. With neither, the base result stands.
        /// </summary>
        public override IDictionary<AxisOrientation, AxisType> GetAxisType(object AIDataPointHandler)
        {
            IDictionary<AxisOrientation, AxisType> atypes = base.GetAxisType(AIDataPointHandler);
            IDataPointHandler ADataPointHandler = (IDataPointHandler)AIDataPointHandler;
            ClientLayout lt = _ChartSet._page.response.Layout;
            if (lt.YAxisMeasures.Count > 0 && String.IsNullOrEmpty(lt.XAxisMeasure))
            {
                atypes[AxisOrientation.X] = AxisType.Category;
                atypes[AxisOrientation.Y] = AxisType.Linear;
            }
            if (lt.YAxisMeasures.Count == 0 && !String.IsNullOrEmpty(lt.XAxisMeasure))
            {
                atypes[AxisOrientation.X] = AxisType.Linear;
                atypes[AxisOrientation.Y] = AxisType.Category;
            }
            if (lt.YAxisMeasures.Count > 0 && !String.IsNullOrEmpty(lt.XAxisMeasure))
            {
                atypes[AxisOrientation.X] = AxisType.Linear;
                atypes[AxisOrientation.Y] = AxisType.Linear;
            }
            return atypes;
        }
    }

    /// <summary>
    /// Axis whose label right clicks open the page's shared context menu.
    /// </summary>
    internal class TAxis: Axis, IRightClickHandler
    {
        private OLAPControl _page;
        internal TAxis(OLAPControl page)
        {
            _page = page;
        }

        /// <summary>
        /// Takes the first TextBlock in the hit list whose Tag is a ClientMember. If none is found,
        /// it returns false and leaves the menu untouched.
        /// </summary>
        bool IRightClickHandler.HandleRightClick(IEnumerable<UIElement> list, Point e)
        {
            ClientMember cm = null;
            foreach (UIElement el in list)
            {
                if (el is TextBlock)
                {
                    cm = (el as TextBlock).Tag as ClientMember;
                    if (cm != null) break;
                }
            }
            if (cm == null) return false;
            ContextMenu menu = _page.contextMenu;
            // The menu object is shared by the page, so items from an earlier popup are cleared
            // first.
            menu.Items.Clear();

            ClientLayout layout = _page.response.Layout;
            // An X axis uses the last hierarchy of the column area and a Y axis the last of the
            // row area; the hide commands below name this hierarchy.
            ClientHierarchy hier = _page.hierarchies[this.Orientation == AxisOrientation.X ? layout.ColumnArea.Last() : layout.RowArea.Last()];
            // The levels submenu is only offered when the hierarchy has more than one level.
            if (hier.Levels.Length > 1)
            {
                MenuItem sub = new MenuItem(_page);
                sub.Text = _page.GetResStr("rsLevelsToShow");
                foreach (var level in hier.Levels)
                {
                    var lmi = new MenuItem(_page);
                    lmi.Checked = level.Visible;
                    lmi.Text = level.DisplayName;

                    // Built once per level and captured by the click handler, so the command
                    // reflects visibility when the menu opened. A visible level sends "hidelevel|"
                    // plus its unique name, and a hidden one sends "showlevel|".
                    string str = (level.Visible ? "hidelevel" : "showlevel") + "|" + level.UniqueName;
                    lmi.Click += (a, b) =>
                    {
                        _page.DoStringAction(str, null);
                    };

                    sub.Items.Add(lmi);
                }
                menu.Items.Add(sub);
                menu.Items.Add(new MenuSeparator());
            }
            MenuItem item = new MenuItem(_page.GetResStr("repHideMember"), "Images/HideThis.png", _page);
            item.Click += (a, b) =>
            {
                // Command with the hierarchy and member unique names, pipe-separated, to hide the
                // clicked member.
                var str = "hidethis2" + "|" + hier.UniqueName + "|" + cm.UniqueName;
                _page.DoStringAction(str, null);
            };
            menu.Items.Add(item);
            item = new MenuItem(_page.GetResStr("repHideExcept"), "Images/hideexcept.png", _page);
            item.Click += (a, b) =>
            {
                // Same format as the hide command, but asks to hide every member except the
                // clicked one.
                var str = "hideexcept2" + "|" + hier.UniqueName + "|" + cm.UniqueName;
                _page.DoStringAction(str, null);
            };
            menu.Items.Add(item);
            menu.Popup(e);
            return true;
        }
    }
}
