/*
 * Builds one complete appearance preset for a TOLAPChart. It takes the settings object that
 * GetSettings returns for the given control and overwrites its chart, control, dock, grid and
 * pivot sections one property at a time, with fixed colours, fonts, gradients, paddings and corner
 * radii. Where a nested object is replaced with a new instance, its fields are set only after the
 * replacement, so nothing GetSettings had put in that object survives. The filled object then goes
 * to SetSelectAndFocused, which runs last, and is returned as TSettingsAll. The method keeps no
 * state of its own; all its work lands in the object GetSettings hands back.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using System.Drawing.Text;

namespace SydeMex.WinForms.GridChart
{
    partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChart, TSettingsFullChart>
    {
        /// <summary>
        /// Returns the preset built on the result of GetSettings(AGrid). NoInlining tells the
        /// runtime to keep this very long method as its own call rather than copy its body into
        /// callers. AGrid goes to GetSettings without a null check here, so whatever GetSettings
        /// does with null decides the outcome. Each call creates fresh Font objects, arrays and
        /// settings instances rather than reusing ones from an earlier call, so calling it twice on
        /// the same control repeats every assignment with new objects.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TSettingsAll CHARTCreateSettingsBlend(TOLAPChart AGrid)
        {
            // Every later line writes into this object. OLAPChartSettings, OLAPControlSettings,
            // OLAPDockSettings, OLAPGridSettings, OLAPPivotAppearance and several children such as
            // AxisX, AxisY, Chart and Selection are used without being created here. The code
            // therefore relies on GetSettings returning them non-null, and any of their properties
            // not named below keeps the value GetSettings gave it.
            TSettingsFullChart Result = GetSettings(AGrid);
            // The three-argument Color.FromArgb sets alpha to 255, so the axis background is
            // opaque grey at 140 per channel.
            Result.OLAPChartSettings.AxisX.Background = Color.FromArgb(140, 140, 140);
            // The four-argument form with alpha 0 makes the border fully transparent. Under normal
            // alpha blending, a line drawn with it leaves no visible mark even though its RGB is
            // white.
            Result.OLAPChartSettings.AxisX.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // A new label object replaces the one GetSettings supplied, so every label property
            // not set in the next lines falls back to the defaults of a fresh
            // TSettingDirectedArbitrary. The replacement has to come before the assignments that
            // follow; done afterwards, it would throw those values away.
            Result.OLAPChartSettings.AxisX.Label = new SydeMex.CommonChart.TSettingDirectedArbitrary();
            Result.OLAPChartSettings.AxisX.Label.AlignLine = StringAlignment.Center;
            Result.OLAPChartSettings.AxisX.Label.AlignText = StringAlignment.Center;
            // The size is 8.25 in GraphicsUnit.Point, and the last argument is the GDI
            // character-set byte passed to the Font constructor. Each element in this method gets
            // its own Font instance even where the arguments match, so replacing one element's
            // font does not touch any other.
            Result.OLAPChartSettings.AxisX.Label.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            // The label text is opaque light grey (211 per channel) on the 140-grey axis
            // background set above.
            Result.OLAPChartSettings.AxisX.Label.ForeColor = Color.FromArgb(211, 211, 211);
            // X-axis labels use TextAngle 90, while the Y-axis labels below use 0. The two axes
            // are otherwise given identical values.
            Result.OLAPChartSettings.AxisX.Label.TextAngle = 90;
            // The axis title is set to Show; the same mode is set for the Y axis.
            Result.OLAPChartSettings.AxisX.TitleShow = SydeMex.Common.TShowMode.Show;
            // The Y-axis block matches the X-axis block value for value except for the text angle.
            // A change meant for both axes has to be made in both blocks.
            Result.OLAPChartSettings.AxisY.Background = Color.FromArgb(140, 140, 140);
            Result.OLAPChartSettings.AxisY.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPChartSettings.AxisY.Label = new SydeMex.CommonChart.TSettingDirectedArbitrary();
            Result.OLAPChartSettings.AxisY.Label.AlignLine = StringAlignment.Center;
            Result.OLAPChartSettings.AxisY.Label.AlignText = StringAlignment.Center;
            Result.OLAPChartSettings.AxisY.Label.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPChartSettings.AxisY.Label.ForeColor = Color.FromArgb(211, 211, 211);
            Result.OLAPChartSettings.AxisY.Label.TextAngle = 0;
            Result.OLAPChartSettings.AxisY.TitleShow = SydeMex.Common.TShowMode.Show;
            // The outer chart area gets an opaque background (236, 233, 216) and an opaque black
            // border. The same background value recurs on the Control, TrackBar and several pivot
            // elements further down.
            Result.OLAPChartSettings.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPChartSettings.BorderColor = Color.FromArgb(0, 0, 0);
            // The plot area's background and border share the same 100 grey, so the border has no
            // contrast against the fill. Chart itself is not recreated, so its other fields come
            // from GetSettings.
            Result.OLAPChartSettings.Chart.Background = Color.FromArgb(100, 100, 100);
            Result.OLAPChartSettings.Chart.BorderColor = Color.FromArgb(100, 100, 100);
            // FillType selects a solid colour, yet a new Gradient is still created and filled. Its
            // first stop is opaque black and its last is transparent white.
            Result.OLAPChartSettings.Chart.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPChartSettings.Chart.Gradient = new SydeMex.Common.TGradientColor();
            Result.OLAPChartSettings.Chart.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
            // Positions run parallel to Colors, with one position per colour rising from 0 to 1.
            // Every gradient, glow and light in this method keeps the two arrays the same length,
            // and edits should do the same.
            Result.OLAPChartSettings.Chart.Gradient.Positions = new float[] { 0F, 1F };
            // The horizontal hatch line gets a fresh TSettingLine: dashed, opaque light grey (192)
            // and shown. Creating it anew drops any other field GetSettings had set on the line.
            Result.OLAPChartSettings.Chart.HatchHorizontal = new SydeMex.CommonChart.TSettingLine();
            Result.OLAPChartSettings.Chart.HatchHorizontal.Color = Color.FromArgb(192, 192, 192);
            Result.OLAPChartSettings.Chart.HatchHorizontal.DashStyle = DashStyle.Dash;
            Result.OLAPChartSettings.Chart.HatchHorizontal.Show = true;
            // The vertical hatch line is a separate fresh instance with exactly the same three
            // values as the horizontal one.
            Result.OLAPChartSettings.Chart.HatchVertical = new SydeMex.CommonChart.TSettingLine();
            Result.OLAPChartSettings.Chart.HatchVertical.Color = Color.FromArgb(192, 192, 192);
            Result.OLAPChartSettings.Chart.HatchVertical.DashStyle = DashStyle.Dash;
            Result.OLAPChartSettings.Chart.HatchVertical.Show = true;
            // Interlacing is on. The interlace colour is 120 grey, against the plot background of
            // 100.
            Result.OLAPChartSettings.Chart.Interlace = true;
            Result.OLAPChartSettings.Chart.InterlaceColor = Color.FromArgb(120, 120, 120);
            // The interlace direction is Y and InterlaceOddFirst is false. Both are stored as
            // given here.
            Result.OLAPChartSettings.Chart.InterlaceDirection = SydeMex.CommonChart.TAxisDirection.Y;
            Result.OLAPChartSettings.Chart.InterlaceOddFirst = false;
            // LayerSettings and its AllBars child are both recreated before being filled. Any
            // layer or bar setting not named here reverts to the defaults of the new objects.
            Result.OLAPChartSettings.Chart.LayerSettings = new SydeMex.CommonChart.TChartSettingLayer();
            Result.OLAPChartSettings.Chart.LayerSettings.AllBars = new SydeMex.CommonChart.TChartSettingAllBars();
            // ColumnWidth is 90, with LeftMargin 5, Margin 10 and RightMargin 5. Here LeftMargin
            // plus RightMargin equals Margin, but nothing in this method ties the three together.
            Result.OLAPChartSettings.Chart.LayerSettings.AllBars.ColumnWidth = 90;
            Result.OLAPChartSettings.Chart.LayerSettings.AllBars.LeftMargin = 5;
            Result.OLAPChartSettings.Chart.LayerSettings.AllBars.Margin = 10;
            Result.OLAPChartSettings.Chart.LayerSettings.AllBars.RightMargin = 5;
            // Columns is the chart view stored on the new layer, next to the bar sizes above.
            Result.OLAPChartSettings.Chart.LayerSettings.ChartView = SydeMex.CommonChart.TChartView.Columns;
            // The palette kind is Std. It is the only palette setting made here.
            Result.OLAPChartSettings.Chart.PaletteType = SydeMex.CommonChart.TPaletteKind.Std;
            // The plot shadow is a new marginal gradient from grey (146) at alpha 140 down to
            // transparent white. Alpha 140 is about 55 percent opaque (140 / 255 ≈ 0.55).
            Result.OLAPChartSettings.Chart.Shadow = new SydeMex.Common.TGradientColorMarginal();
            Result.OLAPChartSettings.Chart.Shadow.Colors = new Color[] {
        Color.FromArgb(140, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
            // The shadow offset is (2, 2) and its width is 3 pixels, set two lines below.
            Result.OLAPChartSettings.Chart.Shadow.Offset = new Point(2, 2);
            Result.OLAPChartSettings.Chart.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPChartSettings.Chart.Shadow.WidthPixel = 3;
            // ShowShadow turns the shadow on. Without this line the values above would be stored,
            // but the flag would stay as GetSettings left it, because Chart is not recreated.
            Result.OLAPChartSettings.Chart.ShowShadow = true;
            // The zero line gets a fresh TSettingLine: dashed, opaque orange (255, 165, 0) and
            // shown, against the greys used elsewhere in the plot.
            Result.OLAPChartSettings.Chart.ZeroLine = new SydeMex.CommonChart.TSettingLine();
            Result.OLAPChartSettings.Chart.ZeroLine.Color = Color.FromArgb(255, 165, 0);
            Result.OLAPChartSettings.Chart.ZeroLine.DashStyle = DashStyle.Dash;
            Result.OLAPChartSettings.Chart.ZeroLine.Show = true;
            // The cross lines get a full dashed light-grey setup but Show false. They are
            // configured but switched off, and the colour and dash style are already in place if
            // Show is set to true.
            Result.OLAPChartSettings.CrossAppearance = new SydeMex.CommonChart.TSettingLine();
            Result.OLAPChartSettings.CrossAppearance.Color = Color.FromArgb(192, 192, 192);
            Result.OLAPChartSettings.CrossAppearance.DashStyle = DashStyle.Dash;
            Result.OLAPChartSettings.CrossAppearance.Show = false;
            // This follows the plot-area pattern for the outer chart: a solid-colour fill, with a
            // new black-to-transparent gradient stored beside it.
            Result.OLAPChartSettings.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPChartSettings.Gradient = new SydeMex.Common.TGradientColor();
            Result.OLAPChartSettings.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPChartSettings.Gradient.Positions = new float[] { 0F, 1F };
            // The modifier settings are recreated with CountRange 5, Min 0.3 and Max 1.25. Min is
            // below Max here; this method does not check that pairing.
            Result.OLAPChartSettings.ModifiersSettings = new SydeMex.CommonChart.TChartSettingModifiers();
            Result.OLAPChartSettings.ModifiersSettings.CountRange = 5;
            Result.OLAPChartSettings.ModifiersSettings.Max = 1.25F;
            Result.OLAPChartSettings.ModifiersSettings.Min = 0.3F;
            // Selection is not recreated, so any field not set here comes from GetSettings. Its
            // background is light grey (220) at alpha 170, about two thirds opaque (170 / 255 ≈
            // 0.67), with an opaque darker border.
            Result.OLAPChartSettings.Selection.Background = Color.FromArgb(170, 220, 220, 220);
            Result.OLAPChartSettings.Selection.BorderColor = Color.FromArgb(169, 169, 169);
            // Gradient is the selected fill kind for the selection rectangle, so the three-stop
            // gradient below is its fill.
            Result.OLAPChartSettings.Selection.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPChartSettings.Selection.Gradient = new SydeMex.Common.TGradientColor();
            // Alpha dips in the middle: 135 at 0, 30 at 0.508547 and 115 at 1. With linear
            // blending between stops, a point a quarter of the way along has alpha 135 + (30 −
            // 135) × (0.25 / 0.508547) ≈ 83.
            Result.OLAPChartSettings.Selection.Gradient.Colors = new Color[] {
        Color.FromArgb(135, 219, 218, 211), Color.FromArgb(30, 172, 168, 153), Color.FromArgb(115, 219, 218, 211)};
            Result.OLAPChartSettings.Selection.Gradient.Positions = new float[] { 0F, 0.508547F, 1F };
            // The selection glow runs from black at alpha 50 to transparent white. It is offset by
            // (2, 2) and is 7 pixels wide, wider than the 3-pixel plot shadow.
            Result.OLAPChartSettings.Selection.OuterGlow = new SydeMex.Common.TGradientColorMarginal();
            Result.OLAPChartSettings.Selection.OuterGlow.Colors = new Color[] {
        Color.FromArgb(50, 0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPChartSettings.Selection.OuterGlow.Offset = new Point(2, 2);
            Result.OLAPChartSettings.Selection.OuterGlow.Positions = new float[] { 0F, 1F };
            Result.OLAPChartSettings.Selection.OuterGlow.WidthPixel = 7;
            // All four corners of the selection get radius 2. The three selection styles that
            // follow use the same radius on every corner.
            Result.OLAPChartSettings.Selection.Radiuses.LeftBottom = 2;
            Result.OLAPChartSettings.Selection.Radiuses.LeftTop = 2;
            Result.OLAPChartSettings.Selection.Radiuses.RightBottom = 2;
            Result.OLAPChartSettings.Selection.Radiuses.RightTop = 2;
            // SelectionBars, SelectionBubbles and SelectionLines are each recreated, and all three
            // use the border colour 171, 93, 0. They differ in fill kind: Gradient2 for bars,
            // Hatch for bubbles and Color for lines.
            Result.OLAPChartSettings.SelectionBars = new SydeMex.CommonChart.TSettingSelection();
            Result.OLAPChartSettings.SelectionBars.Background = Color.FromArgb(255, 0, 0);
            Result.OLAPChartSettings.SelectionBars.BorderColor = Color.FromArgb(171, 93, 0);
            // Gradient2 is a separate fill kind from Gradient. The three stops set next are dark
            // orange at both ends and white at 0.525641.
            Result.OLAPChartSettings.SelectionBars.FillType = SydeMex.Common.TFillType.Gradient2;
            Result.OLAPChartSettings.SelectionBars.Gradient = new SydeMex.Common.TGradientColor();
            Result.OLAPChartSettings.SelectionBars.Gradient.Colors = new Color[] {
        Color.FromArgb(171, 93, 0), Color.FromArgb(255, 255, 255), Color.FromArgb(171, 93, 0)};
            Result.OLAPChartSettings.SelectionBars.Gradient.Positions = new float[] { 0F, 0.525641F, 1F };
            // No WidthPixel is set on the bars glow, so its width is whatever a new
            // TGradientColorMarginal starts with. The offset is (0, 0), so the glow is not
            // shifted.
            Result.OLAPChartSettings.SelectionBars.OuterGlow = new SydeMex.Common.TGradientColorMarginal();
            Result.OLAPChartSettings.SelectionBars.OuterGlow.Colors = new Color[] {
        Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPChartSettings.SelectionBars.OuterGlow.Offset = new Point(0, 0);
            Result.OLAPChartSettings.SelectionBars.OuterGlow.Positions = new float[] { 0F, 1F };
            Result.OLAPChartSettings.SelectionBars.Radiuses.LeftBottom = 2;
            Result.OLAPChartSettings.SelectionBars.Radiuses.LeftTop = 2;
            Result.OLAPChartSettings.SelectionBars.Radiuses.RightBottom = 2;
            Result.OLAPChartSettings.SelectionBars.Radiuses.RightTop = 2;
            // Bubbles use a Hatch fill on an opaque red background. Their gradient stops are still
            // filled in and run from orange (221, 143, 0) to white.
            Result.OLAPChartSettings.SelectionBubbles = new SydeMex.CommonChart.TSettingSelection();
            Result.OLAPChartSettings.SelectionBubbles.Background = Color.FromArgb(255, 0, 0);
            Result.OLAPChartSettings.SelectionBubbles.BorderColor = Color.FromArgb(171, 93, 0);
            Result.OLAPChartSettings.SelectionBubbles.FillType = SydeMex.Common.TFillType.Hatch;
            Result.OLAPChartSettings.SelectionBubbles.Gradient = new SydeMex.Common.TGradientColor();
            Result.OLAPChartSettings.SelectionBubbles.Gradient.Colors = new Color[] {
        Color.FromArgb(221, 143, 0), Color.FromArgb(255, 255, 255)};
            Result.OLAPChartSettings.SelectionBubbles.Gradient.Positions = new float[] { 0F, 1F };
            // The bubble glow is a faint white at alpha 40 fading to alpha 0. It is 2 pixels wide
            // and not shifted.
            Result.OLAPChartSettings.SelectionBubbles.OuterGlow = new SydeMex.Common.TGradientColorMarginal();
            Result.OLAPChartSettings.SelectionBubbles.OuterGlow.Colors = new Color[] {
        Color.FromArgb(40, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPChartSettings.SelectionBubbles.OuterGlow.Offset = new Point(0, 0);
            Result.OLAPChartSettings.SelectionBubbles.OuterGlow.Positions = new float[] { 0F, 1F };
            Result.OLAPChartSettings.SelectionBubbles.OuterGlow.WidthPixel = 2;
            Result.OLAPChartSettings.SelectionBubbles.Radiuses.LeftBottom = 2;
            Result.OLAPChartSettings.SelectionBubbles.Radiuses.LeftTop = 2;
            Result.OLAPChartSettings.SelectionBubbles.Radiuses.RightBottom = 2;
            Result.OLAPChartSettings.SelectionBubbles.Radiuses.RightTop = 2;
            // Lines use a solid fill in the same orange (221, 143, 0) that appears in the bubble
            // gradient.
            Result.OLAPChartSettings.SelectionLines = new SydeMex.CommonChart.TSettingSelection();
            Result.OLAPChartSettings.SelectionLines.Background = Color.FromArgb(221, 143, 0);
            Result.OLAPChartSettings.SelectionLines.BorderColor = Color.FromArgb(171, 93, 0);
            Result.OLAPChartSettings.SelectionLines.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPChartSettings.SelectionLines.Gradient = new SydeMex.Common.TGradientColor();
            // Both stops carry the same orange, so this gradient is uniform from end to end.
            Result.OLAPChartSettings.SelectionLines.Gradient.Colors = new Color[] {
        Color.FromArgb(221, 143, 0), Color.FromArgb(221, 143, 0)};
            Result.OLAPChartSettings.SelectionLines.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPChartSettings.SelectionLines.OuterGlow = new SydeMex.Common.TGradientColorMarginal();
            Result.OLAPChartSettings.SelectionLines.OuterGlow.Colors = new Color[] {
        Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPChartSettings.SelectionLines.OuterGlow.Offset = new Point(0, 0);
            Result.OLAPChartSettings.SelectionLines.OuterGlow.Positions = new float[] { 0F, 1F };
            Result.OLAPChartSettings.SelectionLines.Radiuses.LeftBottom = 2;
            Result.OLAPChartSettings.SelectionLines.Radiuses.LeftTop = 2;
            Result.OLAPChartSettings.SelectionLines.Radiuses.RightBottom = 2;
            Result.OLAPChartSettings.SelectionLines.Radiuses.RightTop = 2;
            // Series is replaced, yet Bars, Lines and Points are then written through without
            // being created here. This relies on a new TChartSettingSeries building those three
            // children; if it did not, the next lines would throw NullReferenceException.
            Result.OLAPChartSettings.Series = new SydeMex.CommonChart.TChartSettingSeries();
            // The series background and border both have alpha 0.
            Result.OLAPChartSettings.Series.Background = Color.FromArgb(0, 255, 255, 255);
            // Bars use the classic pseudo-3D style with rectangular columns.
            Result.OLAPChartSettings.Series.Bars.Pseudo3d = SydeMex.CommonChart.TChartBarsStyles.Pseudo3dClassic;
            Result.OLAPChartSettings.Series.Bars.View = SydeMex.CommonChart.TColumnView.Rectangle;
            Result.OLAPChartSettings.Series.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // Lines use classic pseudo-3D and the plain Line view, with markers shown.
            Result.OLAPChartSettings.Series.Lines.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dLines.Pseudo3dClassic;
            Result.OLAPChartSettings.Series.Lines.ShowMarker = true;
            Result.OLAPChartSettings.Series.Lines.View = SydeMex.CommonChart.TLinesView.Line;
            // Points use rectangle markers of width 2 with classic pseudo-3D.
            Result.OLAPChartSettings.Series.Points.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dBubbles.Pseudo3dClassic;
            Result.OLAPChartSettings.Series.Points.View = SydeMex.Common.TMarkerType.Rectangle;
            Result.OLAPChartSettings.Series.Points.Width = 2;
            // The OLAPControlSettings elements follow one template. Each recreates its TSettings
            // and then sets colours, fill kind, font, Decreases, TextGap and the effect objects
            // Gradient, InnerLight, OutingLight and Shadow. Those effect objects, and Radiuses
            // where used, are written right after the new TSettings without being created, so the
            // code relies on the TSettings constructor supplying them.
            Result.OLAPControlSettings.AdditionalButtonHide = new SydeMex.Common.TSettings();
            // Background and border both carry alpha 0, so this button's fill and outline are
            // transparent while its black text stays opaque.
            Result.OLAPControlSettings.AdditionalButtonHide.Background = Color.FromArgb(0, 236, 233, 216);
            Result.OLAPControlSettings.AdditionalButtonHide.BorderColor = Color.FromArgb(0, 212, 208, 200);
            // Padding arguments run left, top, right, bottom, and all are zero here. Some elements
            // below use uneven values, for example (0, 0, 1, 1) on the pane captions.
            Result.OLAPControlSettings.AdditionalButtonHide.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.AdditionalButtonHide.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.AdditionalButtonHide.ForeColor = Color.FromArgb(0, 0, 0);
            // Both stops are transparent white, so this gradient has no visible colour.
            Result.OLAPControlSettings.AdditionalButtonHide.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.AdditionalButtonHide.Gradient.Positions = new float[] { 0F, 1F };
            // InnerLight here is transparent black, FromArgb(0, 0, 0, 0), with no offset. No
            // WidthPixel is set, so its width is the constructor's default.
            Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Positions = new float[] { 0F, 1F };
            // A new TLines3D replaces any 3D-line settings. None of its fields are set afterwards,
            // so its defaults apply.
            Result.OLAPControlSettings.AdditionalButtonHide.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.AdditionalButtonHide.Outer = Color.FromArgb(0, 255, 255, 255);
            // OutingLight repeats the transparent-black, unshifted setup of InnerLight.
            Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Positions = new float[] { 0F, 1F };
            // Shadow uses Color.Empty, the unset colour whose IsEmpty is true, rather than the
            // set-but-transparent FromArgb(0, 0, 0, 0) used by the lights above. Code that checks
            // IsEmpty treats the two differently.
            Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Positions = new float[] { 0F, 1F };
            // TextGap is 2 on every side. Every element in this method uses this same value.
            Result.OLAPControlSettings.AdditionalButtonHide.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // AdditionalButtonShow repeats AdditionalButtonHide value for value, so the show and
            // hide buttons carry the same appearance under this preset.
            Result.OLAPControlSettings.AdditionalButtonShow = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.AdditionalButtonShow.Background = Color.FromArgb(0, 236, 233, 216);
            Result.OLAPControlSettings.AdditionalButtonShow.BorderColor = Color.FromArgb(0, 212, 208, 200);
            Result.OLAPControlSettings.AdditionalButtonShow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.AdditionalButtonShow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.AdditionalButtonShow.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.AdditionalButtonShow.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.AdditionalButtonShow.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.AdditionalButtonShow.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.AdditionalButtonShow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Control has an opaque background (236, 233, 216), a border of 212, 208, 200 and a
            // solid Color fill. TrackBar below repeats all three.
            Result.OLAPControlSettings.Control = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.Control.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.Control.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPControlSettings.Control.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.Control.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.Control.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.Control.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.Control.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.Control.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.Control.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.Control.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.Control.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.Control.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.Control.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.Control.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.Control.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.Control.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.Control.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.Control.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.Control.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.Control.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Every colour on MenuToolButton except the text has alpha 0. That includes a
            // transparent-black background and border, not the transparent white used by the
            // additional buttons.
            Result.OLAPControlSettings.MenuToolButton = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.MenuToolButton.Background = Color.FromArgb(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.MenuToolButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolButton.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.MenuToolButton.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolButton.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolButton.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolButton.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolButton.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.MenuToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolButton.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolButton.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolButton.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolButton.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolButton.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolButton.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The drop-down menu has an opaque solid fill of 200 grey with a 150 grey border.
            // FillType stays Color even though a gradient is stored.
            Result.OLAPControlSettings.MenuToolDropDown = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.MenuToolDropDown.Background = Color.FromArgb(200, 200, 200);
            Result.OLAPControlSettings.MenuToolDropDown.BorderColor = Color.FromArgb(150, 150, 150);
            Result.OLAPControlSettings.MenuToolDropDown.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.MenuToolDropDown.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolDropDown.ForeColor = Color.FromArgb(0, 0, 0);
            // This stored gradient runs from white to 236, 233, 216, the Control background
            // colour.
            Result.OLAPControlSettings.MenuToolDropDown.Gradient.Colors = new Color[] {
        Color.FromArgb(255, 255, 255), Color.FromArgb(236, 233, 216)};
            Result.OLAPControlSettings.MenuToolDropDown.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolDropDown.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.MenuToolDropDown.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolDropDown.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolDropDown.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolDropDown.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolItem uses the same transparent background and border RGB pattern as the
            // additional buttons, with opaque black text.
            Result.OLAPControlSettings.MenuToolItem = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.MenuToolItem.Background = Color.FromArgb(0, 236, 233, 216);
            Result.OLAPControlSettings.MenuToolItem.BorderColor = Color.FromArgb(0, 212, 208, 200);
            Result.OLAPControlSettings.MenuToolItem.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolItem.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.MenuToolItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolItem.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.MenuToolItem.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.MenuToolItem.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItem.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItem.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItem.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.MenuToolItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItem.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItem.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItem.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItem.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Image items have a transparent fill, an opaque blue border (126, 169, 241) and a
            // ForeColor with alpha 0.
            Result.OLAPControlSettings.MenuToolItemForImage = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.MenuToolItemForImage.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
            Result.OLAPControlSettings.MenuToolItemForImage.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.MenuToolItemForImage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            // The text colour has alpha 0, so text drawn with it would not show.
            Result.OLAPControlSettings.MenuToolItemForImage.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItemForImage.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.MenuToolItemForImage.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItemForImage.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.MenuToolItemForImage.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolItemForImage.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The menu strip is the first control element with FillType Gradient, so its four-stop
            // gradient is its selected fill. Its border is 180 grey.
            Result.OLAPControlSettings.MenuToolStrip = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.MenuToolStrip.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.MenuToolStrip.BorderColor = Color.FromArgb(180, 180, 180);
            Result.OLAPControlSettings.MenuToolStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolStrip.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPControlSettings.MenuToolStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolStrip.ForeColor = Color.FromArgb(0, 0, 0);
            // The stops are 140 → 230 → 230 → 140 grey at 0, 0.4615385, 0.4850427 and 1. Along a
            // 100-pixel run, the colour ramps up to about pixel 46, stays flat and light to about
            // pixel 48.5, then ramps back to dark grey at the far end.
            Result.OLAPControlSettings.MenuToolStrip.Gradient.Colors = new Color[] {
        Color.FromArgb(140, 140, 140), Color.FromArgb(230, 230, 230), Color.FromArgb(230, 230, 230), Color.FromArgb(140, 140, 140)};
            Result.OLAPControlSettings.MenuToolStrip.Gradient.Positions = new float[] { 0F, 0.4615385F, 0.4850427F, 1F };
            // InnerLight fades from white at alpha 140 to transparent black, across the 3-pixel
            // width set a few lines below.
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.Colors = new Color[] {
        Color.FromArgb(140, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.WidthPixel = 3;
            Result.OLAPControlSettings.MenuToolStrip.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.MenuToolStrip.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolStrip.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolStrip.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolStrip.OutingLight.Positions = new float[] { 0F, 1F };
            // Only the bottom-right corner is rounded, with radius 7. The other three Radiuses
            // keep whatever a new TSettings starts with.
            Result.OLAPControlSettings.MenuToolStrip.Radiuses.RightBottom = 7;
            Result.OLAPControlSettings.MenuToolStrip.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolStrip.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolStrip.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.MenuToolStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TrackBar repeats the Control element's background, border and solid fill.
            Result.OLAPControlSettings.TrackBar = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.TrackBar.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.TrackBar.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPControlSettings.TrackBar.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.TrackBar.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.TrackBar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.TrackBar.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.TrackBar.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.TrackBar.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBar.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBar.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBar.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBar.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.TrackBar.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.TrackBar.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBar.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBar.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBar.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.TrackBar.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBar.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBar.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The slider is filled with a two-stop gradient from 140 to 100 grey. Its border is
            // 100 grey, the same as the gradient's end colour.
            Result.OLAPControlSettings.TrackBarSlider = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.TrackBarSlider.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.TrackBarSlider.BorderColor = Color.FromArgb(100, 100, 100);
            Result.OLAPControlSettings.TrackBarSlider.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.TrackBarSlider.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPControlSettings.TrackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.TrackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.TrackBarSlider.Gradient.Colors = new Color[] {
        Color.FromArgb(140, 140, 140), Color.FromArgb(100, 100, 100)};
            Result.OLAPControlSettings.TrackBarSlider.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBarSlider.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBarSlider.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBarSlider.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBarSlider.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.TrackBarSlider.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.TrackBarSlider.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBarSlider.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBarSlider.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBarSlider.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.TrackBarSlider.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBarSlider.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.TrackBarSlider.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewToolItemUnderMouse is not recreated, so its top radii and any unset fields come
            // from GetSettings. Background, text colour and Outer are transparent; only the
            // alpha-150 white border and the gradient carry colour.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(150, 255, 255, 255);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            // Gradient alpha goes 150 → 0 → 150 at 0, 0.5192308 and 1: white at both ends and
            // fully transparent near the middle. With linear blending, position 0.26 is about
            // halfway to the middle stop and has alpha 150 × (1 − 0.26 / 0.5192308) ≈ 75.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] {
        Color.FromArgb(150, 255, 255, 255), Color.FromArgb(0, 0, 0, 0), Color.FromArgb(150, 255, 255, 255)};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] { 0F, 0.5192308F, 1F };
            Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            // OutingLight is offset by (1, 1), but both of its colours are transparent.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] { 0F, 1F };
            // Only the two bottom corners get radius 6.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.LeftBottom = 6;
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.RightBottom = 6;
            // ReplaceImage is this hover element's select mode. MouseOverView in the dock section
            // uses None instead.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = SydeMex.Common.TSelectMode.ReplaceImage;
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomFrame has an opaque pale fill (239, 239, 255) with a dark-grey border.
            Result.OLAPControlSettings.ZoomFrame = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomFrame.Background = Color.FromArgb(239, 239, 255);
            Result.OLAPControlSettings.ZoomFrame.BorderColor = Color.FromArgb(169, 169, 169);
            Result.OLAPControlSettings.ZoomFrame.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomFrame.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.ZoomFrame.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomFrame.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomFrame.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomFrame.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomFrame.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomFrame.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomFrame.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomFrame.Outer = Color.FromArgb(0, 255, 255, 255);
            // The outer light runs from black at alpha 30 to transparent. It is offset by (1, 1)
            // and is 1 pixel wide.
            Result.OLAPControlSettings.ZoomFrame.OutingLight.Colors = new Color[] {
        Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomFrame.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomFrame.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomFrame.OutingLight.WidthPixel = 1;
            Result.OLAPControlSettings.ZoomFrame.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomFrame.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomFrame.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomFrame.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomLabel uses a Gradient fill on the Control background colour, with a light-blue
            // border (173, 195, 255).
            Result.OLAPControlSettings.ZoomLabel = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomLabel.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.ZoomLabel.BorderColor = Color.FromArgb(173, 195, 255);
            Result.OLAPControlSettings.ZoomLabel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomLabel.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPControlSettings.ZoomLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
            // The stops are 247,247,255 → 239,239,255 → 206,219,255 → 247,247,255 at 0, 0.465812,
            // 0.4679487 and 1. The middle pair are only about 0.0021 apart: over 100 pixels they
            // fall at 46.6 and 46.8, so the colour steps within a fraction of a pixel and splits
            // the label into two tones.
            Result.OLAPControlSettings.ZoomLabel.Gradient.Colors = new Color[] {
        Color.FromArgb(247, 247, 255), Color.FromArgb(239, 239, 255), Color.FromArgb(206, 219, 255), Color.FromArgb(247, 247, 255)};
            Result.OLAPControlSettings.ZoomLabel.Gradient.Positions = new float[] { 0F, 0.465812F, 0.4679487F, 1F };
            Result.OLAPControlSettings.ZoomLabel.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomLabel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomLabel.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomLabel.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomLabel.Outer = Color.FromArgb(0, 255, 255, 255);
            // This repeats ZoomFrame's faint shifted outer light: alpha 30 black, offset (1, 1)
            // and 1 pixel wide.
            Result.OLAPControlSettings.ZoomLabel.OutingLight.Colors = new Color[] {
        Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomLabel.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomLabel.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomLabel.OutingLight.WidthPixel = 1;
            Result.OLAPControlSettings.ZoomLabel.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomLabel.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomLabel.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomLabel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomMarker selects Hatch fill on a 220 grey background with a 128 grey border. Its
            // gradient runs from 224 grey to white.
            Result.OLAPControlSettings.ZoomMarker = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomMarker.Background = Color.FromArgb(220, 220, 220);
            Result.OLAPControlSettings.ZoomMarker.BorderColor = Color.FromArgb(128, 128, 128);
            Result.OLAPControlSettings.ZoomMarker.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomMarker.FillType = SydeMex.Common.TFillType.Hatch;
            Result.OLAPControlSettings.ZoomMarker.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomMarker.Gradient.Colors = new Color[] {
        Color.FromArgb(224, 224, 224), Color.FromArgb(255, 255, 255)};
            Result.OLAPControlSettings.ZoomMarker.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMarker.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomMarker.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMarker.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMarker.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomMarker.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomMarker.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomMarker.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMarker.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMarker.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomMarker.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMarker.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMarker.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomMin has an opaque background of 80 grey and a border with the same RGB at alpha
            // 0.
            Result.OLAPControlSettings.ZoomMin = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomMin.Background = Color.FromArgb(80, 80, 80);
            Result.OLAPControlSettings.ZoomMin.BorderColor = Color.FromArgb(0, 80, 80, 80);
            Result.OLAPControlSettings.ZoomMin.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomMin.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.ZoomMin.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomMin.ForeColor = Color.FromArgb(0, 0, 0);
            // The gradient is 73 → 146 → 73 with the light stop at 0.4786325: dark edges and a
            // lighter middle. It is stored while FillType is Color.
            Result.OLAPControlSettings.ZoomMin.Gradient.Colors = new Color[] {
        Color.FromArgb(73, 73, 73), Color.FromArgb(146, 146, 146), Color.FromArgb(73, 73, 73)};
            Result.OLAPControlSettings.ZoomMin.Gradient.Positions = new float[] { 0F, 0.4786325F, 1F };
            Result.OLAPControlSettings.ZoomMin.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomMin.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMin.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMin.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomMin.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomMin.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            // The OutingLight offset is (1, 1) while both of its colours are transparent.
            // ZoomNormal below does the same.
            Result.OLAPControlSettings.ZoomMin.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomMin.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMin.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomMin.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMin.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomMin.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The background is 80 grey at alpha 100, about 39 percent opaque (100 / 255 ≈ 0.392).
            // With GDI+'s default source-over compositing on a white pixel, each channel comes out
            // near 80 × 0.392 + 255 × 0.608 ≈ 186.
            Result.OLAPControlSettings.ZoomNormal = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
            // The border keeps 120 grey RGB but alpha 0.
            Result.OLAPControlSettings.ZoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
            Result.OLAPControlSettings.ZoomNormal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomNormal.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.ZoomNormal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomNormal.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomNormal.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomNormal.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomNormal.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomNormal.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomNormal.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomNormal.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomNormal.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomNormal.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomNormal.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomNormal.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomNormal.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomNormal.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomNormal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomPanel's background, border and gradient are all alpha 0. Only the black text
            // colour is opaque.
            Result.OLAPControlSettings.ZoomPanel = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomPanel.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomPanel.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomPanel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomPanel.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.ZoomPanel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomPanel.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomPanel.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomPanel.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomPanel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomPanel.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomPanel.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomPanel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomPanel.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomPanel.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomPanel.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomPanel.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomPanel.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomPanel.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomPanel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomSpace is white at alpha 150, about 59 percent opaque (150 / 255), with an opaque
            // border of 212, 208, 200.
            Result.OLAPControlSettings.ZoomSpace = new SydeMex.Common.TSettings();
            Result.OLAPControlSettings.ZoomSpace.Background = Color.FromArgb(150, 255, 255, 255);
            Result.OLAPControlSettings.ZoomSpace.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPControlSettings.ZoomSpace.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomSpace.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPControlSettings.ZoomSpace.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomSpace.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomSpace.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomSpace.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomSpace.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomSpace.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomSpace.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPControlSettings.ZoomSpace.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomSpace.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomSpace.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomSpace.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomSpace.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomSpace.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomSpace.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPControlSettings.ZoomSpace.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // DocActive is a TDockPanelDocSettings and sets AllowHyphernation, which the control
            // elements above do not. Its gradient runs from 249,252,253 to 211,220,233, and
            // FillType selects that gradient.
            Result.OLAPDockSettings.DocActive = new SydeMex.Common.TDockPanelDocSettings();
            Result.OLAPDockSettings.DocActive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.DocActive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.DocActive.AllowHyphernation = false;
            Result.OLAPDockSettings.DocActive.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.DocActive.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.DocActive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.DocActive.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.DocActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.DocActive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.DocActive.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.DocActive.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocActive.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocActive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocActive.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocActive.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.DocActive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.DocActive.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocActive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocActive.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocActive.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.DocActive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocActive.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // DocInactive repeats DocActive exactly, so active and inactive documents carry the
            // same appearance values under this preset.
            Result.OLAPDockSettings.DocInactive = new SydeMex.Common.TDockPanelDocSettings();
            Result.OLAPDockSettings.DocInactive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.DocInactive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.DocInactive.AllowHyphernation = false;
            Result.OLAPDockSettings.DocInactive.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.DocInactive.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.DocInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.DocInactive.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.DocInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.DocInactive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.DocInactive.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.DocInactive.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocInactive.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocInactive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocInactive.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocInactive.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.DocInactive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.DocInactive.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocInactive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocInactive.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocInactive.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.DocInactive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocInactive.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.DocInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // FloatWindow is a plain TSettings with the same colours, gradient fill and alignment
            // as the document entries.
            Result.OLAPDockSettings.FloatWindow = new SydeMex.Common.TSettings();
            Result.OLAPDockSettings.FloatWindow.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.FloatWindow.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.FloatWindow.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.FloatWindow.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.FloatWindow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.FloatWindow.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.FloatWindow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.FloatWindow.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.FloatWindow.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.FloatWindow.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.FloatWindow.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.FloatWindow.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.FloatWindow.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.FloatWindow.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.FloatWindow.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.FloatWindow.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.FloatWindow.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.FloatWindow.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.FloatWindow.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.FloatWindow.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.FloatWindow.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.FloatWindow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MainBack uses a solid fill whose background and border share 212, 208, 200. The blue
            // gradient is stored but not selected.
            Result.OLAPDockSettings.MainBack = new SydeMex.Common.TSettings();
            Result.OLAPDockSettings.MainBack.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.MainBack.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.MainBack.Background = Color.FromArgb(212, 208, 200);
            Result.OLAPDockSettings.MainBack.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPDockSettings.MainBack.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.MainBack.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPDockSettings.MainBack.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.MainBack.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.MainBack.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.MainBack.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MainBack.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MainBack.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MainBack.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MainBack.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.MainBack.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.MainBack.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MainBack.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MainBack.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MainBack.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.MainBack.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MainBack.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MainBack.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOverView is written without being recreated, so it must already exist on the
            // object GetSettings returned. Fields not set here keep their earlier values.
            Result.OLAPDockSettings.MouseOverView.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.MouseOverView.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.MouseOverView.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.MouseOverView.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MouseOverView.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] { 0F, 1F };
            // SelectMode None contrasts with ReplaceImage on the grid and pivot hover elements.
            Result.OLAPDockSettings.MouseOverView.SelectMode = SydeMex.Common.TSelectMode.None;
            Result.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.MouseOverView.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Pane captions use TDockPanelCaptionSettings. Besides Decreases and TextGap, it
            // carries separate Left, Top, Right and Bottom padding fields, all set to 2 here.
            Result.OLAPDockSettings.PaneCaptionActive = new SydeMex.Common.TDockPanelCaptionSettings();
            Result.OLAPDockSettings.PaneCaptionActive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.PaneCaptionActive.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.PaneCaptionActive.BorderColor = Color.FromArgb(235, 172, 108);
            Result.OLAPDockSettings.PaneCaptionActive.BottomPadding = 2;
            // In left, top, right, bottom order, these Decreases take 1 from the right and the
            // bottom only.
            Result.OLAPDockSettings.PaneCaptionActive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
            Result.OLAPDockSettings.PaneCaptionActive.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.PaneCaptionActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.PaneCaptionActive.ForeColor = Color.FromArgb(0, 0, 0);
            // The stops are 249,252,253 → 255,210,166 → 255,182,108 → 255,192,128 at 0, 0.4957265,
            // 0.4978632 and 1. The middle pair are about 0.002 apart, so over 100 pixels the
            // colour steps near pixel 49.6 from the lighter orange to the stronger one, a hard
            // split across the caption.
            Result.OLAPDockSettings.PaneCaptionActive.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(255, 210, 166), Color.FromArgb(255, 182, 108), Color.FromArgb(255, 192, 128)};
            Result.OLAPDockSettings.PaneCaptionActive.Gradient.Positions = new float[] { 0F, 0.4957265F, 0.4978632F, 1F };
            Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneCaptionActive.LeftPadding = 2;
            Result.OLAPDockSettings.PaneCaptionActive.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.PaneCaptionActive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneCaptionActive.RightPadding = 2;
            Result.OLAPDockSettings.PaneCaptionActive.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.PaneCaptionActive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionActive.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneCaptionActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPDockSettings.PaneCaptionActive.TopPadding = 2;
            // The inactive caption shares the active caption's layout values and paddings. It
            // differs in its 100 grey border and its grey four-stop gradient.
            Result.OLAPDockSettings.PaneCaptionInactive = new SydeMex.Common.TDockPanelCaptionSettings();
            Result.OLAPDockSettings.PaneCaptionInactive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.PaneCaptionInactive.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.PaneCaptionInactive.BorderColor = Color.FromArgb(100, 100, 100);
            Result.OLAPDockSettings.PaneCaptionInactive.BottomPadding = 2;
            Result.OLAPDockSettings.PaneCaptionInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
            Result.OLAPDockSettings.PaneCaptionInactive.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.PaneCaptionInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.PaneCaptionInactive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.Gradient.Colors = new Color[] {
        Color.FromArgb(245, 244, 243), Color.FromArgb(171, 166, 148), Color.FromArgb(154, 146, 129), Color.FromArgb(183, 180, 167)};
            // The middle stops at 0.4850427 and 0.4935897 are about 0.0085 apart, which gives
            // roughly 0.85 pixels of blend per 100 pixels instead of the near-instant step on the
            // active caption.
            Result.OLAPDockSettings.PaneCaptionInactive.Gradient.Positions = new float[] { 0F, 0.4850427F, 0.4935897F, 1F };
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneCaptionInactive.LeftPadding = 2;
            Result.OLAPDockSettings.PaneCaptionInactive.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.PaneCaptionInactive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneCaptionInactive.RightPadding = 2;
            Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneCaptionInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPDockSettings.PaneCaptionInactive.TopPadding = 2;
            // PaneStrip has an opaque solid fill of 110 grey and a near-white border. The blue
            // gradient is stored but not selected.
            Result.OLAPDockSettings.PaneStrip = new SydeMex.Common.TDockPanelStripSettings();
            Result.OLAPDockSettings.PaneStrip.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.PaneStrip.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.PaneStrip.Background = Color.FromArgb(110, 110, 110);
            Result.OLAPDockSettings.PaneStrip.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.PaneStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.PaneStrip.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPDockSettings.PaneStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.PaneStrip.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.PaneStrip.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.PaneStrip.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneStrip.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneStrip.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneStrip.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneStrip.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.PaneStrip.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.PaneStrip.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneStrip.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneStrip.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneStrip.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.PaneStrip.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneStrip.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.PaneStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The splitter's background and border are both 110 grey, the same as the strip's
            // fill.
            Result.OLAPDockSettings.Splitter = new SydeMex.Common.TSettings();
            Result.OLAPDockSettings.Splitter.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.Splitter.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.Splitter.Background = Color.FromArgb(110, 110, 110);
            Result.OLAPDockSettings.Splitter.BorderColor = Color.FromArgb(110, 110, 110);
            Result.OLAPDockSettings.Splitter.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.Splitter.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPDockSettings.Splitter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.Splitter.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.Splitter.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.Splitter.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.Splitter.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.Splitter.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.Splitter.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.Splitter.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.Splitter.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.Splitter.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.Splitter.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.Splitter.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.Splitter.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.Splitter.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.Splitter.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.Splitter.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The active tab has a grey four-stop gradient with its step between 0.4786325 and
            // 0.4807692. ToolButton below uses the same four colours at different positions.
            Result.OLAPDockSettings.TabActive = new SydeMex.Common.TDockPanelTabSettings();
            Result.OLAPDockSettings.TabActive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.TabActive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.TabActive.AllowHyphernation = false;
            Result.OLAPDockSettings.TabActive.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.TabActive.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.TabActive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.TabActive.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.TabActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.TabActive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.TabActive.Gradient.Colors = new Color[] {
        Color.FromArgb(237, 235, 233), Color.FromArgb(172, 168, 150), Color.FromArgb(156, 148, 132), Color.FromArgb(177, 173, 159)};
            Result.OLAPDockSettings.TabActive.Gradient.Positions = new float[] { 0F, 0.4786325F, 0.4807692F, 1F };
            Result.OLAPDockSettings.TabActive.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabActive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabActive.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabActive.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.TabActive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.TabActive.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabActive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabActive.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabActive.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.TabActive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabActive.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The inactive tab keeps the active tab's RGB for background (211, 220, 233) and
            // border (246), but with alpha 0 and a Color fill, so its own fill and outline are
            // transparent.
            Result.OLAPDockSettings.TabInactive = new SydeMex.Common.TDockPanelTabSettings();
            Result.OLAPDockSettings.TabInactive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.TabInactive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.TabInactive.AllowHyphernation = false;
            Result.OLAPDockSettings.TabInactive.Background = Color.FromArgb(0, 211, 220, 233);
            Result.OLAPDockSettings.TabInactive.BorderColor = Color.FromArgb(0, 246, 246, 246);
            Result.OLAPDockSettings.TabInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.TabInactive.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPDockSettings.TabInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.TabInactive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.TabInactive.Gradient.Colors = new Color[] {
        Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.TabInactive.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabInactive.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabInactive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabInactive.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabInactive.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.TabInactive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.TabInactive.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabInactive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabInactive.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabInactive.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.TabInactive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabInactive.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.TabInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ToolButton is a TDockPanelHideButtonSettings with a 150 grey border and a Gradient
            // fill.
            Result.OLAPDockSettings.ToolButton = new SydeMex.Common.TDockPanelHideButtonSettings();
            Result.OLAPDockSettings.ToolButton.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.ToolButton.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.ToolButton.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.ToolButton.BorderColor = Color.FromArgb(150, 150, 150);
            // These Decreases take 2 from the bottom and 1 from each other side.
            Result.OLAPDockSettings.ToolButton.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
            Result.OLAPDockSettings.ToolButton.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPDockSettings.ToolButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.ToolButton.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.ToolButton.Gradient.Colors = new Color[] {
        Color.FromArgb(237, 235, 233), Color.FromArgb(172, 168, 150), Color.FromArgb(156, 148, 132), Color.FromArgb(177, 173, 159)};
            // The colours are the same as TabActive's, with the step moved to between 0.5235043
            // and 0.5277778.
            Result.OLAPDockSettings.ToolButton.Gradient.Positions = new float[] { 0F, 0.5235043F, 0.5277778F, 1F };
            Result.OLAPDockSettings.ToolButton.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.ToolButton.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.ToolButton.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.ToolButton.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPDockSettings.ToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.ToolButton.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.ToolButton.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.ToolButton.OutingLight.Positions = new float[] { 0F, 1F };
            // Only the two top corners are rounded, with radius 3.
            Result.OLAPDockSettings.ToolButton.Radiuses.LeftTop = 3;
            Result.OLAPDockSettings.ToolButton.Radiuses.RightTop = 3;
            Result.OLAPDockSettings.ToolButton.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPDockSettings.ToolButton.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.ToolButton.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPDockSettings.ToolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Grid-level switches: scroll bars appear automatically and cells are sized by their
            // text. SmoothScroll is turned off further down.
            Result.OLAPGridSettings.AutoScrollBars = true;
            Result.OLAPGridSettings.AutoSizeCellsMode = SydeMex.WinForms.TAutoSizeCellsMode.ByText;
            // The grid background is opaque 192 grey and its border is transparent.
            Result.OLAPGridSettings.Background = Color.FromArgb(192, 192, 192);
            Result.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // CellLevel is recreated with a white background, a 172, 168, 153 border and a
            // Gradient fill.
            Result.OLAPGridSettings.CellLevel = new SydeMex.Common.TSettings();
            Result.OLAPGridSettings.CellLevel.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPGridSettings.CellLevel.BorderColor = Color.FromArgb(172, 168, 153);
            Result.OLAPGridSettings.CellLevel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.CellLevel.FillType = SydeMex.Common.TFillType.Gradient;
            // This bold 9-point font comes from the three-argument Font constructor. That
            // constructor uses points and leaves out the explicit character-set byte that the
            // 8.25-point fonts pass.
            Result.OLAPGridSettings.CellLevel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            Result.OLAPGridSettings.CellLevel.ForeColor = Color.FromArgb(0, 0, 0);
            // The stops are 232,232,227 → 183,180,167 → 145,138,128 → 195,193,182 at 0, 0.448718,
            // 0.4679487 and 1. The middle gap is about 0.019, so over 100 pixels the darkening
            // takes about 2 pixels rather than forming a hard edge.
            Result.OLAPGridSettings.CellLevel.Gradient.Colors = new Color[] {
        Color.FromArgb(232, 232, 227), Color.FromArgb(183, 180, 167), Color.FromArgb(145, 138, 128), Color.FromArgb(195, 193, 182)};
            Result.OLAPGridSettings.CellLevel.Gradient.Positions = new float[] { 0F, 0.448718F, 0.4679487F, 1F };
            Result.OLAPGridSettings.CellLevel.InnerLight.Colors = new Color[] {
        Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellLevel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellLevel.InnerLight.Positions = new float[] { 0F, 1F };
            // InnerLight fades from white at alpha 100 to transparent across 4 pixels.
            Result.OLAPGridSettings.CellLevel.InnerLight.WidthPixel = 4;
            Result.OLAPGridSettings.CellLevel.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPGridSettings.CellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.CellLevel.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellLevel.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellLevel.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellLevel.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPGridSettings.CellLevel.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellLevel.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // CellMember has a solid 180 grey fill, a darker border and the same bold 9-point font
            // as CellLevel. FillType Color means the stored gradient, which ends in opaque red, is
            // not the selected fill.
            Result.OLAPGridSettings.CellMember = new SydeMex.Common.TSettings();
            Result.OLAPGridSettings.CellMember.Background = Color.FromArgb(180, 180, 180);
            Result.OLAPGridSettings.CellMember.BorderColor = Color.FromArgb(132, 128, 113);
            Result.OLAPGridSettings.CellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.CellMember.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPGridSettings.CellMember.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            Result.OLAPGridSettings.CellMember.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPGridSettings.CellMember.Gradient.Colors = new Color[] {
        Color.FromArgb(227, 239, 255), Color.FromArgb(255, 0, 0)};
            Result.OLAPGridSettings.CellMember.Gradient.Positions = new float[] { 0F, 1F };
            // Both InnerLight stops have alpha 0, and no width is set.
            Result.OLAPGridSettings.CellMember.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMember.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMember.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellMember.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPGridSettings.CellMember.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.CellMember.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMember.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMember.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellMember.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPGridSettings.CellMember.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMember.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // CellMemberTotal gets a white background, a blue border and a Gradient fill from
            // 227,239,255 to 147,181,231.
            Result.OLAPGridSettings.CellMemberTotal = new SydeMex.Common.TSettings();
            Result.OLAPGridSettings.CellMemberTotal.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPGridSettings.CellMemberTotal.BorderColor = Color.FromArgb(106, 140, 203);
            // These Decreases take 2 from the left, right and bottom, and 1 from the top.
            Result.OLAPGridSettings.CellMemberTotal.Decreases = new System.Windows.Forms.Padding(2, 1, 2, 2);
            Result.OLAPGridSettings.CellMemberTotal.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPGridSettings.CellMemberTotal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
            Result.OLAPGridSettings.CellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPGridSettings.CellMemberTotal.Gradient.Colors = new Color[] {
        Color.FromArgb(227, 239, 255), Color.FromArgb(147, 181, 231)};
            Result.OLAPGridSettings.CellMemberTotal.Gradient.Positions = new float[] { 0F, 1F };
            // InnerLight starts as blue at alpha 40 and fades to transparent across 4 pixels.
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.Colors = new Color[] {
        Color.FromArgb(40, 0, 84, 227), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.WidthPixel = 4;
            Result.OLAPGridSettings.CellMemberTotal.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPGridSettings.CellMemberTotal.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.CellMemberTotal.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMemberTotal.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMemberTotal.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellMemberTotal.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPGridSettings.CellMemberTotal.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMemberTotal.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.CellMemberTotal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The drag colour is opaque blue. Grid lines use 172, 168, 153, the same value as
            // CellLevel's border.
            Result.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
            Result.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
            // The grid hover entries are TSettingsSelect, which adds SelectMode. This plain
            // MouseOver entry is transparent in every colour and uses SelectMode None.
            Result.OLAPGridSettings.MouseOver = new SydeMex.Common.TSettingsSelect();
            Result.OLAPGridSettings.MouseOver.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.MouseOver.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPGridSettings.MouseOver.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.MouseOver.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPGridSettings.MouseOver.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOver.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOver.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOver.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOver.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPGridSettings.MouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOver.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOver.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOver.SelectMode = SydeMex.Common.TSelectMode.None;
            Result.OLAPGridSettings.MouseOver.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPGridSettings.MouseOver.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOver.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOver.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Hover on level cells: an opaque warm background (255, 238, 194), a slate border and
            // a Gradient fill whose two stops are both transparent.
            Result.OLAPGridSettings.MouseOverCellLevel = new SydeMex.Common.TSettingsSelect();
            Result.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
            Result.OLAPGridSettings.MouseOverCellLevel.Background = Color.FromArgb(255, 238, 194);
            Result.OLAPGridSettings.MouseOverCellLevel.BorderColor = Color.FromArgb(119, 136, 153);
            // These Decreases take nothing from the top, 1 from the left and right, and 2 from the
            // bottom.
            Result.OLAPGridSettings.MouseOverCellLevel.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 2);
            Result.OLAPGridSettings.MouseOverCellLevel.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPGridSettings.MouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.MouseOverCellLevel.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new float[] { 0F, 1F };
            // InnerLight goes from opaque orange (255, 192, 128) to transparent across 8 pixels.
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new Color[] {
        Color.FromArgb(255, 192, 128), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.WidthPixel = 8;
            Result.OLAPGridSettings.MouseOverCellLevel.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPGridSettings.MouseOverCellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOverCellLevel.SelectMode = SydeMex.Common.TSelectMode.ReplaceImage;
            Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOverCellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Hover on member cells has a near-white solid fill with a 128 grey border and uses
            // ReplaceImage.
            Result.OLAPGridSettings.MouseOverCellMember = new SydeMex.Common.TSettingsSelect();
            Result.OLAPGridSettings.MouseOverCellMember.Background = Color.FromArgb(245, 245, 245);
            Result.OLAPGridSettings.MouseOverCellMember.BorderColor = Color.FromArgb(128, 128, 128);
            Result.OLAPGridSettings.MouseOverCellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPGridSettings.MouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.MouseOverCellMember.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new float[] { 0F, 1F };
            // The inner light is grey at alpha 80 fading to transparent across 15 pixels, the
            // widest inner light in this method.
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new Color[] {
        Color.FromArgb(80, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.WidthPixel = 15;
            Result.OLAPGridSettings.MouseOverCellMember.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPGridSettings.MouseOverCellMember.Outer = Color.FromArgb(0, 255, 255, 255);
            // The OutingLight's first stop keeps grey RGB but has alpha 0, so both of its stops
            // are transparent.
            Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOverCellMember.SelectMode = SydeMex.Common.TSelectMode.ReplaceImage;
            Result.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPGridSettings.MouseOverCellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Smooth scrolling is off for the grid.
            Result.OLAPGridSettings.SmoothScroll = false;
            // Pivot section. ModificatorContainer has a solid 210 grey fill and radius 3 on all
            // four corners.
            Result.OLAPPivotAppearance.ModificatorContainer = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.ModificatorContainer.Background = Color.FromArgb(210, 210, 210);
            Result.OLAPPivotAppearance.ModificatorContainer.BorderColor = Color.FromArgb(212, 208, 200);
            // These Decreases take 5 from the left and right and 1 from the top and bottom.
            Result.OLAPPivotAppearance.ModificatorContainer.Decreases = new System.Windows.Forms.Padding(5, 1, 5, 1);
            Result.OLAPPivotAppearance.ModificatorContainer.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.ModificatorContainer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorContainer.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorContainer.Gradient.Positions = new float[] { 0F, 1F };
            // InnerLight fades from white at alpha 115 to transparent white across 5 pixels.
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Colors = new Color[] {
        Color.FromArgb(115, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.WidthPixel = 5;
            Result.OLAPPivotAppearance.ModificatorContainer.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.ModificatorContainer.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.LeftBottom = 3;
            Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.LeftTop = 3;
            Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.RightBottom = 3;
            Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.RightTop = 3;
            Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorContainer.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorContainers is darker, at 140 grey, with a 180 grey border.
            Result.OLAPPivotAppearance.ModificatorContainers = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.ModificatorContainers.Background = Color.FromArgb(140, 140, 140);
            Result.OLAPPivotAppearance.ModificatorContainers.BorderColor = Color.FromArgb(180, 180, 180);
            Result.OLAPPivotAppearance.ModificatorContainers.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.ModificatorContainers.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorContainers.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorContainers.Gradient.Positions = new float[] { 0F, 1F };
            // A 3-pixel inner light runs from white at alpha 120 to transparent black.
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Colors = new Color[] {
        Color.FromArgb(120, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.WidthPixel = 3;
            Result.OLAPPivotAppearance.ModificatorContainers.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.ModificatorContainers.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorContainers.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorCustom has a transparent background, an opaque light border of 230 grey,
            // and Decreases of 1 on every side.
            Result.OLAPPivotAppearance.ModificatorCustom = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.ModificatorCustom.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.ModificatorCustom.AllowHyphernation = false;
            Result.OLAPPivotAppearance.ModificatorCustom.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorCustom.BorderColor = Color.FromArgb(230, 230, 230);
            Result.OLAPPivotAppearance.ModificatorCustom.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
            Result.OLAPPivotAppearance.ModificatorCustom.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.ModificatorCustom.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorCustom.ForeColor = Color.FromArgb(0, 0, 0);
            // The stored gradient goes from opaque blue (147, 187, 231) to transparent white,
            // while FillType selects Color.
            Result.OLAPPivotAppearance.ModificatorCustom.Gradient.Colors = new Color[] {
        Color.FromArgb(147, 187, 231), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorCustom.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorCustom.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.ModificatorCustom.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorCustom.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Every colour field on ModificatorItem has alpha 0. Decreases is 2 on each side.
            Result.OLAPPivotAppearance.ModificatorItem = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.ModificatorItem.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.Decreases = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPPivotAppearance.ModificatorItem.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.ModificatorItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorItem.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorItem.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorItem.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.ModificatorItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorItem.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorItem.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ModificatorItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotHierarchyItem has a Gradient fill on the Control background colour, with
            // Decreases (1, 1, 2, 1).
            Result.OLAPPivotAppearance.PivotHierarchyItem = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.PivotHierarchyItem.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotHierarchyItem.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotHierarchyItem.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPPivotAppearance.PivotHierarchyItem.BorderColor = Color.FromArgb(172, 168, 153);
            Result.OLAPPivotAppearance.PivotHierarchyItem.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
            Result.OLAPPivotAppearance.PivotHierarchyItem.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPPivotAppearance.PivotHierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotHierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
            // The three stops are 195,193,182 → white → 195,193,182, with the white at 0.5320513,
            // a little past the middle.
            Result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Colors = new Color[] {
        Color.FromArgb(195, 193, 182), Color.FromArgb(255, 255, 255), Color.FromArgb(195, 193, 182)};
            Result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Positions = new float[] { 0F, 0.5320513F, 1F };
            Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotHierarchyItem.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.PivotHierarchyItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotHierarchyItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotList has a pale opaque fill (245, 245, 255) with centred alignment.
            Result.OLAPPivotAppearance.PivotList = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.PivotList.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotList.AlignText = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotList.Background = Color.FromArgb(245, 245, 255);
            Result.OLAPPivotAppearance.PivotList.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPPivotAppearance.PivotList.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.PivotList.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.PivotList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            // The text colour is light grey (192) rather than the black most elements use.
            Result.OLAPPivotAppearance.PivotList.ForeColor = Color.FromArgb(192, 192, 192);
            Result.OLAPPivotAppearance.PivotList.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.PivotList.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotList.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotList.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotList.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotList.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.PivotList.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotList.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotList.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotList.OutingLight.Positions = new float[] { 0F, 1F };
            // PivotList's Shadow uses FromArgb(0, 0, 0, 0) rather than Color.Empty. Both carry no
            // visible colour, but only Color.Empty reports IsEmpty.
            Result.OLAPPivotAppearance.PivotList.Shadow.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotList.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotList.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotList.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasure has a Gradient fill on a pale blue background (233, 235, 255), with
            // Decreases (3, 3, 3, 0) that take nothing from the bottom.
            Result.OLAPPivotAppearance.PivotMeasure = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.PivotMeasure.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotMeasure.Background = Color.FromArgb(233, 235, 255);
            Result.OLAPPivotAppearance.PivotMeasure.BorderColor = Color.FromArgb(175, 173, 162);
            Result.OLAPPivotAppearance.PivotMeasure.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            Result.OLAPPivotAppearance.PivotMeasure.FillType = SydeMex.Common.TFillType.Gradient;
            // This underlined font is built without a GraphicsUnit or character-set argument, so
            // it uses points and the constructor's default character set.
            Result.OLAPPivotAppearance.PivotMeasure.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline);
            Result.OLAPPivotAppearance.PivotMeasure.ForeColor = Color.FromArgb(0, 0, 0);
            // Six stops: 195,193,182 at 0, white at 0.4337607, 0.4529915, 0.5021368 and 0.5619658,
            // then 195,193,182 at 1. The four white stops hold a flat white band from about 43.4
            // to 56.2 percent of the length, which is about 13 pixels of plain white between two
            // grey ramps over 100 pixels.
            Result.OLAPPivotAppearance.PivotMeasure.Gradient.Colors = new Color[] {
        Color.FromArgb(195, 193, 182), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255), Color.FromArgb(255, 255, 255),
        Color.FromArgb(195, 193, 182)};
            Result.OLAPPivotAppearance.PivotMeasure.Gradient.Positions = new float[] { 0F, 0.4337607F, 0.4529915F, 0.5021368F, 0.5619658F, 1F };
            // The image position is Bottom here and TopLeft on PivotMeasureGroup.
            Result.OLAPPivotAppearance.PivotMeasure.ImagePosition = SydeMex.Common.TImagePosition.Bottom;
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Colors = new Color[] {
        Color.FromArgb(110, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            // InnerLight is offset by (2, 2), runs from white at alpha 110 and is 3 pixels wide.
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Offset = new Point(2, 2);
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.WidthPixel = 3;
            Result.OLAPPivotAppearance.PivotMeasure.Lines3D = new SydeMex.Common.TLines3D();
            // Outer keeps a blue RGB but has alpha 0.
            Result.OLAPPivotAppearance.PivotMeasure.Outer = Color.FromArgb(0, 153, 191, 233);
            // OutingLight runs from black at alpha 30 and is 3 pixels wide.
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Colors = new Color[] {
        Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.WidthPixel = 3;
            // All four corners get radius 3.
            Result.OLAPPivotAppearance.PivotMeasure.Radiuses.LeftBottom = 3;
            Result.OLAPPivotAppearance.PivotMeasure.Radiuses.LeftTop = 3;
            Result.OLAPPivotAppearance.PivotMeasure.Radiuses.RightBottom = 3;
            Result.OLAPPivotAppearance.PivotMeasure.Radiuses.RightTop = 3;
            Result.OLAPPivotAppearance.PivotMeasure.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasure.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasure.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasure.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureGroup has a solid 190 grey fill and the same Decreases (3, 3, 3, 0) as
            // PivotMeasure.
            Result.OLAPPivotAppearance.PivotMeasureGroup = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.PivotMeasureGroup.Background = Color.FromArgb(190, 190, 190);
            Result.OLAPPivotAppearance.PivotMeasureGroup.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPPivotAppearance.PivotMeasureGroup.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.PivotMeasureGroup.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotMeasureGroup.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroup.ImagePosition = SydeMex.Common.TImagePosition.TopLeft;
            // A 5-pixel inner light starts from white at alpha 110.
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Colors = new Color[] {
        Color.FromArgb(110, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.WidthPixel = 5;
            Result.OLAPPivotAppearance.PivotMeasureGroup.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.PivotMeasureGroup.Outer = Color.FromArgb(0, 255, 255, 255);
            // A 3-pixel outer light starts from black at alpha 50.
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Colors = new Color[] {
        Color.FromArgb(50, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.WidthPixel = 3;
            Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroup.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The group creator has a near-white fill (246) with slate-grey text (112, 128, 144),
            // centred in both directions.
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignText = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Background = Color.FromArgb(246, 246, 246);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.ForeColor = Color.FromArgb(112, 128, 144);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Positions = new float[] { 0F, 1F };
            // Only the bottom corners are rounded, with radius 4.
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.LeftBottom = 4;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.RightBottom = 4;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureItem repeats PivotHierarchyItem except for two points: its white stop
            // sits at 0.4957265 instead of 0.5320513, and its bottom corners get radius 7.
            Result.OLAPPivotAppearance.PivotMeasureItem = new SydeMex.Common.TSettings();
            Result.OLAPPivotAppearance.PivotMeasureItem.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotMeasureItem.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotMeasureItem.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPPivotAppearance.PivotMeasureItem.BorderColor = Color.FromArgb(172, 168, 153);
            Result.OLAPPivotAppearance.PivotMeasureItem.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
            Result.OLAPPivotAppearance.PivotMeasureItem.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPPivotAppearance.PivotMeasureItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotMeasureItem.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Colors = new Color[] {
        Color.FromArgb(195, 193, 182), Color.FromArgb(255, 255, 255), Color.FromArgb(195, 193, 182)};
            Result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Positions = new float[] { 0F, 0.4957265F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureItem.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.PivotMeasureItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.LeftBottom = 7;
            Result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.RightBottom = 7;
            Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.PivotMeasureItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The pivot's drag-drop target is shown and tree quick search is off.
            Result.OLAPPivotAppearance.ShowDragDropTarget = true;
            Result.OLAPPivotAppearance.TreeQuickSearch = false;
            // ViewDestinationDrag, ViewNearMouse and ViewSeriesUnderMouse are written without
            // being recreated. They come from GetSettings and keep any field not listed here.
            Result.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(200, 200, 200);
            Result.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(170, 170, 170);
            Result.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.FillType = SydeMex.Common.TFillType.Color;
            Result.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] {
        Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] { 0F, 1F };
            // This 10-pixel inner light runs from white at alpha 160 to transparent white.
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] {
        Color.FromArgb(160, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
            Result.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new SydeMex.Common.TLines3D();
            // Opaque orange (255, 128, 0) is the only opaque Outer in this method. Every other
            // Outer has alpha 0.
            Result.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(255, 128, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = SydeMex.Common.TSelectMode.ReplaceImage;
            Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewNearMouse has a 128 grey background, a darker border and transparent text.
            Result.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(128, 128, 128);
            Result.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(105, 105, 105);
            Result.OLAPPivotAppearance.ViewNearMouse.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
            Result.OLAPPivotAppearance.ViewNearMouse.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            // A grey-white-grey gradient peaks at 0.491453. With Gradient as the fill kind, it is
            // the selected fill.
            Result.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] {
        Color.FromArgb(169, 169, 169), Color.FromArgb(219, 218, 211), Color.FromArgb(169, 169, 169)};
            Result.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] { 0F, 0.491453F, 1F };
            Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewNearMouse.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            // A 2-pixel outer light runs from black at alpha 50 to transparent.
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] {
        Color.FromArgb(50, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 2;
            // Only the bottom corners get radius 7. The select mode is ReplaceImage.
            Result.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
            Result.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
            Result.OLAPPivotAppearance.ViewNearMouse.SelectMode = SydeMex.Common.TSelectMode.ReplaceImage;
            Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewNearMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewSeriesUnderMouse has a transparent background colour but a Gradient fill, so its
            // visible colour comes from the gradient.
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(105, 105, 105);
            // These Decreases, (3, 3, 3, 0), match PivotMeasure's and take nothing from the
            // bottom.
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = SydeMex.Common.TFillType.Gradient;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            // A grey-white-grey gradient peaks at 0.4700855. All four corners get radius 3.
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] {
        Color.FromArgb(169, 169, 169), Color.FromArgb(255, 255, 255), Color.FromArgb(169, 169, 169)};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] { 0F, 0.4700855F, 1F };
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new SydeMex.Common.TLines3D();
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] {
        Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftBottom = 3;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftTop = 3;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightBottom = 3;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightTop = 3;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = SydeMex.Common.TSelectMode.ReplaceImage;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] {
        Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] { 0F, 1F };
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // This runs after every assignment, with the finished object. If it writes any
            // property set above, its value is the one that remains.
            SetSelectAndFocused(Result);
            // The result is returned as TSettingsAll, which compiles only because
            // TSettingsFullChart converts implicitly to that type.
            return Result;
        }
    }
}
