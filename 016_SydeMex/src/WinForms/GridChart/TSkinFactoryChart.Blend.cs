/*
 * Builds one complete skin for the OLAP chart control and its surrounding grid, toolbar, docking
 * and pivot panels by writing fixed colours, gradients, light effects, fonts, paddings and corner
 * radii into a single settings object. CreateBlendSkin gets that object from GetSettings for the
 * given chart, then fills five groups in a fixed order: chart, control, dock, grid and pivot
 * appearance. Most styles are new objects that are fully filled and then attached. A few hover and
 * drag styles already on the object are edited in place, so their nested members must already
 * exist. SetSelectAndFocused receives the finished object last, and that same object is returned.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// Class for creating default default chart skin.
    /// </summary>
    internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChartbase, TSettingsFullChart>
    {
        /// <summary>
        /// Forms the style for OLAPChart.
        /// </summary>
        /// <param name="aParent">OLAPChart for which to create a style.</param>
        /// <returns>Created style.</returns>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        TSettingsAll CreateBlendSkin(TOLAPChartbase aParent)
        {
            // Every assignment below writes into the settings object returned here, and the same
            // object is returned at the end. Nested members such as Gradient, InnerLight, Radiuses
            // and Label's owner are written through directly, so they must already be non-null on
            // it.
            TSettingsFullChart aTSet = GetSettings(aParent);

            //OLAPChartSettings------------------------------------------------------------------------------
            //AxisX-------------------------------------------------------------------------
            aTSet.OLAPChartSettings.AxisX.Background = Color.FromArgb(140, 140, 140);
            // An alpha of 0 makes this fully transparent, so no border shows even though RGB is
            // white. The same pattern recurs throughout to hide a part without removing the
            // setting.
            aTSet.OLAPChartSettings.AxisX.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // Axis X and axis Y each get their own label object, so later changes to one do not
            // show up on the other.
            SydeMex.CommonChart.TSettingDirectedArbitrary aTSettingDirectedArbitrary1 = new SydeMex.CommonChart.TSettingDirectedArbitrary();
            // The X label is a new object, so none of the label values GetSettings may have set on
            // AxisX carry over. Everything the label needs, alignment, font, colour and angle, is
            // set here before it is attached.
            aTSettingDirectedArbitrary1.AlignLine = StringAlignment.Center;
            aTSettingDirectedArbitrary1.AlignText = StringAlignment.Center;
            // The last argument is the gdiCharSet of the Font constructor. Fonts built with the
            // shorter constructor further down pass no charset and get the default.
            aTSettingDirectedArbitrary1.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // Light grey 211 text sits on the axis background of grey 140 set just above, a gap of
            // 71 per channel. If the axis background gets lighter, this label colour needs
            // checking too, or the labels lose contrast.
            aTSettingDirectedArbitrary1.ForeColor = Color.FromArgb(211, 211, 211);
            // Labels on X are turned 90 degrees and Y labels stay horizontal (0). Only the angle
            // differs between the two axes.
            aTSettingDirectedArbitrary1.TextAngle = 90;
            // The label is attached only after all its fields are set, so AxisX never holds a
            // half-built label. This assignment replaces whatever label object the axis held
            // before.
            aTSet.OLAPChartSettings.AxisX.Label = aTSettingDirectedArbitrary1;
            // TitleShow is set on each axis separately. Changing one axis to another TShowMode
            // value leaves the other axis unchanged.
            aTSet.OLAPChartSettings.AxisX.TitleShow = TShowMode.smShow;
            //AxisX-------------------------------------------------------------------------
            //AxisY-------------------------------------------------------------------------
            aTSet.OLAPChartSettings.AxisY.Background = Color.FromArgb(140, 140, 140);
            aTSet.OLAPChartSettings.AxisY.BorderColor = Color.FromArgb(0, 255, 255, 255);
            SydeMex.CommonChart.TSettingDirectedArbitrary aTSettingDirectedArbitrary2 = new SydeMex.CommonChart.TSettingDirectedArbitrary();
            aTSettingDirectedArbitrary2.AlignLine = StringAlignment.Center;
            aTSettingDirectedArbitrary2.AlignText = StringAlignment.Center;
            // A second Font object is built rather than reusing the X label's font. Each label
            // therefore holds its own font instance, and replacing one leaves the other in place.
            aTSettingDirectedArbitrary2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettingDirectedArbitrary2.ForeColor = Color.FromArgb(211, 211, 211);
            // The value 0 uses the same units as the 90 given to the X label. Any other angle can
            // be set here without touching axis X.
            aTSettingDirectedArbitrary2.TextAngle = 0;
            aTSet.OLAPChartSettings.AxisY.Label = aTSettingDirectedArbitrary2;
            aTSet.OLAPChartSettings.AxisY.TitleShow = TShowMode.smShow;
            //AxisY-------------------------------------------------------------------------
            aTSet.OLAPChartSettings.Background = Color.FromArgb(236, 233, 216);
            // The whole chart gets an opaque black frame, while both axis borders above are hidden
            // with alpha 0. Only the outer frame shows as a line.
            aTSet.OLAPChartSettings.BorderColor = Color.FromArgb(0, 0, 0);
            //Chart-------------------------------------------------------------------------
            aTSet.OLAPChartSettings.Chart.Background = Color.FromArgb(100, 100, 100);
            aTSet.OLAPChartSettings.Chart.BorderColor = Color.FromArgb(100, 100, 100);
            // With gtUsual the fill is plain, yet a gradient is still stored next to it. The
            // gradient's colours and positions pair up by index.
            aTSet.OLAPChartSettings.Chart.FillType = TFillType.gtUsual;
            // A new TGradientColor replaces any gradient the plot area held before. It is filled
            // completely, colours then positions, before it is attached.
            TGradientColor aTGradientColor1 = new TGradientColor();
            // The second stop is transparent white, so the gradient fades from opaque black to
            // nothing.
            aTGradientColor1.Colors = new Color[] {
        Color.FromArgb(0, 0, 0),
        Color.FromArgb(0, 255, 255, 255)};
            // Positions pair with Colors index by index and run from 0 to 1 in ascending order.
            // Adding a colour needs a matching position at the same index.
            aTGradientColor1.Positions = new float[] {
        0F,
        1F};
            // This assignment attaches the gradient object itself. Both arrays were filled before
            // it, so the plot never holds a gradient whose colour and position counts differ.
            aTSet.OLAPChartSettings.Chart.Gradient = aTGradientColor1;
            // The horizontal and vertical hatch lines each get their own TSettingLine, even though
            // both are the same grey dashed style.
            SydeMex.CommonChart.TSettingLine aTSettingLine1 = new SydeMex.CommonChart.TSettingLine();
            // Worked numbers: silver 192 hatch lines on the grey 100 plot differ by 92 per
            // channel, much brighter than the 120 interlace bands. The grid lines therefore stand
            // out above the bands.
            aTSettingLine1.Color = Color.FromArgb(192, 192, 192);
            aTSettingLine1.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            aTSettingLine1.Show = true;
            aTSet.OLAPChartSettings.Chart.HatchHorizontal = aTSettingLine1;
            SydeMex.CommonChart.TSettingLine aTSettingLine2 = new SydeMex.CommonChart.TSettingLine();
            aTSettingLine2.Color = Color.FromArgb(192, 192, 192);
            aTSettingLine2.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            aTSettingLine2.Show = true;
            aTSet.OLAPChartSettings.Chart.HatchVertical = aTSettingLine2;
            // Interlaced bands run vertically with the given colour, and the first band drawn is
            // not an odd one (InterlaceOddFirst false).
            aTSet.OLAPChartSettings.Chart.Interlace = true;
            // Worked numbers: interlace 120 against plot background 100 is a step of 20 per
            // channel, so each alternate band is only faintly lighter than the plot.
            aTSet.OLAPChartSettings.Chart.InterlaceColor = Color.FromArgb(120, 120, 120);
            // adVertical is the direction given to the bands. The hatch lines above are set for
            // both directions regardless of this value.
            aTSet.OLAPChartSettings.Chart.InterlaceDirection = SydeMex.CommonChart.TAxisDirection.adVertical;
            aTSet.OLAPChartSettings.Chart.InterlaceOddFirst = false;

            // The layer and its bar settings are built as separate objects. The bar object is
            // attached to the layer before the layer goes on the chart, so the chart receives a
            // complete layer in one assignment.
            SydeMex.CommonChart.TChartSettingLayer aTLayer = new SydeMex.CommonChart.TChartSettingLayer();
            SydeMex.CommonChart.TChartSettingAllBars aTBar = new SydeMex.CommonChart.TChartSettingAllBars();
            // Worked numbers: LeftMargin 5 plus RightMargin 5 equals Margin 10. Keep the three
            // consistent if one of them changes.
            aTBar.ColumnWidth = 90;
            aTBar.LeftMargin = 5;
            aTBar.Margin = 10;
            aTBar.RightMargin = 5;

            // The bar object is attached only after all four of its values are set.
            aTLayer.AllBars = aTBar;
            // The bar settings are set on the layer, but the layer's default view is the point
            // view.
            aTLayer.ChartView = SydeMex.CommonChart.TChartView.pvPoint;
            // LayerSettings is replaced as a whole, so any layer values GetSettings placed on the
            // chart are discarded, not merged.
            aTSet.OLAPChartSettings.Chart.LayerSettings = aTLayer;

            // No series colours are assigned anywhere in this method. Only this palette kind is
            // chosen for them.
            aTSet.OLAPChartSettings.Chart.PaletteType = SydeMex.CommonChart.TPaletteKind.excel;
            // Shadow: semi-transparent grey (alpha 140) fading to transparent white over
            // WidthPixel 3, shifted by 2 pixels right and down.
            TGradientColorMarginal aTGradientColorMarginal1 = new TGradientColorMarginal();
            // The shadow's first colour is grey 146 at alpha 140. The second is white at alpha 0,
            // so the shadow fades to nothing at its outer end.
            aTGradientColorMarginal1.Colors = new Color[] {
        Color.FromArgb(140, 146, 146, 146),
        Color.FromArgb(0, 255, 255, 255)};
            // The shadow is moved 2 pixels in x and y, one pixel less than the WidthPixel of 3 set
            // below.
            aTGradientColorMarginal1.Offset = new Point(2, 2);
            aTGradientColorMarginal1.Positions = new float[] {
        0F,
        1F};
            // A WidthPixel of 3 gives the shadow fade its width in pixels. The shadow object is
            // attached only after this last field is set.
            aTGradientColorMarginal1.WidthPixel = 3;
            aTSet.OLAPChartSettings.Chart.Shadow = aTGradientColorMarginal1;
            // ShowShadow must be true for the shadow just stored to be used.
            aTSet.OLAPChartSettings.Chart.ShowShadow = true;
            // The zero line gets its own TSettingLine rather than sharing one with the hatch
            // lines, so it can keep a different colour.
            SydeMex.CommonChart.TSettingLine aTSettingLine3 = new SydeMex.CommonChart.TSettingLine();
            // The zero line is the one orange line among the grey dashed ones. Show is true, so it
            // is drawn by default.
            aTSettingLine3.Color = Color.FromArgb(255, 165, 0);
            aTSettingLine3.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            aTSettingLine3.Show = true;
            aTSet.OLAPChartSettings.Chart.ZeroLine = aTSettingLine3;
            //Chart-------------------------------------------------------------------------
            SydeMex.CommonChart.TSettingLine aTSettingLine4 = new SydeMex.CommonChart.TSettingLine();
            // The cross line repeats the silver 192 dashed style of the hatch lines. Turning it on
            // later gives a line that matches the grid.
            aTSettingLine4.Color = Color.FromArgb(192, 192, 192);
            aTSettingLine4.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
            // The cross line is configured but Show is false, so it stays hidden until switched
            // on.
            aTSettingLine4.Show = false;
            aTSet.OLAPChartSettings.CrossAppearance = aTSettingLine4;
            // The outer chart fill mode is gtUsual, the same as the plot area. The gradient built
            // next repeats the plot's black-to-transparent pair in a separate instance.
            aTSet.OLAPChartSettings.FillType = TFillType.gtUsual;
            // A separate TGradientColor is used here rather than the plot's aTGradientColor1, so
            // the outer gradient and the plot gradient can be changed independently.
            TGradientColor aTGradientColor2 = new TGradientColor();
            aTGradientColor2.Colors = new Color[] {
        Color.FromArgb(0, 0, 0),
        Color.FromArgb(0, 255, 255, 255)};
            aTGradientColor2.Positions = new float[] {
        0F,
        1F};
            // The outer gradient is attached after both its arrays are filled, following the same
            // order used for every gradient in this method.
            aTSet.OLAPChartSettings.Gradient = aTGradientColor2;
            // Min 0.3 stays below Max 1.25, and CountRange is 5. Keep Min below Max when changing
            // either.
            SydeMex.CommonChart.TChartSettingModifiers aTChartSetting = new SydeMex.CommonChart.TChartSettingModifiers();
            // Worked numbers: the span from Min 0.3 to Max 1.25 is 0.95. Divided by CountRange 5
            // that is 0.19 per range.
            aTChartSetting.CountRange = 5;
            aTChartSetting.Max = 1.25F;
            aTChartSetting.Min = 0.3F;
            // The whole modifier object is replaced rather than edited in place, so any other
            // fields on TChartSettingModifiers take the defaults of a new instance.
            aTSet.OLAPChartSettings.ModifiersSettings = aTChartSetting;
            // Selection background has alpha 170, so content under the selection stays partly
            // visible.
            aTSet.OLAPChartSettings.Selection.Background = Color.FromArgb(170, 220, 220, 220);
            // The selection border is opaque grey 169, while the fill above is translucent, so the
            // outline stays sharp over whatever is under the selection.
            aTSet.OLAPChartSettings.Selection.BorderColor = Color.FromArgb(169, 169, 169);
            // gtToBottom selects the top-to-bottom fill direction for the three-stop gradient that
            // follows, unlike the plain gtUsual used for the plot.
            aTSet.OLAPChartSettings.Selection.FillType = TFillType.gtToBottom;
            TGradientColor aTGradientColor3 = new TGradientColor();
            // The middle stop at 0.508547 is the least transparent point (alpha 30 against 135 and
            // 115 at the ends), giving a clearer band near the centre.
            aTGradientColor3.Colors = new Color[] {
        Color.FromArgb(135, 219, 218, 211),
        Color.FromArgb(30, 172, 168, 153),
        Color.FromArgb(115, 219, 218, 211)};
            // Three positions match the three colours above index for index. The middle one,
            // 0.508547, sits just below the vertical centre.
            aTGradientColor3.Positions = new float[] {
        0F,
        0.508547F,
        1F};
            // Selection is an existing object, so only its Gradient member is replaced here. Its
            // Background, BorderColor and FillType were written in place just above.
            aTSet.OLAPChartSettings.Selection.Gradient = aTGradientColor3;
            // The outer glow is 7 pixels wide, starts at black with alpha 50 and fades to
            // transparent, offset by 2 pixels.
            TGradientColorMarginal aTGradientColorMarginal2 = new TGradientColorMarginal();
            // The glow starts at black with alpha 50 and ends at transparent white, so the glow
            // has no visible colour at its far end.
            aTGradientColorMarginal2.Colors = new Color[] {
        Color.FromArgb(50, 0, 0, 0),
        Color.FromArgb(0, 255, 255, 255)};
            // An offset of (2, 2) matches the plot shadow's offset, so the selection glow and the
            // plot shadow are shifted the same way.
            aTGradientColorMarginal2.Offset = new Point(2, 2);
            aTGradientColorMarginal2.Positions = new float[] {
        0F,
        1F};
            // Worked numbers: WidthPixel 7 with an offset of 2 leaves 5 pixels of glow reaching
            // past the shifted edge on the leading sides.
            aTGradientColorMarginal2.WidthPixel = 7;
            aTSet.OLAPChartSettings.Selection.OuterGlow = aTGradientColorMarginal2;
            // All four corners share radius 2. Corners left unset keep whatever the Radiuses
            // object already holds.
            aTSet.OLAPChartSettings.Selection.Radiuses.LeftBottom = 2;
            aTSet.OLAPChartSettings.Selection.Radiuses.LeftTop = 2;
            aTSet.OLAPChartSettings.Selection.Radiuses.RightBottom = 2;
            aTSet.OLAPChartSettings.Selection.Radiuses.RightTop = 2;
            // Bars, bubbles and lines each get a separate TSettingSelection instance, so each kind
            // of series can be styled on its own.
            SydeMex.CommonChart.TSettingSelection aTSettingSelection1 = new SydeMex.CommonChart.TSettingSelection();
            // The bar selection keeps an opaque red Background next to a brown border and a
            // brown-white-brown gradient. The FillType set below decides which of these the fill
            // uses.
            aTSettingSelection1.Background = Color.FromArgb(255, 0, 0);
            aTSettingSelection1.BorderColor = Color.FromArgb(171, 93, 0);
            // Worked numbers: with gtToRight, the brown-white-brown stops at 0, 0.525641 and 1 put
            // the white peak slightly right of centre. On a 78-pixel wide bar that is about 41
            // pixels in.
            aTSettingSelection1.FillType = TFillType.gtToRight;
            // A new gradient object is made for the bar selection, separate from the general
            // Selection gradient edited earlier.
            TGradientColor aTGradientColor4 = new TGradientColor();
            aTGradientColor4.Colors = new Color[] {
        Color.FromArgb(171, 93, 0),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(171, 93, 0)};
            aTGradientColor4.Positions = new float[] {
        0F,
        0.525641F,
        1F};
            aTSettingSelection1.Gradient = aTGradientColor4;
            // Each series selection builds its own TGradientColorMarginal, so the three glows
            // never share an object.
            TGradientColorMarginal aTGradientColorMarginal3 = new TGradientColorMarginal();
            // The glow colours are set, but no WidthPixel is set here, so the width stays at the
            // instance's default.
            aTGradientColorMarginal3.Colors = new Color[] {
        Color.FromArgb(0, 0, 0),
        Color.FromArgb(0, 255, 255, 255)};
            // A zero offset keeps the bar glow centred on the bar rather than shifted like the
            // plot shadow and selection glow.
            aTGradientColorMarginal3.Offset = new Point(0, 0);
            aTGradientColorMarginal3.Positions = new float[] {
        0F,
        1F};
            aTSettingSelection1.OuterGlow = aTGradientColorMarginal3;
            // All four corners of the bar selection get radius 2, the same as the general
            // Selection corners set earlier.
            aTSettingSelection1.Radiuses.LeftBottom = 2;
            aTSettingSelection1.Radiuses.LeftTop = 2;
            aTSettingSelection1.Radiuses.RightBottom = 2;
            aTSettingSelection1.Radiuses.RightTop = 2;
            // SelectionBars is replaced as a whole object. Its corners and glow are already
            // complete at this point.
            aTSet.OLAPChartSettings.SelectionBars = aTSettingSelection1;
            SydeMex.CommonChart.TSettingSelection aTSettingSelection2 = new SydeMex.CommonChart.TSettingSelection();
            // The bubble selection repeats the red background and brown border of the bar
            // selection. Only its fill type, gradient and glow differ.
            aTSettingSelection2.Background = Color.FromArgb(255, 0, 0);
            aTSettingSelection2.BorderColor = Color.FromArgb(171, 93, 0);
            // With gtCenterToEdge the first stop (orange) sits at the centre and the last (white)
            // at the edge.
            aTSettingSelection2.FillType = TFillType.gtCenterToEdge;
            TGradientColor aTGradientColor5 = new TGradientColor();
            // The centre stop is orange 221, 143, 0. The same orange is the plain background of
            // the line selection further down, so selected bubbles and lines share a hue.
            aTGradientColor5.Colors = new Color[] {
        Color.FromArgb(221, 143, 0),
        Color.FromArgb(255, 255, 255)};
            aTGradientColor5.Positions = new float[] {
        0F,
        1F};
            aTSettingSelection2.Gradient = aTGradientColor5;
            TGradientColorMarginal aTGradientColorMarginal4 = new TGradientColorMarginal();
            // The bubble glow is white at alpha 40 fading to transparent over 2 pixels with no
            // offset, a faint halo rather than a shadow.
            aTGradientColorMarginal4.Colors = new Color[] {
        Color.FromArgb(40, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTGradientColorMarginal4.Offset = new Point(0, 0);
            aTGradientColorMarginal4.Positions = new float[] {
        0F,
        1F};
            // Of the three series selections, only the bubble glow gets an explicit WidthPixel.
            // The bar and line glows keep the value a new TGradientColorMarginal starts with.
            aTGradientColorMarginal4.WidthPixel = 2;
            aTSettingSelection2.OuterGlow = aTGradientColorMarginal4;
            aTSettingSelection2.Radiuses.LeftBottom = 2;
            aTSettingSelection2.Radiuses.LeftTop = 2;
            aTSettingSelection2.Radiuses.RightBottom = 2;
            aTSettingSelection2.Radiuses.RightTop = 2;
            aTSet.OLAPChartSettings.SelectionBubbles = aTSettingSelection2;
            SydeMex.CommonChart.TSettingSelection aTSettingSelection3 = new SydeMex.CommonChart.TSettingSelection();
            // The line selection's Background is the orange used at the bubble gradient's centre,
            // with the same brown border as the bar and bubble selections.
            aTSettingSelection3.Background = Color.FromArgb(221, 143, 0);
            aTSettingSelection3.BorderColor = Color.FromArgb(171, 93, 0);
            aTSettingSelection3.FillType = TFillType.gtUsual;
            // Both stops are the same orange, so the line selection fill looks uniform whatever
            // the fill direction. With gtUsual it is plain anyway.
            TGradientColor aTGradientColor6 = new TGradientColor();
            aTGradientColor6.Colors = new Color[] {
        Color.FromArgb(221, 143, 0),
        Color.FromArgb(221, 143, 0)};
            aTGradientColor6.Positions = new float[] {
        0F,
        1F};
            aTSettingSelection3.Gradient = aTGradientColor6;
            TGradientColorMarginal aTGradientColorMarginal5 = new TGradientColorMarginal();
            // The line glow repeats the bar glow: opaque black fading to transparent white, zero
            // offset and no width set.
            aTGradientColorMarginal5.Colors = new Color[] {
        Color.FromArgb(0, 0, 0),
        Color.FromArgb(0, 255, 255, 255)};
            aTGradientColorMarginal5.Offset = new Point(0, 0);
            aTGradientColorMarginal5.Positions = new float[] {
        0F,
        1F};
            // The glow object is attached before the corner radii are set. Radiuses is written
            // through on the selection object itself, so that order does not matter here.
            aTSettingSelection3.OuterGlow = aTGradientColorMarginal5;
            aTSettingSelection3.Radiuses.LeftBottom = 2;
            aTSettingSelection3.Radiuses.LeftTop = 2;
            aTSettingSelection3.Radiuses.RightBottom = 2;
            aTSettingSelection3.Radiuses.RightTop = 2;
            // SelectionLines is the last of the three series selections. Each was built from a
            // fresh TSettingSelection, so they share no nested objects.
            aTSet.OLAPChartSettings.SelectionLines = aTSettingSelection3;
            // Bars, lines and points are configured on one TChartSettingSeries, which is attached
            // once at the end of the chart group.
            SydeMex.CommonChart.TChartSettingSeries aTChartSetting2 = new SydeMex.CommonChart.TChartSettingSeries();
            // Series background and border are fully transparent, so only the series shapes
            // themselves are drawn.
            aTChartSetting2.Background = Color.FromArgb(0, 255, 255, 255);
            // Bars use a one-pass pseudo-3D style with rectangular columns. Lines get markers
            // without 3D, and points are bubbles with glare, width 2.
            aTChartSetting2.Bars.Pseudo3d = SydeMex.CommonChart.TChartBarsStyles.cpOnce;
            // cvRect gives rectangular columns. The bar selection built above still carries corner
            // radius 2, so the selection style and the column shape use different corners.
            aTChartSetting2.Bars.View = SydeMex.CommonChart.TColumnView.cvRect;
            aTChartSetting2.BorderColor = Color.FromArgb(0, 255, 255, 255);
            aTChartSetting2.Lines.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dLines.None;
            // Markers are turned on for the line view while Pseudo3d is None. The marker style for
            // lines is not set anywhere in this method.
            aTChartSetting2.Lines.ShowMarker = true;
            aTChartSetting2.Lines.View = SydeMex.CommonChart.TLinesView.Line;
            aTChartSetting2.Points.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dBubbles.cspGlare;
            aTChartSetting2.Points.View = SydeMex.Common.TMarkerType.Bubble;
            // Points.Width 2 is the only numeric size set on the point view. Every other point
            // setting here is an enum choice.
            aTChartSetting2.Points.Width = 2;
            // This assignment ends the chart group. Everything from here on writes into
            // OLAPControlSettings, OLAPDockSettings, OLAPGridSettings and OLAPPivotAppearance.
            aTSet.OLAPChartSettings.Series = aTChartSetting2;

            //OLAPChartSettings------------------------------------------------------------------------------

            //OLAPControlSettings----------------------------------------------------------------------------
            TSettings aTSettings2 = new TSettings();
            // The additional-button styles are transparent in background and border (alpha 0), so
            // the button picks up what is behind it.
            aTSettings2.Background = Color.FromArgb(0, 236, 233, 216);
            // The border keeps grey RGB 212, 208, 200 but alpha 0. Raising only the alpha would
            // show a border in that grey without any other change.
            aTSettings2.BorderColor = Color.FromArgb(0, 212, 208, 200);
            // Zero Decreases means the drawn area is not shrunk on any side. Nonzero values
            // further down shrink it per side in the order left, top, right, bottom of Padding.
            aTSettings2.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // gtUsual together with the all-transparent gradient below means no gradient colour is
            // stored for this style either way.
            aTSettings2.FillType = TFillType.gtUsual;
            // Every style in the control group gets its own new Font with the same family,
            // 8.25-point size and charset argument, so no Font object is shared between two
            // styles.
            aTSettings2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings2.ForeColor = Color.FromArgb(0, 0, 0);
            // Two transparent white stops make the gradient invisible. This is the idle value used
            // for styles that show no gradient.
            aTSettings2.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            // Two positions, 0 and 1, match the two transparent colours. Every two-stop array in
            // this method uses exactly these positions.
            aTSettings2.Gradient.Positions = new float[] {
        0F,
        1F};
            // InnerLight and OutingLight use transparent black pairs with zero offset. The effect
            // is present but draws nothing.
            aTSettings2.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            // A zero offset together with transparent colours leaves the inner light with nothing
            // to draw and nothing to shift.
            aTSettings2.InnerLight.Offset = new Point(0, 0);
            aTSettings2.InnerLight.Positions = new float[] {
        0F,
        1F};
            // A fresh TLines3D gives each style its own instance instead of sharing one between
            // styles.
            aTSettings2.Lines3D = new TLines3D();
            // Outer is transparent white here, so no outer colour is added around the additional
            // button.
            aTSettings2.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings2.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            // The outing light also has a zero offset here. Only some zoom and hover styles
            // further down move it by one pixel.
            aTSettings2.OutingLight.Offset = new Point(0, 0);
            aTSettings2.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Color.Empty is not equal to Color.FromArgb(0, 0, 0, 0) under Color.Equals, even
            // though both have alpha 0. Code that tests IsEmpty treats the two differently, so
            // keep Empty where it appears.
            aTSettings2.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            // The shadow's offset is zero and its colours are Color.Empty, so this style's shadow
            // block carries neither a colour nor a shift.
            aTSettings2.Shadow.Offset = new Point(0, 0);
            aTSettings2.Shadow.Positions = new float[] {
        0F,
        1F};
            // Text is inset 2 pixels on each side. Every style in this method uses the same gap.
            aTSettings2.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // AdditionalButtonHide is replaced as a whole object. Its nested Gradient, InnerLight,
            // OutingLight and Shadow are the ones the new TSettings created, now filled above.
            aTSet.OLAPControlSettings.AdditionalButtonHide = aTSettings2;
            // The show state gets a new TSettings rather than reusing the hide object, so changing
            // one state later does not change the other.
            TSettings aTSettings3 = new TSettings();
            // The show state repeats the hide state's values one for one. Under this skin both
            // button states look the same until one is edited.
            aTSettings3.Background = Color.FromArgb(0, 236, 233, 216);
            aTSettings3.BorderColor = Color.FromArgb(0, 212, 208, 200);
            aTSettings3.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings3.FillType = TFillType.gtUsual;
            aTSettings3.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings3.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings3.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings3.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings3.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings3.InnerLight.Offset = new Point(0, 0);
            aTSettings3.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings3.Lines3D = new TLines3D();
            aTSettings3.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings3.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings3.OutingLight.Offset = new Point(0, 0);
            aTSettings3.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings3.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings3.Shadow.Offset = new Point(0, 0);
            aTSettings3.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings3.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // After this assignment both additional-button styles are complete and independent of
            // each other.
            aTSet.OLAPControlSettings.AdditionalButtonShow = aTSettings3;
            TSettings aTSettings4 = new TSettings();
            // The control itself is the one opaque style in this group. The neighbouring button
            // styles use the same RGB with alpha 0.
            aTSettings4.Background = Color.FromArgb(236, 233, 216);
            // The control border grey 212, 208, 200 is the same RGB the additional buttons use
            // with alpha 0. Only here is it opaque.
            aTSettings4.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings4.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings4.FillType = TFillType.gtUsual;
            aTSettings4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings4.ForeColor = Color.FromArgb(0, 0, 0);
            // The control's gradient is all transparent and FillType is gtUsual, so its opaque
            // beige Background is the fill colour on record.
            aTSettings4.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings4.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings4.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings4.InnerLight.Offset = new Point(0, 0);
            aTSettings4.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings4.Lines3D = new TLines3D();
            aTSettings4.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings4.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings4.OutingLight.Offset = new Point(0, 0);
            aTSettings4.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings4.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings4.Shadow.Offset = new Point(0, 0);
            aTSettings4.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings4.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Control is assigned before the menu styles. None of the later styles copies from it;
            // each repeats its values explicitly.
            aTSet.OLAPControlSettings.Control = aTSettings4;
            TSettings aTSettings5 = new TSettings();
            // Background and border are transparent black, so the menu tool button draws only its
            // text and image.
            aTSettings5.Background = Color.FromArgb(0, 0, 0, 0);
            // The border is transparent black, matching the transparent background above. Both
            // have alpha 0, so the RGB part has no effect.
            aTSettings5.BorderColor = Color.FromArgb(0, 0, 0, 0);
            aTSettings5.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings5.FillType = TFillType.gtUsual;
            aTSettings5.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings5.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings5.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings5.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings5.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings5.InnerLight.Offset = new Point(0, 0);
            aTSettings5.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings5.Lines3D = new TLines3D();
            aTSettings5.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings5.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings5.OutingLight.Offset = new Point(0, 0);
            aTSettings5.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings5.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings5.Shadow.Offset = new Point(0, 0);
            aTSettings5.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings5.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolButton is replaced as a whole, the same as the other control styles built
            // from scratch.
            aTSet.OLAPControlSettings.MenuToolButton = aTSettings5;
            TSettings aTSettings6 = new TSettings();
            // Worked numbers: the drop-down is opaque grey 200 with a darker grey 150 border, a
            // step of 50 per channel, so its outline is clearly visible.
            aTSettings6.Background = Color.FromArgb(200, 200, 200);
            aTSettings6.BorderColor = Color.FromArgb(150, 150, 150);
            aTSettings6.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings6.FillType = TFillType.gtUsual;
            aTSettings6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings6.ForeColor = Color.FromArgb(0, 0, 0);
            // Drop-down fill goes from white to the same beige as the control background, but
            // gtUsual keeps it plain unless the fill type changes.
            aTSettings6.Gradient.Colors = new Color[] {
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(236, 233, 216)};
            // The white-to-beige pair goes from position 0 to 1, the same two positions as every
            // two-stop gradient here.
            aTSettings6.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings6.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings6.InnerLight.Offset = new Point(0, 0);
            aTSettings6.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings6.Lines3D = new TLines3D();
            aTSettings6.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings6.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings6.OutingLight.Offset = new Point(0, 0);
            aTSettings6.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings6.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings6.Shadow.Offset = new Point(0, 0);
            aTSettings6.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings6.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The drop-down is the only menu style with an opaque grey background. The button,
            // item and image-item styles all use alpha 0 backgrounds.
            aTSet.OLAPControlSettings.MenuToolDropDown = aTSettings6;
            TSettings aTSettings7 = new TSettings();
            // Menu items repeat the transparent-beige pattern of the additional buttons, so an
            // item paints no fill of its own.
            aTSettings7.Background = Color.FromArgb(0, 236, 233, 216);
            aTSettings7.BorderColor = Color.FromArgb(0, 212, 208, 200);
            aTSettings7.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings7.FillType = TFillType.gtUsual;
            aTSettings7.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings7.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings7.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings7.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings7.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings7.InnerLight.Offset = new Point(0, 0);
            aTSettings7.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings7.Lines3D = new TLines3D();
            aTSettings7.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings7.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings7.OutingLight.Offset = new Point(0, 0);
            aTSettings7.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings7.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings7.Shadow.Offset = new Point(0, 0);
            aTSettings7.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings7.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            aTSet.OLAPControlSettings.MenuToolItem = aTSettings7;
            TSettings aTSettings8 = new TSettings();
            // The image item starts with a transparent white background, like the other menu item
            // styles.
            aTSettings8.Background = Color.FromArgb(0, 255, 255, 255);
            // The border is opaque blue while background, text colour and gradient are
            // transparent. Only the outline shows for image items.
            aTSettings8.BorderColor = Color.FromArgb(126, 169, 241);
            aTSettings8.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings8.FillType = TFillType.gtUsual;
            aTSettings8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // The text colour is white at alpha 0, so this style paints no text colour for image
            // items.
            aTSettings8.ForeColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings8.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings8.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings8.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings8.InnerLight.Offset = new Point(0, 0);
            aTSettings8.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings8.Lines3D = new TLines3D();
            aTSettings8.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings8.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings8.OutingLight.Offset = new Point(0, 0);
            aTSettings8.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings8.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings8.Shadow.Offset = new Point(0, 0);
            aTSettings8.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings8.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolItemForImage is stored separately from MenuToolItem, so plain items and
            // image items can be given different looks.
            aTSet.OLAPControlSettings.MenuToolItemForImage = aTSettings8;
            TSettings aTSettings9 = new TSettings();
            aTSettings9.Background = Color.FromArgb(236, 233, 216);
            // The strip border is grey 180. It sits around a gradient whose darkest stops are grey
            // 140, so the border is lighter than the strip's top and bottom.
            aTSettings9.BorderColor = Color.FromArgb(180, 180, 180);
            aTSettings9.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // gtToBottom makes the four stops below run from the top edge at position 0 to the
            // bottom edge at position 1.
            aTSettings9.FillType = TFillType.gtToBottom;
            aTSettings9.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings9.ForeColor = Color.FromArgb(0, 0, 0);
            // Worked numbers: stops at 0.4615385 and 0.4850427 are 0.0235 apart. On a 40-pixel
            // high strip that is under one pixel, so the two middle light stops read as a flat
            // band between dark top and bottom.
            aTSettings9.Gradient.Colors = new Color[] {
        Color.FromArgb(140, 140, 140),
        Color.FromArgb(230, 230, 230),
        Color.FromArgb(230, 230, 230),
        Color.FromArgb(140, 140, 140)};
            // Four positions pair with the four colours above. The second and third colours are
            // equal, so the short stretch between them is flat light grey.
            aTSettings9.Gradient.Positions = new float[] {
        0F,
        0.4615385F,
        0.4850427F,
        1F};
            // The inner light is white at alpha 140 fading to transparent over 3 pixels, a
            // highlight just inside the edge.
            aTSettings9.InnerLight.Colors = new Color[] {
        Color.FromArgb(140, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings9.InnerLight.Offset = new Point(0, 0);
            aTSettings9.InnerLight.Positions = new float[] {
        0F,
        1F};
            // WidthPixel 3 is set for the strip's inner light. Styles whose inner light stays
            // transparent set no width.
            aTSettings9.InnerLight.WidthPixel = 3;
            // Lines3D is a new, unconfigured TLines3D, the same as every other style in this
            // method. Nothing in this method sets fields on it.
            aTSettings9.Lines3D = new TLines3D();
            aTSettings9.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings9.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings9.OutingLight.Offset = new Point(0, 0);
            aTSettings9.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Only the right bottom corner is rounded (radius 7). The other three corners keep
            // their existing values.
            aTSettings9.Radiuses.RightBottom = 7;
            aTSettings9.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings9.Shadow.Offset = new Point(0, 0);
            aTSettings9.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings9.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolStrip is the one menu style with a four-stop gradient, an inner light and a
            // rounded corner.
            aTSet.OLAPControlSettings.MenuToolStrip = aTSettings9;
            TSettings aTSettings10 = new TSettings();
            // The track bar uses the control's opaque beige and grey border, so the track matches
            // the toolbar background.
            aTSettings10.Background = Color.FromArgb(236, 233, 216);
            aTSettings10.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings10.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings10.FillType = TFillType.gtUsual;
            aTSettings10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings10.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings10.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings10.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings10.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings10.InnerLight.Offset = new Point(0, 0);
            aTSettings10.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings10.Lines3D = new TLines3D();
            aTSettings10.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings10.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings10.OutingLight.Offset = new Point(0, 0);
            aTSettings10.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings10.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings10.Shadow.Offset = new Point(0, 0);
            aTSettings10.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings10.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TrackBar is assigned before its slider. The two are separate objects with different
            // fills.
            aTSet.OLAPControlSettings.TrackBar = aTSettings10;
            TSettings aTSettings11 = new TSettings();
            aTSettings11.Background = Color.FromArgb(236, 233, 216);
            // The slider border is grey 100, darker than the grey 212, 208, 200 border the track
            // bar uses.
            aTSettings11.BorderColor = Color.FromArgb(100, 100, 100);
            aTSettings11.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // The slider fades top to bottom from grey 140 to the darker 100, which matches its
            // border.
            aTSettings11.FillType = TFillType.gtToBottom;
            aTSettings11.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings11.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings11.Gradient.Colors = new Color[] {
        Color.FromArgb(140, 140, 140),
        Color.FromArgb(100, 100, 100)};
            // Two stops, 0 and 1, give one straight blend from top to bottom across the slider.
            aTSettings11.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings11.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings11.InnerLight.Offset = new Point(0, 0);
            aTSettings11.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings11.Lines3D = new TLines3D();
            aTSettings11.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings11.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings11.OutingLight.Offset = new Point(0, 0);
            aTSettings11.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings11.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings11.Shadow.Offset = new Point(0, 0);
            aTSettings11.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings11.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The slider is the last control style built from scratch before the in-place edits of
            // the hovered tool item.
            aTSet.OLAPControlSettings.TrackBarSlider = aTSettings11;
            // This style object already exists on OLAPControlSettings and is edited in place
            // rather than replaced, so its nested Gradient, InnerLight and Radiuses must be
            // non-null.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
            // The hovered item's border is white at alpha 150, a translucent light outline over an
            // otherwise transparent background.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(150, 255, 255, 255);
            // Decreases is still written on this in-place style, so any inset it held before is
            // reset to zero.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtToBottom;
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // Text colour is fully transparent, so no text is drawn over the hovered tool item.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            // Worked numbers: white at alpha 150 at both ends and transparent at 0.5192308 gives a
            // sheen at top and bottom with a clear middle, under gtToBottom.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] {
        Color.FromArgb(150, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(150, 255, 255, 255)};
            // Three positions match the three colours. The transparent middle stop sits at
            // 0.5192308, slightly below the centre.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] {
        0F,
        0.5192308F,
        1F};
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] {
        0F,
        1F};
            // Lines3D is replaced even on this in-place style, so any Lines3D values it held
            // before are dropped.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            // OutingLight is offset by 1 pixel, but both its colours are transparent, so the
            // offset has no visible effect while the colours stay as they are.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(1, 1);
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Only the bottom corners are rounded, by 6. The top corners keep their current radii.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.LeftBottom = 6;
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.RightBottom = 6;
            // UseSize is the select mode for this hover style. The mouse-over styles further down
            // also use UseSize, except where None is set.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            // Shadow colours are reset to Color.Empty even though this object was not created
            // here, so earlier shadow colours on it are overwritten.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] {
        0F,
        1F};
            // TextGap is the last field written on the hovered tool item. No later line touches it
            // before SetSelectAndFocused.
            aTSet.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // aTSettings13 is built before aTSettings12. Variable numbers do not follow assignment
            // order, and each variable is attached to exactly one style.
            TSettings aTSettings13 = new TSettings();
            // The zoom frame is pale lavender 239, 239, 255, the same colour as the second stop of
            // the zoom label's gradient.
            aTSettings13.Background = Color.FromArgb(239, 239, 255);
            aTSettings13.BorderColor = Color.FromArgb(169, 169, 169);
            aTSettings13.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings13.FillType = TFillType.gtUsual;
            aTSettings13.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings13.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings13.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings13.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings13.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings13.InnerLight.Offset = new Point(0, 0);
            aTSettings13.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings13.Lines3D = new TLines3D();
            aTSettings13.Outer = Color.FromArgb(0, 255, 255, 255);
            // A 1-pixel outing light of black at alpha 30, offset 1 pixel right and down, gives
            // the zoom frame a faint drop edge.
            aTSettings13.OutingLight.Colors = new Color[] {
        Color.FromArgb(30, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            // An offset of (1, 1) shifts the one-pixel outing light by exactly its own width.
            aTSettings13.OutingLight.Offset = new Point(1, 1);
            aTSettings13.OutingLight.Positions = new float[] {
        0F,
        1F};
            // The zoom frame and zoom label are the two styles here whose outing light is one
            // pixel wide with a shift of (1, 1).
            aTSettings13.OutingLight.WidthPixel = 1;
            aTSettings13.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings13.Shadow.Offset = new Point(0, 0);
            aTSettings13.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings13.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomFrame is assigned before ZoomLabel, though its variable number is higher.
            aTSet.OLAPControlSettings.ZoomFrame = aTSettings13;
            TSettings aTSettings12 = new TSettings();
            aTSettings12.Background = Color.FromArgb(236, 233, 216);
            // The zoom label border is light blue 173, 195, 255, in the same blue family as its
            // gradient, unlike the grey borders of most control styles.
            aTSettings12.BorderColor = Color.FromArgb(173, 195, 255);
            aTSettings12.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings12.FillType = TFillType.gtToBottom;
            aTSettings12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings12.ForeColor = Color.FromArgb(0, 0, 0);
            // Worked numbers: 0.465812 and 0.4679487 differ by about 0.0021. On a 24-pixel label
            // that is 0.05 pixel, so the colour jumps from light to darker blue almost as a hard
            // line across the middle.
            aTSettings12.Gradient.Colors = new Color[] {
        Color.FromArgb(247, 247, 255),
        Color.FromArgb(239, 239, 255),
        Color.FromArgb(206, 219, 255),
        Color.FromArgb(247, 247, 255)};
            aTSettings12.Gradient.Positions = new float[] {
        0F,
        0.465812F,
        0.4679487F,
        1F};
            aTSettings12.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings12.InnerLight.Offset = new Point(0, 0);
            aTSettings12.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings12.Lines3D = new TLines3D();
            aTSettings12.Outer = Color.FromArgb(0, 255, 255, 255);
            // The label repeats the zoom frame's faint drop edge: black at alpha 30, shifted (1,
            // 1), one pixel wide.
            aTSettings12.OutingLight.Colors = new Color[] {
        Color.FromArgb(30, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings12.OutingLight.Offset = new Point(1, 1);
            aTSettings12.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings12.OutingLight.WidthPixel = 1;
            aTSettings12.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings12.Shadow.Offset = new Point(0, 0);
            aTSettings12.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings12.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomLabel ends the blue-toned zoom styles. The zoom marker, min and normal styles
            // that follow are grey.
            aTSet.OLAPControlSettings.ZoomLabel = aTSettings12;
            TSettings aTSettings17 = new TSettings();
            // The zoom marker is opaque light grey 220 with a mid-grey 128 border, a step of 92
            // per channel.
            aTSettings17.Background = Color.FromArgb(220, 220, 220);
            aTSettings17.BorderColor = Color.FromArgb(128, 128, 128);
            aTSettings17.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // gtCenterToEdge runs from grey 224 at the centre to white at the edge of the zoom
            // marker.
            aTSettings17.FillType = TFillType.gtCenterToEdge;
            aTSettings17.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings17.ForeColor = Color.FromArgb(0, 0, 0);
            // Worked numbers: the centre stop 224 and the edge stop 255 differ by 31 per channel,
            // a gentle lightening toward the edge.
            aTSettings17.Gradient.Colors = new Color[] {
        Color.FromArgb(224, 224, 224),
        Color.FromArgb(255, 255, 255)};
            aTSettings17.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings17.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings17.InnerLight.Offset = new Point(0, 0);
            aTSettings17.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings17.Lines3D = new TLines3D();
            aTSettings17.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings17.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings17.OutingLight.Offset = new Point(0, 0);
            aTSettings17.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings17.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings17.Shadow.Offset = new Point(0, 0);
            aTSettings17.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings17.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomMarker is the one zoom style that uses gtCenterToEdge.
            aTSet.OLAPControlSettings.ZoomMarker = aTSettings17;
            TSettings aTSettings19 = new TSettings();
            // ZoomMin is opaque dark grey 80, darker than every other zoom style.
            aTSettings19.Background = Color.FromArgb(80, 80, 80);
            // The border has alpha 0 and the same RGB as the opaque background, so the edge blends
            // into the fill.
            aTSettings19.BorderColor = Color.FromArgb(0, 80, 80, 80);
            aTSettings19.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings19.FillType = TFillType.gtUsual;
            aTSettings19.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings19.ForeColor = Color.FromArgb(0, 0, 0);
            // The dark-light-dark stops with the peak at 0.4786325 are stored, but FillType
            // gtUsual keeps the fill plain.
            aTSettings19.Gradient.Colors = new Color[] {
        Color.FromArgb(73, 73, 73),
        Color.FromArgb(146, 146, 146),
        Color.FromArgb(73, 73, 73)};
            // The peak at 0.4786325 lies slightly above the centre, with grey 73 at both ends and
            // grey 146 at the peak.
            aTSettings19.Gradient.Positions = new float[] {
        0F,
        0.4786325F,
        1F};
            aTSettings19.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings19.InnerLight.Offset = new Point(0, 0);
            aTSettings19.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings19.Lines3D = new TLines3D();
            aTSettings19.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings19.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            // The (1, 1) outing offset here, as on ZoomNormal, comes with transparent colours, so
            // it shifts nothing visible.
            aTSettings19.OutingLight.Offset = new Point(1, 1);
            aTSettings19.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings19.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings19.Shadow.Offset = new Point(0, 0);
            aTSettings19.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings19.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomMin and ZoomNormal share the RGB 80, 80, 80. ZoomMin is opaque, while ZoomNormal
            // below has alpha 100.
            aTSet.OLAPControlSettings.ZoomMin = aTSettings19;
            TSettings aTSettings20 = new TSettings();
            // The background has alpha 100, so the chart behind the zoom-normal control stays
            // visible through it.
            aTSettings20.Background = Color.FromArgb(100, 80, 80, 80);
            // ZoomNormal's grey 120 border has alpha 0, so only its translucent fill marks its
            // area.
            aTSettings20.BorderColor = Color.FromArgb(0, 120, 120, 120);
            aTSettings20.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings20.FillType = TFillType.gtUsual;
            aTSettings20.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings20.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings20.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings20.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings20.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings20.InnerLight.Offset = new Point(0, 0);
            aTSettings20.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings20.Lines3D = new TLines3D();
            aTSettings20.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings20.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings20.OutingLight.Offset = new Point(1, 1);
            aTSettings20.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings20.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings20.Shadow.Offset = new Point(0, 0);
            aTSettings20.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings20.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Worked numbers: alpha 100 out of 255 is about 39 percent cover, so roughly 61
            // percent of what lies behind comes through the ZoomNormal fill.
            aTSet.OLAPControlSettings.ZoomNormal = aTSettings20;
            TSettings aTSettings14 = new TSettings();
            // The zoom panel is transparent in both background and border. Only its children draw.
            aTSettings14.Background = Color.FromArgb(0, 255, 255, 255);
            aTSettings14.BorderColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings14.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings14.FillType = TFillType.gtUsual;
            aTSettings14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings14.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings14.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings14.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings14.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings14.InnerLight.Offset = new Point(0, 0);
            aTSettings14.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings14.Lines3D = new TLines3D();
            aTSettings14.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings14.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings14.OutingLight.Offset = new Point(0, 0);
            aTSettings14.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings14.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings14.Shadow.Offset = new Point(0, 0);
            aTSettings14.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings14.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomPanel is assigned before ZoomSpace. The panel is transparent, while the space
            // below is white at alpha 150.
            aTSet.OLAPControlSettings.ZoomPanel = aTSettings14;
            TSettings aTSettings16 = new TSettings();
            // The zoom space is white at alpha 150 with an opaque grey border.
            aTSettings16.Background = Color.FromArgb(150, 255, 255, 255);
            // The zoom space border is the opaque warm grey 212, 208, 200 that the toolbar control
            // also uses.
            aTSettings16.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings16.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings16.FillType = TFillType.gtUsual;
            aTSettings16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings16.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings16.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings16.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings16.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings16.InnerLight.Offset = new Point(0, 0);
            aTSettings16.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings16.Lines3D = new TLines3D();
            aTSettings16.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings16.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings16.OutingLight.Offset = new Point(0, 0);
            aTSettings16.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings16.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings16.Shadow.Offset = new Point(0, 0);
            aTSettings16.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings16.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomSpace is the last control style. The dock group that follows uses the same font
            // and TextGap but blue-grey colours.
            aTSet.OLAPControlSettings.ZoomSpace = aTSettings16;
            //OLAPControlSettings----------------------------------------------------------------------------

            //OLAPDockSettings-------------------------------------------------------------------------------

            TDockPanelDocSettings aTSettings23 = new TDockPanelDocSettings();
            // The docking documents, tabs, captions and strip use TDockPanel* settings types.
            // Active and inactive documents get identical values here, so they look the same until
            // one is changed.
            aTSettings23.AlignLine = StringAlignment.Center;
            // Both alignments are Center for document titles, matching the chart axis labels.
            aTSettings23.AlignText = StringAlignment.Center;
            // Hyphenation is turned off for document titles, so wrapping does not break words. The
            // member name is spelled as it stands.
            aTSettings23.AllowHyphernation = false;
            // The document background 211, 220, 233 equals the last gradient stop. The first stop,
            // 249, 252, 253, is near-white, so under gtToBottom the fill runs from near-white at
            // the top to this blue-grey at the bottom.
            aTSettings23.Background = Color.FromArgb(211, 220, 233);
            // The document border is near-white 246, lighter than the document background.
            aTSettings23.BorderColor = Color.FromArgb(246, 246, 246);
            aTSettings23.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings23.FillType = TFillType.gtToBottom;
            aTSettings23.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings23.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings23.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings23.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings23.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings23.InnerLight.Offset = new Point(0, 0);
            aTSettings23.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings23.Lines3D = new TLines3D();
            aTSettings23.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings23.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings23.OutingLight.Offset = new Point(0, 0);
            aTSettings23.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings23.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings23.Shadow.Offset = new Point(0, 0);
            aTSettings23.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings23.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // DocActive is replaced as a whole object, like every dock style built from scratch
            // here.
            aTSet.OLAPDockSettings.DocActive = aTSettings23;
            // DocInactive is a separate instance holding the same values as DocActive. To make the
            // active document stand out, change only one of the two.
            TDockPanelDocSettings aTSettings24 = new TDockPanelDocSettings();
            aTSettings24.AlignLine = StringAlignment.Center;
            aTSettings24.AlignText = StringAlignment.Center;
            aTSettings24.AllowHyphernation = false;
            aTSettings24.Background = Color.FromArgb(211, 220, 233);
            aTSettings24.BorderColor = Color.FromArgb(246, 246, 246);
            aTSettings24.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings24.FillType = TFillType.gtToBottom;
            aTSettings24.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings24.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings24.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings24.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings24.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings24.InnerLight.Offset = new Point(0, 0);
            aTSettings24.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings24.Lines3D = new TLines3D();
            aTSettings24.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings24.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings24.OutingLight.Offset = new Point(0, 0);
            aTSettings24.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings24.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings24.Shadow.Offset = new Point(0, 0);
            aTSettings24.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings24.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            aTSet.OLAPDockSettings.DocInactive = aTSettings24;
            // The floating window uses plain TSettings rather than a TDockPanel type, yet gets the
            // same blue-grey gradient as the documents.
            TSettings aTSettings15 = new TSettings();
            // AlignLine and AlignText are set on this plain TSettings too, so alignment is not
            // limited to the dock-specific types.
            aTSettings15.AlignLine = StringAlignment.Center;
            aTSettings15.AlignText = StringAlignment.Center;
            aTSettings15.Background = Color.FromArgb(211, 220, 233);
            aTSettings15.BorderColor = Color.FromArgb(246, 246, 246);
            aTSettings15.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings15.FillType = TFillType.gtToBottom;
            aTSettings15.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings15.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings15.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings15.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings15.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings15.InnerLight.Offset = new Point(0, 0);
            aTSettings15.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings15.Lines3D = new TLines3D();
            aTSettings15.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings15.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings15.OutingLight.Offset = new Point(0, 0);
            aTSettings15.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings15.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings15.Shadow.Offset = new Point(0, 0);
            aTSettings15.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings15.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // FloatWindow has no hyphenation setting here, unlike the document and tab styles.
            aTSet.OLAPDockSettings.FloatWindow = aTSettings15;
            TSettings aTSettings18 = new TSettings();
            aTSettings18.AlignLine = StringAlignment.Center;
            aTSettings18.AlignText = StringAlignment.Center;
            // Background and border are the same colour, so the main dock background shows no
            // visible edge.
            aTSettings18.Background = Color.FromArgb(212, 208, 200);
            aTSettings18.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings18.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // MainBack keeps gtUsual, so its opaque grey 212, 208, 200 background is the fill on
            // record, even though the blue-grey gradient is stored as well.
            aTSettings18.FillType = TFillType.gtUsual;
            aTSettings18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings18.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings18.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings18.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings18.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings18.InnerLight.Offset = new Point(0, 0);
            aTSettings18.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings18.Lines3D = new TLines3D();
            aTSettings18.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings18.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings18.OutingLight.Offset = new Point(0, 0);
            aTSettings18.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings18.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings18.Shadow.Offset = new Point(0, 0);
            aTSettings18.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings18.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MainBack is the last dock style built from scratch before the in-place edit of
            // MouseOverView.
            aTSet.OLAPDockSettings.MainBack = aTSettings18;
            // This is edited in place like the other existing members. SelectMode None is set for
            // the dock hover view.
            aTSet.OLAPDockSettings.MouseOverView.AlignLine = StringAlignment.Center;
            // Alignment is written in place on the existing dock hover style, overwriting whatever
            // it held.
            aTSet.OLAPDockSettings.MouseOverView.AlignText = StringAlignment.Center;
            aTSet.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(211, 220, 233);
            aTSet.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(246, 246, 246);
            aTSet.OLAPDockSettings.MouseOverView.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // The dock hover view keeps gtUsual, so its blue-grey background rather than the
            // stored gradient is the fill on record.
            aTSet.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
            aTSet.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSet.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
            aTSet.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSet.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
            aTSet.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
            aTSet.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSet.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
            aTSet.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] {
        0F,
        1F};
            // The dock hover view and the grid's general MouseOver both use None. The pivot hover
            // and drag styles use UseSize.
            aTSet.OLAPDockSettings.MouseOverView.SelectMode = SydeMex.Common.TSelectMode.None;
            aTSet.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSet.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
            aTSet.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPDockSettings.MouseOverView.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Caption settings use TDockPanelCaptionSettings, which adds four separate padding
            // fields next to the common style fields.
            TDockPanelCaptionSettings aTSettings21 = new TDockPanelCaptionSettings();
            aTSettings21.AlignLine = StringAlignment.Center;
            // The active caption's background is the dock blue-grey, the same as the documents and
            // tabs.
            aTSettings21.Background = Color.FromArgb(211, 220, 233);
            // The active caption is told apart from the inactive one only by border colour and
            // gradient: orange here, grey in the inactive caption.
            aTSettings21.BorderColor = Color.FromArgb(235, 172, 108);
            // BottomPadding is set early and the other three paddings are set later. Each is a
            // plain value written once, so their order has no effect.
            aTSettings21.BottomPadding = 2;
            // Decreases trims 1 pixel on the right and bottom only (Padding order is left, top,
            // right, bottom), so the caption draws one pixel short on those sides.
            aTSettings21.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
            aTSettings21.FillType = TFillType.gtToBottom;
            aTSettings21.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings21.ForeColor = Color.FromArgb(0, 0, 0);
            // The active caption's four colours run near-white, light orange, deep orange, then
            // mid orange. The first pair blends over the upper half and the last pair over the
            // lower half.
            aTSettings21.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(255, 210, 166),
        Color.FromArgb(255, 182, 108),
        Color.FromArgb(255, 192, 128)};
            // Worked numbers: stops at 0.4957265 and 0.4978632 are about 0.002 apart, so the
            // gradient steps sharply at mid-height from the upper orange to the deeper lower
            // orange.
            aTSettings21.Gradient.Positions = new float[] {
        0F,
        0.4957265F,
        0.4978632F,
        1F};
            aTSettings21.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings21.InnerLight.Offset = new Point(0, 0);
            aTSettings21.InnerLight.Positions = new float[] {
        0F,
        1F};
            // Four separate paddings of 2 are set on caption settings as well as the TextGap of 2.
            // Both sets of values exist on this type.
            aTSettings21.LeftPadding = 2;
            // Lines3D for the caption is a fresh TLines3D, written between the padding fields.
            aTSettings21.Lines3D = new TLines3D();
            aTSettings21.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings21.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings21.OutingLight.Offset = new Point(0, 0);
            aTSettings21.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings21.RightPadding = 2;
            aTSettings21.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings21.Shadow.Offset = new Point(0, 0);
            aTSettings21.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings21.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TopPadding is the last of the four caption paddings. All four are 2, the same as
            // each side of TextGap.
            aTSettings21.TopPadding = 2;
            // PaneCaptionActive is complete once all four paddings and the TextGap are set.
            aTSet.OLAPDockSettings.PaneCaptionActive = aTSettings21;
            // The inactive caption is a separate TDockPanelCaptionSettings with the same layout
            // values as the active one.
            TDockPanelCaptionSettings aTSettings22 = new TDockPanelCaptionSettings();
            aTSettings22.AlignLine = StringAlignment.Center;
            aTSettings22.Background = Color.FromArgb(211, 220, 233);
            aTSettings22.BorderColor = Color.FromArgb(100, 100, 100);
            aTSettings22.BottomPadding = 2;
            // The same Decreases as the active caption keep both captions the same size, so
            // switching between them does not shift the layout.
            aTSettings22.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
            aTSettings22.FillType = TFillType.gtToBottom;
            aTSettings22.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings22.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings22.Gradient.Colors = new Color[] {
        Color.FromArgb(245, 244, 243),
        Color.FromArgb(171, 166, 148),
        Color.FromArgb(154, 146, 129),
        Color.FromArgb(183, 180, 167)};
            // Worked numbers: the inactive split from 0.4850427 to 0.4935897 is about 0.0085 wide,
            // about four times the active caption's 0.002. On a 20-pixel caption that is about
            // 0.17 pixel against 0.04.
            aTSettings22.Gradient.Positions = new float[] {
        0F,
        0.4850427F,
        0.4935897F,
        1F};
            aTSettings22.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings22.InnerLight.Offset = new Point(0, 0);
            aTSettings22.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings22.LeftPadding = 2;
            aTSettings22.Lines3D = new TLines3D();
            aTSettings22.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings22.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings22.OutingLight.Offset = new Point(0, 0);
            aTSettings22.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings22.RightPadding = 2;
            aTSettings22.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings22.Shadow.Offset = new Point(0, 0);
            aTSettings22.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings22.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            aTSettings22.TopPadding = 2;
            // PaneCaptionInactive is attached after all four paddings, ending the caption pair.
            aTSet.OLAPDockSettings.PaneCaptionInactive = aTSettings22;
            // The pane strip uses TDockPanelStripSettings, a separate type from the caption and
            // tab settings.
            TDockPanelStripSettings aTSettings25 = new TDockPanelStripSettings();
            aTSettings25.AlignLine = StringAlignment.Center;
            aTSettings25.AlignText = StringAlignment.Center;
            // The pane strip is opaque dark grey, and the splitter below uses the same grey for
            // background and border so it shows no edge.
            aTSettings25.Background = Color.FromArgb(110, 110, 110);
            // The strip border is near-white 246 on the grey 110 strip, a strong outline, unlike
            // the splitter, whose border equals its fill.
            aTSettings25.BorderColor = Color.FromArgb(246, 246, 246);
            aTSettings25.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings25.FillType = TFillType.gtUsual;
            aTSettings25.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings25.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings25.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings25.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings25.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings25.InnerLight.Offset = new Point(0, 0);
            aTSettings25.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings25.Lines3D = new TLines3D();
            aTSettings25.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings25.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings25.OutingLight.Offset = new Point(0, 0);
            aTSettings25.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings25.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings25.Shadow.Offset = new Point(0, 0);
            aTSettings25.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings25.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PaneStrip keeps gtUsual, so its grey 110 background is the fill on record rather
            // than the stored blue-grey gradient.
            aTSet.OLAPDockSettings.PaneStrip = aTSettings25;
            // The splitter is a plain TSettings with the strip's grey 110.
            TSettings aTSettings26 = new TSettings();
            aTSettings26.AlignLine = StringAlignment.Center;
            aTSettings26.AlignText = StringAlignment.Center;
            aTSettings26.Background = Color.FromArgb(110, 110, 110);
            aTSettings26.BorderColor = Color.FromArgb(110, 110, 110);
            aTSettings26.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings26.FillType = TFillType.gtUsual;
            aTSettings26.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings26.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings26.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings26.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings26.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings26.InnerLight.Offset = new Point(0, 0);
            aTSettings26.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings26.Lines3D = new TLines3D();
            aTSettings26.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings26.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings26.OutingLight.Offset = new Point(0, 0);
            aTSettings26.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings26.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings26.Shadow.Offset = new Point(0, 0);
            aTSettings26.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings26.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The splitter is assigned between the strip and the tab styles.
            aTSet.OLAPDockSettings.Splitter = aTSettings26;
            // Tab settings use TDockPanelTabSettings and, like the documents, turn hyphenation
            // off.
            TDockPanelTabSettings aTSettings27 = new TDockPanelTabSettings();
            aTSettings27.AlignLine = StringAlignment.Center;
            aTSettings27.AlignText = StringAlignment.Center;
            aTSettings27.AllowHyphernation = false;
            aTSettings27.Background = Color.FromArgb(211, 220, 233);
            aTSettings27.BorderColor = Color.FromArgb(246, 246, 246);
            aTSettings27.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings27.FillType = TFillType.gtToBottom;
            aTSettings27.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings27.ForeColor = Color.FromArgb(0, 0, 0);
            // The active tab uses the grey-brown four-colour set that the tool button further down
            // also uses, with different split positions.
            aTSettings27.Gradient.Colors = new Color[] {
        Color.FromArgb(237, 235, 233),
        Color.FromArgb(172, 168, 150),
        Color.FromArgb(156, 148, 132),
        Color.FromArgb(177, 173, 159)};
            // The active tab's split between 0.4786325 and 0.4807692 is a hard horizontal edge,
            // about 0.002 of the height, under gtToBottom.
            aTSettings27.Gradient.Positions = new float[] {
        0F,
        0.4786325F,
        0.4807692F,
        1F};
            aTSettings27.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings27.InnerLight.Offset = new Point(0, 0);
            aTSettings27.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings27.Lines3D = new TLines3D();
            aTSettings27.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings27.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings27.OutingLight.Offset = new Point(0, 0);
            aTSettings27.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings27.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings27.Shadow.Offset = new Point(0, 0);
            aTSettings27.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings27.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TabActive is opaque, with a gradient fill.
            aTSet.OLAPDockSettings.TabActive = aTSettings27;
            TDockPanelTabSettings aTSettings28 = new TDockPanelTabSettings();
            aTSettings28.AlignLine = StringAlignment.Center;
            aTSettings28.AlignText = StringAlignment.Center;
            aTSettings28.AllowHyphernation = false;
            // The inactive tab has alpha 0 in background and border, so only its text is drawn.
            // This differs from the active tab, which is opaque.
            aTSettings28.Background = Color.FromArgb(0, 211, 220, 233);
            aTSettings28.BorderColor = Color.FromArgb(0, 246, 246, 246);
            aTSettings28.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // gtUsual with a transparent background means the inactive tab has no fill colour on
            // record. Its stored gradient is the same as the documents'.
            aTSettings28.FillType = TFillType.gtUsual;
            aTSettings28.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings28.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings28.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253),
        Color.FromArgb(211, 220, 233)};
            aTSettings28.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings28.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings28.InnerLight.Offset = new Point(0, 0);
            aTSettings28.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings28.Lines3D = new TLines3D();
            aTSettings28.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings28.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings28.OutingLight.Offset = new Point(0, 0);
            aTSettings28.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings28.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings28.Shadow.Offset = new Point(0, 0);
            aTSettings28.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings28.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TabInactive is assigned after TabActive. The two differ in alpha, fill type and
            // gradient.
            aTSet.OLAPDockSettings.TabInactive = aTSettings28;
            // The tool button uses TDockPanelHideButtonSettings.
            TDockPanelHideButtonSettings aTSettings29 = new TDockPanelHideButtonSettings();
            aTSettings29.AlignLine = StringAlignment.Center;
            aTSettings29.AlignText = StringAlignment.Center;
            aTSettings29.Background = Color.FromArgb(211, 220, 233);
            // The tool button border is mid-grey 150, darker than the tab borders.
            aTSettings29.BorderColor = Color.FromArgb(150, 150, 150);
            // The tool button is shrunk 1 pixel on left, top and right and 2 at the bottom, and
            // only its top corners are rounded, by 3.
            aTSettings29.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
            aTSettings29.FillType = TFillType.gtToBottom;
            aTSettings29.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings29.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings29.Gradient.Colors = new Color[] {
        Color.FromArgb(237, 235, 233),
        Color.FromArgb(172, 168, 150),
        Color.FromArgb(156, 148, 132),
        Color.FromArgb(177, 173, 159)};
            // Worked numbers: the split from 0.5235043 to 0.5277778 is about 0.0043 wide and lies
            // about 0.045 lower than the active tab's split, which uses the same four colours.
            aTSettings29.Gradient.Positions = new float[] {
        0F,
        0.5235043F,
        0.5277778F,
        1F};
            aTSettings29.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings29.InnerLight.Offset = new Point(0, 0);
            aTSettings29.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings29.Lines3D = new TLines3D();
            aTSettings29.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings29.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings29.OutingLight.Offset = new Point(0, 0);
            aTSettings29.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Only the two top corners are set here. The bottom corners keep the values the new
            // object started with.
            aTSettings29.Radiuses.LeftTop = 3;
            aTSettings29.Radiuses.RightTop = 3;
            aTSettings29.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings29.Shadow.Offset = new Point(0, 0);
            aTSettings29.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings29.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ToolButton ends the dock group.
            aTSet.OLAPDockSettings.ToolButton = aTSettings29;
            //OLAPDockSettings-------------------------------------------------------------------------------

            //OLAPGridSettings-------------------------------------------------------------------------------
            aTSet.OLAPGridSettings.AutoScrollBars = true;
            // Cells are not auto-sized, and smooth scrolling is turned off further down. Scroll
            // bars appear automatically.
            aTSet.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.asNone;
            // The grid background is silver 192 with a transparent border.
            aTSet.OLAPGridSettings.Background = Color.FromArgb(192, 192, 192);
            aTSet.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
            TSettings aTSettings30 = new TSettings();
            // The level cell's Background is white, but FillType gtToBottom selects the four-stop
            // gradient below.
            aTSettings30.Background = Color.FromArgb(255, 255, 255);
            // The border colour 172, 168, 153 is also the grid LineColor set further down, so
            // level cell borders and grid lines match.
            aTSettings30.BorderColor = Color.FromArgb(172, 168, 153);
            aTSettings30.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings30.FillType = TFillType.gtToBottom;
            // This constructor sets no unit or charset, so size 9 uses the default unit, unlike
            // the 8.25-point fonts with explicit GraphicsUnit.Point.
            aTSettings30.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            aTSettings30.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings30.Gradient.Colors = new Color[] {
        Color.FromArgb(232, 232, 227),
        Color.FromArgb(183, 180, 167),
        Color.FromArgb(145, 138, 128),
        Color.FromArgb(195, 193, 182)};
            // Worked numbers: the two dark stops at 0.448718 and 0.4679487 are about 0.019 apart.
            // On a 20-pixel cell that is under half a pixel, a sharp step just above mid-height.
            aTSettings30.Gradient.Positions = new float[] {
        0F,
        0.448718F,
        0.4679487F,
        1F};
            // The level cell's inner light is white at alpha 100, 4 pixels wide, fading inward to
            // transparent.
            aTSettings30.InnerLight.Colors = new Color[] {
        Color.FromArgb(100, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings30.InnerLight.Offset = new Point(0, 0);
            aTSettings30.InnerLight.Positions = new float[] {
        0F,
        1F};
            // WidthPixel 4 gives the level cell's inner light its width.
            aTSettings30.InnerLight.WidthPixel = 4;
            aTSettings30.Lines3D = new TLines3D();
            aTSettings30.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings30.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings30.OutingLight.Offset = new Point(0, 0);
            aTSettings30.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings30.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings30.Shadow.Offset = new Point(0, 0);
            aTSettings30.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings30.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // CellLevel is the first grid cell style assigned.
            aTSet.OLAPGridSettings.CellLevel = aTSettings30;
            TSettings aTSettings31 = new TSettings();
            // The member cell is opaque grey 180 with a darker border of 132, 128, 113.
            aTSettings31.Background = Color.FromArgb(180, 180, 180);
            aTSettings31.BorderColor = Color.FromArgb(132, 128, 113);
            aTSettings31.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // CellMember keeps gtUsual, so its plain grey background is used and the stored
            // gradient is not the fill.
            aTSettings31.FillType = TFillType.gtUsual;
            // Member cells use the same bold 9-size font as level cells, built with the short
            // constructor.
            aTSettings31.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            aTSettings31.ForeColor = Color.FromArgb(0, 0, 0);
            // The stored pair differs from the total cell's only in its second colour: light blue
            // to red here, light blue to mid blue there.
            aTSettings31.Gradient.Colors = new Color[] {
        Color.FromArgb(227, 239, 255),
        Color.FromArgb(255, 0, 0)};
            aTSettings31.Gradient.Positions = new float[] {
        0F,
        1F};
            // The inner light's first colour is white at alpha 0, so both ends are transparent and
            // no width is set. Member cells get no inner highlight.
            aTSettings31.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings31.InnerLight.Offset = new Point(0, 0);
            aTSettings31.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings31.Lines3D = new TLines3D();
            aTSettings31.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings31.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings31.OutingLight.Offset = new Point(0, 0);
            aTSettings31.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings31.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings31.Shadow.Offset = new Point(0, 0);
            aTSettings31.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings31.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // CellMember is assigned between the level and total cell styles.
            aTSet.OLAPGridSettings.CellMember = aTSettings31;
            TSettings aTSettings32 = new TSettings();
            // The total cell's Background is white, with a blue border 106, 140, 203.
            aTSettings32.Background = Color.FromArgb(255, 255, 255);
            aTSettings32.BorderColor = Color.FromArgb(106, 140, 203);
            // The total cell is inset 2 pixels on the left and right, 1 at the top and 2 at the
            // bottom before drawing.
            aTSettings32.Decreases = new System.Windows.Forms.Padding(2, 1, 2, 2);
            aTSettings32.FillType = TFillType.gtToBottom;
            aTSettings32.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            aTSettings32.ForeColor = Color.FromArgb(0, 0, 0);
            // Worked numbers: total cells fade from 227, 239, 255 to 147, 181, 231, a drop of 80,
            // 58 and 24 per channel from top to bottom.
            aTSettings32.Gradient.Colors = new Color[] {
        Color.FromArgb(227, 239, 255),
        Color.FromArgb(147, 181, 231)};
            aTSettings32.Gradient.Positions = new float[] {
        0F,
        1F};
            // A blue inner light at alpha 40, 4 pixels wide, tints the inside edge of total cells.
            aTSettings32.InnerLight.Colors = new Color[] {
        Color.FromArgb(40, 0, 84, 227),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings32.InnerLight.Offset = new Point(0, 0);
            aTSettings32.InnerLight.Positions = new float[] {
        0F,
        1F};
            // WidthPixel 4 matches the level cell's inner light width, though the colour here is
            // blue instead of white.
            aTSettings32.InnerLight.WidthPixel = 4;
            aTSettings32.Lines3D = new TLines3D();
            aTSettings32.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings32.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings32.OutingLight.Offset = new Point(0, 0);
            aTSettings32.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings32.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings32.Shadow.Offset = new Point(0, 0);
            aTSettings32.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings32.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            aTSet.OLAPGridSettings.CellMemberTotal = aTSettings32;
            // DragColor is opaque blue 0, 0, 255, a colour used nowhere else in this method.
            aTSet.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
            // LineColor equals the level cell border, so the grid lines and level cell outlines
            // share one colour.
            aTSet.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
            // TSettingsSelect carries a SelectMode. With None and everything transparent, the
            // general mouse-over style draws nothing itself.
            TSettingsSelect aTSettings33 = new TSettingsSelect();
            aTSettings33.Background = Color.FromArgb(0, 255, 255, 255);
            aTSettings33.BorderColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings33.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings33.FillType = TFillType.gtUsual;
            aTSettings33.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings33.ForeColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings33.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings33.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings33.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings33.InnerLight.Offset = new Point(0, 0);
            aTSettings33.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings33.Lines3D = new TLines3D();
            aTSettings33.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings33.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings33.OutingLight.Offset = new Point(0, 0);
            aTSettings33.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings33.SelectMode = SydeMex.Common.TSelectMode.None;
            aTSettings33.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings33.Shadow.Offset = new Point(0, 0);
            aTSettings33.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings33.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOver is a TSettingsSelect with every colour at alpha 0.
            aTSet.OLAPGridSettings.MouseOver = aTSettings33;
            TSettingsSelect aTSettings34 = new TSettingsSelect();
            // Hyphenation is off for level hover text, as for dock documents and tabs.
            aTSettings34.AllowHyphernation = false;
            // The background is cream 255, 238, 194, but the gradient is fully transparent. The
            // inner light below is the one non-transparent effect here besides the border and
            // background.
            aTSettings34.Background = Color.FromArgb(255, 238, 194);
            aTSettings34.BorderColor = Color.FromArgb(119, 136, 153);
            // Decreases trims 1 pixel on the left and right, none at the top and 2 at the bottom.
            aTSettings34.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 2);
            aTSettings34.FillType = TFillType.gtToBottom;
            aTSettings34.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // Text colour alpha 0 hides the text in this hover style, so the text drawn underneath
            // stays visible.
            aTSettings34.ForeColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings34.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings34.Gradient.Positions = new float[] {
        0F,
        1F};
            // The inner light's first colour is opaque orange, 8 pixels wide, so hovered level
            // cells get a strong warm inner edge over an otherwise transparent gradient.
            aTSettings34.InnerLight.Colors = new Color[] {
        Color.FromArgb(255, 192, 128),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings34.InnerLight.Offset = new Point(0, 0);
            aTSettings34.InnerLight.Positions = new float[] {
        0F,
        1F};
            // WidthPixel 8 is the widest inner light among the grid styles apart from the member
            // hover's 15.
            aTSettings34.InnerLight.WidthPixel = 8;
            aTSettings34.Lines3D = new TLines3D();
            aTSettings34.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings34.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings34.OutingLight.Offset = new Point(0, 0);
            aTSettings34.OutingLight.Positions = new float[] {
        0F,
        1F};
            // UseSize is set for the level hover, unlike the general MouseOver's None.
            aTSettings34.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            aTSettings34.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings34.Shadow.Offset = new Point(0, 0);
            aTSettings34.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings34.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOverCellLevel is complete.
            aTSet.OLAPGridSettings.MouseOverCellLevel = aTSettings34;
            TSettingsSelect aTSettings35 = new TSettingsSelect();
            // The member hover background is near-white 245 with a mid-grey 128 border.
            aTSettings35.Background = Color.FromArgb(245, 245, 245);
            aTSettings35.BorderColor = Color.FromArgb(128, 128, 128);
            aTSettings35.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings35.FillType = TFillType.gtUsual;
            aTSettings35.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings35.ForeColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings35.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings35.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings35.InnerLight.Colors = new Color[] {
        Color.FromArgb(80, 146, 146, 146),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings35.InnerLight.Offset = new Point(0, 0);
            aTSettings35.InnerLight.Positions = new float[] {
        0F,
        1F};
            // A wide 15-pixel inner light of grey at alpha 80 gives hovered member cells a soft
            // inset shade. The outing light's first colour has alpha 0 and so adds nothing.
            aTSettings35.InnerLight.WidthPixel = 15;
            aTSettings35.Lines3D = new TLines3D();
            aTSettings35.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings35.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 146, 146, 146),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings35.OutingLight.Offset = new Point(0, 0);
            aTSettings35.OutingLight.Positions = new float[] {
        0F,
        1F};
            // The member hover also uses UseSize, like the level hover.
            aTSettings35.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            aTSettings35.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings35.Shadow.Offset = new Point(0, 0);
            aTSettings35.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings35.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOverCellMember is the last grid style object.
            aTSet.OLAPGridSettings.MouseOverCellMember = aTSettings35;
            // SmoothScroll is written after all grid styles and is the last grid setting.
            aTSet.OLAPGridSettings.SmoothScroll = false;
            //OLAPGridSettings-------------------------------------------------------------------------------
            //OLAPPivotAppearance
            TSettings aTSettings36 = new TSettings();
            // The modificator container is opaque grey 210 with the warm grey 212, 208, 200
            // border.
            aTSettings36.Background = Color.FromArgb(210, 210, 210);
            aTSettings36.BorderColor = Color.FromArgb(212, 208, 200);
            // The modificator container is inset 5 pixels on each side and 1 at top and bottom,
            // with all corners rounded by 3.
            aTSettings36.Decreases = new System.Windows.Forms.Padding(5, 1, 5, 1);
            aTSettings36.FillType = TFillType.gtUsual;
            aTSettings36.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings36.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings36.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings36.Gradient.Positions = new float[] {
        0F,
        1F};
            // The inner light is white at alpha 115 fading to transparent white over 5 pixels.
            aTSettings36.InnerLight.Colors = new Color[] {
        Color.FromArgb(115, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings36.InnerLight.Offset = new Point(0, 0);
            aTSettings36.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings36.InnerLight.WidthPixel = 5;
            aTSettings36.Lines3D = new TLines3D();
            aTSettings36.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings36.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings36.OutingLight.Offset = new Point(0, 0);
            aTSettings36.OutingLight.Positions = new float[] {
        0F,
        1F};
            // All four corners get radius 3.
            aTSettings36.Radiuses.LeftBottom = 3;
            aTSettings36.Radiuses.LeftTop = 3;
            aTSettings36.Radiuses.RightBottom = 3;
            aTSettings36.Radiuses.RightTop = 3;
            aTSettings36.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings36.Shadow.Offset = new Point(0, 0);
            aTSettings36.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings36.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorContainer is the first pivot appearance style.
            aTSet.OLAPPivotAppearance.ModificatorContainer = aTSettings36;
            TSettings aTSettings37 = new TSettings();
            // The plural container style has grey 140 fill with a lighter 180 border.
            aTSettings37.Background = Color.FromArgb(140, 140, 140);
            aTSettings37.BorderColor = Color.FromArgb(180, 180, 180);
            aTSettings37.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings37.FillType = TFillType.gtUsual;
            aTSettings37.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings37.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings37.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings37.Gradient.Positions = new float[] {
        0F,
        1F};
            // The inner light is white at alpha 120 fading to transparent black over 3 pixels.
            aTSettings37.InnerLight.Colors = new Color[] {
        Color.FromArgb(120, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings37.InnerLight.Offset = new Point(0, 0);
            aTSettings37.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings37.InnerLight.WidthPixel = 3;
            aTSettings37.Lines3D = new TLines3D();
            aTSettings37.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings37.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings37.OutingLight.Offset = new Point(0, 0);
            aTSettings37.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings37.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings37.Shadow.Offset = new Point(0, 0);
            aTSettings37.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings37.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorContainers is assigned separately from ModificatorContainer.
            aTSet.OLAPPivotAppearance.ModificatorContainers = aTSettings37;
            TSettings aTSettings38 = new TSettings();
            // AlignLine is centred, while AlignText is not set here.
            aTSettings38.AlignLine = StringAlignment.Center;
            aTSettings38.AllowHyphernation = false;
            aTSettings38.Background = Color.FromArgb(0, 255, 255, 255);
            aTSettings38.BorderColor = Color.FromArgb(230, 230, 230);
            // Worked numbers: Decreases of 1 on every side shrinks a 100 by 20 area to 98 by 18.
            aTSettings38.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
            aTSettings38.FillType = TFillType.gtUsual;
            aTSettings38.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings38.ForeColor = Color.FromArgb(0, 0, 0);
            // Light blue fades to transparent white, but gtUsual keeps the stored gradient from
            // being the fill.
            aTSettings38.Gradient.Colors = new Color[] {
        Color.FromArgb(147, 187, 231),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings38.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings38.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings38.InnerLight.Offset = new Point(0, 0);
            aTSettings38.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings38.Lines3D = new TLines3D();
            aTSettings38.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings38.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings38.OutingLight.Offset = new Point(0, 0);
            aTSettings38.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings38.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings38.Shadow.Offset = new Point(0, 0);
            aTSettings38.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings38.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorCustom has a transparent background and a light border 230.
            aTSet.OLAPPivotAppearance.ModificatorCustom = aTSettings38;
            TSettings aTSettings39 = new TSettings();
            aTSettings39.Background = Color.FromArgb(0, 255, 255, 255);
            aTSettings39.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // The modificator item is transparent in every colour. Only the 2-pixel Decreases
            // inset affects its layout.
            aTSettings39.Decreases = new System.Windows.Forms.Padding(2, 2, 2, 2);
            aTSettings39.FillType = TFillType.gtUsual;
            aTSettings39.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings39.ForeColor = Color.FromArgb(0, 255, 255, 255);
            aTSettings39.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings39.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings39.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings39.InnerLight.Offset = new Point(0, 0);
            aTSettings39.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings39.Lines3D = new TLines3D();
            aTSettings39.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings39.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings39.OutingLight.Offset = new Point(0, 0);
            aTSettings39.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings39.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings39.Shadow.Offset = new Point(0, 0);
            aTSettings39.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings39.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorItem is fully transparent.
            aTSet.OLAPPivotAppearance.ModificatorItem = aTSettings39;
            TSettings aTSettings40 = new TSettings();
            aTSettings40.AlignLine = StringAlignment.Center;
            aTSettings40.AllowHyphernation = false;
            // Hierarchy items use the chart's beige background and the grid line colour 172, 168,
            // 153 as their border.
            aTSettings40.Background = Color.FromArgb(236, 233, 216);
            aTSettings40.BorderColor = Color.FromArgb(172, 168, 153);
            aTSettings40.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
            aTSettings40.FillType = TFillType.gtToBottom;
            aTSettings40.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings40.ForeColor = Color.FromArgb(0, 0, 0);
            // Worked numbers: grey-white-grey with the white at 0.5320513 puts the brightest row
            // just below the middle, about row 10.6 on a 20-pixel item.
            aTSettings40.Gradient.Colors = new Color[] {
        Color.FromArgb(195, 193, 182),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(195, 193, 182)};
            aTSettings40.Gradient.Positions = new float[] {
        0F,
        0.5320513F,
        1F};
            aTSettings40.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings40.InnerLight.Offset = new Point(0, 0);
            aTSettings40.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings40.Lines3D = new TLines3D();
            aTSettings40.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings40.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings40.OutingLight.Offset = new Point(0, 0);
            aTSettings40.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings40.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings40.Shadow.Offset = new Point(0, 0);
            aTSettings40.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings40.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotHierarchyItem is complete.
            aTSet.OLAPPivotAppearance.PivotHierarchyItem = aTSettings40;
            TSettings aTSettings41 = new TSettings();
            aTSettings41.AlignLine = StringAlignment.Center;
            aTSettings41.AlignText = StringAlignment.Center;
            // The pivot list background is near-white 245, 245, 255.
            aTSettings41.Background = Color.FromArgb(245, 245, 255);
            aTSettings41.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings41.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings41.FillType = TFillType.gtUsual;
            aTSettings41.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // The pivot list text is light grey on a near-white background.
            aTSettings41.ForeColor = Color.FromArgb(192, 192, 192);
            aTSettings41.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings41.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings41.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings41.InnerLight.Offset = new Point(0, 0);
            aTSettings41.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings41.Lines3D = new TLines3D();
            aTSettings41.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings41.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings41.OutingLight.Offset = new Point(0, 0);
            aTSettings41.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Unlike the other styles, PivotList's shadow uses FromArgb(0, 0, 0, 0) rather than
            // Color.Empty. The two do not compare equal, so this style is not treated as the Empty
            // case elsewhere.
            aTSettings41.Shadow.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings41.Shadow.Offset = new Point(0, 0);
            aTSettings41.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings41.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotList is assigned.
            aTSet.OLAPPivotAppearance.PivotList = aTSettings41;
            TSettings aTSettings42 = new TSettings();
            // Hyphenation is off for measures.
            aTSettings42.AllowHyphernation = false;
            aTSettings42.Background = Color.FromArgb(233, 235, 255);
            aTSettings42.BorderColor = Color.FromArgb(175, 173, 162);
            // Worked numbers: Decreases 3, 3, 3, 0 leaves the bottom edge untrimmed while the
            // other sides lose three pixels each, so a 100 by 24 box becomes 94 by 21.
            aTSettings42.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            aTSettings42.FillType = TFillType.gtToBottom;
            // This font is underlined, and the shorter constructor means default unit and charset.
            aTSettings42.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline);
            aTSettings42.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings42.Gradient.Colors = new Color[] {
        Color.FromArgb(195, 193, 182),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(195, 193, 182)};
            // Worked numbers: six stops with four white ones between 0.4337607 and 0.5619658 give
            // a white band about 13% of the height across the middle, with grey above and below.
            aTSettings42.Gradient.Positions = new float[] {
        0F,
        0.4337607F,
        0.4529915F,
        0.5021368F,
        0.5619658F,
        1F};
            // The image is placed on top of the text for measures, and under the text for measure
            // groups further down.
            aTSettings42.ImagePosition = SydeMex.Common.TImagePosition.ipTopOnText;
            aTSettings42.InnerLight.Colors = new Color[] {
        Color.FromArgb(110, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0)};
            // The inner light is offset 2 pixels, white at alpha 110 over 3 pixels.
            aTSettings42.InnerLight.Offset = new Point(2, 2);
            aTSettings42.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings42.InnerLight.WidthPixel = 3;
            aTSettings42.Lines3D = new TLines3D();
            // Outer uses a blue RGB but alpha 0, so no outer colour is visible.
            aTSettings42.Outer = Color.FromArgb(0, 153, 191, 233);
            // The outing light is black at alpha 30.
            aTSettings42.OutingLight.Colors = new Color[] {
        Color.FromArgb(30, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings42.OutingLight.Offset = new Point(0, 0);
            aTSettings42.OutingLight.Positions = new float[] {
        0F,
        1F};
            // WidthPixel 3 for the outing light matches the inner light width.
            aTSettings42.OutingLight.WidthPixel = 3;
            aTSettings42.Radiuses.LeftBottom = 3;
            aTSettings42.Radiuses.LeftTop = 3;
            aTSettings42.Radiuses.RightBottom = 3;
            aTSettings42.Radiuses.RightTop = 3;
            aTSettings42.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings42.Shadow.Offset = new Point(0, 0);
            aTSettings42.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings42.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasure is complete.
            aTSet.OLAPPivotAppearance.PivotMeasure = aTSettings42;
            TSettings aTSettings43 = new TSettings();
            // Measure groups are opaque grey 190.
            aTSettings43.Background = Color.FromArgb(190, 190, 190);
            aTSettings43.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings43.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            aTSettings43.FillType = TFillType.gtUsual;
            aTSettings43.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings43.ForeColor = Color.FromArgb(0, 0, 0);
            // The gradient runs from opaque black to transparent, but gtUsual uses the plain grey
            // 190 background instead.
            aTSettings43.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 0, 0),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings43.Gradient.Positions = new float[] {
        0F,
        1F};
            // ipUnderText places the image under the text for measure groups.
            aTSettings43.ImagePosition = SydeMex.Common.TImagePosition.ipUnderText;
            aTSettings43.InnerLight.Colors = new Color[] {
        Color.FromArgb(110, 255, 255, 255),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings43.InnerLight.Offset = new Point(0, 0);
            aTSettings43.InnerLight.Positions = new float[] {
        0F,
        1F};
            // WidthPixel 5 for the group's inner light.
            aTSettings43.InnerLight.WidthPixel = 5;
            aTSettings43.Lines3D = new TLines3D();
            aTSettings43.Outer = Color.FromArgb(0, 255, 255, 255);
            // A 3-pixel outing light of black at alpha 50 gives measure groups a soft outer edge.
            aTSettings43.OutingLight.Colors = new Color[] {
        Color.FromArgb(50, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings43.OutingLight.Offset = new Point(0, 0);
            aTSettings43.OutingLight.Positions = new float[] {
        0F,
        1F};
            aTSettings43.OutingLight.WidthPixel = 3;
            aTSettings43.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings43.Shadow.Offset = new Point(0, 0);
            aTSettings43.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings43.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureGroup is complete.
            aTSet.OLAPPivotAppearance.PivotMeasureGroup = aTSettings43;
            TSettings aTSettings44 = new TSettings();
            aTSettings44.AlignLine = StringAlignment.Center;
            aTSettings44.AlignText = StringAlignment.Center;
            aTSettings44.AllowHyphernation = false;
            // The group creator background is light grey 246.
            aTSettings44.Background = Color.FromArgb(246, 246, 246);
            aTSettings44.BorderColor = Color.FromArgb(212, 208, 200);
            aTSettings44.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSettings44.FillType = TFillType.gtUsual;
            aTSettings44.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            // The group creator text is slate grey 112, 128, 144, the one text colour of that kind
            // in this method.
            aTSettings44.ForeColor = Color.FromArgb(112, 128, 144);
            aTSettings44.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSettings44.Gradient.Positions = new float[] {
        0F,
        1F};
            aTSettings44.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings44.InnerLight.Offset = new Point(0, 0);
            aTSettings44.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings44.Lines3D = new TLines3D();
            aTSettings44.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings44.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings44.OutingLight.Offset = new Point(0, 0);
            aTSettings44.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Only the bottom corners of the group creator are rounded, by 4.
            aTSettings44.Radiuses.LeftBottom = 4;
            aTSettings44.Radiuses.RightBottom = 4;
            aTSettings44.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings44.Shadow.Offset = new Point(0, 0);
            aTSettings44.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings44.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureGroupCreator is complete.
            aTSet.OLAPPivotAppearance.PivotMeasureGroupCreator = aTSettings44;
            TSettings aTSettings45 = new TSettings();
            aTSettings45.AlignLine = StringAlignment.Center;
            aTSettings45.AllowHyphernation = false;
            // Measure items use the beige background and the 172, 168, 153 border, like hierarchy
            // items.
            aTSettings45.Background = Color.FromArgb(236, 233, 216);
            aTSettings45.BorderColor = Color.FromArgb(172, 168, 153);
            aTSettings45.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
            aTSettings45.FillType = TFillType.gtToBottom;
            aTSettings45.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSettings45.ForeColor = Color.FromArgb(0, 0, 0);
            aTSettings45.Gradient.Colors = new Color[] {
        Color.FromArgb(195, 193, 182),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(195, 193, 182)};
            // The white stop at 0.4957265 sits nearer the middle than the hierarchy item's
            // 0.5320513, though both use the same three colours.
            aTSettings45.Gradient.Positions = new float[] {
        0F,
        0.4957265F,
        1F};
            aTSettings45.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings45.InnerLight.Offset = new Point(0, 0);
            aTSettings45.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSettings45.Lines3D = new TLines3D();
            aTSettings45.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSettings45.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSettings45.OutingLight.Offset = new Point(0, 0);
            aTSettings45.OutingLight.Positions = new float[] {
        0F,
        1F};
            // Measure items round only the bottom corners, by 7, the same radius as the hover view
            // further down.
            aTSettings45.Radiuses.LeftBottom = 7;
            aTSettings45.Radiuses.RightBottom = 7;
            aTSettings45.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSettings45.Shadow.Offset = new Point(0, 0);
            aTSettings45.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSettings45.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureItem is complete.
            aTSet.OLAPPivotAppearance.PivotMeasureItem = aTSettings45;
            // Drop targets are shown while dragging, and quick search in the tree is off.
            aTSet.OLAPPivotAppearance.ShowDragDropTarget = true;
            // TreeQuickSearch is set to false.
            aTSet.OLAPPivotAppearance.TreeQuickSearch = false;
            // ViewDestinationDrag is edited in place on the existing pivot appearance object.
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(200, 200, 200);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(170, 170, 170);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtUsual;
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] {
        0F,
        1F};
            // The inner light is white at alpha 160 fading to transparent white.
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] {
        Color.FromArgb(160, 255, 255, 255),
        Color.FromArgb(0, 255, 255, 255)};
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] {
        0F,
        1F};
            // The drag destination has a 10-pixel white inner light at alpha 160 and an opaque
            // orange Outer, the only opaque Outer in this method.
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
            // Lines3D is replaced on this in-place style too.
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(255, 128, 0);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] {
        0F,
        1F};
            // UseSize is set for the drag destination.
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewNearMouse has a mid-grey 128 background, a dim grey 105 border and its text
            // colour at alpha 0.
            aTSet.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(128, 128, 128);
            aTSet.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(105, 105, 105);
            // Padding(1, 1, 2, 1) trims one extra pixel on the right compared with the other
            // sides.
            aTSet.OLAPPivotAppearance.ViewNearMouse.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
            aTSet.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtToBottom;
            aTSet.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSet.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            // The gradient runs grey 169, then 219, 218, 211 at 0.491453, then back to 169.
            aTSet.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] {
        Color.FromArgb(169, 169, 169),
        Color.FromArgb(219, 218, 211),
        Color.FromArgb(169, 169, 169)};
            aTSet.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] {
        0F,
        0.491453F,
        1F};
            aTSet.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
            aTSet.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSet.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] {
        Color.FromArgb(50, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] {
        0F,
        1F};
            // The 2-pixel outing light of black at alpha 50 makes the item near the mouse stand
            // out from its neighbours.
            aTSet.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 2;
            // Only the bottom corners are set, to 7.
            aTSet.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
            aTSet.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
            aTSet.OLAPPivotAppearance.ViewNearMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            aTSet.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSet.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPPivotAppearance.ViewNearMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The hovered series has a transparent background with a dim grey 105 border.
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(105, 105, 105);
            // Decreases of 3, 3, 3, 0 match PivotMeasure and PivotMeasureGroup, so the hovered
            // series lines up with those shapes.
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtToBottom;
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            // The peak is white at 0.4700855, slightly above the centre, with grey 169 at both
            // ends.
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] {
        Color.FromArgb(169, 169, 169),
        Color.FromArgb(255, 255, 255),
        Color.FromArgb(169, 169, 169)};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] {
        0F,
        0.4700855F,
        1F};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0),
        Color.FromArgb(0, 0, 0, 0)};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] {
        0F,
        1F};
            // All four corners get radius 3, matching PivotMeasure's corners.
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftBottom = 3;
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftTop = 3;
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightBottom = 3;
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightTop = 3;
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] {
        Color.Empty,
        Color.Empty};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] {
        0F,
        1F};
            aTSet.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // This call runs last, after every style above has been set, so it sees the final
            // values. Anything assigned after it would not be taken into account by it.
            SetSelectAndFocused(aTSet);
            // The same object GetSettings supplied is returned, now filled; no new settings object
            // is made.
            return aTSet;
        }
    }
}
