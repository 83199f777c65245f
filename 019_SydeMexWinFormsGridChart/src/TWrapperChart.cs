/*
 * Wraps a TChartControl that is created on first use and renders it to an image with adjustable
 * transparency. The Init methods forward settings to the control, and several of them discard the
 * cached image. InitAxisAndFillData runs the whole setup in one update batch and then renders.
 * DrawImage and GetAdaptorImageOnly both copy their source through a color matrix whose alpha
 * scale is koefTransparent.
 */
namespace SydeMex.WinForms.GridChart
{
	using System.Windows.Forms;
	using System.Runtime.CompilerServices;
	using System.Drawing;
	using System.Drawing.Imaging;
	using System.Drawing.Text;
	using SydeMex.Common;
	using SydeMex.CommonChart;

	internal class TWrapperChart
	{
		/// <summary>
		/// Cached render: InitPlotSettings(Size, bool), InitRandomCouples with colors, InitPlotView
		/// and InitAxises set it to null, and only DrawImage assigns a new one.
		/// </summary>
		Image _Image;
		TChartControl _Chart;
		/// <summary>
		/// Alpha multiplier written into ColorMatrix.Matrix33: 1 keeps full opacity and 0.5 halves
		/// each pixel's alpha. It affects only images rendered after it is set.
		/// </summary>
		float koefTransparent = 1;

		internal TChartControl Chart
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Created on first access, so every member that touches Chart works without a
				// separate setup call.
				if (_Chart == null)
				{
					_Chart = new TChartControl();
				}
				return _Chart;
			}
		}

		public float KoefTransparent
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				koefTransparent = value;
			}
		}

		public TChartSettingSeries PlotSeriesSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Chart.Settings.Series;
			}
		}

		public TOLAPChartSettingAppearance PlotSettings
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Chart.Adaptor.PlotSettings;
			}
		}

		public TChartView PlotView
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// The view is read from and written to the first adaptor layer only.
				return Chart.Adaptor.Layers[0].ChartView;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				Chart.Adaptor.Layers[0].SetChartView(value);
			}
		}

		public TPlotAxisBase AxisX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Chart.Adaptor.AxisX;
			}
		}

		public TPlotAxisBase AxisY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				return Chart.Adaptor.AxisY;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitPlotSettings(Size ASize, bool ASmallAxis)
		{
			// An empty size keeps the control's current size, so only the plot settings are
			// reapplied.
			if (!ASize.IsEmpty)
			{
				Chart.Size = ASize;
			}
			Chart.InitPlotSettings(ASmallAxis);
			_Image = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitRandomCouples(bool AStartRandom, params Color[] AColor)
		{
			Chart.InitRandomCouples(AStartRandom, AColor);
			_Image = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitPlotView(TChartView APlotView)
		{
			PlotView = APlotView;
			Chart.Adaptor.InvalidateImage();
			_Image = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxises()
		{
			TChartControl tempChart = Chart;
			tempChart.BeginUpdate();
			tempChart.Clear();
			tempChart.InitAxisXDefault();
			// Fixed Y labels whose text is ten times their position, so position 20 is labelled
			// "200".
			tempChart.AddLabelY("0", 0);
			tempChart.AddLabelY("100", 10);
			tempChart.AddLabelY("200", 20);
			tempChart.AddLabelY("300", 30);
			tempChart.EndUpdate();
			_Image = null;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxisAndFillData(bool ANewRandom, TChartView APlotView, params Color[] AColor)
		{
			TChartControl tempChart = Chart;
			// Clearing, axes, colors and view are all applied inside one BeginUpdate/EndUpdate
			// batch, and the image is drawn only after EndUpdate closes it.
			tempChart.BeginUpdate();
			tempChart.Clear();
			InitAxises();
			var curLayer = new TChartLayer();
			// A null array or a non-empty one is passed on as colors. An empty array, which a call
			// with no colors produces, selects the Boolean overload instead.
			if (AColor == null || AColor.Length > 0)
			{
				tempChart.InitRandomCouples(ANewRandom, AColor);
			}
			else
			{
				tempChart.InitRandomCouples(ANewRandom, true);
			}
			InitPlotView(APlotView);
			tempChart.EndUpdate();
			DrawImage();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		private void DrawImage()
		{
			// An invalid size gets a 1x1 placeholder instead of a bitmap of that size.
			if (TCommon.Invalide(Chart.Size))
			{
				_Image = new Bitmap(1, 1);
			}
			else
			{
				_Image = new Bitmap(Chart.Width, Chart.Height);
				// First captures the control itself, then copies that capture into a second bitmap
				// through the alpha matrix.
				Chart.DrawToBitmap((Bitmap)_Image, Chart.Bounds);
				var ia = new ImageAttributes();
				var cm = new ColorMatrix();
				cm.Matrix33 = koefTransparent;
				Bitmap bmpImageOutput = new Bitmap(Chart.Width, Chart.Height);
				Graphics g = Graphics.FromImage(bmpImageOutput);
				ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
				// The destination starts at (-1,-1) and is one pixel larger, so a 200x100 chart is
				// drawn into (-1,-1,201,101). This pushes the top row and left column off the
				// output.
				g.DrawImage(_Image, new Rectangle(new Point(-1, -1), new Size(_Image.Width + 1, Chart.Height + 1)), 0, 0, _Image.Width, _Image.Height, GraphicsUnit.Pixel, ia);
				_Image = bmpImageOutput;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal Image GetAdaptorImageOnly()
		{
			// Requests a fresh layer image before reading Adaptor.Image. Unlike DrawImage, this
			// uses only the adaptor image, not a capture of the whole control.
			Chart.Adaptor.ILayersAdaptor.InvalidateImage();
			Image adaptorImage = Chart.Adaptor.Image;
			var ia = new ImageAttributes();
			var cm = new ColorMatrix();
			cm.Matrix33 = koefTransparent;
			Bitmap bmpImageOutput = new Bitmap(adaptorImage.Width, adaptorImage.Height);
			Graphics g = Graphics.FromImage(bmpImageOutput);
			ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);
			// The image is stretched by two pixels and offset by one. A 100x50 image maps to
			// (-1,-1,102,52), which trims about one pixel from every edge while the output stays
			// 100x50.
			g.DrawImage(adaptorImage, new Rectangle(new Point(-1, -1), new Size(adaptorImage.Width + 2, adaptorImage.Height + 2)), 0, 0, adaptorImage.Width, adaptorImage.Height, GraphicsUnit.Pixel, ia);
			// Returns a new bitmap on each call and leaves _Image untouched.
			return bmpImageOutput;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxisX(int p, int p_2)
		{
			// Forwards unchanged. This and the three pass-throughs below leave _Image as it is.
			Chart.InitAxisX(p, p_2);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitAxisXDefault()
		{
			Chart.InitAxisXDefault();
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitPlotSettings(bool p)
		{
			Chart.InitPlotSettings(p);
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal void InitRandomCouples(bool p, bool p_2)
		{
			Chart.InitRandomCouples(p, p_2);
		}
	}
}
