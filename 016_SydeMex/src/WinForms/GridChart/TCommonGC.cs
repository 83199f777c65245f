/*
 * Static helpers for the grid chart. They load strings, bitmaps and XML streams from chart
 * resources, give captions for add-on types, and clamp an axis list's value before zooming. They
 * also draw small 16x16 sample images of a series in point, bar or line form.
 * SetImageToMeasureDragItem combines these steps: it reads series and layer settings for a dragged
 * measure from the grid's settings pool, decides from the axes layout whether to draw a sample,
 * and puts the result on the item's close button. The static constructor creates the resource
 * manager and a shared series-settings object before any helper runs.
 */
using System;
using System.IO;
using System.Text;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Resources;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	internal class TCommonGC
	{
        private static ResourceManager RM;
        /// <summary>
        /// One instance for every call; SetImageToMeasureDragItem overwrites its contents with
        /// Assign each time it takes the non-drawing branch.
        /// </summary>
        private static TChartSettingSeries ChartGCSeriesImage;

		static TCommonGC()
		{
            ChartGCSeriesImage = new TChartSettingSeries();
            Type type = typeof(TCommonGC);
            // The resources are looked up under this base name in the assembly that defines
            // TCommonGC.
            RM = new System.Resources.ResourceManager("SydeMex.WinForms.Properties.ResourceChart", Type.GetType(type.ToString()).Assembly);
		}
		
		public static Stream GetResXmlStreamCHART(String ResourceName)
		{
			return
                TCommon.GetResXmlStream(RM, ResourceName, Encoding.Unicode, false, 0);
		}

        internal static String GetStringCG(String ResourceName)
        {
            return RadarUtils.GetResStr(ResourceName);
        }

		[Obsolete("Use TCommonChart.GetStringCHART")]
		internal static String GetStringCHART(String ResourceName)
		{
			return TCommonChart.GetStringCHART(ResourceName);
		}
		
		[Obsolete("Use TCommonChart.GetResBitmapCHART")]
		public static Image GetResBitmapCHART(String ResourceName)
		{
			return TCommonChart.GetResBitmap(ResourceName);
		}

		public static Image GetResBitmap(String ResourceName)
		{
			return TCommon.GetResBitmap(RM, ResourceName);
		}

		internal static void SetValidValue(SliceChart AGrid, TListAxis AList)
		{
			// V is initialized from the list. Only when it reports IsInvalide is anything changed
			// on the grid.
			TValues V = new TValues();
			V.Init(AList);
			
			if (V.IsInvalide)
			{
				Double val = V.Val;
				// val is passed by reference to RestrictDouble with V.Min and V.Max, and the
				// resulting value is then applied.
				TCommon.RestrictDouble(ref val, V.Min, V.Max);
				
				// Only one axis gets the value and the other receives NaN. A horizontal list
				// drives the first value, and every other direction drives the second.
				if (AList.Direction == TAxisDirection.adHorizontal)
				{ AGrid.DoScaleToValues(TChartsGAction.ZoomChange, val, Double.NaN); }
				else
				{ AGrid.DoScaleToValues(TChartsGAction.ZoomChange, Double.NaN, val); }
			}
		}
		
		internal static String GetTextChangerSettingsBy(TAddonType AType)
		{
			String I;
			// Details has no settings caption here, unlike GetTextChangerBy. Details and any other
			// unmatched type give an empty string.
			switch (AType)
			{
				case TAddonType.Color: { I = GetStringCG("mdColorSettings"); break; }
				case TAddonType.ColorFore: { I = GetStringCG("mdColorForeSettings"); break; }
				case TAddonType.Size: { I = GetStringCG("mdSizeSettings"); break; }
				case TAddonType.Shape: { I = GetStringCG("mdShapeSettings"); break; }
				default: { I = String.Empty; break; }
			}
			return I;
		}
		
		internal static string GetTextChangerBy(TAddonType AType)
		{
			String I;
			// Any type not listed gives an empty string, not an exception.
			switch (AType)
			{
				case TAddonType.Color: { I = GetStringCG("mdColor"); break; }
				case TAddonType.ColorFore: { I = GetStringCG("mdColorFore"); break; }
				case TAddonType.Size: { I = GetStringCG("mdSize"); break; }
				case TAddonType.Shape: { I = GetStringCG("mdShape"); break; }
				case TAddonType.Details: { I = GetStringCG("mdDetails"); break; }
				default: { I = String.Empty; break; }
			}
			return I;
		}
		
		internal static void SetImageToMeasureDragItem(SliceChart AGrid, IAPContainer AContainer)
		{
			// The container is cast two ways. It must be a drag item for anything to happen, and
			// the image is only applied if it is also a TAPSIMPLESeriesItem.
			TAPSIMPLESeriesItem A = AContainer as TAPSIMPLESeriesItem;
			IAPDragItem D = AContainer as IAPDragItem;
			if (D != null)
			{
				// If Data is not a TMeasure, M is null, and the null is still passed to the
				// settings pool and compared with the layout.
				var M = D.Data as TMeasure;
                TChartSettingSeries S = AGrid.SettingsPool.GetPlotSeriesSettingsForUnique(M);
                var LS = AGrid.SettingsPool.GetPlotLayerSettingsFor(M);

                // Passed to GetNewImage as its inset unit ind, so on a 16x16 image every margin
                // there is a multiple of 2 pixels.
                int sizeMultipler = 2;
                int inv = 0;
                var lo = AGrid.Grid.AxesLayout;

                // inv becomes 1 in two cases: the measure sits on the X axis while at least one
                // Y-axis measure exists, or the color axis holds any TMeasure or THierarchy.
                inv |= (lo.fXAxisMeasure == M && lo.fYAxisMeasures.Count > 0) ? 1 : 0;
                inv = inv | ((lo.fColorAxisItem is TMeasure) ? 1 : 0);
                inv = inv | ((lo.fColorAxisItem is THierarchy) ? 1 : 0);

                Bitmap b = null;
                // When inv is set, no image is drawn and b stays null, so the close button ends up
                // with no image.
                if (inv != 0)
                {
                    ChartGCSeriesImage.Assign(S);
                    ChartGCSeriesImage.Background = TCommon.ColorAverage(S.Background, Color.Transparent);
                    b = null;
                }
                else
                {
                    // This clears _InnerLight on the settings object returned by the pool before
                    // the sample is drawn from it.
                    S._InnerLight = null;
                    b = GetNewImage(AGrid,
                        LS.ChartView, S, new Size(16, 16), sizeMultipler);
                }

                if (A != null) 
                {
                    // The close button is created the first time and reused after that.
                    // InvalidateDrawData follows so the new image gets drawn.
                    if (A.CloseButton == null)
                    {
                        A.CloseButton = new TAPImageButton(AContainer);
                    }

                    A.CloseButton.Image = b;
                    A.InvalidateDrawData();
                }
			}
		}
        // Работа с картинками

        public static Bitmap GetNewImage(SliceChart aGrid, TChartView plotView, 
            TChartSettingSeries pss, Size size, int ind)
        {
            // Views other than point, bar and line return this bitmap with nothing drawn on it.
            Bitmap res = new Bitmap(size.Width, size.Height);
            TDrawData dd = new TDrawData(pss, true);
            Color C = pss.Background;
            System.Drawing.Graphics g = System.Drawing.Graphics.FromImage(res);
            g.SmoothingMode = System.Drawing.Drawing2D.SmoothingMode.HighQuality;

            switch (plotView)
            {
                case TChartView.pvPoint:
                    {
                        Rectangle r = new Rectangle(Point.Empty, res.Size);
                        // With a 16x16 size and ind 2, r becomes (2,2,12,12).
                        r.Inflate(-ind, -ind);

                        if ((pss.Points.View == TMarkerType.Diamond) ||
                            (pss.Points.View == TMarkerType.DiamondBorder))
                        {
                            // A diamond gets a square at 70% of the inset width, shifted by ind.
                            // With 12 and ind 2, Convert.ToInt32(8.4) gives an 8x8 square at
                            // (4,4).
                            dd.Rect = new Rectangle(r.X + ind, r.Y + ind, 
                                Convert.ToInt32(r.Width * 0.7), Convert.ToInt32(r.Width * 0.7));
                        }
                        else { dd.Rect = r; }

                        TPlotSeriesesScatters.DrawPoint(g, pss, ref C, dd);
                        break;
                    }

                case TChartView.pvBar:
                    {
                        Rectangle r = new Rectangle(Point.Empty, res.Size);
                        int coord = 0;

                        TMaybeAdaptorView mayAdaptorView = 
                            GetMaybeAdaptorView(aGrid);

                        // With ind 2, a horizontal bar inflates by (-1,-4) to (1,4,14,8) with
                        // coord = Left = 1. Any other view inflates by (-4,-2) to (4,2,8,12) with
                        // coord = Bottom = 14.
                        if (mayAdaptorView == TMaybeAdaptorView.HorizontalBar)
                        { r.Inflate((int)(-0.5*ind), -2*ind); coord = r.Left; }
                        else 
                        { r.Inflate(-2*ind, -ind); coord = r.Bottom; }

                        dd.Rect = r;

                        TPlotSeriesesBar.DrawPseudo3DBar(g, dd, dd, 
                            coord, mayAdaptorView, pss.Bars.Pseudo3d);
                        break;
                    }

                case TChartView.pvLine:
                    {
                        PointF[] d = new PointF[2];

                        // With size 16 and ind 2, the line runs from (4,4) to (12,12).
                        d[0] = new PointF(2*ind, 2*ind);
                        d[1] = new PointF(res.Width - 2*ind, res.Height - 2*ind);

                        TDrawData dl = new TDrawData(pss);
                        // The marker rectangles are 2*ind wide and centred on each endpoint:
                        // (2,2,4,4) and (10,10,4,4).
                        dl.Rect = new Rectangle((int)(d[0].X - ind), (int)(d[0].Y - ind), 2*ind, 2*ind);

                        TDrawData dr = new TDrawData(pss);
                        dr.Rect = new Rectangle((int)(d[1].X - ind), (int)(d[1].Y - ind), 2*ind, 2*ind);

                        int lw = 2;

                        switch (pss.Lines.View)
                        {
                            case TLinesView.Spline:
                                {
                                    // The spline gets a third point between the ends. With ind 2
                                    // it is (8,6), so the curve bends instead of running straight.
                                    d = new PointF[3];
                                    d[0] = new PointF(2 * ind, 2 * ind);
                                    d[1] = new PointF(d[0].X + 2*ind, d[0].Y + ind);
                                    d[2] = new PointF(res.Width - 2 * ind, res.Height - 2 * ind);

                                    TPlotSeriesesLines.TLinesPointSettings.GetPathSpline(g,
                                        lw, pss, d, pss.Background);
                                    
                                    break;
                                }

                            case TLinesView.Line:
                                {
                                    // The straight line goes through the same path routine with
                                    // only the two endpoints.
                                    TPlotSeriesesLines.TLinesPointSettings.GetPathSpline(g,
                                        lw, pss, d, pss.Background);
                                    
                                    break;
                                }

                            // A line view with no case here draws no line, though markers may
                            // still be drawn below.
                            case TLinesView.Step:
                                {
                                    TPlotSeriesesLines.TLinesPointSettings.DrawOneStep(g, d[0], d[1],
                                        new Pen(pss.Background, lw));
                                    break;
                                }
                        }

                        if (pss.Lines.ShowMarker)
                        {
                            TChartSettingPoint p = pss.Points;
                            // The line's marker settings are swapped in so DrawPoint draws the
                            // on-line marker at both ends. The original Points are put back
                            // afterwards.
                            pss.Points = pss.PointOnLine;

                            TPlotSeriesesScatters.DrawPoint
                                (g, pss, ref C, dl);
                            TPlotSeriesesScatters.DrawPoint
                                (g, pss, ref C, dr);

                            pss.Points = p;
                        }

                        break;
                    }
            }

            return res;
        }

        internal static TMaybeAdaptorView GetMaybeAdaptorView(SliceChart AGrid)
        {
            try
            {
                // This returns Any when there is no X list or its first entry has no charts. If
                // the first chart is not a TChartAdaptor, the as-cast gives null and the resulting
                // exception also falls into the catch, which returns Any.
                if ((AGrid.ListX.Count == 0) || 
                    (AGrid.ListX[0].Charts.Count == 0)) { return TMaybeAdaptorView.Any; }
                else 
                	{ return ((AGrid.ListX[0].Charts[0] as TChartAdaptor).MaybeView); }
            }
            catch { return TMaybeAdaptorView.Any; }
        }
	}
}
