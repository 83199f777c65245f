/*
 * Lays out the horizontal axis, taking its settings from the owning chart's X-axis settings when a
 * chart control is set. GetStartAxisSize measures the labels once and fits a possibly rotated
 * label into a slot. It records the slot width, the overhang of the outermost label and a minimum
 * length, then caches the resulting axis size. DrawLabels places the labels left to right in slots
 * of the current label length, handing the first and last labels their overhang.
 */
using System.Linq;
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Drawing.Printing;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.CommonChart
{
    internal sealed class TRadarAxisH : TRadarAxis
    {
        public override TAxisDirection Direction
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return TAxisDirection.adHorizontal;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRadarAxisH(TChartControl AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis) : base(AChartGrid, ASettings, AListAxis)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRadarAxisH(TChartControl AChartGrid, TChartSettingAxis ASettings, TListAxisBase AListAxis, double AMin, double AMax) : base(AChartGrid, ASettings, AListAxis, AMin, AMax)
        {
        }

        /// <summary>
        /// Without a chart control, the axis returns its own stored settings, which may be null.
        /// With one, it reads the chart's current X-axis settings on every access.
        /// </summary>
        internal override SydeMex.CommonChart.TChartSettingAxis AxisSettings
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if ((ChartControl == null))
                {
                    if ((_AxisSettings != null))
                    {
                        return _AxisSettings;
                    }
                    return null;
                }
                return ChartControl.Settings.AxisX;
            }
        }

        /// <summary>
        /// Computes the size on the first call and returns the cached _AxisSize while it holds a
        /// value, so later label or angle changes have no effect here until it is cleared.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public override System.Drawing.Size GetStartAxisSize()
        {
            if (_AxisSize.HasValue)
            {
                return _AxisSize.Value;
            }

            __LabelMargin = AxisSettings.TextBnd;

            System.Drawing.Size titleSize = GetTitleSize();
            System.Drawing.Size labelSize = GetMaxLabelSize();
            System.Drawing.Size result = System.Drawing.Size.Empty;

            if ((LabelFormat.TextAngle == 0))
            {
                result.Width = (labelSize.Width + __LabelMargin);
                result.Height = (labelSize.Height + __LabelMargin);
            }

            if ((System.Math.Abs(LabelFormat.TextAngle) == 90))
            {
                result.Width = (labelSize.Height + __LabelMargin);
                result.Height = (labelSize.Width + __LabelMargin);
            }

            // For a slanted label, the slot width is the label height plus margin divided by
            // sin(angle), capped at the unrotated width. The height is the rotated width plus the
            // label height's vertical share, plus 4. A 40×10 label with margin 2 at 30° gets a
            // width of 12 / 0.5 = 24 and a height of 21 + 9 + 4 = 34. Angles beyond ±90 match no
            // branch and leave the cell 0×0.
            double angleArgument = System.Math.Abs(((3.141592653589793 * LabelFormat.TextAngle) / 180));
            _AxAdding1 = 0;
            _AxAdding2 = 0;

            if (((LabelFormat.TextAngle > -90) && (LabelFormat.TextAngle < 0)))
            {
                result.Width = System.Convert.ToInt32((labelSize.Height + __LabelMargin) / (System.Math.Sin(angleArgument)));
                if (result.Width > (labelSize.Width + __LabelMargin))
                {
                    result.Width = labelSize.Width + __LabelMargin;
                }
                result.Height = System.Convert.ToInt32((labelSize.Width + __LabelMargin) * System.Math.Sin(angleArgument));
                result.Height += System.Convert.ToInt32((labelSize.Height * System.Math.Cos(angleArgument)));

                // A negative angle makes the last label spill sideways past the axis, so its
                // overhang beyond half its width goes into _AxAdding2.
                System.Drawing.Size realSize = (RealLabels.Count > 0) ? RealLabels[(RealLabels.Count - 1)].Measure(null) : System.Drawing.Size.Empty;
                // Example: a last label 40 pixels wide with margin 2 at −30° spans 42·cos 30° ≈
                // 36. Less half the label width that leaves 16, and adding the margin gives 18.
                _AxAdding2 = System.Convert.ToInt32((realSize.Width + __LabelMargin) * System.Math.Cos(angleArgument));
                _AxAdding2 = System.Math.Max(0, AxAdding2 - (realSize.Width / 2)) + __LabelMargin;
                _AxAdding1 = 0;
                result.Height += 4;
            }

            if (((LabelFormat.TextAngle > 0) && (LabelFormat.TextAngle < 90)))
            {
                result.Width = System.Convert.ToInt32(((labelSize.Height + __LabelMargin)) / (System.Math.Sin(angleArgument)));
                if (result.Width > (labelSize.Width + __LabelMargin))
                {
                    result.Width = labelSize.Width + __LabelMargin;
                }
                result.Height = System.Convert.ToInt32(((labelSize.Width + __LabelMargin)) * System.Math.Sin(angleArgument));
                result.Height += System.Convert.ToInt32((labelSize.Height * System.Math.Cos(angleArgument)));

                // A positive angle makes the first label spill the other way, so its overhang goes
                // into _AxAdding1.
                System.Drawing.Size realSize = (RealLabels.Count > 0) ? RealLabels[0].Measure(null) : System.Drawing.Size.Empty;
                _AxAdding1 = System.Convert.ToInt32(((realSize.Width + __LabelMargin)) * System.Math.Cos(angleArgument));
                _AxAdding1 = System.Math.Max(0, AxAdding1 - (realSize.Width / 2)) + __LabelMargin;
                _AxAdding2 = 0;
                result.Height += 4;
            }

            // One label slot. The axis is as wide as the slots of all real labels, and never
            // narrower than one slot when there are none.
            _LengthLabelStart = result.Width;

            labelSize.Width = result.Width * RealLabels.Count;
            result.Width = System.Math.Max(labelSize.Width, result.Width);
            _LengthLabelsStart = labelSize.Width;
            // A shown title adds its height and can widen the axis to the title's own width.
            if ((AxisSettings.TitleShow == SydeMex.Common.TShowMode.smShow))
            {
                result.Width = System.Math.Max(titleSize.Width, result.Width);
                result.Height = (result.Height + titleSize.Height);
            }

            // The minimum label length is SparseMin + 1 label slots.
            _LengthLabelMinimum = System.Convert.ToInt32(((AxisSettings.SparseMin + 1) * _LengthLabelStart));
            _AxisSize = result;
            MinLength = result.Width;
            _Start = _AxisSize.Value;
            return _AxisSize.Value;
        }

        /// <summary>
        /// Each label gets a slot of LengthLabelNow width, starting at the left of ARect and as
        /// tall as the axis. The anchor point is the slot's right edge at its top.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void DrawLabels(Graphics g, System.Drawing.Rectangle ARect)
        {
            if ((RealLabels.Count == 0))
            {
                return;
            }

            System.Drawing.Rectangle r = ARect;
            r.Height = GetHeightNow;

            int realLength = LengthLabelNow;
            System.Drawing.Point pt = new System.Drawing.Point(0, r.Y);
            for (int i = 0; (i <= (RealLabels.Count - 1)); i++)
            {
                r.Width = realLength;
                pt.X = (r.X + r.Width);
                // Overhangs are cleared first so that only the first label carries AxAdding1 and
                // only the last carries AxAdding2; a single label gets both.
                RealLabels[i].Add1 = 0;
                RealLabels[i].Add2 = 0;
                if ((i == 0))
                {
                    RealLabels[i].Add1 = AxAdding1;
                }
                if ((i == (RealLabels.Count - 1)))
                {
                    RealLabels[i].Add2 = AxAdding2;
                }
                RealLabels[i].Draw(null, g, r, pt);
                r.X += r.Width;
            }
        }
    }
}
