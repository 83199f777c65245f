using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms;
using SydeMex.WinForms.Desktop;
using SydeMex.WinForms.GridChart;
using Xunit;

namespace Tests
{
    /// <summary>
    /// The chart (TOLAPChart, the analysis control in chart mode, as the demos and the helpdesk
    /// statistics use it) over a small desktop cube, shown on a form under Xvfb and painted into
    /// bitmaps.
    /// </summary>
    public class ChartTests : IDisposable
    {
        readonly Form form = new Form { Width = 900, Height = 600 };
#pragma warning disable 618
        readonly TOLAPChart chart = new TOLAPChart { Dock = DockStyle.Fill, ShowToolbox = true };
#pragma warning restore 618
        readonly TOLAPCube cube = new TOLAPCube();

        public ChartTests()
        {
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Shipper", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            t.Rows.Add("North", "Air", 10.0);
            t.Rows.Add("North", "Sea", 2.0);
            t.Rows.Add("South", "Air", 7.0);
            t.Rows.Add("West", "Sea", 3.0);
            cube.DataSource = t;
            cube.AddMeasure(t, "Amount", "Amount").AggregateFunction = TFunction.stSum;
            cube.AddMeasure(t, "Amount", "Orders").AggregateFunction = TFunction.stCount;
            cube.AddHierarchy("Region", t, "Region", "", "Region");
            cube.AddHierarchy("Shipper", t, "Shipper", "", "Shipper");
            // Route: the areas, each with its carriers below (as the demos' years with their months)
            TCubeHierarchy area = cube.AddHierarchy("Route", t, "Region", "", "Area");
            cube.MakeUpCompositeHierarchy("Route", "Route", new[] { area, cube.AddHierarchy("Route", t, "Shipper", "", "Carrier") });
            cube.Active = true;
            form.Controls.Add(chart);
            form.Show();
            chart.Cube = cube;
        }

        public void Dispose()
        {
            form.Close();
            form.Dispose();
            cube.Dispose();
        }

        THierarchy H(string name) { return chart.Dimensions.FindHierarchyByDisplayName(name); }

        TMeasure Amount { get { return chart.Measures.FindByDisplayName("Amount"); } }

        /// <summary>Regions along the X axis, Amount on the Y axis, in the view given.</summary>
        void AmountByRegion(TChartView view = TChartView.pvBar)
        {
            chart.BeginUpdate();
            chart.PivotingLast(H("Region"), TLayoutArea.laColumn);
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.GetChartSettingLayer(Amount).ChartView = view;
            chart.EndUpdate();
            Application.DoEvents();
        }

        void SetView(TChartView view)
        {
            chart.BeginUpdate();
            chart.GetChartSettingLayer(Amount).ChartView = view;
            chart.EndUpdate();
            Application.DoEvents();
        }

        void Colour(string hierarchy, string member, Color c)
        {
            chart.MemberModificator(H(hierarchy).FindMemberByName(member)).Background = c;
        }

        TOLAPChartSeries[] Series
        {
            get
            {
                TChartCellSet cs = (TChartCellSet)chart.CellSet;
                IChartCell cell = (IChartCell)cs[cs.FixedColumns, cs.FixedRows];
                return Assert.Single(cell.Charts).SeriesList.ToArray();
            }
        }

        /// <summary>A series' points: the X member's name (empty for none) and the value.</summary>
        static Dictionary<string, double> Points(TOLAPChartSeries s)
        {
            return s.Data.ToDictionary(d => d.XValue is TMember ? ((TMember)d.XValue).DisplayName : "", d => Convert.ToDouble(d.YValue));
        }

        static IEnumerable<Control> All(Control c)
        {
            yield return c;
            foreach (Control x in c.Controls)
                foreach (Control y in All(x))
                    yield return y;
        }

        /// <summary>The chart grid that draws the plots, painted as it shows on the form.</summary>
        Bitmap Plot()
        {
            Control c = All(chart).Single(x => x.GetType().Name == "SliceChart");
            Bitmap b = new Bitmap(c.Width, c.Height);
            c.DrawToBitmap(b, new Rectangle(Point.Empty, c.Size));
            return b;
        }

        static bool HueOf(Color p, Color c)
        {
            double d = Math.Abs(p.GetHue() - c.GetHue());
            return p.GetSaturation() > 0.35 && p.GetBrightness() > 0.15 && p.GetBrightness() < 0.95 && Math.Min(d, 360 - d) < 12;
        }

        /// <summary>
        /// The stretches of pixel columns painted in the colour's hue, left to right: their width
        /// and the height (in pixels of that hue) of their tallest column, and their top.
        /// </summary>
        internal static List<Rectangle> Runs(Bitmap b, Color c)
        {
            List<Rectangle> result = new List<Rectangle>();
            int start = -1, height = 0, top = int.MaxValue;
            for (int x = 0; x <= b.Width; x++)
            {
                int n = 0, t = int.MaxValue;
                if (x < b.Width)
                    for (int y = 0; y < b.Height; y++)
                        if (HueOf(b.GetPixel(x, y), c)) { n++; t = Math.Min(t, y); }
                if (n > 0)
                {
                    if (start < 0) { start = x; height = 0; top = int.MaxValue; }
                    height = Math.Max(height, n);
                    top = Math.Min(top, t);
                }
                else if (start >= 0)
                {
                    result.Add(new Rectangle(start, top, x - start, height));
                    start = -1;
                }
            }
            return result;
        }

        static int Count(Bitmap b, Color c)
        {
            int n = 0;
            for (int x = 0; x < b.Width; x++)
                for (int y = 0; y < b.Height; y++)
                    if (HueOf(b.GetPixel(x, y), c)) n++;
            return n;
        }

        internal static readonly Color SeriesColour = Color.FromArgb(255, 108, 64);

        [Fact]
        public void OneMeasureByOneHierarchy_DrawsOneSeriesOfTheCubesCells()
        {
            AmountByRegion();

            TOLAPChartSeries series = Assert.Single(Series);
            Assert.Equal("Amount", series.DisplayName);
            Assert.Equal(new Dictionary<string, double> { { "North", 12.0 }, { "South", 7.0 }, { "West", 3.0 } }, Points(series));

            // A bar a point, in the series' colour, as tall as its value.
            Assert.Equal(SeriesColour, chart.GetChartSettingSeries(Amount).Background);
            using (Bitmap b = Plot())
            {
                List<Rectangle> bars = Runs(b, SeriesColour);
                Assert.Equal(3, bars.Count);
                Assert.True(bars[0].Height > bars[1].Height && bars[1].Height > bars[2].Height);
                Assert.True(bars.All(r => r.Width > 10));
            }
        }

        [Fact]
        public void TheSeriesImageAdapterOfAChartArea_DrawsItsBars()
        {
            AmountByRegion();
            TChartAdaptor area = All(chart).OfType<SliceChart>().Single().GetAdaptors(null).Single();
            using (Bitmap b = (Bitmap)((IImagable)new TSeriesImageAdapter(area)).Image)
                Assert.Equal(3, Runs(b, SeriesColour).Count);
        }

