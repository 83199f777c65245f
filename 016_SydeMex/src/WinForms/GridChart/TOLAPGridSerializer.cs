/*
 * Extends the base OLAP grid serializer with chart-specific parts: the chart and control settings,
 * a TChartState for views and colors, a TChartStateAppearance for zoom, and a series type for each
 * axis entry. LoadFrom takes a snapshot of these from a TOLAPChartbase after the base class has
 * run. LoadTo assigns the settings, restores state and zoom, and reconciles which measures stay
 * visible. It then turns the saved series types back into chart views. SetAttribute uses the
 * TWriteProperty flags to choose which parts are left out.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Serialization;
using SydeMex.Common;
using System.ComponentModel;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	public class TOLAPGridSerializer:TBaseOLAPGridSerializer<TOLAPPivotAppearanceChart,TOLAPGridSettingsChart>
	{
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TOLAPChartSettings OLAPChartSettings;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public TOLAPControlSettings OLAPControlSettings;
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TChartState ChartState = new TChartState();
		
		[EditorBrowsable(EditorBrowsableState.Never)]
		public TChartStateAppearance ChartStateAppearance = new TChartStateAppearance();
		

		public TOLAPGridSerializer()
		{
		}
		
		internal TOLAPGridSerializer(TCustomOLAPControl AGrid, bool OnlyGraphicalPart): base(AGrid, OnlyGraphicalPart)
		{
		}

		internal override void LoadFrom(TCustomOLAPControl AGrid, bool OnlyGraphicalPart)
		{
			base.LoadFrom(AGrid, OnlyGraphicalPart);
			var chart = AGrid as TOLAPChartbase;
			// For a control that is not a TOLAPChartbase, only the base part is captured, and the
			// chart fields keep whatever they held before.
			if (chart == null) return;

			ChartState = new TChartState();
			ChartState.LoadFrom(chart, OnlyGraphicalPart);
			ChartStateAppearance = new TChartStateAppearance();
			ChartStateAppearance.LoadFrom(chart, OnlyGraphicalPart);
			OLAPChartSettings = chart.OLAPChartSettings;
			OLAPControlSettings = chart.OLAPControlSettings;

			if (chart.FLayout!=null)
			{
				var d = new Dictionary<string, SeriesType>();
				// Each non-empty Y measure group is recorded under its own unique name with the
				// series type of its first measure, and the X axis measure follows under its name.
				// These names must all differ, because Dictionary.Add throws on a duplicate key.
				chart.FLayout.fYAxisMeasures.Where(x=>x.Any()).ForEach(x=> d.Add(x.UniqueName, ConvertToSeriesType(chart, x, x[0])));
				if (chart.AxesLayout.XAxis!=null)
				{
					var m = chart.AxesLayout.XAxis;
					d.Add(m.UniqueName, ConvertToSeriesType(chart, m, m));
				}
				// Keys and Values of one Dictionary enumerate in the same order, so
				// ChartsTypeUniqueNames[i] stays paired with ChartsType[i].
				ChartsTypeUniqueNames = d.Keys.ToArray();
				ChartsType = d.Values.ToArray();
				d.Clear();
			}
		}

		/// <summary>
		/// Maps the layer's chart view and the series' sub-view to a SeriesType. For example,
		/// pvLine with Lines.View Spline gives Spline, and pvBar with cvRect gives Bar. Any other
		/// combination throws ArgumentOutOfRangeException out of LoadFrom.
		/// </summary>
		internal static SeriesType ConvertToSeriesType(TOLAPChartbase chart, IChartable mg, TMeasure m)
		{
			var cl = chart.GetChartSettingLayer(mg);
			var cs = chart.GetChartSettingSeries(m);
			switch (cl.ChartView)
			{
				case TChartView.pvPoint:
					return SeriesType.Scatter;
				case TChartView.pvLine:
					switch (cs.Lines.View)
					{
						case TLinesView.Line:
							return SeriesType.Line;
						case TLinesView.Spline:
							return SeriesType.Spline;
						case TLinesView.Step:
							return SeriesType.Step;
						default:
							throw new ArgumentOutOfRangeException();
					}
				case TChartView.pvBar:
					TColumnView barsView = cs.Bars.View;
					switch (barsView)
					{
						case TColumnView.cvRect:
							return SeriesType.Bar;
						default:
							throw new ArgumentOutOfRangeException();
					}
               case TChartView.pvPie:
                  return SeriesType.Pie;
				default:
					throw new ArgumentOutOfRangeException("chart");
			}
		}

		internal override void LoadTo(TCustomOLAPControl aGrid)
		{
			base.LoadTo(aGrid);
			var chart = aGrid as TOLAPChartbase;

			// Standalone is true on every item of the chart only while the two Assign calls run.
			chart.ForEach(arg => arg.Standalone = true);
			chart.OLAPChartSettings.Assign(OLAPChartSettings);
			chart.OLAPControlSettings.Assign(OLAPControlSettings);
			chart.ForEach(arg => arg.Standalone = false);


			if (ChartState!=null)
				ChartState.LoadTo(chart);

			if (ChartStateAppearance!=null)
				ChartStateAppearance.LoadTo(chart);
			
			//Готовим данные для оси У - первоочередные, т.к. по ним мы сможем выбрать рабочие меры поумолчанию.
			//Для всех невыбранных мер их надо выключить
            var vms = new List<TMeasure>();
			foreach (TMeasure m in chart.Measures)
				if (m.Visible)
					vms.Add(m);

			// Example: with visible measures A, B and C, X axis A and Y group {B}, measure C is
			// hidden. If instead there are no axis assignments and the Y lists are empty, A, B and
			// C go together into one new Y group. With YAxis null, the else branch hides every
			// visible measure except the X axis measure.
			if (vms.Count>0)
			{
				//Отбираем все номинальные меры из осей.
				var selectedMeasures = new List<TMeasure>();
				if (chart.AxesLayout.XAxis!=null)
					selectedMeasures.Add(chart.AxesLayout.XAxis);

				if (chart.AxesLayout.YAxis!=null)
					foreach (TMeasureGroup mg in chart.AxesLayout.YAxis)
						foreach (TMeasure m in mg)
							selectedMeasures.Add(m);

				if (selectedMeasures.Count==0 
					&& chart.AxesLayout.XAxis==null 
					&& chart.AxesLayout.YAxis!=null 
					&& chart.AxesLayout.YAxis.Count==0 
					&& chart.AxesLayout.fYAxisMeasures!=null 
					&& chart.AxesLayout.fYAxisMeasures.Count==0)
				{
					//Ничего не выделено, и для нас это плохо,
					//т.к. некому определить умолчально выбранные для вывода меры
					//поэтому распределяем на ось У всё
					chart.AxesLayout.fYAxisMeasures = new List<TMeasureGroup>();
					var mg = new TMeasureGroup();
					chart.AxesLayout.fYAxisMeasures.Add(mg);
					foreach (TMeasure m in vms) //Только оставшиеся меры
						if (!selectedMeasures.Contains(m))
							mg.Add(m);
				}
				else //иначе выключаем невыделенные
                {
                    foreach (TMeasure m in vms)
                        if (!selectedMeasures.Contains(m))
                            m.Visible = false;
                }
			}
         
			//restoring chart view from series type
			var tgtChart = chart;
			if (tgtChart!=null && ChartsTypeUniqueNames!=null)
			{
				var d = new Dictionary<string, SeriesType>();

				for (int i = 0; i < ChartsType.Length; i++)
				{
					// Each saved name is looked up both as a measure and as a Y group. Only a
					// matching Y group gets a new chart view, and the group's first measure is
					// used when the name is not itself a measure.
					var measure = tgtChart.Measures.Find(ChartsTypeUniqueNames[i]);
					var mg = tgtChart.AxesLayout.YAxis.FirstOrDefault(x => x.UniqueName == ChartsTypeUniqueNames[i]);
					IChartable m = measure;
					if (mg!=null)
					{
						m = mg;
					}
					if (m != null)
					{
						if (measure == null)
							measure = mg.FirstOrDefault();
						//Set appropriate chart type.
                        if (measure != null)
                        {
                            if (mg != null)
                            {
                                var cl = tgtChart.GetChartSettingLayer(mg);
                                var cs = tgtChart.GetChartSettingSeries(measure);
                                cl.ChartView = ConvertToChartView(ChartsType[i], cs);
                            }
                        }
					}
				}
				d.Clear();
			}
			chart = null;
		}

		/// <summary>
		/// Reverses ConvertToSeriesType and also sets the series sub-view implied by the type.
		/// Scatter sets Points.View to Bubble, Column and Bar both give pvBar with cvRect, and Pie
		/// leaves the series unchanged.
		/// </summary>
		TChartView ConvertToChartView(SeriesType seriesType, TChartSettingSeries series)
		{
			switch (seriesType)
			{
				case SeriesType.Scatter:
					series.Points.View = TMarkerType.Bubble;
					return TChartView.pvPoint;
				case SeriesType.Line:
				    series.Lines.View = TLinesView.Line;
					return TChartView.pvLine;
				case SeriesType.Column:
					series.Bars.View = TColumnView.cvRect;
					return TChartView.pvBar;
				case SeriesType.Bar:
					series.Bars.View = TColumnView.cvRect;
					return TChartView.pvBar;
				case SeriesType.Spline:
					series.Lines.View = TLinesView.Spline;
			        return TChartView.pvLine;
				case SeriesType.Pie:
					return TChartView.pvPie;
				case SeriesType.Step:
					series.Lines.View = TLinesView.Step;
					return TChartView.pvLine;
				default:
					throw new ArgumentOutOfRangeException("seriesType");
			}
		}

		/// <summary>
		/// Each absent write flag adds its types to ExcludeTypes; wpChartState governs
		/// TChartStateAppearance, while TChartState follows wpAxisLayout.
		/// </summary>
		protected override void SetAttribute(TWriteProperty AWriteProperty)
		{
			base.SetAttribute(AWriteProperty);
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpAxisLayout))
				ExcludeTypes.Add(typeof(TChartState));
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpGridAppearance))
			{
				ExcludeTypes.Add(typeof(TOLAPGridSettingsChart));
				ExcludeTypes.Add(typeof(TOLAPPivotAppearance));
			}
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpPivotAppearance))
				ExcludeTypes.Add(typeof(TOLAPPivotAppearanceChart));
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpChart))
				ExcludeTypes.Add(typeof(TOLAPChartSettings));
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpChartState))
				ExcludeTypes.Add(typeof(TChartStateAppearance));
			if (!TCommon.PresentParam(AWriteProperty, TWriteProperty.wpControls))
				ExcludeTypes.Add(typeof(TOLAPControlSettings));
		}

        /// <summary>
        /// Consumes the start element only when the reader sits on an element named after this
        /// class; otherwise the reader is left where it is.
        /// </summary>
        protected override void ReadStartElement(System.Xml.XmlReader reader)
        {
            var s = typeof(TOLAPGridSerializer).Name;
            if (string.Compare(reader.Name, s) == 0)
                reader.ReadStartElement(s);
        }
	}
}
