/*
 * Keeps a list of plot axes that all run in one direction and works out their joint size, total
 * length and cell layout, plus a per-axis stretch factor with its bounds. Axes enter through Add;
 * Init then sizes them, sums their widths or heights into Length and builds a running-offset table
 * over the cell groups. BeginUpdate/EndUpdate calls nest, and the outermost EndUpdate regroups the
 * axes into cells, which Init needs before its offset table goes past the leading 0. Zoom calls
 * are forwarded to every axis and followed by Init(false). TStretch holds one axis' factor, bounds
 * it, and for continuous axes rebuilds the label scope on change.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using SydeMex.Common;
using System.Runtime.CompilerServices;
using System.Linq;

namespace SydeMex.CommonChart
{
  internal class TListAxisBase :
    IEnumerable, IEnumerable<TPlotAxisBase>, IDisposable, IPTGlyph
  {
    #region class implimentation
    private List<TPlotAxisBase> FList;
    private TSettingDirectedArbitrary FLabelFormat;
    private TDrawDataChangeAbleLabel FChartDrawData;
    private Size FSize;
    private int FLength;
    private TAxisDirection FDirection;

    internal bool IsUpdate;

    internal TIntegerFunction _TopCorrect;
    internal TIntegerFunction _LeftCorrect;

    internal List<List<TPlotAxisBase>> _List;
    internal List<TPlotAxisBase> _ListSimple;
    private TIntArray FCumulat;
    private bool FisDisposed;

    /// <summary>
    /// Built on first read from the current label format, the same way for either direction;
    /// Init(TSettingDirectedArbitrary) drops it when a non-null format arrives, so the next read
    /// rebuilds it with that format.
    /// </summary>
    internal virtual TDrawDataChangeAbleLabel ChartDrawData
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (FChartDrawData == null)
        {
          if (FDirection == TAxisDirection.adHorizontal)
            FChartDrawData = new TDrawDataChangeAbleLabel(FLabelFormat);
          else
            FChartDrawData = new TDrawDataChangeAbleLabel(FLabelFormat);
        }
        return FChartDrawData;
      }
    }

    public TAxisDirection Direction
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FDirection; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TListAxisBase(TAxisDirection ADirection)
    {
      FDirection = ADirection;
      FList = new List<TPlotAxisBase>();
      FSize = Size.Empty;
      FCumulat = new TIntArray(0);
      IsUpdate = false;
    }

    /// <summary>
    /// A null format is still stored, but any existing draw data is then kept.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init(TSettingDirectedArbitrary ALabelFormat)
    {
      FLabelFormat = ALabelFormat;
      if (FLabelFormat != null)
        FChartDrawData = null;
    }

    /// <summary>
    /// Axes of the other direction raise ArgumentException and repeats are ignored, so FList holds
    /// each axis once, in insertion order; UpdateCells groups by that order.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Add(TPlotAxisBase A)
    {
      if (A.Direction != FDirection)
        throw new ArgumentException("TPlotAxis.Direction invalid!");
      if (FList.Contains(A)) return;
      FList.Add(A);
    }

    /// <summary>
    /// Empties axes, cell groups and offsets, but leaves AxisSize, Length and _ListSimple as they
    /// were.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Clear()
    {
      FList.Clear();
      if (_List != null)
        _List.Clear();
      FCumulat.Clear();
    }


    /// <summary>
    /// The setter writes straight into the list, without the direction and repeat checks that Add
    /// applies.
    /// </summary>
    public TPlotAxisBase this[int index]
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerStepThrough]
      get { return FList[index]; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      [DebuggerStepThrough]
      set { FList[index] = value; }
    }

    public Size AxisSize
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FSize; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FSize = value; }
    }

    /// <summary>
    /// The base list asks for no extra room on the far side.
    /// </summary>
    public virtual int MinSizeFar
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return 0; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Init()
    {
      Init(true);
    }

    /// <summary>
    /// IsUpdate is true only while this recompute runs. With AClearBefor every axis is reset and
    /// re-initialised first; with false, the axes keep their state and only the list totals are
    /// rebuilt.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Init(bool AClearBefor)
    {
      IsUpdate = true;
      if (AClearBefor)
      {
        FList.ForEach(a => { a.Reset(); a.Init(); });
      }

      FLength = 0;
      FSize = Size.Empty;
      // AxisSize is widened through TCommon.Max over every axis' current size and then its start
      // size, starting from Size.Empty.
      FList.ForEach(a => FSize = TCommon.Max(FSize, a.SizeNow));
      FList.ForEach(a => FSize = TCommon.Max(FSize, a.SizeStart));
      // Length is the sum of widths for a horizontal list and of heights for a vertical one.
      FList.ForEach(AddToLength);

      BeforCumulInit();

      FCumulat.Clear();
      TPlotAxisBase vPlot = null;
      // Entry k holds the offset where the k-th grouped axis starts: widths 30 and 50 give [0, 30,
      // 80]. Axes are walked through _List, so before UpdateCells has run the table is just [0].
      FCumulat.Add(0);

      if (_List == null)
        _List = new List<List<TPlotAxisBase>>();

      foreach (var v in _List)
        foreach (var _APlot in v)
        {
          vPlot = _APlot;
          if (FDirection == TAxisDirection.adHorizontal)
            FCumulat.Add(vPlot.GetWidthNow + FCumulat.LastElement);
          else
            FCumulat.Add(vPlot.GetHeightNow + FCumulat.LastElement);
        }

      IsUpdate = false;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    void AddToLength(TPlotAxisBase a)
    {
      if (FDirection == TAxisDirection.adHorizontal)
        FLength += a.GetWidthNow;
      else
        FLength += a.GetHeightNow;
    }


    /// <summary>
    /// Hook that runs after size and length are set and before the offset table is built.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal virtual void BeforCumulInit()
    {
    }

    public int Length
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FLength; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public IEnumerator<TPlotAxisBase> GetEnumerator()
    {
      return FList.GetEnumerator();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    IEnumerator IEnumerable.GetEnumerator()
    {
      return FList.GetEnumerator();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool Contains(TPlotAxisBase APlotAxis)
    {
      return FList.Contains(APlotAxis);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int IndexOf(TPlotAxisBase APlotAxis)
    {
      return FList.IndexOf(APlotAxis);
    }

    /// <summary>
    /// The base position is 0, passed through _TopCorrect when one is set; Left works the same way
    /// with _LeftCorrect.
    /// </summary>
    internal virtual int Top
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        int vResult = 0;
        if (_TopCorrect != null)
          return _TopCorrect(vResult);
        else
          return vResult;
      }
    }

    internal virtual int Left
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        if (_LeftCorrect != null)
          return _LeftCorrect(0);
        else
          return 0;
      }
    }

    internal int Count
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FList.Count; }
    }

    /// <summary>
    /// Only the length is cleared; size and offsets stay.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void Reset()
    {
      FLength = 0;
    }
    #endregion

    #region stretch

    /// <summary>
    /// A horizontal-only action is refused by a vertical list, and the reverse, unless the action
    /// covers both directions. A zoom also needs every axis to accept it, so an empty list accepts
    /// any zoom.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool CanDoIt(TChartsGAction AAction)
    {
      if (AAction.ItsHorz && FDirection == TAxisDirection.adVertical && !AAction.ItsBoth)
        return false;
      if (AAction.ItsVert && FDirection == TAxisDirection.adHorizontal && !AAction.ItsBoth)
        return false;
      if (AAction.IsZoom)
      {
        foreach (var _plot in FList)
          if (!_plot.CanDoIt(AAction))
            return false;
      }
      return true;
    }

    // зумирование, которое вернет true, если: можно зумировать
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool CanStretch(double AZoom)
    {
      foreach (TPlotAxisBase _APlot in FList)
        if (!_APlot.CanStretchByZoom(AZoom))
          return false;
      return true;
    }

    internal double Stretch
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return GetStretch(); }
    }

    internal double StretchMin
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return GetMinStretch(); }
    }

    internal double StretchMax
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return GetMaxStretch(); }
    }

    /// <summary>
    /// The first axis' factor stands for the whole list; an empty list reports 1.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetStretch()
    {
      foreach (var _plot in FList)
        return _plot.GetStretchZoom();
      return 1;
    }

    /// <summary>
    /// The smallest of the axes' maxima, so the result is a factor every axis allows;
    /// Double.MaxValue when empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetMaxStretch()
    {
      var vResult = Double.MaxValue;
      foreach (var _plot in FList)
        vResult = Math.Min(vResult, _plot.GetStretchZoomMAX());
      return vResult;
    }

    /// <summary>
    /// The largest of the axes' minima; Double.MinValue when empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal double GetMinStretch()
    {
      double vResult = Double.MinValue;
      foreach (var _plot in FList)
        vResult = Math.Max(vResult, _plot.GetStretchZoomMIN());
      return vResult;
    }


    /// <summary>
    /// Multiplies each axis' factor by AZoom, then recomputes totals without resetting the axes.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetStretch(double AZoom)
    {
      foreach (TPlotAxisBase _APlot in FList)
        _APlot.SetStretch(AZoom);
      Init(false);
    }

    /// <summary>
    /// Sets an absolute factor on every axis instead of multiplying.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void SetStretchDirect(double AValue)
    {
      foreach (TPlotAxisBase _APlot in FList)
        _APlot.SetStretchDirect(AValue);
      Init(false);
    }

    /// <summary>
    /// No Init follows here, so Length and AxisSize keep their old values until the next Init.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void StretchReset()
    {
      foreach (TPlotAxisBase _APlot in FList)
        _APlot.StretchReset();
    }
    #endregion

    #region cell
    /// <summary>
    /// Nesting depth of BeginUpdate calls.
    /// </summary>
    private int FUpdateCount;

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void BeginUpdate()
    {
      FUpdateCount++;
    }

    /// <summary>
    /// Only the call that brings the depth back to zero regroups; an EndUpdate without a matching
    /// BeginUpdate takes the depth below zero, and later calls then never reach zero.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void EndUpdate()
    {
      if (--FUpdateCount == 0)
        UpdateCells();
    }

    /// <summary>
    /// Consecutive axes with equal IndexInCellSet form one cell; equal indices that are not
    /// adjacent make separate cells, e.g. indices 0,0,1,0 give [[a,b],[c],[d]]. _ListSimple is
    /// created here but not filled. Reading ChartDrawData at the end creates the draw data if it is
    /// missing.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void UpdateCells()
    {
      List<TPlotAxisBase> VList = null;
      TPlotAxisBase vPlot = null;
      if (_List == null)
        _List = new List<List<TPlotAxisBase>>();
      if (_ListSimple == null)
        _ListSimple = new List<TPlotAxisBase>();

      _List.Clear();
      int i = 0;

      while (i < FList.Count)
      {
        vPlot = FList[i];
        VList = new List<TPlotAxisBase>();
        _List.Add(VList);

        while (i < FList.Count && vPlot.IndexInCellSet == FList[i].IndexInCellSet)
          VList.Add(FList[i++]);
      }

      ChartDrawData.SettingChanged(this, EventArgs.Empty);
    }


    /// <summary>
    /// Visits cells AFrom to ATo-1; indices outside _List are skipped. _List must exist, which
    /// UpdateCells or Init ensures.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void DoThisFor(int AFrom, int ATo, TPlotHandler AHandler)
    {
      for (int v = AFrom; v < ATo; v++)
        if (TCommon.InLine(v, 0, _List.Count - 1))
          foreach (var item in _List[v])
            AHandler.Invoke(item);
    }

    /// <summary>
    /// Returns the first axis of cell p, or null when p is out of range or the cell is empty.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal TPlotAxisBase GetPlotFrom(int p)
    {
      if (!TCommon.InLine(p, 0, _List.Count - 1))
        return null;
      var VResult = _List[p];
      if (VResult.Count == 0)
        return null;
      else
        return VResult[0];
    }

    /// <summary>
    /// Only emptiness is checked, so AIndex must be a valid cell index.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal void ForOnceCell(int AIndex, TPlotHandler AHandler)
    {
      if (_List.Count > 0)
        foreach (var item in _List[AIndex])
          AHandler.Invoke(item);
    }

    /// <summary>
    /// Maps position p to an index through FCumulat.FindNearest and returns what that call sets.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int PlotIndexWith(int p)
    {
      Int32 Res;
      FCumulat.FindNearest(out Res, p);
      return Res;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    internal int GetCumulFor(int index)
    {
      return FCumulat[index];
    }

    #endregion

    #region tree

    /// <summary>
    /// Width comes from AxisSize.Width and height from Length, whatever the direction.
    /// </summary>
    public Rectangle Bounds
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return new Rectangle(Left, Top, AxisSize.Width, Length); }
    }

    #endregion

    #region IPTGlyph

    public bool IsDisposed { 
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FisDisposed; }
    }

    /// <summary>
    /// Disposes the draw data and every axis reachable through the cell groups and _ListSimple;
    /// FList itself is not cleared or walked.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public virtual void Dispose()
    {
      if (FChartDrawData != null)
      {
        FChartDrawData.Dispose();
        FChartDrawData = null;
      }
      FLabelFormat = null;

      if (_List != null)
      {
        foreach (var _vList in _List)
        {
          foreach (var _item in _vList)
            _item.Dispose();
          _vList.Clear();
        }

        _List.Clear();
      }
      _List = null;

      if (_ListSimple != null)
      {
        foreach (var item in _ListSimple)
        {
          item.Dispose();
        }
      }
      _ListSimple = null;

      FisDisposed = true;
    }
    #endregion
  }

  /// <summary>
  /// One axis' stretch factor, which starts at 1; one zoom step multiplies it by 1.25 or by 0.8.
  /// </summary>
  class TStretch
  {
    #region class implimentation
    public static readonly double __INCVALUE = 1.25;
    public static readonly double __DECVALUE = 1 / __INCVALUE;

    TPlotAxisBase FAxis;
    double FValue;

    [MethodImpl(MethodImplOptions.NoInlining)]
    public TStretch(TPlotAxisBase AAxis)
    {
      FAxis = AAxis;
      Reset();
    }

    /// <summary>
    /// Continuous axes use their start label length; others use the start length of one label times
    /// the label count. Both add AxAddingSumm.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetMAXCurrentLength()
    {
      int vLabelsLength = 0;
      if (FAxis.ItsContunues)
        vLabelsLength = FAxis.LengthLabelsStart;
      else
        vLabelsLength = FAxis.LengthLabelStart * FAxis.RealLabels.Count;
      return vLabelsLength + FAxis.AxAddingSumm;
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    private int GetMINCurrentLength()
    {
      int vLabelsLength = 0;
      if (FAxis.ItsContunues)
        vLabelsLength = FAxis.LengthLabelMinimum * FAxis.MinLabelCount;
      else
        vLabelsLength = FAxis.LengthLabelMinimum * FAxis.RealLabels.Count;
      // never below the axis' own MinLength, the least its panel takes (GetWidthNow)
      return Math.Max(vLabelsLength + FAxis.AxAddingSumm, FAxis.MinLength);
    }

    /// <summary>
    /// Smallest factor: minimum length over start length, with a 1.018 margin. Lengths 200 and 500
    /// give 200*1.018/500 = 0.4072.
    /// </summary>
    public double ValueMIN
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return GetMINCurrentLength() * 1.018 / GetMAXCurrentLength();
      }
    }
    
    /// <summary>
    /// Continuous axes may stretch up to 5 times, others up to 10.
    /// </summary>
    public double ValueMAX
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get
      {
        return FAxis.ItsContunues ? 5 : 10;
      }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanStretchValue(double ANewValue)
    {
      return ANewValue <= ValueMAX && ANewValue >= ValueMIN;
    }

    /// <summary>
    /// Tests the factor a zoom would give, without changing it.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public bool CanStretchByZoom(double AZoom)
    {
      return CanStretchValue(Value * AZoom);
    }


    /// <summary>
    /// Exact comparison with 1, which holds right after Reset.
    /// </summary>
    public bool ItsStartValue
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FValue == 1; }
    }

    public double Value
    {
      [MethodImpl(MethodImplOptions.NoInlining)]
      get { return FValue; }
      [MethodImpl(MethodImplOptions.NoInlining)]
      set { FValue = value; }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    public void Reset()
    {
      FValue = 1;
    }

    /// <summary>
    /// The factor is stored first, so non-continuous axes only change their value. For continuous
    /// ones, the count of minimum-length labels that fit is worked out: 500 current, 20 added and
    /// 40 per label give (500-20)/40 = 12.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetStretchDirect(Double AValue)
    {
      FValue = AValue;
      if (!FAxis.ItsContunues)
        return;

      int vMinCount = Convert.ToInt32((FAxis.LengthLabelsNow - FAxis.AxAddingSumm) /
        FAxis.LengthLabelMinimum);
      // A count of 0 falls back to 10.
      if (vMinCount == 0) vMinCount = 10;
      // Axes that include zero re-initialise their scope from its current Min and Max and stop
      // here.
      if (FAxis.ItsZeroPresent)
      {
        vMinCount = Math.Max(FAxis.MinLabelCount, vMinCount);
        FAxis.InitScopeZeroInclude(FAxis.Scope.Min, FAxis.Scope.Max);
        return;
      }
      // The intervals, one fewer than the labels that fit, are kept at no less than one below
      // MinLabelCount.
      vMinCount = Math.Max(FAxis.MinLabelCount - 1, vMinCount - 1);
      // With 12 labels fitting and MinLabelCount 5, the scope is asked for max(4, 11) = 11
      // intervals.
      FAxis.Scope.SetGoodCount(vMinCount);
      FAxis.InitScope();
    }

    /// <summary>
    /// Relative form: the stored factor is multiplied by zoom.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void SetStretch(Double zoom)
    {
      SetStretchDirect(FValue * zoom);
    }

    /// <summary>
    /// Inc and Dec test one step up or down; Reset is allowed only when the factor is not already
    /// 1; CutCube only when the action covers both directions; any other action is refused.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    internal bool CanStretchBy(TChartsGAction AAction)
    {
      switch (AAction.Action)
      {
        case TChartsGAction.TAction.Inc:
          return CanStretchByZoom(__INCVALUE);
        case TChartsGAction.TAction.Dec:
          return CanStretchByZoom(__DECVALUE);
        case TChartsGAction.TAction.Reset:
          return !ItsStartValue;
        case TChartsGAction.TAction.CutCube:
          return AAction.ItsBoth;
        default:
          return false;
      }
    }
    #endregion
  }
}
