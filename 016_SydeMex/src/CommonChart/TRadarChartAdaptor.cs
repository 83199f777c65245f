/*
 * Binds a radar chart to one X and one Y plot axis. The public constructor registers the instance
 * in both axes' Charts lists and takes its Index from the Y axis. Drawing, the image and the
 * graphics context are all handed to the layer collection, which is seen here as an IChartAdapter.
 * BeginInit and EndInit reach the chart adapter only when it supports ISupportInitialize. Dispose
 * runs Close, which clears and drops layers, selection, axes, settings and adapter.
 */
using System.ComponentModel;
using System.Drawing;
using System.Collections;
using System;
using System.Collections.Generic;
using System.Drawing.Drawing2D;


namespace SydeMex.CommonChart
{
  /// <summary>
  /// Базовый класс всех графиков.
  /// </summary>
  internal class TRadarChartAdaptor : ISupportInitialize, IDisposable, IPTGlyph
  {
    /// <summary>
    /// Created in the constructor and also used as the chart adapter that renders the image; set to
    /// null by Close.
    /// </summary>
    private TChartLayers layers;

    /// <summary>
    /// Keyed by series, so each series holds at most one trend.
    /// </summary>
    internal Dictionary<TChartSeries, TTrend> Trends;
    private List<TChartPoint> selected;

    /// <summary>
    /// Кусок оси X для рабочего полотна графика
    /// </summary>
    private TPlotAxisBase axisX;

    /// <summary>
    /// Кусок оси Y для рабочего полотна графика
    /// </summary>
    private TPlotAxisBase axisY;

    /// <summary>
    /// One shared graphics context on a 1x1 bitmap, created once by the static constructor for all
    /// instances.
    /// </summary>
    internal static Graphics Graphics;
    private TChartSettingsAppearance settings;
    private IChartAdapter chartAdapter;
    internal int Index;
    private bool isDisposed;

    public TChartLayers Layers
    {
      get
      {
        return this.layers;
      }
    }

    internal virtual TChartLayer CreateChartLayer(string AName)
    {
      return new TChartLayer(AName);
    }

    internal IEnumerable<TChartSeries> AllSeries
    {
      get
      {
        // Lazy: layers and series are read only as the caller enumerates, so the result follows
        // the current layer contents.
        foreach (TChartLayer tcl in this.Layers)
          foreach (TChartSeries series in tcl)
            yield return series;
      }
    }

    internal IEnumerable<TChartSeries> AllSeriesByPlotView(TChartView APlotView)
    {
      foreach (TChartLayer tcl in this.Layers)
      {
        // Skips layers bound to any other view; no match gives an empty sequence.
        if (tcl.ChartView == APlotView)
          foreach (TChartSeries series in tcl)
            yield return series;
      }
    }

    internal virtual int GetMaxCountSeries
    {
      get
      {
        // Looks only at the first layer's series count, whatever the other layers hold.
        return this.layers[0].Series.Count;
      }
    }

    internal List<TChartPoint> Selected
    {
      get
      {
        return this.selected;
      }
    }

    public TPlotAxisBase AxisX
    {
      get
      {
        return this.axisX;
      }
    }

    public TPlotAxisBase AxisY
    {
      get
      {
        return this.axisY;
      }
    }

    internal TMaybeAdaptorView MaybeView
    {
      get
      {
        // Picks the bar direction from which axes are continuous; for example, a discrete X with a
        // continuous Y gives VerticalBar, and two discrete axes give Any.
        if (!this.AxisX.ItsContunues && this.AxisY.ItsContunues)
          return TMaybeAdaptorView.VerticalBar;
        if (this.AxisX.ItsContunues && !this.AxisY.ItsContunues)
          return TMaybeAdaptorView.HorizontalBar;
        if (this.AxisX.ItsContunues && this.AxisY.ItsContunues)
          return TMaybeAdaptorView.InsteadBar;
        return TMaybeAdaptorView.Any;
      }
    }

    public virtual TChartSettingsAppearance Settings
    {
      get
      {
        // Created on first read, so this getter does not return null unless a null was assigned
        // through the setter.
        if (this.settings == null)
          this.settings = new TChartSettingsAppearance();
        return this.settings;
      }
      set
      {
        this.settings = value;
      }
    }

    internal virtual TOLAPChartSettingAppearance PlotSettings
    {
      get
      {
        return this.settings.Chart;
      }
      set
      {
        this.settings.Chart = value;
      }
    }

    internal IChartAdapter ChartAdapter
    {
      get
      {
        return this.chartAdapter;
      }
      set
      {
        this.chartAdapter = value;
      }
    }

    internal IChartAdapter ILayersAdaptor
    {
      get
      {
        // The layer collection itself serves as the adapter, so Image, Graphics and
        // InvalidateImage all act on the layers.
        return this.Layers;
      }
    }

    static TRadarChartAdaptor()
    {
      TRadarChartAdaptor.Graphics = Graphics.FromImage(new Bitmap(1, 1));
    }

