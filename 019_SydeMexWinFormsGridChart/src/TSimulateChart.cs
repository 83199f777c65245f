/*
 * Draws a small preview chart from made-up data onto a bitmap. InitForDimensionalChange draws
 * three square markers joined by a line, and Init gathers per-measure series settings from a
 * grid's settings pool, draws the axes and then one polyline with markers per series. Both create
 * a new bitmap and Graphics in _Image and _g, which DrawAxis and DrawSeries draw on, so one of
 * them must run first. Random is seeded from the series or point index, so the same size always
 * gives the same picture. GetImage returns the last drawn bitmap, or calls DrawImage when none
 * exists yet.
 */
namespace SydeMex.WinForms.GridChart
{
  using System;
  using System.Collections.Generic;
  using System.Drawing;
  using SydeMex.Common;
  using SydeMex.CommonChart;
  using System.Drawing.Drawing2D;

  internal partial class TSimulateChart
  {
    /// <summary>
    /// Replaced by each init; DrawAxis and DrawSeries draw through it.
    /// </summary>
    private Graphics _g;
    /// <summary>
    /// Static, so DrawSeries also uses it as the marker size whatever a given instance's Offset is.
    /// </summary>
    internal static int _offset = 10; //дефолтное значение велечины отступов
    public int Offset
    {
      get { return offset; }
      set { offset = value; }
    }
    /// <summary>
    /// Only length / 4 is used, in integer division: with 4, ticks reach 1 pixel to each side of
    /// the axis.
    /// </summary>
    private int _length = 4; //длина насечки
    private int offset = _offset; // отступ каждой области по ширине и высоте
    private Rectangle workspace;
    private List<TChartSettingSeries> list;
    private TOLAPChartSettingAppearance PlotSettings;
    private TChartSettingSeries PlotSeriesSettings;
    private Bitmap _Image;
    /// <summary>
    /// Multiplies every alpha computed in Colored; set through KoefTransparent.
    /// </summary>
    private float koefTransparent = 1f;

    public TSimulateChart()
    {
    }
    public TSimulateChart(List<TChartSettingSeries> AList, TOLAPChartSettingAppearance APlotsettings, TChartSettingSeries APlotSeriesSettings)
    {
      list = AList;
      PlotSettings = APlotsettings;
      PlotSeriesSettings = APlotSeriesSettings;
    }

    public Image Image
    {
      get { return GetImage(); }
    }

    public Image GetImage()
    {
      if (_Image == null)
        DrawImage();
      return _Image;
    }

    /// <summary>
    /// Alpha becomes Arg × original alpha × koefTransparent; for an opaque colour, Arg 0.15 and
    /// factor 1 this is 38.25, rounded to 38. It passes through RestrictInteger with bounds 0 and
    /// 255 because Color.FromArgb throws for alpha outside that range.
    /// </summary>
    private Color Colored(Color AColor, double Arg)
    {
      int res = Convert.ToInt32(Arg * AColor.A * koefTransparent);
      TCommon.RestrictInteger(ref res, 0, 255);
      return Color.FromArgb(res, AColor);
    }

    /// <summary>
    /// Default tint: an opaque colour gets alpha 51 when the factor is 1.
    /// </summary>
    private Color Colored(Color AColor)
    {
      return Colored(AColor, 0.2);
    }

    public float KoefTransparent
    {
      set { koefTransparent = value; }
    }

    /// <summary>
    /// Reuses the list and settings given to the three-argument constructor, so that constructor
    /// must have been used.
    /// </summary>
    internal void RefreshForDimensionalChange(Size ASize)
    {
      InitForDimensionalChange(ASize, list, PlotSettings, PlotSeriesSettings);
    }

    internal void InitForDimensionalChange(Size ASize, List<TChartSettingSeries> list, TOLAPChartSettingAppearance APlotsettings, TChartSettingSeries APlotSeriesSettings)
    {
      if (ASize.IsEmpty == true)
        return;

      _Image = new Bitmap(ASize.Width, ASize.Height);
      _g = Graphics.FromImage(_Image);
      _g.SmoothingMode = SmoothingMode.HighQuality;
      // With Offset 10 and a 200×100 size the workspace is (20, 20, 170, 70).
      workspace = new Rectangle(2 * Offset, 2 * Offset, ASize.Width - 3 * Offset, ASize.Height - 3 * Offset);
      _g.DrawRectangle(new Pen(Colored(APlotsettings.Background, 0.15)), new Rectangle(Point.Empty, new Size(ASize.Width, ASize.Height)));
      DrawAxis(ASize, Offset, _length);

      int cnt = 3;
      // Marker side is a ninth of the smaller workspace side: 70 / 3 / 3 = 7 in integer steps,
      // then held between 3 and the workspace width.
      double dim = Math.Min(workspace.Width, workspace.Height);
      dim = (int)dim / cnt / 3;
      TCommon.RestrictDouble(ref dim, 3, workspace.Width);
      Size si = new Size(Convert.ToInt32(dim), Convert.ToInt32(dim));
      TDrawData dr = new TDrawData(APlotSeriesSettings);
      dr.BorderColor = APlotSeriesSettings.Background;
      Region region = new Region();
      Point[] p = new Point[cnt];
      for (int i = 0; i < cnt; i++)
      {
        Random r = new Random((i + 1) * 2247599);
        // With three points, x is 0, width/2 and width; Restrict then uses the workspace size
        // minus the marker size as its upper bounds.
        p[i] = new Point(i * workspace.Width / (cnt - 1), r.Next(2, Math.Max(2, workspace.Height)));
        TCommon.Restrict(ref p[i], 0, 0, workspace.Width - si.Width, workspace.Height - si.Height);
        dr.Rect = new Rectangle(p[i], si);
        TDrawRouting.DrawBackground(_g, dr);
        // Each point moves to its marker's centre, so the connecting line runs from centre to
        // centre.
        p[i].Offset((int)dim / 2, (int)dim / 2);
        // A new Region covers everything, and excluding each marker leaves a clip that keeps the
        // line off the markers.
        region.Exclude(dr.Rect);
      }
      _g.Clip = region;
      _g.DrawLines(new Pen(APlotSeriesSettings.Background), p);
      _g.ResetClip();
    }

