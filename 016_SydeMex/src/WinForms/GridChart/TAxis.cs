/*
 * Two helpers for a horizontal chart axis. TValues holds a Min/Max/Val triple and checks that it
 * is valid. TPlotAxisH measures and draws the labels and title under the plot. GetStartAxisSize
 * builds the axis box from the largest label, rotated by the label angle, then adds padding for
 * slanted end labels and the title. It caches the result in _AxisSize and also sets MinLength,
 * _Start and the stretch. DrawLabels later uses the padding it computed, AxAdding1 and AxAdding2.
 */
using System;
using System.Drawing;
using System.Linq;
using SydeMex.Common;
using SydeMex.CommonChart;


namespace SydeMex.WinForms.GridChart
{
    class TValues
    {
        /// <summary>
        /// Min
        /// </summary>
        public double Min;

        /// <summary>
        /// Max
        /// </summary>
        public double Max;

        /// <summary>
        /// Val
        /// </summary>
        public double Val;

        /// <summary>
        /// A value is bad if it is NaN or either infinity.
        /// </summary>
        private bool IsBad(double a)
        {
            return Double.IsNegativeInfinity(a) || Double.IsPositiveInfinity(a) || Double.IsInfinity(a)
                || Double.IsNaN(a);
        }

        public bool IsInvalide
        {
            // Invalid when any field is bad, when Min exceeds Max, or when Val fails
            // TCommon.InLine against Min and Max.
            get
            {
                if (IsBad(Min) || IsBad(Max) || IsBad(Val))
                    return true;
                if (Min > Max)
                    return true;
                if (!TCommon.InLine(Val, Min, Max))
                    return true;
                return false;
            }
        }

        /// <summary>
        /// Init
        /// </summary>
        public void Init(TListAxis AList)
        {
            // Copies the stretch range and the current stretch from the list axis.
            this.Min = AList.StretchMin;
            this.Max = AList.StretchMax;
            this.Val = AList.Stretch;
        }

        /// <summary>
        /// LoadFrom
        /// </summary>
        internal void LoadFrom(TChartAxis axis)
        {
            this.Min = axis.Min;
            this.Max = axis.Max;
            // The current value starts at the upper bound, so a freshly loaded triple sits at Max.
            this.Val = Max;
        }

        /// <summary>
        /// ToString
        /// </summary>
        public override string ToString()
        {
            return String.Format("Min={0}, Max={1}, Val={2}", Min, Max, Val);
        }

        /// <summary>
        /// Equals
        /// </summary>
        public override bool Equals(object obj)
        {
            if (obj == null)
                return false;

            if (obj.GetType() != this.GetType())
                return false;

            TValues a = (TValues)obj;

            // Equality compares Val, Min and Max exactly. GetHashCode uses only Val, which still
            // keeps equal objects with equal hashes.
            if (a.Val != this.Val)
                return false;
            if (a.Min != this.Min)
                return false;
            if (a.Max != this.Max)
                return false;

            return true;
        }

        /// <summary>
        /// GetHashCode
        /// </summary>
        public override int GetHashCode()
        {
            return Val.GetHashCode();
        }
    }

    sealed class TPlotAxisH : TPlotAxis
    {
        public override TAxisDirection Direction
        {
            get { return TAxisDirection.adHorizontal; }
        }

        public TPlotAxisH(SliceChart AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis)
            : base(AChartGrid, ASettings, AListAxis)
        {
        }

        public TPlotAxisH(SliceChart AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis,
            double AMin, double AMax)
            : base(AChartGrid, ASettings, AListAxis, AMin, AMax)
        {
        }

        protected override Size GetMaxLabelSize()
        {
            return base.GetMaxLabelSize();
        }

        internal override TChartLabel GetContunuesLabel(double current, double step)
        {
            var res = base.GetContunuesLabel(current, step);
            // Without a grid, the text from the base class is kept. When the X-axis measure
            // exists, the text is reformatted with that measure's default format.
            if (ChartGrid == null) return res;
            var m = ChartGrid.AxesLayout.fXAxisMeasure;

            if (m != null)
                res.Text = m.FormatValue(current, m.DefaultFormat);
            return res;
        }

