/*
 * Base class for one chart axis. It registers itself in a TListAxisBase and holds the axis labels,
 * a zoom stretch and, for a continuous axis, a numeric scope, and it maps between data values and
 * pixel positions. An axis is continuous exactly when a scope object is present; ConvertToDiscrete
 * and ConvertToContinious switch modes by dropping or creating that object. InitScopeUsial and
 * InitScopeZeroInclude rebuild the labels from the scope's values, and stretch changes clear the
 * cached width and height. Sizes come from the start label length times the stretch factor plus
 * margins, placed at the list's cumulative offset, while derived classes supply direction, start
 * size and the actual label and title drawing.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.CommonChart
{
  internal abstract class TPlotAxisBase : IDisposable
  {
    internal int __LabelMargin = 3;

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected TPlotAxisBase(TChartSettingAxis ASettings, TListAxisBase AListAxis)
    {
      // The axis adds itself to the list here, so IndexOf in Left and Top finds it from
      // construction on. This constructor leaves the scope null, which makes the axis discrete.
      _AxisSettings = ASettings;
      fListAxis = AListAxis;
      fListAxis.Add(this);
      fRealLabels = new TChartLabels(this);
      fCharts = new List<TRadarChartAdaptor>();
      fStretch = new TStretch(this);
      fBackground = SystemColors.Control;
      // The event has this subscriber from construction, although the handler body is empty.
      OnChangedAxisSize += EventChangedAxisSize;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected TPlotAxisBase(TChartSettingAxis ASettings, TListAxisBase AListAxis, double AMin, double AMax)
    : this(ASettings, AListAxis)
    {
      // The scope is created first because InitScopeUsial writes into it; it then rebuilds the
      // labels from the scope's own bounds and count.
      fScope = new TPlotAxisInitiator(AMin, AMax, ASettings.CountLabelStart);
      InitScopeUsial(Scope.Min, Scope.Max, Scope.Count);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void EventChangedAxisSize(object a, TEventChangedAxisSizeArgs b)
    {
    }
    #region abstract members
    public abstract TAxisDirection Direction { get; }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ConvertToDiscrete()
    {
      // Dropping the scope is what makes ItsContunues false; the labels are cleared and left for
      // the discrete setup to refill.
      RealLabels.Clear();
      fScope = null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ConvertToContinious(double AMin, double AMax)
    {
      RealLabels.Clear();
      // The label count comes from CountLabelStart in the settings, so it is the same count a
      // newly built continuous axis would start with.
      fScope = new TPlotAxisInitiator(AMin, AMax, Settings.CountLabelStart);
      InitScopeUsial(Scope.Min, Scope.Max, Scope.Count);
    }

    internal bool ItsStartPlot
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return IndexInPlotSet == 0; }
    }
    internal int IndexInCellSet;
    internal int IndexInPlotSet;

    internal TPlotAxisInitiator ScopeStored
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fScopeStored; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fScopeStored = value; }
    }
    internal TPlotAxisInitiator Scope
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fScope; }
    }
    internal bool ItsZeroPresent
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fZeroPresent; }
    }
    internal int MinLabelCount
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Returns 2 unless the scope was built by InitScopeZeroInclude and 0 lies inside it; in
        // that case 3 labels are needed so that zero can sit between the two ends.
        if (!ItsZeroPresent)
          return 2;

        if (Scope.ContainValue(0))
          return 3;
        return 2;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void InitScopeZeroInclude(double AMin, double AMax)
    {
      fZeroPresent = true;
      // Takes as many labels as fit at the minimum label length, less one. Convert.ToInt32 rounds
      // half to even: 300 px over 40 px gives 7.5, which rounds to 8, so the count is 7.
      int count = Convert.ToInt32((double)LengthLabelsNow / LengthLabelMinimum) - 1;
      // The count is capped at the configured start count and floored at 2 when zero lies within
      // [AMin, AMax], otherwise at 1, so a range that spans zero keeps labels on both sides.
      count = Math.Min(count, AxisSettings.CountLabelStart);
      count = Math.Max(count, TCommon.InSegment(0, AMin, AMax) ? 2 : 1);
      Scope.RestrictWithZero(AMin, AMax, count);
      MakeCellsInScope();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    private void MakeCellsInScope()
    {
      // Every label is replaced, so any label object held from before no longer belongs to the
      // axis.
      RealLabels.Clear();
      foreach (double labelValue in Scope.GetContinuesLabelValues())
      {
        // Rounding to 10 decimals removes accumulated floating error, so a value such as
        // 0.30000000000000004 becomes a clean 0.3 both for the label text and for the label data.
        double real = Math.Round(labelValue, 10);
        TChartLabel newLabel = GetContunuesLabel(real, Scope.Step);
        RealLabels.Add(newLabel);
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void InitScopeUsial(double AMin, double AMax, int ACount)
    {
      // A zero-width range is widened by one on each side so the step is nonzero; for example 5..5
      // becomes 4..6.
      if (AMin == AMax)
      {
        double v = AMax;
        AMin = v - 1;
        AMax = v + 1;
      }
      Scope.Min = AMin;
      Scope.Max = AMax;
      Scope.Count = ACount;
      // A plain scope clears the zero mode set by InitScopeZeroInclude, which takes MinLabelCount
      // back to 2.
      fZeroPresent = false;
      MakeCellsInScope();
      // The cached width and height depend on the labels and the stretch, so they are cleared
      // after the rebuild.
      ResetSizeCache();
    }

    public double Zoom
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fStretch.Value; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        fStretch.Value = value;
        // LengthLabelsNow scales with the stretch value, so the cached width and height must be
        // recomputed.
        ResetSizeCache();
      }
    }
    internal TChartLabels RealLabels
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fRealLabels; }
    }
    internal List<TRadarChartAdaptor> Charts
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fCharts; }
    }
    #endregion
    #region Stretch
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetStretchZoom()
    {
      return fStretch.Value;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetStretchZoomMAX()
    {
      return fStretch.ValueMAX;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetStretchZoomMIN()
    {
      return fStretch.ValueMIN;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool CanStretchByZoom(double AZoom)
    {
      // The checks and limits in this region are delegated to the TStretch instance; the setters
      // below also clear the size cache, because the axis length depends on the stretch.
      return fStretch.CanStretchByZoom(AZoom);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetStretch(double AZoom)
    {
      fStretch.SetStretch(AZoom);
      ResetSizeCache();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetStretchDirect(double AValue)
    {
      fStretch.SetStretchDirect(AValue);
      ResetSizeCache();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void StretchReset()
    {
      fStretch.Reset();
      // A continuous axis also returns its scope to its reset state. Unlike ScopeReset, this
      // method does not rebuild the labels.
      if (ItsContunues)
        Scope.Reset();
      ResetSizeCache();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool CanDoIt(TChartsGAction AAction)
    {
      return fStretch.CanStretchBy(AAction);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void InitScope()
    {
      // A discrete axis has no scope to apply.
      if (Scope == null)
        return;
      // Re-applies the current bounds and count, which rebuilds the labels and clears the size
      // cache.
      InitScopeUsial(Scope.Min, Scope.Max, Scope.Count);
    }
    #endregion

    #region params
    public TSettingDirectedDiscrete Title
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return AxisSettings.Title; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { AxisSettings.Title = value; }
    }
    public TSettingDirectedArbitrary LabelFormat
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Returns null once the settings have been cleared, for example after Dispose.
        if (AxisSettings == null)
          return null;
        return AxisSettings.Label;
      }
    }
    public Color Background
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fBackground; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fBackground = value; }
    }

    public int MinLength
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Returns 0 until a value has been set; Reset clears the value again.
        if (fMinLength.HasValue) return fMinLength.Value;
        return 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { fMinLength = value; }
    }
    public int AxAdding1
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The requested margin is reduced by half the length of one label and floored at 0. For
        // example, 30 requested with labels 40 px long gives 30 - 20 = 10.
        if (_AxAdding1.HasValue)
          return Math.Max(0, _AxAdding1.Value - LengthLabelNow / 2);
        return 0;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _AxAdding1 = value; }
    }
    public int AxAdding2
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Uses the same rule as AxAdding1, applied to the margin at the other end.
        int result = 0;
        if (_AxAdding2.HasValue)
          return Math.Max(0, _AxAdding2.Value - LengthLabelNow / 2);
        return result;
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _AxAdding2 = value; }
    }
    public int AxAddingDiff
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _AxAddingDiff; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _AxAddingDiff = value; }
    }
    public int AxAddingSumm
    {
      // The total extra length added to the label run in the axis's direction.
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return AxAdding1 + AxAdding2; }
    }

    public int LengthNow
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The axis length is measured along its own direction: width when horizontal, height when
        // vertical.
        if (Direction == TAxisDirection.adHorizontal)
          return GetWidthNow;
        else
          return GetHeightNow;
      }
    }
    public int LengthStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (Direction == TAxisDirection.adHorizontal)
          return SizeStart.Width;
        else
          return SizeStart.Height;
      }
    }
    public int GetHeightNow
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The cached value is cleared only by ResetSizeCache (through stretch, scope and Reset
        // calls); setting MinLength or the margins does not clear it.
        if (_GetHeightNow != null)
          return _GetHeightNow.Value;
        int result;
        // For a horizontal axis the cross size comes from the shared list. For a vertical axis it
        // is the stretched label run plus both margins, with MinLength as a floor.
        if (Direction == TAxisDirection.adHorizontal)
          result = ListAxis.AxisSize.Height;
        else
        {
          result = LengthLabelsNow + AxAddingSumm;
          if (result < MinLength)
            result = MinLength;
        }
        _GetHeightNow = result;
        return result;
      }
    }
    public int GetWidthNow
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The same caching and formula as GetHeightNow, with the roles of the two directions
        // swapped.
        if (_GetWidthNow != null)
          return _GetWidthNow.Value;
        int result;
        if (Direction == TAxisDirection.adHorizontal)
        {
          result = LengthLabelsNow + AxAddingSumm;
          if (result < MinLength)
            result = MinLength;
        }
        else
          result = ListAxis.AxisSize.Width;
        _GetWidthNow = result;
        return result;
      }
    }
    public Size SizeNow
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // Uses the same formulas as GetWidthNow and GetHeightNow but is computed each time and
        // does not use their caches.
        Size result = Size.Empty;
        if (Direction == TAxisDirection.adHorizontal)
        {
          result.Width = LengthLabelsNow + AxAddingSumm;
          if (result.Width < MinLength)
            result.Width = MinLength;
          result.Height = ListAxis.AxisSize.Height;
        }
        else
        {
          result.Width = ListAxis.AxisSize.Width;
          result.Height = LengthLabelsNow + AxAddingSumm;
          if (result.Height < MinLength)
            result.Height = MinLength;
        }
        return result;
      }
    }
    public Size SizeStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return GetStartAxisSize(); }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { _AxisSize = value; }
    }
    public int LengthLabelNow
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        int count = RealLabels.Count;
        // An axis with no labels reports 0 instead of dividing by zero.
        if (count == 0)
          return 0;
        // Integer division: for example, 300 px over 7 labels gives 42 px each.
        return LengthLabelsNow / count;
      }
    }
    public int LengthLabelsNow
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        // The start length of all labels scaled by the stretch factor and rounded half to even;
        // for example 250 at 1.5 gives 375.
        return Convert.ToInt32(_LengthLabelsStart * fStretch.Value);
      }
    }
    public int LengthLabelStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _LengthLabelStart;
      }
    }
    public int LengthLabelsStart
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _LengthLabelsStart;
      }
    }
    public int LengthLabelMinimum
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return _LengthLabelMinimum;
      }
    }
    #endregion
    #region draw
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual Size GetTitleSize()
    {
      return Size.Empty;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual Size GetMaxLabelSize()
    {
      Size result = Size.Empty;
      foreach (TChartLabel fLabel in RealLabels)
      {
        // The text size is measured once. A label that carries an image uses its full minimum size
        // instead, and the largest width and height are taken independently.
        Size realSize = ((IDrawData)fLabel.ChartDrawData).StringOnce;
        if (fLabel.ChartDrawData.Image != null)
          realSize = fLabel.ChartDrawData.MinSizeFULL;
        result = TCommon.Max(result, realSize);
      }

      // Both sides are floored at 12 px, so an axis with empty or no labels still has a usable
      // cell size.
      if (result.Height < 12)
        result.Height = 12;
      if (result.Width < 12)
        result.Width = 12;
      return result;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Draw(Graphics g, Rectangle Clip)
    {
      Rectangle r = BoundsAbsolete();
      // Nothing is drawn unless the axis's absolute bounds meet the clip area.
      if (!r.IntersectsWith(Clip))
        return;
      // The fill colour comes from the settings, not from the Background property of this class.
      g.FillRectangle(new SolidBrush(AxisSettings.Background), r);
      // The border rectangle is one pixel shorter than the axis bounds.
      g.DrawRectangle(DrawCaches.GetPen(AxisSettings.BorderColor),
        new Rectangle(r.Location, new Size(r.Width, r.Height - 1)));
      DrawLabels(g, r);
      if (Settings.TitleShow == TShowMode.smShow)
        DrawTitle(g, r);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void DrawLabels(Graphics g, Rectangle ARect)
    {
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected virtual void DrawTitle(Graphics g, Rectangle ARect)
    {
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public Image getImage()
    {
      // The bitmap is sized to the current axis size, and the caller receives it and owns it.
      Size sz = SizeNow;
      Bitmap bmp = new Bitmap(sz.Width, sz.Height);
      Graphics g = Graphics.FromImage(bmp);
      Rectangle r = BoundsAbsolete();
      // Shifting by the negative absolute position makes the axis's top-left corner land at (0,0)
      // in the bitmap. Passing its own bounds as the clip makes the intersection test in Draw
      // pass.
      g.TranslateTransform(-r.X, -r.Y);
      Draw(g, r);
      return bmp;
    }
    #endregion
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Assign(object ASource)
    {
      TPlotAxisBase __Source = ASource as TPlotAxisBase;
      if (__Source == null)
        throw new ArgumentException("ASource");
      // The source's label objects are added to a new collection; the same instances are shared
      // with the source and are not copied. Scope, stretch and sizes are not taken over.
      fRealLabels = new TChartLabels(this);
      for (int i = 0; i < __Source.RealLabels.Count; i++)
        fRealLabels.Add(__Source.RealLabels[i]);
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TChartLabel FindByData(object AData)
    {
      // With null data and exactly one label, that single label is returned. Otherwise the first
      // label whose HasData accepts the data is returned, or null if none does.
      if ((AData == null) && (fRealLabels.Count == 1))
        return fRealLabels[0];
      foreach (TChartLabel fLabel in fRealLabels)
        if (fLabel.HasData(AData))
          return fLabel;
      return null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ResetAxisSize()
    {
      _AxisSize = null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Reset()
    {
      // Clears every size override and margin so they are recomputed from defaults, then drops the
      // cached width and height.
      ResetAxisSize();
      fMinLength = null;
      _AxAdding1 = null;
      _AxAdding2 = null;
      _AxAddingDiff = 0;
      ResetSizeCache();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Init()
    {
      // The returned size is discarded; only the call to the derived GetStartAxisSize happens.
      GetStartAxisSize();
    }
    public abstract Size GetStartAxisSize();
    internal int Top
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        int result = 0;
        // Only vertical axes are stacked downwards: a vertical axis gets its cumulative offset
        // from the list by index, and every other axis, including one missing from the list, gets
        // 0.
        if (Direction == TAxisDirection.adVertical)
        {
          int index = fListAxis.IndexOf(this);
          if (index == -1)
            result = 0;
          else
            result = fListAxis.GetCumulFor(index);
        }
        else
          result = 0;
        return result;
      }
    }
    internal int Left
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        int result = 0;
        // The horizontal counterpart of Top: horizontal axes are placed side by side by their
        // cumulative offset in the list.
        if (Direction == TAxisDirection.adHorizontal)
        {
          int index = fListAxis.IndexOf(this);
          if (index == -1)
            result = 0;
          else
            result = fListAxis.GetCumulFor(index);
        }
        else
          result = 0;
        return result;
      }
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Point Location()
    {
      return new Point(Left, Top);
    }

    internal virtual TChartSettingAxis AxisSettings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _AxisSettings; }
    }
    public TChartSettingAxis Settings
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return _AxisSettings; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set
      {
        _AxisSettings = value;
        // A non-null settings object re-initialises the whole list from its label settings;
        // assigning null only clears the field.
        if (value != null)
          ListAxis.Init(value.Label);
      }
    }
    internal TListAxisBase ListAxis
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return fListAxis; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void EventChangedAxisSize(TEventChangedAxisSizeArgs e)
    {
      if (fOnChangedAxisSize != null) fOnChangedAxisSize(this, e);
    }
    internal event TEventChangedAxisSize OnChangedAxisSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      add
      {
        // Lock-free add: the combined delegate is written only if the field still holds the
        // delegate that was read, and the loop retries otherwise, so concurrent subscriptions are
        // not lost.
        TEventChangedAxisSize current = fOnChangedAxisSize;
        TEventChangedAxisSize original;
        do
        {
          original = current;
          TEventChangedAxisSize combined = (TEventChangedAxisSize)System.Delegate.Combine(original, value);
          current = System.Threading.Interlocked.CompareExchange(ref fOnChangedAxisSize, combined, original);
        }
        while (current != original);
      }
      [MethodImpl(MethodImplOptions.NoInlining)]
      remove
      {
        // The same compare-and-retry loop as add, using Delegate.Remove.
        TEventChangedAxisSize current = fOnChangedAxisSize;
        TEventChangedAxisSize original;
        do
        {
          original = current;
          TEventChangedAxisSize removed = (TEventChangedAxisSize)System.Delegate.Remove(original, value);
          current = System.Threading.Interlocked.CompareExchange(ref fOnChangedAxisSize, removed, original);
        }
        while (current != original);
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private void ResetSizeCache()
    {
      fSizeCache = null;
      _GetWidthNow = null;
      _GetHeightNow = null;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal Rectangle BoundsAbsolete()
    {
      // The local location within the axis list plus the list's own offset gives the position in
      // the owner's coordinates.
      Rectangle res = new Rectangle(Location(), SizeNow);
      res.X += fListAxis.Left;
      res.Y += fListAxis.Top;
      return res;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ScopeReset()
    {
      // Has no effect on a discrete axis. Otherwise the scope is reset and the labels are rebuilt
      // from it, but the size cache is not cleared here.
      if (Scope == null)
        return;
      Scope.Reset();
      MakeCellsInScope();
    }

    internal TEventConversion ConversionRule;
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double ConvertTo(double X)
    {
      // Without a rule the value passes through unchanged.
      return ConversionRule != null ?
        ConversionRule(X) : X;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetYFor(double data)
    {
      if (!ItsContunues)
        throw new Exception("Unable perfomance method for discrete Axis!");
      // The mapping uses only the first and last labels and the centres of their cells, so labels
      // are expected to exist. The cast fails if a label is not continuous.
      TChartLabelContunuesly l1 = (TChartLabelContunuesly)RealLabels[0];
      TChartLabelContunuesly l2 = (TChartLabelContunuesly)RealLabels[RealLabels.Count - 1];

      double v1 = (double)l1.Data;
      double v2 = (double)l2.Data;
      int p1 = l1.Top + l1.Height / 2;
      int p2 = l2.Top + l2.Height / 2;
      if (v2 > v1)
      {
        // Linear interpolation between the two label centres. For example, with v1=0 centred at
        // 200, v2=10 centred at 20 and data 5, dp is 5*180/10 = 90 and the result is 110. When v2
        // is not greater than v1, the first centre is returned.
        int dp = Convert.ToInt32(((data - v1) * (p1 - p2)) / (v2 - v1));
        return p1 - dp;
      }
      else
        return p1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetXFor(double data)
    {
      if (!ItsContunues)
        throw new Exception("Unable perfomance method for discrete Axis!");
      TChartLabelContunuesly l1 = (TChartLabelContunuesly)RealLabels[0];
      TChartLabelContunuesly l2 = (TChartLabelContunuesly)RealLabels[RealLabels.Count - 1];

      double v1 = (double)l1.Data;
      double v2 = (double)l2.Data;
      int p1 = l1.Left + l1.Width / 2;
      int p2 = l2.Left + l2.Width / 2;
      // Descending values interpolate linearly between the first and last label centres. In the
      // other branch the returned position comes from the labels alone.
      if (v2 < v1)
      {
        return Convert.ToInt32(p1 + ((data - v1) * (p2 - p1)) / (v2 - v1));
      }
      else
      {

        if (v1 < 0)
        {
          // The walk starts from the first label and finds the first label that is not negative.
          // If that label's value is exactly 0, the result is its centre.
          for (int i = 1; i < RealLabels.Count; i++)
          {
            TChartLabelContunuesly l = (TChartLabelContunuesly)RealLabels[i];
            TChartLabelContunuesly lPrev = (TChartLabelContunuesly)RealLabels[i - 1];
            if ((double)l.Data < 0)
              continue;
            if ((double)l.Data == 0)
            {
              p1 = l.Left + l.Width / 2;
              break;
            }
            int pdif = l.Left + l.Width / 2 -
              (lPrev.Left + lPrev.Width / 2);
            if ((double)l.Data == (double)lPrev.Data)
              break;
            // Otherwise the position of zero is interpolated between the previous label and this
            // one. For example, with -5 centred at 100 and 5 centred at 140: pdif 40, 40/10*5 =
            // 20, so 120.
            p1 = lPrev.Left + lPrev.Width / 2 + Convert.ToInt32(pdif / ((double)l.Data - (double)lPrev.Data) * -(double)lPrev.Data);
            break;
          }
        }
      }
      return p1;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal object getObjectFromLabels(int APosition)
    {
      if (ItsContunues)
      {
        TChartLabelContunuesly l = (TChartLabelContunuesly)RealLabels[0];
        // The value span per pixel is taken from the first label's segment and its height, so
        // every label is assumed to have the same size.
        double dt = l.Segment.Y - l.Segment.X;
        int sz = l.Height;
        double k = dt / sz;
        double b = 0;
        if (Direction == TAxisDirection.adVertical)
        {
          // On a vertical axis values grow upwards, so the slope is negated and the line is
          // anchored so that the label's Top maps to the segment's upper end. For example, with
          // segment 5..15, Height 40 and Top 100, k is -0.25 and b is 40, so position 100 gives 15
          // and 140 gives 5.
          k = -k;
          b = l.Segment.Y - k * l.Top;
        }
        else
          b = l.Segment.X - k * l.Left;
        return k * APosition + b;
      }


      else
        switch (Direction)
        {
          case TAxisDirection.adHorizontal:
            // Discrete axes return the data of the label whose absolute span along the axis
            // contains the position, as tested by TCommon.InLine.
            foreach (TChartLabel lb in RealLabels)
            {
              Rectangle r = lb.BoundsAbsolete;
              if (TCommon.InLine(APosition, r.Left, r.Right))
                return lb.Data;
            }
            break;
          case TAxisDirection.adVertical:
            foreach (TChartLabel lb in RealLabels)
            {
              Rectangle r = lb.BoundsAbsolete;
              if (TCommon.InLine(APosition, r.Top, r.Bottom))
                return lb.Data;
            }
            break;
        }
      return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool getTopByLabels(object p, out int top)
    {
      top = -1;
      if (!ItsContunues)
      {
        foreach (TChartLabel chl in RealLabels)
          if (chl.Data == p)
          {
            top = chl.Top + chl.Height / 2;
            return true;
          }
        return false;
      }


      TChartLabelContunuesly l1 = (TChartLabelContunuesly)RealLabels[0];
      // Convert.ToSingle reduces the value to float precision before it is widened back to double.
      double data = Convert.ToSingle(p);
      if (double.IsNaN(data) || double.IsInfinity(data))
        return false;
      // Gives the fraction of the first label's segment that the value lies at, extrapolated
      // beyond it in the same linear way. A vertical axis flips it because higher values sit
      // nearer the top. For example, with segment 5..15, Top 100, Height 40 and data 12.5: 0.75
      // becomes 0.25 and top = 110.
      double dp = (data - l1.Segment.X) /
        (l1.Segment.Y - l1.Segment.X);
      if (Direction == TAxisDirection.adVertical)
        dp = 1 - dp;
      // A zero-width segment gives NaN or infinity here, and such a case reports failure with top
      // left at -1.
      if (double.IsNaN(dp) || double.IsInfinity(dp))
        return false;
      top = Convert.ToInt32(l1.Top + dp * l1.Height);
      return true;
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool getLeftByLabels(object p, out int left)
    {
      left = -1;
      if (!ItsContunues)
      {
        foreach (TChartLabel chl in RealLabels)
          if (chl.Data == p)
          {
            left = chl.Left + chl.Width / 2;
            return true;
          }
        return false;
      }
      TChartLabelContunuesly l1 =
        (TChartLabelContunuesly)RealLabels[0];
      TChartLabelContunuesly l2 =
        (TChartLabelContunuesly)RealLabels[RealLabels.Count - 1];
      int sz = l1.Width;
      int pos1 = l1.Left;
      int pos2 = l2.Left;
      double data = Convert.ToSingle(p);
      if (double.IsNaN(data))
        return false;
      double firstCentre = (l1.Segment.Y + l1.Segment.X) / 2d;
      // The value's distance from the first label's centre is measured in units of the value span
      // between the first and last labels, then scaled by the pixel distance between their Left
      // edges. For example, with labels 0, 5, 10 in 40 px cells, data 5 gives dx 0.5 and left 0 +
      // 20 + 0.5*80 = 60, which is the middle label's centre.
      double dx = (data - firstCentre) / (l2.Segment.Y - l1.Segment.Y);
      if (double.IsNaN(dx))
        return false;
      left = Convert.ToInt32(pos1 + sz / 2 + dx * (pos2 - pos1));
      return true;
    }

    public bool ItsContunues
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return Scope != null; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual TChartLabel GetContunuesLabel(double current, double step)
    {
      // The label text is the value's default ToString, which depends on the current culture. The
      // segment spans half a step on each side, so for 10 with step 5 it runs from 7.5 to 12.5.
      return new TChartLabelContunuesly(this,
        current.ToString(),
        current,
        current - step / 2,
        current + step / 2);
    }
    #region IDisposable Members
    private bool fDisposed = false;
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Dispose()
    {
      // Repeated calls return immediately.
      if (fDisposed)
        return;
      fDisposed = true;
      _AxisSettings = null;
      // Chart adaptors already disposed elsewhere are skipped. The label and chart collections are
      // set to null afterwards, so RealLabels and Charts return null from then on.
      foreach (TRadarChartAdaptor tm in fCharts)
        if (!tm.IsDisposed)
          tm.Dispose();
      fCharts.Clear();
      fCharts = null;
      foreach (TChartLabel tm in fRealLabels)
        tm.Dispose();
      fRealLabels.Clear();
      fRealLabels = null;
    }
    #endregion
    [MethodImpl(MethodImplOptions.NoInlining)]
    public override string ToString()
    {
      return string.Format("dir={0}, contunues={1}, labels={2}, indexInCellset={3}",
        Direction, ItsContunues, fRealLabels.Count, IndexInCellSet
        );
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void StoredCurrentScope()
    {
      // Any earlier snapshot is first put back as the current scope, so a second store keeps the
      // first snapshot. For example, store with scope A, zoom to B and store again: the scope
      // returns to A and A stays stored.
      ReStoredCurrentScope();
      if (Scope == null) return;
      // A clone is stored, so later changes to the live scope do not alter the snapshot.
      fScopeStored = (TPlotAxisInitiator)Scope.Clone();
    }
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ReStoredCurrentScope()
    {
      // The restore also works on a clone, and the snapshot is consumed. Labels are not rebuilt
      // from the restored scope here.
      if (fScopeStored != null)
        fScope = (TPlotAxisInitiator)fScopeStored.Clone();
      fScopeStored = null;
    }

    #region protected
    /// <summary>
    /// An explicit start size written by the SizeStart setter and cleared by ResetAxisSize.
    /// </summary>
    protected Size? _AxisSize;
    public Size _Start;
    protected int? _AxAdding1, _AxAdding2;
    protected int _AxAddingDiff;
    /// <summary>
    /// Cached results of GetHeightNow and GetWidthNow; null means the value is to be recomputed.
    /// </summary>
    public int? _GetHeightNow, _GetWidthNow;
    Size? fSizeCache;
    /// <summary>
    /// Start lengths for one label and for all labels, and the minimum label length used to decide
    /// how many labels fit. They are read here and set by derived classes.
    /// </summary>
    protected int _LengthLabelStart;
    protected int _LengthLabelsStart;
    protected int _LengthLabelMinimum;
    #region fields
    internal TChartSettingAxis _AxisSettings;
    TListAxisBase fListAxis;
    TChartLabels fRealLabels;
    List<TRadarChartAdaptor> fCharts;

    /// <summary>
    /// The live scope, whose presence marks the axis as continuous, and an optional snapshot of it
    /// kept by StoredCurrentScope.
    /// </summary>
    private TPlotAxisInitiator fScope,
      fScopeStored;

    Color fBackground;
    TStretch fStretch;

    /// <summary>
    /// Set only by InitScopeZeroInclude and cleared by InitScopeUsial. It selects the minimum label
    /// count that includes zero.
    /// </summary>
    bool fZeroPresent = false;
    #endregion
    #endregion
    #region private proplist
    TEventChangedAxisSize fOnChangedAxisSize;
    #endregion
    /// <summary>
    /// Null means no minimum length has been set, in which case MinLength reads as 0.
    /// </summary>
    Nullable<int> fMinLength;
  }
}
