/*
 * A hover toolbox for switching one chart's series type and trend line. Pointing at a category
 * button opens its flyout panel through the _Active setter, which plays the matching hide and show
 * storyboards. Clicking a variant in a flyout records seriesType and redraws through
 * SetNewChartView; the pie and trend variants go through the grid's ProcessManager and
 * TrendManager instead. A 100 ms DispatcherTimer, armed when the pointer leaves a panel or the
 * border, collapses the open flyout unless entering another button cancels it first. Init must
 * supply the chart before any handler runs, because they all dereference fChart.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Documents;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media.Animation;
using System.Windows.Shapes;
using System.Windows.Controls.DataVisualizationModified.Charting;
using System.Windows.Threading;

namespace SydeMex.CyriTia.Silverlight {
	public partial class ToolboxForChart : UserControl {

		/// <summary>
		/// The timer is created stopped and ticks every 100 ms once started; the leave handlers
		/// start it and the _Active setter stops it.
		/// </summary>
		public ToolboxForChart() {
			this.InitializeComponent();
			Timer = new DispatcherTimer();
			Timer.Interval = new TimeSpan(0, 0, 0, 0, 100);
			Timer.Tick += Timer_Tick;
		}

		/// <summary>
		/// The timer acts once per start because it stops itself. An open flyout is collapsed and
		/// cleared through the field, so no hide storyboard plays. The border's leave logic then
		/// fades the border and restarts the timer; the next tick finds no panel and only stops
		/// again.
		/// </summary>
		void Timer_Tick(object sender, EventArgs e) {
			Timer.Stop();
			if(_Active != null) {
				_Active.Visibility = Visibility.Collapsed;
				_active = null;
				pnChangeAreaTypeBorder_MouseLeave(null, null);
			}
		}

		/// <summary>
		/// Series type and trend visibility are read from Series[0], so they are only set when the
		/// chart has at least one series; button availability is refreshed either way.
		/// </summary>
		internal void Init(TChart chart) {
			fChart = chart;
			RefreshState();
			if(fChart.Series.Count > 0) {
				SetSeriesType();
				SetTrendVisibility();
			}
		}

		/// <summary>
		/// Static, so it is shared by every toolbox instance; each TryGetValue in
		/// ChangeTrendRepresentation overwrites it, including with null when a measure has no
		/// trend.
		/// </summary>
		private static TrendWrapper trendWrapper;

		private DispatcherTimer Timer;

		internal TChart fChart;
		/// <summary>
		/// Backing field for the open flyout. The category click handlers write it directly to show
		/// a panel at once, skipping the storyboards the setter would play.
		/// </summary>
		private Panel _active;

		/// <summary>
		/// A non-null value cancels a pending close so the pointer can move between buttons.
		/// Switching away from an open panel plays that panel's hide storyboard and collapses it.
		/// Whatever is then current gets its show storyboard and becomes visible. Setting the same
		/// panel again replays only its show storyboard; setting null just hides the current one.
		/// </summary>
		public Panel _Active {
			get {
				return _active;
			}
			set {
				if(value != null) {
					Timer.Stop();
				}
				if(_active != value && _active != null) {
					if(_active == ColumnPanel) aHideColumn.Begin();
					if(_active == AreaPanel) aHideArea.Begin();
					if(_active == BarPanel) aHideBar.Begin();
					if(_active == PointPanel) aHidePoint.Begin();
					if(_active == PiePanel) aHidePie.Begin();
					if(_active == LinePanel) aHideLine.Begin();
					if(_active == TrendPanel) aHideTrend.Begin();
					_active.Visibility = Visibility.Collapsed;
				}
				if(_active != value) {
					_active = value;
				}
				if(_active != null) {
					if(_active == ColumnPanel) aVisibleColumn.Begin();
					if(_active == AreaPanel) aVisibleArea.Begin();
					if(_active == BarPanel) aVisibleBar.Begin();
					if(_active == PointPanel) aVisiblePoint.Begin();
					if(_active == PiePanel) aVisiblePie.Begin();
					if(_active == LinePanel) aVisibleLine.Begin();
					if(_active == TrendPanel) aVisibleTrend.Begin();
					_active.Visibility = Visibility.Visible;
				}
			}
		}

		/// <summary>
		/// Only ever collapses btnLinearTrend; nothing here makes it visible again. Trends stay
		/// offered only for non-pie, non-stacked series with no X-axis measure whose last column
		/// hierarchy is a date. Example: a ColumnSeries, empty XAxisMeasure and ColumnArea ending
		/// in a hierarchy with IsDate true leaves the button untouched.
		/// </summary>
		private void SetTrendVisibility() {
			if(fChart.Series[0] is PieSeries) {
				btnLinearTrend.Visibility = Visibility.Collapsed;
			}
			if(fChart.Series[0] is Stacked100AreaSeries || fChart.Series[0] is Stacked100BarSeries || fChart.Series[0] is Stacked100ColumnSeries ||
				fChart.Series[0] is Stacked100LineSeries || fChart.Series[0] is StackedAreaSeries || fChart.Series[0] is StackedBarSeries ||
				fChart.Series[0] is StackedColumnSeries || fChart.Series[0] is StackedLineSeries) 
			{
				btnLinearTrend.Visibility = Visibility.Collapsed;
			}

			// LastOrDefault gives null for an empty column area; the null test comes before the
			// hierarchies lookup in the || chain, so the lookup only runs when a name exists.
			string lastColumnHierarchyName = fChart._page.response.Layout.ColumnArea.LastOrDefault();
			if(!string.IsNullOrEmpty(fChart._page.response.Layout.XAxisMeasure) ||
				lastColumnHierarchyName == null || !fChart._page.hierarchies[lastColumnHierarchyName].IsDate) {
					btnLinearTrend.Visibility = Visibility.Collapsed;
			}
		}

		/// <summary>
		/// The tests are independent ifs with no else, so when a series class passes several of
		/// them the later test decides. If none match, seriesType keeps its previous value.
		/// </summary>
		private void SetSeriesType() {
			if(fChart.Series[0] is AreaSeries) {
				seriesType = SeriesType.Area;
			}
			if(fChart.Series[0] is BarSeries) {
				seriesType = SeriesType.Bar;
			}
			if(fChart.Series[0] is ColumnSeries) {
				seriesType = SeriesType.Column;
			}
			if(fChart.Series[0] is LineSeries) {
				seriesType = SeriesType.Line;
			}
			if(fChart.Series[0] is PieSeries) {
				seriesType = SeriesType.Pie;
			}
			if(fChart.Series[0] is ScatterSeries) {
				seriesType = SeriesType.Scatter;
			}
			if(fChart.Series[0] is SplineLineSeries) {
				seriesType = SeriesType.Spline;
			}
			if(fChart.Series[0] is StackedAreaSeries) {
				seriesType = SeriesType.StackedArea;
			}
			if(fChart.Series[0] is Stacked100AreaSeries) {
				seriesType = SeriesType.StackedArea100;
			}
			if(fChart.Series[0] is StackedBarSeries) {
				seriesType = SeriesType.StackedBar;
			}
			if(fChart.Series[0] is Stacked100BarSeries) {
				seriesType = SeriesType.StackedBar100;
			}
			if(fChart.Series[0] is StackedColumnSeries) {
				seriesType = SeriesType.StackedColumn;
			}
			if(fChart.Series[0] is Stacked100ColumnSeries) {
				seriesType = SeriesType.StackedColumn100;
			}
			if(fChart.Series[0] is StackedLineSeries) {
				seriesType = SeriesType.StackedLine;
			}
			if(fChart.Series[0] is Stacked100LineSeries) {
				seriesType = SeriesType.StackedLine100;
			}
			if(fChart.Series[0] is StepSeries) {
				seriesType = SeriesType.Step;
			}
		}

		/// <summary>
		/// Shows only the six top-level type buttons the converter reports for the page. With no
		/// series, or an empty result, it falls back to Scatter and Line so the toolbox is never
		/// empty.
		/// </summary>
		internal void RefreshState(){
			if (fChart == null)
				return;
			List<SeriesType> lst = new List<SeriesType>();
			if(fChart.Series.Count > 0) {
				lst.AddRange(SeriesConverter.GetAvalibleTypes(fChart._page));
			}
			if(lst.Count == 0) {
				lst.Add(SeriesType.Scatter);
				lst.Add(SeriesType.Line);
			}
			Func<bool, System.Windows.Visibility> f = x => x ? Visibility.Visible : Visibility.Collapsed;
			Column.Visibility = f(lst.Contains(SeriesType.Column));
			Bar.Visibility = f(lst.Contains(SeriesType.Bar));
			Scatter.Visibility = f(lst.Contains(SeriesType.Scatter));
			LineUSUAL.Visibility = f(lst.Contains(SeriesType.Line));
			Pie.Visibility = f(lst.Contains(SeriesType.Pie));
			Area.Visibility = f(lst.Contains(SeriesType.Area));
			UpdateLayout();
		}

		/// <summary>
		/// Without series the whole control is disabled and nothing else happens. Otherwise setting
		/// _Active to null closes any open flyout with its hide storyboard. The border fade is
		/// stopped and the border is forced fully opaque.
		/// </summary>
		private void pnChangeAreaTypeBorder_MouseEnter(object sender, MouseEventArgs e) {
			if (fChart.Series.Count < 1) {
				this.IsEnabled = false;
				return;
			}
			else
				if (!IsEnabled)
					IsEnabled = true;
			_Active = null;
			aVisible.Stop();
			aHide.Stop();
			pnChangeAreaTypeBorder.Opacity = 1;
		}

		private SeriesType seriesType;
	
		/// <summary>
		/// Also called by Timer_Tick with null arguments. It always arms the close timer, but
		/// starts the border fade only when no flyout is showing, so an open panel keeps the border
		/// visible.
		/// </summary>
		private void pnChangeAreaTypeBorder_MouseLeave(object sender, MouseEventArgs e) {
			if (fChart.Series.Count < 1) {
				this.IsEnabled = false;
				return;
			}
			else
				if (!IsEnabled)
					IsEnabled = true;
				Timer.Start();
				if(_active == null || _active.Visibility == Visibility.Collapsed) {
					aVisible.Stop();
					aHide.Begin();
				}
		}
		/// <summary>
		/// The trend button is re-evaluated and the grid rescaled before the type changes. When the
		/// chart is currently a pie and IsPieExpectThis is false, pie data is reset and the change
		/// is queued instead of applied at once. The type and chart are copied into locals, so
		/// later clicks cannot alter the queued change. The event argument is not used.
		/// </summary>
		private void SetNewChartView(MouseEventArgs e) {
			SetTrendVisibility();
			TInternalGrid grid = fChart._page.iGrid;
			grid.SetNewScale(this);
			if(fChart.Series.Count > 0 && fChart.Series[0] is PieSeries && !grid.ChartSet.IsPieExpectThis(fChart)) {
				grid.ResetPieData();
				SeriesType ST = seriesType;
				TChart C = fChart;
				grid.ProcessManager.Enqueue("SetNewChartView", () => {
					C.ChangeFor(C, ST);
					fChart._page.iGrid.RefreshVisiblityColorPanel();
				});
				return;
			}
			fChart.ChangeFor(fChart, seriesType);
		}

		/// <summary>
		/// The chart's set must be in ChartSets, because its index directly selects the Y-axis
		/// measure list. The first loop only loads trendWrapper, leaving it holding the last
		/// measure's lookup. The second loop applies the trend type to each measure; pie charts are
		/// skipped and not rebuilt.
		/// </summary>
		private void ChangeTrendRepresentation(TrendType ATrendType) {
			TInternalGrid grid = fChart._page.iGrid;
			int index = grid.ChartSet.ChartSets.IndexOf(fChart._ChartSet);
			List<string> yAxisMeasures = fChart._page.response.Layout.YAxisMeasures[index];

			foreach(string m in yAxisMeasures) {
				fChart._page.States.trends.TryGetValue(m, out trendWrapper);
			}

			foreach(string m in yAxisMeasures) {
				if(!(fChart.Series[0] is PieSeries)) {
					TrendManager.ChangeTrendManager(m, ATrendType, fChart._page);
				}
			}
			if(!(fChart.Series[0] is PieSeries)) {
				fChart._page.iGrid.Rebuild();
			}
		}

		/// <summary>
		/// Category click handlers open their flyout immediately: they collapse the previous panel,
		/// stop both border storyboards and write the field directly, so no show animation plays.
		/// </summary>
		private void Bar_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			if(_active != null) {
				_active.Visibility = Visibility.Collapsed;
			}
			aVisible.Stop();
			aHide.Stop();
			BarPanel.Visibility = Visibility.Visible;
			_active = BarPanel;
		}
		private void Column_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			if(_active != null) {
				_active.Visibility = Visibility.Collapsed;
			}
			aVisible.Stop();
			aHide.Stop();
			ColumnPanel.Visibility = Visibility.Visible;
			_active = ColumnPanel;
		}
		private void Area_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			if(_active != null) {
				_active.Visibility = Visibility.Collapsed;
			}
			aVisible.Stop();
			aHide.Stop();
			AreaPanel.Visibility = Visibility.Visible;
			_active = AreaPanel;
		}
		private void LineUSUAL_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			if(_active != null) {
				_active.Visibility = Visibility.Collapsed;
			}
			aVisible.Stop();
			aHide.Stop();
			LinePanel.Visibility = Visibility.Visible;
			_active = LinePanel;
		}
		private void Pie_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			aVisible.Stop();
			aHide.Stop();
			PiePanel.Visibility = Visibility.Visible;
			_active = PiePanel;
		}
		private void Scatter_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			if(_active != null) {
				_active.Visibility = Visibility.Collapsed;
			}
			aVisible.Stop();
			aHide.Stop();
			PointPanel.Visibility = Visibility.Visible;
			_active = PointPanel;
		}
		private void btnLinearTrend_MouseLeftButtonDown(object sender, MouseEventArgs e) {
			if(_active != null) {
				_active.Visibility = Visibility.Collapsed;
			}
			aVisible.Stop();
			aHide.Stop();
			TrendPanel.Visibility = Visibility.Visible;
			_active = TrendPanel;
		}
		/// <summary>
		/// Variant click handlers ignore a click on the type already in use, but only when series
		/// exist; with no series the change is always applied. Afterwards the flyout is collapsed
		/// and the border faded. _active still points at the collapsed panel.
		/// </summary>
		private void Column__MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Column) {
				return;
			}
			seriesType = SeriesType.Column;
			SetNewChartView(e);
			ColumnPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void ColumnSt_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedColumn) {
				return;
			}
			seriesType = SeriesType.StackedColumn;
			SetNewChartView(e);
			ColumnPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void ColumnSt100_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedColumn100) {
				return;
			}
			seriesType = SeriesType.StackedColumn100;
			SetNewChartView(e);
			ColumnPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}

		private void Bar__MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Bar) {
				return;
			}
			seriesType = SeriesType.Bar;
			SetNewChartView(e);
			BarPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void BarSt_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedBar) {
				return;
			}
			seriesType = SeriesType.StackedBar;
			SetNewChartView(e);
			BarPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void BarSt100_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedBar100) {
				return;
			}
			seriesType = SeriesType.StackedBar100;
			SetNewChartView(e);
			BarPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}

		private void Area__MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Area) {
				return;
			}
			seriesType = SeriesType.Area;
			SetNewChartView(e);
			AreaPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void AreaSt_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedArea) {
				return;
			}
			seriesType = SeriesType.StackedArea;
			SetNewChartView(e);
			AreaPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void AreaSt100_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedArea100) {
				return;
			}
			seriesType = SeriesType.StackedArea100;
			SetNewChartView(e);
			AreaPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}


		private void Line_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Line) {
				return;
			}
			seriesType = SeriesType.Line;
			SetNewChartView(e);
			LinePanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void LineSt_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedLine) {
				return;
			}
			seriesType = SeriesType.StackedLine;
			SetNewChartView(e);
			LinePanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void LineSt100_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.StackedLine100) {
				return;
			}
			seriesType = SeriesType.StackedLine100;
			SetNewChartView(e);
			LinePanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void Spline_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Spline) {
				return;
			}
			seriesType = SeriesType.Spline;
			SetNewChartView(e);
			LinePanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void Step_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Step) {
				return;
			}
			seriesType = SeriesType.Step;
			SetNewChartView(e);
			LinePanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}

		/// <summary>
		/// The guard checks the actual series class rather than seriesType. A busy process manager
		/// gets StartAndRemoveFirst before anything new is queued.
		/// </summary>
		private void Pie__MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && fChart.Series[0] is PieSeries) {
				return;
			}
			TInternalGrid Interior = fChart._page.iGrid;

		  if (Interior.ProcessManager.IsBusy)
			  Interior.ProcessManager.StartAndRemoveFirst();

			seriesType = SeriesType.Pie;
			// Trends are removed for every Y-axis measure of this chart's set, but only when the
			// set is found (index above -1). PrepearToPie runs before the type change is queued.
			int index = Interior.ChartSet.ChartSets.IndexOf(fChart._ChartSet);
			if(index > -1) {
				List<string> yAxisMeasures = fChart._page.response.Layout.YAxisMeasures[index];
				foreach(string m in yAxisMeasures) {
					TrendManager.RemoveTrend(m, fChart._page);
				}
			}
			Interior.PrepearToPie();
			// Locals are captured so the queued change uses the pie type chosen now, whatever
			// seriesType becomes before the queue runs.
			SeriesType ST = seriesType;
			TChart C = fChart;
			Interior.ProcessManager.Enqueue("Pie_MouseLeftButtonDown", () => {
				C.ChangeFor(C, ST);
				fChart._page.iGrid.RefreshVisiblityColorPanel();
			});
			PiePanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}

		private void Point__MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			if(fChart.Series.Count > 0 && seriesType == SeriesType.Scatter) {
				return;
			}
			seriesType = SeriesType.Scatter;
			SetNewChartView(e);
			PointPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		/// <summary>
		/// The three trend variants differ only in the TrendType passed: Line, Quadre and Cubic.
		/// Each then closes the trend flyout and fades the border.
		/// </summary>
		private void Trend__MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			ChangeTrendRepresentation(TrendType.Line);
			TrendPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void Trend2_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			ChangeTrendRepresentation(TrendType.Quadre);
			TrendPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		private void Trend3_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			ChangeTrendRepresentation(TrendType.Cubic);
			TrendPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}
		/// <summary>
		/// Removes the trend of every Y-axis measure of this chart's set, then rebuilds the grid.
		/// The index is used directly, so the set must be in ChartSets.
		/// </summary>
		private void TrendR_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {
			TInternalGrid grid = fChart._page.iGrid;

			int index = grid.ChartSet.ChartSets.IndexOf(fChart._ChartSet);
			List<string> yAxisMeasures = fChart._page.response.Layout.YAxisMeasures[index];
			foreach(string m in yAxisMeasures) {
				TrendManager.RemoveTrend(m, fChart._page);
			}
			fChart._page.iGrid.Rebuild();
			TrendPanel.Visibility = Visibility.Collapsed;
			aVisible.Stop();
			aHide.Begin();
		}

		/// <summary>
		/// Panel leave handlers play the hide storyboard and arm the 100 ms timer. Entering any
		/// category button before it ticks stops the timer through the _Active setter, so the
		/// toolbox stays open.
		/// </summary>
		private void AreaPanel_MouseLeave(object sender, MouseEventArgs e) {
			aHideArea.Begin();
			Timer.Start();
		}
		private void ColumnPanel_MouseLeave(object sender, MouseEventArgs e) {
			aHideColumn.Begin();
			Timer.Start();
		}
		private void BarPanel_MouseLeave(object sender, MouseEventArgs e) {
			aHideBar.Begin();
			Timer.Start();
		}
		private void LinePanel_MouseLeave(object sender, MouseEventArgs e) {
			aHideLine.Begin();
			Timer.Start();
		}
		private void PiePanel_MouseLeave(object sender, MouseEventArgs e) {
			aHidePie.Begin();
			Timer.Start();
		}
		private void PointPanel_MouseLeave(object sender, MouseEventArgs e) {
			aHidePoint.Begin();
			Timer.Start();
		}
		private void TrendPanel_MouseLeave(object sender, MouseEventArgs e) {
			aHideTrend.Begin();
			Timer.Start();
		}

		/// <summary>
		/// Enter handlers assign through the _Active setter rather than the field, so the
		/// storyboards play and any pending close is cancelled.
		/// </summary>
		private void Column_MouseEnter(object sender, MouseEventArgs e) {
			_Active = ColumnPanel;
		}
		private void Area_MouseEnter(object sender, MouseEventArgs e) {
			_Active = AreaPanel;
		}
		private void Bar_MouseEnter(object sender, MouseEventArgs e) {
			_Active = BarPanel;
		}
		private void LineUSUAL_MouseEnter(object sender, MouseEventArgs e) {
			_Active = LinePanel;
		}
		private void Pie_MouseEnter(object sender, MouseEventArgs e) {
			_Active = PiePanel;
		}
		private void Scatter_MouseEnter(object sender, MouseEventArgs e) {
			_Active = PointPanel;
		}
		private void btnLinearTrend_MouseEnter(object sender, MouseEventArgs e) {
			_Active = TrendPanel;
		}
	}
}