        [Fact]
        public void ThePointAndLineViews_DrawAMarkerAtEachValue_TheLineJoiningThem()
        {
            AmountByRegion(TChartView.pvPoint);
            List<Rectangle> markers;
            using (Bitmap b = Plot())
                markers = Runs(b, SeriesColour);
            Assert.Equal(3, markers.Count);
            Assert.True(markers.All(r => r.Width < 15));
            // The higher the value, the higher the marker.
            Assert.True(markers[0].Top < markers[1].Top && markers[1].Top < markers[2].Top);

            SetView(TChartView.pvLine);
            using (Bitmap b = Plot())
            {
                Rectangle line = Assert.Single(Runs(b, SeriesColour));
                Assert.InRange(line.Left, markers[0].Left - 2, markers[0].Left + 2);
                Assert.InRange(line.Right, markers[2].Right - 2, markers[2].Right + 2);
            }
        }

        [Fact]
        public void ThePieView_SlicesTheLastColumnLevelsMembers_ByTheirShares()
        {
            AmountByRegion();
            Colour("Region", "North", Color.Red);
            Colour("Region", "South", Color.Lime);
            Colour("Region", "West", Color.Magenta);
            SetView(TChartView.pvPie);

            // The region goes on the colour axis: a series a region, one point each.
            Assert.Same(H("Region"), chart.AxesLayout.ColorAxis);
            Assert.Equal(new[] { "Amount, North:12", "Amount, South:7", "Amount, West:3" },
                Series.Select(s => s.DisplayName + ":" + Assert.Single(Points(s)).Value).ToArray());

            using (Bitmap b = Plot())
            {
                double north = Count(b, Color.Red), south = Count(b, Color.Lime), west = Count(b, Color.Magenta);
                double total = north + south + west;
                Assert.True(total > 1000);
                Assert.InRange(north / total, 12.0 / 22 - 0.04, 12.0 / 22 + 0.04);
                Assert.InRange(south / total, 7.0 / 22 - 0.04, 7.0 / 22 + 0.04);
                Assert.InRange(west / total, 3.0 / 22 - 0.04, 3.0 / 22 + 0.04);
            }

            // Back to bars: the region leaves the colour axis.
            SetView(TChartView.pvBar);
            Assert.Null(chart.AxesLayout.ColorAxis);
            Assert.Equal(3, Assert.Single(Series).Data.Count);
        }

        [Fact]
        public void AMeasureOnTheColourAxis_ColoursTheBarsByEachGradientAsEdited_TheLegendKeepingItsSize()
        {
            AmountByRegion();
            chart.BeginUpdate();
            chart.Pivoting(Amount, TLayoutArea.laColor);
            chart.EndUpdate();
            Application.DoEvents();
            using (Bitmap b = Plot())
                Assert.Equal(0, Count(b, Color.Magenta));

            // the colour scale's gradient edited to one colour, three times, in the editor a
            // double-click on the colour legend (the modifiers' colour settings) opens
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();
            TAddonPanelChangerSettings legend = All(chart).OfType<TAddonPanelChangerSettings>().Single(c => c.Visible);
            IAPContainer strip = legend.APControls.OfType<TAPSIMPLEAddonSettingsGradient>().Single();
            int height = strip.Height;
            foreach (Color colour in new[] { Color.Magenta, Color.Lime, Color.Blue })
            {
                using (Dialogs dialogs = new Dialogs(f =>
                {
                    Dialogs.All(f).OfType<TGradientEditor>().Single().Gradient = new TGradientColor(colour, colour, colour);
                    Dialogs.Click(f, "OK");
                    return true;
                }))
                {
                    GridTests.Raise(legend, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, strip.Left + strip.Width / 2, strip.Top + strip.Height / 2, 0));
                    Assert.Empty(dialogs.Messages);
                }
                Application.DoEvents();
                using (Bitmap b = Plot())
                    Assert.Equal(3, Runs(b, colour).Count);
                // the legend's caption and range labels keep their text size
                Assert.Equal(height, strip.Height);
            }
        }

