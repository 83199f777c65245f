/*
 * A WinForms control that draws a chart from a horizontal and a vertical axis list, two plot axes
 * built over them, and an adaptor that renders the series layers. One appearance settings object
 * is shared by the control, both plot axes and the adaptor. Its change events either mark the
 * adaptor's image stale or repaint the control. Structural changes are batched with
 * BeginUpdate/EndUpdate; only the outermost EndUpdate re-initialises the axes, resumes layout and
 * reruns OnResize, which refits the axis stretch to the control size. Painting draws every axis in
 * both lists first and then the adaptor's output over them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SydeMex.Common;

namespace SydeMex.CommonChart
{
  internal class TChartControl : Control
  {
    #region private fields

    /// <summary>
    /// Axis lists that OnPaint iterates and OnResize stretches; the plot axes created in the
    /// constructor are given these lists.
    /// </summary>
    private TListAxisBase _AxisX, _AxisY;
    private TRadarAxis _PlotAxisX, _PlotAxisY;
    private TChartSettingsAppearance _Settings;
    /// <summary>
    /// When true, OnResize stretches both axis lists to fill the control; the constructor sets it
    /// to true.
    /// </summary>
    public bool AutoFitChart;

    #endregion

    #region properties

    private TChartControlAdaptor _Adaptor;

    [Category("Appearance"),
      Browsable(true),
      TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public TChartSettingsAppearance Settings
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
      {
        return _Settings;
      }
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]set
      {
        // A null value is ignored, so the current settings and their event wiring stay in place.
        if (value == null) return;
        // Unsubscribing first stops a replaced settings object from still reaching this control.
        // It also avoids double subscriptions when the same object is assigned again, as
        // InitPlotSettings does.
        if (_Settings != null)
        {
          _Settings.OnChanged -= new EventHandler(SettingsChanged);
          _Settings.AxisX.Label.OnChanged -= new EventHandler(AxisXLabelChanged);
          _Settings.AxisY.Label.OnChanged -= new EventHandler(AxisYLabelChanged);
        }
        _Settings = value;
        _Settings.OnChanged += new EventHandler(SettingsChanged);
        _Settings.AxisX.Label.OnChanged += new EventHandler(AxisXLabelChanged);
        _Settings.AxisY.Label.OnChanged += new EventHandler(AxisYLabelChanged);
        // The adaptor shares the same settings object, and its cached image is marked stale so the
        // next draw uses the new values.
        if ((Adaptor != null))
        {
          _Adaptor.Settings = value;
          Adaptor.InvalidateImage();
        }
      }
    }

    internal TRadarChartAdaptor Adaptor
    {
      [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]get
      {
        return _Adaptor;
      }
    }

    #endregion

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public TChartControl()
    {
      try
      {
        _Settings = new TChartSettingsAppearance();
        _Settings.OnChanged += new EventHandler(SettingsChanged);
        _Settings.AxisX.Label.OnChanged += new EventHandler(AxisXLabelChanged);
        _Settings.AxisY.Label.OnChanged += new EventHandler(AxisYLabelChanged);
        _AxisX = new TListAxisBase(TAxisDirection.adHorizontal);
        _AxisY = new TListAxisBase(TAxisDirection.adVertical);
        // Both axis lists stay in update mode while they are initialised and wired, until the
        // EndUpdate calls after the adaptor exists.
        _AxisX.BeginUpdate();
        _AxisY.BeginUpdate();

        _AxisX.Init(_Settings.AxisX.Label);
        _AxisY.Init(_Settings.AxisY.Label);
        // The X axis gets its offsets from callbacks that return the Y axis's current width and
        // length, so it is placed beside the vertical axis.
        _AxisX._LeftCorrect = new TIntegerFunction(LeftCorrect);
        _AxisX._TopCorrect = new TIntegerFunction(TopCorrect);

        _PlotAxisX = new TRadarAxisH(this, _Settings.AxisX, _AxisX);
        // The vertical plot axis is created with the range 0 to 100.
        _PlotAxisY = new TRadarAxisV(this, _Settings.AxisY, _AxisY, 0, 100);
        _Adaptor = new TChartControlAdaptor(typeof(TSeriesImageAdapter), _PlotAxisX, _PlotAxisY);
        _Adaptor.Settings = _Settings;
        AutoFitChart = true;
        this._AxisX.EndUpdate();
        this._AxisY.EndUpdate();

        // The calls inside are nested: InitAxisX raises the count from 1 to 2 and back to 1, so
        // the axes are applied only once, at the EndUpdate below.
        BeginUpdate();
        InitPlotSettings(false);
        InitAxisXDefault();
        // The default axis has four labels, so the first three points get red, blue and green and
        // the fourth keeps the point default.
        InitRandomCouples(true, new Color[] { Color.Red, Color.Blue, Color.Green });
        EndUpdate();

        ParentChanged += new EventHandler(ParentChangedHandler);
      }
      catch (Exception err)
      {
        throw err;
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ParentChangedHandler(object sender, EventArgs e)
    {
      // In the designer nothing changes. Otherwise the context menu is set up when the control
      // gains a parent and removed when it loses one.
      if (DesignMode) return;
      
      if (Parent != null)
      {
        InitContextMenu();
        return;
      }
      ContextMenuStrip = null;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void InitContextMenu()
    {
    }
    #region methos

    
    /// <summary>
    /// Forwards to the colour-array overload with a red, blue, lime palette.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
    internal void InitRandomCouples(bool AStartRandom, bool APalettedColor)
    {
      InitRandomCouples(AStartRandom, new Color[] { Color.Red, Color.Blue, Color.Lime });
    }

    /// <summary>
    /// The generator is kept across calls, so later calls continue its sequence unless a reset is
    /// requested.
    /// </summary>
    private System.Random _Rnd;
    private TChartSeries _Series;

    /// <summary>
    /// Replaces all layers with one default layer holding one series, and adds one point per real X
    /// label, with that label's data as X and a random Y.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void InitRandomCouples(bool AStartRandom, params Color[] AColor)
    {
      Adaptor.Layers.Clear();
      TChartLayer l = new TChartLayer(TChartLayer.__Default);
      Adaptor.Layers.Add(l);
      TChartSeries s = new TChartSeries();
      s.Settings = Adaptor.Settings.Series;
      s.Modificators.setValue(TModificatorTo.mtColor, true);

      l.Add(s);
      // The generator is rebuilt with a fixed seed when it is missing or a restart is asked for,
      // so each restart gives the same Y values.
      if ((this._Rnd == null | AStartRandom))
        this._Rnd = new System.Random(13024);
      int i = 0;
      foreach (TChartLabel c in Adaptor.AxisX.RealLabels)
      {
        TChartPoint p = new TChartPoint();
        // Colours are used in label order; labels beyond the array length, or all labels when the
        // array is null, get uncoloured points.
        if (AColor != null && AColor.Length > i)
        {
          p = new TChartPoint();
          p._MColor = AColor[i++];
        }
        else
          p = new TChartPoint();
        s.Add(p);
        p.X = c.Data;
        // Next(60) gives 0 to 59.
        p.Y = _Rnd.Next(60);
      }
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void InitAxisXDefault()
    {
      InitAxisX(1, 5);
    }

    /// <summary>
    /// Creates labels from AStart inclusive to AEnd exclusive, with the number's text as caption
    /// and the boxed int as data; InitAxisX(1, 5) gives labels 1 to 4, and AEnd &lt;= AStart leaves
    /// the axis empty.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void InitAxisX(int AStart, int AEnd)
    {
      this.BeginUpdate();
      this.Adaptor.AxisX.RealLabels.Clear();
      for (int i = AStart; i < AEnd; i++)
      {
        TChartLabel cl = new TChartLabel(Adaptor.AxisX, (object)i.ToString(), (object)i);
        Adaptor.AxisX.RealLabels.Add(cl);
      }
      this.EndUpdate();
    }

    /// <summary>
    /// Edits the current settings object in place and then reassigns it, so the setter pushes it to
    /// the adaptor and invalidates the image.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void InitPlotSettings(bool ASmall)
    {
      TChartSettingsAppearance Value = Settings;
      if ((ASmall))
        Value.AxisX.Label.Font = new Font(Settings.AxisX.Label.Font.FontFamily, 5);
      Value.AxisX.TickLength = 1;
      Value.AxisX.Label.TextAngle = 0;
      // Y copies X after the tick length and angle are set, so it inherits them; its background is
      // set later so the copy does not overwrite it.
      Value.AxisY.Assign(Settings.AxisX);
      Value.Chart.Interlace = true;
      Value.Chart.InterlaceDirection = TAxisDirection.adVertical;
      Value.Chart.Background = Color.FromArgb(230, 230, 240);
      Value.Chart.InterlaceColor = Color.White;
      Value.Chart.HatchHorizontal.Color = Color.FromArgb(140, 160, 175);
      Value.Chart.HatchHorizontal.DashStyle = DashStyle.Dash;

      Value.Chart.HatchVertical.Color = Color.FromArgb(140, 160, 175);
      Value.Chart.HatchVertical.DashStyle = DashStyle.Dash;

      Value.Chart.LayerSettings.ChartView = TChartView.pvBar;
      TSeriesScale p = new TSeriesScale();
      p.ScaleByZoom = false;
      p.WidthPercent = 100;
      p.WidthPixel = 10;
      p.WidthUnit = TWidthUnit.Pixel;
      Value.Series.Background = Color.FromArgb(6, 118, 248);
      Value.Series.Points.Scale.Assign(p);
      Value.Series.Points.View = TChartSettingPoint.DeafaultMarkerType;
      Value.Series.Points.Pseudo3d = TChartPseudo3dBubbles.cspGlare;

      Value.Series.Lines.Scale.Assign(p);
      Value.Series.Lines.Scale.WidthPixel = 2;
      Value.Series.Lines.ShowMarker = true;
      Value.Series.Lines.View = TLinesView.Line;

      Value.Series.PointOnLine.Scale.Assign(p);
      Value.Series.PointOnLine.Scale.WidthPixel = 10;
      Value.Series.PointOnLine.View = TChartSettingPoint.DeafaultMarkerType;

      Value.Series.Bars.Scale.Assign(p);
      Value.Series.Bars.Scale.WidthUnit = TWidthUnit.Percent;
      Value.AxisX.Background = Color.LightSalmon;
      Value.AxisY.Background = Color.Lime;
      Value.BorderColor = Color.FromArgb(126, 169, 249);
      // Goes through the setter even though Value is the same object, to rerun its wiring and
      // adaptor refresh.
      Settings = Value;
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private static void InitDefaultSeriesSettings(out Size ASize, out List<TChartSettingSeries> ASeriesList, out TOLAPChartSettingAppearance AAppearance, out TChartSettingSeries ASeries)
    {
      ASize = new Size(200, 75);
      ASeriesList = new List<TChartSettingSeries>();
      AAppearance = null;
      ASeries = null;
      ASeriesList.Add(new TChartSettingSeries());
      ASeriesList.Add(new TChartSettingSeries());
      ASeriesList.Add(new TChartSettingSeries());
      ASeriesList.Add(new TChartSettingSeries());
      ASeriesList.Add(new TChartSettingSeries());
      ASeriesList[0].Background = Color.FromArgb(255, 0, 0);
      ASeriesList[1].Background = Color.FromArgb(255, 255, 0);
      ASeriesList[2].Background = Color.FromArgb(0, 255, 255);
      ASeriesList[3].Background = Color.FromArgb(0, 255, 0);
      foreach (TChartSettingSeries ss in ASeriesList)
      {
        ss.Points.View = TMarkerType.Bagel;
        ss.Points.Scale.WidthPixel = 5;
        ss.Points.Scale.WidthUnit = TWidthUnit.Pixel;

        ss.Bars.Scale.WidthPixel = 10;
        ss.Bars.Scale.WidthPercent = 100;
        ss.Bars.Scale.WidthUnit = TWidthUnit.Percent;

        ss.Lines.Scale.WidthPixel = 1;
        ss.Lines.Scale.WidthUnit = TWidthUnit.Pixel;
      };
    }

    #endregion

    #region events

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void MenuItemPaint(object sender, PaintEventArgs e)
    {
      ToolStripMenuItem m = sender as ToolStripMenuItem;
      if (m.Tag == null) return;
      Image i = m.Tag as Image;
      if (i == null) return;
      e.Graphics.DrawImage(i, e.ClipRectangle.Location);
    }

    /// <summary>
    /// Label changes only need the control repainted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void AxisXLabelChanged(object sender, EventArgs e)
    {
      Invalidate();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void AxisYLabelChanged(object sender, EventArgs e)
    {
      Invalidate();
    }

    /// <summary>
    /// Settings changes only mark the adaptor's image stale; the repaint comes from elsewhere.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void SettingsChanged(object sender, EventArgs e)
    {
      _Adaptor.InvalidateImage();
    }

    /// <summary>
    /// Resets the stretch, then with AutoFitChart scales the first axis in each list to the free
    /// space. For example, Width 400 and a Y axis width of 60 give w = 340; with LengthStart 170
    /// the X stretch is 2.0.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void OnResize(EventArgs e)
    {
      base.OnResize(e);
      if (IsNotInitialized()) return;
      _AxisX.StretchReset();
      _AxisY.StretchReset();

      if ((AutoFitChart))
      {
        if ((_AxisX.Count != 0))
        {
          // Max keeps the free space at least 1 pixel when the other axis is wider or taller than
          // the control.
          int w = Math.Max(1, Width - _AxisY.AxisSize.Width);
          _AxisX.SetStretchDirect((double)(w) / (double)_AxisX[0].LengthStart);
        }
        if ((_AxisY.Count != 0))
        {
          int h = Math.Max(1, Height - _AxisX.AxisSize.Height);
          _AxisY.SetStretchDirect((double)h / (double)_AxisY[0].LengthStart);
        }
      }

      _Adaptor.InvalidateImage();
      Invalidate();
    }

    /// <summary>
    /// The axes are drawn before the adaptor, so the chart image is painted over them.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void OnPaint(PaintEventArgs e)
    {
      if (IsNotInitialized()) return;
      foreach (TPlotAxisBase pa in _AxisX)
        pa.Draw(e.Graphics, e.ClipRectangle);
      foreach (TPlotAxisBase pa in _AxisY)
        pa.Draw(e.Graphics, e.ClipRectangle);
      if ((Adaptor != null))
        Adaptor.Draw(e.Graphics, e.ClipRectangle);
    }

    /// <summary>
    /// A double click (Clicks == 2) forces the chart image to be rebuilt and repainted.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]protected override void OnMouseDown(MouseEventArgs e)
    {
      base.OnMouseDown(e);
      if (IsNotInitialized()) return;
      int q = e.Clicks;
      if ((q == 2))
      {
        _Adaptor.InvalidateImage();
        Invalidate();
      }
    }

    /// <summary>
    /// Nesting depth of BeginUpdate calls; each BeginUpdate must be matched by one EndUpdate.
    /// </summary>
    private int _UpdateCount;

    /// <summary>
    /// Only the outermost call shows the wait cursor, suspends layout and puts both axis lists into
    /// update mode.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void BeginUpdate()
    {
      if ((_UpdateCount == 0))
        Cursor.Current = Cursors.WaitCursor;
      // Post-increment: the test sees the old value, so only the call that raises 0 to 1 enters.
      if ((_UpdateCount++ == 0))
      {
        SuspendLayout();
        _AxisX.BeginUpdate();
        _AxisY.BeginUpdate();
      }
    }

    /// <summary>
    /// Only the call that brings the count back to zero applies the batched changes, resumes layout
    /// and reruns OnResize to refit the axes.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void EndUpdate()
    {
      if ((--_UpdateCount == 0))
      {
        ApplyUpdate();
        ResumeLayout(false);
        OnResize(EventArgs.Empty);
      }
      if ((_UpdateCount == 0))
        Cursor.Current = Cursors.Default;
    }

    /// <summary>
    /// Re-initialises both axis lists from a reset stretch and closes the axis update opened in
    /// BeginUpdate, then repaints.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void ApplyUpdate()
    {
      if (IsNotInitialized()) return;
      _AxisX.StretchReset();
      _AxisY.StretchReset();
      _AxisX.Init(true);
      _AxisY.Init(true);
      _AxisX.EndUpdate();
      _AxisY.EndUpdate();
      Invalidate();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void AddLabel(string p, string p_2)
    {
      BeginUpdate();
      EndUpdate();
    }

    /// <summary>
    /// True when any of the four axis fields is null; callers then do nothing. The
    /// non-short-circuit | still evaluates every comparison.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private bool IsNotInitialized()
    {
      return _PlotAxisX == null | _PlotAxisY == null | _AxisX == null | _AxisY == null;
    }

    /// <summary>
    /// Removes all labels from both plot axes and every layer; it does not itself request a repaint
    /// or open an update batch.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void Clear()
    {
      if (IsNotInitialized()) return;
      _PlotAxisX.RealLabels.Clear();
      _PlotAxisY.RealLabels.Clear();
      Adaptor.Layers.Clear();
    }

    /// <summary>
    /// Each add runs a full update cycle. Inside an outer BeginUpdate the cycle only adjusts the
    /// count, so bulk adds are applied once at the outer EndUpdate.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void AddLabelX(string p, object AData)
    {
      TChartLabel label = new TChartLabel(_PlotAxisX, p, AData);
      BeginUpdate();
      _PlotAxisX.RealLabels.Add(label);
      EndUpdate();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]public void AddLabelY(string p, object AData)
    {
      TChartLabel label = new TChartLabel(_PlotAxisY, p, AData);
      BeginUpdate();
      _PlotAxisY.RealLabels.Add(new TChartLabel(_PlotAxisY, p, AData));
      EndUpdate();
}

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]internal void ShowSettingDialog()
    {
      Form f = new Form();
      f.StartPosition = FormStartPosition.CenterScreen;
      Refresh();
    }

    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private void AssignSettings(object sender, EventArgs e)
    {
      TChartSettingsAppearance o = sender as TChartSettingsAppearance;
      if (o == null)
        return;
      TChartSettingsAppearance Value = (sender as TChartSettingsAppearance);
      Settings.Assign(Value);
      Adaptor.Settings.Assign(Value);
      Adaptor.AxisX.Settings.Assign(Value.AxisX);
      Adaptor.AxisY.Settings.Assign(Value.AxisY);
      InitRandomCouples(true, true);
      Adaptor.InvalidateImage();
    }


    /// <summary>
    /// Used as the X axis left offset: the current width of the Y plot axis.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private int LeftCorrect(int a)
    {
      return _PlotAxisY.GetWidthNow;
    }

    /// <summary>
    /// Used as the X axis top offset: the current length of the Y plot axis.
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]private int TopCorrect(int a)
    {
      return _PlotAxisY.LengthNow;
    }

    #endregion
  }
}
