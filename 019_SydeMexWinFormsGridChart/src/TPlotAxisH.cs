/*
 * Implements the horizontal plot axis: label text formatting, the cached size the axis needs, and
 * drawing of its labels and title. GetStartAxisSize measures the title and the widest label, works
 * out the extent a label takes at its tilt angle, and derives from the sparse settings the
 * per-label lengths and the minimum axis length. It also stores the overhang of the first or last
 * tilted label, then caches the size, records it as the starting size and applies a stretch of 1.
 * DrawLabels later uses those overhangs and the current label length, and DrawTitle places the
 * title in the bottom strip of the axis rectangle.
 */
using System;
using System.Drawing;
using SydeMex.WinForms.GridChart;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart {
    // Class TPlotAxisH
    // -------------------------
    internal sealed class TPlotAxisH : TPlotAxis {
        // Direction
        // ------
        public override TAxisDirection Direction {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get {
                return TAxisDirection.horizontal;
            }
        }

        // Constructor TPlotAxisH.Create
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPlotAxisH(TChartsInternalGrid AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis) :
            base(AChartGrid, ASettings, AListAxis) {
        }

        // Constructor TPlotAxisH.Create
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPlotAxisH(TChartsInternalGrid AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis, double AMin, double AMax) :
            base(AChartGrid, ASettings, AListAxis, AMin, AMax) {
        }

        // GetContunuesLabel
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override TChartLabel GetContunuesLabel(double current, double step) {
            // Starts from the base label and only replaces its text, so bounds and other
            // properties come from the base class.
            TChartLabel result = base.GetContunuesLabel(current, step);
            
            if (ChartGrid == null) {
                return result;
            }

            // The X-axis measure of the grid's axes layout decides the format; with no such
            // measure the base text is kept.
            TMeasure measure = ChartGrid.GridChart.AxesLayout.fXAxisMeasure;

            if (measure != null) {
                result.Text = measure.FormatValue(current, measure.DefaultFormat);
            }

            return result;
        }

        // GetStartAxisSize
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override Size GetStartAxisSize() {
            // The size is computed once and cached in _AxisSize; later calls return it unchanged
            // until something else clears the cache.
            if (_AxisSize.HasValue) {
                return _AxisSize.Value;
            }

            Size titleSize = GetTitleSize();
            // Определяем размер заголовков.
            //
            Size labelSize = GetMaxLabelSize();

            Size resultSize = System.Drawing.Size.Empty;

            // Если угол наклона 0, то...
            //
            double radians = 0;
            // At 0 degrees the label keeps its own width and height plus the margin; at plus or
            // minus 90 the two are swapped, since the text is standing upright.
            if (LabelFormat.TextAngle == 0) {
                resultSize.Width = labelSize.Width + __LabelMargin;
                resultSize.Height = labelSize.Height + __LabelMargin;
            }
            else if (Math.Abs(LabelFormat.TextAngle) == 90) {
                resultSize.Width = labelSize.Height + __LabelMargin;
                resultSize.Height = labelSize.Width + __LabelMargin;
            }
            else {

                // Вычисляем высоту/ширину прямоугольника, если угол наклона угол не нулевой.
                //
                radians = Math.Abs(Math.PI * LabelFormat.TextAngle / 180.0);

                // For a tilt between 0 and 90 degrees either way, width is the label height plus 2
                // divided by sin, capped at label width plus margin, and height is (label width
                // plus 2) times sin plus label height times cos. Example at 30 degrees with a 60
                // by 12 label: width 14 / 0.5 = 28, height 31 + 10 = 41. A tilt outside the range
                // -90 to 90 matches no branch and leaves both at zero.
                if (LabelFormat.TextAngle > -90 & LabelFormat.TextAngle < 0) {
                    resultSize.Width = Convert.ToInt32((labelSize.Height + 2) / Math.Sin(radians));

                    if (resultSize.Width > (labelSize.Width + __LabelMargin)) {
                        resultSize.Width = labelSize.Width + __LabelMargin;
                    }

                    resultSize.Height = Convert.ToInt32((labelSize.Width + 2) * Math.Sin(radians));
                    resultSize.Height += Convert.ToInt32(labelSize.Height * Math.Cos(radians));
                }
                else if (LabelFormat.TextAngle > 0 & LabelFormat.TextAngle < 90) {
                    resultSize.Width = Convert.ToInt32((labelSize.Height + 2) / Math.Sin(radians));

                    if (resultSize.Width > (labelSize.Width + __LabelMargin)) {
                        resultSize.Width = labelSize.Width + __LabelMargin;
                    }

                    resultSize.Height = Convert.ToInt32((labelSize.Width + 2) * Math.Sin(radians));
                    resultSize.Height += Convert.ToInt32(labelSize.Height * Math.Cos(radians));
                }
            }

            // Дополнительные значения для настройки разряженности.
            _LengthLabelStart = Convert.ToInt32(((AxisSettings.SparseMax * Math.Cos(radians)) + 1) * resultSize.Width);
            // The minimum length uses SparseMin the same way the start length above uses
            // SparseMax; at 0 degrees cos is 1, so each is (Sparse + 1) times the label width.
            _LengthLabelMinimum = Convert.ToInt32(((AxisSettings.SparseMin * Math.Cos(radians)) + 1) * resultSize.Width);

            // The total wanted length is the per-label start length times the label count, so with
            // no labels it is 0.
            _LengthLabelsStart = _LengthLabelStart * RealLabels.Count;

            // В любой ситуации, у хартов есть минимальные пределы, так что ставим их в приоритет.
            //
            resultSize.Width = Math.Max(_LengthLabelsStart, resultSize.Width);
            // The axis is at least as wide as all labels laid end to end, and one more label
            // height is added below the rotated extent.
            resultSize.Height += labelSize.Height;

            _AxAdding1 = 0;
            _AxAdding2 = 0;

            // A negative tilt can push the last label past the right end, so only _AxAdding2 is
            // set from the last label's width; a positive tilt does the same on the left with
            // _AxAdding1 and the first label. Both need at least one label.
            if (RealLabels.Count > 0 & LabelFormat.TextAngle > -90 & LabelFormat.TextAngle < 0) {

                // RealLabels is not empty on this path.
                Size sizeFirstLabel = RealLabels[RealLabels.Count - 1].Measure(null);
                // labelSize.Height / 2 is integer division, so a 13-pixel label contributes 6
                // here.
                double ax1 = (labelSize.Height / 2 + sizeFirstLabel.Width) * Math.Cos(radians);
                double ax2 = labelSize.Height / 2 * Math.Sin(radians);
                _AxAdding2 = Convert.ToInt32(ax1 + ax2);
                // Negative results are clamped to 0, so the overhang never shortens the axis.
                _AxAdding2 = Math.Max(0, _AxAdding2.Value);
                _AxAdding1 = 0;
                // The extra 4 pixels of height are added only when a tilted label overhangs.
                resultSize.Height += 4;
            }
            else if (RealLabels.Count > 0 & LabelFormat.TextAngle > 0 & LabelFormat.TextAngle < 90) {

                Size sizeFirstLabel = RealLabels[0].Measure(null);
                double ax1 = (labelSize.Height / 2 + sizeFirstLabel.Width) * Math.Cos(radians);
                double ax2 = labelSize.Height / 2 * Math.Sin(radians);
                _AxAdding1 = Convert.ToInt32(ax1 + ax2);
                _AxAdding1 = Math.Max(_AxAdding1.Value, 0);
                _AxAdding2 = 0;
                resultSize.Height += 4;
            }





            if (AxisSettings.TitleShow == TShowMode.Show) {
                // A visible title widens the axis to at least the title's width and stacks its
                // height under the labels.
                resultSize.Width = Math.Max(titleSize.Width, resultSize.Width);
                resultSize.Height += titleSize.Height;
            }

            _AxisSize = resultSize;


            // The minimum length is the sparse minimum per label times the count plus the
            // overhangs, and never less than the title width.
            MinLength = (_LengthLabelMinimum * RealLabels.Count) + AxAddingSumm;
            MinLength = Math.Max(MinLength, titleSize.Width);

            // The computed size is also kept as the start size before the stretch factor is reset
            // to 1.
            _Start = _AxisSize.Value;

            SetStretch(1);

            return _AxisSize.Value;
        }

        // DrawTitle
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawTitle(Graphics g, Rectangle ARect) {

            // A hidden title draws nothing; otherwise the title takes a strip of its own height
            // along the bottom of ARect.
            if (AxisSettings.TitleShow == TShowMode.Hide) return;

            Rectangle rectTitle = ARect;
            Size titleSize = GetTitleSize();

            rectTitle.Height = titleSize.Height;
            rectTitle.Y = ARect.Bottom - titleSize.Height;

            DrawDataTitle.Rect = rectTitle;
            DrawDataTitle.RefreshStringLimited();
            TDrawRouting.DrawTextImage(g, DrawDataTitle);
        }

        // DrawLabels
        // ------
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawLabels(Graphics g, Rectangle ARect) {

            // With no labels nothing is drawn, so the loop below always has a first and last
            // label.
            if (RealLabels.Count == 0) return;

            Rectangle rectLabel = ARect;
            rectLabel.Height = GetHeightNow;
            int width = LengthLabelNow;

            Point ptCenter = new Point(0, rectLabel.Y + __LabelMargin);

            rectLabel.X += AxAdding1;

            for (int i = 0; i < RealLabels.Count; i++) {
                rectLabel.Width = width;
                rectLabel = RealLabels[i].BoundsAbsolete;
                // Each label is drawn in its own BoundsAbsolete rectangle, centred horizontally at
                // its left edge plus half of LengthLabelNow, with the centre Y fixed at the strip
                // top plus the margin.
                ptCenter.X = rectLabel.X + (width / 2);

                // Both overhangs are reset for each label, so only the first carries AxAdding1 and
                // only the last carries AxAdding2, even if an earlier draw set them on others.
                RealLabels[i].Add1 = 0;
                RealLabels[i].Add2 = 0;
                if (i == 0 & AxAdding1 != 0) { RealLabels[i].Add1 = AxAdding1; }
                if (i == (RealLabels.Count - 1) & AxAdding2 != 0) { RealLabels[i].Add2 = AxAdding2; }
                RealLabels[i].Draw(null, g, rectLabel, ptCenter);
                rectLabel.X += rectLabel.Width;
            }



        }
    }
}
