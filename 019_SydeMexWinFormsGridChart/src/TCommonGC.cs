/*
 * Static helpers for the grid chart. They cover resource lookup through a ResourceManager built
 * once in the static constructor, localized labels for addon types, clamping an axis zoom value,
 * and drawing 16x16 series icons. SetImageToMeasureDragItem looks up a measure's series and layer
 * settings and substitutes a dimmed copy when that measure is the X axis measure while Y measures
 * exist. It renders the icon with GetNewImage and puts the bitmap on the container's left round
 * button.
 */
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>OLAPChart internal common functional</summary>
	internal class TCommonGC
	{
		private static System.Resources.ResourceManager rmc;

		static TCommonGC()
		{
			Type MyType = typeof(TCommonGC);
			// The base name must match the embedded ResourceChart resource in this type's
			// assembly, or every GetResBitmap and GetResXmlStreamCHART lookup through rmc fails.
			rmc = new System.Resources.ResourceManager("SydeMex.WinForms.GridChart.Properties.ResourceChart", System.Type.GetType(MyType.ToString()).Assembly);
		}

		public static Stream GetResXmlStreamCHART(string ResourceName)
		{
			return TCommon.GetResXmlStream(rmc, ResourceName, System.Text.Encoding.Unicode, false, 0);
		}

		internal static string GetStringCG(string ResourceName)
		{
			return RadarUtils.GetResStr(ResourceName);
		}

		[Obsolete("Use TCommonChart.GetStringCHART")]
		internal static string GetStringCHART(string ResourceName)
		{
			return TCommonChart.GetStringCHART(ResourceName);
		}

		[Obsolete("Use TCommonChart.GetResBitmapCHART")]
		public static Image GetResBitmapCHART(string ResourceName)
		{
			return TCommonChart.GetResBitmap(ResourceName);
		}

		public static Image GetResBitmap(string ResourceName)
		{
			return TCommon.GetResBitmap(rmc, ResourceName);
		}

		/// <summary>
		/// Acts only when TValues reports an invalid state. The current value is clamped into
		/// Min..Max and applied to the list's own axis, with NaN passed for the other axis
		/// coordinate.
		/// </summary>
		internal static void SetValidValue(TChartsInternalGrid AGrid, TListAxis AList)
		{
			TValues minMaxValinternal = new TValues();
			minMaxValinternal.Init(AList);

			if (minMaxValinternal.IsInvalide)
			{
				double val = minMaxValinternal.Val;
				TCommon.RestrictDouble(ref val, minMaxValinternal.Min, minMaxValinternal.Max);

				if (AList.Direction == TAxisDirection.X)
					AGrid.DoScaleToValues(TChartsGAction.ZoomChange, val, double.NaN);
				else
					AGrid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, val);
			}
		}

		/// <summary>
		/// Unlike GetTextChangerBy, Details has no settings label here and falls through to an
		/// empty string.
		/// </summary>
		internal static string GetTextChangerSettingsBy(TAddonType AType)
		{
			switch (AType)
			{
				case TAddonType.Color:
					return GetStringCG("mdColorSettings");
				case TAddonType.Size:
					return GetStringCG("mdSizeSettings");
				case TAddonType.Shape:
					return GetStringCG("mdShapeSettings");
				default:
					return string.Empty;
			}
		}

		internal static string GetTextChangerBy(TAddonType AType)
		{
			switch (AType)
			{
				case TAddonType.Color:
					return GetStringCG("mdColor");
				case TAddonType.Size:
					return GetStringCG("mdSize");
				case TAddonType.Shape:
					return GetStringCG("mdShape");
				case TAddonType.Details:
					return GetStringCG("mdDetails");
				default:
					return string.Empty;
			}
		}

		internal static void SetImageToMeasureDragItem(TChartsInternalGrid AGrid, IAPContainer AContainer)
		{
			TAPSIMPLESeriesItem item = AContainer as TAPSIMPLESeriesItem;

			IAPDragItem dragItem = AContainer as IAPDragItem;
			if (dragItem != null)
			{
				TMeasure measure = dragItem.Data as TMeasure;
				TChartSettingSeries chartSI = AGrid.SettingsPool.GetPlotSeriesSettingsForUnique(measure);
				TChartSettingLayer layerSI = AGrid.SettingsPool.GetPlotLayerSettingsFor(measure);

				int BorderWidth = 2;
				bool flag = false;
				TAxesLayout fAxesLayout = ((TCustomOLAPControl)AGrid.Grid).AxesLayout;
				// Dimming applies only when this measure sits on the X axis and at least one Y
				// axis measure is present.
				flag |= fAxesLayout.fXAxisMeasure == measure && fAxesLayout.fYAxisMeasures.Count > 0;

				Bitmap bmp = null;
				if (flag)
				{
					// DisabledSettings is a single static instance that is overwritten on every
					// call. The background becomes the average of the series colour and
					// Color.Transparent.
					DisabledSettings.Assign(chartSI);
					DisabledSettings.Background = TCommon.ColorAverage(chartSI.Background, Color.Transparent);
					chartSI = DisabledSettings;
					bmp = GetNewImage(AGrid, layerSI.ChartView, chartSI, new Size(16, 16), BorderWidth);
				}
				else
				{
					bmp = GetNewImage(AGrid, layerSI.ChartView, chartSI, new Size(16, 16), BorderWidth);
				}

				if (item != null)
				{
					if (item.RoundButtonLeft == null)
					{
						// The round button is created once and reused; later calls only replace
						// its image.
						item.RoundButtonLeft = new TAPImageButton(AContainer);
					}
					item.RoundButtonLeft.Image = bmp;
					item.InvalidateDrawData();
				}
			}
		}

		/// <summary>
		/// Shared by all grids and calls, so its contents are valid only until the next dimmed icon
		/// is drawn.
		/// </summary>
		private static TChartSettingSeries DisabledSettings = new TChartSettingSeries();

		/// <summary>
		/// ind is an inset in pixels. With a 16x16 size and ind 2, Points draws in (2,2,12,12), and
		/// bubbles in (4,4,8,8), since 12*0.7 rounds to 8. Histogram bars get (1,4,14,8) with the
		/// baseline at left 1; other bars get (4,2,8,12) with the baseline at bottom 14. Lines run
		/// from (4,4) to (12,12), with a curve passing through (8,6). Views other than these three
		/// leave the bitmap blank.
		/// </summary>
		public static Bitmap GetNewImage(TChartsInternalGrid AGrid, TChartView plotView, TChartSettingSeries PSS, Size size, int ind)
		{
			Bitmap img = new Bitmap(size.Width, size.Height);
			TDrawData dd = new TDrawData(PSS);
			Color PenColor = PSS.Background;
			Graphics graph = Graphics.FromImage(img);
			graph.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

			switch (plotView)
			{
				case TChartView.Points:
					Rectangle rect = new Rectangle(Point.Empty, img.Size);
					rect.Inflate(-ind, -ind);
					if (PSS.Points.View == TMarkerType.Bubble || PSS.Points.View == TMarkerType.Pseudo3DBubble)
					{
						dd.Rect = new Rectangle(rect.X + ind, rect.Y + ind, Convert.ToInt32(rect.Width * 0.7), Convert.ToInt32(rect.Width * 0.7));
					}
					else
					{
						dd.Rect = rect;
					}

					TPlotSeriesesScatters.DrawPoint(graph, PSS, ref PenColor, dd);

					break;
				case TChartView.Bars:
					Rectangle rect1 = new Rectangle(Point.Empty, img.Size);
					TMaybeAdaptorView mav = GetMaybeAdaptorView(AGrid);
					int BaseLine = 0;

					if (mav == TMaybeAdaptorView.vaHistogramm)
					{
						rect1.Inflate((int)(-0.5 * ind), -2 * ind);
						BaseLine = rect1.Left;
					}
					else
					{
						rect1.Inflate(-2 * ind, -ind);
						BaseLine = rect1.Bottom;
					}

					dd.Rect = rect1;
					TPlotSeriesesBar.DrawPseudo3DBar(graph, dd, dd, BaseLine, mav, PSS.Bars.Pseudo3d);

					break;
				case TChartView.Lines:
					PointF[] pts = {
												new PointF(2*ind, 2*ind),
												new PointF(img.Width- 2*ind, img.Height - 2*ind)
									   };

					TDrawData dd1 = new TDrawData(PSS);
					// Each marker square is 2*ind wide and centred on its line end. For ind 2 that
					// gives (2,2,4,4) and (10,10,4,4).
					dd1.Rect = new Rectangle((int)(pts[0].X - ind), (int)(pts[0].Y - ind), 2 * ind, 2 * ind);
					TDrawData dd2 = new TDrawData(PSS);
					dd2.Rect = new Rectangle((int)(pts[1].X - ind), (int)(pts[1].Y - ind), 2 * ind, 2 * ind);

					int Border = 2;
					switch (PSS.Lines.View)
					{
						case TLinesView.Curve:
							pts = new PointF[] { 
															pts[0],
															new PointF(pts[0].X + 2 * ind, pts[0].Y + ind),
															pts[1]
											   };
							TPlotSeriesesLines.TLinesPointSettings.GetPathSpline(graph, Border, PSS, pts, PSS.Background);
							break;
						case TLinesView.Line:
							TPlotSeriesesLines.TLinesPointSettings.GetPathSpline(graph, Border, PSS, pts, PSS.Background);
							break;
						case TLinesView.StepLine:
							TPlotSeriesesLines.TLinesPointSettings.DrawOneStep(graph, pts[0], pts[1], new System.Drawing.Pen((Color)PSS.Background, Border));
							break;
					}

					if (PSS.Lines.ShowMarker)
					{
						// DrawPoint reads PSS.Points, so the line marker style is swapped in
						// temporarily and the original is restored afterwards. PSS is mutated
						// during the call.
						TChartSettingPoint sp = PSS.Points;
						PSS.Points = PSS.PointOnLine;
						TPlotSeriesesScatters.DrawPoint(graph, PSS, ref PenColor, dd1);
						TPlotSeriesesScatters.DrawPoint(graph, PSS, ref PenColor, dd2);
						PSS.Points = sp;
					}

					break;
			}

			return img;
		}

		/// <summary>
		/// Returns vaBar on any exception. If there is no first list or chart, an exception is
		/// thrown. If the chart is not a TChartAdaptor, the as cast yields null and reading
		/// MaybeView throws, so both cases end in vaBar.
		/// </summary>
		internal static TMaybeAdaptorView GetMaybeAdaptorView(TChartsInternalGrid AGrid)
		{
			try
			{
				TChartAdaptor adaptor = AGrid.ListX[0].Charts[0] as TChartAdaptor;
				return adaptor.MaybeView;
			}
			catch
			{
				return TMaybeAdaptorView.vaBar;
			}
		}
	}
}
