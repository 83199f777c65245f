/*
 * A vertical axis that reads its settings from the owning control's AxisY when a control is set,
 * and measures and draws its labels. GetStartAxisSize works out and caches the axis size from the
 * label text angle, label sizes, margin and optional title. It also sets the end overhangs
 * AxAdding1 and AxAdding2, which DrawLabels uses to shift and extend the first and last labels.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using SydeMex.Common;


namespace SydeMex.CommonChart
{
  internal sealed class TRadarAxisV : TRadarAxis
  {
    public override TAxisDirection Direction
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
      {
        return TAxisDirection.adVertical;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public TRadarAxisV(TChartControl AChartGrid,
                          TChartSettingAxis ASettings,
                          TListAxisBase AListAxis,
                          double AMin, double AMax)
      : base(AChartGrid, ASettings, AListAxis, AMin, AMax)
    {
    }

    /// <summary>
    /// The control's live AxisY settings take precedence; the stored settings are used only when
    /// there is no owning control.
    /// </summary>
    internal override TChartSettingAxis AxisSettings
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
      {
        if (ChartControl == null)
          return _AxisSettings;
        return ChartControl.Settings.AxisY;
      }
    }

    /// <summary>
    /// Folds every label's measured size through TCommon.Max, starting from an empty size, so no
    /// labels gives Size.Empty.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override Size GetMaxLabelSize()
    {
      Size Result = Size.Empty;
      foreach (TChartLabel cl in RealLabels)
      {
        Result = TCommon.Max(Result, cl.Measure(null));
      }

      return Result;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override Size GetTitleSize()
    {
      return TCommon.Invert(base.GetTitleSize());
    }

    /// <summary>
    /// The size is computed in the axis's own direction and converted with TCommon.Invert, the same
    /// call used for the title size.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public override Size GetStartAxisSize()
    {
      // A cached size is returned as is; the later fields are computed only on the first call
      // after the cache is cleared.
      if (_AxisSize != null)
        return (Size)_AxisSize;

      __LabelMargin = AxisSettings.TextBnd + 1;
      Size tSize = GetTitleSize();
      Size lSize = GetMaxLabelSize();
      Size Result = Size.Empty;

      // At ±90° the label's width and height are used directly plus the margin, with 4 extra
      // pixels of height; at 0° the two are swapped.
      if ((System.Math.Abs(LabelFormat.TextAngle) == 90))
      {
        Result.Width = lSize.Width + __LabelMargin;
        Result.Height = lSize.Height + __LabelMargin;
        Result.Height += 4;
      }

      if ((LabelFormat.TextAngle == 0))
      {
        Result.Width = lSize.Height + __LabelMargin;
        Result.Height = lSize.Width + __LabelMargin;
      }
      double Rad = ((double)((Math.PI * ((double)(90 - System.Math.Abs(LabelFormat.TextAngle)) / 180.0))));

      _AxAdding1 = 0;
      _AxAdding2 = 0;

      // Example: at 45°, Rad = π/4. A 40x12 label with margin 3 gives width 15/0.707 ≈ 21, which
      // is at most 40, so it stays 21; height is 43·0.707 ≈ 30, plus 12·0.707 ≈ 8, plus 4, giving
      // 42.
      if ((LabelFormat.TextAngle > 0 & LabelFormat.TextAngle < 90))
      {
        Result.Width = Convert.ToInt32((double)((lSize.Height + __LabelMargin) / System.Math.Sin(Rad)));
        if ((Result.Width > lSize.Width))
          Result.Width = lSize.Width;
        Result.Height = Convert.ToInt32((double)((lSize.Width + __LabelMargin) * Math.Sin(Rad)));
        Result.Height += Convert.ToInt32((double)(lSize.Height * Math.Cos(Rad)));
        // The overhang is measured from label 0; with no labels an empty size is used.
        Size s = RealLabels.Count > 0 ? RealLabels[0].Measure(null) : Size.Empty;
        // The overhang is the rotated extent of the first label minus half its width, floored at
        // 0, plus the margin; negative angles do the same with the last label into AxAdding2.
        _AxAdding1 = Convert.ToInt32((double)((double)(s.Width + __LabelMargin) * Math.Cos(Rad) + (double)s.Height * Math.Sin(Rad)));
        _AxAdding1 = Math.Max(0, AxAdding1 - s.Width / 2) + __LabelMargin;
        _AxAdding2 = 0;

        Result.Height += 4;
      }

      if ((LabelFormat.TextAngle < 0 & LabelFormat.TextAngle > (-90)))
      {
        Result.Width = Convert.ToInt32((double)((lSize.Height + __LabelMargin) / Math.Sin(Rad)));
        if ((Result.Width > lSize.Width))
          Result.Width = lSize.Width;
        Result.Height = Convert.ToInt32((double)((lSize.Width + __LabelMargin) * Math.Sin(Rad)));
        Result.Height += Convert.ToInt32((double)(lSize.Height * Math.Cos(Rad)));
        Size s = RealLabels.Count > 0 ? RealLabels[RealLabels.Count - 1].Measure(null) : Size.Empty;
        _AxAdding2 = Convert.ToInt32((double)((double)(s.Width + __LabelMargin) * Math.Cos(Rad) + (double)s.Height * Math.Sin(Rad)));
        _AxAdding2 = Math.Max(0, AxAdding2 - s.Width / 2) + __LabelMargin;
        _AxAdding1 = 0;

        Result.Height += 4;
      }

      

      // One label's length times the label count gives the full label run, but never less than one
      // label, so an empty axis still reserves one slot.
      _LengthLabelStart = Result.Width;
      lSize.Width = Result.Width * RealLabels.Count;
      Result.Width = Math.Max(lSize.Width, Result.Width);
      _LengthLabelsStart = lSize.Width;

      Result = TCommon.Invert(Result);

      

      // The title, when shown, widens the axis to at least its width and adds its height.
      if ((AxisSettings.TitleShow == TShowMode.smShow))
      {
        Result.Width = Math.Max(tSize.Width, Result.Width);
        Result.Height += tSize.Height;
      }

      // Minimum label length is (SparseMin + 1) times the final width.
      _LengthLabelMinimum = Convert.ToInt32((AxisSettings.SparseMin + 1) * Result.Width);
      _AxisSize = Result;

      _Start = _AxisSize.Value;

      return (Size)_AxisSize;
    }

    /// <summary>
    /// Draws each label at its absolute bounds, moved down by AxAdding1, with the text anchored at
    /// the middle of the label length and the margin inside the right edge.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void DrawLabels(Graphics g, Rectangle AClip)
    {
      if (RealLabels.Count == 0) return;
      //Draw Start--------------------------
      Rectangle R = AClip;
      Size tSize = SizeNow;
      R.Width = tSize.Width;

      int WidthLabel = LengthLabelNow;
      Point StrPoint = new Point(R.Right, 0);
      R.Y += tSize.Height - AxAdding2;

      for (int l = 0; l < RealLabels.Count; l++)
      {
        TChartLabel cl = RealLabels[l];
        Rectangle abs = cl.BoundsAbsolete;
        abs.Y += AxAdding1;
        StrPoint.Y = abs.Y + WidthLabel / 2;
        StrPoint.X = abs.Right - __LabelMargin;

        // Add1 and Add2 are cleared first so only the first and last labels keep an overhang from
        // this layout.
        cl.Add1 = cl.Add2 = 0;

        // The first label's bounds grow by AxAdding1, and its text anchor ends up at the same
        // point it had before the adjustment.
        if ((l == 0))
        {
          StrPoint.Y -= AxAdding1;
          if ((AxAdding1 != 0))
          {
            cl.Add1 = AxAdding1;
            abs.Height += AxAdding1;
            StrPoint.Y += AxAdding1;
          }
        }
        if ((l == (RealLabels.Count - 1)))
        {
          if ((AxAdding2 != 0))
          {
            cl.Add2 = AxAdding2;
            abs.Height += AxAdding2;
            StrPoint.Y += AxAdding1;
          }
        }
        cl.Draw(null, g, abs, StrPoint);

      }
      //Draw End--------------------------
    }
  }
}
