/*
 * Wraps a chart control that is created on first access, exposing its series and appearance
 * settings, its axes and its first layer's view. It keeps a cached export bitmap that each Init
 * method clears. InitAxisAndFillData resets the chart, rebuilds default axes, colors and view,
 * then renders the chart into a bitmap with alpha scaled by the transparency factor.
 * GetAdaptorImageOnly applies the same alpha scaling to a fresh adaptor image and returns a new
 * bitmap.
 */
using System.ComponentModel.Design;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Drawing.Imaging;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;
using System.Security.Permissions;
using System.Web;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using DrawingPath = System.Drawing.Drawing2D.GraphicsPath;
using Timer = System.Windows.Forms.Timer;


namespace SydeMex.WinForms.GridChart
{
	internal class TWrapperChart
	{
		/// <summary>
		/// Cleared by every Init method here and rebuilt only in GetImageForExport.
		/// </summary>
		private Image ImageForExport;
		private TChartControl FChart;
		/// <summary>
		/// The alpha multiplier is used as Matrix33 of the color matrix: 1 keeps full opacity, 0.5
		/// halves every pixel's alpha. It is read only when a bitmap is rendered.
		/// </summary>
		private float FKoefTransparent = 1f;

		// The chart control
		internal TChartControl Chart
		{
			get
			{
				if (FChart == null)
				{
					FChart = new TChartControl();
				}
				return FChart;
			}
		}

		// Graphics properties
		public float KoefTransparent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { FKoefTransparent = value; }
		}


		public TChartSettingSeries PlotSeriesSettings
		{
			get { return Chart.Settings.Series; }
		}

		public TOLAPChartSettingAppearance PlotSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Chart.Adaptor.PlotSettings; }
		}

		public TChartView PlotView
		{
			// The view is read from and written to the first layer, so at least one layer must
			// exist.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get { return Chart.Adaptor.Layers[0].ChartView; }
			[MethodImpl(MethodImplOptions.NoInlining)]
			set { Chart.Adaptor.Layers[0].ChartView = value; }
		}
		// Axis
		public TPlotAxisBase AxisX
		{
			get { return Chart.Adaptor.AxisX; }
		}

		public TPlotAxisBase AxisY
		{
			get { return Chart.Adaptor.AxisY; }
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitPlotSettings(Size ASize, bool ASmallAxis)
		{
			// An empty size keeps the chart's current size.
			if (!ASize.IsEmpty)
			{
				Chart.Size = ASize;
			}
			Chart.InitPlotSettings(ASmallAxis);
			ImageForExport = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitRandomCouples(bool AStartRandom, params Color[] AColor)
		{
			Chart.InitRandomCouples(AStartRandom, AColor);
			ImageForExport = null;
		}


		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitPlotView(TChartView APlotView)
		{
			PlotView = APlotView;
			Chart.Adaptor.InvalidateImage();
			ImageForExport = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxises()
		{
			TChartControl Grafic = Chart;
			// The four Y labels have text equal to ten times their position: 0 at 0 up to 300 at
			// 30.
			Grafic.BeginUpdate();
			Grafic.Clear();

			Grafic.InitAxisXDefault();

			Grafic.AddLabelY("0", 0);
			Grafic.AddLabelY("100", 10);
			Grafic.AddLabelY("200", 20);
			Grafic.AddLabelY("300", 30);

			Grafic.EndUpdate();
			ImageForExport = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxisAndFillData(bool ANewRandom, TChartView APlotView, params Color[] AColor)
		{
			TChartControl Grafic = Chart;
			Grafic.BeginUpdate();
			Grafic.Clear();

			InitAxises();

			TChartLayer Layer = new TChartLayer();

			// Null or a non-empty color array goes to the color overload. Only an empty array,
			// such as a call with no colors, uses the boolean overload with true.
			if (AColor == null || AColor.Length != 0)
			{
				Grafic.InitRandomCouples(ANewRandom, AColor);
			}
			else
			{
				Grafic.InitRandomCouples(ANewRandom, true);
			}

			InitPlotView(APlotView);
			Grafic.EndUpdate();

			// Rendered after EndUpdate, so the bitmap shows the finished chart.
			GetImageForExport();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		void GetImageForExport()
		{
			// An invalid chart size yields a 1x1 placeholder bitmap instead of a chart render.
			if (TCommon.Invalide(Chart.Size))
			{
				ImageForExport = new Bitmap(1, 1);
				return;
			}

			ImageForExport = new Bitmap(Chart.Width, Chart.Height);

			Chart.DrawToBitmap((Bitmap)ImageForExport, Chart.Bounds);

			ImageAttributes _auto = new ImageAttributes();
			System.Drawing.Imaging.ColorMatrix _cm = new System.Drawing.Imaging.ColorMatrix();
			_cm.Matrix33 = FKoefTransparent;
			Bitmap _tempBitmap = new Bitmap(Chart.Width, Chart.Height);
			Graphics _auxGraph = Graphics.FromImage(_tempBitmap);
			_auto.SetColorMatrix(_cm, System.Drawing.Imaging.ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			// The copy is drawn at (-1,-1) one pixel larger, shifting the image up and left by a
			// pixel. For a 200x100 chart it fills 201x101 starting at (-1,-1).
			_auxGraph.DrawImage(ImageForExport, new Rectangle(new Point(-1, -1), new Size(ImageForExport.Width + 1, Chart.Height + 1)), 0, 0, ImageForExport.Width, ImageForExport.Height, GraphicsUnit.Pixel, _auto);
			ImageForExport = _tempBitmap;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Image GetAdaptorImageOnly()
		{
			// The adaptor image is invalidated first so Image reflects the current state.
			Chart.Adaptor.ILayersAdaptor.InvalidateImage();
			Image _result = Chart.Adaptor.Image;
			ImageAttributes _auto = new ImageAttributes();
			System.Drawing.Imaging.ColorMatrix _cm = new System.Drawing.Imaging.ColorMatrix();
			_cm.Matrix33 = FKoefTransparent;
			Bitmap _tempBitmap = new Bitmap(_result.Width, _result.Height);
			Graphics _auxGraph = Graphics.FromImage(_tempBitmap);
			_auto.SetColorMatrix(_cm, System.Drawing.Imaging.ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			// Drawn at (-1,-1) and two pixels larger: a 300x200 image covers -1 to 301, so a pixel
			// of stretched edge falls outside each side.
			_auxGraph.DrawImage(_result, new Rectangle(new Point(-1, -1), new Size(_result.Width + 2, _result.Height + 2)), 0, 0, _result.Width, _result.Height, GraphicsUnit.Pixel, _auto);
			return _tempBitmap;
		}

		#region methods worthless
		/// <summary>
		/// These overloads forward directly to the chart without clearing ImageForExport.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxisX(int p, int p_2) { Chart.InitAxisX(p, p_2); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxisXDefault() { Chart.InitAxisXDefault(); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitPlotSettings(bool p) { Chart.InitPlotSettings(p); }
		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitRandomCouples(bool p, bool p_2) { Chart.InitRandomCouples(p, p_2); }
		#endregion
	}
}
