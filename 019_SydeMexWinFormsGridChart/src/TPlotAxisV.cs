/*
 * Implements the vertical plot axis: label text formatting, label and title measurement, the
 * cached size the axis needs, and drawing of the rotated title and the labels. GetStartAxisSize
 * works out the tilted label extent as if the axis lay along its length, stores overhangs and
 * sparse lengths, then converts the result with TCommon.Invert and adds room for the title. Labels
 * take their number format from the first chart's measure, or from the first measure of its group.
 * Drawing uses the cached size, the overhangs and the current label length, and the title is drawn
 * either by rotating the graphics around a title image or by direction-aware text drawing.
 */
using System;
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    // Class TPlotAxisV
    // -------------------------
    internal sealed class TPlotAxisV : TPlotAxis {
        // Direction
        // ------
        public override TAxisDirection Direction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return TAxisDirection.adVertical;
            }
        }


#region __Create_Destroy

        // Constructor TPlotAxisV.Create
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPlotAxisV(TChartsInternalGrid AChartsGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis) :
            base(AChartsGrid, ASettings, AListAxis) {
        }

        // Constructor TPlotAxisV.Create
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPlotAxisV(TChartsInternalGrid AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis, double AMin, double AMax) :
            base(AChartGrid, ASettings, AListAxis, AMin, AMax) {
        }
        #endregion

		[MethodImpl(MethodImplOptions.NoInlining)]
		internal override TChartLabel GetContunuesLabel(double current, double step) {
			TChartLabel result = base.GetContunuesLabel(current, step);

			// Without charts the base label is returned unchanged; otherwise only the first chart
			// decides the format.
			if (Charts.Count == 0) {
                return result;
            }

            var chart = Charts[0] as TChartAdaptor;
			IChartable desc = ChartGrid.SettingsPool.ConvertToDescriptionable(chart);

			if (desc != null) {
				TMeasure measure = null;
                
                // The descriptionable may be a single measure or a measure group; a group
                // contributes its first measure, and an empty group leaves the base text.
                measure = desc as TMeasure;

				if (measure == null) {
                    TMeasureGroup group = desc as TMeasureGroup;

					if (group.Count > 0) {
                        measure = group[0];
                    }
				}
				if (measure != null) {
					result.Text = measure.FormatValue(current, measure.DefaultFormat);
				}
			}

			return result;
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Size GetMaxLabelSize() {
            Size resultSize = Size.Empty;
            Size temp;
            // Each label is measured and folded in with TCommon.Max, starting from Size.Empty, so
            // with no labels the result is Size.Empty.
            foreach (var label in RealLabels) {
                temp = label.Measure(null);
                resultSize = TCommon.Max(resultSize, temp);
            }
            return resultSize;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override Size GetTitleSize() {
            // The base title size goes through TCommon.Invert, the same step applied to the axis
            // size near the end of GetStartAxisSize.
            return TCommon.Invert(base.GetTitleSize());
        }

        // GetStartAxisSize
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Size GetStartAxisSize() {
            // Cached after the first computation, like the horizontal axis, so later calls skip
            // all measuring.
            if (_AxisSize.HasValue) {
                return _AxisSize.Value;
            }

            var titleSize = GetTitleSize();
            // Определяем размер заголовков.
            //
            var labelSize = GetMaxLabelSize();

            // With no label width, a third of the title width is used instead; a title 90 pixels
            // wide gives a label width of 30. The same applies to the height below.
            if(labelSize.Width <= 0 && labelSize.Width < titleSize.Width / 3) {
                labelSize.Width = titleSize.Width / 3;
            }

            if(labelSize.Height <= 0 && labelSize.Height < titleSize.Height / 3) {
                labelSize.Height = titleSize.Height / 3;
            }

            Size resultSize = Size.Empty;

            // Если угол наклона 0, то...
            //
            double radians = 0;

            // The roles are the reverse of the horizontal axis: at plus or minus 90 the label
            // keeps its width and height, plus 4 extra pixels of height, while at 0 they are
            // swapped.
            if (Math.Abs(LabelFormat.TextAngle) == 90) {
                resultSize.Width = labelSize.Width + __LabelMargin;
                resultSize.Height = labelSize.Height + __LabelMargin;
                resultSize.Height += 4;
            }
            else if (LabelFormat.TextAngle == 0) {
                resultSize.Width = labelSize.Height + __LabelMargin;
                resultSize.Height = labelSize.Width + __LabelMargin;
            }
            else {
                // Here radians is the complement of the tilt, 90 minus its absolute value. Example
                // at 30 degrees: sin 60 is about 0.866, so width is (height plus margin) / 0.866,
                // capped at the label width, and height is (width plus margin) times 0.866 plus
                // height times 0.5.
                if (LabelFormat.TextAngle > 0 & LabelFormat.TextAngle < 90) {
                    radians = Math.PI * (90 - Math.Abs(LabelFormat.TextAngle)) / 180.0;

                    resultSize.Width = Convert.ToInt32((labelSize.Height + __LabelMargin) / Math.Sin(radians));

                    if (resultSize.Width > labelSize.Width) {
                        resultSize.Width = labelSize.Width;
                    }

                    resultSize.Height = Convert.ToInt32((labelSize.Width + __LabelMargin) * Math.Sin(radians));
                    resultSize.Height += Convert.ToInt32(labelSize.Height * Math.Cos(radians));
                }

                // The negative-tilt branch uses the same formulas as the positive one, so only the
                // overhang handling below treats the two signs differently.
                if (LabelFormat.TextAngle < 0 & LabelFormat.TextAngle > -90) {
                    radians = Math.PI * (90 - Math.Abs(LabelFormat.TextAngle)) / 180.0;
                    // Ширина
                    resultSize.Width = Convert.ToInt32((labelSize.Height + __LabelMargin) / Math.Sin(radians));

                    if (resultSize.Width > labelSize.Width) {
                        resultSize.Width = labelSize.Width;
                    }

                    resultSize.Height = Convert.ToInt32((labelSize.Width + __LabelMargin) * Math.Sin(radians));
                    resultSize.Height += Convert.ToInt32(labelSize.Height * Math.Cos(radians));
                }
            }

            _AxAdding1 = 0;
            _AxAdding2 = 0;

            // The overhang sides mirror the horizontal axis: a positive tilt fills _AxAdding2 from
            // the last label, a negative tilt fills _AxAdding1 from the first. radians is then
            // reset to the tilt itself and used by the sparse lengths below.
            if (LabelFormat.TextAngle > 0 & LabelFormat.TextAngle < 90) {

                // With no labels the overhang comes only from half the label height, since the
                // measured size falls back to Size.Empty.
                Size sizeFirstLabel = RealLabels.Count > 0 ? RealLabels[RealLabels.Count - 1].Measure(null) : Size.Empty;
                radians = Math.Abs(Math.PI * Math.Abs(LabelFormat.TextAngle) / 180.0);
                double ax1 = (labelSize.Height / 2 + sizeFirstLabel.Width) * Math.Sin(radians);
                double ax2 = labelSize.Height / 2 * Math.Cos(radians);
                _AxAdding2 = Convert.ToInt32(ax1 + ax2);
                _AxAdding2 = Math.Max(_AxAdding2.Value, 0);
                _AxAdding1 = 0;
                resultSize.Height += 4;
            }
            else if (LabelFormat.TextAngle < 0 & LabelFormat.TextAngle > -90) {

                Size sizeFirstLabel = RealLabels.Count > 0 ? RealLabels[0].Measure(null) : Size.Empty;
                radians = Math.Abs(Math.PI * Math.Abs(LabelFormat.TextAngle) / 180.0);
                double ax1 = (labelSize.Height / 2 + sizeFirstLabel.Width) * Math.Sin(radians);
                double ax2 = labelSize.Height / 2 * Math.Cos(radians);
                _AxAdding1 = Convert.ToInt32(ax1 + ax2);
                _AxAdding1 = Math.Max(_AxAdding1.Value, 0);
                _AxAdding2 = 0;
                resultSize.Height += 4;
            }

            // Дополнительные значения для настройки разряженности.
            _LengthLabelStart = Convert.ToInt32(((AxisSettings.SparseMax * Math.Cos(radians)) + 1) * resultSize.Width);
            _LengthLabelMinimum = Convert.ToInt32(((AxisSettings.SparseMin * Math.Cos(radians)) + 1) * resultSize.Width);

            this._LengthLabelsStart = _LengthLabelStart * RealLabels.Count;
            // В любой ситуации, у хартов есть минимальные пределы, так что ставим их в приоритет.
            //
            resultSize = TCommon.Invert(resultSize);
            // The axis gets at least twice the label height plus the margin and 4 pixels across,
            // whatever the tilt produced.
            resultSize.Width = Math.Max((labelSize.Height * 2) + __LabelMargin + 4, resultSize.Width);

            // A visible title sets the height from the larger of the title height and the current
            // width, and adds the title width across.
            if (AxisSettings.TitleShow == TShowMode.smShow) {
                resultSize.Height = Math.Max(titleSize.Height, resultSize.Width);
                resultSize.Width += titleSize.Width;
            }

            _AxisSize = resultSize;
            // As on the horizontal axis, the size becomes the start size and the stretch resets to
            // 1.
            _Start = _AxisSize.Value;

            SetStretch(1);

            if(Scope!= null) {
                // When a scope exists, its current Count is passed to SetCountSTART each time the
                // axis size is computed.
                Scope.SetCountSTART(Scope.Count);
            }

            return _AxisSize.Value;
        }

        // DrawTitle
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawTitle(Graphics g, Rectangle ARect) {
            // A hidden title draws nothing; otherwise a prepared TitleDraw image is used if
            // present, else plain text drawing.
            if (AxisSettings.TitleShow == TShowMode.smHide) return;

            Rectangle rectTitle = ARect;
            if (TitleDraw != null) {
                // The current transform is saved here and restored after drawing, so the rotation
                // does not reach later drawing on g.
                var matrix = g.Transform;

                TitleDraw.Maximum = System.Drawing.Size.Empty;
                // The image's maximum is cleared and, if the title is longer than the rectangle is
                // tall, capped at that height, then invalidated so it is rebuilt with the limit.
                if (TitleDraw.Width > rectTitle.Height) {
                    TitleDraw.Maximum = new System.Drawing.Size(rectTitle.Height, TitleDraw.Maximum.Height);
                }
                TitleDraw.InvalideImage();
                // ToTop moves the origin to the vertical centre plus half the image width and
                // turns -90 degrees, so the text runs upward: with a 200-pixel rectangle and an
                // 80-pixel image it spans Y+60 to Y+140. ToBottom starts at Y+60, shifts right by
                // the image height, turns +90 and runs down; other directions draw unrotated.
                switch (AxisSettings.Title.Direction) {
                    case TTextDirection.ToTop:
                        g.TranslateTransform(rectTitle.X, rectTitle.Y + (rectTitle.Height + TitleDraw.Image.Width )/ 2);
                        g.RotateTransform(-90.0f);
                        break;
                    case TTextDirection.ToBottom:
                        g.TranslateTransform(rectTitle.X + TitleDraw.Image.Height, rectTitle.Y + (rectTitle.Height - TitleDraw.Image.Width) / 2);
                        g.RotateTransform(90.0f);
                        break;
                }

                TitleDraw.Draw(g);

                g.ResetTransform();
                g.Transform = matrix;

                return;
            }
            Size titleSize = GetTitleSize();
            // Without a title image the text is drawn in a strip as wide as the title size, using
            // the direction from the title settings.
            rectTitle.Width = titleSize.Width;

            DrawDataTitle.Rect = rectTitle;
            DrawDataTitle.RefreshStringLimited();
            TDrawRouting.DrawTextImageByDirection(g, DrawDataTitle, AxisSettings.Title.Direction);
        }

        // DrawLabels
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawLabels(Graphics g, Rectangle AClip) {
            // With no labels nothing is drawn, so the first and last label checks below always
            // refer to real labels.
            if (RealLabels.Count == 0) {
                return;
            }

            Rectangle rectLabel = AClip;
            Size size = SizeNow;
            rectLabel.Width = size.Width;

            int width = LengthLabelNow;

            Point ptCenter = new Point(rectLabel.Right, 0);

            rectLabel.Y += size.Height - AxAdding2 - ChartGrid.TopShift;

            Size sizeTitle = GetTitleSize();
            for (int i = 0; i < RealLabels.Count; i++) {
                var currentLabel = RealLabels[i];
                // Each label draws inside its own BoundsAbsolete, shifted right and narrowed by
                // the title width so it does not overlap the title strip.
                Rectangle rect = currentLabel.BoundsAbsolete;

                rect.X = rect.X + sizeTitle.Width;
                rect.Width = rect.Width - sizeTitle.Width;

                // The centre sits the margin in from the rectangle's right edge and half of
                // LengthLabelNow below its top.
                ptCenter.Y = rect.Y + (width / 2 + 0);
                ptCenter.X = rect.Right - __LabelMargin;
                // Overhangs are reset on every label and given back only to the first (AxAdding1)
                // and the last (AxAdding2), matching the values from GetStartAxisSize.
                currentLabel.Add1 = 0;
                currentLabel.Add2 = 0;
                
                if (i == 0 & AxAdding1 != 0) { currentLabel.Add1 = AxAdding1; }
                if (i == (RealLabels.Count - 1) & AxAdding2 != 0) { currentLabel.Add2 = AxAdding2; }
                currentLabel.Draw(null, g, rect, ptCenter);


            }
        }

    }
}