        [Fact]
        public void AGradientPreviewedInTheEditor_GoesAgainOnCancel()
        {
            AmountByRegion();
            chart.BeginUpdate();
            chart.Pivoting(Amount, TLayoutArea.laColor);
            chart.EndUpdate();
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();
            TAddonPanelChangerSettings legend = All(chart).OfType<TAddonPanelChangerSettings>().Single(c => c.Visible);
            IAPContainer strip = legend.APControls.OfType<TAPSIMPLEAddonSettingsGradient>().Single();
            bool previewed = false;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                Dialogs.All(f).OfType<TGradientEditor>().Single().Gradient = new TGradientColor(Color.Magenta, Color.Magenta, Color.Magenta);
                Dialogs.Click(f, "Preview");
                using (Bitmap b = Plot())
                    previewed = Runs(b, Color.Magenta).Count == 3;
                Dialogs.Click(f, "Cancel");
                return true;
            }))
            {
                GridTests.Raise(legend, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 2, strip.Left + strip.Width / 2, strip.Top + strip.Height / 2, 0));
                Assert.Empty(dialogs.Messages);
            }
            Application.DoEvents();
            Assert.True(previewed);
            using (Bitmap b = Plot())
                Assert.Equal(0, Count(b, Color.Magenta));
        }

        /// <summary>Drags the hierarchy's or measure's node of the cube tree onto the target.</summary>
        void DragFromTree(object item, Control target)
        {
            TAPTree cubeTree = All(chart).OfType<TAPTree>().Single();
            TreeView tree = cubeTree.Tree;
            Func<TreeNodeCollection, IEnumerable<TreeNode>> nodes = null;
            nodes = c => c.Cast<TreeNode>().SelectMany(n => new[] { n }.Concat(nodes(n.Nodes)));
            // The mouse goes down on the item's node; the drag carries what TPivotManager.DoDrag
            // gives it; Mono shows the tree a mouse move at the release point before the drop.
            TreeNode node = nodes(tree.Nodes).First(n => n.Tag == item);
            node.EnsureVisible();
            GridTests.Raise(tree, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, node.Bounds.X + 2, node.Bounds.Y + 2, 0));
            DataObject data = new DataObject();
            data.SetData(TPivotManager.DragItemFormat, cubeTree);
            data.SetData(item.GetType(), item);
            Point at = target.PointToScreen(new Point(target.Width / 2, target.Height - 2));
            GridTests.Raise(target, "OnDragEnter", new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None));
            Point release = tree.PointToClient(at);
            GridTests.Raise(tree, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, release.X, release.Y, 0));
            GridTests.Raise(target, "OnDragDrop", new DragEventArgs(data, 1, at.X, at.Y, DragDropEffects.Move | DragDropEffects.Copy, DragDropEffects.None));
            Application.DoEvents();
        }

        [Fact]
        public void AHierarchyOrMeasureDraggedFromTheCubeTree_Lands()
        {
            chart.BeginUpdate();
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
            DragFromTree(H("Shipper"), All(chart).OfType<TAPSIMPLEList>().Single(l => l.ListType == TPivotPanelType.pptCol && l.Visible));
            Assert.Equal(new Dictionary<string, double> { { "Air", 17.0 }, { "Sea", 5.0 } }, Points(Assert.Single(Series)));

            DragFromTree(Amount, All(chart).OfType<TAddonPlaceBoxChanger>().Single(b => b.AddonType == TAddonType.Color));
            Assert.Same(Amount, chart.AxesLayout.ColorAxis);
        }

        [Fact]
        public void AMeasureMovedFromTheColourAxisToTheRows_LeavesTheColourAxis()
        {
            TMeasure orders = chart.Measures.FindByDisplayName("Orders");
            AmountByRegion();
            chart.BeginUpdate();
            chart.Pivoting(orders, TLayoutArea.laColor);
            chart.EndUpdate();
            Assert.Same(orders, chart.AxesLayout.ColorAxis);

            // as a drop from the colour legend onto the rows moves it
            chart.BeginUpdate();
            chart.Pivoting(orders, TLayoutArea.laRow, null, TLayoutArea.laColor);
            chart.EndUpdate();
            Application.DoEvents();
            Assert.Null(chart.AxesLayout.ColorAxis);
            Assert.Contains(chart.AxesLayout.YAxis, g => g.Contains(orders));
        }

        [Fact]
        public void AHierarchyOnTheColourAxis_SplitsTheSeries_AndTheLegendShowsItsMembersColours()
        {
            AmountByRegion();
            chart.BeginUpdate();
            chart.PivotingLast(H("Shipper"), TLayoutArea.laColor);
            Colour("Shipper", "Air", Color.Red);
            Colour("Shipper", "Sea", Color.Lime);
            chart.EndUpdate();
            Application.DoEvents();

            Dictionary<string, Dictionary<string, double>> series = Series.ToDictionary(s => s.DisplayName, Points);
            Assert.Equal(new Dictionary<string, double> { { "North", 10.0 }, { "South", 7.0 } }, series["Amount, Air"]);
            Assert.Equal(new Dictionary<string, double> { { "North", 2.0 }, { "West", 3.0 } }, series["Amount, Sea"]);
            Assert.Equal(2, series.Count);

            using (Bitmap b = Plot())
            {
                Assert.Equal(2, Runs(b, Color.Red).Count);
                Assert.Equal(2, Runs(b, Color.Lime).Count);
            }

            // The legend (the colour settings of the modifiers' panel) shows each member in its colour.
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();
            Control legend = All(chart).Single(c => c.GetType().Name == "TAddonPanelChangerSettings" && c.Visible);
            using (Bitmap b = new Bitmap(legend.Width, legend.Height))
            {
                legend.DrawToBitmap(b, new Rectangle(Point.Empty, legend.Size));
                Assert.True(Count(b, Color.Red) > 0);
                Assert.True(Count(b, Color.Lime) > 0);
            }
        }

        [Fact]
        public void TheColourLegend_ShowsEachMemberItColours_ThePaneScrollingToTheLast()
        {
            // twelve regions as pies: a slice a region, West the last in the colour legend
            cube.Active = false;
            for (int i = 1; i <= 9; i++)
                ((DataSet)cube.DataSource).Tables[0].Rows.Add("Region " + i, "Air", 1.0);
            cube.Active = true;
            AmountByRegion();
            Colour("Region", "West", Color.Magenta);
            SetView(TChartView.pvPie);
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();

            TAddonPanelChangerSettings legend = All(chart).OfType<TAddonPanelChangerSettings>().Single(c => c.AddonType == TAddonType.Color && c.Visible);
            Assert.Equal(12, legend.APControls.Count);
            using (Bitmap b = new Bitmap(legend.Width, legend.Height))
            {
                legend.DrawToBitmap(b, new Rectangle(Point.Empty, legend.Size));
                Assert.True(Count(b, Color.Magenta) > 0);
            }
            // the pane lacks room: its scroll bar reaches the legend's bottom
            TScrollablePivotList pane = (TScrollablePivotList)legend.Parent.Parent;
            Assert.True(pane.VScrollBar.Visible && pane.VScrollBar.Maximum + 1 >= legend.Bottom);
        }

        /// <summary>The views menu of the first chart area: the pointer onto the area, then onto the icon at its top left corner.</summary>
        ToolStrip AreaMenu()
        {
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Rectangle area = plot.GetAdaptors(null).First().Bounds;
            foreach (Point p in new[] { new Point(area.Left + 40, area.Top + 40), new Point(area.Left + 8, area.Top + 8) })
            {
                Cursor.Position = plot.PointToScreen(p);
                GridTests.Raise(plot, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, p.X, p.Y, 0));
            }
            return plot.Controls.OfType<TAdaptiveMenu>().Single().ddToolStrip;
        }

        [Fact]
        public void TheChartAreasMenu_SwitchesItsMeasureFromBarsToLines()
        {
            AmountByRegion();
            // its Lines button, the plain line
            ToolStripMenuItem lines = (ToolStripMenuItem)AreaMenu().Items[1];
            Assert.Equal("Lines", lines.ToolTipText);
            lines.DropDownItems[0].PerformClick();
            Application.DoEvents();
            using (Bitmap b = Plot())
                Assert.Single(Runs(b, SeriesColour));
        }

        [Fact]
        public void BesideAMeasureOnX_AMeasureGivenBarsIsDrawnAsPoints()
        {
            AmountByRegion(TChartView.pvBar);
            chart.BeginUpdate();
            chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laColumn);
            chart.EndUpdate();
            Application.DoEvents();
            // a chart a region, Amount against Orders: one marker each
            using (Bitmap b = Plot())
            {
                List<Rectangle> markers = Runs(b, SeriesColour);
                Assert.Equal(3, markers.Count);
                Assert.True(markers.All(r => r.Width < 15));
            }
        }

        [Fact]
        public void HorizontalBarsOfANegativeAndAPositiveValue_MeetAtZero_WhereNoLabelIs()
        {
            // Amount across (labels -3, 1, 5 ... 21: none at 0), the regions down
            DataTable t = new DataTable("Balance");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            t.Rows.Add("North", 20.0);
            t.Rows.Add("South", -3.0);
            using (TOLAPCube balance = new TOLAPCube())
            {
                balance.DataSource = t;
                balance.AddMeasure(t, "Amount", "Amount").AggregateFunction = TFunction.stSum;
                balance.AddHierarchy("Region", t, "Region", "", "Region");
                balance.Active = true;
                chart.Cube = balance;
                chart.BeginUpdate();
                chart.PivotingLast(H("Region"), TLayoutArea.laRow);
                chart.Pivoting(Amount, TLayoutArea.laColumn);
                chart.EndUpdate();
                Application.DoEvents();

                // the bars, each a stretch of pixel rows in the series' colour: South's 3 wide ends
                // where North's 20 wide starts
                Color c = chart.GetChartSettingSeries(Amount).Background;
                List<Rectangle> bars = new List<Rectangle>();
                using (Bitmap b = Plot())
                    for (int y = 0; y < b.Height; y++)
                    {
                        List<int> xs = Enumerable.Range(0, b.Width).Where(x => HueOf(b.GetPixel(x, y), c)).ToList();
                        if (xs.Count == 0) continue;
                        Rectangle row = new Rectangle(xs.Min(), y, xs.Max() - xs.Min() + 1, 1);
                        if (bars.Count > 0 && bars[bars.Count - 1].Bottom == y) bars[bars.Count - 1] = Rectangle.Union(bars[bars.Count - 1], row);
                        else bars.Add(row);
                    }
                Assert.Equal(2, bars.Count);
                Rectangle south = bars.OrderBy(r => r.Width).First(), north = bars.OrderBy(r => r.Width).Last();
                Assert.InRange(north.Left - south.Right, -2, 2);
                Assert.InRange(south.Width * 20.0 / north.Width, 2.5, 3.5);
            }
        }

        [Fact]
        public void AQuadraticTrend_GoesThroughTheCellsPoints()
        {
            AmountByRegion();
            // the measure's menu in the Values panel, opened on it: Trend add, Trend quadratic
            TAPSIMPLEListSeries values = All(chart).OfType<TAPSIMPLEListSeries>().Single();
            IAPContainer sales = values.APControls.Single();
            GridTests.Raise(values, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, sales.Left + sales.Width / 2, sales.Top + sales.Height / 2, 0));
            ContextMenuStrip menu = values.FillContextMenu(sales);
            ToolStripMenuItem add = menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == "Trend add");
            add.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Trend quadratic").PerformClick();
            Application.DoEvents();

            // three points: the least-squares parabola passes through each
            TTrend trend = All(chart).OfType<SliceChart>().Single().GetAdaptors(null).Single().Trends.Values.Single();
            Assert.Equal(new Dictionary<string, double> { { "North", 12.0 }, { "South", 7.0 }, { "West", 3.0 } },
                trend._Series.ToDictionary(p => ((TMember)p.X).DisplayName, p => Math.Round(p.YAsDouble, 6)));
        }

        static ToolStripItem Item(ToolStripItemCollection items, string name)
        {
            foreach (ToolStripItem i in items)
            {
                if (i.Name == name) return i;
                ToolStripDropDownItem d = i as ToolStripDropDownItem;
                ToolStripItem found = d == null ? null : Item(d.DropDownItems, name);
                if (found != null) return found;
            }
            return null;
        }

        void Click(string name)
        {
            foreach (ToolStrip s in All(chart).OfType<ToolStrip>())
            {
                ToolStripItem i = Item(s.Items, name);
                if (i != null) { i.PerformClick(); Application.DoEvents(); return; }
            }
            throw new InvalidOperationException(name);
        }

        int BarWidth()
        {
            using (Bitmap b = Plot())
                return Runs(b, SeriesColour)[0].Width;
        }

        [Fact]
        public void TheToolboxZoom_WidensTheCharts_KeepsThroughARebuild_AndResets()
        {
            AmountByRegion();
            int width = BarWidth();

            Click("ZoomInButton");
            int zoomed = BarWidth();
            Assert.InRange(zoomed, width * 1.25 - 2, width * 1.25 + 2);

            SetView(TChartView.pvPoint);
            SetView(TChartView.pvBar);
            Assert.Equal(zoomed, BarWidth());

            Click("ResetZoomButton");
            Assert.True(BarWidth() < zoomed);
        }

        [Fact]
        public void ThePieViewOfALevelOnX_SlicesByItsMembers_AndBarsGiveTheChartBack()
        {
            // a chart an area, its carriers along X; Amount and, beside it, Orders as bars
            TMeasure orders = chart.Measures.FindByDisplayName("Orders");
            chart.BeginUpdate();
            chart.PivotingLast(H("Route"), TLayoutArea.laColumn);
            H("Route").Levels[1].Visible = true;
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.Pivoting(orders, TLayoutArea.laRow);
            chart.GetChartSettingLayer(orders).ChartView = TChartView.pvBar;
            chart.EndUpdate();
            Colour("Carrier", "Air", Color.Red);
            Colour("Carrier", "Sea", Color.Lime);
            SetView(TChartView.pvPie);

            // North's pie: the carriers on the colour axis, a series each with one point, in the
            // one place of the X axis; its orders a bar a carrier
            TChartCellSet cs = (TChartCellSet)chart.CellSet;
            IChartCell north = (IChartCell)cs[cs.FixedColumns, cs.FixedRows];
            Assert.Same(H("Carrier"), chart.AxesLayout.ColorAxis);
            Assert.Equal(new[] { "Amount, Air::10", "Amount, Sea::2" },
                north.Charts[0].SeriesList.Select(s => s.DisplayName + ":" + Assert.Single(Points(s)).Key + ":" + Assert.Single(Points(s)).Value).ToArray());
            Rectangle bars = All(chart).OfType<SliceChart>().Single().GetAdaptors(orders).First().Bounds;
            using (Bitmap b = Plot())
            using (Bitmap area = b.Clone(bars, b.PixelFormat))
            {
                Assert.Single(Runs(area, Color.Red));
                Assert.Single(Runs(area, Color.Lime));
            }

            SetView(TChartView.pvBar);
            Assert.Null(chart.AxesLayout.ColorAxis);
            cs = (TChartCellSet)chart.CellSet;
            north = (IChartCell)cs[cs.FixedColumns, cs.FixedRows];
            Assert.Equal(new Dictionary<string, double> { { "Air", 10.0 }, { "Sea", 2.0 } }, Points(Assert.Single(north.Charts[0].SeriesList)));
        }

        /// <summary>The texts of the column member cells of the header row.</summary>
        string[] ColumnHeaders(int row)
        {
            TCellSet cs = chart.CellSet;
            return Enumerable.Range(cs.FixedColumns, cs.ColumnCount - cs.FixedColumns).Select(c => cs[c, row].Value).ToArray();
        }

        [Fact]
        public void AMemberHeadersDrillButton_OpensItsNextLevel_AndClosesIt()
        {
            // a chart an area (Carrier hidden), the shippers along X
            chart.BeginUpdate();
            chart.PivotingLast(H("Route"), TLayoutArea.laColumn);
            chart.PivotingLast(H("Shipper"), TLayoutArea.laColumn);
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Action<string> clickDrillButton = member =>
            {
                // the pointer onto the header, then a click on its first drill button
                TPTCellRow cell = plot.PTRows.SelectMany(r => r).Single(c => c.Cell.Value == member);
                GridTests.Raise(plot, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, cell.Left + 20, cell.Top + 5, 0));
                IPTPlacement buttons = cell.GetDrillButtons();
                Point p = new Point(cell.Left + buttons.Left + 3, cell.Top + buttons.Top + 3);
                GridTests.Raise(plot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                GridTests.Raise(plot, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, p.X, p.Y, 0));
                Application.DoEvents();
            };

            clickDrillButton("North");
            // North's carriers under it, a chart each
            Assert.Equal(new[] { "North", "North", "South", "West" }, ColumnHeaders(0));
            Assert.Equal(new[] { "Air", "Sea", "South", "West" }, ColumnHeaders(1));
            Assert.Equal(new Dictionary<string, double> { { "Sea", 2.0 } }, Points(((IChartCell)chart.CellSet[chart.CellSet.FixedColumns + 1, 2]).Charts[0].SeriesList.Single()));

            clickDrillButton("North");
            Assert.Equal(new[] { "North", "South", "West" }, ColumnHeaders(0));
            Assert.Equal(1, chart.CellSet.FixedRows);
        }

        [Fact]
        public void DraggingARectangleOverAPlot_SelectsThePointsInsideIt()
        {
            AmountByRegion(TChartView.pvPoint);
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Plot().Dispose();
            TChartAdaptor adaptor = plot.GetAdaptors(null).Single();
            Func<string, Rectangle> marker = name =>
            {
                Rectangle r = Rectangle.Round(adaptor.AllSeries.SelectMany(s => s).Single(p => ((TMember)p.X).DisplayName == name).Path.GetBounds());
                r.Offset(adaptor.Bounds.Location);
                return r;
            };
            // from above and left of North's marker to below and right of South's (West's is lower)
            Point from = new Point(marker("North").Left - 3, marker("North").Top - 3), to = new Point(marker("South").Right + 3, marker("South").Bottom + 3);
            GridTests.Raise(plot, "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, from.X, from.Y, 0));
            GridTests.Raise(plot, "OnMouseMove", new MouseEventArgs(MouseButtons.Left, 0, to.X, to.Y, 0));
            GridTests.Raise(plot, "OnMouseUp", new MouseEventArgs(MouseButtons.Left, 1, to.X, to.Y, 0));

            Assert.Equal(new[] { "North", "South" },
                adaptor.AllSeries.SelectMany(s => s).Where(p => p.Selected).Select(p => ((TMember)p.X).DisplayName).ToArray());
        }

        /// <summary>Amount over the carriers of each area (Route with its Carrier level shown) along X, as points.</summary>
        void AmountByRoute()
        {
            chart.BeginUpdate();
            chart.PivotingLast(H("Route"), TLayoutArea.laColumn);
            H("Route").Levels[1].Visible = true;
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.GetChartSettingLayer(Amount).ChartView = TChartView.pvPoint;
            chart.EndUpdate();
            Application.DoEvents();
        }

        /// <summary>A right click on the point of the carrier of the area: the menu the chart opens.</summary>
        ContextMenuStrip PointMenu(string area, string carrier)
        {
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            var point = plot.GetAdaptors(null).SelectMany(a => a.AllSeries.SelectMany(s => s).OfType<TPlotCoupleGrid>().Select(p => new { a.Bounds, p.Path, p.Detais }))
                .First(p => ((TMember)p.Detais.XValue).DisplayName == carrier && ((TMember)p.Detais.XValue).Parent.DisplayName == area);
            RectangleF r = point.Path.GetBounds();
            return MenuAt(new Point(point.Bounds.X + (int)(r.X + r.Width / 2), point.Bounds.Y + (int)(r.Y + r.Height / 2)));
        }

        /// <summary>The points of the charts: "area carrier:value".</summary>
        string[] RoutePoints()
        {
            return All(chart).OfType<SliceChart>().Single().GetAdaptors(null).SelectMany(a => a.AllSeries.SelectMany(s => s).OfType<TPlotCoupleGrid>())
                .Select(p => ((TMember)p.Detais.XValue).Parent.DisplayName + " " + ((TMember)p.Detais.XValue).DisplayName + ":" + p.Detais.YValue).ToArray();
        }

        /// <summary>A right click at the point of the chart grid: the menu the chart opens there.</summary>
        ContextMenuStrip MenuAt(Point at)
        {
            ContextMenuStrip menu = null;
            TEventPopupMenu shown = (s, e) => menu = e.Popup;
            chart.OnGetPopupMenu += shown;
            GridTests.Raise(All(chart).OfType<SliceChart>().Single(), "OnMouseDown", new MouseEventArgs(MouseButtons.Right, 1, at.X, at.Y, 0));
            chart.OnGetPopupMenu -= shown;
            Assert.True(menu != null, "no menu at " + at);
            menu.Close();
            return menu;
        }

        static Point Centre(Rectangle r)
        {
            return new Point(r.Left + r.Width / 2, r.Top + r.Height / 2);
        }

        static ToolStripMenuItem MenuItem(ToolStrip menu, string text)
        {
            return menu.Items.OfType<ToolStripMenuItem>().Single(i => i.Text == text);
        }

        [Fact]
        public void ShowUnderlying_ListsThePointsMembersWithTheirPath_UnderTheirLevels_AndItsFormattedValue()
        {
            AmountByRoute();
            Amount.DefaultFormat = "0.00";
            string[] headers = null, row = null;
            using (Dialogs dialogs = new Dialogs(f =>
            {
                DataGridView table = Dialogs.All(f).OfType<DataGridView>().Single();
                headers = table.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => c.HeaderText).ToArray();
                row = table.Columns.Cast<DataGridViewColumn>().OrderBy(c => c.DisplayIndex).Select(c => Convert.ToString(table.Rows[0].Cells[c.Index].FormattedValue)).ToArray();
                Dialogs.Click(f, "Close");
                return true;
            }))
            {
                MenuItem(PointMenu("South", "Air"), "Show underlying").PerformClick();
                Assert.Empty(dialogs.Messages);
            }
            Assert.Equal(new[] { "Area", "Carrier", "Amount" }, headers);
            Assert.Equal(new[] { "South", "Air", "7.00" }, row);
        }

        [Fact]
        public void PointMenusDrillthrough_ListsThePointsFactRows()
        {
            // Route repeats the columns of Region and Shipper, Orders counts the column Amount sums:
            // the amount first, then a column a level
            AmountByRoute();
            DataTable rows = null;
            chart.OnDrillthrough += (s, e) => rows = e.DrillthroughData.Tables[0];
            MenuItem(PointMenu("South", "Air"), "Drillthrough").PerformClick();
            Assert.Equal("7|South|Air", string.Join("|", Assert.Single(rows.Rows.Cast<DataRow>()).ItemArray.Where(v => v is string || v is double)));
        }

        [Fact]
        public void FilterSelection_KeepsThePointsMembers_TheCarrierOfItsArea()
        {
            AmountByRoute();
            Assert.Contains("North Air:10", RoutePoints());
            MenuItem(PointMenu("South", "Air"), "Filter selection").PerformClick();
            Application.DoEvents();
            Assert.Equal(new[] { "South Air:7" }, RoutePoints());
            // the Filter area lists the filtered hierarchy
            DataGridView filters = All(All(chart).OfType<TFiltersPanel>().Single()).OfType<DataGridView>().Single();
            Assert.Equal("Route", filters.Rows[0].Cells[0].Value);
        }

        [Fact]
        public void ShowMeasureAs_FromTheValuesPanel_PlotsTheValuesOfTheMode_AndTicksIt()
        {
            AmountByRegion();
            TAPSIMPLEListSeries values = All(chart).OfType<TAPSIMPLEListSeries>().Single();
            Func<ToolStripMenuItem> modes = () =>
            {
                IAPContainer amount = values.APControls.Single();
                GridTests.Raise(values, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, amount.Left + amount.Width / 2, amount.Top + amount.Height / 2, 0));
                return values.FillContextMenu(amount).Items.OfType<ToolStripMenuItem>().Single(i => i.Text.StartsWith("Show measure as"));
            };
            MenuItem(modes().DropDown, "% of grand total").PerformClick();
            Application.DoEvents();

            Assert.Equal(new Dictionary<string, double> { { "North", 12.0 / 22 }, { "South", 7.0 / 22 }, { "West", 3.0 / 22 } }, Points(Assert.Single(Series)));
            Assert.Equal(new[] { "% of grand total" }, modes().DropDownItems.OfType<ToolStripMenuItem>().Where(i => i.Checked).Select(i => i.Text));
        }

        [Fact]
        public void ColorFromTheValuesPanel_ColoursThePoints_AfterASwitchToTheGridAndBack()
        {
            AmountByRegion();
            GridTests.SwitchToTheOtherViewAndBack(chart);
            SetView(TChartView.pvPoint);

            TAPSIMPLEListSeries values = All(chart).OfType<TAPSIMPLEListSeries>().Single();
            IAPContainer amount = values.APControls.Single();
            GridTests.Raise(values, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, amount.Left + amount.Width / 2, amount.Top + amount.Height / 2, 0));
            using (new Dialogs(f =>
            {
                TPickerComponent picker = Dialogs.All(f).OfType<TPickerComponent>().Single();
                picker.SelectColor = Color.Blue;
                GridTests.Raise(Dialogs.All(picker).Single(c => c.Name == "pnCustom"), "OnMouseDown", new MouseEventArgs(MouseButtons.Left, 1, 1, 1, 0));
                return true;
            }))
                values.FillContextMenu(amount).Items.OfType<ToolStripMenuItem>().Single(i => i.Text.StartsWith("Color")).PerformClick();
            Application.DoEvents();
            using (Bitmap b = Plot())
                Assert.Equal(3, Runs(b, Color.Blue).Count);
        }

        [Fact]
        public void RemoveToTree_FromTheValuesPanel_TakesTheMeasureOffTheChart()
        {
            AmountByRegion();
            chart.BeginUpdate();
            chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Assert.Equal(2, plot.GetAdaptors(null).Count());

            TAPSIMPLEListSeries values = All(chart).OfType<TAPSIMPLEListSeries>().Single(l => l.Data.Contains(chart.Measures.FindByDisplayName("Orders")));
            IAPContainer orders = values.APControls.Single();
            GridTests.Raise(values, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, orders.Left + orders.Width / 2, orders.Top + orders.Height / 2, 0));
            MenuItem(values.FillContextMenu(orders), "Remove to tree").PerformClick();
            Application.DoEvents();

            Assert.Equal("Amount", Assert.Single(Series).DisplayName);
            Assert.Single(plot.GetAdaptors(null));
        }

        [Fact]
        public void AMarkerShapeFromTheAreasPointsMenu_AppliesOnceItsPointsButtonTurnedThePointsOn()
        {
            AmountByRegion();
            // its Points button turns the bars into points, its drop-down offers the marker shapes
            ToolStripMenuItem points = (ToolStripMenuItem)AreaMenu().Items[0];
            Assert.Equal("Points hint", points.ToolTipText);
            points.PerformClick();
            Application.DoEvents();
            points.ShowDropDown();
            ToolStripItem square = points.DropDownItems.Cast<ToolStripItem>().Single(i => i.ToolTipText == "Marker square");
            Assert.True(square.Enabled);
            square.PerformClick();
            points.HideDropDown();
            Application.DoEvents();
            Assert.Equal(TMarkerType.Square, chart.GetChartSettingSeries(Amount).Points.View);
        }

        [Fact]
        public void TheChartAreasMenu_GoesOnceThePointerHasLeftTheChart()
        {
            AmountByRegion();
            ToolStrip views = AreaMenu();
            // Pie, then Points; the pointer leaves the chart for the form's corner
            views.Items[3].PerformClick();
            Application.DoEvents();
            views.Items[0].PerformClick();
            Application.DoEvents();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Cursor.Position = form.PointToScreen(Point.Empty);
            GridTests.Raise(plot, "OnMouseLeave", EventArgs.Empty);
            Assert.Empty(plot.Controls.OfType<TAdaptiveMenu>());
        }

        [Fact]
        public void AnAxisLabelAndAMemberHeader_HaveTheMenuOfTheirMember()
        {
            AmountByRoute();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            // the label "Sea" of the X axis of North's chart: Hide member
            TChartLabel sea = plot.ListX.SelectMany(a => a.RealLabels).First(l => l.Data is TMember && ((TMember)l.Data).DisplayName == "Sea" && ((TMember)l.Data).Parent.DisplayName == "North");
            MenuItem(MenuAt(Centre(sea.BoundsAbsolete)), "Hide member").PerformClick();
            Application.DoEvents();
            Assert.Equal(new[] { "North Air:10", "South Air:7", "West Sea:3" }, RoutePoints());

            // the header of West over its chart: Hide member
            TPTCell west = plot.PTRows.SelectMany(r => r).First(c => c.Cell is IMemberCell && ((IMemberCell)c.Cell).Member.DisplayName == "West");
            MenuItem(MenuAt(Centre(west.Bounds)), "Hide member").PerformClick();
            Application.DoEvents();
            Assert.Equal(new[] { "North Air:10", "South Air:7" }, RoutePoints());
        }

        [Fact]
        public void AMeasureDroppedOnNewChart_GetsAChartAreaOfItsOwn_ListedInValues()
        {
            AmountByRegion();
            TMeasure orders = chart.Measures.FindByDisplayName("Orders");
            DragFromTree(orders, All(chart).OfType<TAPPivotNewGraphGroup>().Single());

            Assert.Equal(2, All(chart).OfType<SliceChart>().Single().GetAdaptors(null).Count());
            Assert.Contains(All(chart).OfType<TAPSIMPLEListSeries>(), l => l.Data.Contains(orders));
        }

        /// <summary>The item of the legend (the modificators' settings of the type) the mouse is moved onto, and the legend.</summary>
        TAddonPanelChangerSettings LegendItem(TAddonType type, Func<IAPContainer, bool> which, out IAPContainer item)
        {
            TAddonPanelChangerSettings legend = All(chart).OfType<TAddonPanelChangerSettings>().Single(c => c.AddonType == type && c.Visible);
            item = legend.APControls.First(which);
            GridTests.Raise(legend, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, item.Left + item.Width / 2, item.Top + item.Height / 2, 0));
            return legend;
        }

        [Fact]
        public void TheShapeLegendsMenuHidesAMember_TheSizeLegendsScalesAMeasure()
        {
            AmountByRegion(TChartView.pvPoint);
            TMeasure orders = chart.Measures.FindByDisplayName("Orders");
            chart.BeginUpdate();
            chart.PivotingLast(H("Shipper"), TLayoutArea.laShape);
            chart.Pivoting(orders, TLayoutArea.laSize);
            chart.EndUpdate();
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();

            // the shape legend's Sea › Hide member: the points of Air alone
            IAPContainer sea;
            TAddonPanelChangerSettings shapes = LegendItem(TAddonType.Shape, i => ((IAPDragItem)i).Data == H("Shipper").FindMemberByName("Sea"), out sea);
            MenuItem(shapes.FillContextMenu(sea), "Hide member").PerformClick();
            Application.DoEvents();
            Assert.Equal(new Dictionary<string, double> { { "North", 10.0 }, { "South", 7.0 } }, Points(Assert.Single(Series)));

            // the size legend's menu: the top of Orders' scale moved
            IAPContainer size;
            TAddonPanelChangerSettings sizes = LegendItem(TAddonType.Size, i => true, out size);
            float top = chart.ChartsInternalGrid.ColorsPool.GetMultiply(orders).Max;
            TrackBar topValue = sizes.FillContextMenu(size).Items.OfType<ToolStripControlHost>().SelectMany(h => All(h.Control)).OfType<TrackBar>().Last();
            topValue.Value = topValue.Value / 2;
            Assert.NotEqual(top, chart.ChartsInternalGrid.ColorsPool.GetMultiply(orders).Max);
        }

        [Fact]
        public void TheSizeLegendsRanges_KeepTheirLabels_ThroughASkinChange()
        {
            AmountByRegion(TChartView.pvPoint);
            chart.BeginUpdate();
            chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laSize);
            chart.EndUpdate();
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();
            TAddonPanelChangerSettings sizes = All(chart).OfType<TAddonPanelChangerSettings>().Single(c => c.AddonType == TAddonType.Size && c.Visible);
            Func<string[]> labels = () => sizes.APControls.Select(i => i.DrawData.TextSTART).ToArray();
            string[] ranges = labels();
            Assert.DoesNotContain("Orders", ranges);

            // the skin (the appearance) changed: the items' draw data is made anew, with the ranges
            chart.Skin = TSkinType.Gray;
            Application.DoEvents();
            Assert.Equal(ranges, labels());
        }

        [Fact]
        public void TheSizeLegendOfEqualValues_ShowsThemUnscaled()
        {
            // the shippers each with two orders: the size scale runs from 2 to 2
            chart.BeginUpdate();
            chart.PivotingLast(H("Shipper"), TLayoutArea.laColumn);
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.GetChartSettingLayer(Amount).ChartView = TChartView.pvPoint;
            chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laSize);
            chart.EndUpdate();
            chart.ShowModificatorsSettings = true;
            Application.DoEvents();
            TAddonPanelChangerSettings sizes = All(chart).OfType<TAddonPanelChangerSettings>().Single(c => c.AddonType == TAddonType.Size && c.Visible);
            Assert.All(sizes.APControls.Select(i => i.DrawData.TextSTART), t => Assert.Equal("2-2", t));
            Assert.Equal(0, new TPlotAxisInitiator(2, 2, 5).GetCountMax());
        }

        [Fact]
        public void WithMorePanelsThanTheWindowHolds_EachXAxisSpansItsPanelWithItsLabelsDrawn()
        {
            // a chart a region, Amount against Orders, in a window too narrow for the three
            form.Width = 700;
            chart.BeginUpdate();
            chart.PivotingLast(H("Region"), TLayoutArea.laColumn);
            chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laColumn);
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Assert.True(plot.HScrollBar.Visible);

            using (Bitmap b = Plot())
            {
                foreach (TChartAdaptor chartArea in plot.GetAdaptors(null))
                {
                    Rectangle panel = chartArea.Bounds;
                    List<Rectangle> labels = chartArea.AxisX.RealLabels.Select(l => l.BoundsAbsolete).ToList();
                    Assert.Equal(panel.Left, labels[0].Left);
                    Assert.InRange(labels.Last().Right, panel.Right - labels.Last().Width / 2, panel.Right);
                    foreach (Rectangle l in labels.Where(l => l.Right <= b.Width))
                        Assert.True(Enumerable.Range(l.Left, l.Width).Sum(x => Enumerable.Range(l.Top + 6, l.Height - 6)
                            .Count(y => b.GetPixel(x, y).GetBrightness() < 0.4)) > 5);
                }
                // North's point (2 orders) stands over its axis' label 2
                TChartLabel two = plot.GetAdaptors(null).First().AxisX.RealLabels.Single(l => Convert.ToDouble(l.Data) == 2);
                Rectangle north = Runs(b, SeriesColour)[0];
                Assert.InRange(north.Left + north.Width / 2, two.BoundsAbsolete.Left + two.Width / 2 - 2, two.BoundsAbsolete.Left + two.Width / 2 + 2);
            }
        }

        [Fact]
        public void TiltedAxisLabels_GetRoomWhereTheLongFirstLabelLeansOver()
        {
            // regions whose first label is long and whose last is short
            DataTable t = new DataTable("Sales");
            t.Columns.Add("Region", typeof(string));
            t.Columns.Add("Amount", typeof(double));
            t.Rows.Add("Central and Eastern Coastal Territories", 4.0);
            t.Rows.Add("South", 7.0);
            t.Rows.Add("West", 3.0);
            using (TOLAPCube c = new TOLAPCube())
            {
                c.DataSource = t;
                c.AddMeasure(t, "Amount", "Amount").AggregateFunction = TFunction.stSum;
                c.AddHierarchy("Region", t, "Region", "", "Region");
                c.Active = true;
                chart.Cube = c;
                AmountByRegion();
                Func<int, TChartAdaptor> tilted = angle =>
                {
                    chart.BeginUpdate();
                    ((TOLAPChartbase)chart).OLAPChartSettings.AxisX.Label.TextAngle = angle;
                    ((TOLAPChartbase)chart).OLAPChartSettings.AxisY.Label.TextAngle = angle;
                    chart.EndUpdate();
                    Application.DoEvents();
                    return All(chart).OfType<SliceChart>().Single().GetAdaptors(null).First();
                };
                // on X, at +30 degrees the labels reach left of their ticks: the long first one gets
                // room before the axis; at -30 they reach right, where the short last one needs none
                Assert.True(tilted(30).AxisX.AxAdding1 > 0);
                Assert.Equal(0, tilted(-30).AxisX.AxAdding2);
                // the regions on Y: at -30 degrees the labels reach down, the first at the bottom
                chart.BeginUpdate();
                chart.PivotingLast(H("Region"), TLayoutArea.laRow);
                chart.Pivoting(Amount, TLayoutArea.laColumn);
                chart.EndUpdate();
                Assert.True(tilted(-30).AxisY.AxAdding1 > 0);
            }
        }

        [Fact]
        public void UndoRedoAndLoadSavedState_GiveTheChartsStateBack()
        {
            // a chart a region, Amount against Orders; the state carries the settings' gradients
            chart.BeginUpdate();
            chart.PivotingLast(H("Region"), TLayoutArea.laColumn);
            chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laColumn);
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
            Func<List<Rectangle>> markers = () => { chart.FindForm().Refresh(); Dialogs.Pump(); using (Bitmap b = Plot()) return Runs(b, SeriesColour); };
            string file = System.IO.Path.Combine(System.IO.Path.GetTempPath(), Guid.NewGuid() + ".rsdata");
            using (Dialogs dialogs = new Dialogs(Dialogs.FileDialog(file)))
                try
                {
                    List<Rectangle> before = markers();
                    Assert.Equal(3, before.Count);
                    Click("SaveStateButton");
                    // Orders on the colour area: the markers take its gradient's colours
                    chart.BeginUpdate();
                    chart.Pivoting(chart.Measures.FindByDisplayName("Orders"), TLayoutArea.laColor);
                    chart.EndUpdate();
                    Assert.Empty(markers());

                    Click("UndoButton");
                    Assert.Null(chart.AxesLayout.ColorAxis);
                    Assert.Equal(before, markers());
                    Assert.Equal(TTextDirection.ToTop, chart.OLAPChartSettings.AxisY.Title.Direction);
                    Click("RedoButton");
                    Assert.Equal("Orders", chart.AxesLayout.ColorAxis.DisplayName);
                    Assert.Empty(markers());
                    Click("LoadStateButton");
                    Assert.Null(chart.AxesLayout.ColorAxis);
                    Assert.Equal(H("Region"), Assert.Single(chart.AxesLayout.ColumnAxis));
                    Assert.Equal(before, markers());
                    Assert.Empty(dialogs.Messages);
                }
                finally
                {
                    System.IO.File.Delete(file);
                }
        }

        /// <summary>The context menu of the measure's item in the panel of the area.</summary>
        ContextMenuStrip MeasureMenu(TMeasure m, Func<TAPSIMPLEList, bool> panel)
        {
            TAPSIMPLEList list = All(chart).OfType<TAPSIMPLEList>().Single(l => l.Visible && panel(l) && l.APControls.Any(i => ((IAPDragItem)i).Data == m));
            IAPContainer item = list.APControls.Single(i => ((IAPDragItem)i).Data == m);
            GridTests.Raise(list, "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, item.Left + item.Width / 2, item.Top + item.Height / 2, 0));
            return list.FillContextMenu(item);
        }

        /// <summary>A chart a region, the shippers along X, Amount on the rows.</summary>
        void AmountByRegionAndShipper()
        {
            chart.BeginUpdate();
            chart.PivotingLast(H("Region"), TLayoutArea.laColumn);
            chart.PivotingLast(H("Shipper"), TLayoutArea.laColumn);
            chart.Pivoting(Amount, TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
        }

        [Fact]
        public void APaletteChosenWhileNoChartIsShown_EndsTheChartsUpdate()
        {
            // the chart a region, the shippers along X; every region hidden: no X axis; the
            // toolbox's palette button, its second palette
            AmountByRegionAndShipper();
            chart.BeginUpdate();
            foreach (TMember m in H("Region").Levels[0].Members)
                m.Visible = false;
            chart.EndUpdate();
            Application.DoEvents();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            Assert.Equal(0, plot.ListX.Count);
            ToolStripSplitButton palettes = (ToolStripSplitButton)All(chart).OfType<ToolStrip>().Select(s => Item(s.Items, "ApplyPaletteButton")).First(i => i != null);
            palettes.DropDownItems[1].PerformClick();
            Application.DoEvents();
            Assert.Equal(0, (int)typeof(TChartsInternalGrid).GetField("FUpdateCount", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).GetValue(plot));
        }

        [Fact]
        public void TheGrayscalePalette_IsGrey_ThePastelOneIsNot()
        {
            Assert.All(new TPalette(TPaletteKind.grayscale), c => Assert.True(c.R == c.G && c.G == c.B));
            Assert.Contains(new TPalette(TPaletteKind.pastel), c => c.R != c.G || c.G != c.B);
        }

        [Fact]
        public void AnAxisLabelsDrillButtons_AreHitWhereTheyAreDrawn()
        {
            AmountByRegion();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            TChartLabel north = plot.ListX.SelectMany(a => a.RealLabels).First(l => l.Data is TMember && ((TMember)l.Data).DisplayName == "North");
            TPTDrillLabel buttons = TPTDrillLabel.CreateDrillCell(plot, north);
            // the first (collapse) button is drawn at the label's place in the chart
            Point p = new Point(north.BoundsAbsolete.Left + buttons.Left + 3, north.BoundsAbsolete.Top + buttons.Top + 3);
            Assert.Equal(TPossibleDrillActions.esCollapsed, buttons.Actions(p));
        }

        [Fact]
        public void TheSizeOfAChart_WidensItsOwnColumnBehindTheFixedOnes()
        {
            AmountByRegionAndShipper();
            SliceChart plot = All(chart).OfType<SliceChart>().Single();
            TCellSet cs = chart.CellSet;
            int last = cs.ColumnCount - 1;
            Assert.True(cs.FixedColumns > 0);
            int width = new TSizeManagerColumn(plot, last).Value;
            new TSizeManagerChart(plot, last, cs.FixedRows).Value = new Size(width * 2, new TSizeManagerRow(plot, cs.FixedRows).Value);
            Assert.InRange(new TSizeManagerColumn(plot, last).Value, width * 2 - 2, width * 2 + 2);
        }

        [Fact]
        public void AMeasuresTrend_LeftFromItsTimeOnX_GivesNoOtherMeasuresSeriesItsType()
        {
            // Amount alone across the regions: its trend, linear
            chart.BeginUpdate();
            chart.PivotingLast(H("Region"), TLayoutArea.laRow);
            chart.Pivoting(Amount, TLayoutArea.laColumn);
            chart.EndUpdate();
            Application.DoEvents();
            ToolStripMenuItem add = MenuItem(MeasureMenu(Amount, l => l.ListType == TPivotPanelType.pptCol), "Trend add");
            add.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Trend line").PerformClick();
            Application.DoEvents();

            // Orders against Amount, Orders' trend quadratic
            TMeasure orders = chart.Measures.FindByDisplayName("Orders");
            chart.BeginUpdate();
            chart.Pivoting(orders, TLayoutArea.laRow);
            chart.EndUpdate();
            Application.DoEvents();
            add = MenuItem(MeasureMenu(orders, l => true), "Trend add");
            add.DropDownItems.OfType<ToolStripMenuItem>().Single(i => i.Text == "Trend quadratic").PerformClick();
            Application.DoEvents();
            // a chart a region, each with Orders' trend
            Assert.Equal(new TrendType?[] { TrendType.Quadre, TrendType.Quadre, TrendType.Quadre },
                All(chart).OfType<SliceChart>().Single().GetAdaptors(null).SelectMany(a => a.Trends.Values).Select(t => t.TrendType).ToArray());
        }

        [Fact]
        public void AssigningASeries_CopiesThePointsIntoAListOfItsOwn()
        {
            TChartSeries source = new TChartSeries();
            source.Add("North", 10.0);
            TChartSeries copy = new TChartSeries();
            copy.Assign(source);
            copy.Add("South", 7.0);
            source.Clear();
            Assert.Equal(new object[] { "North", "South" }, copy.List.Select(p => p.X).ToArray());
            Assert.All(copy.List, p => Assert.Same(copy, p.ChartSeries));
        }
    }
}
