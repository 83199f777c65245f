/*
 * Shows a small zoom panel for a SliceChart: a point-style chart image with a resizable frame
 * whose size, relative to the active area, stands for the grid's stretch on X and Y. RefreshData
 * reads Min, Max and current stretch from the grid's ListX and ListY, builds a new rsZoomFrame
 * sized from them, then refreshes the chart and the percent labels. Paint draws the chart image,
 * the labels and the frame's marker rectangles from the TDrawDataAdvanced fields. Dragging the
 * frame with the left button resizes it, and on release the new size becomes ZoomX and ZoomY,
 * raising events that push the values to the grid through DoScaleToValues. The grid's
 * OnScaleChange runs the reverse path, resizing the frame from the event's zoom.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.CommonChart;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
  internal class TChartZoomPanel: UserControl, IChartZoomPanel
  {
    SliceChart fGrid;
    TWrapperChart Chart = new TWrapperChart();
    /// <summary>
    /// Rebuilt by InitializeZoom on each RefreshData and null before the first one, which
    /// Grid_OnScaleChange checks for.
    /// </summary>
    rsZoomFrame Zoom;
    TDrawDataAdvanced DrawData_ZoomL_v;
    TDrawDataAdvanced DrawData_ZoomL_h;
    TDrawDataAdvanced DrawResize_min1;
    TDrawDataAdvanced DrawResize_true1;
    TDrawDataAdvanced DrawSpace_chart;
    TDrawDataAdvanced DrawFrame_chart;
    TDrawDataAdvanced DrawMarker_X;
    TDrawDataAdvanced DrawMarker_Y;
    TDrawDataAdvanced DrawMarker_XmY;
    TDrawDataAdvanced DrawSensXmY_MainZ;
    /// <summary>
    /// Offset of the chart image inside panel1, and the origin handed to each new rsZoomFrame.
    /// </summary>
    Point Location1 = new Point(20, 20);
    /// <summary>
    /// Min, Max and current stretch per axis, filled from the grid by RefreshTValues; Val is what
    /// ZoomX and ZoomY return.
    /// </summary>
    TValues fValuesX = new TValues();
    TValues fValuesY = new TValues();

    event EventHandler fOnZoomXChange;
    public event EventHandler OnZoomXChange
    {
      add { fOnZoomXChange += value; }
      remove { fOnZoomXChange -= value; }
    }

    event EventHandler fOnZoomYChange;
    public event EventHandler OnZoomYChange
    {
      add { fOnZoomYChange += value; }
      remove { fOnZoomYChange -= value; }
    }

    public double ZoomX
    {
      get { return fValuesX.Val; }
    }

    public double ZoomY
    {
      get { return fValuesY.Val; }
    }

    /// <summary>
    /// Reached only through the grid constructor's this() call; it sets up the controls, the paint
    /// handler and a chart with one red series, but leaves fGrid and the draw data unset.
    /// </summary>
    TChartZoomPanel()
    {
      InitializeComponent();

      this.panel1.Paint += new PaintEventHandler(panel1_Paint);
        
      // chart settings
      Chart.KoefTransparent = 0.7f;
      Chart.InitAxisXDefault();
      Chart.InitPlotView(TChartView.pvPoint); 
      Chart.InitRandomCouples(true, new Color[] { Color.Red });

      this.VisibleChanged += new EventHandler(TChartZoomPanel_VisibleChanged);
    }

    /// <summary>
    /// Values and frame are re-read from the grid each time the panel becomes visible, so changes
    /// made while it was hidden show up.
    /// </summary>
    void TChartZoomPanel_VisibleChanged(object sender, EventArgs e)
    {
        if (this.Visible)
        {
            RefreshData();
        }
    }

    /// <summary>
    /// Chart image first, then the two labels, then the frame rectangles, so later drawings lie
    /// over earlier ones.
    /// </summary>
    void panel1_Paint(Object sender, PaintEventArgs e)
    {
      Graphics g = e.Graphics;
      g.DrawImage(Chart.GetAdaptorImageOnly(), Location1);

      DrawTextData(g, DrawData_ZoomL_h, TTextDirection.Horizontal);
      DrawTextData(g, DrawData_ZoomL_v, TTextDirection.ToTop);
      DrawMarkers(g);

    }

    void DrawMarkers(Graphics g)
    {
      // This background's Rect is the whole panel, so it goes first; the space, frame, resize
      // rectangles and markers then paint over it in this order.
      TDrawRouting.DrawBackground(g, DrawSensXmY_MainZ);
      TDrawRouting.DrawBackground(g, DrawSpace_chart);
      TDrawRouting.DrawBackground(g, DrawFrame_chart);
      TDrawRouting.DrawBackground(g, DrawResize_true1);
      TDrawRouting.DrawBackground(g, DrawResize_min1);
      TDrawRouting.DrawBackground(g, DrawMarker_X);
      TDrawRouting.DrawBackground(g, DrawMarker_Y);
      TDrawRouting.DrawBackground(g, DrawMarker_XmY);
    }

    void DrawTextData(Graphics g, IDrawData DrawData, TTextDirection ATextDirection)
    {
      TDrawRouting.DrawBackground(g, DrawData);
      TDrawRouting.DrawTextImageByDirection(g, DrawData, ATextDirection);
    }

    public TChartZoomPanel(SliceChart AGrid): this()
    {
      fGrid = AGrid;
      // Removing before adding keeps one subscription per instance, since a delegate for the same
      // method and target compares equal.
      fGrid.OnScaleChange -= new SliceChart.EventHandlerScale(Grid_OnScaleChange);
      fGrid.OnScaleChange += new SliceChart.EventHandlerScale(Grid_OnScaleChange);
      // Must follow the fGrid assignment, because each style's settings come from
      // fGrid.OLAPControlSettings.
      InitializeDrawData();

      this.OnZoomXChange += new EventHandler(ZoomXChanged);
      this.OnZoomYChange += new EventHandler(ZoomYChanged);
    }

    /// <summary>
    /// Mirrors a scale change made on the grid: an exact match with Min snaps the frame to MinRect,
    /// an exact match with Max fills the active space, and other values scale as a share of Max.
    /// </summary>
    void Grid_OnScaleChange(object sender, EventArgsScale e)
    {
      if (Zoom == null)
        return;
      if (e.ZoomX == fValuesX.Min)
      {
        Zoom.Size = Zoom.MinRect.Size;
      }

      else if (e.ZoomX == fValuesX.Max)
      {
        Zoom.Size = Zoom.ActiveSpace.Size;
      }
      else
      {
        // The frame becomes the event's zoom as a share of Max on each axis. With ZoomX = 2,
        // Max = 4 and an active width of 160, the width is 80.
        Zoom.Size = new SizeF(
           (float)(e.ZoomX / fValuesX.Max) * Zoom.ActiveSpace.Width,
           (float)(e.ZoomY / fValuesY.Max) * Zoom.ActiveSpace.Height);
      }

      // Frame markers, chart and labels are refreshed after the resize so the next paint shows it.
      Zoom.Mode = rsZoomFrame.ZoomMode.mdResizeXY;
      RefreshZoomData();
      RefreshChart();
      RefreshDrawResize();
     }

    void ZoomYChanged(object sender, EventArgs e)
    {
      // NaN fills the X slot and only ZoomY is passed as a number; the grid and this panel are
      // then invalidated to repaint.
      fGrid.DoScaleToValues(TChartsGAction.ZoomChange, Double.NaN, ZoomY);
      fGrid.Invalidate();
      this.Invalidate();
    }

    void ZoomXChanged(object sender, EventArgs e)
    {
      fGrid.DoScaleToValues(TChartsGAction.ZoomChange, ZoomX, Double.NaN);
      fGrid.Invalidate();
      this.Invalidate();
    }

    void InitializeDrawData()
    {
      DrawSensXmY_MainZ = CreateDrawDataZoom(TControlStyle.ZoomPanel);
      DrawMarker_XmY = CreateDrawDataZoom(TControlStyle.ZoomMarker);
      DrawMarker_X = CreateDrawDataZoom(TControlStyle.ZoomMarker);
      DrawMarker_Y = CreateDrawDataZoom(TControlStyle.ZoomMarker);
      DrawFrame_chart = CreateDrawDataZoom(TControlStyle.ZoomFrame);
      DrawSpace_chart = CreateDrawDataZoom(TControlStyle.ZoomSpace);
      DrawResize_true1 = CreateDrawDataZoom(TControlStyle.ZoomNormal);
      DrawResize_min1 = CreateDrawDataZoom(TControlStyle.ZoomMin);
      DrawData_ZoomL_h = CreateDrawDataZoom(TControlStyle.ZoomLabel);
      DrawData_ZoomL_v = CreateDrawDataZoom(TControlStyle.ZoomLabel);
    }

    /// <summary>
    /// Wraps the grid's settings for one control style, so fGrid must already be set.
    /// </summary>
    TDrawDataAdvanced CreateDrawDataZoom(TControlStyle AStyle)
    {
      return new TDrawDataAdvanced(fGrid.OLAPControlSettings[AStyle]);
    }

    /// <summary>
    /// Moves the frame's resize point to APoint at the current size, then copies the new rectangles
    /// into the frame and marker draw data.
    /// </summary>
    void RefreshLocation1(Point APoint)
    {
      Zoom.SetNewSize(APoint, Zoom.Size);
      RefreshZoomData();
    }

    /// <summary>
    /// Only the frame and the three markers follow the frame; min, normal and active-space
    /// rectangles are set once in InitializeZoom.
    /// </summary>
    void RefreshZoomData()
    {
      DrawFrame_chart.Rect = Zoom.MainRect;
      DrawMarker_X.Rect = TCommon.ToRectangle(Zoom.RectSensX);
      DrawMarker_Y.Rect = TCommon.ToRectangle(Zoom.RectSensY);
      DrawMarker_XmY.Rect = TCommon.ToRectangle(Zoom.RectSensXY);
    }

    /// <summary>
    /// The mode is re-evaluated from the press point; capture starts only for the left button when
    /// the mode check against mdResizeXY passes, and MouseMove then resizes.
    /// </summary>
    void Zoom_Sens_MouseDown(object sender, MouseEventArgs e)
    {
      Zoom.RefreshMode(e.Location);
      if (TCommon.PresentParamInvert(rsZoomFrame.ZoomMode.mdResizeXY, Zoom.Mode) && (e.Button == MouseButtons.Left))
      {
        Zoom.Capture = true;
      }
    }   

    /// <summary>
    /// Shows the panel only when APoint falls in a 10 by 10 square at the grid's fixed width and
    /// height, moving the panel there and refreshing it first; any other point hides it.
    /// </summary>
    public void ShowZoom(Point APoint)
    {
      Rectangle Check = new Rectangle(
        fGrid.FixedWidth,
        fGrid.FixedHeight,
        10,
        10);

      if (Check.Contains(APoint))
      {
        this.Location = Check.Location;
        RefreshData();
        this.Focus();
        this.Show();
      }
      else
      {
        this.Hide();
      }
    }

    public void ShowZoom()
    {
    }

    /// <summary>
    /// Order matters: the frame size needs fresh Val and Max, and the chart and labels need the new
    /// frame.
    /// </summary>
    void RefreshData()
    {
      RefreshTValues();
      InitializeZoom();
      RefreshChart();
      RefreshDrawResize();     
    }

    void RefreshDrawResize()
    {
      // With a frame width of 80, an active width of 160 and Max 4, PresentZoomX gives 200, shown
      // as "200 %".
      DrawData_ZoomL_h.DrawingText = String.Format("{0} %", PresentZoomX());
      DrawData_ZoomL_h.Rect = PresentRZoomL_h();

      DrawData_ZoomL_v.DrawingText = String.Format("{0} %", PresentZoomY());
      DrawData_ZoomL_v.Rect = PresentRZoomL_v();
    }

    /// <summary>
    /// Places the vertical label left of the frame, centred on its bottom edge; its height comes
    /// from the horizontal label's text width plus 4.
    /// </summary>
    Rectangle PresentRZoomL_v()
    {
      Size
        minSize = DrawData_ZoomL_v.MinSize;
      minSize.Height = Math.Max(DrawData_ZoomL_h.StringOnce.Width,
        DrawData_ZoomL_h.MinSize.Width) + 4;

      Point
        Check = new Point(
          Zoom.Location.X - minSize.Width,
          Zoom.MainRect.Bottom - minSize.Height / 2);

      // Check.X is passed as both X bounds, so only Y is limited, between ActiveSpace.Top and
      // ActiveSpace.Bottom less the label height.
      TCommon.Restrict(ref Check, Check.X, 
        Zoom.ActiveSpace.Top,
        Check.X, 
        Zoom.ActiveSpace.Bottom -
        minSize.Height);
      return new Rectangle(Check, minSize );
    }	

    /// <summary>
    /// Centres the horizontal label on the frame's right edge, just above its top; the width is the
    /// larger of text and minimum width plus 4, so text 30 with minimum 40 gives 44.
    /// </summary>
    Rectangle PresentRZoomL_h()
    {
      Size minSize = DrawData_ZoomL_h.MinSize;
      minSize.Width = Math.Max(DrawData_ZoomL_h.StringOnce.Width,
        DrawData_ZoomL_h.MinSize.Width) + 4;
      Point Check = new Point(
        Zoom.MainRect.Right - minSize.Width / 2,
        Zoom.MainRect.Top - minSize.Height);

      // X is kept between the frame's left edge and the active width less half the label; Y is
      // left as is.
      TCommon.Restrict(ref Check, Zoom.Location.X, Check.Y,
        Zoom.ActiveSpace.Width - minSize.Width / 2, Check.Y);
      return new Rectangle(Check, minSize);   
    }

    int PresentZoomY()
    {
      // Frame height as a share of the active height, times Max, as a whole percent.
      return Convert.ToInt32(Zoom.Size.Height / Zoom.ActiveSpace.Height * fValuesY.Max * 100);
    }

    int PresentZoomX()
    {
      return Convert.ToInt32(Zoom.Size.Width / Zoom.ActiveSpace.Width * fValuesX.Max * 100);
    }

    void RefreshChart()
    {
      // Without Y measures there is nothing to plot, so the chart keeps its previous settings.
      if (fGrid.Grid.FLayout.fYAxisMeasures.Count == 0)
          return;

      TChartSettingsPool
        chartSettings = fGrid.SettingsPool;

      TMeasure
        SingleYMeasure = fGrid.Grid.FLayout.fXAxisMeasure;

      // The first Y measure drives the series settings.
      if (fGrid.Grid.FLayout.fYAxisMeasures.Count > 0)
        SingleYMeasure = fGrid.Grid.FLayout.fYAxisMeasures[0][0];

      // series settngs
      TOLAPChartSettingAppearance 
        currentChartSettings = chartSettings.GetPlotSettingsFor(SingleYMeasure);
      TChartSettingSeries
        currentSeriesSettings = chartSettings.GetPlotSeriesSettingsFor(SingleYMeasure);

      // initialize settings
      List<TChartSettingSeries>
        channelsSeriesSettings = new List<TChartSettingSeries>();
      channelsSeriesSettings.Add(currentSeriesSettings);
      Size
        itemSize = new Size(Convert.ToInt32(Zoom.Size.Width),
              Convert.ToInt32(Zoom.Size.Height));

      // The plot takes the whole panel1 size, not the frame size.
      Chart.InitPlotSettings(panel1.Size, true);
    }

    /// <summary>
    /// Frame size is Val over Max of the active space: Val 1, Max 4 and an active width of 160 give
    /// a width of 40.
    /// </summary>
    void InitializeZoom()
    {
      // A new frame each time, so mode and capture of the previous one are dropped.
      Zoom = new rsZoomFrame(Location1, panel1, this);
      Zoom.Size = new SizeF(
        (float)(fValuesX.Val / fValuesX.Max) * Zoom.ActiveSpace.Width,
        (float)(fValuesY.Val / fValuesY.Max) * Zoom.ActiveSpace.Height);

      Zoom.SetMinSize(fValuesX.Min, fValuesY.Min, fValuesX.Max, fValuesY.Max,
        Zoom.ActiveSpace.Size);

      Zoom.SetNormSize(fValuesX.Max, fValuesY.Max, Zoom.ActiveSpace.Size);

      DrawResize_min1.Rect = Zoom.MinRect;
      DrawResize_true1.Rect = Zoom.NormalRect;
      DrawSpace_chart.Rect = Zoom.ActiveSpace;

      DrawFrame_chart.Rect = Zoom.MainRect;
      DrawMarker_X.Rect = TCommon.ToRectangle(Zoom.RectSensX);
      DrawMarker_Y.Rect = TCommon.ToRectangle(Zoom.RectSensY);
      DrawMarker_XmY.Rect = TCommon.ToRectangle(Zoom.RectSensXY);
      // The base background spans the whole panel1.
      DrawSensXmY_MainZ.Rect = new Rectangle(Point.Empty, panel1.Size);
    }

    /// <summary>
    /// Setting replaces the object; RefreshTValues then writes into the new one.
    /// </summary>
    internal TValues ValuesX
    {
      get { return fValuesX; }
      set { fValuesX = value; }
    }

    internal TValues ValuesY
    {
      get { return fValuesY; }
      set { fValuesY = value; }
    }

    /// <summary>
    /// Max, Min and current stretch come from the grid's ListX and ListY for each axis.
    /// </summary>
    void RefreshTValues()
    {
      fValuesX.Max = fGrid.ListX.GetMaxStretch(); 
      fValuesX.Min = fGrid.ListX.GetMinStretch(); 
      fValuesX.Val = fGrid.ListX.GetStretch();

      fValuesY.Max = fGrid.ListY.GetMaxStretch(); 
      fValuesY.Min = fGrid.ListY.GetMinStretch(); 
      fValuesY.Val = fGrid.ListY.GetStretch();
    }

    /// <summary>
    /// Wired to panel1's MouseLeave; resets cursor and mode so a later hover starts from the usual
    /// mode.
    /// </summary>
    void tapPanel1_MouseLeave(object sender, EventArgs e)
    {
      this.Cursor = Cursors.Default;
      Zoom.Mode = rsZoomFrame.ZoomMode.mdUsual;
    }

    void Zoom_Sens_MouseUp(object sender, MouseEventArgs e)
    {
      if (Zoom.Capture)
      {
        Point
          Check = e.Location;

        TCommon.Restrict(ref Check, Zoom.MinSize.Width, Zoom.MinSize.Height,
          panel1.Width, panel1.Height);
        // The double cast keeps the ratio of the two integer widths fractional: width 80 of 160
        // with Max 4 gives Val 2.
        fValuesX.Val = (Double)Zoom.MainRect.Width / Zoom.ActiveSpace.Width * fValuesX.Max;
        fValuesY.Val = (Double)Zoom.MainRect.Height / Zoom.ActiveSpace.Height * fValuesY.Max;
        // Both events fire together even if one axis changed, and they are invoked without a null
        // check, so the handlers added by the grid constructor must be attached.
        fOnZoomXChange(sender, EventArgs.Empty);
        fOnZoomYChange(sender, EventArgs.Empty);
        Zoom.Capture = false;
      }
      // The parent repaints on every release, captured or not.
      this.Parent.Invalidate();
    }
    void tapPanel1_MouseMove(object sender, MouseEventArgs e)
    {
      SizeF
        ActiveZoomSize = Zoom.Size;
      // Without the left button the mode follows the hover position, and the cursor below reflects
      // it.
      if (e.Button != MouseButtons.Left)
      {
        Zoom.RefreshMode(e.Location);
      }
      this.Cursor = Zoom.GetCursor();
      if (Zoom.Capture && (e.Button == MouseButtons.Left))
      {
        Point
          Check = e.Location;

        // The pointer is kept at least MinSize past the frame's location and inside the active
        // space, bounding the frame between its minimum and the full area.
        TCommon.Restrict(
          ref Check, 
          Zoom.Location.X + Zoom.MinSize.Width, 
          Zoom.Location.Y + Zoom.MinSize.Height,
          Zoom.ActiveSpace.Right,
          Zoom.ActiveSpace.Bottom);
        RefreshLocation1(Check);    
        RefreshChart();
        RefreshDrawResize();
      }    
    }

    /// <summary> 
    /// Освободить все используемые ресурсы.
    /// </summary>
    /// <param name="disposing">true, если управляемый ресурс должен быть удален; иначе false.</param>
    protected override void Dispose(bool disposing)
    {
      if (disposing && (components != null)) {
        components.Dispose();
      }
      base.Dispose(disposing);
    }

    #region Код, автоматически созданный конструктором компонентов

    /// <summary> 
    /// Требуемый метод для поддержки конструктора — не изменяйте 
    /// содержимое этого метода с помощью редактора кода.
    /// </summary>
    void InitializeComponent()
    {
      this.tapPanel1 = new SydeMex.Common.TPanelTransparent();
      this.panel1 = new SydeMex.Common.TPanelTransparent();
      this.tapPanel1.SuspendLayout();
      this.SuspendLayout();
      // 
      // tapPanel1
      // 
      this.tapPanel1.BackColor = System.Drawing.Color.Transparent;
      this.tapPanel1.Controls.Add(this.panel1);
      this.tapPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.tapPanel1.Location = new System.Drawing.Point(0, 0);
      this.tapPanel1.Name = "tapPanel1";
      this.tapPanel1.Size = new System.Drawing.Size(204, 190);
      this.tapPanel1.TabIndex = 0;
      // 
      // panel1
      // 
      this.panel1.BackColor = System.Drawing.Color.Transparent;
      this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
      this.panel1.Location = new System.Drawing.Point(0, 0);
      this.panel1.Name = "panel1";
      this.panel1.Size = new System.Drawing.Size(204, 190);
      this.panel1.TabIndex = 0;
      this.panel1.MouseLeave += new System.EventHandler(this.tapPanel1_MouseLeave);
      this.panel1.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tapPanel1_MouseMove);
      this.panel1.MouseDown += new System.Windows.Forms.MouseEventHandler(this.Zoom_Sens_MouseDown);
      this.panel1.MouseUp += new System.Windows.Forms.MouseEventHandler(this.Zoom_Sens_MouseUp);
      // 
      // TChartZoomPanel
      // 
      this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
      this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
      this.BackColor = System.Drawing.Color.Transparent;
      this.Controls.Add(this.tapPanel1);
      this.Name = "TChartZoomPanel";
      this.Size = new System.Drawing.Size(204, 190);
      this.tapPanel1.ResumeLayout(false);
      this.ResumeLayout(false);

    }

    /// <summary>
    /// panel1 sits inside tapPanel1, both filling the control; panel1 carries the paint and mouse
    /// handlers, and its size sets the plot size and the base background.
    /// </summary>
    internal TPanelTransparent tapPanel1, panel1;
    internal SliceChart Grid
    {
      get { return fGrid; }
    }

    /// <summary>
    /// Exposes the full-panel background draw data built in InitializeDrawData.
    /// </summary>
    internal TDrawDataAdvanced DdZoomPanel
    {
      get { return DrawSensXmY_MainZ; }
    }

    /// <summary> 
    /// Обязательная переменная конструктора.
    /// </summary>
    System.ComponentModel.IContainer components;

    #endregion
  }
}
