/*
 * Fills a chart's settings object with one complete blue colour scheme and returns it.
 * CreateBlueSkin takes the object that GetSettings yields for the given chart and rewrites it
 * group by group: axes and plot area, series and selections, toolbar and zoom parts, dock panels,
 * grid cells and their hover styles, and finally pivot items and drag highlights. Most groups are
 * built as new objects, filled in and then assigned to their slot. A few hover and drag styles are
 * written in place, so the objects that hold them must already exist. SetSelectAndFocused runs
 * once, last, on the finished object.
 */
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Drawing2D;

using SydeMex.Common;


using SydeMex.CommonChart;
    
namespace SydeMex.WinForms.GridChart
{     
     internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChartbase, TSettingsFullChart>
     {
                           /// <summary>
                           /// NoInlining keeps this method as its own stack frame, so it is never
                           /// folded into a caller by the JIT.
                           /// </summary>
                           [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
private TSettingsAll CreateBlueSkin(TOLAPChartbase chart)
                {
// Every assignment below writes into this one object; members not set here keep whatever
// GetSettings put there.
TSettingsFullChart settings = GetSettings(chart);
// Both axes share this background colour. It also reappears in ModificatorContainers, so change
// them together to keep the look matched.
settings.OLAPChartSettings.AxisX.Background = Color.FromArgb(183, 205, 253);
// With alpha 0 the colour is fully transparent whatever its RGB, so no border shows. The same
// pattern recurs throughout this method.
settings.OLAPChartSettings.AxisX.BorderColor = Color.FromArgb(0, 255, 255, 255);
// Each axis gets its own label object, built here from scratch rather than taken from GetSettings.
// The X and Y blocks that follow set the same properties to the same values except TextAngle. A
// change meant for both axes (font, colour, alignment) must therefore be made in both blocks, or
// the two axes will drift apart.
SydeMex.CommonChart.TSettingDirectedArbitrary axisXLabel = new SydeMex.CommonChart.TSettingDirectedArbitrary();
// AlignLine and AlignText are separate StringAlignment settings, and both are Center here. The
// Y-axis label, the document tabs and the pane strip use the same Center/Center pair, so the theme
// centres text in both directions wherever it sets both values.
axisXLabel.AlignLine = StringAlignment.Center;
axisXLabel.AlignText = StringAlignment.Center;
// The last argument is the GDI character set byte passed to System.Drawing.Font. Each Font here is
// a separate IDisposable instance.
axisXLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// The three-argument Color.FromArgb sets alpha to 255, so this dark grey (64, 64, 64) is fully
// opaque. The same grey is the text colour of the active pane caption, which ties axis labels and
// that caption to one text shade.
axisXLabel.ForeColor = Color.FromArgb(64, 64, 64);
// The X-axis labels are turned 90 degrees, while the Y-axis labels below stay at 0.
axisXLabel.TextAngle = 90;
// The label object is stored only after all of its properties are set, so AxisX never holds a
// half-filled label while this method runs.
settings.OLAPChartSettings.AxisX.Label = axisXLabel;
// Both axes set TitleShow to smShow. The enum value is used as it stands; any other title option
// would have to be set separately on each axis.
settings.OLAPChartSettings.AxisX.TitleShow = TShowMode.smShow;
// These two lines repeat the X-axis background and the fully transparent border for the Y axis.
// Color.FromArgb with four arguments takes alpha first, so the border's leading 0 is its alpha,
// not a red value.
settings.OLAPChartSettings.AxisY.Background = Color.FromArgb(183, 205, 253);
settings.OLAPChartSettings.AxisY.BorderColor = Color.FromArgb(0, 255, 255, 255);
// This is a second, independent label object for the Y axis. It is built in the same order as the
// X label so the two blocks can be compared line by line.
SydeMex.CommonChart.TSettingDirectedArbitrary axisYLabel = new SydeMex.CommonChart.TSettingDirectedArbitrary();
axisYLabel.AlignLine = StringAlignment.Center;
axisYLabel.AlignText = StringAlignment.Center;
axisYLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
axisYLabel.ForeColor = Color.FromArgb(64, 64, 64);
// Y-axis labels stay horizontal, unlike the 90-degree X-axis labels.
axisYLabel.TextAngle = 0;
settings.OLAPChartSettings.AxisY.Label = axisYLabel;
settings.OLAPChartSettings.AxisY.TitleShow = TShowMode.smShow;
// This outer chart background is the beige (236, 233, 216) that runs through the whole theme. It
// is also the Background of the control, the dropdown, the strip, the track bar, the slider, the
// zoom label, MouseOverView, the inactive pane caption and several pivot items. The additional
// buttons and menu items use the same RGB at alpha 0.
settings.OLAPChartSettings.Background = Color.FromArgb(236, 233, 216);
// With three arguments, this black border is opaque (alpha 255). The axes and the grid use an
// alpha-0 border instead.
settings.OLAPChartSettings.BorderColor = Color.FromArgb(0, 0, 0);
// The plot area uses its own pale blue (242, 245, 255), which differs from the beige outer
// Background, so the two regions can be told apart.
settings.OLAPChartSettings.Chart.Background = Color.FromArgb(242, 245, 255);
// The RGB (80, 100, 125) of this plot border appears again as the Selection border at alpha 100,
// so the selection frame takes the plot's outline colour at about 39% opacity (100 / 255 ≈ 0.392).
settings.OLAPChartSettings.Chart.BorderColor = Color.FromArgb(80, 100, 125);
// gtUsual paints the solid Background, so the gradient set next is kept but not used in this mode.
settings.OLAPChartSettings.Chart.FillType = SydeMex.Common.TFillType.gtUsual;
// This gradient runs from (215, 225, 247) to (235, 241, 252), the same pair used by
// PivotMeasureGroup's gradient further down. Editing one pair without the other makes the plot
// area and that pivot group differ.
SydeMex.Common.TGradientColor chartGradient = new SydeMex.Common.TGradientColor();
// With FillType gtUsual the solid Background is what shows. This gradient matters only if FillType
// is changed to a gradient mode.
chartGradient.Colors = new Color[2] {Color.FromArgb(215, 225, 247), Color.FromArgb(235, 241, 252)};
// Two stops at 0.0 and 1.0 make a plain gradient from the first colour to the second, with no
// middle stop. The Positions array has the same length as Colors (two), which every two-colour
// gradient in this method keeps.
chartGradient.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPChartSettings.Chart.Gradient = chartGradient;
// The horizontal and vertical hatch lines are two separate TSettingLine objects with identical
// values: colour (140, 160, 175), Dash style and Show true. To change the grid lines in one
// direction only, edit just that object. To change both, edit both blocks.
SydeMex.CommonChart.TSettingLine hatchHorizontal = new SydeMex.CommonChart.TSettingLine();
hatchHorizontal.Color = Color.FromArgb(140, 160, 175);
// DashStyle.Dash is the System.Drawing.Drawing2D dash pattern. The hatch, zero and cross lines all
// use Dash, so every guide line in the plot area is dashed.
hatchHorizontal.DashStyle = DashStyle.Dash;
hatchHorizontal.Show = true;
settings.OLAPChartSettings.Chart.HatchHorizontal = hatchHorizontal;
SydeMex.CommonChart.TSettingLine hatchVertical = new SydeMex.CommonChart.TSettingLine();
hatchVertical.Color = Color.FromArgb(140, 160, 175);
hatchVertical.DashStyle = DashStyle.Dash;
hatchVertical.Show = true;
settings.OLAPChartSettings.Chart.HatchVertical = hatchVertical;
// Interlace alternates white bands. With InterlaceOddFirst false, the band order starts from the
// even position.
settings.OLAPChartSettings.Chart.Interlace = true;
// The interlace colour is opaque white (alpha 255 from the three-argument call). It only matters
// because Interlace was set true just above.
settings.OLAPChartSettings.Chart.InterlaceColor = Color.FromArgb(255, 255, 255);
// adVertical is the direction used for interlacing. It is set independently of InterlaceOddFirst
// below, and the two need to be considered together when changing how the bands look.
settings.OLAPChartSettings.Chart.InterlaceDirection = SydeMex.CommonChart.TAxisDirection.adVertical;
settings.OLAPChartSettings.Chart.InterlaceOddFirst = false;
// A new layer settings object is created, and a new bar settings object is built and attached to
// it before the layer is stored. The layer therefore reaches Chart.LayerSettings complete.
SydeMex.CommonChart.TChartSettingLayer layerSettings = new SydeMex.CommonChart.TChartSettingLayer();
SydeMex.CommonChart.TChartSettingAllBars allBars = new SydeMex.CommonChart.TChartSettingAllBars();
// ColumnWidth and the margins are plain numbers whose unit comes from the renderer. The side
// margins (5 + 5) add up to Margin (10).
allBars.ColumnWidth = 90;
// LeftMargin and RightMargin are 5 each and Margin is 10. The existing relation 5 + 5 = 10 is
// worth keeping if any of the three is changed.
allBars.LeftMargin = 5;
allBars.Margin = 10;
allBars.RightMargin = 5;
layerSettings.AllBars = allBars;
// The layer view is points, which matches the bubble marker set in Series.Points.
layerSettings.ChartView = SydeMex.CommonChart.TChartView.pvPoint;
settings.OLAPChartSettings.Chart.LayerSettings = layerSettings;
// PaletteType is set from the TPaletteKind enum as it stands. It is separate from the colours
// assigned in this method, so the series colours it produces are not listed here.
settings.OLAPChartSettings.Chart.PaletteType = SydeMex.CommonChart.TPaletteKind.excel;
// TGradientColorMarginal has Colors and Positions like TGradientColor, and adds Offset and
// WidthPixel. Shadows and glows use this type, and each one below sets those two extra fields
// explicitly, except the line-selection glow.
SydeMex.Common.TGradientColorMarginal chartShadow = new SydeMex.Common.TGradientColorMarginal();
// The shadow fades from alpha 140 grey to fully transparent across WidthPixel 3, drawn 2 px right
// and 2 px down.
chartShadow.Colors = new Color[2] {Color.FromArgb(140, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
chartShadow.Offset = new Point(2, 2);
chartShadow.Positions = new float[2]{0.000000F, 1.000000F};
chartShadow.WidthPixel = 3;
settings.OLAPChartSettings.Chart.Shadow = chartShadow;
// ShowShadow is set after the shadow object is assigned. The two are independent settings: setting
// it false would keep the shadow data and turn its display off.
settings.OLAPChartSettings.Chart.ShowShadow = true;
// The zero line is a light grey (211, 211, 211), dashed and shown. Its grey is lighter than the
// hatch colour (140, 160, 175), so the zero line and the hatch grid are drawn in different tones.
SydeMex.CommonChart.TSettingLine zeroLine = new SydeMex.CommonChart.TSettingLine();
zeroLine.Color = Color.FromArgb(211, 211, 211);
zeroLine.DashStyle = DashStyle.Dash;
zeroLine.Show = true;
settings.OLAPChartSettings.Chart.ZeroLine = zeroLine;
SydeMex.CommonChart.TSettingLine crossAppearance = new SydeMex.CommonChart.TSettingLine();
// The cross line's colour (103, 141, 183) is set even though Show is false just below, so turning
// it on needs only the Show change.
crossAppearance.Color = Color.FromArgb(103, 141, 183);
crossAppearance.DashStyle = DashStyle.Dash;
// The cross line has colour and dash defined but stays hidden until Show is true.
crossAppearance.Show = false;
settings.OLAPChartSettings.CrossAppearance = crossAppearance;
// The whole-chart FillType is set separately from Chart.FillType above, and both are gtUsual. The
// outer area and the plot area each choose their own fill mode.
settings.OLAPChartSettings.FillType = SydeMex.Common.TFillType.gtUsual;
SydeMex.Common.TGradientColor backGradient = new SydeMex.Common.TGradientColor();
// Both stops are fully or nearly unused under gtUsual fill. The gradient is still assigned, so
// switching FillType shows black fading to transparent.
backGradient.Colors = new Color[2] {Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
backGradient.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPChartSettings.Gradient = backGradient;
// The modifier range settings are built as a fresh object, and Min, Max and CountRange are all set
// before it is stored.
SydeMex.CommonChart.TChartSettingModifiers modifiers = new SydeMex.CommonChart.TChartSettingModifiers();
// Min (0.3) is below Max (1.25); keep that order when editing. CountRange sets how many ranges lie
// between them.
modifiers.CountRange = 5;
modifiers.Max = 1.250000F;
modifiers.Min = 0.3000000F;
settings.OLAPChartSettings.ModifiersSettings = modifiers;
// Selection is written in place, so OLAPChartSettings.Selection must already be non-null from
// GetSettings, or this line throws a NullReferenceException. Its fill is (200, 224, 255) at alpha
// 150, about 59% opaque (150 / 255 ≈ 0.588).
settings.OLAPChartSettings.Selection.Background = Color.FromArgb(150, 200, 224, 255);
settings.OLAPChartSettings.Selection.BorderColor = Color.FromArgb(100, 80, 100, 125);
// gtToBottom makes the Gradient below the visible fill, so Background mostly acts as a fallback.
settings.OLAPChartSettings.Selection.FillType = SydeMex.Common.TFillType.gtToBottom;
// All four colours share RGB (126, 165, 199). Only their alpha changes, 190 → 50 → 50 → 190, so
// the fill is symmetric: the same opacity at the top and bottom edges and the weakest opacity in
// the middle. 190 / 255 ≈ 75% and 50 / 255 ≈ 20%.
SydeMex.Common.TGradientColor selectionGradient = new SydeMex.Common.TGradientColor();
// Colours and positions pair up by index, so this array and the next one must keep the same length
// (four here).
selectionGradient.Colors = new Color[4] {Color.FromArgb(190, 126, 165, 199), Color.FromArgb(50, 126, 165, 199), Color.FromArgb(50, 126, 165, 199), Color.FromArgb(190, 126, 165, 199)};
// The two middle stops are only about 0.0235 apart. On a 100-pixel selection the alpha falls from
// 190 to 50 by about 46.8 px, holds to about 49.1 px, then rises back to 190 by the bottom edge.
selectionGradient.Positions = new float[4]{0.000000F, 0.4679487F, 0.4914530F, 1.000000F};
settings.OLAPChartSettings.Selection.Gradient = selectionGradient;
// The selection glow goes from black at alpha 30 (about 12% opaque) to fully transparent. Like the
// plot shadow, it is offset 2 px right and 2 px down.
SydeMex.Common.TGradientColorMarginal selectionGlow = new SydeMex.Common.TGradientColorMarginal();
selectionGlow.Colors = new Color[2] {Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
selectionGlow.Offset = new Point(2, 2);
selectionGlow.Positions = new float[2]{0.000000F, 1.000000F};
// The glow is 6 px wide, offset 2,2, and fades from alpha 30 black to transparent.
selectionGlow.WidthPixel = 6;
settings.OLAPChartSettings.Selection.OuterGlow = selectionGlow;
// The four corner radii are written on the existing Selection.Radiuses object, not on a new one,
// so that object must exist. All four corners get radius 2. The bar, bubble and line selection
// styles below use the same 2.
settings.OLAPChartSettings.Selection.Radiuses.LeftBottom = 2;
settings.OLAPChartSettings.Selection.Radiuses.LeftTop = 2;
settings.OLAPChartSettings.Selection.Radiuses.RightBottom = 2;
settings.OLAPChartSettings.Selection.Radiuses.RightTop = 2;
// Three selection styles follow: bars, bubbles and lines. Each is a new TSettingSelection, and all
// three share BorderColor (171, 93, 0) and the orange (221, 143, 0). They differ in FillType and
// glow, so keep the shared orange and border in step when retinting.
SydeMex.CommonChart.TSettingSelection selectionBars = new SydeMex.CommonChart.TSettingSelection();
// This red Background is not the colour that shows under gtToRight; the orange-white-orange
// gradient is painted instead.
selectionBars.Background = Color.FromArgb(255, 0, 0);
selectionBars.BorderColor = Color.FromArgb(171, 93, 0);
selectionBars.FillType = SydeMex.Common.TFillType.gtToRight;
SydeMex.Common.TGradientColor selectionBarsGradient = new SydeMex.Common.TGradientColor();
// There are three stops, orange → white → orange, with the same orange at both ends. The white
// highlight therefore sits between two equal edges, and the Colors and Positions arrays both have
// length three.
selectionBarsGradient.Colors = new Color[3] {Color.FromArgb(221, 143, 0), Color.FromArgb(255, 255, 255), Color.FromArgb(221, 143, 0)};
// The white centre stop sits at 0.4915, just left of the middle, because the fill runs left to
// right (gtToRight).
selectionBarsGradient.Positions = new float[3]{0.000000F, 0.4914530F, 1.000000F};
selectionBars.Gradient = selectionBarsGradient;
SydeMex.Common.TGradientColorMarginal selectionBarsGlow = new SydeMex.Common.TGradientColorMarginal();
// The bar-selection glow runs from white at alpha 100 (about 39%) to transparent, over WidthPixel
// 5 with no offset. It is centred on the bar rather than shifted like the plot shadow.
selectionBarsGlow.Colors = new Color[2] {Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
selectionBarsGlow.Offset = new Point(0, 0);
selectionBarsGlow.Positions = new float[2]{0.000000F, 1.000000F};
selectionBarsGlow.WidthPixel = 5;
selectionBars.OuterGlow = selectionBarsGlow;
// Radiuses is written through on an object just created with new. This relies on the
// TSettingSelection constructor creating Radiuses; if it were null, these lines would throw.
selectionBars.Radiuses.LeftBottom = 2;
selectionBars.Radiuses.LeftTop = 2;
selectionBars.Radiuses.RightBottom = 2;
selectionBars.Radiuses.RightTop = 2;
settings.OLAPChartSettings.SelectionBars = selectionBars;
SydeMex.CommonChart.TSettingSelection selectionBubbles = new SydeMex.CommonChart.TSettingSelection();
// Under gtCenterToEdge the gradient runs from the orange centre to the white edge, so this red is
// not the visible fill.
selectionBubbles.Background = Color.FromArgb(255, 0, 0);
selectionBubbles.BorderColor = Color.FromArgb(171, 93, 0);
// The fill is radial, from the centre outward, which suits round bubble markers.
selectionBubbles.FillType = SydeMex.Common.TFillType.gtCenterToEdge;
SydeMex.Common.TGradientColor selectionBubblesGradient = new SydeMex.Common.TGradientColor();
// The bubble gradient has two stops, orange (221, 143, 0) to white. With the radial fill mode set
// above, the first colour is the centre colour.
selectionBubblesGradient.Colors = new Color[2] {Color.FromArgb(221, 143, 0), Color.FromArgb(255, 255, 255)};
selectionBubblesGradient.Positions = new float[2]{0.000000F, 1.000000F};
selectionBubbles.Gradient = selectionBubblesGradient;
SydeMex.Common.TGradientColorMarginal selectionBubblesGlow = new SydeMex.Common.TGradientColorMarginal();
// The bubble glow is white at alpha 101 (about 40%), offset 1,1, width 3. It is a smaller and
// slightly shifted version of the bar glow, which uses alpha 100, offset 0,0 and width 5.
selectionBubblesGlow.Colors = new Color[2] {Color.FromArgb(101, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
selectionBubblesGlow.Offset = new Point(1, 1);
selectionBubblesGlow.Positions = new float[2]{0.000000F, 1.000000F};
selectionBubblesGlow.WidthPixel = 3;
selectionBubbles.OuterGlow = selectionBubblesGlow;
selectionBubbles.Radiuses.LeftBottom = 2;
selectionBubbles.Radiuses.LeftTop = 2;
selectionBubbles.Radiuses.RightBottom = 2;
selectionBubbles.Radiuses.RightTop = 2;
settings.OLAPChartSettings.SelectionBubbles = selectionBubbles;
// The line-selection style repeats the bubble and bar border and orange, but uses the solid orange
// as Background.
SydeMex.CommonChart.TSettingSelection selectionLines = new SydeMex.CommonChart.TSettingSelection();
// Lines use gtUsual, so this solid orange is what shows and the gradient is inert.
selectionLines.Background = Color.FromArgb(221, 143, 0);
selectionLines.BorderColor = Color.FromArgb(171, 93, 0);
selectionLines.FillType = SydeMex.Common.TFillType.gtUsual;
SydeMex.Common.TGradientColor selectionLinesGradient = new SydeMex.Common.TGradientColor();
// This gradient goes from opaque black to transparent white. It is the same pair as backGradient
// further up, and has no effect on the fill while FillType stays gtUsual.
selectionLinesGradient.Colors = new Color[2] {Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
selectionLinesGradient.Positions = new float[2]{0.000000F, 1.000000F};
selectionLines.Gradient = selectionLinesGradient;
SydeMex.Common.TGradientColorMarginal selectionLinesGlow = new SydeMex.Common.TGradientColorMarginal();
// This glow sets no WidthPixel, so it keeps whatever value TGradientColorMarginal starts with.
selectionLinesGlow.Colors = new Color[2] {Color.FromArgb(0, 0, 0), Color.FromArgb(0, 255, 255, 255)};
// The glow offset is 0,0. Its first colour is opaque black (three-argument call), unlike the
// partly transparent first colours of the bar and bubble glows.
selectionLinesGlow.Offset = new Point(0, 0);
selectionLinesGlow.Positions = new float[2]{0.000000F, 1.000000F};
selectionLines.OuterGlow = selectionLinesGlow;
selectionLines.Radiuses.LeftBottom = 2;
selectionLines.Radiuses.LeftTop = 2;
selectionLines.Radiuses.RightBottom = 2;
selectionLines.Radiuses.RightTop = 2;
settings.OLAPChartSettings.SelectionLines = selectionLines;
// Bars, Lines and Points are written through on the new TChartSettingSeries, so its constructor
// must create those three sub-objects before this point. Nothing here replaces them with new
// instances.
SydeMex.CommonChart.TChartSettingSeries series = new SydeMex.CommonChart.TChartSettingSeries();
// The series background and border are both alpha 0, so the series settings add no fill or outline
// of their own around the plotted data.
series.Background = Color.FromArgb(0, 255, 255, 255);
// Bars, lines and points each get their own pseudo-3D mode; only bubbles get a glare effect.
series.Bars.Pseudo3d = SydeMex.CommonChart.TChartBarsStyles.cpOnce;
// cvRect is the bar column view. It is set together with Pseudo3d cpOnce above, and both belong to
// Bars.
series.Bars.View = SydeMex.CommonChart.TColumnView.cvRect;
series.BorderColor = Color.FromArgb(0, 255, 255, 255);
series.Lines.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dLines.None;
// ShowMarker is true while the line view is Line, so the line series are configured with markers.
// The marker shape itself comes from the settings that own it, not from this line.
series.Lines.ShowMarker = true;
series.Lines.View = SydeMex.CommonChart.TLinesView.Line;
series.Points.Pseudo3d = SydeMex.CommonChart.TChartPseudo3dBubbles.cspGlare;
series.Points.View = SydeMex.Common.TMarkerType.Bubble;
// Series.Points.Width is 2, while ChartView uses points; the two are set independently.
series.Points.Width = 2;
settings.OLAPChartSettings.Series = series;
// From here on, each appearance element follows one pattern. A new TSettings and a new TLines3D
// are made. Background, BorderColor, Decreases, FillType, Font, ForeColor, Gradient, InnerLight,
// Lines3D, Outer, OutingLight, Shadow and TextGap are set in that order, then the object is
// assigned to its slot. Gradient, InnerLight, OutingLight and Shadow are written through, so the
// TSettings constructor must create them.
SydeMex.Common.TSettings additionalButtonHide = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D additionalButtonHideLines = new SydeMex.Common.TLines3D();
// The hide and show buttons share the same fully transparent fill and border, so only text and
// images show.
additionalButtonHide.Background = Color.FromArgb(0, 236, 233, 216);
// The border is the grey (212, 208, 200) at alpha 0. The same RGB is the opaque border of Control,
// TrackBar, MouseOverView, PivotList, ZoomSpace and PivotMeasureGroupCreator, so only the alpha
// separates these buttons from those framed elements.
additionalButtonHide.BorderColor = Color.FromArgb(0, 212, 208, 200);
// Padding takes left, top, right and bottom in that order. Here all four are 0. Non-zero Decreases
// later in the method are read in the same order; for example, (1, 1, 0, 1) means 1 left, 1 top, 0
// right and 1 bottom.
additionalButtonHide.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
additionalButtonHide.FillType = SydeMex.Common.TFillType.gtUsual;
// A new Font is built for every element in this method, each with the same face, size, style, unit
// and character set byte. A font change meant for the whole theme must be made at each of these
// lines. The grid level cell, the tool button and the pivot measure use other font settings.
additionalButtonHide.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
additionalButtonHide.ForeColor = Color.FromArgb(0, 0, 0);
// Transparent gradient stops keep a gradient defined even though gtUsual never paints it.
additionalButtonHide.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
additionalButtonHide.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
// Both InnerLight stops are black at alpha 0, so whatever width the inner light has, it adds no
// colour. The same transparent pair is used for InnerLight and OutingLight on most elements below.
additionalButtonHide.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
additionalButtonHide.InnerLight.Offset = new Point(0, 0);
additionalButtonHide.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
// A fresh TLines3D goes to each settings object; none is shared between two members.
additionalButtonHide.Lines3D = additionalButtonHideLines;
// Outer is white at alpha 0, the value almost every element uses. ViewDestinationDrag is the clear
// exception with an opaque orange Outer.
additionalButtonHide.Outer = Color.FromArgb(0, 255, 255, 255);
additionalButtonHide.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
additionalButtonHide.OutingLight.Offset = new Point(0, 0);
additionalButtonHide.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Color.Empty differs from a transparent ARGB colour in that IsEmpty is true. The shadow stops use
// it to mark no shadow colour.
additionalButtonHide.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
additionalButtonHide.Shadow.Offset = new Point(0, 0);
additionalButtonHide.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
// TextGap of 2 on every side is the common text inset used by nearly every element in this theme.
additionalButtonHide.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// The hide button's settings are stored under OLAPControlSettings. The show button below fills a
// separate object with the same values, so the two buttons are styled independently.
settings.OLAPControlSettings.AdditionalButtonHide = additionalButtonHide;
// Every value in the show-button block matches the hide-button block above. Editing only one of
// them makes the pair look different.
SydeMex.Common.TSettings additionalButtonShow = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D additionalButtonShowLines = new SydeMex.Common.TLines3D();
additionalButtonShow.Background = Color.FromArgb(0, 236, 233, 216);
additionalButtonShow.BorderColor = Color.FromArgb(0, 212, 208, 200);
additionalButtonShow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
additionalButtonShow.FillType = SydeMex.Common.TFillType.gtUsual;
additionalButtonShow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
additionalButtonShow.ForeColor = Color.FromArgb(0, 0, 0);
additionalButtonShow.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
additionalButtonShow.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
additionalButtonShow.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
additionalButtonShow.InnerLight.Offset = new Point(0, 0);
additionalButtonShow.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
additionalButtonShow.Lines3D = additionalButtonShowLines;
additionalButtonShow.Outer = Color.FromArgb(0, 255, 255, 255);
additionalButtonShow.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
additionalButtonShow.OutingLight.Offset = new Point(0, 0);
additionalButtonShow.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
additionalButtonShow.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
additionalButtonShow.Shadow.Offset = new Point(0, 0);
additionalButtonShow.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
additionalButtonShow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.AdditionalButtonShow = additionalButtonShow;
// This is the general control style, with an opaque beige fill and an opaque grey border. Many
// control parts below copy these two colours.
SydeMex.Common.TSettings control = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D controlLines = new SydeMex.Common.TLines3D();
// Uses the same beige control background as the chart's outer Background, so the control and the
// chart area blend together.
control.Background = Color.FromArgb(236, 233, 216);
// This grey (212, 208, 200) is the common border of the theme. TrackBar, ZoomSpace, MouseOverView,
// PivotList and PivotMeasureGroupCreator use it opaque, and several buttons and items use it at
// alpha 0.
control.BorderColor = Color.FromArgb(212, 208, 200);
control.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
control.FillType = SydeMex.Common.TFillType.gtUsual;
control.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
control.ForeColor = Color.FromArgb(0, 0, 0);
control.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
control.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
control.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
control.InnerLight.Offset = new Point(0, 0);
control.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
control.Lines3D = controlLines;
control.Outer = Color.FromArgb(0, 255, 255, 255);
control.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
control.OutingLight.Offset = new Point(0, 0);
control.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
control.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
control.Shadow.Offset = new Point(0, 0);
control.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
control.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.Control = control;
// Tool buttons get their own settings, separate from the menu item styles below, even though
// several values match.
SydeMex.Common.TSettings menuToolButton = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D menuToolButtonLines = new SydeMex.Common.TLines3D();
// Alpha 0 in both fill and border leaves tool buttons invisible until a hover style is drawn.
menuToolButton.Background = Color.FromArgb(0, 0, 0, 0);
menuToolButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
menuToolButton.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
menuToolButton.FillType = SydeMex.Common.TFillType.gtUsual;
menuToolButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// The text colour is opaque black while the fill and border are transparent. The button's text is
// therefore drawn in black over whatever lies behind it.
menuToolButton.ForeColor = Color.FromArgb(0, 0, 0);
menuToolButton.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
menuToolButton.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
menuToolButton.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolButton.InnerLight.Offset = new Point(0, 0);
menuToolButton.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolButton.Lines3D = menuToolButtonLines;
menuToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
menuToolButton.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolButton.OutingLight.Offset = new Point(0, 0);
menuToolButton.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolButton.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
menuToolButton.Shadow.Offset = new Point(0, 0);
menuToolButton.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
menuToolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.MenuToolButton = menuToolButton;
// The dropdown keeps the beige Background but sets a blue border and a vertical gradient.
SydeMex.Common.TSettings menuToolDropDown = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D menuToolDropDownLines = new SydeMex.Common.TLines3D();
menuToolDropDown.Background = Color.FromArgb(236, 233, 216);
// The border blue (117, 164, 240) is shared with MenuToolStrip and TrackBarSlider, and is also the
// third stop of the strip's gradient and the end colour of the slider's gradient. Changing it in
// one place breaks that match.
menuToolDropDown.BorderColor = Color.FromArgb(117, 164, 240);
menuToolDropDown.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
// Dropdowns, strip and slider use gtToBottom, so their vertical gradients are what show, not
// Background.
menuToolDropDown.FillType = SydeMex.Common.TFillType.gtToBottom;
menuToolDropDown.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
menuToolDropDown.ForeColor = Color.FromArgb(0, 0, 0);
// There are two stops, from a pale grey-blue (228, 233, 241) at the top to a stronger blue (165,
// 204, 255) at the bottom, with no middle split, unlike the four-stop strip below.
menuToolDropDown.Gradient.Colors = new Color[2] {Color.FromArgb(228, 233, 241), Color.FromArgb(165, 204, 255)};
menuToolDropDown.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
menuToolDropDown.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolDropDown.InnerLight.Offset = new Point(0, 0);
menuToolDropDown.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolDropDown.Lines3D = menuToolDropDownLines;
menuToolDropDown.Outer = Color.FromArgb(0, 255, 255, 255);
menuToolDropDown.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolDropDown.OutingLight.Offset = new Point(0, 0);
menuToolDropDown.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolDropDown.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
menuToolDropDown.Shadow.Offset = new Point(0, 0);
menuToolDropDown.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
menuToolDropDown.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.MenuToolDropDown = menuToolDropDown;
// The menu item uses the transparent beige fill and transparent grey border, the same pair as the
// additional buttons, with opaque black text.
SydeMex.Common.TSettings menuToolItem = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D menuToolItemLines = new SydeMex.Common.TLines3D();
menuToolItem.Background = Color.FromArgb(0, 236, 233, 216);
menuToolItem.BorderColor = Color.FromArgb(0, 212, 208, 200);
menuToolItem.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
menuToolItem.FillType = SydeMex.Common.TFillType.gtUsual;
menuToolItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
menuToolItem.ForeColor = Color.FromArgb(0, 0, 0);
menuToolItem.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
menuToolItem.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItem.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolItem.InnerLight.Offset = new Point(0, 0);
menuToolItem.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItem.Lines3D = menuToolItemLines;
menuToolItem.Outer = Color.FromArgb(0, 255, 255, 255);
menuToolItem.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolItem.OutingLight.Offset = new Point(0, 0);
menuToolItem.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItem.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
menuToolItem.Shadow.Offset = new Point(0, 0);
menuToolItem.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.MenuToolItem = menuToolItem;
// Items that show an image get a transparent fill but an opaque blue border (126, 169, 241). The
// frame remains even though the text colour below is alpha 0.
SydeMex.Common.TSettings menuToolItemForImage = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D menuToolItemForImageLines = new SydeMex.Common.TLines3D();
menuToolItemForImage.Background = Color.FromArgb(0, 255, 255, 255);
menuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
menuToolItemForImage.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
menuToolItemForImage.FillType = SydeMex.Common.TFillType.gtUsual;
menuToolItemForImage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// ForeColor alpha 0 makes text on image items invisible, leaving only the image.
menuToolItemForImage.ForeColor = Color.FromArgb(0, 255, 255, 255);
menuToolItemForImage.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
menuToolItemForImage.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItemForImage.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolItemForImage.InnerLight.Offset = new Point(0, 0);
menuToolItemForImage.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItemForImage.Lines3D = menuToolItemForImageLines;
menuToolItemForImage.Outer = Color.FromArgb(0, 255, 255, 255);
menuToolItemForImage.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolItemForImage.OutingLight.Offset = new Point(0, 0);
menuToolItemForImage.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItemForImage.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
menuToolItemForImage.Shadow.Offset = new Point(0, 0);
menuToolItemForImage.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
menuToolItemForImage.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.MenuToolItemForImage = menuToolItemForImage;
// The tool strip combines the beige Background, the shared blue border and a four-stop vertical
// gradient. It is the only control part in this method that rounds a single corner.
SydeMex.Common.TSettings menuToolStrip = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D menuToolStripLines = new SydeMex.Common.TLines3D();
menuToolStrip.Background = Color.FromArgb(236, 233, 216);
menuToolStrip.BorderColor = Color.FromArgb(117, 164, 240);
menuToolStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
menuToolStrip.FillType = SydeMex.Common.TFillType.gtToBottom;
menuToolStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
menuToolStrip.ForeColor = Color.FromArgb(0, 0, 0);
// The colours pair with the positions by index. At 0.0 the colour is near-white (241, 247, 254).
// It darkens to (148, 184, 243) at 0.4786, steps to the border blue (117, 164, 240) at 0.4808, and
// lightens to (179, 204, 247) at 1.0. On a 24 px strip the two middle stops fall at about 11.49 px
// and 11.54 px.
menuToolStrip.Gradient.Colors = new Color[4] {Color.FromArgb(241, 247, 254), Color.FromArgb(148, 184, 243), Color.FromArgb(117, 164, 240), Color.FromArgb(179, 204, 247)};
// The stops at 0.4786 and 0.4808 are about 0.002 apart, so the strip shows a sharp light-to-dark
// split close to mid-height.
menuToolStrip.Gradient.Positions = new float[4]{0.000000F, 0.4786325F, 0.4807692F, 1.000000F};
menuToolStrip.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolStrip.InnerLight.Offset = new Point(0, 0);
menuToolStrip.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
menuToolStrip.Lines3D = menuToolStripLines;
menuToolStrip.Outer = Color.FromArgb(0, 255, 255, 255);
menuToolStrip.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
menuToolStrip.OutingLight.Offset = new Point(0, 0);
menuToolStrip.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Only the bottom-right corner is rounded (radius 7); the other three stay square.
menuToolStrip.Radiuses.RightBottom = 7;
menuToolStrip.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
menuToolStrip.Shadow.Offset = new Point(0, 0);
menuToolStrip.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
menuToolStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.MenuToolStrip = menuToolStrip;
// The track bar copies the Control values: beige fill, grey border and gtUsual.
SydeMex.Common.TSettings trackBar = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D trackBarLines = new SydeMex.Common.TLines3D();
trackBar.Background = Color.FromArgb(236, 233, 216);
trackBar.BorderColor = Color.FromArgb(212, 208, 200);
trackBar.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
trackBar.FillType = SydeMex.Common.TFillType.gtUsual;
trackBar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
trackBar.ForeColor = Color.FromArgb(0, 0, 0);
trackBar.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
trackBar.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
trackBar.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
trackBar.InnerLight.Offset = new Point(0, 0);
trackBar.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
trackBar.Lines3D = trackBarLines;
trackBar.Outer = Color.FromArgb(0, 255, 255, 255);
trackBar.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
trackBar.OutingLight.Offset = new Point(0, 0);
trackBar.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
trackBar.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
trackBar.Shadow.Offset = new Point(0, 0);
trackBar.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
trackBar.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.TrackBar = trackBar;
// The slider keeps the beige Background but fills with gtToBottom and uses the shared blue border
// (117, 164, 240).
SydeMex.Common.TSettings trackBarSlider = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D trackBarSliderLines = new SydeMex.Common.TLines3D();
trackBarSlider.Background = Color.FromArgb(236, 233, 216);
trackBarSlider.BorderColor = Color.FromArgb(117, 164, 240);
trackBarSlider.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
trackBarSlider.FillType = SydeMex.Common.TFillType.gtToBottom;
trackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
trackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
// The gradient runs from a light blue (173, 216, 230) to the border blue (117, 164, 240). The
// bottom edge of the fill therefore has the same colour as the border.
trackBarSlider.Gradient.Colors = new Color[2] {Color.FromArgb(173, 216, 230), Color.FromArgb(117, 164, 240)};
trackBarSlider.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
trackBarSlider.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
trackBarSlider.InnerLight.Offset = new Point(0, 0);
trackBarSlider.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
trackBarSlider.Lines3D = trackBarSliderLines;
trackBarSlider.Outer = Color.FromArgb(0, 255, 255, 255);
trackBarSlider.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
trackBarSlider.OutingLight.Offset = new Point(0, 0);
trackBarSlider.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
trackBarSlider.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
trackBarSlider.Shadow.Offset = new Point(0, 0);
trackBarSlider.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
trackBarSlider.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.TrackBarSlider = trackBarSlider;
// ViewToolItemUnderMouse already exists on the settings object and is edited in place, not
// replaced like the members above.
SydeMex.Common.TLines3D viewToolItemUnderMouseLines = new SydeMex.Common.TLines3D();
// ViewToolItemUnderMouse is written in place from here on, so the object must already exist on
// OLAPControlSettings or the first write throws. Its Background is an opaque mid grey (105, 105,
// 105).
settings.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(105, 105, 105);
// The tan border (196, 173, 124) is shared with ViewNearMouse and ViewSeriesUnderMouse further
// down, giving the three hover highlights one outline colour.
settings.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
settings.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
settings.OLAPControlSettings.ViewToolItemUnderMouse.FillType = SydeMex.Common.TFillType.gtToBottom;
settings.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// Text alpha is 0, so only the orange highlight shows under the mouse.
settings.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
// Four colours give two blends, one above the step and one below it. The upper blend runs over
// about 49.4% of the height.
settings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[4] {Color.FromArgb(255, 242, 219), Color.FromArgb(255, 206, 147), Color.FromArgb(255, 174, 85), Color.FromArgb(255, 215, 155)};
// Both middle stops share the offset 0.4935897, so the fill changes colour in a single step at
// that point instead of blending.
settings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[4]{0.000000F, 0.4935897F, 0.4935897F, 1.000000F};
settings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
settings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
// The new TLines3D replaces whatever Lines3D object the hover style held before, so no earlier
// Lines3D instance is kept.
settings.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = viewToolItemUnderMouseLines;
settings.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
settings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
settings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// UseSize mode is set on hover styles here; non-highlight styles leave SelectMode unset.
settings.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
settings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
settings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
settings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// The zoom frame fills with a pale lavender (239, 239, 255). That same colour is the second stop
// of the zoom label gradient, so the frame and the label's upper band match.
SydeMex.Common.TSettings zoomFrame = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomFrameLines = new SydeMex.Common.TLines3D();
zoomFrame.Background = Color.FromArgb(239, 239, 255);
// The frame border is a medium grey (169, 169, 169), darker than the common (212, 208, 200)
// border, so the zoom frame stands out more than the beige controls.
zoomFrame.BorderColor = Color.FromArgb(169, 169, 169);
zoomFrame.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomFrame.FillType = SydeMex.Common.TFillType.gtUsual;
zoomFrame.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
zoomFrame.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
zoomFrame.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
zoomFrame.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomFrame.InnerLight.Offset = new Point(0, 0);
zoomFrame.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomFrame.Lines3D = zoomFrameLines;
zoomFrame.Outer = Color.FromArgb(0, 255, 255, 255);
// A 1 px glow at offset 1,1, fading from alpha 30 black, gives the zoom frame a thin drop edge.
zoomFrame.OutingLight.Colors = new Color[2] {Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomFrame.OutingLight.Offset = new Point(1, 1);
zoomFrame.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomFrame.OutingLight.WidthPixel = 1;
zoomFrame.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomFrame.Shadow.Offset = new Point(0, 0);
zoomFrame.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomFrame.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomFrame = zoomFrame;
SydeMex.Common.TSettings zoomLabel = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomLabelLines = new SydeMex.Common.TLines3D();
// The zoom label keeps the beige Background with a light blue border (173, 195, 255) and fills
// with a four-stop vertical gradient.
zoomLabel.Background = Color.FromArgb(236, 233, 216);
zoomLabel.BorderColor = Color.FromArgb(173, 195, 255);
zoomLabel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomLabel.FillType = SydeMex.Common.TFillType.gtToBottom;
zoomLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
zoomLabel.Gradient.Colors = new Color[4] {Color.FromArgb(247, 247, 255), Color.FromArgb(239, 239, 255), Color.FromArgb(206, 219, 255), Color.FromArgb(247, 247, 255)};
// The stops 0.4658 and 0.4679 form a near-hard edge between the upper and lower blends.
zoomLabel.Gradient.Positions = new float[4]{0.000000F, 0.4658120F, 0.4679487F, 1.000000F};
zoomLabel.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomLabel.InnerLight.Offset = new Point(0, 0);
zoomLabel.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomLabel.Lines3D = zoomLabelLines;
zoomLabel.Outer = Color.FromArgb(0, 255, 255, 255);
// The label's OutingLight matches the zoom frame's exactly: black at alpha 30 (about 12%), offset
// 1,1, WidthPixel 1. Change both to keep the frame and the label looking alike.
zoomLabel.OutingLight.Colors = new Color[2] {Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomLabel.OutingLight.Offset = new Point(1, 1);
zoomLabel.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomLabel.OutingLight.WidthPixel = 1;
zoomLabel.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomLabel.Shadow.Offset = new Point(0, 0);
zoomLabel.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomLabel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomLabel = zoomLabel;
// The zoom marker uses gtCenterToEdge, the same mode as the bubble selection. Its gradient goes
// from light grey (224, 224, 224) at the first stop to white at the second.
SydeMex.Common.TSettings zoomMarker = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomMarkerLines = new SydeMex.Common.TLines3D();
// Background (220, 220, 220) and border (128, 128, 128) are both opaque greys, a neutral marker
// within the blue and beige theme.
zoomMarker.Background = Color.FromArgb(220, 220, 220);
zoomMarker.BorderColor = Color.FromArgb(128, 128, 128);
zoomMarker.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomMarker.FillType = SydeMex.Common.TFillType.gtCenterToEdge;
zoomMarker.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
zoomMarker.Gradient.Colors = new Color[2] {Color.FromArgb(224, 224, 224), Color.FromArgb(255, 255, 255)};
zoomMarker.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
zoomMarker.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomMarker.InnerLight.Offset = new Point(0, 0);
zoomMarker.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomMarker.Lines3D = zoomMarkerLines;
zoomMarker.Outer = Color.FromArgb(0, 255, 255, 255);
zoomMarker.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomMarker.OutingLight.Offset = new Point(0, 0);
zoomMarker.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomMarker.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomMarker.Shadow.Offset = new Point(0, 0);
zoomMarker.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomMarker.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomMarker = zoomMarker;
// ZoomMin and ZoomNormal form a pair. Both use the grey RGB (80, 80, 80) as fill, at alpha 255 and
// alpha 100 respectively.
SydeMex.Common.TSettings zoomMin = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomMinLines = new SydeMex.Common.TLines3D();
// ZoomMin is opaque dark grey, while ZoomNormal uses the same grey at alpha 100, so the two states
// differ by opacity.
zoomMin.Background = Color.FromArgb(80, 80, 80);
// The border uses the fill's RGB but alpha 0, so no outline is painted around ZoomMin.
zoomMin.BorderColor = Color.FromArgb(0, 80, 80, 80);
zoomMin.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomMin.FillType = SydeMex.Common.TFillType.gtUsual;
zoomMin.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomMin.ForeColor = Color.FromArgb(0, 0, 0);
// Three stops with the same dark grey (73, 73, 73) at both ends and a lighter (146, 146, 146) in
// the middle. The middle value is exactly twice the edge value in each channel.
zoomMin.Gradient.Colors = new Color[3] {Color.FromArgb(73, 73, 73), Color.FromArgb(146, 146, 146), Color.FromArgb(73, 73, 73)};
// The lighter centre stop at 0.4786 sits just before the middle, giving a rounded look.
zoomMin.Gradient.Positions = new float[3]{0.000000F, 0.4786325F, 1.000000F};
zoomMin.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomMin.InnerLight.Offset = new Point(0, 0);
zoomMin.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomMin.Lines3D = zoomMinLines;
zoomMin.Outer = Color.FromArgb(0, 255, 255, 255);
zoomMin.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
// The offset is 1,1 but both colours are transparent, so this glow draws nothing visible.
zoomMin.OutingLight.Offset = new Point(1, 1);
zoomMin.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomMin.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomMin.Shadow.Offset = new Point(0, 0);
zoomMin.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomMin.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomMin = zoomMin;
// ZoomNormal differs from ZoomMin mainly in fill opacity. It also sets a plain transparent
// gradient instead of the three-stop grey one.
SydeMex.Common.TSettings zoomNormal = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomNormalLines = new SydeMex.Common.TLines3D();
// This is the ZoomMin grey at alpha 100 of 255, about 39% opaque.
zoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
// The border is a lighter grey (120, 120, 120) than ZoomMin's, but both have alpha 0, so neither
// border is visible.
zoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
zoomNormal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomNormal.FillType = SydeMex.Common.TFillType.gtUsual;
zoomNormal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
zoomNormal.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
zoomNormal.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
zoomNormal.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomNormal.InnerLight.Offset = new Point(0, 0);
zoomNormal.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomNormal.Lines3D = zoomNormalLines;
zoomNormal.Outer = Color.FromArgb(0, 255, 255, 255);
zoomNormal.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
// As with ZoomMin, the offset is 1,1 while both OutingLight colours are alpha 0.
zoomNormal.OutingLight.Offset = new Point(1, 1);
zoomNormal.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomNormal.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomNormal.Shadow.Offset = new Point(0, 0);
zoomNormal.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomNormal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomNormal = zoomNormal;
// Every colour on the zoom panel has alpha 0 except the opaque black ForeColor.
SydeMex.Common.TSettings zoomPanel = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomPanelLines = new SydeMex.Common.TLines3D();
// A fully transparent panel lets the chart show behind the zoom controls.
zoomPanel.Background = Color.FromArgb(0, 255, 255, 255);
zoomPanel.BorderColor = Color.FromArgb(0, 255, 255, 255);
zoomPanel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomPanel.FillType = SydeMex.Common.TFillType.gtUsual;
zoomPanel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
zoomPanel.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
zoomPanel.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
zoomPanel.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomPanel.InnerLight.Offset = new Point(0, 0);
zoomPanel.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomPanel.Lines3D = zoomPanelLines;
zoomPanel.Outer = Color.FromArgb(0, 255, 255, 255);
zoomPanel.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomPanel.OutingLight.Offset = new Point(0, 0);
zoomPanel.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomPanel.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomPanel.Shadow.Offset = new Point(0, 0);
zoomPanel.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomPanel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomPanel = zoomPanel;
SydeMex.Common.TSettings zoomSpace = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D zoomSpaceLines = new SydeMex.Common.TLines3D();
// White at alpha 150 (about 59% opaque) lightens whatever lies behind the zoom track.
zoomSpace.Background = Color.FromArgb(150, 255, 255, 255);
// The zoom track keeps the opaque grey border (212, 208, 200) around its semi-transparent white
// fill.
zoomSpace.BorderColor = Color.FromArgb(212, 208, 200);
zoomSpace.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
zoomSpace.FillType = SydeMex.Common.TFillType.gtUsual;
zoomSpace.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
zoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
zoomSpace.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
zoomSpace.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
zoomSpace.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomSpace.InnerLight.Offset = new Point(0, 0);
zoomSpace.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomSpace.Lines3D = zoomSpaceLines;
zoomSpace.Outer = Color.FromArgb(0, 255, 255, 255);
zoomSpace.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
zoomSpace.OutingLight.Offset = new Point(0, 0);
zoomSpace.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
zoomSpace.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
zoomSpace.Shadow.Offset = new Point(0, 0);
zoomSpace.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
zoomSpace.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPControlSettings.ZoomSpace = zoomSpace;
// Active and inactive documents get identical values here, so the two states look the same.
SydeMex.Common.TDockPanelDocSettings docActive = new SydeMex.Common.TDockPanelDocSettings();
SydeMex.Common.TLines3D docActiveLines = new SydeMex.Common.TLines3D();
// TDockPanelDocSettings adds AlignLine, AlignText and AllowHyphernation to the usual set. The
// three are assigned before the shared properties, but the order within this block does not change
// any value.
docActive.AlignLine = StringAlignment.Center;
docActive.AlignText = StringAlignment.Center;
docActive.AllowHyphernation = false;
// The documents use an opaque white fill and a grey-blue border (158, 182, 206). FloatWindow,
// MainBack and Splitter share that border, and CellMemberTotal uses it too.
docActive.Background = Color.FromArgb(255, 255, 255);
docActive.BorderColor = Color.FromArgb(158, 182, 206);
// Decreases trims 2 px left, 4 px top and 2 px right, with nothing at the bottom.
docActive.Decreases = new System.Windows.Forms.Padding(2, 4, 2, 0);
docActive.FillType = SydeMex.Common.TFillType.gtToBottom;
docActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
docActive.ForeColor = Color.FromArgb(0, 0, 0);
// The pair (249, 252, 253) → (211, 220, 233) is the most reused gradient in the theme. It appears
// on both document states, FloatWindow, MainBack, PaneStrip, Splitter, TabInactive and CellMember.
// Retinting it means editing every one of those lines.
docActive.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
docActive.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
docActive.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
docActive.InnerLight.Offset = new Point(0, 0);
docActive.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
docActive.Lines3D = docActiveLines;
docActive.Outer = Color.FromArgb(0, 255, 255, 255);
docActive.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
docActive.OutingLight.Offset = new Point(0, 0);
docActive.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
docActive.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
docActive.Shadow.Offset = new Point(0, 0);
docActive.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
docActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// DocActive is stored as a new object. The inactive state below gets its own separate object with
// identical values.
settings.OLAPDockSettings.DocActive = docActive;
SydeMex.Common.TDockPanelDocSettings docInactive = new SydeMex.Common.TDockPanelDocSettings();
SydeMex.Common.TLines3D docInactiveLines = new SydeMex.Common.TLines3D();
docInactive.AlignLine = StringAlignment.Center;
docInactive.AlignText = StringAlignment.Center;
docInactive.AllowHyphernation = false;
docInactive.Background = Color.FromArgb(255, 255, 255);
docInactive.BorderColor = Color.FromArgb(158, 182, 206);
docInactive.Decreases = new System.Windows.Forms.Padding(2, 4, 2, 0);
docInactive.FillType = SydeMex.Common.TFillType.gtToBottom;
docInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
docInactive.ForeColor = Color.FromArgb(0, 0, 0);
docInactive.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
docInactive.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
docInactive.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
docInactive.InnerLight.Offset = new Point(0, 0);
docInactive.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
docInactive.Lines3D = docInactiveLines;
docInactive.Outer = Color.FromArgb(0, 255, 255, 255);
docInactive.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
docInactive.OutingLight.Offset = new Point(0, 0);
docInactive.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
docInactive.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
docInactive.Shadow.Offset = new Point(0, 0);
docInactive.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
docInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.DocInactive = docInactive;
// The floating window copies the document fill, border and gradient but sets Decreases to zero on
// all sides instead of (2, 4, 2, 0).
SydeMex.Common.TSettings floatWindow = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D floatWindowLines = new SydeMex.Common.TLines3D();
floatWindow.Background = Color.FromArgb(255, 255, 255);
floatWindow.BorderColor = Color.FromArgb(158, 182, 206);
floatWindow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
floatWindow.FillType = SydeMex.Common.TFillType.gtToBottom;
floatWindow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
floatWindow.ForeColor = Color.FromArgb(0, 0, 0);
floatWindow.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
floatWindow.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
floatWindow.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
floatWindow.InnerLight.Offset = new Point(0, 0);
floatWindow.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
floatWindow.Lines3D = floatWindowLines;
floatWindow.Outer = Color.FromArgb(0, 255, 255, 255);
floatWindow.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
floatWindow.OutingLight.Offset = new Point(0, 0);
floatWindow.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
floatWindow.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
floatWindow.Shadow.Offset = new Point(0, 0);
floatWindow.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
floatWindow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.FloatWindow = floatWindow;
SydeMex.Common.TSettings mainBack = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D mainBackLines = new SydeMex.Common.TLines3D();
// MainBack's solid Background (211, 220, 233) is the end colour of its own gradient and the fill
// of the inactive tabs. With gtUsual, this single colour is what the settings select.
mainBack.Background = Color.FromArgb(211, 220, 233);
mainBack.BorderColor = Color.FromArgb(158, 182, 206);
mainBack.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
mainBack.FillType = SydeMex.Common.TFillType.gtUsual;
mainBack.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
mainBack.ForeColor = Color.FromArgb(0, 0, 0);
mainBack.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
mainBack.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
mainBack.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
mainBack.InnerLight.Offset = new Point(0, 0);
mainBack.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
mainBack.Lines3D = mainBackLines;
mainBack.Outer = Color.FromArgb(0, 255, 255, 255);
mainBack.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
mainBack.OutingLight.Offset = new Point(0, 0);
mainBack.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
mainBack.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
mainBack.Shadow.Offset = new Point(0, 0);
mainBack.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
mainBack.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.MainBack = mainBack;
// This TLines3D is created before the in-place writes to MouseOverView and assigned partway
// through them. MouseOverView must already exist on OLAPDockSettings for those writes to succeed.
SydeMex.Common.TLines3D mouseOverViewLines = new SydeMex.Common.TLines3D();
// MouseOverView is edited in place. With SelectMode None, no selection frame is drawn for it.
settings.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(236, 233, 216);
settings.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(212, 208, 200);
settings.OLAPDockSettings.MouseOverView.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
settings.OLAPDockSettings.MouseOverView.FillType = SydeMex.Common.TFillType.gtUsual;
settings.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
settings.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
settings.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
settings.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
settings.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPDockSettings.MouseOverView.Lines3D = mouseOverViewLines;
settings.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
settings.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
settings.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// MouseOverView is the only dock style here that sets SelectMode, and it sets it to None, the same
// value the generic grid MouseOver uses.
settings.OLAPDockSettings.MouseOverView.SelectMode = SydeMex.Common.TSelectMode.None;
settings.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
settings.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
settings.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPDockSettings.MouseOverView.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// TDockPanelCaptionSettings has separate Left, Top, Right and BottomPadding values besides
// TextGap. Here they are 3, 2, 3 and 0, the same four numbers as TextGap (3, 2, 3, 0).
SydeMex.Common.TDockPanelCaptionSettings paneCaptionActive = new SydeMex.Common.TDockPanelCaptionSettings();
SydeMex.Common.TLines3D paneCaptionActiveLines = new SydeMex.Common.TLines3D();
paneCaptionActive.AlignLine = StringAlignment.Center;
// The caption's Background (147, 181, 231) matches CellMember's border and the first stop of
// CellMemberTotal's gradient.
paneCaptionActive.Background = Color.FromArgb(147, 181, 231);
// An orange border and warm gradient mark the active caption. The inactive caption below uses blue
// instead.
paneCaptionActive.BorderColor = Color.FromArgb(255, 192, 128);
paneCaptionActive.BottomPadding = 0;
// Decreases (0, 0, 1, 1) in Padding order means 0 left, 0 top, 1 right and 1 bottom. The inactive
// caption uses the same values, so both caption states keep the same size.
paneCaptionActive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
paneCaptionActive.FillType = SydeMex.Common.TFillType.gtToBottom;
paneCaptionActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
paneCaptionActive.ForeColor = Color.FromArgb(64, 64, 64);
// The four warm stops are pale cream (255, 250, 236), light orange (255, 213, 170), stronger
// orange (255, 184, 113) and a mid orange (255, 205, 155). Each pairs with one of the four
// positions below.
paneCaptionActive.Gradient.Colors = new Color[4] {Color.FromArgb(255, 250, 236), Color.FromArgb(255, 213, 170), Color.FromArgb(255, 184, 113), Color.FromArgb(255, 205, 155)};
// The stops 0.5043 and 0.5064 put the split just below the middle of the caption.
paneCaptionActive.Gradient.Positions = new float[4]{0.000000F, 0.5042735F, 0.5064102F, 1.000000F};
paneCaptionActive.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
paneCaptionActive.InnerLight.Offset = new Point(0, 0);
paneCaptionActive.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
paneCaptionActive.LeftPadding = 3;
paneCaptionActive.Lines3D = paneCaptionActiveLines;
paneCaptionActive.Outer = Color.FromArgb(0, 255, 255, 255);
paneCaptionActive.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
paneCaptionActive.OutingLight.Offset = new Point(0, 0);
paneCaptionActive.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
paneCaptionActive.RightPadding = 3;
paneCaptionActive.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
paneCaptionActive.Shadow.Offset = new Point(0, 0);
paneCaptionActive.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
// TextGap has no bottom inset (3,2,3,0) and follows the Left/Top/Right/BottomPadding values set on
// this caption.
paneCaptionActive.TextGap = new System.Windows.Forms.Padding(3, 2, 3, 0);
paneCaptionActive.TopPadding = 2;
settings.OLAPDockSettings.PaneCaptionActive = paneCaptionActive;
// The inactive caption repeats the active caption's geometry (paddings, Decreases, TextGap) and
// changes only the colours, the text colour and the gradient.
SydeMex.Common.TDockPanelCaptionSettings paneCaptionInactive = new SydeMex.Common.TDockPanelCaptionSettings();
SydeMex.Common.TLines3D paneCaptionInactiveLines = new SydeMex.Common.TLines3D();
paneCaptionInactive.AlignLine = StringAlignment.Center;
// The beige Background (236, 233, 216) is set while FillType is gtToBottom, as on the other
// gradient-filled beige parts.
paneCaptionInactive.Background = Color.FromArgb(236, 233, 216);
// The border is a deep blue (66, 80, 163), the darkest border colour in the dock group.
paneCaptionInactive.BorderColor = Color.FromArgb(66, 80, 163);
paneCaptionInactive.BottomPadding = 0;
paneCaptionInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
paneCaptionInactive.FillType = SydeMex.Common.TFillType.gtToBottom;
paneCaptionInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// White text sits on the saturated blue gradient of the inactive caption.
paneCaptionInactive.ForeColor = Color.FromArgb(255, 255, 255);
// Five colours to match the five positions below. The last two colours repeat the second and
// third.
paneCaptionInactive.Gradient.Colors = new Color[5] {Color.FromArgb(223, 231, 244), Color.FromArgb(73, 133, 235), Color.FromArgb(0, 84, 227), Color.FromArgb(73, 133, 235), Color.FromArgb(0, 84, 227)};
// Five stops: 0.4850 and 0.4915 make a near-hard edge mid-height, and 0.9915 to 1.0 adds a band
// about 0.85% high at the bottom. On a 20-pixel caption that band is under one pixel.
paneCaptionInactive.Gradient.Positions = new float[5]{0.000000F, 0.4850427F, 0.4914530F, 0.9914530F, 1.000000F};
paneCaptionInactive.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
paneCaptionInactive.InnerLight.Offset = new Point(0, 0);
paneCaptionInactive.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
paneCaptionInactive.LeftPadding = 3;
paneCaptionInactive.Lines3D = paneCaptionInactiveLines;
paneCaptionInactive.Outer = Color.FromArgb(0, 255, 255, 255);
paneCaptionInactive.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
paneCaptionInactive.OutingLight.Offset = new Point(0, 0);
paneCaptionInactive.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
paneCaptionInactive.RightPadding = 3;
paneCaptionInactive.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
paneCaptionInactive.Shadow.Offset = new Point(0, 0);
paneCaptionInactive.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
paneCaptionInactive.TextGap = new System.Windows.Forms.Padding(3, 2, 3, 0);
paneCaptionInactive.TopPadding = 2;
settings.OLAPDockSettings.PaneCaptionInactive = paneCaptionInactive;
// TDockPanelStripSettings takes AlignLine and AlignText but, unlike the tab and document settings,
// no AllowHyphernation value is set here.
SydeMex.Common.TDockPanelStripSettings paneStrip = new SydeMex.Common.TDockPanelStripSettings();
SydeMex.Common.TLines3D paneStripLines = new SydeMex.Common.TLines3D();
paneStrip.AlignLine = StringAlignment.Center;
paneStrip.AlignText = StringAlignment.Center;
paneStrip.Background = Color.FromArgb(211, 220, 233);
// The border is near-white, so the strip edge is barely visible against the light background.
paneStrip.BorderColor = Color.FromArgb(246, 246, 246);
paneStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
paneStrip.FillType = SydeMex.Common.TFillType.gtUsual;
paneStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
paneStrip.ForeColor = Color.FromArgb(0, 0, 0);
paneStrip.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
paneStrip.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
paneStrip.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
paneStrip.InnerLight.Offset = new Point(0, 0);
paneStrip.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
paneStrip.Lines3D = paneStripLines;
paneStrip.Outer = Color.FromArgb(0, 255, 255, 255);
paneStrip.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
paneStrip.OutingLight.Offset = new Point(0, 0);
paneStrip.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
paneStrip.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
paneStrip.Shadow.Offset = new Point(0, 0);
paneStrip.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
paneStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.PaneStrip = paneStrip;
// The splitter takes MainBack's fill, border and gradient unchanged, so the splitter and the main
// background share one look.
SydeMex.Common.TSettings splitter = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D splitterLines = new SydeMex.Common.TLines3D();
splitter.Background = Color.FromArgb(211, 220, 233);
splitter.BorderColor = Color.FromArgb(158, 182, 206);
splitter.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
splitter.FillType = SydeMex.Common.TFillType.gtUsual;
splitter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
splitter.ForeColor = Color.FromArgb(0, 0, 0);
splitter.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
splitter.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
splitter.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
splitter.InnerLight.Offset = new Point(0, 0);
splitter.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
splitter.Lines3D = splitterLines;
splitter.Outer = Color.FromArgb(0, 255, 255, 255);
splitter.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
splitter.OutingLight.Offset = new Point(0, 0);
splitter.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
splitter.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
splitter.Shadow.Offset = new Point(0, 0);
splitter.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
splitter.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.Splitter = splitter;
// The active tab has a white fill and a blue border (106, 140, 203). The tool button,
// PivotHierarchyItem, PivotMeasure and PivotMeasureItem share that border.
SydeMex.Common.TDockPanelTabSettings tabActive = new SydeMex.Common.TDockPanelTabSettings();
SydeMex.Common.TLines3D tabActiveLines = new SydeMex.Common.TLines3D();
tabActive.AlignLine = StringAlignment.Center;
tabActive.AlignText = StringAlignment.Center;
tabActive.AllowHyphernation = false;
tabActive.Background = Color.FromArgb(255, 255, 255);
tabActive.BorderColor = Color.FromArgb(106, 140, 203);
// A negative top Decreases (-1) lets the active tab extend one pixel past its cell instead of
// shrinking.
tabActive.Decreases = new System.Windows.Forms.Padding(0, -1, 1, 3);
tabActive.FillType = SydeMex.Common.TFillType.gtToBottom;
tabActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
tabActive.ForeColor = Color.FromArgb(0, 0, 0);
// The warm gradient runs from (255, 192, 128) to (255, 238, 194). The first colour is the active
// caption's border and the cell-level hover's inner light; the second is the cell-level hover's
// Background.
tabActive.Gradient.Colors = new Color[2] {Color.FromArgb(255, 192, 128), Color.FromArgb(255, 238, 194)};
tabActive.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
tabActive.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
tabActive.InnerLight.Offset = new Point(0, 0);
tabActive.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
tabActive.Lines3D = tabActiveLines;
tabActive.Outer = Color.FromArgb(0, 255, 255, 255);
tabActive.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
tabActive.OutingLight.Offset = new Point(0, 0);
tabActive.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Only the bottom corners are rounded, matching tabs drawn below the pane.
tabActive.Radiuses.LeftBottom = 3;
tabActive.Radiuses.RightBottom = 3;
tabActive.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
tabActive.Shadow.Offset = new Point(0, 0);
tabActive.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
tabActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.TabActive = tabActive;
// The inactive tab sets Background and BorderColor to the same (211, 220, 233), so its border has
// exactly the fill colour.
SydeMex.Common.TDockPanelTabSettings tabInactive = new SydeMex.Common.TDockPanelTabSettings();
SydeMex.Common.TLines3D tabInactiveLines = new SydeMex.Common.TLines3D();
tabInactive.AlignLine = StringAlignment.Center;
tabInactive.AlignText = StringAlignment.Center;
tabInactive.AllowHyphernation = false;
tabInactive.Background = Color.FromArgb(211, 220, 233);
tabInactive.BorderColor = Color.FromArgb(211, 220, 233);
// Inactive tabs shrink 2 px more at the top and bottom than the active tab, so the active one
// looks raised.
tabInactive.Decreases = new System.Windows.Forms.Padding(0, 2, 1, 5);
// Inactive tabs use gtUsual while the active tab uses gtToBottom, so switching the state changes
// both the colours and the fill mode.
tabInactive.FillType = SydeMex.Common.TFillType.gtUsual;
tabInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
tabInactive.ForeColor = Color.FromArgb(0, 0, 0);
tabInactive.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
tabInactive.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
tabInactive.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
tabInactive.InnerLight.Offset = new Point(0, 0);
tabInactive.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
tabInactive.Lines3D = tabInactiveLines;
tabInactive.Outer = Color.FromArgb(0, 255, 255, 255);
tabInactive.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
tabInactive.OutingLight.Offset = new Point(0, 0);
tabInactive.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
tabInactive.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
tabInactive.Shadow.Offset = new Point(0, 0);
tabInactive.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
tabInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.TabInactive = tabInactive;
// The dock tool button uses TDockPanelHideButtonSettings with a white fill, the shared blue border
// and a three-stop vertical gradient.
SydeMex.Common.TDockPanelHideButtonSettings toolButton = new SydeMex.Common.TDockPanelHideButtonSettings();
SydeMex.Common.TLines3D toolButtonLines = new SydeMex.Common.TLines3D();
toolButton.Background = Color.FromArgb(255, 255, 255);
toolButton.BorderColor = Color.FromArgb(106, 140, 203);
// Decreases (1, 1, 1, 2) in Padding order means 1 left, 1 top, 1 right and 2 bottom, one more at
// the bottom than on the other sides.
toolButton.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
toolButton.FillType = SydeMex.Common.TFillType.gtToBottom;
// This font uses GraphicsUnit.World, so its size follows the page transform rather than the
// 8.25-point size used elsewhere. It also has no character set argument.
toolButton.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World);
toolButton.ForeColor = Color.FromArgb(0, 0, 0);
// The stops go from near-white (240, 242, 255) to a mid blue (184, 210, 239) at 0.6346, then to a
// lighter blue (196, 218, 242) at 1.0. On a 26 px button the middle stop falls at about 16.5 px.
toolButton.Gradient.Colors = new Color[3] {Color.FromArgb(240, 242, 255), Color.FromArgb(184, 210, 239), Color.FromArgb(196, 218, 242)};
// Three stops with the middle at 0.6346, so the top blend covers about two thirds of the button.
toolButton.Gradient.Positions = new float[3]{0.000000F, 0.6346154F, 1.000000F};
toolButton.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
toolButton.InnerLight.Offset = new Point(0, 0);
toolButton.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
toolButton.Lines3D = toolButtonLines;
toolButton.Outer = Color.FromArgb(0, 255, 255, 255);
toolButton.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
toolButton.OutingLight.Offset = new Point(0, 0);
toolButton.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Only the top corners are rounded, the opposite of the tab corners.
toolButton.Radiuses.LeftTop = 3;
toolButton.Radiuses.RightTop = 3;
toolButton.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
toolButton.Shadow.Offset = new Point(0, 0);
toolButton.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
toolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPDockSettings.ToolButton = toolButton;
// AutoScrollBars true and AutoSizeCellsMode asNone are behaviour switches set in the same pass as
// the colours, so applying this skin changes them as well.
settings.OLAPGridSettings.AutoScrollBars = true;
settings.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.asNone;
// The grid background is an opaque mid blue (146, 182, 243), darker than the cell fills set below.
settings.OLAPGridSettings.Background = Color.FromArgb(146, 182, 243);
// The grid border is transparent; cells supply their own borders.
settings.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
// The level cell differs from the other cells in three ways: a bold 9-point font, a four-stop
// gradient and a 1 px inner light.
SydeMex.Common.TSettings cellLevel = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D cellLevelLines = new SydeMex.Common.TLines3D();
cellLevel.Background = Color.FromArgb(255, 255, 255);
cellLevel.BorderColor = Color.FromArgb(86, 120, 183);
// Decreases (1, 1, 0, 1) leaves the right side untrimmed, while the left, top and bottom each lose
// 1.
cellLevel.Decreases = new System.Windows.Forms.Padding(1, 1, 0, 1);
cellLevel.FillType = SydeMex.Common.TFillType.gtToBottom;
// Bold 9 uses the Font constructor defaults of points and the default character set, unlike the
// 8.25 fonts that pass the character set byte.
cellLevel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
cellLevel.ForeColor = Color.FromArgb(0, 0, 0);
// The colours go from pale (234, 239, 247) to (198, 213, 232), step to a darker (141, 172, 209)
// and end at (193, 209, 230). They pair with the four positions below by index.
cellLevel.Gradient.Colors = new Color[4] {Color.FromArgb(234, 239, 247), Color.FromArgb(198, 213, 232), Color.FromArgb(141, 172, 209), Color.FromArgb(193, 209, 230)};
// The stops 0.4744 and 0.4786 make a sharp split just above mid-height.
cellLevel.Gradient.Positions = new float[4]{0.000000F, 0.4743590F, 0.4786325F, 1.000000F};
// A 1 px white inner light at alpha 150 adds a highlight inside the level cell edge.
cellLevel.InnerLight.Colors = new Color[2] {Color.FromArgb(150, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
cellLevel.InnerLight.Offset = new Point(0, 0);
cellLevel.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
cellLevel.InnerLight.WidthPixel = 1;
cellLevel.Lines3D = cellLevelLines;
cellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
cellLevel.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
cellLevel.OutingLight.Offset = new Point(0, 0);
cellLevel.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
cellLevel.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
cellLevel.Shadow.Offset = new Point(0, 0);
cellLevel.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
cellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPGridSettings.CellLevel = cellLevel;
// The member cell uses a near-white fill (245, 250, 255), a blue border (147, 181, 231) and the
// shared pale gradient laid out horizontally.
SydeMex.Common.TSettings cellMember = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D cellMemberLines = new SydeMex.Common.TLines3D();
cellMember.Background = Color.FromArgb(245, 250, 255);
cellMember.BorderColor = Color.FromArgb(147, 181, 231);
cellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
// Member cells fade left to right, unlike the vertical fills used elsewhere.
cellMember.FillType = SydeMex.Common.TFillType.gtToRight;
cellMember.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
cellMember.ForeColor = Color.FromArgb(0, 0, 0);
cellMember.Gradient.Colors = new Color[2] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
cellMember.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
cellMember.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
cellMember.InnerLight.Offset = new Point(0, 0);
cellMember.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
cellMember.Lines3D = cellMemberLines;
cellMember.Outer = Color.FromArgb(0, 255, 255, 255);
cellMember.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
cellMember.OutingLight.Offset = new Point(0, 0);
cellMember.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
cellMember.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
cellMember.Shadow.Offset = new Point(0, 0);
cellMember.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
cellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPGridSettings.CellMember = cellMember;
// The total cell is the only grid cell here that changes text alignment, and it adds a faint, wide
// inner light.
SydeMex.Common.TSettings cellMemberTotal = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D cellMemberTotalLines = new SydeMex.Common.TLines3D();
// Far alignment right-justifies total labels.
cellMemberTotal.AlignText = StringAlignment.Far;
cellMemberTotal.Background = Color.FromArgb(255, 255, 255);
cellMemberTotal.BorderColor = Color.FromArgb(158, 182, 206);
// Decreases (1, 0, 1, 0) trims only the left and right edges by 1.
cellMemberTotal.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 0);
cellMemberTotal.FillType = SydeMex.Common.TFillType.gtToBottom;
cellMemberTotal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
cellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
// This gradient starts at the blue (147, 181, 231), the member cell's border colour, and fades to
// a pale (227, 239, 255). The dark end is the first stop, so the blue sits where the fill starts.
cellMemberTotal.Gradient.Colors = new Color[2] {Color.FromArgb(147, 181, 231), Color.FromArgb(227, 239, 255)};
cellMemberTotal.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
// An inner light 7 px wide at alpha 10 gives only a faint blue tint.
cellMemberTotal.InnerLight.Colors = new Color[2] {Color.FromArgb(10, 0, 84, 227), Color.FromArgb(0, 0, 0, 0)};
cellMemberTotal.InnerLight.Offset = new Point(0, 0);
cellMemberTotal.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
cellMemberTotal.InnerLight.WidthPixel = 7;
cellMemberTotal.Lines3D = cellMemberTotalLines;
cellMemberTotal.Outer = Color.FromArgb(0, 255, 255, 255);
cellMemberTotal.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
cellMemberTotal.OutingLight.Offset = new Point(0, 0);
cellMemberTotal.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
cellMemberTotal.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
cellMemberTotal.Shadow.Offset = new Point(0, 0);
cellMemberTotal.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
cellMemberTotal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPGridSettings.CellMemberTotal = cellMemberTotal;
// DragColor is opaque pure blue and LineColor a warm grey (172, 168, 153). Both are single colours
// on the grid settings, with no gradient or alpha.
settings.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
settings.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
// TSettingsSelect carries SelectMode besides the usual set. The generic grid hover and the two
// cell hovers below are each built as new TSettingsSelect objects.
SydeMex.Common.TSettingsSelect mouseOver = new SydeMex.Common.TSettingsSelect();
SydeMex.Common.TLines3D mouseOverLines = new SydeMex.Common.TLines3D();
// Fill, border and text are all transparent, so generic hover draws nothing unless a more specific
// hover style applies.
mouseOver.Background = Color.FromArgb(0, 255, 255, 255);
mouseOver.BorderColor = Color.FromArgb(0, 255, 255, 255);
mouseOver.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
mouseOver.FillType = SydeMex.Common.TFillType.gtUsual;
mouseOver.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
mouseOver.ForeColor = Color.FromArgb(0, 255, 255, 255);
mouseOver.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
mouseOver.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
mouseOver.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
mouseOver.InnerLight.Offset = new Point(0, 0);
mouseOver.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
mouseOver.Lines3D = mouseOverLines;
mouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
mouseOver.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
mouseOver.OutingLight.Offset = new Point(0, 0);
mouseOver.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// SelectMode None turns off the generic hover frame. The level and member hover styles below use
// UseSize.
mouseOver.SelectMode = SydeMex.Common.TSelectMode.None;
mouseOver.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
mouseOver.Shadow.Offset = new Point(0, 0);
mouseOver.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
mouseOver.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPGridSettings.MouseOver = mouseOver;
// The level-cell hover uses a light cream fill (255, 238, 194), a slate border (119, 136, 153) and
// an orange inner light.
SydeMex.Common.TSettingsSelect mouseOverCellLevel = new SydeMex.Common.TSettingsSelect();
SydeMex.Common.TLines3D mouseOverCellLevelLines = new SydeMex.Common.TLines3D();
mouseOverCellLevel.AllowHyphernation = false;
mouseOverCellLevel.Background = Color.FromArgb(255, 238, 194);
mouseOverCellLevel.BorderColor = Color.FromArgb(119, 136, 153);
// Decreases (1, 0, 1, 2) trims 1 left, 0 top, 1 right and 2 bottom, which differs from the level
// cell's own (1, 1, 0, 1).
mouseOverCellLevel.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 2);
mouseOverCellLevel.FillType = SydeMex.Common.TFillType.gtToBottom;
mouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// Text alpha is 0; the hover fill and the 8 px orange inner light carry the effect.
mouseOverCellLevel.ForeColor = Color.FromArgb(0, 255, 255, 255);
mouseOverCellLevel.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
mouseOverCellLevel.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
// The inner light goes from opaque orange (255, 192, 128) to transparent over WidthPixel 8, set
// three lines below.
mouseOverCellLevel.InnerLight.Colors = new Color[2] {Color.FromArgb(255, 192, 128), Color.FromArgb(0, 0, 0, 0)};
mouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
mouseOverCellLevel.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
mouseOverCellLevel.InnerLight.WidthPixel = 8;
mouseOverCellLevel.Lines3D = mouseOverCellLevelLines;
mouseOverCellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
mouseOverCellLevel.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
mouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
mouseOverCellLevel.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
mouseOverCellLevel.SelectMode = SydeMex.Common.TSelectMode.UseSize;
mouseOverCellLevel.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
mouseOverCellLevel.Shadow.Offset = new Point(0, 0);
mouseOverCellLevel.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
mouseOverCellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPGridSettings.MouseOverCellLevel = mouseOverCellLevel;
// The member-cell hover uses a light grey fill (245, 245, 245), a grey border (128, 128, 128) and
// a wide grey inner light.
SydeMex.Common.TSettingsSelect mouseOverCellMember = new SydeMex.Common.TSettingsSelect();
SydeMex.Common.TLines3D mouseOverCellMemberLines = new SydeMex.Common.TLines3D();
mouseOverCellMember.Background = Color.FromArgb(245, 245, 245);
mouseOverCellMember.BorderColor = Color.FromArgb(128, 128, 128);
mouseOverCellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
mouseOverCellMember.FillType = SydeMex.Common.TFillType.gtUsual;
mouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
mouseOverCellMember.ForeColor = Color.FromArgb(0, 255, 255, 255);
mouseOverCellMember.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
mouseOverCellMember.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
// The inner light starts at grey (146, 146, 146) at alpha 80, about 31% opaque (80 / 255 ≈ 0.314),
// and fades to transparent.
mouseOverCellMember.InnerLight.Colors = new Color[2] {Color.FromArgb(80, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
mouseOverCellMember.InnerLight.Offset = new Point(0, 0);
mouseOverCellMember.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
// An inner light 15 px wide at alpha 80 grey gives a wide soft hover on member cells.
mouseOverCellMember.InnerLight.WidthPixel = 15;
mouseOverCellMember.Lines3D = mouseOverCellMemberLines;
mouseOverCellMember.Outer = Color.FromArgb(0, 255, 255, 255);
// OutingLight's first colour is the same grey at alpha 0, so only the inner light adds colour on
// hover.
mouseOverCellMember.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
mouseOverCellMember.OutingLight.Offset = new Point(0, 0);
mouseOverCellMember.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
mouseOverCellMember.SelectMode = SydeMex.Common.TSelectMode.UseSize;
mouseOverCellMember.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
mouseOverCellMember.Shadow.Offset = new Point(0, 0);
mouseOverCellMember.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
mouseOverCellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPGridSettings.MouseOverCellMember = mouseOverCellMember;
// SmoothScroll false is, like AutoScrollBars, a behaviour setting applied with the skin.
settings.OLAPGridSettings.SmoothScroll = false;
// The modificator container has a white fill, a light blue border (153, 175, 223) and a 4 px grey
// inner light.
SydeMex.Common.TSettings modificatorContainer = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D modificatorContainerLines = new SydeMex.Common.TLines3D();
modificatorContainer.Background = Color.FromArgb(255, 255, 255);
modificatorContainer.BorderColor = Color.FromArgb(153, 175, 223);
// Decreases 5 left and 5 right give the container a side inset larger than its 1 px vertical
// inset.
modificatorContainer.Decreases = new System.Windows.Forms.Padding(5, 1, 5, 1);
modificatorContainer.FillType = SydeMex.Common.TFillType.gtUsual;
modificatorContainer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
modificatorContainer.ForeColor = Color.FromArgb(0, 0, 0);
modificatorContainer.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
modificatorContainer.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
// The inner light runs from grey (146, 146, 146) at alpha 100 to transparent white.
// ViewDestinationDrag uses the same first colour with a wider WidthPixel of 10.
modificatorContainer.InnerLight.Colors = new Color[2] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
modificatorContainer.InnerLight.Offset = new Point(0, 0);
modificatorContainer.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainer.InnerLight.WidthPixel = 4;
modificatorContainer.Lines3D = modificatorContainerLines;
modificatorContainer.Outer = Color.FromArgb(0, 255, 255, 255);
modificatorContainer.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorContainer.OutingLight.Offset = new Point(0, 0);
modificatorContainer.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainer.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
modificatorContainer.Shadow.Offset = new Point(0, 0);
modificatorContainer.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainer.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.ModificatorContainer = modificatorContainer;
// ModificatorContainers, the plural form, is a separate object from ModificatorContainer above. It
// has a transparent border and zero Decreases.
SydeMex.Common.TSettings modificatorContainers = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D modificatorContainersLines = new SydeMex.Common.TLines3D();
modificatorContainers.Background = Color.FromArgb(183, 205, 253);
modificatorContainers.BorderColor = Color.FromArgb(0, 255, 255, 255);
modificatorContainers.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
modificatorContainers.FillType = SydeMex.Common.TFillType.gtUsual;
modificatorContainers.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
modificatorContainers.ForeColor = Color.FromArgb(0, 0, 0);
modificatorContainers.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
modificatorContainers.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainers.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorContainers.InnerLight.Offset = new Point(0, 0);
modificatorContainers.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainers.Lines3D = modificatorContainersLines;
modificatorContainers.Outer = Color.FromArgb(0, 255, 255, 255);
modificatorContainers.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorContainers.OutingLight.Offset = new Point(0, 0);
modificatorContainers.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainers.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
modificatorContainers.Shadow.Offset = new Point(0, 0);
modificatorContainers.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
modificatorContainers.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.ModificatorContainers = modificatorContainers;
// The custom modificator has a transparent fill, a very light border (230, 230, 230) and Decreases
// of 1 on every side.
SydeMex.Common.TSettings modificatorCustom = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D modificatorCustomLines = new SydeMex.Common.TLines3D();
modificatorCustom.AlignLine = StringAlignment.Center;
modificatorCustom.AllowHyphernation = false;
modificatorCustom.Background = Color.FromArgb(0, 255, 255, 255);
modificatorCustom.BorderColor = Color.FromArgb(230, 230, 230);
modificatorCustom.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
modificatorCustom.FillType = SydeMex.Common.TFillType.gtUsual;
modificatorCustom.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
modificatorCustom.ForeColor = Color.FromArgb(0, 0, 0);
// The gradient fades from blue to transparent, but gtUsual fill means the transparent Background
// is what is painted.
modificatorCustom.Gradient.Colors = new Color[2] {Color.FromArgb(147, 187, 231), Color.FromArgb(0, 255, 255, 255)};
modificatorCustom.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
modificatorCustom.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorCustom.InnerLight.Offset = new Point(0, 0);
modificatorCustom.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorCustom.Lines3D = modificatorCustomLines;
modificatorCustom.Outer = Color.FromArgb(0, 255, 255, 255);
modificatorCustom.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorCustom.OutingLight.Offset = new Point(0, 0);
modificatorCustom.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorCustom.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
modificatorCustom.Shadow.Offset = new Point(0, 0);
modificatorCustom.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
modificatorCustom.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.ModificatorCustom = modificatorCustom;
// The modificator item is almost fully transparent: fill, border, text, gradient and lights all
// have alpha 0.
SydeMex.Common.TSettings modificatorItem = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D modificatorItemLines = new SydeMex.Common.TLines3D();
modificatorItem.Background = Color.FromArgb(0, 255, 255, 255);
modificatorItem.BorderColor = Color.FromArgb(0, 255, 255, 255);
// Items shrink 2 px on each side inside their container, and everything is transparent, so only
// content shows.
modificatorItem.Decreases = new System.Windows.Forms.Padding(2, 2, 2, 2);
modificatorItem.FillType = SydeMex.Common.TFillType.gtUsual;
modificatorItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
modificatorItem.ForeColor = Color.FromArgb(0, 255, 255, 255);
modificatorItem.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
modificatorItem.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
modificatorItem.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorItem.InnerLight.Offset = new Point(0, 0);
modificatorItem.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorItem.Lines3D = modificatorItemLines;
modificatorItem.Outer = Color.FromArgb(0, 255, 255, 255);
modificatorItem.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
modificatorItem.OutingLight.Offset = new Point(0, 0);
modificatorItem.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
modificatorItem.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
modificatorItem.Shadow.Offset = new Point(0, 0);
modificatorItem.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
modificatorItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.ModificatorItem = modificatorItem;
// The hierarchy item uses the beige Background, the shared blue border and a four-stop gradient.
SydeMex.Common.TSettings pivotHierarchyItem = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D pivotHierarchyItemLines = new SydeMex.Common.TLines3D();
pivotHierarchyItem.AlignLine = StringAlignment.Center;
pivotHierarchyItem.AllowHyphernation = false;
pivotHierarchyItem.Background = Color.FromArgb(236, 233, 216);
pivotHierarchyItem.BorderColor = Color.FromArgb(106, 140, 203);
// Decreases (1, 1, 2, 1) gives 2 on the right and 1 elsewhere. PivotMeasureItem and ViewNearMouse
// use the same four values, so the hover lines up with those items.
pivotHierarchyItem.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
pivotHierarchyItem.FillType = SydeMex.Common.TFillType.gtToBottom;
pivotHierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
pivotHierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
// The colours go from near-white (240, 242, 255) to (184, 210, 239), step to (147, 187, 255) and
// end at (196, 218, 242). The split sits at the two middle positions below.
pivotHierarchyItem.Gradient.Colors = new Color[4] {Color.FromArgb(240, 242, 255), Color.FromArgb(184, 210, 239), Color.FromArgb(147, 187, 255), Color.FromArgb(196, 218, 242)};
// The stops 0.4744 and 0.4765 give a near-hard split between the light upper half and the darker
// lower half.
pivotHierarchyItem.Gradient.Positions = new float[4]{0.000000F, 0.4743590F, 0.4764957F, 1.000000F};
pivotHierarchyItem.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotHierarchyItem.InnerLight.Offset = new Point(0, 0);
pivotHierarchyItem.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotHierarchyItem.Lines3D = pivotHierarchyItemLines;
pivotHierarchyItem.Outer = Color.FromArgb(0, 255, 255, 255);
pivotHierarchyItem.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotHierarchyItem.OutingLight.Offset = new Point(0, 0);
pivotHierarchyItem.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotHierarchyItem.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
pivotHierarchyItem.Shadow.Offset = new Point(0, 0);
pivotHierarchyItem.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
pivotHierarchyItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.PivotHierarchyItem = pivotHierarchyItem;
// The pivot list uses a pale lavender fill (245, 245, 255), the common grey border, and centred
// text on both axes.
SydeMex.Common.TSettings pivotList = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D pivotListLines = new SydeMex.Common.TLines3D();
pivotList.AlignLine = StringAlignment.Center;
pivotList.AlignText = StringAlignment.Center;
// Its fill is close to, but not the same as, the zoom frame's (239, 239, 255).
pivotList.Background = Color.FromArgb(245, 245, 255);
pivotList.BorderColor = Color.FromArgb(212, 208, 200);
pivotList.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
pivotList.FillType = SydeMex.Common.TFillType.gtUsual;
pivotList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// Light grey text suits placeholder text in an empty list.
pivotList.ForeColor = Color.FromArgb(192, 192, 192);
pivotList.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
pivotList.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
pivotList.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotList.InnerLight.Offset = new Point(0, 0);
pivotList.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotList.Lines3D = pivotListLines;
pivotList.Outer = Color.FromArgb(0, 255, 255, 255);
pivotList.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotList.OutingLight.Offset = new Point(0, 0);
pivotList.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Unlike the other members, PivotList uses transparent ARGB shadow stops instead of Color.Empty.
pivotList.Shadow.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotList.Shadow.Offset = new Point(0, 0);
pivotList.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
pivotList.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.PivotList = pivotList;
// The pivot measure has an underlined font, a dark navy text colour, a four-stop gradient, a white
// inner light and a soft outer glow.
SydeMex.Common.TSettings pivotMeasure = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D pivotMeasureLines = new SydeMex.Common.TLines3D();
pivotMeasure.AlignLine = StringAlignment.Center;
pivotMeasure.AllowHyphernation = false;
pivotMeasure.Background = Color.FromArgb(233, 235, 255);
pivotMeasure.BorderColor = Color.FromArgb(106, 140, 203);
// Decreases (3, 3, 3, 0) leaves the bottom untrimmed. ViewSeriesUnderMouse uses the same values.
pivotMeasure.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
pivotMeasure.FillType = SydeMex.Common.TFillType.gtToBottom;
// An underlined font with the constructor defaults of points and the default character set.
pivotMeasure.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline);
// The text colour is a dark navy (16, 30, 61), the only text colour of this kind in the method.
pivotMeasure.ForeColor = Color.FromArgb(16, 30, 61);
pivotMeasure.Gradient.Colors = new Color[4] {Color.FromArgb(244, 249, 255), Color.FromArgb(198, 219, 255), Color.FromArgb(147, 187, 255), Color.FromArgb(206, 224, 255)};
// The split sits at about 39% of the height, higher than on the other glossy items.
pivotMeasure.Gradient.Positions = new float[4]{0.000000F, 0.3910256F, 0.3931624F, 1.000000F};
// The image is placed on top of the text. PivotMeasureGroup below places it under the text
// instead.
pivotMeasure.ImagePosition = SydeMex.Common.TImagePosition.ipTopOnText;
// The inner light runs from white at alpha 100 (about 39%) to transparent, offset 2,2 with
// WidthPixel 3.
pivotMeasure.InnerLight.Colors = new Color[2] {Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
pivotMeasure.InnerLight.Offset = new Point(2, 2);
pivotMeasure.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasure.InnerLight.WidthPixel = 3;
pivotMeasure.Lines3D = pivotMeasureLines;
// Outer has alpha 0, so its blue does not show.
pivotMeasure.Outer = Color.FromArgb(0, 153, 191, 233);
// A 4 px outer glow from alpha 40 black gives the measure button a soft surround.
pivotMeasure.OutingLight.Colors = new Color[2] {Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotMeasure.OutingLight.Offset = new Point(0, 0);
pivotMeasure.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasure.OutingLight.WidthPixel = 4;
pivotMeasure.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
pivotMeasure.Shadow.Offset = new Point(0, 0);
pivotMeasure.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasure.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.PivotMeasure = pivotMeasure;
// The measure group has a light blue fill (213, 225, 255), a grey-blue border (170, 180, 195) and
// the plot-area gradient pair.
SydeMex.Common.TSettings pivotMeasureGroup = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D pivotMeasureGroupLines = new SydeMex.Common.TLines3D();
pivotMeasureGroup.Background = Color.FromArgb(213, 225, 255);
pivotMeasureGroup.BorderColor = Color.FromArgb(170, 180, 195);
pivotMeasureGroup.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
pivotMeasureGroup.FillType = SydeMex.Common.TFillType.gtUsual;
pivotMeasureGroup.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
pivotMeasureGroup.ForeColor = Color.FromArgb(0, 0, 0);
pivotMeasureGroup.Gradient.Colors = new Color[2] {Color.FromArgb(215, 225, 247), Color.FromArgb(235, 241, 252)};
pivotMeasureGroup.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroup.ImagePosition = SydeMex.Common.TImagePosition.ipUnderText;
// The inner light's first stop is white at alpha 0, so both inner-light colours are transparent
// here, unlike the white alpha-100 light on PivotMeasure.
pivotMeasureGroup.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
pivotMeasureGroup.InnerLight.Offset = new Point(0, 0);
pivotMeasureGroup.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroup.Lines3D = pivotMeasureGroupLines;
pivotMeasureGroup.Outer = Color.FromArgb(0, 255, 255, 255);
// The OutingLight grey (146, 146, 146) has alpha 0 while WidthPixel is 4. PivotMeasure uses the
// same width with black at alpha 40.
pivotMeasureGroup.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
pivotMeasureGroup.OutingLight.Offset = new Point(0, 0);
pivotMeasureGroup.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroup.OutingLight.WidthPixel = 4;
pivotMeasureGroup.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
pivotMeasureGroup.Shadow.Offset = new Point(0, 0);
pivotMeasureGroup.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroup.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.PivotMeasureGroup = pivotMeasureGroup;
// The group-creator item uses a pale blue fill (227, 234, 251), the common grey border and
// slate-grey text (112, 128, 144).
SydeMex.Common.TSettings pivotMeasureGroupCreator = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D pivotMeasureGroupCreatorLines = new SydeMex.Common.TLines3D();
pivotMeasureGroupCreator.AlignLine = StringAlignment.Center;
pivotMeasureGroupCreator.AlignText = StringAlignment.Center;
pivotMeasureGroupCreator.AllowHyphernation = false;
pivotMeasureGroupCreator.Background = Color.FromArgb(227, 234, 251);
pivotMeasureGroupCreator.BorderColor = Color.FromArgb(212, 208, 200);
pivotMeasureGroupCreator.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
pivotMeasureGroupCreator.FillType = SydeMex.Common.TFillType.gtUsual;
pivotMeasureGroupCreator.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
pivotMeasureGroupCreator.ForeColor = Color.FromArgb(112, 128, 144);
pivotMeasureGroupCreator.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
pivotMeasureGroupCreator.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroupCreator.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotMeasureGroupCreator.InnerLight.Offset = new Point(0, 0);
pivotMeasureGroupCreator.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroupCreator.Lines3D = pivotMeasureGroupCreatorLines;
pivotMeasureGroupCreator.Outer = Color.FromArgb(0, 255, 255, 255);
pivotMeasureGroupCreator.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotMeasureGroupCreator.OutingLight.Offset = new Point(0, 0);
pivotMeasureGroupCreator.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Bottom radius 4 here versus 7 on the measure item; keep them in step if a uniform look is
// wanted.
pivotMeasureGroupCreator.Radiuses.LeftBottom = 4;
pivotMeasureGroupCreator.Radiuses.RightBottom = 4;
pivotMeasureGroupCreator.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
pivotMeasureGroupCreator.Shadow.Offset = new Point(0, 0);
pivotMeasureGroupCreator.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureGroupCreator.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.PivotMeasureGroupCreator = pivotMeasureGroupCreator;
// The measure item uses the beige Background, the shared blue border, Decreases (1, 1, 2, 1) and a
// four-stop gradient.
SydeMex.Common.TSettings pivotMeasureItem = new SydeMex.Common.TSettings();
SydeMex.Common.TLines3D pivotMeasureItemLines = new SydeMex.Common.TLines3D();
pivotMeasureItem.AlignLine = StringAlignment.Center;
pivotMeasureItem.AllowHyphernation = false;
pivotMeasureItem.Background = Color.FromArgb(236, 233, 216);
pivotMeasureItem.BorderColor = Color.FromArgb(106, 140, 203);
pivotMeasureItem.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
pivotMeasureItem.FillType = SydeMex.Common.TFillType.gtToBottom;
pivotMeasureItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
pivotMeasureItem.ForeColor = Color.FromArgb(0, 0, 0);
// The stops run from (247, 247, 255) to (184, 210, 239), step to (147, 187, 231) and end at (186,
// 211, 239), paired with the positions below by index.
pivotMeasureItem.Gradient.Colors = new Color[4] {Color.FromArgb(247, 247, 255), Color.FromArgb(184, 210, 239), Color.FromArgb(147, 187, 231), Color.FromArgb(186, 211, 239)};
// The stops 0.4765 and 0.4808 give a near-hard split just under the middle.
pivotMeasureItem.Gradient.Positions = new float[4]{0.000000F, 0.4764957F, 0.4807692F, 1.000000F};
pivotMeasureItem.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotMeasureItem.InnerLight.Offset = new Point(0, 0);
pivotMeasureItem.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureItem.Lines3D = pivotMeasureItemLines;
pivotMeasureItem.Outer = Color.FromArgb(0, 255, 255, 255);
pivotMeasureItem.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
pivotMeasureItem.OutingLight.Offset = new Point(0, 0);
pivotMeasureItem.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// Radius 7 on both bottom corners rounds the item strongly.
pivotMeasureItem.Radiuses.LeftBottom = 7;
pivotMeasureItem.Radiuses.RightBottom = 7;
pivotMeasureItem.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
pivotMeasureItem.Shadow.Offset = new Point(0, 0);
pivotMeasureItem.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
pivotMeasureItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
settings.OLAPPivotAppearance.PivotMeasureItem = pivotMeasureItem;
// ShowDragDropTarget true and TreeQuickSearch false are behaviour switches in the pivot
// appearance, applied with the colours.
settings.OLAPPivotAppearance.ShowDragDropTarget = true;
settings.OLAPPivotAppearance.TreeQuickSearch = false;
// ViewDestinationDrag, ViewNearMouse and ViewSeriesUnderMouse already exist and are edited in
// place.
SydeMex.Common.TLines3D viewDestinationDragLines = new SydeMex.Common.TLines3D();
// ViewDestinationDrag is written in place, so it must already exist on OLAPPivotAppearance. Its
// fill and gradient are both alpha 0.
settings.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(0, 255, 255, 255);
// The border is orange at alpha 80 while Outer is opaque orange, so the drop target is framed
// mainly by Outer.
settings.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(80, 255, 192, 128);
settings.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
settings.OLAPPivotAppearance.ViewDestinationDrag.FillType = SydeMex.Common.TFillType.gtToBottom;
settings.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
// The text colour has alpha 0, the same as the other highlight styles that carry no text of their
// own.
settings.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 255, 255, 255);
settings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[2] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
settings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[2] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
// A 10 px grey inner light marks the inside of the drop zone.
settings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
settings.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = viewDestinationDragLines;
// This opaque orange (255, 128, 0) is the only opaque Outer colour in the method.
settings.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(255, 128, 0);
settings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// UseSize is set on the drag target as well as on the hover styles.
settings.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = SydeMex.Common.TSelectMode.UseSize;
settings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
settings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// ViewNearMouse is written in place. Its settings mirror PivotMeasureItem's shape (Decreases and
// bottom radii) with orange colours.
SydeMex.Common.TLines3D viewNearMouseLines = new SydeMex.Common.TLines3D();
// The fill is an opaque mid grey (128, 128, 128) under gtToBottom, with an orange four-stop
// gradient.
settings.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(128, 128, 128);
settings.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(196, 173, 124);
settings.OLAPPivotAppearance.ViewNearMouse.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
settings.OLAPPivotAppearance.ViewNearMouse.FillType = SydeMex.Common.TFillType.gtToBottom;
settings.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
settings.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
// The stops go from near-white (255, 248, 240) to (255, 230, 202), step to (255, 201, 147) and
// return to (255, 230, 202) at the bottom. The second and fourth colours are equal.
settings.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[4] {Color.FromArgb(255, 248, 240), Color.FromArgb(255, 230, 202), Color.FromArgb(255, 201, 147), Color.FromArgb(255, 230, 202)};
// The stops 0.4658 and 0.4679 give a near-hard split a little above the middle.
settings.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[4]{0.000000F, 0.4658120F, 0.4679487F, 1.000000F};
// The inner light colour has alpha 0, so it adds nothing visible.
settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 73, 133, 235), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPPivotAppearance.ViewNearMouse.Lines3D = viewNearMouseLines;
settings.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// The bottom radii of 7 match PivotMeasureItem, so the near-mouse highlight has the same corner
// shape as the item it covers.
settings.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
settings.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
settings.OLAPPivotAppearance.ViewNearMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
settings.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
settings.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPPivotAppearance.ViewNearMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// ViewSeriesUnderMouse is written in place and follows ViewNearMouse in shape and colour, with its
// own orange stops and a higher split.
SydeMex.Common.TLines3D viewSeriesUnderMouseLines = new SydeMex.Common.TLines3D();
// A transparent Background; the gtToBottom gradient draws the fill.
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 0, 0, 0);
// The tan border (196, 173, 124) is the one ViewToolItemUnderMouse and ViewNearMouse use.
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
// Decreases trims 3 px left, top and right but not the bottom, the same as PivotMeasure, so the
// highlight lines up with it.
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = SydeMex.Common.TFillType.gtToBottom;
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
// The colours go from near-white (255, 250, 244) to (255, 228, 202), step to (255, 198, 151) and
// end at (255, 224, 193), paired with the positions below by index.
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[4] {Color.FromArgb(255, 250, 244), Color.FromArgb(255, 228, 202), Color.FromArgb(255, 198, 151), Color.FromArgb(255, 224, 193)};
// The split sits at about 43% of the height, using stops 0.4316 and 0.4338.
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[4]{0.000000F, 0.4316239F, 0.4337607F, 1.000000F};
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = viewSeriesUnderMouseLines;
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[2] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[2]{0.000000F, 1.000000F};
// UseSize matches the other hover and drag styles. Only MouseOverView and the generic grid
// MouseOver use None.
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[2] {Color.Empty, Color.Empty};
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[2]{0.000000F, 1.000000F};
settings.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
// This runs only after every member is assigned, so whatever it reads sees the final blue values
// rather than the ones GetSettings started with.
SetSelectAndFocused(settings);
// The TSettingsFullChart goes out as TSettingsAll, so the first type must stay implicitly
// convertible to the second or this line stops compiling.
return settings;
                }
}
}
