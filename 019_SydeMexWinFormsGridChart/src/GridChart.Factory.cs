/*
 * Builds a complete blue-toned skin for the OLAP chart control as one long, fixed run of
 * assignments. CHARTCreateSettingsBlue gets the settings object for the given control from
 * GetSettings and overwrites its chart, control-strip, dock, grid and pivot sections with literal
 * colours, fonts, gradients, paddings and corner radii. It then passes the object to
 * SetSelectAndFocused and returns that same object. Most sections are replaced by freshly built
 * objects, so members not listed take that new object's defaults. A few sections are read into a
 * local and edited in place, so their unlisted members keep what GetSettings left. Order matters
 * at the two ends: GetSettings must run before any write, and SetSelectAndFocused after the last
 * one.
 */
namespace SydeMex.WinForms.GridChart
{
    using System.Drawing;
    using System.ComponentModel.Design;
    using System.Drawing.Design;
    using System.Windows.Forms;

    using SydeMex.Common;
    using SydeMex.CommonChart;

    using TSettingsAll = SydeMex.Common.TSettingsFullChart;
    using SydeMex.WinForms.Grid;
    using System;
    using SydeMex.WinForms.Chart;
    using System.Runtime.CompilerServices;


    #region internal class TSkinFactoryChart
    internal partial class TSkinFactoryChart : TSkinFactoryBase<SydeMex.WinForms.GridChart.TOLAPChart, TSettingsAll>
    {
        /// <summary>
        /// NoInlining stops the JIT from copying this very long body into callers, so the method
        /// always runs as a call of its own and appears as its own frame in stack traces. AGrid is
        /// read only once, as the argument to GetSettings. Every value written afterwards is a
        /// literal or a default-constructed object, so two calls for the same control write equal
        /// values into whatever object GetSettings returns, though each call creates new Font and
        /// array instances.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TSettingsAll CHARTCreateSettingsBlue(SydeMex.WinForms.GridChart.TOLAPChart AGrid)
        {
            // This must stay the first statement: every later line writes into result, and the
            // method returns this same reference. GetSettings decides the object's starting
            // contents and which nested members already exist. The member-by-member edits further
            // down, such as Selection.Radiuses or ViewNearMouse, rely on those members being
            // non-null, because writing through a null reference throws NullReferenceException.
            TSettingsAll result = GetSettings(AGrid);
            // Only single AxisX properties are overwritten here and on the next line, so any AxisX
            // member not named keeps the value GetSettings gave it.
            result.OLAPChartSettings.AxisX.Background = Color.FromArgb(183, 205, 253);
            // Alpha 0 makes this border fully transparent whatever its RGB part. The same pattern
            // of alpha 0 with 255,255,255 recurs throughout the method wherever a colour is meant
            // to have no opacity.
            result.OLAPChartSettings.AxisX.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // Label is replaced with a new object rather than edited, so any label setting missing
            // from this initializer takes the new object's default instead of the previous label's
            // value. The X-axis label gets TextAngle 90 and the Y-axis label below gets 0. Font,
            // both alignments and ForeColor are otherwise identical, and each axis receives its
            // own Font instance.
            result.OLAPChartSettings.AxisX.Label = new SydeMex.CommonChart.TSettingDirectedArbitrary
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(64, 64, 64), TextAngle = 90
};
result.OLAPChartSettings.AxisX.TitleShow = 
SydeMex.Common.TShowMode.Show;
// AxisY repeats the AxisX background and transparent border value for value. A colour change meant
// for both axes has to be made in both places, because neither axis reads from the other.
result.OLAPChartSettings.AxisY.Background = Color.FromArgb(183, 205, 253);
result.OLAPChartSettings.AxisY.BorderColor = Color.FromArgb(0, 255, 255, 255);
// Like the X-axis label, this is a new TSettingDirectedArbitrary, so the Y-axis label does not
// inherit anything from the previous label object.
result.OLAPChartSettings.AxisY.Label = new SydeMex.CommonChart.TSettingDirectedArbitrary
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(64, 64, 64), TextAngle = 0
};
result.OLAPChartSettings.AxisY.TitleShow = 
SydeMex.Common.TShowMode.Show;
// These are the outermost chart colours. The three-argument FromArgb sets alpha to 255, so both
// the background and the black border are fully opaque. The nested Chart section below has its own
// background and border, and the two pairs are set independently.
result.OLAPChartSettings.Background = Color.FromArgb(236, 233, 216);
result.OLAPChartSettings.BorderColor = Color.FromArgb(0, 0, 0);
// The plot section gets a near-white background and a dark blue-grey border. FillType on the next
// assignment is Color, yet a gradient is still assigned right after. Both values are stored in the
// section side by side.
result.OLAPChartSettings.Chart.Background = Color.FromArgb(242, 245, 255);
result.OLAPChartSettings.Chart.BorderColor = Color.FromArgb(80, 100, 125);
result.OLAPChartSettings.Chart.FillType = 
SydeMex.Common.TFillType.Color;
// A new TGradientColor replaces the existing one. Colors and Positions are parallel arrays of
// equal length: here two colours at positions 0 and 1, a straight blend from 215,225,247 at the
// start to 235,241,252 at the end. Adding a colour means adding a matching position between 0 and
// 1.
result.OLAPChartSettings.Chart.Gradient = new SydeMex.Common.TGradientColor
{
Colors = new Color[] {
Color.FromArgb(215, 225, 247),
Color.FromArgb(235, 241, 252)}
, Positions = new Single[] {
0F,
1F}

}

;
// Horizontal and vertical hatch lines get identical but separate TSettingLine objects: colour
// 140,160,175, dashed, Show true. Because each is its own instance, editing HatchHorizontal later
// leaves HatchVertical untouched.
result.OLAPChartSettings.Chart.HatchHorizontal = new SydeMex.CommonChart.TSettingLine
{
Color = Color.FromArgb(140, 160, 175), DashStyle = System.Drawing.Drawing2D.DashStyle.Dash, Show = true}
;
result.OLAPChartSettings.Chart.HatchVertical = new SydeMex.CommonChart.TSettingLine
{
Color = Color.FromArgb(140, 160, 175), DashStyle = System.Drawing.Drawing2D.DashStyle.Dash, Show = true}
;
// Interlacing is switched on together with a white InterlaceColor, direction Vertical and
// InterlaceOddFirst false. These four assignments set one feature and only make sense read
// together.
result.OLAPChartSettings.Chart.Interlace = true;
result.OLAPChartSettings.Chart.InterlaceColor = Color.FromArgb(255, 255, 255);
result.OLAPChartSettings.Chart.InterlaceDirection = SydeMex.CommonChart.TAxisDirection.Vertical;
result.OLAPChartSettings.Chart.InterlaceOddFirst = false;
// LayerSettings is rebuilt in full, with ChartView Stacked and an AllBars object holding
// ColumnWidth 90, LeftMargin 5, Margin 10 and RightMargin 5. AllBars is itself new, so none of the
// previous layer values survive this assignment.
result.OLAPChartSettings.Chart.LayerSettings = new SydeMex.CommonChart.TChartSettingLayer
{
AllBars = new SydeMex.CommonChart.TChartSettingAllBars
{
ColumnWidth = 90, LeftMargin = 5, Margin = 10, RightMargin = 5}
, ChartView = SydeMex.CommonChart.TChartView.Stacked}
;
// PaletteType is a single enum value, Pastel.
result.OLAPChartSettings.Chart.PaletteType = 
SydeMex.CommonChart.TPaletteKind.Pastel;
// The shadow fades from grey at alpha 140, about 55% opacity (140/255 ≈ 0.55), to fully
// transparent white across positions 0 to 1. It has Offset (2, 2) and WidthPixel 3.
result.OLAPChartSettings.Chart.Shadow = new SydeMex.Common.TGradientColorMarginal
{
Colors = new Color[] {
Color.FromArgb(140, 146, 146, 146),
Color.FromArgb(0, 255, 255, 255)}
, Offset = new Point(2, 2), Positions = new Single[] {
0F,
1F}
, WidthPixel = 3}
;
result.OLAPChartSettings.Chart.ShowShadow = true;
// ZeroLine is a visible dashed line in light grey 211,211,211, built as its own TSettingLine apart
// from the hatch lines above.
result.OLAPChartSettings.Chart.ZeroLine = new SydeMex.CommonChart.TSettingLine
{
Color = Color.FromArgb(211, 211, 211), DashStyle = System.Drawing.Drawing2D.DashStyle.Dash, Show = true}
;
// CrossAppearance is fully described, with colour 103,141,183 and a dashed style, but Show is
// false, so the line is stored in the switched-off state.
result.OLAPChartSettings.CrossAppearance = new SydeMex.CommonChart.TSettingLine
{
Color = Color.FromArgb(103, 141, 183), DashStyle = System.Drawing.Drawing2D.DashStyle.Dash, Show = false}
;
result.OLAPChartSettings.FillType = 
SydeMex.Common.TFillType.Color;
// This outer-area gradient runs from opaque black to fully transparent white, with alpha falling
// from 255 to 0 between positions 0 and 1. It is stored even though the FillType just set is
// Color.
result.OLAPChartSettings.Gradient = new SydeMex.Common.TGradientColor
{
Colors = new Color[] {
Color.FromArgb(0, 0, 0),
Color.FromArgb(0, 255, 255, 255)}
, Positions = new Single[] {
0F,
1F}

}

;
// A new TChartSettingModifiers with CountRange 5, Min 0.3F and Max 1.25F. Any other member of the
// type takes its constructor default, because the previous object is discarded.
result.OLAPChartSettings.ModifiersSettings = new SydeMex.CommonChart.TChartSettingModifiers
{
CountRange = 5, Max = 1.25F, Min = 0.3F}
;
// Selection is edited member by member rather than replaced, so any selection setting not touched
// below keeps what GetSettings left. The background alpha of 150 gives about 59% opacity (150/255
// ≈ 0.59), and the border's alpha of 100 about 39%.
result.OLAPChartSettings.Selection.Background = Color.FromArgb(150, 200, 224, 255);
result.OLAPChartSettings.Selection.BorderColor = Color.FromArgb(100, 80, 100, 125);
result.OLAPChartSettings.Selection.FillType = 
SydeMex.Common.TFillType.Gradient;
// The four stops form a mirrored band. Alpha 190 at position 0 falls to 50 by 0.468 and stays at
// 50 up to 0.491, since both middle stops have the same colour, giving a flat strip about 2.4%
// wide (0.4915 − 0.4679). It then climbs back to 190 at position 1. All four stops share RGB
// 126,165,199, so only opacity changes across the fill.
result.OLAPChartSettings.Selection.Gradient = new SydeMex.Common.TGradientColor
{
Colors = new Color[] {
Color.FromArgb(190, 126, 165, 199),
Color.FromArgb(50, 126, 165, 199),
Color.FromArgb(50, 126, 165, 199),
Color.FromArgb(190, 126, 165, 199)}
, Positions = new Single[] {
0F,
0.4679487F,
0.491453F,
1F}

}

;
// The selection glow runs from black at alpha 30, about 12%, to transparent white over WidthPixel
// 6, with Offset (2, 2).
result.OLAPChartSettings.Selection.OuterGlow = new SydeMex.Common.TGradientColorMarginal
{
Colors = new Color[] {
Color.FromArgb(30, 0, 0, 0),
Color.FromArgb(0, 255, 255, 255)}
, Offset = new Point(2, 2), Positions = new Single[] {
0F,
1F}
, WidthPixel = 6}
;
// All four corner radii are set to 2 one at a time, on the Radiuses object that Selection already
// holds after GetSettings.
result.OLAPChartSettings.Selection.Radiuses.LeftBottom = 2;
result.OLAPChartSettings.Selection.Radiuses.LeftTop = 2;
result.OLAPChartSettings.Selection.Radiuses.RightBottom = 2;
result.OLAPChartSettings.Selection.Radiuses.RightTop = 2;
// SelectionBars is replaced by a new TSettingSelection using FillType GradientVertical and three
// stops: orange 221,143,0, then white at 0.491, then orange again at 1, so the lightest point sits
// just before the middle. Radiuses = { ... } has no new, so it writes into the Radiuses object the
// new TSettingSelection already owns. That constructor must create it, or this statement throws
// NullReferenceException.
result.OLAPChartSettings.SelectionBars = new SydeMex.CommonChart.TSettingSelection
{
Background = Color.FromArgb(255, 0, 0), BorderColor = Color.FromArgb(171, 93, 0), FillType = 
SydeMex.Common.TFillType.GradientVertical, Gradient = new SydeMex.Common.TGradientColor
{
Colors = new Color[] {
Color.FromArgb(221, 143, 0),
Color.FromArgb(255, 255, 255),
Color.FromArgb(221, 143, 0)}
, Positions = new Single[] {
0F,
0.491453F,
1F}

}

, OuterGlow = new SydeMex.Common.TGradientColorMarginal
{
Colors = new Color[] {
Color.FromArgb(100, 255, 255, 255),
Color.FromArgb(0, 255, 255, 255)}
, Offset = new Point(0, 0), Positions = new Single[] {
0F,
1F}
, WidthPixel = 5}
, Radiuses = {
LeftBottom = 2, LeftTop = 2, RightBottom = 2, RightTop = 2}

}

;
// SelectionBubbles copies the background, border and radii of SelectionBars and differs in three
// places. It uses FillType GradientHorizontal and a two-stop orange-to-white gradient. Its
// OuterGlow has alpha 101, Offset (1, 1) and WidthPixel 3, against alpha 100, (0, 0) and 5 for the
// bars.
result.OLAPChartSettings.SelectionBubbles = new SydeMex.CommonChart.TSettingSelection
{
Background = Color.FromArgb(255, 0, 0), BorderColor = Color.FromArgb(171, 93, 0), FillType = 
SydeMex.Common.TFillType.GradientHorizontal, Gradient = new SydeMex.Common.TGradientColor
{
Colors = new Color[] {
Color.FromArgb(221, 143, 0),
Color.FromArgb(255, 255, 255)}
, Positions = new Single[] {
0F,
1F}

}

, OuterGlow = new SydeMex.Common.TGradientColorMarginal
{
Colors = new Color[] {
Color.FromArgb(101, 255, 255, 255),
Color.FromArgb(0, 255, 255, 255)}
, Offset = new Point(1, 1), Positions = new Single[] {
0F,
1F}
, WidthPixel = 3}
, Radiuses = {
LeftBottom = 2, LeftTop = 2, RightBottom = 2, RightTop = 2}

}

;
// SelectionLines uses FillType Color with an opaque orange background, and its gradient runs from
// opaque black to transparent. Its OuterGlow assigns no WidthPixel, so that member keeps the
// default of a new TGradientColorMarginal, unlike the explicit 5 for bars and 3 for bubbles.
result.OLAPChartSettings.SelectionLines = new SydeMex.CommonChart.TSettingSelection
{
Background = Color.FromArgb(221, 143, 0), BorderColor = Color.FromArgb(171, 93, 0), FillType = 
SydeMex.Common.TFillType.Color, Gradient = new SydeMex.Common.TGradientColor
{
Colors = new Color[] {
Color.FromArgb(0, 0, 0),
Color.FromArgb(0, 255, 255, 255)}
, Positions = new Single[] {
0F,
1F}

}

, OuterGlow = new SydeMex.Common.TGradientColorMarginal
{
Colors = new Color[] {
Color.FromArgb(0, 0, 0),
Color.FromArgb(0, 255, 255, 255)}
, Offset = new Point(0, 0), Positions = new Single[] {
0F,
1F}
}
, Radiuses = {
LeftBottom = 2, LeftTop = 2, RightBottom = 2, RightTop = 2}

}

;
// Series is replaced in full with a transparent background and border. Bars use View Cylinder with
// Pseudo3d Pseudo, lines use View Spline with ShowMarker, and points use View Star with Width 2.
// Bars, Lines and Points are filled through nested initializers, so the new TChartSettingSeries
// must create those three members itself.
result.OLAPChartSettings.Series = new SydeMex.CommonChart.TChartSettingSeries
{
Background = Color.FromArgb(0, 255, 255, 255), Bars = {
Pseudo3d = SydeMex.CommonChart.TChartBarsStyles.Pseudo, View = SydeMex.CommonChart.TColumnView.Cylinder}
, BorderColor = Color.FromArgb(0, 255, 255, 255), Lines = {
Pseudo3d = SydeMex.CommonChart.TChartPseudo3dLines.Pseudo, ShowMarker = true, View = SydeMex.CommonChart.TLinesView.Spline}
, Points = {
Pseudo3d = SydeMex.CommonChart.TChartPseudo3dBubbles.Pseudo, View = SydeMex.Common.TMarkerType.Star, Width = 2}
}

;
// Most TSettings blocks from here on follow one template and change only a few fields. The
// template is: zero Decreases, an 8.25-point Microsoft Sans Serif font, TextGap of 2 on each side,
// Color.Empty shadow stops, and transparent gradient, inner-light and outer-light stops. Comparing
// a block against this template is the quickest way to see what it actually sets. Here the
// background and border both have alpha 0, so the hidden-state button has no visible fill or
// outline.
result.OLAPControlSettings.AdditionalButtonHide = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 236, 233, 216), BorderColor = Color.FromArgb(0, 212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// AdditionalButtonShow holds exactly the values of AdditionalButtonHide. It is a separate instance
// with its own Font, so either one can be changed later without touching the other.
result.OLAPControlSettings.AdditionalButtonShow = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 236, 233, 216), BorderColor = Color.FromArgb(0, 212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// Control is the opaque counterpart of the two button entries: the same RGB values, 236,233,216
// for the background and 212,208,200 for the border, with alpha 255 instead of 0.
result.OLAPControlSettings.Control = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// MenuToolButton's background and border are transparent black, with all four components zero.
// Only the black ForeColor is opaque here.
result.OLAPControlSettings.MenuToolButton = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 0, 0, 0), BorderColor = Color.FromArgb(0, 0, 0, 0), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The drop-down switches FillType to Gradient, blending from 228,233,241 to 165,204,255, with a
// blue border of 117,164,240. Its background colour is stored as well but differs from both
// gradient ends.
result.OLAPControlSettings.MenuToolDropDown = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(117, 164, 240), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(228, 233, 241), Color.FromArgb(165, 204, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// MenuToolItem equals AdditionalButtonHide in every field, again as a fresh instance.
result.OLAPControlSettings.MenuToolItem = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 236, 233, 216), BorderColor = Color.FromArgb(0, 212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The background and ForeColor both have alpha 0, so of this entry's colours only the blue border
// 126,169,241 is opaque.
result.OLAPControlSettings.MenuToolItemForImage = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 255, 255, 255), BorderColor = Color.FromArgb(126, 169, 241), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 255, 255, 255),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The two middle stops of this four-stop gradient sit about 0.002 apart, at 0.4786 and 0.4808. The
// fill therefore blends from 241,247,254 down to 148,184,243, steps almost at once to 117,164,240
// just before the midpoint, and blends to 179,204,247 at the end. Radiuses = { RightBottom = 7 }
// rounds only that corner; the other three keep the new object's defaults.
result.OLAPControlSettings.MenuToolStrip = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(117, 164, 240), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(241, 247, 254), Color.FromArgb(148, 184, 243), Color.FromArgb(117, 164, 240), Color.FromArgb(179, 204, 247) }, Positions = new Single[] { 0F, 0.4786325F, 0.4807692F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Radiuses = { RightBottom = 7 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// TrackBar repeats Control's values field for field.
result.OLAPControlSettings.TrackBar = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The slider blends from light blue 173,216,230 to 117,164,240, and its border matches the
// gradient's end colour.
result.OLAPControlSettings.TrackBarSlider = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(117, 164, 240), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(173, 216, 230), Color.FromArgb(117, 164, 240) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ViewToolItemUnderMouse is not replaced; it is read into a local and edited in place, so any of
// its members not assigned below keep what GetSettings left. Writes through the local reach result
// only when the property's type is a class; with a struct they would change just the local copy.
var toolItemUnderMouse = result.OLAPControlSettings.ViewToolItemUnderMouse;
toolItemUnderMouse.Background = Color.FromArgb(105, 105, 105);
toolItemUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
toolItemUnderMouse.Decreases = new Padding(0, 0, 0, 0);
toolItemUnderMouse.FillType = SydeMex.Common.TFillType.Gradient;
toolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
// ForeColor has alpha 0, so text colour carries no opacity in this hover entry, while the
// background 105,105,105 is opaque.
toolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
toolItemUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(255, 242, 219), Color.FromArgb(255, 206, 147), Color.FromArgb(255, 174, 85), Color.FromArgb(255, 215, 155) };
toolItemUnderMouse.Gradient.Positions = new Single[] { 0F, 0.4935897F, 0.4935897F, 1F };
toolItemUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
toolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
toolItemUnderMouse.InnerLight.Positions = new Single[] { 0F, 1F };
toolItemUnderMouse.Lines3D = new SydeMex.Common.TLines3D();
toolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
toolItemUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
toolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
toolItemUnderMouse.OutingLight.Positions = new Single[] { 0F, 1F };
// In this method SelectMode is set only on the mouse-over and view entries. It is Full everywhere
// except the dock MouseOverView and the grid MouseOver, which get None.
toolItemUnderMouse.SelectMode = SydeMex.Common.TSelectMode.Full;
toolItemUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
toolItemUnderMouse.Shadow.Offset = new Point(0, 0);
toolItemUnderMouse.Shadow.Positions = new Single[] { 0F, 1F };
toolItemUnderMouse.TextGap = new Padding(2, 2, 2, 2);
// Unlike most control-strip entries, ZoomFrame's OutingLight is visible: black at alpha 30, about
// 12%, fading to transparent, with Offset (1, 1) and WidthPixel 1. ZoomLabel below uses the same
// outer light.
result.OLAPControlSettings.ZoomFrame = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(239, 239, 255), BorderColor = Color.FromArgb(169, 169, 169), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new Single[] { 0F, 1F }, WidthPixel = 1 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The two middle stops are 0.0021 apart, at 0.4658 and 0.4679. Just before the midpoint the fill
// therefore steps from 239,239,255 to 206,219,255 instead of blending between them.
result.OLAPControlSettings.ZoomLabel = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(173, 195, 255), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(247, 247, 255), Color.FromArgb(239, 239, 255), Color.FromArgb(206, 219, 255), Color.FromArgb(247, 247, 255) }, Positions = new Single[] { 0F, 0.465812F, 0.4679487F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new Single[] { 0F, 1F }, WidthPixel = 1 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ZoomMarker uses FillType GradientHorizontal, blending from 224,224,224 to white, over a
// 220,220,220 background and a mid-grey border.
result.OLAPControlSettings.ZoomMarker = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(220, 220, 220), BorderColor = Color.FromArgb(128, 128, 128), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.GradientHorizontal,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(224, 224, 224), Color.FromArgb(255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The border reuses the background's RGB 80,80,80 at alpha 0, so it is invisible. The three-stop
// gradient goes dark, light, dark, with the peak 146,146,146 at 0.4786. OutingLight has Offset (1,
// 1), but both of its stops are transparent.
result.OLAPControlSettings.ZoomMin = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(80, 80, 80), BorderColor = Color.FromArgb(0, 80, 80, 80), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(73, 73, 73), Color.FromArgb(146, 146, 146), Color.FromArgb(73, 73, 73) }, Positions = new Single[] { 0F, 0.4786325F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ZoomNormal uses the same grey 80,80,80 as ZoomMin's background, but at alpha 100, about 39%
// opacity, and with a transparent border.
result.OLAPControlSettings.ZoomNormal = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(100, 80, 80, 80), BorderColor = Color.FromArgb(0, 120, 120, 120), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ZoomPanel's background, border and all light and shadow stops have no opacity. Only the black
// ForeColor is opaque.
result.OLAPControlSettings.ZoomPanel = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 255, 255, 255), BorderColor = Color.FromArgb(0, 255, 255, 255), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ZoomSpace has a white background at alpha 150, about 59%, framed by an opaque 212,208,200
// border.
result.OLAPControlSettings.ZoomSpace = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(150, 255, 255, 255), BorderColor = Color.FromArgb(212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The explicit cast throws InvalidCastException if OLAPDockSettings holds an object of an
// incompatible type. A null value passes through the cast, and the next assignment would then
// throw NullReferenceException. All dock settings below are written through this local, so they
// land on the object result holds.
SydeMex.Common.TOLAPDockSettings dockSettings = (SydeMex.Common.TOLAPDockSettings)result.OLAPDockSettings;
// Padding takes left, top, right and bottom in that order, so Decreases here means 2 left, 4 top,
// 2 right and 0 bottom. The gradient blends 249,252,253 to 211,220,233, a pair that reappears in
// most dock and grid entries below.
dockSettings.DocActive = new SydeMex.Common.TDockPanelDocSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(158, 182, 206), Decreases = new Padding(2, 4, 2, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// DocInactive repeats DocActive value for value. Making active and inactive documents look
// different requires changing one of these two blocks.
dockSettings.DocInactive = new SydeMex.Common.TDockPanelDocSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(158, 182, 206), Decreases = new Padding(2, 4, 2, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// FloatWindow uses the shared 249,252,253 to 211,220,233 gradient with FillType Gradient and the
// dock border colour 158,182,206.
dockSettings.FloatWindow = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(158, 182, 206), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// MainBack uses that gradient's end colour, 211,220,233, as a solid background with FillType
// Color; the gradient is stored alongside.
dockSettings.MainBack = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(211, 220, 233), BorderColor = Color.FromArgb(158, 182, 206), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// MouseOverView is edited in place through a local, like ViewToolItemUnderMouse, so members not
// assigned below keep their earlier values. Its colours repeat the control strip's Control entry,
// 236,233,216 and 212,208,200.
var dockMouseOver = dockSettings.MouseOverView;
dockMouseOver.Background = Color.FromArgb(236, 233, 216);
dockMouseOver.BorderColor = Color.FromArgb(212, 208, 200);
dockMouseOver.Decreases = new Padding(0, 0, 0, 0);
dockMouseOver.FillType = SydeMex.Common.TFillType.Color;
dockMouseOver.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
dockMouseOver.ForeColor = Color.FromArgb(0, 0, 0);
dockMouseOver.Gradient.Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) };
dockMouseOver.Gradient.Positions = new Single[] { 0F, 1F };
dockMouseOver.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
dockMouseOver.InnerLight.Offset = new Point(0, 0);
dockMouseOver.InnerLight.Positions = new Single[] { 0F, 1F };
dockMouseOver.Lines3D = new SydeMex.Common.TLines3D();
dockMouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
dockMouseOver.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
dockMouseOver.OutingLight.Offset = new Point(0, 0);
dockMouseOver.OutingLight.Positions = new Single[] { 0F, 1F };
dockMouseOver.SelectMode = SydeMex.Common.TSelectMode.None;
dockMouseOver.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
dockMouseOver.Shadow.Offset = new Point(0, 0);
dockMouseOver.Shadow.Positions = new Single[] { 0F, 1F };
dockMouseOver.TextGap = new Padding(2, 2, 2, 2);
// The active caption's four orange stops place a near-hard edge between 0.5043 and 0.5064, from
// 255,213,170 to 255,184,113. Decreases (0, 0, 1, 1) affects only the right and bottom. The
// separate Left, Right, Top and Bottom padding values are 3, 3, 2 and 0, and TextGap is 3, 2, 3,
// 0.
dockSettings.PaneCaptionActive = new SydeMex.Common.TDockPanelCaptionSettings
{
AlignLine = StringAlignment.Center, Background = Color.FromArgb(147, 181, 231), BorderColor = Color.FromArgb(255, 192, 128), BottomPadding = 0,
Decreases = new Padding(0, 0, 1, 1), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(64, 64, 64),
Gradient = { Colors = new Color[] { Color.FromArgb(255, 250, 236), Color.FromArgb(255, 213, 170), Color.FromArgb(255, 184, 113), Color.FromArgb(255, 205, 155) }, Positions = new Single[] { 0F, 0.5042735F, 0.5064102F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
LeftPadding = 3, Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
RightPadding = 3,
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(3, 2, 3, 0), TopPadding = 2
};
// This gradient has five stops, and the last two sit at 0.9915 and 1. The final segment,
// 73,133,235 to 0,84,227, therefore spans only about 0.0085 of the length, a thin band at the far
// end. ForeColor is opaque white here, against 64,64,64 on the active caption.
dockSettings.PaneCaptionInactive = new SydeMex.Common.TDockPanelCaptionSettings
{
AlignLine = StringAlignment.Center, Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(66, 80, 163), BottomPadding = 0,
Decreases = new Padding(0, 0, 1, 1), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(255, 255, 255),
Gradient = { Colors = new Color[] { Color.FromArgb(223, 231, 244), Color.FromArgb(73, 133, 235), Color.FromArgb(0, 84, 227), Color.FromArgb(73, 133, 235), Color.FromArgb(0, 84, 227) }, Positions = new Single[] { 0F, 0.4850427F, 0.491453F, 0.991453F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
LeftPadding = 3, Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
RightPadding = 3,
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(3, 2, 3, 0), TopPadding = 2
};
// PaneStrip uses a solid 211,220,233 background and a near-white border of 246,246,246; both
// alignments are Center.
dockSettings.PaneStrip = new SydeMex.Common.TDockPanelStripSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center,
Background = Color.FromArgb(211, 220, 233), BorderColor = Color.FromArgb(246, 246, 246), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// Splitter equals MainBack field for field, as a separate instance.
dockSettings.Splitter = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(211, 220, 233), BorderColor = Color.FromArgb(158, 182, 206), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// Decreases (0, -1, 1, 3) includes a negative top value; Padding accepts negative components as
// given. Only the bottom two corners are rounded, with radius 3, and the gradient blends
// 255,192,128 to 255,238,194.
dockSettings.TabActive = new SydeMex.Common.TDockPanelTabSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(106, 140, 203), Decreases = new Padding(0, -1, 1, 3), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(255, 192, 128), Color.FromArgb(255, 238, 194) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Radiuses = { LeftBottom = 3, RightBottom = 3 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The inactive tab differs from the active one in every visible field. It has a solid 211,220,233
// fill with a border of the same colour, FillType Color, Decreases (0, 2, 1, 5) instead of (0, -1,
// 1, 3), and no Radiuses assignment.
dockSettings.TabInactive = new SydeMex.Common.TDockPanelTabSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(211, 220, 233), BorderColor = Color.FromArgb(211, 220, 233), Decreases = new Padding(0, 2, 1, 5), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// This is the only font in the method measured in GraphicsUnit.World rather than points, so its
// rendered size follows the Graphics world transform instead of the point size. It is also the
// only Tahoma font. The top two corners get radius 3, the mirror of the active tab's bottom
// corners.
dockSettings.ToolButton = new SydeMex.Common.TDockPanelHideButtonSettings
{
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(106, 140, 203), Decreases = new Padding(1, 1, 1, 2), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(240, 242, 255), Color.FromArgb(184, 210, 239), Color.FromArgb(196, 218, 242) }, Positions = new Single[] { 0F, 0.6346154F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Radiuses = { LeftTop = 3, RightTop = 3 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The grid section is edited property by property, so grid settings not named here keep what
// GetSettings gave them.
result.OLAPGridSettings.AutoScrollBars = true;
result.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.None;
// The grid's background is an opaque mid blue, and its border has alpha 0.
result.OLAPGridSettings.Background = Color.FromArgb(146, 182, 243);
result.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
// This three-argument Font constructor measures in points like the other fonts, and it is the only
// 9-point bold font in this method. InnerLight starts as white at alpha 150, about 59%, and fades
// to transparent over WidthPixel 1. The gradient has a near-hard edge between 0.4744 and 0.4786.
result.OLAPGridSettings.CellLevel = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(86, 120, 183), Decreases = new Padding(1, 1, 0, 1), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(234, 239, 247), Color.FromArgb(198, 213, 232), Color.FromArgb(141, 172, 209), Color.FromArgb(193, 209, 230) }, Positions = new Single[] { 0F, 0.474359F, 0.4786325F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(150, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 1 },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// CellMember uses FillType GradientVertical with the shared 249,252,253 to 211,220,233 blend and a
// blue border of 147,181,231.
result.OLAPGridSettings.CellMember = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(245, 250, 255), BorderColor = Color.FromArgb(147, 181, 231), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.GradientVertical,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// StringAlignment.Far places text at the end of the line, which is the right edge for
// left-to-right text. InnerLight here is blue at alpha 10, about 4%, spread over WidthPixel 7.
result.OLAPGridSettings.CellMemberTotal = new SydeMex.Common.TSettings
{
AlignText = StringAlignment.Far,
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(158, 182, 206), Decreases = new Padding(1, 0, 1, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(147, 181, 231), Color.FromArgb(227, 239, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(10, 0, 84, 227), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 7 },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// DragColor is opaque pure blue. LineColor, on the next line, is an opaque grey 172,168,153.
result.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
result.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
// The generic grid MouseOver has every colour except the light stops at alpha 0 and SelectMode
// None, so it carries no visible styling of its own.
result.OLAPGridSettings.MouseOver = new SydeMex.Common.TSettingsSelect
{
Background = Color.FromArgb(0, 255, 255, 255), BorderColor = Color.FromArgb(0, 255, 255, 255), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 255, 255, 255),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
SelectMode = SydeMex.Common.TSelectMode.None,
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The background is opaque 255,238,194, but both gradient stops have alpha 0. InnerLight is the
// one strong element: opaque orange 255,192,128 fading to transparent over WidthPixel 8.
result.OLAPGridSettings.MouseOverCellLevel = new SydeMex.Common.TSettingsSelect
{
AllowHyphernation = false,
Background = Color.FromArgb(255, 238, 194), BorderColor = Color.FromArgb(119, 136, 153), Decreases = new Padding(1, 0, 1, 2), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 255, 255, 255),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(255, 192, 128), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 8 },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
SelectMode = SydeMex.Common.TSelectMode.Full,
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// WidthPixel 15 is the widest inner light in the method: grey 146,146,146 at alpha 80, about 31%,
// fading out. Both OutingLight stops have alpha 0, so that outer light is invisible.
result.OLAPGridSettings.MouseOverCellMember = new SydeMex.Common.TSettingsSelect
{
Background = Color.FromArgb(245, 245, 245), BorderColor = Color.FromArgb(128, 128, 128), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 255, 255, 255),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(80, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 15 },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
SelectMode = SydeMex.Common.TSelectMode.Full,
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// SmoothScroll is the last grid flag, and it is switched off.
result.OLAPGridSettings.SmoothScroll = false;
// Decreases (5, 1, 5, 1) shrinks the left and right sides more than the top and bottom. InnerLight
// is grey at alpha 100 fading to transparent white over WidthPixel 4.
result.OLAPPivotAppearance.ModificatorContainer = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(153, 175, 223), Decreases = new Padding(5, 1, 5, 1), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 4 },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The plural container's background, 183,205,253, is the same as both axis backgrounds at the top
// of the method, and its border is transparent.
result.OLAPPivotAppearance.ModificatorContainers = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(183, 205, 253), BorderColor = Color.FromArgb(0, 255, 255, 255), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The background has alpha 0, and the gradient blends from opaque 147,187,231 to transparent while
// FillType stays Color. The border is a light grey, 230,230,230.
result.OLAPPivotAppearance.ModificatorCustom = new SydeMex.Common.TSettings
{
AlignLine = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(0, 255, 255, 255), BorderColor = Color.FromArgb(230, 230, 230), Decreases = new Padding(1, 1, 1, 1), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(147, 187, 231), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ModificatorItem's background, border and ForeColor all have alpha 0, and Decreases is 2 on every
// side.
result.OLAPPivotAppearance.ModificatorItem = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(0, 255, 255, 255), BorderColor = Color.FromArgb(0, 255, 255, 255), Decreases = new Padding(2, 2, 2, 2), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 255, 255, 255),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// PivotHierarchyItem and PivotMeasureItem below share background, border, Decreases (1, 1, 2, 1)
// and alignment. They differ in gradient colours and stops, and in that only PivotMeasureItem sets
// bottom radii of 7.
result.OLAPPivotAppearance.PivotHierarchyItem = new SydeMex.Common.TSettings
{
AlignLine = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(106, 140, 203), Decreases = new Padding(1, 1, 2, 1), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(240, 242, 255), Color.FromArgb(184, 210, 239), Color.FromArgb(147, 187, 255), Color.FromArgb(196, 218, 242) }, Positions = new Single[] { 0F, 0.474359F, 0.4764957F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The shadow stops here are transparent black from FromArgb rather than Color.Empty. Both have all
// components zero, but Color.Equals tells them apart, and IsEmpty is true only for Color.Empty.
// ForeColor is a light grey, 192,192,192.
result.OLAPPivotAppearance.PivotList = new SydeMex.Common.TSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center,
Background = Color.FromArgb(245, 245, 255), BorderColor = Color.FromArgb(212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(192, 192, 192),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Shadow = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// This font is underlined and, with the three-argument constructor, measured in points. The
// gradient's sharp step sits at 0.391 to 0.393. InnerLight is white at alpha 100 with Offset (2,
// 2) over WidthPixel 3, and OutingLight is black at alpha 40 over WidthPixel 4. ImagePosition Left
// is the counterpart of Right on PivotMeasureGroup.
result.OLAPPivotAppearance.PivotMeasure = new SydeMex.Common.TSettings
{
AllowHyphernation = false,
Background = Color.FromArgb(233, 235, 255), BorderColor = Color.FromArgb(106, 140, 203), Decreases = new Padding(3, 3, 3, 0), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline), ForeColor = Color.FromArgb(16, 30, 61),
Gradient = { Colors = new Color[] { Color.FromArgb(244, 249, 255), Color.FromArgb(198, 219, 255), Color.FromArgb(147, 187, 255), Color.FromArgb(206, 224, 255) }, Positions = new Single[] { 0F, 0.3910256F, 0.3931624F, 1F } },
ImagePosition = SydeMex.Common.TImagePosition.Left,
InnerLight = { Colors = new Color[] { Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(2, 2), Positions = new Single[] { 0F, 1F }, WidthPixel = 3 },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 153, 191, 233),
OutingLight = { Colors = new Color[] { Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 4 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// WidthPixel 4 is set on OutingLight, but the first stop's alpha is 0, as is the InnerLight's, so
// neither light has any opacity in this entry.
result.OLAPPivotAppearance.PivotMeasureGroup = new SydeMex.Common.TSettings
{
Background = Color.FromArgb(213, 225, 255), BorderColor = Color.FromArgb(170, 180, 195), Decreases = new Padding(1, 1, 1, 2), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(215, 225, 247), Color.FromArgb(235, 241, 252) }, Positions = new Single[] { 0F, 1F } },
ImagePosition = SydeMex.Common.TImagePosition.Right,
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F }, WidthPixel = 4 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// ForeColor is the slate grey 112,128,144, and only the bottom two corners are rounded, with
// radius 4.
result.OLAPPivotAppearance.PivotMeasureGroupCreator = new SydeMex.Common.TSettings
{
AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(227, 234, 251), BorderColor = Color.FromArgb(212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = SydeMex.Common.TFillType.Color,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(112, 128, 144),
Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new Single[] { 0F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Radiuses = { LeftBottom = 4, RightBottom = 4 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// The second and third gradient stops sit at 0.4765 and 0.4808, stepping from 184,210,239 to
// 147,187,231. Bottom radii of 7 match those set on ViewNearMouse below.
result.OLAPPivotAppearance.PivotMeasureItem = new SydeMex.Common.TSettings
{
AlignLine = StringAlignment.Center, AllowHyphernation = false,
Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(106, 140, 203), Decreases = new Padding(1, 1, 2, 1), FillType = SydeMex.Common.TFillType.Gradient,
Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204), ForeColor = Color.FromArgb(0, 0, 0),
Gradient = { Colors = new Color[] { Color.FromArgb(247, 247, 255), Color.FromArgb(184, 210, 239), Color.FromArgb(147, 187, 231), Color.FromArgb(186, 211, 239) }, Positions = new Single[] { 0F, 0.4764957F, 0.4807692F, 1F } },
InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Lines3D = new SydeMex.Common.TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255),
OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
Radiuses = { LeftBottom = 7, RightBottom = 7 },
Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new Single[] { 0F, 1F } },
TextGap = new Padding(2, 2, 2, 2)
};
// These two flags are the only plain booleans this method sets on OLAPPivotAppearance.
result.OLAPPivotAppearance.ShowDragDropTarget = true;
result.OLAPPivotAppearance.TreeQuickSearch = false;
// ViewDestinationDrag is edited in place through a local, so any member not assigned below keeps
// its earlier value. That includes Radiuses, which this block never touches, while ViewNearMouse
// sets two of its corners.
var destinationDrag = result.OLAPPivotAppearance.ViewDestinationDrag;
destinationDrag.Background = Color.FromArgb(0, 255, 255, 255);
// The border colour 255,192,128 is drawn at alpha 80, about 31% opacity.
destinationDrag.BorderColor = Color.FromArgb(80, 255, 192, 128);
destinationDrag.Decreases = new Padding(0, 0, 0, 0);
destinationDrag.FillType = SydeMex.Common.TFillType.Gradient;
destinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
destinationDrag.ForeColor = Color.FromArgb(0, 255, 255, 255);
destinationDrag.Gradient.Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) };
destinationDrag.Gradient.Positions = new Single[] { 0F, 1F };
destinationDrag.InnerLight.Colors = new Color[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255) };
destinationDrag.InnerLight.Offset = new Point(0, 0);
destinationDrag.InnerLight.Positions = new Single[] { 0F, 1F };
// The inner light runs from grey at alpha 100 to transparent white over WidthPixel 10.
destinationDrag.InnerLight.WidthPixel = 10;
destinationDrag.Lines3D = new SydeMex.Common.TLines3D();
// This is the only opaque Outer colour in the method; every other Outer has alpha 0.
destinationDrag.Outer = Color.FromArgb(255, 128, 0);
destinationDrag.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
destinationDrag.OutingLight.Offset = new Point(0, 0);
destinationDrag.OutingLight.Positions = new Single[] { 0F, 1F };
destinationDrag.SelectMode = SydeMex.Common.TSelectMode.Full;
destinationDrag.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
destinationDrag.Shadow.Offset = new Point(0, 0);
destinationDrag.Shadow.Positions = new Single[] { 0F, 1F };
destinationDrag.TextGap = new Padding(2, 2, 2, 2);
// ViewNearMouse is also edited in place. Its Decreases of (1, 1, 2, 1) matches PivotHierarchyItem
// and PivotMeasureItem.
var nearMouse = result.OLAPPivotAppearance.ViewNearMouse;
nearMouse.Background = Color.FromArgb(128, 128, 128);
nearMouse.BorderColor = Color.FromArgb(196, 173, 124);
nearMouse.Decreases = new Padding(1, 1, 2, 1);
nearMouse.FillType = SydeMex.Common.TFillType.Gradient;
nearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
nearMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
nearMouse.Gradient.Colors = new Color[] { Color.FromArgb(255, 248, 240), Color.FromArgb(255, 230, 202), Color.FromArgb(255, 201, 147), Color.FromArgb(255, 230, 202) };
// The near-hard edge at 0.4658 to 0.4679 steps from 255,230,202 to 255,201,147, and the fill then
// blends back to 255,230,202 at the end.
nearMouse.Gradient.Positions = new Single[] { 0F, 0.465812F, 0.4679487F, 1F };
// The first InnerLight stop has alpha 0, so the blue RGB it carries produces no visible inner
// light.
nearMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 73, 133, 235), Color.FromArgb(0, 0, 0, 0) };
nearMouse.InnerLight.Offset = new Point(0, 0);
nearMouse.InnerLight.Positions = new Single[] { 0F, 1F };
nearMouse.Lines3D = new SydeMex.Common.TLines3D();
nearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
nearMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
nearMouse.OutingLight.Offset = new Point(0, 0);
nearMouse.OutingLight.Positions = new Single[] { 0F, 1F };
nearMouse.Radiuses.LeftBottom = 7;
nearMouse.Radiuses.RightBottom = 7;
nearMouse.SelectMode = SydeMex.Common.TSelectMode.Full;
nearMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
nearMouse.Shadow.Offset = new Point(0, 0);
nearMouse.Shadow.Positions = new Single[] { 0F, 1F };
nearMouse.TextGap = new Padding(2, 2, 2, 2);
// ViewSeriesUnderMouse is edited in place like the two entries above. Its Decreases of (3, 3, 3,
// 0) is the same as PivotMeasure's.
var seriesUnderMouse = result.OLAPPivotAppearance.ViewSeriesUnderMouse;
// The background is transparent black, with all four components zero, and ForeColor also has alpha
// 0.
seriesUnderMouse.Background = Color.FromArgb(0, 0, 0, 0);
seriesUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
seriesUnderMouse.Decreases = new Padding(3, 3, 3, 0);
seriesUnderMouse.FillType = SydeMex.Common.TFillType.Gradient;
seriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
seriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
seriesUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(255, 250, 244), Color.FromArgb(255, 228, 202), Color.FromArgb(255, 198, 151), Color.FromArgb(255, 224, 193) };
// The two middle stops at 0.4316 and 0.4338 place the sharp step from 255,228,202 to 255,198,151
// well before the midpoint.
seriesUnderMouse.Gradient.Positions = new Single[] { 0F, 0.4316239F, 0.4337607F, 1F };
seriesUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
seriesUnderMouse.InnerLight.Offset = new Point(0, 0);
seriesUnderMouse.InnerLight.Positions = new Single[] { 0F, 1F };
seriesUnderMouse.Lines3D = new SydeMex.Common.TLines3D();
seriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
seriesUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
seriesUnderMouse.OutingLight.Offset = new Point(0, 0);
seriesUnderMouse.OutingLight.Positions = new Single[] { 0F, 1F };
seriesUnderMouse.SelectMode = SydeMex.Common.TSelectMode.Full;
seriesUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
seriesUnderMouse.Shadow.Offset = new Point(0, 0);
seriesUnderMouse.Shadow.Positions = new Single[] { 0F, 1F };
seriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);
// This call runs after every assignment above, so it receives the finished skin. If it were moved
// earlier, later assignments in this method could overwrite whatever it sets on result.
SetSelectAndFocused(result);
// The returned object is the instance obtained from GetSettings at the top, not a copy, with all
// the edits above already applied to it.
return result;
        }
    }
    #endregion
}