    /// <summary>
    /// Shared setup for the public constructor: the index, an empty selection, the layer collection
    /// owned by this instance and an empty trend map.
    /// </summary>
    private TRadarChartAdaptor(Type AChartType, int AIndex)
    {
      this.Index = AIndex;
      this.selected = new List<TChartPoint>();
      this.layers = new TChartLayers(this);
      this.Trends = new Dictionary<TChartSeries, TTrend>();
    }

    /// <summary>
    /// The Y axis supplies the index before the axes are stored, and both axes then keep a
    /// reference to this chart.
    /// </summary>
    public TRadarChartAdaptor(Type AChartType, TPlotAxisBase X, TPlotAxisBase Y)
      : this(AChartType, Y.IndexInPlotSet)
    {
        this.axisX = X;
        this.axisY = Y;
        X.Charts.Add(this);
        Y.Charts.Add(this);
    }

    public Size Size
    {
      get
      {
        // Width comes from the X axis and height from the Y axis, so the size follows the current
        // state of both axes.
        return new Size(this.axisX.GetWidthNow, this.axisY.GetHeightNow);
      }
    }

    public Image Image
    {
      get
      {
        return this.ILayersAdaptor.Image;
      }
    }

    internal int TextBnd = 2;

    public virtual void InvalidateImage()
    {
      this.ILayersAdaptor.InvalidateImage();
    }

    /// <summary>
    /// Runs a full init cycle, so the adapter rebuilds and the image is invalidated.
    /// </summary>
    public void RefreshPlotType()
    {
      this.BeginInit();
      this.EndInit();
    }

    public void BeginInit()
    {
      ISupportInitialize iSupportInitialize = this.chartAdapter as ISupportInitialize;
      if (iSupportInitialize == null)
        return;
      iSupportInitialize.BeginInit();
    }

    public void EndInit()
    {
      ISupportInitialize iSupportInitialize = this.chartAdapter as ISupportInitialize;
      if (iSupportInitialize == null)
        return;
      // The image is marked invalid before the adapter finishes init, so it is redrawn with the
      // new state.
      this.InvalidateImage();
      iSupportInitialize.EndInit();
    }

    internal virtual object GetChartAreaBars()
    {
      return null;
    }

    protected void SetSeriesCollection(TChartLayers AList)
    {
      throw new Exception("SetSeriesCollection");
    }

    public Image getImage()
    {
      return this.ILayersAdaptor.Image;
    }

    public virtual Graphics GetGraphics()
    {
      return this.ILayersAdaptor.Graphics;
    }

    private Rectangle truncBounds = Rectangle.Empty;

    internal virtual void Draw(Graphics g, Rectangle ClipRect)
    {
      Rectangle bounds = this.Bounds;
      // Returns without drawing when the chart lies wholly outside the clip rectangle.
      if (!bounds.IntersectsWith(ClipRect))
        return;
      Matrix iMarix = g.Transform.Clone();
      g.TranslateTransform(-(float)this.AxisX.SizeNow.Width, 0.0f);
      g.ResetTransform();
      // Restores the cloned matrix, so the image is drawn under the caller's own transform.
      g.Transform = iMarix;
      g.DrawImage(this.ILayersAdaptor.Image, bounds.Location);
      // The border takes its color from the X axis settings.
      g.DrawRectangle(new Pen(this.Settings.AxisX.BorderColor), bounds);
    }

    internal Rectangle Bounds
    {
      get
      {
        return this.GetBounds();
      }
    }

    /// <summary>
    /// Returns an empty rectangle here; Bounds, ToString, Draw and the glyph bounds all use this
    /// method.
    /// </summary>
    internal virtual Rectangle GetBounds()
    {
      return Rectangle.Empty;
    }

    public override string ToString()
    {
      return string.Format("bounds={0}", this.Bounds);
    }

    public virtual bool Inverse
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Layers and selection are cleared before their references are dropped; after this, the
    /// getters for layers, axes and selection return null.
    /// </summary>
    protected virtual void Close()
    {
      this.axisX = null;
      this.axisY = null;
      this.chartAdapter = null;
      if (this.layers != null)
        this.layers.Clear();
      this.layers = null;
      this.settings = null;
      if (this.selected != null)
        this.selected.Clear();
      this.selected = null;
    }

    public bool IsDisposed
    {
      get
      {
        return this.isDisposed;
      }
    }

    public void Dispose()
    {
      this.Close();
      // The flag is set only after Close has run.
      this.isDisposed = true;
    }

    Rectangle IPTGlyph.Bounds
    {
      get
      {
        return this.Bounds;
      }
    }

    internal virtual Rectangle GetVisibleRect()
    {
      return Rectangle.Empty;
    }

    internal virtual bool IsTruncMode
    {
      get
      {
        return false;
      }
    }

    /// <summary>
    /// Starts as an empty rectangle until a value is assigned.
    /// </summary>
    internal virtual Rectangle TruncBounds
    {
      get
      {
        return this.truncBounds;
      }
      set
      {
        this.truncBounds = value;
      }
    }
  }
}