    internal void Init(TChartsInternalGrid AGrid, Size ASize, TMeasureGroup AChartArea)
    {
      // Returns before touching _Image when either side is zero, so the previous picture stays.
      if (ASize.Width == 0 || ASize.Height == 0)
        return;

      TOLAPChartSettingAppearance APlotsettings = AGrid.SettingsPool.GetPlotSettingsFor(AChartArea);
      List<TChartSettingSeries> list = new List<TChartSettingSeries>();
      foreach (TMeasure item in AChartArea)
        list.Add(AGrid.SettingsPool.GetPlotSeriesSettingsFor(item));

      if (ASize.IsEmpty == true)
        return;

      _Image = new Bitmap(ASize.Width, ASize.Height);
      _g = Graphics.FromImage(_Image);
      workspace = new Rectangle(2 * Offset, 2 * Offset, ASize.Width - 4 * Offset, ASize.Height - 4 * Offset);
      _g.DrawRectangle(new Pen(Colored(APlotsettings.Background, 0.15)), new Rectangle(Point.Empty, new Size(ASize.Width, ASize.Height)));

      DrawAxis(ASize, Offset, _length);
      // DrawAxis has already run in bitmap coordinates; moving the origin to the workspace's
      // bottom-left lets DrawSeries use negative y for points above the baseline.
      _g.TranslateTransform(workspace.Location.X, workspace.Location.Y + workspace.Height);
      DrawSeries(ASize, workspace, APlotsettings, list);
    }

    /// <summary>
    /// Draws the y axis at x = Offset and the x axis at y = height − Offset, with ticks every fifth
    /// of the height and width. Positions use the Offset property; the offset argument only feeds
    /// the size check.
    /// </summary>
    public void DrawAxis(Size s, int offset, int length)
    {

      if (s.Width < 2 * offset || s.Height < 2 * offset)
        return;

      // Height 100 with Offset 10 gives h = 20, and ticks at 20, 40 and 60 above the baseline,
      // since the loop stops before 80.
      int h = Convert.ToInt32(s.Height / 5.0);
      if (h == 0)
        return;

      Pen p = new Pen(Colored(Color.Black, 0.4));
      _g.DrawLine(p, Offset, Offset, Offset, s.Height - Offset);
      _g.DrawLine(p, Offset, s.Height - Offset, s.Width - Offset, s.Height - Offset);

      int i = h;
      while (i < s.Height - 2 * Offset)
      {
        _g.DrawLine(p, Convert.ToInt32(Offset - length / 4), s.Height - (Offset + i), Convert.ToInt32(Offset + length / 4), s.Height - (Offset + i));
        i = i + h;
      }
      h = Convert.ToInt32(s.Width / 5.0);
      i = h;
      while (i < s.Width - 2 * Offset)
      {
        _g.DrawLine(p, Offset + i, Convert.ToInt32(s.Height - Offset - length / 4), Offset + i, Convert.ToInt32(s.Height - Offset + length / 4));
        i = i + h;
      }
    }

    public void DrawSeries(Size s, Rectangle workspace, TOLAPChartSettingAppearance tpSettings, List<TChartSettingSeries> series)
    {
      Size sizeLabel = new Size(_offset, _offset); // Using _offset as label size
      for (int i = 0; i < series.Count; i++)
      {
        Random r = new Random((i + 1) * 2247599);
        // For a width of 160, width/50 rounds to 3, so Next(2, 3) gives cnt 2, and three points
        // are drawn with x at 0, 80 and 160.
        int cnt = r.Next(2, Math.Max(3, Convert.ToInt32(workspace.Width / 50.0)));

        Point[] p = new Point[cnt + 1];
        int plotstep = Convert.ToInt32(workspace.Width / cnt);
        for (int j = 0; j < p.Length; j++)
          p[j] = new Point((j * plotstep), r.Next(Math.Min(-1, -workspace.Height), 0));
        _g.DrawLines(new Pen(Colored(series[i].Background, 0.15), 2), p);

        // draw markers
        for (int j = 0; j < p.Length; j++)
        {
          _g.FillRectangle(new SolidBrush(Colored(series[i].Background, 0.1)), p[j].X - sizeLabel.Width / 2, p[j].Y - sizeLabel.Height / 2, sizeLabel.Width, sizeLabel.Height);
          _g.DrawRectangle(new Pen(Colored(series[i].BorderColor, 0.2)), p[j].X - sizeLabel.Width / 2, p[j].Y - sizeLabel.Height / 2, sizeLabel.Width, sizeLabel.Height);
        }
      }
    }
  }
}
