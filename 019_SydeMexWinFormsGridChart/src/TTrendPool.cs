/*
 * Keeps a list of trend bindings that decide which chart series get a trend and of which type.
 * AddBindTo adds one binding per measure and reuses an existing entry by value equality; Remove
 * drops a binding. GetIfPresent finds a series' binding through GetBind and builds a fresh TTrend
 * that carries the bound type. A series matches a measure binding when its Y measure is that
 * measure. The binding for the X-axis measure is tested before any other. AssignToTrend copies a
 * binding's type and optional colour onto a trend.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.CommonChart;
using System.Drawing;
using System.Text;
using RadarUtils = SydeMex.Common.RadarUtils;
using SydeMex.Common;
using System.Windows.Forms;
using System.Drawing.Design;

namespace SydeMex.WinForms.GridChart
{
	#region TTrendPool

	internal class TTrendPool
	{
		/// <summary>
		/// This field is used only to reach the X axis of the chart's axes layout in GetBind.
		/// </summary>
		private TChartsInternalGrid _Grid;
		private List<TTrendBind> _Pool;

		#region TTrendBind

		internal abstract class TTrendBind
		{
			public TTrendType TrendType;
			/// <summary>
			/// When Color is null, AssignToTrend leaves the series background as it is; only a set
			/// colour overwrites it.
			/// </summary>
			public Color? Color = new Color?();

			public abstract bool IsValidBindTo(TChartSeries AChartSeries);

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public void AssignToTrend(TTrend ATrend)
			{
				ATrend.TrendType = TrendType;

				if (Color.HasValue)
					ATrend._Series.Settings.Background = Color.Value;
			}
		}

		/// <summary>
		/// This generic base never matches a series, because its IsValidBindTo returns false.
		/// Matching comes from subclasses such as TTrendBindMeasure.
		/// </summary>
		internal class TTrendBind<T> : TTrendBind
		{
			internal T BindData;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public TTrendBind(T AData)
			{
				BindData = AData;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool IsValidBindTo(TChartSeries AChartSeries)
			{
				return false;
			}
		}

		#endregion

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TTrendPool(TChartsInternalGrid AGrid)
		{
			_Grid = AGrid;
			_Pool = new List<TTrendBind>();
		}
		
		#region Public methods

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TTrendBind GetBind(TMeasure AMeasure)
		{
			if (AMeasure == null)
				return null;

			foreach (var bind in _Pool)
			{
				var bindMeasure = bind as TTrendBindMeasure;
				if (bindMeasure == null) continue;
				if (bindMeasure.BindData == AMeasure)
					return bind;
			}

			return null;
		}
		
		/// <summary>
		/// Looking up a bind for serie
		/// </summary>
		/// <param name="AChartSeries"></param>
		/// <returns></returns>
		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TTrendBind GetBind(TChartSeries AChartSeries)
		{
			// The axis bind is looked up before each bind's own test, and is returned when the
			// series is of the X-axis measure too. With an empty pool the loop body never runs and
			// null is returned.
			foreach (var bind in _Pool)
			{
				//axis bind has priority
				var axisBind = GetBind(_Grid.GridChart.AxesLayout.XAxis);
				if (axisBind != null && axisBind.IsValidBindTo(AChartSeries))
					return axisBind;

				if (bind.IsValidBindTo(AChartSeries))
					return bind;
			}

			return null;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TTrend GetIfPresent(TChartSeries AChartSeries)
		{
			TTrendBind bind;
			// The bind found is thrown away; callers get only the trend.
			return GetIfPresent(AChartSeries, out bind);
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TTrend GetIfPresent(TChartSeries AChartSeries,out TTrendBind ABind)
		{
			ABind = null;

			// With an empty pool this returns at once, so GetBind and its X-axis lookup never run.
			if (_Pool.Count == 0)
				return null;

			ABind = GetBind(AChartSeries);

			if (ABind == null)
				return null;

			// Each call builds a new TTrend. Only TrendType is copied here; the binding's Color is
			// not applied, unlike AssignToTrend.
			return new TTrend(AChartSeries)
					{
						TrendType = ABind.TrendType
					};
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TTrendBind AddBindTo(TMeasure AMeasure, TTrendType ATrendType)
		{
			TTrendBindMeasure bind = new TTrendBindMeasure(AMeasure);

			// IndexOf relies on TTrendBindMeasure.Equals, so a second bind for the same measure
			// is not added; the pooled one is reused.
			int index = _Pool.IndexOf(bind);
			if (index < 0)
				_Pool.Add(bind);
			else
				bind = (TTrendBindMeasure)_Pool[index];

			// The type is set on new and pooled binds alike. Calling again for the same measure
			// with another type therefore changes the existing entry instead of adding one.
			bind.TrendType = ATrendType;

			return bind;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal TTrendBind Remove(TMeasure AMeasure)
		{
			// Contains and Remove both go through Equals, so the pooled bind for this measure is
			// the one removed. The object returned is the one built here, so its TrendType and
			// Color are defaults.
			TTrendBindMeasure bind = new TTrendBindMeasure(AMeasure);

			if (_Pool.Contains(bind))
				_Pool.Remove(bind);

			return bind;
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		internal void Clear()
		{
			_Pool.Clear();
		}

		#endregion

		#region Private code

		#region TTrendBindMeasure

		internal class TTrendBindMeasure : TTrendBind<TMeasure>
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public static TMeasure GetMeasureY(TChartSeries AChartSeries)
			{
				// The cast throws InvalidCastException for any series that is not a
				// TPlotSeriesGrid.
				return ((TPlotSeriesGrid)AChartSeries).ChartSeries.YMeasure;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public TTrendBindMeasure(TMeasure AData) : base(AData) { }

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool IsValidBindTo(TChartSeries AChartSeries)
			{
				if (GetMeasureY(AChartSeries) == BindData)
					return true;

				return false;
			}

			/// <summary>
			/// Two binds are equal when their runtime types are the same and their BindData passes
			/// the != test below. List.IndexOf and Contains rely on this.
			/// </summary>
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool Equals(object obj)
			{
				if (obj == null)
				{
					return false;
				}
				if (this.GetType() != obj.GetType())
				{
					return false;
				}
				TTrendBindMeasure tObj = (TTrendBindMeasure)obj;

				if (this.BindData != tObj.BindData)
				{
					return false;
				}

				return true;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int GetHashCode()
			{
				return BindData.GetHashCode();
			}
		}

		#endregion


		#region TTrendPoolData

		/// <summary>
		/// Builds a key for a series. The main part joins the series unique name, its colour name
		/// and, if present, the Y measure name. The names of the X and Y axis descriptors are
		/// stored next to it.
		/// </summary>
		internal class TTrendPoolData
		{
			public object _MainBind;
			public object _BindY;
			public object _BindX;
			public TTrendType _Type;

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public TTrendPoolData(TChartSeries AChartSeries)
			{
				_Type = new TTrendType();
				TOLAPChartSeries chartSeries = ((TPlotSeriesGrid)AChartSeries).ChartSeries;
				StringBuilder sb = new StringBuilder();
				sb.Append(chartSeries.UniqueName);
				sb.Append(chartSeries.UniqueNameColor);
				// A series without a Y measure leaves that name out, so its key is the two series
				// names only.
				if (chartSeries.YMeasure != null)
					sb.Append(chartSeries.YMeasure.UniqueName);
				_MainBind = sb.ToString();
				_BindX = ((TPlotAxis)AChartSeries.Adaptor.AxisX).ChartAxis.Descriptor.DescriptorObject.UniqueName;
				_BindY = ((TPlotAxis)AChartSeries.Adaptor.AxisY).ChartAxis.Descriptor.DescriptorObject.UniqueName;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override bool Equals(object obj)
			{
				if (obj == null)
				{
					return false;
				}
				if (this.GetType() != obj.GetType())
				{
					return false;
				}
				TTrendPoolData tObj = (TTrendPoolData)obj;
				// The main key is compared as text through string.Compare. The axis names are
				// compared with != on object-typed fields.
				if (string.Compare(tObj._MainBind.ToString(), _MainBind.ToString()) != 0)
				{
					return false;
				}
				if (tObj._BindX != _BindX)
				{
					return false;
				}
				if (tObj._BindY != _BindY)
				{
					return false;
				}
				if (tObj._Type != _Type)
				{
					return false;
				}

				return true;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			public override int GetHashCode()
			{
				// Only the type and the main key text go into the hash, combined with XOR; the
				// axis names are left out.
				return _Type.GetHashCode() ^ _MainBind.GetHashCode();
			}
		}

		#endregion


		#endregion
	}

	#endregion
}
