/*
 * Places one cell's plot inside a grid of charts, using the grid's ListX/ListY origin plus this
 * adaptor's X and Y axis offsets. The constructor picks the cell's chart area by Index.
 * LoadSeriesesFrom takes plot settings from the settings pool and rebuilds one default layer of
 * series and points, with trends attached and series sorted. Drawing either copies the cached
 * layer image, clipped to the grid's data rectangle, or, when an axis reaches the bitmap limit,
 * draws the layers straight onto the grid's Graphics. Layer drawers call back into
 * DrawerSetModified for per-point color, size, marker and filter visibility. Bar-view setting
 * changes recompute the stacked bar sums that the grid stores per chart-area descriptor.
 */
using SydeMex.Common;
using SydeMex.CommonChart;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
namespace SydeMex.WinForms.GridChart
{
	/// <summary> Diagram for any element Linear/2D for Axis X and Linear/2D for Axis Y. </summary>
	internal class TChartAdaptor : TRadarChartAdaptor
	{
		/// <summary>
		/// Owning grid; set to null by Close, after which GetVisibleRect and GetBounds fall back to
		/// the base rectangle and an empty one.
		/// </summary>
		SliceChart FChartsGrid;
		public SliceChart ChartsGrid
		{
			get { return FChartsGrid; }
		}
		/// <summary>
		/// The grid holds this count; LoadSeries stores it through SetMaxCountSeries.
		/// </summary>
		internal override int GetMaxCountSeries
		{
			get { return ChartsGrid.GetMaxCountSeries(this); }
		}
		IChartCell FCell;
		public IChartCell Cell { get { return FCell; } }
		TChartArea FChartArea;
		internal TChartArea ChartArea { get { return FChartArea; } }
		/// <summary>
		/// Largest SummValuesX over all series; reset to 0 on each LoadSeries, so it is never below
		/// 0.
		/// </summary>
		internal double MaxValueX;
		internal double MaxValueY;
		internal bool IsStub
		{
			get
			{
				return isStubAxis((TPlotAxis)AxisX)
					&&
					isStubAxis((TPlotAxis)AxisY);
			}
		}
		/// <summary>
		/// The grid's data rectangle while attached, otherwise the base result.
		/// </summary>
		internal override Rectangle GetVisibleRect()
		{
			if (FChartsGrid == null) return base.GetVisibleRect(); return FChartsGrid.GetDataRect();
		}
		/// <summary>
		/// Graphics passed to the last DrawChart; GetGraphics returns it in trunc mode so layers
		/// draw straight onto the grid surface.
		/// </summary>
		Graphics GC;
		public override Graphics GetGraphics()
		{
			if (IsTruncMode)
				return GC;
			return base.GetGraphics();
		}
		/// <summary>
		/// True whenever TruncBounds is non-empty, which GetTruncBounds decides inside
		/// InvalidateImage.
		/// </summary>
		internal override bool IsTruncMode
		{
			get
			{
				return !TruncBounds.IsEmpty;
			}
		}
		internal override System.Drawing.Rectangle TruncBounds
		{
			get
			{
				return base.TruncBounds;
			}
			set
			{
				base.TruncBounds = value;
			}
		}
		public override void InvalidateImage()
		{
			// Trunc mode is chosen before the base rebuilds the image, so the rebuild follows the
			// current axis sizes.
			TruncBounds = GetTruncBounds(GetVisibleRect(), Bounds);
			base.InvalidateImage();
		}
		/// <summary>
		/// An axis counts as a stub when its only label has null Data, or when the axis reports
		/// IsStub itself.
		/// </summary>
		private bool isStubAxis(TPlotAxis a)
		{
			if (a.RealLabels.Count == 1 && a.RealLabels[0].Data == null)
				return true;
			else
				if (a.IsStub)
				return true;
			return false;
		}
		internal override TOLAPChartSettingAppearance PlotSettings { get; set; }
		/// <summary>
		/// Throws when the cell has no charts; the base Index selects which chart area this adaptor
		/// shows.
		/// </summary>
		public TChartAdaptor(Type AChartType, IChartCell ACell, SliceChart AChartsGrid, TPlotAxis X, TPlotAxis Y) :
			base(AChartType, X, Y)
		{
			PlotSettings = new TOLAPChartSettingAppearance();
			FCell = ACell; FChartsGrid = AChartsGrid;
			if (Cell.Charts.Length == 0) throw new Exception("No any Chart!");
			FChartArea = Cell.Charts[Index];
		}
		/// <summary>
		/// Copies the part of the cached image that lies inside the grid's data rectangle. Example:
		/// bounds (100,50,200,150) and data rectangle starting at x=150 give c=(150,50,150,150) and
		/// source d=(50,0,150,150).
		/// </summary>
		private void DrawChart(Graphics a, Rectangle b)
		{
			GC = a;
			Rectangle c = Bounds, g = c;
			// Nothing is drawn when the clip rectangle misses this plot.
			if (!g.IntersectsWith(b)) return;
			Rectangle e = ChartsGrid.GetDataRect();
			c.Intersect(e);
			if (c.IsEmpty) return;
			// Trunc mode has no cached image, so the layers are drawn over the whole data
			// rectangle instead.
			if (IsTruncMode)
			{
				ILayersAdaptor.Draw(a, e);
				return;
			}
			Image x = ILayersAdaptor.Image;
			Rectangle d = c;
			d.Offset(-g.X, -g.Y);
			a.DrawImage(x, c, d, GraphicsUnit.Pixel);
			// The border uses the unclipped bounds.
			a.DrawRectangle(DrawCaches.GetPen(PlotSettings.BorderColor), g);
		}
		/// <summary>
		/// Empty while both axis extents are below __MaxBmp, so the cached image is used; otherwise
		/// it is the visible rectangle, which turns trunc mode on.
		/// </summary>
		private Rectangle GetTruncBounds(Rectangle a, Rectangle b)
		{
			if (AxisX.GetWidthNow < TCommonChart.__MaxBmp && AxisY.GetHeightNow < TCommonChart.__MaxBmp)
				return Rectangle.Empty;
			else
				return a;
		}
		internal override void Draw(Graphics g, Rectangle AClipRect)
		{
			int x = FChartsGrid.ListX.IndexOf(AxisX),
				y = FChartsGrid.ListY.IndexOf(AxisY);
			// An axis no longer present in the grid's lists means this plot is skipped.
			if (x == -1 || y == -1) return;
			DrawChart(g, AClipRect);
		}
		internal override System.Drawing.Rectangle GetBounds()
		{
			if (FChartsGrid == null)
				return System.Drawing.Rectangle.Empty;
			return new System.Drawing.Rectangle(FChartsGrid.ListX.Left + AxisX.Left, FChartsGrid.ListY.Top + AxisY.Top,
				AxisX.GetWidthNow, AxisY.GetHeightNow);
		}
		public override string ToString()
		{
			return string.Format("bounds={0}", Bounds);
		}
		/// <summary>
		/// Every layer takes its settings from the pool for this cell and chart area, and the
		/// drawer-init hook later connects DrawerSetModified.
		/// </summary>
		internal override TChartLayer CreateChartLayer(string AName)
		{
			TChartSettingLayer settings = FChartsGrid.SettingsPool.GetPlotLayerFor(Cell, FChartArea);
			var result = base.CreateChartLayer(AName);
			result.OnDrawerInited += new EventHandler(LayerDrawerInited);
			result.Settings = settings;
			return result;
		}
		private void LoadSeries(TChartArea ChartArea)
		{
			Layers.Clear();
			TChartSettingLayer layerSettings = FChartsGrid.SettingsPool.GetPlotLayerFor(Cell, FChartArea);
			TChartLayer serieslLayer = CreateChartLayer(TChartLayer.__Default);
			Layers.Add(serieslLayer);
			SubscribeSettings(serieslLayer.Settings);
			#region Adding series on layer
			MaxValueX = 0;//work axis x
			MaxValueY = 0;//work axis y
			System.Collections.Generic.List<TOLAPChartSeries> added = new System.Collections.Generic.List<TOLAPChartSeries>();
			TAxesLayout fAxesLayout = FChartsGrid.Grid.FLayout;
			// Color and size flags follow whether the layout has color and size axis items; this
			// object is given to every loaded series.
			TModificators allModificators = new TModificators();
			if (fAxesLayout.fColorAxisItem != null)
				allModificators.setValue(TModificatorTo.mtColor, true);
			if (fAxesLayout.fSizeAxisItem != null)
				allModificators.setValue(TModificatorTo.mtSize, true);
			TChartSeries series = null;
			foreach (var item in ChartArea.SeriesList)
			{
				// One grid series per series of the area, with one point per cell detail.
				series = new TPlotSeriesGrid(this, item);
				series.Settings = ChartsGrid.GetPlotSeriesSettingsFor(item, true);
				serieslLayer.Add(series); added.Add(item);
				foreach (TChartCellDetails d in item.Data)
				{
					TPlotCoupleGrid couple = new TPlotCoupleGrid(series, d);
					series.Add(couple);
				}
				// Pie layers get no trends; an existing bind is applied to the trend before it is
				// registered.
				if (layerSettings.ChartView != TChartView.pvPie)
				{
					TTrendPool.TTrendBind bind;
					TTrend trend = ChartsGrid.TrendPool.GetIfPresent(series, out bind);
					if (trend != null)
					{
						if (bind != null) bind.AssignToTrend(trend);
						Layers.Adaptor.Trends.Add(series, trend);
					}
				}
				series.Modificators = allModificators; //Lock settings;
				series = null;
			}
			ChartsGrid.SetMaxCountSeries(this, ChartArea.SeriesList.Count);/* Устанавливаем максимальное значение серий.*/
			// Series of this adaptor's own chart area that are missing from the loaded area are
			// added without settings or points.
			if (FChartArea != null)
			{ /*Add other series from adjoining cell.*/
				foreach (var item in FChartArea.SeriesList)
				{
					if (!added.Contains(item))
					{
						series = new TPlotSeriesGrid(this, item);
						serieslLayer.Add(series);
					}
				}
			}
			// Sorting uses the position in FChartArea.SeriesList; the maxima are taken after every
			// series is in place.
			serieslLayer.Sort(CompareSeries);
			foreach (var item in AllSeries)
			{
				MaxValueX = Math.Max(item.SummValuesX, MaxValueX);
				MaxValueY = Math.Max(item.SummValuesY, MaxValueY);
			}
			#endregion
			// The grid's own hook runs last, after every series is loaded.
			FChartsGrid.CustomLoadSeries(this);
		}
		private void LayerDrawerInited(object sender, EventArgs e)
		{
			(sender as TChartLayer).Drawer.OnSetModified += new TEventOnSetModified(DrawerSetModified);
		}
		/// <summary>
		/// Runs for each point the drawer prepares. The order matters because later steps overwrite
		/// NativeColor and diam: reset visibility, OLAP background, color member, color gradient,
		/// size member, size measure, shape, then the filter on X or Y.
		/// </summary>
		private void DrawerSetModified(object ASender, TEventOnSetModifiedArgs e)
		{
			TPlotCoupleGrid couple = e.Couple as TPlotCoupleGrid;
			if (couple == null) return;
			TChartCellDetails c = couple.Detais;
			// Points without cell details only keep their own color when one is set.
			if (c == null)
			{
				if (e.Couple._MColor.HasValue)
					e.NativeColor = e.Couple._MColor.Value;
				return;
			}
			TMember colorMember = c.ColorMember; TMember sizeMember = c.SizeMember;
			TMember shapeMember = c.ShapeMember;
			TChartAdaptor adaptor = (TChartAdaptor)e.Couple.Adaptor;
			SliceChart grid = adaptor.ChartsGrid;
			e.Couple._Visiblity = true;
			#region Applying measure filter
			TMeasure measure = null;
			TMeasureFilter filter = grid.Grid._MeasureFilterVisiblity;
			// The filter is kept only when it targets this detail's Y measure or the layout's X
			// axis.
			if (filter != null)
			{
				if (filter.Measure == c.YMeasure || filter.Measure == grid.AxesLayout.XAxis)
					measure = filter.Measure;
				else
					measure = null;
			}
			#endregion
			if (grid.Grid.IsOLAPAnalysis())
			{
				#region Applying the OLAP style by the member
				var olapmodeAxis = OLAPToVM_AxisConverter.VmAxisLayout(grid.Grid);
				TMember rm = adaptor.ChartArea.Cell.RowMember.Member;
				TMember cm = adaptor.ChartArea.Cell.ColumnMember.Member;
				// The first colored-background member that matches the row, column or color member
				// wins.
				var fc = olapmodeAxis.MembersWithColoredBackground.FirstOrDefault(x => (x.Model == rm || x.Model == cm||x.Model==colorMember));
				if (fc != null)
					e.NativeColor = fc.Color;
				#endregion
			}
			#region Coloring
			if (colorMember != null) //Coloring using color member.
				e.NativeColor = ((IOLAPChart)grid.Grid).BrushManager.GetBrushBackground(colorMember.UniqueName);
			object o = null;
			if (grid == null || grid == null || grid.CellSet == null || grid.CellSet.ColorAxisDescriptor == null)
				o = null;
			else
				o = grid.CellSet.ColorAxisDescriptor.fDescriptor;
			// The color value is scaled over the axis range. Example: min 10, max 30, value 25
			// gives p=0.75; value 40 gives 1.5, clipped to 1. An empty range leaves the color
			// unchanged.
			if (o is TMeasure && !double.IsNaN(c.ColorValue))
			{
				TGradientColor g = grid.VM_AxisLayout.SelectedBackColor.Model;
				TChartAxis t = grid.CellSet.ColorAxisDescriptor.AxisData;
				if (t.fMax > t.fMin)
				{
					double p = (c.ColorValue - t.fMin) / (t.fMax - t.fMin); TCommon.RestrictDouble(ref p, 0, 1);
					e.NativeColor = g.ColorBetween(p);
				}
				if ((object)measure == o)
					ApplyMeasureFilter(e, filter, c.ColorValue);
			}
			#endregion
			#region Sizing
			if (sizeMember != null)
			{ //the size is determined by the value from the member
				double ms = grid.ColorsPool.GetMultiply(sizeMember);
				e.diam = Convert.ToInt32(e.diam * ms);
			}
			if (grid.CellSet.SizeAxisDescriptor != null)
				o = grid.CellSet.SizeAxisDescriptor.fDescriptor;
			if (o != null && !double.IsNaN(c.SizeValue) && o is TMeasure)
			{
				TChartAxis rng = grid.CellSet.SizeAxisDescriptor.AxisData;
				if (rng.fMax > rng.fMin)
				{
					// Example: range 0..100 and value 50 give 0.5; with Min 0.5 and Span 1.5 that
					// becomes 1.25, so a diameter of 8 becomes 10.
					double size = (c.SizeValue - rng.fMin) / (rng.fMax - rng.fMin);
					TCommon.RestrictDouble(ref size, 0, 1);
					TMultiply mul = grid.ColorsPool.GetMultiply(o as TMeasure);
					size = size * mul.Span + mul.Min;
					e.diam = Convert.ToInt32(e.diam * size);
					if ((object)measure == o)
						ApplyMeasureFilter(e, filter, c.SizeValue);
				}
			}
			#endregion
			#region Shaping
			if (grid.CellSet.ShapeAxisDescriptor != null)
				o = grid.CellSet.ShapeAxisDescriptor.fDescriptor;
			if (o != null && c.ShapeMember != null)
				e.MarkerType = grid.ColorsPool.GetMarker(c.ShapeMember);
			#endregion
			// The final filter step needs a color and a filter on the grid.
			if (e.NativeColor.IsEmpty || grid._MeasureFilterVisiblity == null) return;
			// A filter on the X measure tests the point's X; otherwise each Y measure group that
			// contains the measure tests the point's Y. Only double values are tested.
			if (grid.AxesLayout.XAxis == measure)
			{
				TIntervalDouble interval = grid.GetMeasureInterval(measure);
				if (!interval.IsInvalide && !interval.IsEmpty &&
					e.Couple.X is double)
				{
					ApplyMeasureFilter(e, filter,
						(double)e.Couple.X);
				}
			}
			else
			foreach (TMeasureGroup item in grid.AxesLayout.YAxis)
			{
				if (item.Contains(measure))
				{
					TIntervalDouble interval = grid.GetMeasureInterval(measure);
					if (!interval.IsInvalide && !interval.IsEmpty &&
						e.Couple.Y is double)
					{
						ApplyMeasureFilter(e, filter, (double)e.Couple.Y);
					}
				}
			}
		}
		/// <summary>
		/// Leaves the point visible unless the condition is Between, both bounds parse with
		/// double.TryParse, and TCommon.InLine rejects the value. A rejected point is hidden, made
		/// transparent and its series' color modificator is set.
		/// </summary>
		private void ApplyMeasureFilter(TEventOnSetModifiedArgs Args, TMeasureFilter filter, double Value)
		{
			Args.Couple._Visiblity = true;
			if (filter == null) return;
			if (filter.FilterCondition != TOLAPFilterCondition.fcBetween) return;
			double d1, d2;
			if (double.TryParse(filter.FirstValue, out d1) && double.TryParse(filter.SecondValue, out d2) && !TCommon.InLine(Value, d1, d2))
			{
				Args.Couple._Visiblity = false;
				Args.NativeColor = Color.Transparent;
				Args.Couple.ChartSeries.Modificators.setValue(TModificatorTo.mtColor, true);
			}
		}
		internal void SortSeries(int ALayerIndex)
		{
			Layers[ALayerIndex].Sort(CompareSeries);
		}
		/// <summary>
		/// Orders series by their index in FChartArea.SeriesList; a series that is absent gets -1
		/// and sorts first.
		/// </summary>
		private int CompareSeries(TChartSeries A, TChartSeries B)
		{
			return GetSeriesIndex(A) - GetSeriesIndex(B);
		}
		private int GetSeriesIndex(TChartSeries Item)
		{
			var array = FChartArea.SeriesList;
			var ser = Item as TPlotSeriesGrid;
			return array.IndexOf(ser.ChartSeries);
		}
		TChartSettingsPool pool
		{
			get { return ChartsGrid.SettingsPool; }
		}
		internal void LoadSeriesesFrom(TChartArea cd, int AIndex)
		{
			IChartable item = ConvertIndexToDesc();
			// Plot settings are replaced from the pool for this adaptor's descriptor before the
			// series are rebuilt.
			PlotSettings = pool.GetPlotSettingsFor(item);
			LoadSeries(cd);
		}
		private IChartable ConvertIndexToDesc()
		{
			return pool.ConvertToDescriptionable(this);
		}
		/// <summary>
		/// Gets or creates the grid's bar-sum entry for this adaptor's descriptor, then fills it;
		/// nothing happens when there is no descriptor.
		/// </summary>
		private void CalculateMaxSumm()
		{
			IDescriptionable o = ConvertIndexToDesc();
			if (o == null) return;
			TCharAreaBars data = null;
			if (ChartsGrid._MaxSummByChartArea.ContainsKey(o))
				data = ChartsGrid._MaxSummByChartArea[o];
			else
			{
				data = new TCharAreaBars(); ChartsGrid._MaxSummByChartArea.Add(o, data);
			}
			SetSummForTowerBars(data);
		}
		/// <summary>
		/// Groups bar values by category: X is the key and Y the value, swapped when Inverse. The
		/// entries are cleared right after RefreshData(false), so every call starts empty.
		/// </summary>
		internal void SetSummForTowerBars(TCharAreaBars data)
		{
			ConvertIndexToDesc();
			foreach (TChartSeries series in AllSeriesByPlotView(TChartView.pvBar))
			{
				foreach (TChartPoint item in series)
					if (!Inverse)
					{
						if (item.X != null)
						{
							if (!data.ContainsKey(item.X)) data.Add(item.X, new TBarStackData());
							data[item.X].Add(item.Y);
						}
					}
					else
					{
						if (item.Y != null)
						{
							if (!data.ContainsKey(item.Y))
								data.Add(item.Y, new TBarStackData());
							data[item.Y].Add(item.X);
						}
					}
			}
			data.RefreshData(false); data.Clear();
		}
		/// <summary>
		/// Null when no sums have been calculated for this descriptor yet.
		/// </summary>
		internal override object GetChartAreaBars()
		{
			IDescriptionable o = ConvertIndexToDesc();
			TCharAreaBars _Result = null;
			if (ChartsGrid._MaxSummByChartArea.ContainsKey(o))
				_Result = ChartsGrid._MaxSummByChartArea[o];
			return _Result;
		}
		private void SubscribeSettings(TChartSettingLayer PlotSettings)
		{
			// Detaches from the previous settings first; each removal before its add keeps a
			// handler from being attached twice.
			UnsubscribeSettings();
			FAllSettings = PlotSettings.AllBars;
			Fsettings = PlotSettings;
			FAllSettings.OnBarsViewChanged -= new EventHandler(AllBarsViewChanged);
			FAllSettings.OnBarsViewChanged += new EventHandler(AllBarsViewChanged);
			Fsettings.OnPlotViewChanged -= new EventHandler(LayerPlotViewChanged);
			Fsettings.OnPlotViewChanged += new EventHandler(LayerPlotViewChanged);
		}
		private void UnsubscribeSettings()
		{
			if (FAllSettings != null) FAllSettings.OnBarsViewChanged -= new EventHandler(AllBarsViewChanged);
			if (Fsettings != null) Fsettings.OnPlotViewChanged -= new EventHandler(LayerPlotViewChanged);
		}
		private void LayerPlotViewChanged(object sender, EventArgs e)
		{
			// A disposed adaptor detaches itself; only the bar view triggers recalculation.
			if (IsDisposed)
			{ (sender as TChartSettingLayer).OnPlotViewChanged -= new EventHandler(LayerPlotViewChanged); return; }
			if ((sender as TChartSettingLayer).ChartView == TChartView.pvBar)
				CalculateMaxSumm();
		}
		private void AllBarsViewChanged(object sender, EventArgs e)
		{
			if ((sender as TChartSettingAllBars).View.ItsTowerLike)
				CalculateMaxSumm();
		}
		TChartSettingAllBars FAllSettings;
		TChartSettingLayer Fsettings;
		/// <summary>
		/// Handlers come off every layer's all-bars settings before base.Close, then references are
		/// dropped so the grid, cell and area can be released.
		/// </summary>
		protected override void Close()
		{
			foreach (TChartLayer item in Layers)			
				item.SettingAllBars.OnBarsViewChanged-= new EventHandler(AllBarsViewChanged);
			base.Close();
			FCell = null;
			FChartArea = null;
			FChartsGrid = null;
			GC = null;
			UnsubscribeSettings();
			if (Fsettings != null) Fsettings.OnPlotViewChanged -= new EventHandler(LayerPlotViewChanged);
			Fsettings = null;
			FAllSettings = null;
		}
	}
}