        public override Size GetStartAxisSize()
        {
            // The size is computed once and then cached. Nothing in this method clears _AxisSize.
            if (_AxisSize.HasValue)
                return _AxisSize.Value;

            Size szTitle = GetTitleSize();
            Size szMaxLabel = GetMaxLabelSize();
            Size _size = Size.Empty; //rectangle that bounding all labels for horizontal axis
            double TextAngle = 0;

            // At 0° and at ±90° TextAngle stays 0, so the cosines below are 1. At ±90° the label's
            // width and height swap.
            if (LabelFormat.TextAngle == 0)
            {
                _size.Width = szMaxLabel.Width + __LabelMargin;
                _size.Height = szMaxLabel.Height + __LabelMargin;
            }

            else if (Math.Abs(LabelFormat.TextAngle) == 90)
            {
                _size.Width = szMaxLabel.Height + __LabelMargin;
                _size.Height = szMaxLabel.Width + __LabelMargin;
            }

            else
            {
                // For other angles, the width is the label height over the sine, capped at the
                // unrotated width plus the margin. The height is the rotated extent. For example,
                // a 60×10 label at 45°: width 12/0.707≈17, height 62·0.707≈44 plus 10·0.707≈7,
                // giving 51. Angles beyond ±90 match neither branch and leave the box empty.
                TextAngle = Math.Abs(Math.PI * LabelFormat.TextAngle / 180);
                if (LabelFormat.TextAngle > -90 && LabelFormat.TextAngle < 0)
                {
                    _size.Width = Convert.ToInt32((szMaxLabel.Height + 2) / Math.Sin(TextAngle));
                    if (_size.Width > szMaxLabel.Width + __LabelMargin)
                        _size.Width = szMaxLabel.Width + __LabelMargin;
                    _size.Height = Convert.ToInt32((szMaxLabel.Width + 2) * Math.Sin(TextAngle));
                    _size.Height += Convert.ToInt32(szMaxLabel.Height * Math.Cos(TextAngle));
                }
                else if (LabelFormat.TextAngle > 0 && LabelFormat.TextAngle < 90)
                {
                    _size.Width = Convert.ToInt32((szMaxLabel.Height + 2) / Math.Sin(TextAngle));
                    if (_size.Width > szMaxLabel.Width + __LabelMargin)
                        _size.Width = szMaxLabel.Width + __LabelMargin;
                    _size.Height = Convert.ToInt32((szMaxLabel.Width + 2) * Math.Sin(TextAngle));
                    _size.Height += Convert.ToInt32(szMaxLabel.Height * Math.Cos(TextAngle));
                }
            }



            // M adds one full label width per slot. It drops to 0 when any label carries an image,
            // so the slot length comes from the sparse factor alone.
            int M = 1;

            bool first = RealLabels.FirstOrDefault(x => x.ChartDrawData.Image != null) != null;
            if (first == true)
                M = 0;
            // For example, with SparseMax 0.5, M 1 and width 50, each slot is (0.5+1)·50=75, and 4
            // labels need 300.
            _LengthLabelStart = Convert.ToInt32((AxisSettings.SparseMax * Math.Cos(TextAngle) + M) *
                _size.Width);
            _LengthLabelMinimum = Convert.ToInt32((AxisSettings.SparseMin * Math.Cos(TextAngle) + M) *
                _size.Width);
            _LengthLabelsStart = _LengthLabelStart * RealLabels.Count;




            // The axis box is at least as wide as all label slots laid end to end.
            _size.Width = Math.Max(_LengthLabelsStart, _size.Width);


            // Text-only labels get one extra label height.
            if (first == false)
                _size.Height += szMaxLabel.Height;

            // The padding is reset before each measurement, so an angle of 0 or ±90 leaves no
            // padding.
            _AxAdding1 = 0;
            _AxAdding2 = 0;

            if (LabelFormat.TextAngle > -90 && LabelFormat.TextAngle < 0)
            {
                // A label slanted to negative angles hangs out past the end of the axis; this
                // spill from the last label becomes the right-hand padding AxAdding2. With no
                // labels an empty size is used.
                Size LastLabelSize = RealLabels.Count > 0 ? RealLabels[RealLabels.Count-1].Measure(null) : Size.Empty;
                Double w1 = (szMaxLabel.Height / 2 + LastLabelSize.Width) * Math.Cos(TextAngle);
                Double w2 = (szMaxLabel.Height / 2) * Math.Sin(TextAngle);
                _AxAdding2 = Convert.ToInt32(w1 + w2);
                _AxAdding2 = Math.Max(0, _AxAdding2.Value);
                _AxAdding1 = 0;
                _size.Height += 4;
            }

            else if (LabelFormat.TextAngle > 0 && LabelFormat.TextAngle < 90)
            {
                // With positive angles the first label spills past the start; its width sets the
                // left padding AxAdding1.
                Size FirstLabelSize = RealLabels.Count > 0 ? RealLabels[0].Measure(null) : Size.Empty;
                Double w1 = (szMaxLabel.Height/2 + FirstLabelSize.Width)*Math.Cos(TextAngle);
                Double w2 = (szMaxLabel.Height/2)*Math.Sin(TextAngle);
                _AxAdding1 = Convert.ToInt32(w1 + w2);
                _AxAdding1 = Math.Max(_AxAdding1.Value, 0);
                _AxAdding2 = 0;
                _size.Height += 4;
            }

            // A shown title widens the box to at least its width and stacks its height below the
            // labels.
            if(AxisSettings.TitleShow == TShowMode.smShow)
            {
                _size.Width = Math.Max(szTitle.Width, _size.Width);
                _size.Height += szTitle.Height;
            }

            _AxisSize = _size;
            // обновить mimALength - минимальную длину оси
            MinLength = _LengthLabelMinimum * RealLabels.Count + AxAddingSumm;
            // The minimum length never drops below the title width.
            MinLength = Math.Max(MinLength, szTitle.Width);

            // _Start keeps the unstretched size. The stretch is reset to 1.0 only after the size
            // is stored.
            _Start = _AxisSize.Value;
            SetStretch(1.0);

            return _AxisSize.Value;
        }

