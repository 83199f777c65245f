/*
 * Builds a legend picture for export from the chart's color, size, shape and details axes. The
 * constructor turns each occupied axis into a header entry followed by item entries
 * (TDrawDataAdvanced) and gathers them in _drawdatas. It then gives every entry a common width,
 * stacks them top to bottom, and paints them once into a bitmap. The glyph draws nothing later:
 * callers read the finished bitmap through Image, and Width and Height report its size. When no
 * axis has content there is no bitmap, and both sizes are zero.
 */
using System.Collections.Generic;
using SydeMex.Common;
using SydeMex.WinForms;
using System.Drawing;
using System;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// The whole output of this glyph is produced during construction, so the image does not follow
    /// later changes to the chart's axes or settings.
    /// </summary>
    internal class TExportLegend : TPTGlyphContainer
    {

        #region PRIVATE FIELDS
        /// <summary>
        /// Legend picture painted by the constructor; it stays null when no entry was collected.
        /// </summary>
        private Bitmap _Image;
        private TOLAPChart _Grid;
        /// <summary>
        /// Entries in drawing order: for each axis, its header row followed by its item rows.
        /// Layout later assigns each entry its final Rect.
        /// </summary>
        private List<TDrawDataAdvanced> _drawdatas;
        #endregion

        #region PUBLIC PROPERTIES
        /// <summary>
        /// Returns the legend bitmap, or null when the color, size, shape and details axes are all
        /// empty.
        /// </summary>
        public Image Image
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return _Image; }
        }
        #endregion
        #region PUBLIC incarnation METHODS

        /// <summary>
        /// Collects the entries and renders them in a single pass, reading AOptions and the grid's
        /// current axis layout only here.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TExportLegend(TChartsInternalGrid AChartGrid, TExportOptions AOptions):base(AChartGrid)
        {
            TDrawDataAdvanced drawone;
            TMeasure m;
            THierarchy h;
            TDrawDataAdvanced drawdetailstext;

            TOLAPDockPanelChart pan;

            _Grid = Parent.GridChart;
            _drawdatas = new List<TDrawDataAdvanced>();
            
            drawone = null;
            m = null;
            h = null;
            drawdetailstext = null;
            // drawtest is never added to the list; its Constrains supply the outer padding used in
            // layout, and it later paints the background of the whole image.
            TDrawDataAdvanced drawtest = new TDrawDataAdvanced(AOptions.ModificatorContainer);
            pan = (TOLAPDockPanelChart)_Grid.OLAPDockPanel;

            // COLOR
            if (_Grid.AxesLayout.fColorAxisItem != null)
            {
                // The axis item is tested both as a measure and as a hierarchy; the result picks
                // which modificator settings style the header row.
                m = _Grid.AxesLayout.fColorAxisItem as TMeasure;
                h = _Grid.AxesLayout.fColorAxisItem as THierarchy;
                if (m != null)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorMeasure);
                    
                }
                if (h != null)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorHierarchy);
                }
                // Provisional rect only; the layout pass below overwrites it with the stacked
                // position.
                drawone.Rect = new Rectangle(0, 0, 32767, 32767);
                drawone.TextSTART = _Grid.AxesLayout.fColorAxisItem.DisplayName;
                _drawdatas.Add(drawone);
            }
            if (_Grid.AxesLayout.fColorAxisItem != null)
            {
                // Item rows for a color hierarchy come from the controls in the Color place box of
                // the dock panel's modificator settings.
                TAddonPlaceBox c = pan.ModificatorsSettings.List.Dict[TAddonType.Color];
                TSettings set2 = null;
                m = _Grid.AxesLayout.fColorAxisItem as TMeasure;
                h = _Grid.AxesLayout.fColorAxisItem as THierarchy;
                if (m != null)
                {
                    // range supplies the captions: range[0] labels the gradient strip, and range[i
                    // + 1] labels each later row, so it must hold one more item than the number of
                    // swatches built below.
                    List<SydeMex.Common.IDescriptionable> range = TAPSIMPLEAddonSettingsGradient.GetDescriptionableList(_Grid, m);
                    TGradientColor gcolor = AChartGrid.ColorsPool.GetGradientColor(m, _Grid.OLAPChartSettings.Chart.PaletteKindGradient);
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorMeasure);
                    drawone.Gradient = gcolor;
                    drawone.TextSTART = range[0].DisplayName;
                    drawone.FillType = TFillType.TGradient;
                    _drawdatas.Add(drawone);

                    // A GradientHV gradient adds only a second captioned gradient row; any other
                    // gradient type adds one solid swatch per color step.
                    if (gcolor.GradientType == TGradientType.GradientHV)
                    {
                        drawone = new TDrawDataAdvanced(AOptions.ModificatorMeasure);                      
                        drawone.TextSTART = range[1].DisplayName;
                        drawone.FillType = TFillType.TGradient;
                        _drawdatas.Add(drawone);
                    }
                    else
                    {
                        // Builds Colors.Length - 1 swatches. With 3 colors, i runs through 0 and
                        // 1: swatch 0 shows Colors[0] with caption range[1], and swatch 1 shows
                        // Colors[1] with caption range[2]; the last color gets no swatch of its
                        // own.
                        for (int i = 0; i < gcolor.Colors.Length - 1; i++)
                        {
                            drawone = new TDrawDataAdvanced(AOptions.ModificatorMeasure);
                            drawone.TextSTART = range[i + 1].DisplayName;
                            // A 16 x 16 solid square becomes the row's icon.
                            Bitmap Image = new Bitmap(16, 16);
                            Graphics GraphicImage = Graphics.FromImage(Image);
                            GraphicImage.FillRectangle(new SolidBrush(gcolor.Colors[i]), new Rectangle(0, 0, 16, 16));
                            drawone.Image = Image;
                            GraphicImage.Dispose();
                            _drawdatas.Add(drawone);

                        }
                    }
                        
                }
                if (h != null)
                {
                    set2 = AOptions.ModificatorHierarchy;
                    // Each control is cast to TAPSIMPLEAddonSettingsColor, so this box must hold
                    // only that kind of control.
                    foreach (IAPContainer a in c.APControls)
                    {
                        TAPSIMPLEAddonSettingsColor obj = (TAPSIMPLEAddonSettingsColor)a;
                        drawone = new TDrawDataAdvanced(set2);
                        if (string.IsNullOrEmpty(a.DrawData.DrawingText))
                        {
                            // An empty caption is replaced by a single space rather than skipped,
                            // so the control's image still gets its own row.
                            drawone.TextSTART = " ";
                        }
                        else
                        {
                            drawone.TextSTART = a.DrawData.DrawingText;
                        }
                        drawone.Image = a.DrawData.Image;
                        _drawdatas.Add(drawone);
                    }
                }
            }

            // SIZE
            if (_Grid.AxesLayout.fSizeAxisItem != null)
            {
                m = _Grid.AxesLayout.fSizeAxisItem as TMeasure;
                h = _Grid.AxesLayout.fSizeAxisItem as THierarchy;
                if (m != null)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorMeasure);
                 }
                if (h != null)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorHierarchy);
                }
                drawone.TextSTART = _Grid.AxesLayout.fSizeAxisItem.DisplayName;
                _drawdatas.Add(drawone);
            }
            if (_Grid.AxesLayout.fSizeAxisItem != null)
            {
                // Size items come from the Size place box. They are added only when the axis item
                // is a measure or a hierarchy, which picks their style.
                TAddonPlaceBox c = pan.ModificatorsSettings.List.Dict[TAddonType.Size];
                TSettings set = null;
                m = _Grid.AxesLayout.fSizeAxisItem as TMeasure;
                h = _Grid.AxesLayout.fSizeAxisItem as THierarchy;
                if (m != null)
                {
                    set = AOptions.ModificatorMeasure;
                }
                if (h != null)
                {
                    set = AOptions.ModificatorHierarchy;
                }
                if (set != null)
                {
                    foreach (IAPContainer a in c.APControls)
                    {
                        TAPSIMPLEAddonSettingsSize obj = (TAPSIMPLEAddonSettingsSize)a;
                        drawone = new TDrawDataAdvanced(set);
                        if (string.IsNullOrEmpty(a.DrawData.DrawingText))
                        {
                            drawone.TextSTART = " ";
                        }
                        else
                        {
                            drawone.TextSTART = a.DrawData.DrawingText;
                        }
                        drawone.Image = a.DrawData.Image;
                        _drawdatas.Add(drawone);
                    }
            
                }
            }

            // SHAPE
            if (_Grid.AxesLayout.fShapeAxisItem != null)
            {
                m = _Grid.AxesLayout.fShapeAxisItem as TMeasure;
                h = _Grid.AxesLayout.fShapeAxisItem as THierarchy;
                if (m != null)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorMeasure);
                }
                if (h != null)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorHierarchy);
                }
                drawone.TextSTART = _Grid.AxesLayout.fShapeAxisItem.DisplayName;
                _drawdatas.Add(drawone);
            }
            if (_Grid.AxesLayout.fShapeAxisItem != null)
            {
                // Shape items come from the Shape place box, one row per control, each carrying
                // that control's caption and image.
                TAddonPlaceBox c = pan.ModificatorsSettings.List.Dict[TAddonType.Shape];
                TSettings set = null;
                m = _Grid.AxesLayout.fShapeAxisItem as TMeasure;
                h = _Grid.AxesLayout.fShapeAxisItem as THierarchy;
                if (m != null)
                {
                    set = AOptions.ModificatorMeasure;
                }
                if (h != null)
                {
                    set = AOptions.ModificatorHierarchy;
                }
                foreach (IAPContainer a in c.APControls)
                {
                    TAPSIMPLEAddonSettingsShape obj = (TAPSIMPLEAddonSettingsShape)a;
                    drawone = new TDrawDataAdvanced(set);
                    if (string.IsNullOrEmpty(a.DrawData.DrawingText))
                    {
                        drawone.TextSTART = " ";
                    }
                    else
                    {
                        drawone.TextSTART = a.DrawData.DrawingText;
                    }
                    drawone.Image = a.DrawData.Image;
                    _drawdatas.Add(drawone);
                }
            }

            // DETAILS
            if (_Grid.AxesLayout.fDetailsAxis.Count > 0)
            {
                // Details get a custom-styled caption row from TCommonGC, then one
                // hierarchy-styled row per hierarchy on the details axis; no place-box controls
                // are involved here.
                drawdetailstext = new TDrawDataAdvanced(AOptions.ModificatorCustom);
                drawdetailstext.TextSTART = TCommonGC.GetTextChangerBy(TAddonType.Details);
                _drawdatas.Add(drawdetailstext);
                foreach (THierarchy a in _Grid.AxesLayout.fDetailsAxis)
                {
                    drawone = new TDrawDataAdvanced(AOptions.ModificatorHierarchy);
                    drawone.TextSTART = a.DisplayName;
                    _drawdatas.Add(drawone);
                }
            }

            // With nothing to show, _Image stays null, so Width and Height report 0.
            if(_drawdatas.Count == 0)
            {
                _Image = null;
                return;
            }
            Padding Constrains = drawtest.Constrains;
            int w = 0;
            int h1 = 0;
            // The row width is the largest of each row's MinSize width and its text width plus its
            // own and the outer horizontal padding. For example, with an outer padding of 4 and
            // row padding of 6, a widest caption of 100 gives w = 110 when no MinSize is wider.
            foreach (TDrawDataAdvanced a in _drawdatas)
            {
                w = Math.Max(w, a.MinSize.Width);
                w = Math.Max(w, a.StringOnce.Width + a.Constrains.Horizontal + Constrains.Horizontal);
            }
            // Continuing the example: 110 + 4 + 4 = 118, the width shared by every row.
            w += 4 + Constrains.Horizontal;
            // Rows start inside the outer padding, at (Left, Top).
            Rectangle r = new Rectangle(Constrains.Left, Constrains.Top, w, 0);

            // Stacks the rows in list order, each as tall as its MinSize height; h1 sums those
            // heights, so three rows of 20 place rows at Top, Top + 20 and Top + 40 and give h1 =
            // 60.
            foreach (TDrawDataAdvanced a in _drawdatas)
            {
                r.Height = a.MinSize.Height;
                a.Rect = r;
                r.Y += r.Height;
                h1 += r.Height;
            }
            // Final image size: in the example the width becomes 118 + 4 = 122, and the height is
            // 60 plus the outer vertical padding.
            w += Constrains.Horizontal;
            h1 += Constrains.Vertical;
            drawtest.Rect = new Rectangle(0, 0, w, h1);

            // The bitmap is one pixel larger than the measured size in each direction.
            _Image = new Bitmap(w + 1, h1 + 1);
            Graphics g = Graphics.FromImage(_Image);

            // The whole-image background is painted first; each row then paints its own background
            // and text over it, in list order.
            TDrawRouting.DrawBackground(g, drawtest);
            foreach (TDrawDataAdvanced a in _drawdatas)
            {
                // Called after layout, once each row has its final Rect.
                a.RefreshStringLimited();
                var b = a.StringLimit;
                TDrawRouting.DrawBackground(g, a);
                DrawText(g, a);
            }
        }

        #endregion

        /// <summary>
        /// Draws a row's caption. If the caption contains the gradient break symbol and splits into
        /// exactly two parts, the first part is drawn left-aligned in the left half of the row and
        /// the second right-aligned in the right half. Any other number of parts, or no break
        /// symbol, draws the caption as one piece.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawText(Graphics g, TDrawDataAdvanced drawdata)
        {
            if (drawdata.DrawingText.Contains(TAPSIMPLEAddonSettingsGradient.__BreakSymbolS))
            {
                string[] Strings = drawdata.DrawingText.Split(TAPSIMPLEAddonSettingsGradient.__BreakSymbol);
                if (Strings.Length != 2)
                {
                    TDrawRouting.DrawTextImage(g, drawdata);
                }
                else
                {
                    // The row's caption, rect and alignment are saved here and restored at the
                    // end, so the row leaves this method unchanged.
                    string old = drawdata.TextSTART;
                    Rectangle oldr = drawdata.Rect;
                    Rectangle r = drawdata.Rect;
                    StringAlignment oldalign = drawdata.AlignText;
                    // For example, a rect 120 wide gives halves at X and X + 60, each 60 wide; an
                    // odd width loses one pixel through integer division.
                    r.Width /= 2;
                    drawdata.Rect = r;
                    drawdata.TextSTART = Strings[0];
                    drawdata.AlignText = StringAlignment.Near;
                    TDrawRouting.DrawTextImage(g, drawdata);
                    r.X += r.Width;
                    drawdata.Rect = r;
                    drawdata.TextSTART = Strings[1];
                    drawdata.AlignText = StringAlignment.Far;
                    TDrawRouting.DrawTextImage(g, drawdata);
                    drawdata.AlignText = oldalign;
                    drawdata.TextSTART = old;
                    drawdata.Rect = oldr;
                }
            }
            else
            {
                TDrawRouting.DrawTextImage(g, drawdata);
            }
        }

        /// <summary>
        /// Shows a place box only when its axis has content. Color, size and shape boxes need an
        /// axis item, the details box needs at least one hierarchy, and any other type is hidden.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void CheckVisiblity(TAddonPlaceBox c)
        {
            switch (c.AddonType)
            {
                case TAddonType.Color:
                    c.Visible = _Grid.AxesLayout.fColorAxisItem != null;
                    break;
                case TAddonType.Size:
                    c.Visible = _Grid.AxesLayout.fSizeAxisItem != null;
                    break;
                case TAddonType.Shape:
                    c.Visible = _Grid.AxesLayout.fShapeAxisItem != null;
                    break;
                case TAddonType.Details:
                    c.Visible = _Grid.AxesLayout.fDetailsAxis.Count > 0;
                    break;
                default: c.Visible = false;
                    break;
            }
        }

        #region PUBLIC PROPERTIES

        /// <summary>
        /// Follows the bitmap's height, or 0 when there is none; the setter discards any value it
        /// is given.
        /// </summary>
        public override int Height
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { if (_Image != null) return _Image.Height; return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected set { }
        }

        /// <summary>
        /// The legend is always placed at the origin.
        /// </summary>
        public override int Left
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        public override int Top
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return 0; }
        }

        /// <summary>
        /// Follows the bitmap's width, or 0 when there is none; assignments are ignored.
        /// </summary>
        public override int Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { if (_Image != null) return _Image.Width; return 0; }
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            protected internal set { }
        }

        #endregion
        #region PUBLIC MAPPING METHODS

        /// <summary>
        /// Draws nothing; the legend's content is only available through Image.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public override void Draw(Graphics g, Rectangle Clip)
        {
        }

        #endregion
    }
}
