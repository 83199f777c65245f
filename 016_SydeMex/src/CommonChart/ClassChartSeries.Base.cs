/*
 * Holds an ordered list of chart points for one series and keeps each point's back-link to its
 * series in step with that list. Points enter through Add, which detaches a point from any earlier
 * series before appending it. The point's own ChartSeries setter calls back into Add and Remove,
 * so the two classes share the membership bookkeeping. The chart adaptor is either given to the
 * constructor or resolved lazily from the plot layer's layer collection, and it is cached until
 * the layer changes. Settings are created on first read, and Assign copies settings, the inverse
 * flag, point values and modificator flags from another series.
 */
namespace SydeMex.CommonChart
{
  using System;
  using System.ComponentModel;
  using System.Windows.Forms;
  using System.Drawing;
  using System.Drawing.Design;
  using System.Collections.Generic;
  using System.Collections;
  using System.Drawing.Drawing2D;
  using System.Windows.Forms.Design;

  using SydeMex.Common;

  /// <summary> Represents a trend on a chart area (series, e.q TSeries{TPlotCouple}). </summary>

  public class TChartSeries : IEnumerable<TChartPoint>, IDescriptionable
  {

    /// <summary>
    /// Setting the layer drops the cached adaptor, so the next read of Adaptor resolves it again
    /// from the new layer; this also replaces an adaptor given to the constructor.
    /// </summary>
    internal TChartLayer PlotLayer
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FPlotLayer;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        FPlotLayer = value;
        _ChartAdaptor = null;
      }
    }

    /// <summary>
    /// Returns the layer collection that owns the current layer, or null while the series is on no
    /// layer; Adaptor uses it as its source.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    private TChartLayers FPlotLayer_get()
    {
      if (PlotLayer == null)
      {
        return null;
      }
      return PlotLayer.PlotLayers;
    }

    internal bool ItsFunction
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FItsFunction;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        FItsFunction = value;
      }
    }

    internal bool IsTrend=false;
    //Информация доступна когда есть хотя бы 2 точки
    internal bool IsTrendAvaliable
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // A series with 0 or 1 point never has a trend, whatever its axes. With 2 or more points
        // it also needs a resolved adaptor and at least one continuous axis, so two points on two
        // category axes still give false.
        if (Count < 2)
        {
          return false;
        }
        if (Adaptor == null)
        {
          return false;
        }
        return (Adaptor.AxisX.ItsContunues||Adaptor.AxisY.ItsContunues);
      }
    }

    /// <summary> Information describing the Chart</summary>
    internal TRadarChartAdaptor Adaptor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // The cached adaptor wins. Only when none is cached and the series sits on a layer is the
        // layer collection's adaptor read and kept; with no adaptor and no layer this returns
        // null.
        if (_ChartAdaptor == null && FPlotLayer_get() != null)
        {
          _ChartAdaptor = FPlotLayer_get().Adaptor;
        }
        return _ChartAdaptor;
      }
    }

    /// <summary>
    /// Content of List (data)
    /// </summary>
    internal List<TChartPoint> List
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FList;
      }
    }

    /// <summary>
    /// Length of List Or counter of Points
    /// </summary>
    internal int Count
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FList.Count;
      }
    }


    internal double SummValuesY
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FValuesY;
      }
    }

    internal double SummValuesX
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FValuesX;
      }
    }

    internal TModificators Modificators
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return FModificators;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        FModificators = value;
      }
    }

    /// <summary>
    /// Constructor of chart series (Default=False)
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public TChartSeries()
      : base()
    {
      // Points start in a fresh list, modificators start with no flags set, and settings stay
      // unset until Settings is first read.
      FReverted = false;
      this.FList = new List<TChartPoint>();
      FModificators = new TModificators();
    }

    /// <summary>
    /// Constructor of Series rememberd Chart-Adaptor
    /// </summary>
    /// <param name="AChartAdaptor"> The chart adaptor. </param>

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal TChartSeries(TRadarChartAdaptor AChartAdaptor):this()
    {
       // An adaptor passed here is cached at once, so Adaptor returns it even before the series is
       // placed on a layer; it is dropped when PlotLayer is set.
       this._ChartAdaptor = AChartAdaptor;
    }

    /// <summary>
    /// Cached adaptor; null means Adaptor resolves it again from the layer on its next read.
    /// </summary>
    internal TRadarChartAdaptor _ChartAdaptor;
    /// <summary>
    /// Created lazily by Settings.
    /// </summary>
    private TChartSettingSeries fSetting;
    private TModificators FModificators;
    private TChartLayer FPlotLayer;

    private bool FItsFunction;
    private bool FReverted;
    private double FValuesY;
    private double FValuesX;
    private List<TChartPoint> FList;
    private string _description;

    /// <summary>  Bounds.  </summary>
    ///
    /// <returns>  A System.Drawing.Rectangle.  </returns>

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal Rectangle Bounds()
    {
      // Resolves the adaptor through Adaptor, so a series placed on a layer works without an
      // adaptor passed to the constructor.
      return this.Adaptor.Bounds;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Add(TChartPoint AChartPoint)
    {
      // A point already in this list is ignored, so adding it twice keeps a single entry.
      if (!this.FList.Contains(AChartPoint))
      {
        // Clearing the old link first makes the point's setter remove it from its previous series'
        // list and reset its cached adaptor.
        if (AChartPoint.ChartSeries != null)
        {
          AChartPoint.ChartSeries = null;
        }
        this.FList.Add(AChartPoint);
                // This runs after the point is in the list, so the setter's own call back into Add
                // finds it there and does nothing, and the point ends up listed once. Example: a
                // point in series A added to series B leaves A's list, joins B's list and reports
                // B as its series.
                AChartPoint.ChartSeries = this;
            }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    public void Add(object X, object Y)
    {
      // The new point has no series yet, so Add only appends and links it; X and Y keep whatever
      // objects were passed.
      TChartPoint point = new TChartPoint();
      point.X = X;
      point.Y = Y;
      this.Add(point);
    }

      /// <summary>  Gets a value indicating whether this object is selected.  </summary>
      ///
      /// <value>  true if selected, false if not.  </value>

      internal bool Selected
    {
      // True only when every point is selected; an empty series reports true because the loop
      // never runs.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        using (List<TChartPoint>.Enumerator enumerator = this.List.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            if (!enumerator.Current.Selected)
            {
              return false;
            }
          }
        }
        return true;
      }
      // Selects or deselects each point in turn through the point's own Selected setter, which
      // throws when a point has no adaptor and the value would change.
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        using (List<TChartPoint>.Enumerator enumerator = this.List.GetEnumerator())
        {
          while (enumerator.MoveNext())
          {
            enumerator.Current.Selected = value;
          }
        }
      }
    }

    /// <summary>
    /// Enumerates the live list, so adding or removing points during enumeration makes the List
    /// enumerator throw.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator<TChartPoint> IEnumerable<TChartPoint>.GetEnumerator()
    {
      return this.List.GetEnumerator();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    IEnumerator IEnumerable.GetEnumerator()
    {
      return this.List.GetEnumerator();
    }

    /// <summary>
    /// Only settings, the inverse flag, the points and the modificator flags are copied; layer,
    /// adaptor, names and ItsFunction keep their current values. A source that is not a
    /// TChartSeries leaves this series unchanged.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Assign(object source)
    {
      TChartSeries chartSeries = source as TChartSeries;
      if (chartSeries == null)
        return;
      // This uses Settings, so the settings are created first if they were never read.
      this.Settings.Assign(chartSeries.Settings);
      this.FReverted = chartSeries.FReverted;
      // The points are copied into a list of this series' own, each copy owned by this series.
      this.FList = new List<TChartPoint>();
      // Path and draw data are not copied, and each copy is a new object, so it is in no adaptor's
      // selection list.
      foreach (TChartPoint point in chartSeries.FList)
        this.Add(new TChartPoint { X = point.X, Y = point.Y, Tag = point.Tag, LabelX = point.LabelX, LabelY = point.LabelY, _MSize = point._MSize, _MColor = point._MColor, _Visiblity = point._Visiblity });
      // Overwrites the flag set as a whole rather than merging it.
      this.FModificators.Assign(chartSeries.FModificators);
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Clear()
    {
      // Only the list is emptied; each removed point keeps its ChartSeries link.
      this.FList.Clear();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void Remove(TChartPoint tChartPoint)
    {
      // Removes the point from the list only and leaves its link alone; the point's ChartSeries
      // setter calls this while it is itself changing that link.
      this.FList.Remove(tChartPoint);
    }

    /// <summary>
    /// Reads and writes the same flag that Assign copies from another series.
    /// </summary>
    internal bool Inverse
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this.FReverted;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.FReverted = value;
      }
    }

    public TChartSettingSeries Settings
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        // The first read creates settings with a black background. Setting null makes the next
        // read create fresh defaults again.
        if (this.fSetting == null)
        {
          this.fSetting = new TChartSettingSeries();
          this.fSetting.Background = Color.Black;
        }
        return this.fSetting;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this.fSetting = value;
      }
    }

    public string DisplayName
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._displayName;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      set
      {
        this._displayName = value;
      }
    }
    private string _displayName;

    public string Description
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._description;
      }
    }

    public string UniqueName
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
      get
      {
        return this._uniqueName;
      }
    }
    private string _uniqueName;

  }
}