        protected override void DrawTitle(Graphics g, Rectangle ARect)
        {
            if (AxisSettings.TitleShow == TShowMode.smHide)
                return;
            // The title occupies a strip as tall as the title, aligned to the bottom of ARect.
            Rectangle rect = ARect;
            Size szTitle = GetTitleSize();

            rect.Height = szTitle.Height;
            rect.Y = ARect.Bottom - szTitle.Height;

            DrawDataTitle.Rect = rect;
            DrawDataTitle.RefreshStringLimited();
            TDrawRouting.DrawTextImage(g, DrawDataTitle);
        }

        protected override void DrawLabels(Graphics g, Rectangle ARect)
        {
            if (RealLabels.Count == 0)
                return;

            Rectangle rect = ARect;
            rect.Height = GetHeightNow;
            // Each label's anchor is centred on a slot of the current label length, offset by the
            // label margin below the top.
            int w = LengthLabelNow;

            Point off = new Point(0, rect.Y + __LabelMargin);
            rect.X += AxAdding1;
            for (int i = 0; i < RealLabels.Count; ++i)
            {
                rect.Width = w;
                // The working rectangle is replaced by the label's own bounds, so X positions come
                // from the labels and not from the running sum.
                rect = RealLabels[i].BoundsAbsolete;
                off.X = rect.X + w / 2;

                // The padding is cleared on every label first. Only the first label receives
                // AxAdding1 and only the last receives AxAdding2. A single label gets both.
                RealLabels[i].Add1 = 0;
                RealLabels[i].Add2 = 0;

                if (i == 0 && AxAdding1 != 0)
                    RealLabels[i].Add1 = AxAdding1;
                if (i == RealLabels.Count - 1 && AxAdding2 != 0)
                    RealLabels[i].Add2 = AxAdding2;

                RealLabels[i].Draw(null, g, rect, off);
                rect.X += rect.Width;
            }
        }


    }
}
