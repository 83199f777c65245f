/*
 * Renders a small sample chart picture into a bitmap. In one path, the three-argument constructor
 * stores series and plot settings, and GetImage lazily draws a 50 by 50 sample through
 * RefreshForDimensionalChange. In the other path, Init collects settings from a SliceChart's
 * settings pool and draws series lines. Both paths create a new bitmap and Graphics, frame the
 * bitmap, draw axes with DrawAxis, and then plot points whose heights come from Random instances
 * with fixed seeds, so the same inputs give the same picture every time. Colors pass through
 * GetTransparentColor, which scales their alpha by FKoefTransparent.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;
using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal partial class TSimulateChart
    {
        #region Variables

        /// <summary>
        /// Graphics on FImage, recreated each time a draw path makes a new bitmap. DrawAxis and
        /// DrawSeries draw through it, so they need InitForDimensionalChange or Init to have run
        /// first.
        /// </summary>
        Graphics FDst;
        /// <summary>
        /// Full tick length handed to DrawAxis; ticks reach length/4 pixels on each side of an
        /// axis, which is 1 for 4 because of integer division.
        /// </summary>
        int FLength = 4;
        /// <summary>
        /// Static default for FOffset and the marker size in DrawSeries. A change affects instances
        /// created afterwards and every later DrawSeries call.
        /// </summary>
        internal static int _offset = 10;
        /// <summary>
        /// Margin in pixels between the bitmap edge and the axes; the workspace starts at twice
        /// this value.
        /// </summary>
        int FOffset = _offset;
        Rectangle FWorkspace;
        List<TChartSettingSeries> FAList;
        TOLAPChartSettingAppearance FPlotsettings;
        TChartSettingSeries FPlotSeriesSettings;
        /// <summary>
        /// Multiplier on the alpha of every color produced by GetTransparentColor; the value 1
        /// leaves the per-call factors unchanged.
        /// </summary>
        float FKoefTransparent = 1;
        /// <summary>
        /// Cached picture. GetImage draws only while it is null, and each InitForDimensionalChange
        /// or Init call replaces it.
        /// </summary>
        Bitmap FImage;
        /// <summary>
        /// Seeds are (index + 1) times this constant, so each series or marker gets its own fixed
        /// random sequence and the picture can be reproduced.
        /// </summary>
        const int RandomSeedFactor = 2247599;

        #region Свойства

        /// <summary>
        /// Setting it neither redraws nor clears FImage; the new margin takes effect from the next
        /// Init or refresh.
        /// </summary>
        public int Offset
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FOffset;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FOffset = value;
            }
        }

        #endregion

        #endregion

        #region Constructor

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSimulateChart()
            : base()
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TSimulateChart(List<TChartSettingSeries> AList, TOLAPChartSettingAppearance APlotsettings, TChartSettingSeries APlotSeriesSettings)
            : base()
        {
            FAList = AList;
            FPlotsettings = APlotsettings;
            FPlotSeriesSettings = APlotSeriesSettings;
        }

        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Image GetImage()
        {
            // If any constructor setting is missing, DrawImage draws nothing and FImage stays
            // null. GetImage then returns null and tries again on the next call.
            if (FImage == null)
            {
                DrawImage();
            }
            return FImage;
        }

        public Image Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return GetImage(); }
        }

        /// <summary>
        /// Draws the sample of the series given to the constructor at the smallest preview size
        /// of a series list (50 by 50); without them no image is drawn.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void DrawImage()
        {
            if (FAList != null && FPlotsettings != null && FPlotSeriesSettings != null)
                RefreshForDimensionalChange(new Size(50, 50));
        }

        /// <summary>
        /// Alpha is b × a.A × FKoefTransparent, rounded: A 255, b 0.15 and koef 1 give 38.25, so
        /// 38. RestrictInteger gets the bounds 0 and 255, the range Color.FromArgb accepts, and the
        /// RGB of a is kept.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color GetTransparentColor(Color a, double b)
        {
            int c = Convert.ToInt32(b * a.A * FKoefTransparent);

            TCommon.RestrictInteger(ref c, 0, 255);

            return Color.FromArgb(c, a);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private Color Get0_2TransparentColor(Color a)
        {
            return GetTransparentColor(a, 0.2);
        }

        /// <summary>
        /// Write-only. It does not clear the cached FImage, so it changes only colors drawn after
        /// it is set.
        /// </summary>
        public float KoefTransparent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FKoefTransparent = value;
            }
        }

        /// <summary>
        /// Redraws at ASize with the settings given to the constructor, replacing FImage.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void RefreshForDimensionalChange(Size ASize)
        {
            InitForDimensionalChange(ASize, FAList, FPlotsettings, FPlotSeriesSettings);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void InitForDimensionalChange(Size ASize, List<TChartSettingSeries> list, TOLAPChartSettingAppearance APlotsettings, TChartSettingSeries APlotSeriesSettings)
        {
            // Size.IsEmpty is true only when width and height are both zero, so a size with a
            // single zero side gets past this check.
            if (ASize.IsEmpty)
                return;

            FImage = new Bitmap(ASize.Width, ASize.Height);
            FDst = Graphics.FromImage(FImage);
            FDst.SmoothingMode = SmoothingMode.HighQuality;
            // For the 50 by 50 sample with Offset 10, this is (20, 20, 20, 20).
            FWorkspace = new Rectangle(2 * Offset, 2 * Offset, ASize.Width - 3 * Offset, ASize.Height - 3 * Offset);

            // Framing background
            FDst.DrawRectangle(new Pen(GetTransparentColor(APlotsettings.Background, 0.15)),
                new Rectangle(Point.Empty, new Size(ASize.Width, ASize.Height))
            );

            // Draw axis
            DrawAxis(ASize, Offset, FLength);

            int cntChartCount = 3;
            // Integer division happens before the value becomes a double: a 20 by 20 workspace
            // gives 20/3/3 = 2. RestrictDouble then receives the bounds 3 and the workspace width.
            double chartWidthMax = Math.Min(FWorkspace.Width, FWorkspace.Height) / cntChartCount / 3;
            TCommon.RestrictDouble(ref chartWidthMax, 3, FWorkspace.Width);
            var chartSize = new Size(Convert.ToInt32(chartWidthMax), Convert.ToInt32(chartWidthMax));
            TDrawData rs = new TDrawData(APlotSeriesSettings);
            // The marker border uses the series background color.
            rs.BorderColor = APlotSeriesSettings.Background;

            // A new Region covers everything. Each marker rectangle is cut out of it, so the
            // joining line drawn under this clip does not cross the markers.
            Region overallRegion = new Region();
            Point[] points = new Point[cntChartCount];
            for (int s = 0; s < cntChartCount; s++)
            {
                var r = new Random((s + 1) * RandomSeedFactor);
                // X spreads the three markers evenly, at 0, 10 and 20 for width 20. Math.Max keeps
                // the upper bound at least 2, so Next(2, 2) returns 2 on a short workspace instead
                // of throwing.
                points[s] = new Point(s * FWorkspace.Width / (cntChartCount - 1), r.Next(2, Math.Max(2, FWorkspace.Height)));
                // Keeps the marker's top-left corner within the bounds given here: 0 up to the
                // workspace size minus the marker size.
                TCommon.Restrict(ref points[s], 0, 0, FWorkspace.Width - chartSize.Width, FWorkspace.Height - chartSize.Height);
                rs.Rect = new Rectangle(points[s], chartSize);
                TDrawRouting.DrawBackground(FDst, rs);

                // Moves the point to the marker center after the rectangle was drawn, so the line
                // joins the centers.
                points[s].Offset((int)chartWidthMax / 2, (int)chartWidthMax / 2);

                overallRegion.Exclude(rs.Rect);
            }

            FDst.Clip = overallRegion;
            FDst.DrawLines(new Pen(APlotSeriesSettings.Background), points);
            // Clears the marker clip so that later drawing on FDst is not clipped.
            FDst.ResetClip();
        }

        /// <summary>
        /// Draws sample lines for every measure in AChartArea, using the pool's plot settings for
        /// the area and its series settings for each measure.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Init(SliceChart AGrid, Size ASize, TMeasureGroup AChartArea)
        {
            if (ASize.Width == 0 || ASize.Height == 0)
                return;

            TOLAPChartSettingAppearance APlotsettings = AGrid.SettingsPool.GetPlotSettingsFor(AChartArea);
            List<TChartSettingSeries> list = new List<TChartSettingSeries>();
            foreach (TMeasure row in AChartArea)
                list.Add(AGrid.SettingsPool.GetPlotSeriesSettingsFor(row));

            if (ASize.IsEmpty)
                return;

            FImage = new Bitmap(ASize.Width, ASize.Height);
            FDst = Graphics.FromImage(FImage);
            // Unlike the sample path, this leaves 4 × Offset in each direction and sets no
            // smoothing mode.
            FWorkspace = new Rectangle(2 * Offset, 2 * Offset, ASize.Width - 4 * Offset, ASize.Height - 4 * Offset);

            // Framing background
            FDst.DrawRectangle(new Pen(GetTransparentColor(APlotsettings.Background, 0.15)),
                new Rectangle(Point.Empty, new Size(ASize.Width, ASize.Height))
            );

            // Draw axis
            DrawAxis(ASize, Offset, FLength);
            // Moves the origin to the workspace's bottom-left corner. DrawSeries relies on this,
            // because its negative y values then lie above that corner.
            FDst.TranslateTransform(FWorkspace.Location.X, FWorkspace.Location.Y + FWorkspace.Height);
            DrawSeries(ASize, FWorkspace, APlotsettings, list);
        }

        /// <summary>
        /// The early return checks the offset argument, but positions come from the Offset
        /// property. Example with 50 by 50, Offset 10 and length 4: the axes run from (10,10) to
        /// (10,40) and on to (40,40), and the step is 10, so y ticks fall at 30 and 20 and x ticks
        /// at 20 and 30.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawAxis(Size s, int offset, int length)
        {
            if (s.Width < 2 * offset ||
                s.Height < 2 * offset)
                return;

            int cnt = Convert.ToInt32(s.Height / 5.0);
            // A step of 0 would never advance i. Convert.ToInt32 rounds, so heights below 3 give
            // 0.
            if (cnt == 0)
                return;
            Pen pn = new Pen(GetTransparentColor(Color.Black, 0.4));
            FDst.DrawLine(pn, Offset, Offset, Offset, s.Height - Offset);
            FDst.DrawLine(pn, Offset, s.Height - Offset, s.Width - Offset, s.Height - Offset);
            int i = cnt;
            while (i < s.Height - 2 * Offset)
            {
                FDst.DrawLine(pn, Convert.ToInt32(Offset - length / 4), s.Height - (Offset + i), Convert.ToInt32(Offset + length / 4), s.Height - (Offset + i));
                i += cnt;
            }
            cnt = Convert.ToInt32(s.Width / 5.0);
            i = cnt;
            while (i < s.Width - 2 * Offset)
            {
                FDst.DrawLine(pn, Offset + i, Convert.ToInt32(s.Height - Offset - length / 4), Offset + i, Convert.ToInt32(s.Height - Offset + length / 4));
                i += cnt;
            }
        }

        /// <summary>
        /// Each row gets its own seeded Random. The point count is Next(2, max(3,
        /// round(width/50))), so for widths up to 174 it is 2, which gives 3 points. Y comes from
        /// [min(-1, -height), 0), a range that is never empty.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void DrawSeries(Size s, Rectangle workspace, TOLAPChartSettingAppearance tpSettings, List<TChartSettingSeries> series)
        {
            Size symbol = new Size(_offset, _offset);
            for (int row = 0; row < series.Count; row++)
            {
                Random r = new Random((row + 1) * RandomSeedFactor);
                int countOfPoint = r.Next(2, Math.Max(3, Convert.ToInt32(workspace.Width / 50.0)));
                Point[] points = new Point[countOfPoint + 1];
                // Integer division: for width 100 and 2 segments the step is 50, so x runs 0, 50,
                // 100. For width 101 the step is still 50.
                int w = Convert.ToInt32(workspace.Width / countOfPoint);
                for (int i = 0; i < points.Length; i++)
                {
                    points[i] = new Point(i * w, r.Next(Math.Min(-1, -workspace.Height), 0));
                }
                FDst.DrawLines(new Pen(GetTransparentColor(series[row].Background, 0.15), 2.0f), points);

                for (int i = 0; i < points.Length; i++)
                {
                    // Each point gets a square of _offset pixels centered on it, filled at 10% of
                    // the series background alpha and outlined at 20% of the border color alpha.
                    FDst.FillRectangle(new SolidBrush(GetTransparentColor(series[row].Background, 0.1)),
                        points[i].X - symbol.Width / 2, points[i].Y - symbol.Height / 2, symbol.Width, symbol.Height);
                    FDst.DrawRectangle(new Pen(Get0_2TransparentColor(series[row].BorderColor)),
                        points[i].X - symbol.Width / 2, points[i].Y - symbol.Height / 2, symbol.Width, symbol.Height);
                }
            }
        }
    }
}
