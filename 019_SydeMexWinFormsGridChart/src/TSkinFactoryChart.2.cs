/*
 * CHARTCreateSettingsGray builds one complete skin for a TOLAPChart. It asks base.GetSettings for
 * the grid's settings object and then overwrites its properties group by group: chart, control,
 * dock, grid and pivot appearance. Some nested settings are replaced by new instances before they
 * are filled in, while others are edited on the object the base call supplied. A few temporary
 * locals are reused, but each is given a fresh instance before every reuse, so no two properties
 * end up sharing one object. SetSelectAndFocused runs only after every assignment, and the same
 * object is then returned.
 */
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Design;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

using SydeMex.Common;
using SydeMex.WinForms.GridChart;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
  internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChart, TSettingsFullChart>
  {
	/// <summary>
	/// NoInlining stops the JIT from inlining this very long method into its callers; the attribute
	/// has no effect on what the method returns.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private TSettingsAll CHARTCreateSettingsGray(TOLAPChart AGrid)
	{
		// Every later line edits this one object, and the same reference is returned at the end,
		// so any property not assigned below keeps whatever value base.GetSettings gave it. The
		// return type is TSettingsAll, so TSettingsFullChart must be assignable to it.
		TSettingsFullChart Result = base.GetSettings(AGrid);
		// This single local is reused for both axis labels. A fresh TSettingDirectedArbitrary is
		// created before each reuse, so AxisX.Label and AxisY.Label are two separate objects
		// rather than one shared instance.
		TSettingDirectedArbitrary vtmpSettingDirectedArbitrary;
		// AxisX is not replaced here, so this line and the ones after it rely on base.GetSettings
		// having already created OLAPChartSettings and its AxisX object; a null at either level
		// would throw NullReferenceException. A three-argument FromArgb call gives an opaque
		// colour with alpha 255.
		Result.OLAPChartSettings.AxisX.Background = Color.FromArgb(255, 255, 255);
		Result.OLAPChartSettings.AxisX.BorderColor = Color.FromArgb(192, 192, 192);
		// The new label object is filled in completely before it is attached to AxisX. The
		// property is therefore never left holding a partly set label at a point where this method
		// reads it.
		vtmpSettingDirectedArbitrary = new TSettingDirectedArbitrary();
		vtmpSettingDirectedArbitrary.AlignLine = StringAlignment.Center;
		vtmpSettingDirectedArbitrary.AlignText = StringAlignment.Center;
		// Each assignment in this method creates its own Font instance, so no two settings objects
		// hold the same Font. The arguments are an 8.25 size in GraphicsUnit.Point, a regular
		// style and an explicit character-set byte passed to the GDI+ Font constructor.
		vtmpSettingDirectedArbitrary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		vtmpSettingDirectedArbitrary.ForeColor = Color.FromArgb(64, 64, 64);
		// The two axis label objects differ only in TextAngle: 90 here for AxisX, and 0 for AxisY
		// further down. Their alignment, font and colour are identical.
		vtmpSettingDirectedArbitrary.TextAngle = 90;
		// Once this assignment is made, the local points at the same object as AxisX.Label. The
		// next line that uses it therefore has to create a new instance, or edits meant for AxisY
		// would also change the X label.
		Result.OLAPChartSettings.AxisX.Label = vtmpSettingDirectedArbitrary;
		// TitleShow is set to TShowMode.Auto on both axes. How that mode is resolved is left to
		// the code that reads this setting.
		Result.OLAPChartSettings.AxisX.TitleShow = TShowMode.Auto;
		Result.OLAPChartSettings.AxisY.Background = Color.FromArgb(255, 255, 255);
		Result.OLAPChartSettings.AxisY.BorderColor = Color.FromArgb(192, 192, 192);
		// A new instance is created here, before any Y-axis values are written. Without it, the
		// Y-axis edits would be made through the reused local to the X label already attached
		// above.
		vtmpSettingDirectedArbitrary = new TSettingDirectedArbitrary();
		vtmpSettingDirectedArbitrary.AlignLine = StringAlignment.Center;
		vtmpSettingDirectedArbitrary.AlignText = StringAlignment.Center;
		vtmpSettingDirectedArbitrary.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		vtmpSettingDirectedArbitrary.ForeColor = Color.FromArgb(64, 64, 64);
		// A TextAngle of 0 for AxisY, compared with 90 for AxisX, is the only difference between
		// the two label setups.
		vtmpSettingDirectedArbitrary.TextAngle = 0;
		Result.OLAPChartSettings.AxisY.Label = vtmpSettingDirectedArbitrary;
		Result.OLAPChartSettings.AxisY.TitleShow = TShowMode.Auto;
		// This is the background of the whole chart settings group, which is separate from
		// Chart.Background two lines below. The two are given different colours.
		Result.OLAPChartSettings.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPChartSettings.BorderColor = Color.FromArgb(0, 0, 0);
		// Chart is edited in place rather than replaced, so it too must already exist on the
		// object returned by base.GetSettings.
		Result.OLAPChartSettings.Chart.Background = Color.FromArgb(255, 255, 255);
		Result.OLAPChartSettings.Chart.BorderColor = Color.FromArgb(0, 0, 0);
		// FillType is Solid, yet a Gradient is still assigned to Chart below. The gradient is
		// stored either way, and which of the two is drawn depends on the code that reads
		// FillType.
		Result.OLAPChartSettings.Chart.FillType = TFillType.Solid;
		TGradientColor vtmpGradientColor;
		// vtmpGradientColor is reused four times in this method, and a new TGradientColor is
		// constructed each time. Chart.Gradient, OLAPChartSettings.Gradient, Selection.Gradient
		// and each selection style's Gradient are therefore all distinct objects.
		vtmpGradientColor = new TGradientColor();
		// The two stops run from opaque black to white with alpha 0, that is, fully transparent.
		// Four-argument FromArgb takes the alpha first.
		vtmpGradientColor.Colors = new Color[] {
						Color.FromArgb(0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		// Each Positions array in this method has the same length as the Colors array it is paired
		// with, starts at 0 and ends at 1. Any edit that adds or removes a colour has to add or
		// remove the matching position too.
		vtmpGradientColor.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPChartSettings.Chart.Gradient = vtmpGradientColor;
		TSettingLine vtmpSettingLine;
		// vtmpSettingLine is reused for HatchHorizontal, HatchVertical, ZeroLine and
		// CrossAppearance. A new TSettingLine is created before each use, so the four lines never
		// share one object.
		vtmpSettingLine = new TSettingLine();
		vtmpSettingLine.Color = Color.FromArgb(211, 211, 211);
		vtmpSettingLine.DashStyle = DashStyle.Dash;
		vtmpSettingLine.Show = true;
		// The horizontal and vertical hatch lines are given identical colour, dash style and
		// visibility, but as separate instances. One can be changed later without affecting the
		// other.
		Result.OLAPChartSettings.Chart.HatchHorizontal = vtmpSettingLine;
		// Leaving out this new instance would point HatchVertical at the same object as
		// HatchHorizontal, so any later change to one line would silently appear in both.
		vtmpSettingLine = new TSettingLine();
		vtmpSettingLine.Color = Color.FromArgb(211, 211, 211);
		vtmpSettingLine.DashStyle = DashStyle.Dash;
		vtmpSettingLine.Show = true;
		Result.OLAPChartSettings.Chart.HatchVertical = vtmpSettingLine;
		// Interlace is switched on and uses InterlaceColor (211,211,211), which is the same grey
		// as both hatch lines.
		Result.OLAPChartSettings.Chart.Interlace = true;
		Result.OLAPChartSettings.Chart.InterlaceColor = Color.FromArgb(211, 211, 211);
		Result.OLAPChartSettings.Chart.InterlaceDirection = TAxisDirection.Vertical;
		// InterlaceOddFirst is false, and InterlaceDirection was set to Vertical on the line
		// above. How those two values choose the striped bands is left to the chart's drawing
		// code.
		Result.OLAPChartSettings.Chart.InterlaceOddFirst = false;
		TChartSettingLayer vtmpTChartSettingLayer;
		// The layer and its AllBars sub-settings are both built as new objects here. AllBars is
		// filled in first and attached to the layer, and the layer is then attached to
		// Chart.LayerSettings.
		vtmpTChartSettingLayer = new TChartSettingLayer();
		TChartSettingAllBars vtmpTChartSettingAllBars;
		vtmpTChartSettingAllBars = new TChartSettingAllBars();
		// ColumnWidth 90, Margin 10, LeftMargin 5 and RightMargin 5 are stored exactly as given.
		// Nothing in this method checks or scales them.
		vtmpTChartSettingAllBars.ColumnWidth = 90;
		vtmpTChartSettingAllBars.LeftMargin = 5;
		vtmpTChartSettingAllBars.Margin = 10;
		vtmpTChartSettingAllBars.RightMargin = 5;
		vtmpTChartSettingLayer.AllBars = vtmpTChartSettingAllBars;
		// ChartView is set to TChartView.AllBars, the same layout whose AllBars sub-settings were
		// just filled in.
		vtmpTChartSettingLayer.ChartView = TChartView.AllBars;
		Result.OLAPChartSettings.Chart.LayerSettings = vtmpTChartSettingLayer;
		// PaletteType is set to TPaletteKind.Common. The palette itself is not built here.
		Result.OLAPChartSettings.Chart.PaletteType = TPaletteKind.Common;
		TGradientColorMarginal vtmpGradientColorMarginal;
		// A TGradientColorMarginal carries an Offset, and in some instances a WidthPixel, on top
		// of the Colors and Positions that TGradientColor has. This chart shadow uses Offset (0,0)
		// and leaves WidthPixel at whatever the constructor sets.
		vtmpGradientColorMarginal = new TGradientColorMarginal();
		vtmpGradientColorMarginal.Colors = new Color[] {
						Color.FromArgb(0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		// With Offset (0,0), the shadow is not displaced in either direction.
		vtmpGradientColorMarginal.Offset = new Point(0, 0);
		vtmpGradientColorMarginal.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPChartSettings.Chart.Shadow = vtmpGradientColorMarginal;
		// ShowShadow is true, so the shadow object assigned just above is the one whose values
		// count for the chart area.
		Result.OLAPChartSettings.Chart.ShowShadow = true;
		vtmpSettingLine = new TSettingLine();
		vtmpSettingLine.Color = Color.FromArgb(211, 211, 211);
		vtmpSettingLine.DashStyle = DashStyle.Dash;
		vtmpSettingLine.Show = true;
		// The zero line has the same colour, dash style and visibility as the hatch lines, but it
		// is still its own TSettingLine instance.
		Result.OLAPChartSettings.Chart.ZeroLine = vtmpSettingLine;
		vtmpSettingLine = new TSettingLine();
		vtmpSettingLine.Color = Color.FromArgb(128, 128, 128);
		vtmpSettingLine.DashStyle = DashStyle.Dash;
		// The cross line's colour (128,128,128) and dash style are stored, but Show is false. They
		// only matter if something turns Show on later.
		vtmpSettingLine.Show = false;
		Result.OLAPChartSettings.CrossAppearance = vtmpSettingLine;
		// This is the fill type for the outer chart settings, which is independent of
		// Chart.FillType. Both are set to Solid.
		Result.OLAPChartSettings.FillType = TFillType.Solid;
		vtmpGradientColor = new TGradientColor();
		vtmpGradientColor.Colors = new Color[] {
						Color.FromArgb(0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		vtmpGradientColor.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPChartSettings.Gradient = vtmpGradientColor;
		TChartSettingModifiers vtmpTChartSettingModifiers;
		// The modifiers object is built whole and then assigned. Min 0.3 is below Max 1.25, and
		// CountRange is 5.
		vtmpTChartSettingModifiers = new TChartSettingModifiers();
		// CountRange, Max and Min are stored exactly as written. Nothing in this method checks
		// them against each other.
		vtmpTChartSettingModifiers.CountRange = 5;
		vtmpTChartSettingModifiers.Max = ((float)(1.25F));
		vtmpTChartSettingModifiers.Min = ((float)(0.3F));
		Result.OLAPChartSettings.ModifiersSettings = vtmpTChartSettingModifiers;
		// Selection is edited in place, not replaced, so base.GetSettings must have created it,
		// along with its Radiuses object used a few lines below.
		Result.OLAPChartSettings.Selection.Background = Color.FromArgb(240, 242, 240);
		Result.OLAPChartSettings.Selection.BorderColor = Color.FromArgb(200, 203, 200);
		Result.OLAPChartSettings.Selection.FillType = TFillType.Gradient;
		vtmpGradientColor = new TGradientColor();
		// This is a three-stop gradient. Alpha 160 at both ends (160/255, about 0.63) and alpha 90
		// in the middle (about 0.35) make the centre more see-through than the edges.
		vtmpGradientColor.Colors = new Color[] {
						Color.FromArgb(160, 190, 197, 190),
						Color.FromArgb(90, 213, 217, 213),
						Color.FromArgb(160, 190, 197, 190)};
		// The middle stop sits at 0.4807692. Along a 100-pixel span, that places the lighter
		// centre colour at about pixel 48.1.
		vtmpGradientColor.Positions = new float[] {
						((float)(0F)),
						((float)(0.4807692F)),
						((float)(1F))};
		Result.OLAPChartSettings.Selection.Gradient = vtmpGradientColor;
		// A separate TGradientColorMarginal instance is used for Selection.OuterGlow. Nothing here
		// is shared with the chart shadow built earlier.
		vtmpGradientColorMarginal = new TGradientColorMarginal();
		vtmpGradientColorMarginal.Colors = new Color[] {
						Color.FromArgb(30, 0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		// Offset (3,3) moves the glow 3 units along each axis. WidthPixel 3 below gives it a
		// matching width.
		vtmpGradientColorMarginal.Offset = new Point(3, 3);
		vtmpGradientColorMarginal.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// WidthPixel is only assigned on some marginal gradients in this method. Where it is not
		// assigned, it keeps the value given by the TGradientColorMarginal or TSettings
		// constructor.
		vtmpGradientColorMarginal.WidthPixel = 3;
		Result.OLAPChartSettings.Selection.OuterGlow = vtmpGradientColorMarginal;
		// All four corner radii are set to 2 one by one. Any corner left out would keep the value
		// it already had on Selection.
		Result.OLAPChartSettings.Selection.Radiuses.LeftBottom = 2;
		Result.OLAPChartSettings.Selection.Radiuses.LeftTop = 2;
		Result.OLAPChartSettings.Selection.Radiuses.RightBottom = 2;
		Result.OLAPChartSettings.Selection.Radiuses.RightTop = 2;
		TSettingSelection vtmpSettingSelection;
		// SelectionBars, SelectionBubbles and SelectionLines each get their own new
		// TSettingSelection. The one local is reused for all three, with a new instance before
		// each.
		vtmpSettingSelection = new TSettingSelection();
		vtmpSettingSelection.Background = Color.FromArgb(255, 0, 0);
		vtmpSettingSelection.BorderColor = Color.FromArgb(171, 93, 0);
		// FillType is TFillType.Colors here, even though a three-stop gradient is also stored on
		// the same object. Which of the two is used is decided by the code that reads FillType.
		vtmpSettingSelection.FillType = TFillType.Colors;
		vtmpGradientColor = new TGradientColor();
		// The colour at 0 and the colour at 1 are the same, with white in between, so the blend is
		// symmetric about its middle stop.
		vtmpGradientColor.Colors = new Color[] {
						Color.FromArgb(221, 143, 0),
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(221, 143, 0)};
		// The white stop sits at 0.5213675, slightly past the centre. Along a 100-pixel span, that
		// is about pixel 52.1.
		vtmpGradientColor.Positions = new float[] {
						((float)(0F)),
						((float)(0.5213675F)),
						((float)(1F))};
		vtmpSettingSelection.Gradient = vtmpGradientColor;
		// This glow is thinner than the Selection glow: Offset (1,1) and WidthPixel 1, against
		// (3,3) and 3. Its start alpha of 20 is about 0.08 opacity.
		vtmpGradientColorMarginal = new TGradientColorMarginal();
		vtmpGradientColorMarginal.Colors = new Color[] {
						Color.FromArgb(20, 0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		vtmpGradientColorMarginal.Offset = new Point(1, 1);
		vtmpGradientColorMarginal.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		vtmpGradientColorMarginal.WidthPixel = 1;
		vtmpSettingSelection.OuterGlow = vtmpGradientColorMarginal;
		vtmpSettingSelection.Radiuses.LeftBottom = 2;
		vtmpSettingSelection.Radiuses.LeftTop = 2;
		vtmpSettingSelection.Radiuses.RightBottom = 2;
		vtmpSettingSelection.Radiuses.RightTop = 2;
		Result.OLAPChartSettings.SelectionBars = vtmpSettingSelection;
		// SelectionBubbles reuses the local only after giving it a new instance. Without that, the
		// bubble settings would overwrite the SelectionBars object that was attached just above.
		vtmpSettingSelection = new TSettingSelection();
		vtmpSettingSelection.Background = Color.FromArgb(255, 0, 0);
		vtmpSettingSelection.BorderColor = Color.FromArgb(171, 93, 0);
		// HorizontalGradient is paired with a two-stop gradient that runs from (221,143,0) to
		// white.
		vtmpSettingSelection.FillType = TFillType.HorizontalGradient;
		vtmpGradientColor = new TGradientColor();
		vtmpGradientColor.Colors = new Color[] {
						Color.FromArgb(221, 143, 0),
						Color.FromArgb(255, 255, 255)};
		vtmpGradientColor.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		vtmpSettingSelection.Gradient = vtmpGradientColor;
		vtmpGradientColorMarginal = new TGradientColorMarginal();
		vtmpGradientColorMarginal.Colors = new Color[] {
						Color.FromArgb(20, 0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		vtmpGradientColorMarginal.Offset = new Point(1, 1);
		vtmpGradientColorMarginal.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		vtmpGradientColorMarginal.WidthPixel = 1;
		vtmpSettingSelection.OuterGlow = vtmpGradientColorMarginal;
		vtmpSettingSelection.Radiuses.LeftBottom = 2;
		vtmpSettingSelection.Radiuses.LeftTop = 2;
		vtmpSettingSelection.Radiuses.RightBottom = 2;
		vtmpSettingSelection.Radiuses.RightTop = 2;
		Result.OLAPChartSettings.SelectionBubbles = vtmpSettingSelection;
		// SelectionLines is given a new instance too, so the three selection styles stay
		// independent of each other.
		vtmpSettingSelection = new TSettingSelection();
		vtmpSettingSelection.Background = Color.FromArgb(221, 143, 0);
		vtmpSettingSelection.BorderColor = Color.FromArgb(171, 93, 0);
		// With FillType Solid, the Background (221,143,0) is the main colour. The
		// black-to-transparent gradient below is still stored.
		vtmpSettingSelection.FillType = TFillType.Solid;
		vtmpGradientColor = new TGradientColor();
		vtmpGradientColor.Colors = new Color[] {
						Color.FromArgb(0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		vtmpGradientColor.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		vtmpSettingSelection.Gradient = vtmpGradientColor;
		vtmpGradientColorMarginal = new TGradientColorMarginal();
		vtmpGradientColorMarginal.Colors = new Color[] {
						Color.FromArgb(0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		vtmpGradientColorMarginal.Offset = new Point(0, 0);
		vtmpGradientColorMarginal.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		vtmpSettingSelection.OuterGlow = vtmpGradientColorMarginal;
		vtmpSettingSelection.Radiuses.LeftBottom = 2;
		vtmpSettingSelection.Radiuses.LeftTop = 2;
		vtmpSettingSelection.Radiuses.RightBottom = 2;
		vtmpSettingSelection.Radiuses.RightTop = 2;
		Result.OLAPChartSettings.SelectionLines = vtmpSettingSelection;
		TChartSettingSeries vtmpTChartSettingSeries;
		// The series settings are built whole and then assigned. Bars, Lines and Points are nested
		// objects that the TChartSettingSeries constructor must create, because they are written
		// to straight after it.
		vtmpTChartSettingSeries = new TChartSettingSeries();
		// Background and BorderColor both use alpha 0, so they are transparent whatever their RGB
		// parts are.
		vtmpTChartSettingSeries.Background = Color.FromArgb(0, 255, 255, 255);
		vtmpTChartSettingSeries.Bars.Pseudo3d = TChartBarsStyles.None;
		vtmpTChartSettingSeries.Bars.View = TColumnView.Solid;
		vtmpTChartSettingSeries.BorderColor = Color.FromArgb(0, 255, 255, 255);
		vtmpTChartSettingSeries.Lines.Pseudo3d = TChartPseudo3dLines.None;
		vtmpTChartSettingSeries.Lines.ShowMarker = true;
		vtmpTChartSettingSeries.Lines.View = TLinesView.Line;
		vtmpTChartSettingSeries.Points.Pseudo3d = TChartPseudo3dBubbles.None;
		// Points use DiamondFilled markers with Width 2, and Lines.ShowMarker is true, so line
		// series also show markers.
		vtmpTChartSettingSeries.Points.View = TMarkerType.DiamondFilled;
		vtmpTChartSettingSeries.Points.Width = 2;
		Result.OLAPChartSettings.Series = vtmpTChartSettingSeries;
		// Each control-level TSettings is replaced by a new instance before it is filled in. The
		// Gradient, InnerLight, OutingLight and Shadow sub-objects are written to at once, so the
		// TSettings constructor must create them.
		Result.OLAPControlSettings.AdditionalButtonHide = new TSettings();
		// Alpha 0 makes both this background and the border on the next line fully transparent,
		// even though the RGB parts are set.
		Result.OLAPControlSettings.AdditionalButtonHide.Background = Color.FromArgb(0, 236, 233, 216);
		Result.OLAPControlSettings.AdditionalButtonHide.BorderColor = Color.FromArgb(0, 212, 208, 200);
		// Padding takes its arguments in the order left, top, right, bottom. All zeros means no
		// edge is reduced.
		Result.OLAPControlSettings.AdditionalButtonHide.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.AdditionalButtonHide.FillType = TFillType.Solid;
		Result.OLAPControlSettings.AdditionalButtonHide.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.AdditionalButtonHide.ForeColor = Color.FromArgb(0, 0, 0);
		// Gradient.Colors replaces the whole array on the sub-object that the constructor created.
		// The Positions array that follows has to keep the same length.
		Result.OLAPControlSettings.AdditionalButtonHide.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.AdditionalButtonHide.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// InnerLight and OutingLight are given two all-zero colours here, which is fully
		// transparent black at both stops.
		Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// Every settings object in this method gets its own new TLines3D. None of them is shared
		// between two settings.
		Result.OLAPControlSettings.AdditionalButtonHide.Lines3D = new TLines3D();
		// Outer uses alpha 0, and most settings below use the same value. ViewDestinationDrag is
		// the exception and gets an opaque Outer.
		Result.OLAPControlSettings.AdditionalButtonHide.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// Shadow uses Color.Empty, not FromArgb(0,0,0,0). Both have an ARGB value of zero, but
		// only Color.Empty reports IsEmpty as true, so any code that tests IsEmpty treats the two
		// differently.
		Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// TextGap Padding(2,2,2,2) gives 2 on each edge. The same value is used for every
		// TSettings in this method.
		Result.OLAPControlSettings.AdditionalButtonHide.TextGap = new Padding(2, 2, 2, 2);
		// AdditionalButtonShow is given the same values as AdditionalButtonHide, but as a separate
		// TSettings instance. Either one can be changed later without affecting the other.
		Result.OLAPControlSettings.AdditionalButtonShow = new TSettings();
		Result.OLAPControlSettings.AdditionalButtonShow.Background = Color.FromArgb(0, 236, 233, 216);
		Result.OLAPControlSettings.AdditionalButtonShow.BorderColor = Color.FromArgb(0, 212, 208, 200);
		Result.OLAPControlSettings.AdditionalButtonShow.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.AdditionalButtonShow.FillType = TFillType.Solid;
		Result.OLAPControlSettings.AdditionalButtonShow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.AdditionalButtonShow.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.AdditionalButtonShow.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.AdditionalButtonShow.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.AdditionalButtonShow.Lines3D = new TLines3D();
		Result.OLAPControlSettings.AdditionalButtonShow.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.AdditionalButtonShow.TextGap = new Padding(2, 2, 2, 2);
		// Control is the only control-level setting given the opaque Background (255,0,0). Its
		// border (212,208,200) is also opaque.
		Result.OLAPControlSettings.Control = new TSettings();
		// Three-argument FromArgb makes this background fully opaque, with FillType Solid set
		// below.
		Result.OLAPControlSettings.Control.Background = Color.FromArgb(255, 0, 0);
		Result.OLAPControlSettings.Control.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPControlSettings.Control.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.Control.FillType = TFillType.Solid;
		Result.OLAPControlSettings.Control.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.Control.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.Control.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.Control.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.Control.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.Control.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.Control.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.Control.Lines3D = new TLines3D();
		Result.OLAPControlSettings.Control.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.Control.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.Control.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.Control.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.Control.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.Control.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.Control.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.Control.TextGap = new Padding(2, 2, 2, 2);
		// MenuToolButton's background and border are both (0,0,0,0), so neither is visible.
		Result.OLAPControlSettings.MenuToolButton = new TSettings();
		// An all-zero ARGB colour from FromArgb is transparent, but unlike Color.Empty it is not
		// IsEmpty.
		Result.OLAPControlSettings.MenuToolButton.Background = Color.FromArgb(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolButton.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolButton.FillType = TFillType.Solid;
		Result.OLAPControlSettings.MenuToolButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.MenuToolButton.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.MenuToolButton.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.MenuToolButton.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolButton.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolButton.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolButton.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolButton.Lines3D = new TLines3D();
		Result.OLAPControlSettings.MenuToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.MenuToolButton.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolButton.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolButton.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolButton.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.MenuToolButton.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolButton.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolButton.TextGap = new Padding(2, 2, 2, 2);
		// MenuToolDropDown is one of the control settings with FillType Gradient. Its two stops
		// run from white to (222,219,222).
		Result.OLAPControlSettings.MenuToolDropDown = new TSettings();
		Result.OLAPControlSettings.MenuToolDropDown.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPControlSettings.MenuToolDropDown.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPControlSettings.MenuToolDropDown.Decreases = new Padding(0, 0, 0, 0);
		// Gradient fill on this setting means the Colors and Positions below take effect, not just
		// the Background colour.
		Result.OLAPControlSettings.MenuToolDropDown.FillType = TFillType.Gradient;
		Result.OLAPControlSettings.MenuToolDropDown.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.MenuToolDropDown.ForeColor = Color.FromArgb(0, 0, 0);
		// The two stops run from white at 0 to (222,219,222) at 1.
		Result.OLAPControlSettings.MenuToolDropDown.Gradient.Colors = new Color[] {
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(222, 219, 222)};
		Result.OLAPControlSettings.MenuToolDropDown.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolDropDown.Lines3D = new TLines3D();
		Result.OLAPControlSettings.MenuToolDropDown.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolDropDown.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.MenuToolDropDown.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolDropDown.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolDropDown.TextGap = new Padding(2, 2, 2, 2);
		// MenuToolItem keeps a transparent background, and its border, though it has RGB
		// (212,208,200), has alpha 0.
		Result.OLAPControlSettings.MenuToolItem = new TSettings();
		Result.OLAPControlSettings.MenuToolItem.Background = Color.FromArgb(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolItem.BorderColor = Color.FromArgb(0, 212, 208, 200);
		Result.OLAPControlSettings.MenuToolItem.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolItem.FillType = TFillType.Solid;
		Result.OLAPControlSettings.MenuToolItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.MenuToolItem.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.MenuToolItem.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.MenuToolItem.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItem.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolItem.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolItem.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItem.Lines3D = new TLines3D();
		Result.OLAPControlSettings.MenuToolItem.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.MenuToolItem.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolItem.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolItem.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItem.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.MenuToolItem.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolItem.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItem.TextGap = new Padding(2, 2, 2, 2);
		// MenuToolItemForImage has an opaque border (126,169,241) but a transparent background and
		// text colour.
		Result.OLAPControlSettings.MenuToolItemForImage = new TSettings();
		Result.OLAPControlSettings.MenuToolItemForImage.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.MenuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
		Result.OLAPControlSettings.MenuToolItemForImage.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolItemForImage.FillType = TFillType.Solid;
		Result.OLAPControlSettings.MenuToolItemForImage.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		// ForeColor has alpha 0, so any text drawn with this colour has no visible ink.
		Result.OLAPControlSettings.MenuToolItemForImage.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.MenuToolItemForImage.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.MenuToolItemForImage.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItemForImage.Lines3D = new TLines3D();
		Result.OLAPControlSettings.MenuToolItemForImage.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolItemForImage.TextGap = new Padding(2, 2, 2, 2);
		// MenuToolStrip combines a four-stop gradient fill, a 1-pixel inner light and a 2-pixel
		// outer light offset by (2,2).
		Result.OLAPControlSettings.MenuToolStrip = new TSettings();
		Result.OLAPControlSettings.MenuToolStrip.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPControlSettings.MenuToolStrip.BorderColor = Color.FromArgb(172, 168, 153);
		Result.OLAPControlSettings.MenuToolStrip.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.MenuToolStrip.FillType = TFillType.Gradient;
		Result.OLAPControlSettings.MenuToolStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.MenuToolStrip.ForeColor = Color.FromArgb(0, 0, 0);
		// There are four colours here, so the Positions array below also has exactly four entries.
		Result.OLAPControlSettings.MenuToolStrip.Gradient.Colors = new Color[] {
						Color.FromArgb(247, 244, 244),
						Color.FromArgb(210, 214, 215),
						Color.FromArgb(194, 198, 199),
						Color.FromArgb(216, 218, 218)};
		// The middle stops 0.4700855 and 0.4722222 differ by only 0.0021367. On a 200-pixel span
		// they fall at about 94.0 and 94.4, so the change from (210,214,215) to (194,198,199) is
		// close to a hard edge.
		Result.OLAPControlSettings.MenuToolStrip.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.4700855F)),
						((float)(0.4722222F)),
						((float)(1F))};
		// Alpha 150 (about 0.59 opacity) white fades to transparent across the inner light.
		Result.OLAPControlSettings.MenuToolStrip.InnerLight.Colors = new Color[] {
						Color.FromArgb(150, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.MenuToolStrip.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolStrip.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// InnerLight.WidthPixel is 1. It is set only on settings whose inner light has a visible
		// starting colour.
		Result.OLAPControlSettings.MenuToolStrip.InnerLight.WidthPixel = 1;
		Result.OLAPControlSettings.MenuToolStrip.Lines3D = new TLines3D();
		Result.OLAPControlSettings.MenuToolStrip.Outer = Color.FromArgb(0, 255, 255, 255);
		// Alpha 30 is about 0.12 opacity. With Offset (2,2) and WidthPixel 2, this gives a faint
		// band moved 2 units right and down.
		Result.OLAPControlSettings.MenuToolStrip.OutingLight.Colors = new Color[] {
						Color.FromArgb(30, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		// Offset (2,2) displaces the outer light by two units on each axis.
		Result.OLAPControlSettings.MenuToolStrip.OutingLight.Offset = new Point(2, 2);
		Result.OLAPControlSettings.MenuToolStrip.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolStrip.OutingLight.WidthPixel = 2;
		Result.OLAPControlSettings.MenuToolStrip.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.MenuToolStrip.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.MenuToolStrip.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.MenuToolStrip.TextGap = new Padding(2, 2, 2, 2);
		// TrackBar's background and border are the same opaque grey (200,200,200).
		Result.OLAPControlSettings.TrackBar = new TSettings();
		Result.OLAPControlSettings.TrackBar.Background = Color.FromArgb(200, 200, 200);
		Result.OLAPControlSettings.TrackBar.BorderColor = Color.FromArgb(200, 200, 200);
		Result.OLAPControlSettings.TrackBar.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.TrackBar.FillType = TFillType.Solid;
		Result.OLAPControlSettings.TrackBar.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.TrackBar.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.TrackBar.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.TrackBar.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBar.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.TrackBar.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.TrackBar.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBar.Lines3D = new TLines3D();
		Result.OLAPControlSettings.TrackBar.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.TrackBar.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.TrackBar.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.TrackBar.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBar.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.TrackBar.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.TrackBar.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBar.TextGap = new Padding(2, 2, 2, 2);
		// TrackBarSlider uses a three-stop gradient. Its first colour (226,226,226) and its border
		// (200,200,200) match values used by TabActive and CellLevel.
		Result.OLAPControlSettings.TrackBarSlider = new TSettings();
		Result.OLAPControlSettings.TrackBarSlider.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPControlSettings.TrackBarSlider.BorderColor = Color.FromArgb(200, 200, 200);
		Result.OLAPControlSettings.TrackBarSlider.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.TrackBarSlider.FillType = TFillType.Gradient;
		Result.OLAPControlSettings.TrackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.TrackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
		// The darkest stop (176,176,176) sits between two lighter ones.
		Result.OLAPControlSettings.TrackBarSlider.Gradient.Colors = new Color[] {
						Color.FromArgb(226, 226, 226),
						Color.FromArgb(176, 176, 176),
						Color.FromArgb(200, 200, 200)};
		// The middle stop at 0.275641 falls at about pixel 27.6 of a 100-pixel span, so the dark
		// band lies in the first third.
		Result.OLAPControlSettings.TrackBarSlider.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.275641F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBarSlider.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.TrackBarSlider.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.TrackBarSlider.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBarSlider.Lines3D = new TLines3D();
		Result.OLAPControlSettings.TrackBarSlider.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.TrackBarSlider.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.TrackBarSlider.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.TrackBarSlider.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBarSlider.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.TrackBarSlider.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.TrackBarSlider.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.TrackBarSlider.TextGap = new Padding(2, 2, 2, 2);
		// ViewToolItemUnderMouse is edited in place, not replaced, so base.GetSettings must
		// already have created it. Its Radiuses and SelectMode are set further down.
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(173, 195, 255);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.Gradient;
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
		// Four colours are paired with four positions. The second and third positions are the
		// same.
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] {
						Color.FromArgb(247, 247, 255),
						Color.FromArgb(230, 230, 255),
						Color.FromArgb(206, 219, 255),
						Color.FromArgb(247, 247, 255)};
		// Both middle stops are at 0.4529915. At that point the colour jumps straight from
		// (230,230,255) to (206,219,255) instead of fading between them.
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.4529915F)),
						((float)(0.4529915F)),
						((float)(1F))};
		Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] {
						Color.FromArgb(100, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.WidthPixel = 1;
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(1, 1);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// All four corners get radius 1, set one by one.
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.LeftBottom = 1;
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.LeftTop = 1;
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.RightBottom = 1;
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Radiuses.RightTop = 1;
		// SelectMode SelectedRetangle is used for the hover and drag highlights in this method.
		// MouseOver and MouseOverView use Default.
		Result.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.SelectedRetangle;
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2, 2, 2, 2);
		// ZoomFrame has a solid light fill and a faint outer light: alpha 30, Offset (1,1),
		// WidthPixel 1.
		Result.OLAPControlSettings.ZoomFrame = new TSettings();
		Result.OLAPControlSettings.ZoomFrame.Background = Color.FromArgb(239, 239, 255);
		Result.OLAPControlSettings.ZoomFrame.BorderColor = Color.FromArgb(169, 169, 169);
		Result.OLAPControlSettings.ZoomFrame.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ZoomFrame.FillType = TFillType.Solid;
		Result.OLAPControlSettings.ZoomFrame.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.ZoomFrame.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.ZoomFrame.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomFrame.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomFrame.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomFrame.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomFrame.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomFrame.Outer = Color.FromArgb(0, 255, 255, 255);
		// The outer light starts at alpha 30 black and fades to fully transparent.
		Result.OLAPControlSettings.ZoomFrame.OutingLight.Colors = new Color[] {
						Color.FromArgb(30, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomFrame.OutingLight.Offset = new Point(1, 1);
		Result.OLAPControlSettings.ZoomFrame.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomFrame.OutingLight.WidthPixel = 1;
		Result.OLAPControlSettings.ZoomFrame.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomFrame.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomFrame.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomFrame.TextGap = new Padding(2, 2, 2, 2);
		// ZoomLabel's gradient has the same shape as ViewToolItemUnderMouse's, except that its two
		// middle stops are 0.0021367 apart instead of equal.
		Result.OLAPControlSettings.ZoomLabel = new TSettings();
		Result.OLAPControlSettings.ZoomLabel.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPControlSettings.ZoomLabel.BorderColor = Color.FromArgb(173, 195, 255);
		Result.OLAPControlSettings.ZoomLabel.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ZoomLabel.FillType = TFillType.Gradient;
		Result.OLAPControlSettings.ZoomLabel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.ZoomLabel.Gradient.Colors = new Color[] {
						Color.FromArgb(247, 247, 255),
						Color.FromArgb(239, 239, 255),
						Color.FromArgb(206, 219, 255),
						Color.FromArgb(247, 247, 255)};
		// 0.465812 and 0.4679487 lie 0.0021367 apart, so the shift from (239,239,255) to
		// (206,219,255) happens over a very short stretch.
		Result.OLAPControlSettings.ZoomLabel.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.465812F)),
						((float)(0.4679487F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomLabel.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomLabel.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomLabel.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomLabel.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomLabel.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomLabel.OutingLight.Colors = new Color[] {
						Color.FromArgb(30, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomLabel.OutingLight.Offset = new Point(1, 1);
		Result.OLAPControlSettings.ZoomLabel.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomLabel.OutingLight.WidthPixel = 1;
		Result.OLAPControlSettings.ZoomLabel.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomLabel.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomLabel.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomLabel.TextGap = new Padding(2, 2, 2, 2);
		// ZoomMarker uses HorizontalGradient with two stops, (224,224,224) to white.
		Result.OLAPControlSettings.ZoomMarker = new TSettings();
		Result.OLAPControlSettings.ZoomMarker.Background = Color.FromArgb(220, 220, 220);
		Result.OLAPControlSettings.ZoomMarker.BorderColor = Color.FromArgb(128, 128, 128);
		Result.OLAPControlSettings.ZoomMarker.Decreases = new Padding(0, 0, 0, 0);
		// HorizontalGradient is a different TFillType value from Gradient. This method uses it
		// only for ZoomMarker and SelectionBubbles.
		Result.OLAPControlSettings.ZoomMarker.FillType = TFillType.HorizontalGradient;
		Result.OLAPControlSettings.ZoomMarker.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.ZoomMarker.Gradient.Colors = new Color[] {
						Color.FromArgb(224, 224, 224),
						Color.FromArgb(255, 255, 255)};
		Result.OLAPControlSettings.ZoomMarker.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMarker.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomMarker.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomMarker.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMarker.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomMarker.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomMarker.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomMarker.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomMarker.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMarker.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomMarker.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomMarker.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMarker.TextGap = new Padding(2, 2, 2, 2);
		// ZoomMin has an opaque dark background (80,80,80) but a border with alpha 0, so its
		// outline is not visible.
		Result.OLAPControlSettings.ZoomMin = new TSettings();
		Result.OLAPControlSettings.ZoomMin.Background = Color.FromArgb(80, 80, 80);
		// The border's RGB matches the background, but alpha 0 hides it.
		Result.OLAPControlSettings.ZoomMin.BorderColor = Color.FromArgb(0, 80, 80, 80);
		Result.OLAPControlSettings.ZoomMin.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ZoomMin.FillType = TFillType.Solid;
		Result.OLAPControlSettings.ZoomMin.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomMin.ForeColor = Color.FromArgb(0, 0, 0);
		// The three-stop gradient is symmetric: 73 at both ends and 146 near the middle.
		Result.OLAPControlSettings.ZoomMin.Gradient.Colors = new Color[] {
						Color.FromArgb(73, 73, 73),
						Color.FromArgb(146, 146, 146),
						Color.FromArgb(73, 73, 73)};
		Result.OLAPControlSettings.ZoomMin.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.4786325F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMin.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomMin.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomMin.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMin.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomMin.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomMin.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomMin.OutingLight.Offset = new Point(1, 1);
		Result.OLAPControlSettings.ZoomMin.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMin.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomMin.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomMin.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomMin.TextGap = new Padding(2, 2, 2, 2);
		// ZoomNormal has a half-transparent background and a transparent border.
		Result.OLAPControlSettings.ZoomNormal = new TSettings();
		// Alpha 100 is about 0.39 opacity over (80,80,80).
		Result.OLAPControlSettings.ZoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
		Result.OLAPControlSettings.ZoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
		Result.OLAPControlSettings.ZoomNormal.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ZoomNormal.FillType = TFillType.Solid;
		Result.OLAPControlSettings.ZoomNormal.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.ZoomNormal.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.ZoomNormal.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomNormal.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomNormal.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomNormal.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomNormal.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomNormal.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomNormal.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomNormal.OutingLight.Offset = new Point(1, 1);
		Result.OLAPControlSettings.ZoomNormal.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomNormal.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomNormal.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomNormal.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomNormal.TextGap = new Padding(2, 2, 2, 2);
		// ZoomPanel's background and border are both transparent, so only what is drawn on top of
		// it shows.
		Result.OLAPControlSettings.ZoomPanel = new TSettings();
		Result.OLAPControlSettings.ZoomPanel.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomPanel.BorderColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomPanel.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ZoomPanel.FillType = TFillType.Solid;
		Result.OLAPControlSettings.ZoomPanel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.ZoomPanel.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.ZoomPanel.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomPanel.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomPanel.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomPanel.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomPanel.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomPanel.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomPanel.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomPanel.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomPanel.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomPanel.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomPanel.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomPanel.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomPanel.TextGap = new Padding(2, 2, 2, 2);
		// ZoomSpace has a semi-transparent white fill (alpha 150, about 0.59) inside an opaque
		// (212,208,200) border.
		Result.OLAPControlSettings.ZoomSpace = new TSettings();
		// With alpha 150, about 41% of whatever lies beneath shows through.
		Result.OLAPControlSettings.ZoomSpace.Background = Color.FromArgb(150, 255, 255, 255);
		Result.OLAPControlSettings.ZoomSpace.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPControlSettings.ZoomSpace.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPControlSettings.ZoomSpace.FillType = TFillType.Solid;
		Result.OLAPControlSettings.ZoomSpace.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPControlSettings.ZoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPControlSettings.ZoomSpace.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPControlSettings.ZoomSpace.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomSpace.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomSpace.InnerLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomSpace.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomSpace.Lines3D = new TLines3D();
		Result.OLAPControlSettings.ZoomSpace.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPControlSettings.ZoomSpace.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPControlSettings.ZoomSpace.OutingLight.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomSpace.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomSpace.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPControlSettings.ZoomSpace.Shadow.Offset = new Point(0, 0);
		Result.OLAPControlSettings.ZoomSpace.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPControlSettings.ZoomSpace.TextGap = new Padding(2, 2, 2, 2);
		// DocActive and DocInactive are each given a new TDockPanelDocSettings. Those instances
		// also carry AllowHyphernation, which the plain TSettings instances in the control group
		// are not given.
		Result.OLAPDockSettings.DocActive = new TDockPanelDocSettings();
		Result.OLAPDockSettings.DocActive.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.DocActive.AlignText = StringAlignment.Center;
		// AllowHyphernation is false for both document settings, and also for the dock tabs and
		// several pivot items.
		Result.OLAPDockSettings.DocActive.AllowHyphernation = false;
		Result.OLAPDockSettings.DocActive.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.DocActive.BorderColor = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.DocActive.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.DocActive.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.DocActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.DocActive.ForeColor = Color.FromArgb(0, 0, 0);
		// The two-stop gradient from (249,252,253) to (211,220,233) is repeated on most dock
		// settings below, each in its own array.
		Result.OLAPDockSettings.DocActive.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.DocActive.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocActive.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.DocActive.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.DocActive.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocActive.Lines3D = new TLines3D();
		Result.OLAPDockSettings.DocActive.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.DocActive.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.DocActive.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.DocActive.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocActive.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.DocActive.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.DocActive.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocActive.TextGap = new Padding(2, 2, 2, 2);
		// DocInactive gets the same values as DocActive, but as a separate instance. The active
		// and inactive documents therefore look the same unless one of them is changed later.
		Result.OLAPDockSettings.DocInactive = new TDockPanelDocSettings();
		Result.OLAPDockSettings.DocInactive.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.DocInactive.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.DocInactive.AllowHyphernation = false;
		Result.OLAPDockSettings.DocInactive.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.DocInactive.BorderColor = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.DocInactive.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.DocInactive.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.DocInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.DocInactive.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.DocInactive.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.DocInactive.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocInactive.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.DocInactive.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.DocInactive.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocInactive.Lines3D = new TLines3D();
		Result.OLAPDockSettings.DocInactive.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.DocInactive.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.DocInactive.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.DocInactive.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocInactive.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.DocInactive.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.DocInactive.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.DocInactive.TextGap = new Padding(2, 2, 2, 2);
		// FloatWindow is a plain TSettings that still receives AlignLine and AlignText, so those
		// properties exist on TSettings itself.
		Result.OLAPDockSettings.FloatWindow = new TSettings();
		Result.OLAPDockSettings.FloatWindow.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.FloatWindow.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.FloatWindow.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.FloatWindow.BorderColor = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.FloatWindow.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.FloatWindow.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.FloatWindow.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.FloatWindow.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.FloatWindow.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.FloatWindow.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.FloatWindow.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.FloatWindow.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.FloatWindow.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.FloatWindow.Lines3D = new TLines3D();
		Result.OLAPDockSettings.FloatWindow.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.FloatWindow.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.FloatWindow.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.FloatWindow.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.FloatWindow.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.FloatWindow.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.FloatWindow.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.FloatWindow.TextGap = new Padding(2, 2, 2, 2);
		// MainBack fills solid (246,246,246). Its stored gradient only matters if FillType is
		// changed to a gradient type.
		Result.OLAPDockSettings.MainBack = new TSettings();
		Result.OLAPDockSettings.MainBack.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.MainBack.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.MainBack.Background = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.MainBack.BorderColor = Color.FromArgb(200, 200, 200);
		Result.OLAPDockSettings.MainBack.Decreases = new Padding(0, 0, 0, 0);
		// Solid fill means the Background is the colour used here, not the gradient.
		Result.OLAPDockSettings.MainBack.FillType = TFillType.Solid;
		Result.OLAPDockSettings.MainBack.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.MainBack.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.MainBack.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.MainBack.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MainBack.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.MainBack.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.MainBack.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MainBack.Lines3D = new TLines3D();
		Result.OLAPDockSettings.MainBack.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.MainBack.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.MainBack.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.MainBack.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MainBack.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.MainBack.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.MainBack.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MainBack.TextGap = new Padding(2, 2, 2, 2);
		// MouseOverView is edited in place, so it has to exist already on the dock settings
		// returned by base.GetSettings.
		Result.OLAPDockSettings.MouseOverView.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.MouseOverView.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.MouseOverView.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.MouseOverView.FillType = TFillType.Solid;
		Result.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
		Result.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// MouseOverView keeps SelectMode Default, unlike the grid and pivot hover settings that
		// use SelectedRetangle.
		Result.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.Default;
		Result.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.MouseOverView.TextGap = new Padding(2, 2, 2, 2);
		// The pane caption settings have their own padding properties, LeftPadding, TopPadding,
		// RightPadding and BottomPadding, separate from Decreases and TextGap.
		Result.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings();
		Result.OLAPDockSettings.PaneCaptionActive.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.PaneCaptionActive.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.PaneCaptionActive.BorderColor = Color.FromArgb(122, 144, 180);
		// BottomPadding, LeftPadding, RightPadding and TopPadding are all 2 on both caption
		// settings. They are set in scattered order among the other properties.
		Result.OLAPDockSettings.PaneCaptionActive.BottomPadding = 2;
		// Padding(0,0,1,1) reduces only the right and bottom edges by 1.
		Result.OLAPDockSettings.PaneCaptionActive.Decreases = new Padding(0, 0, 1, 1);
		Result.OLAPDockSettings.PaneCaptionActive.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.PaneCaptionActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.PaneCaptionActive.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.PaneCaptionActive.Gradient.Colors = new Color[] {
						Color.FromArgb(218, 230, 241),
						Color.FromArgb(141, 172, 209),
						Color.FromArgb(105, 146, 175),
						Color.FromArgb(172, 197, 227)};
		// 0.474359 and 0.4764957 are 0.0021367 apart, giving a near-hard step from (141,172,209)
		// to (105,146,175).
		Result.OLAPDockSettings.PaneCaptionActive.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.474359F))),
						(((float)(0.4764957F))),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Colors = new Color[] {
						Color.FromArgb(100, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionActive.InnerLight.WidthPixel = 1;
		Result.OLAPDockSettings.PaneCaptionActive.LeftPadding = 2;
		Result.OLAPDockSettings.PaneCaptionActive.Lines3D = new TLines3D();
		Result.OLAPDockSettings.PaneCaptionActive.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionActive.RightPadding = 2;
		Result.OLAPDockSettings.PaneCaptionActive.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.PaneCaptionActive.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneCaptionActive.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionActive.TextGap = new Padding(2, 2, 2, 2);
		Result.OLAPDockSettings.PaneCaptionActive.TopPadding = 2;
		// PaneCaptionInactive differs from the active caption in its border (128,128,128), in its
		// Decreases, in a grey gradient and in a stronger inner light of alpha 150.
		Result.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings();
		Result.OLAPDockSettings.PaneCaptionInactive.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.PaneCaptionInactive.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.PaneCaptionInactive.BorderColor = Color.FromArgb(128, 128, 128);
		Result.OLAPDockSettings.PaneCaptionInactive.BottomPadding = 2;
		// Padding(0,0,1,0) reduces only the right edge. The active caption also reduces the bottom
		// edge.
		Result.OLAPDockSettings.PaneCaptionInactive.Decreases = new Padding(0, 0, 1, 0);
		Result.OLAPDockSettings.PaneCaptionInactive.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.PaneCaptionInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.PaneCaptionInactive.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.PaneCaptionInactive.Gradient.Colors = new Color[] {
						Color.FromArgb(234, 234, 234),
						Color.FromArgb(200, 200, 200),
						Color.FromArgb(173, 174, 175),
						Color.FromArgb(205, 205, 205)};
		// The middle stops at 0.4893162 and 0.491453 are 0.0021368 apart, which is nearly a hard
		// edge.
		Result.OLAPDockSettings.PaneCaptionInactive.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.4893162F))),
						(((float)(0.491453F))),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Colors = new Color[] {
						Color.FromArgb(150, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.WidthPixel = 1;
		Result.OLAPDockSettings.PaneCaptionInactive.LeftPadding = 2;
		Result.OLAPDockSettings.PaneCaptionInactive.Lines3D = new TLines3D();
		Result.OLAPDockSettings.PaneCaptionInactive.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionInactive.RightPadding = 2;
		Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneCaptionInactive.TextGap = new Padding(2, 2, 2, 2);
		Result.OLAPDockSettings.PaneCaptionInactive.TopPadding = 2;
		// PaneStrip is a TDockPanelStripSettings with background and border in the same
		// (246,246,246), so its border cannot be told apart from its fill.
		Result.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings();
		Result.OLAPDockSettings.PaneStrip.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.PaneStrip.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.PaneStrip.Background = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.PaneStrip.BorderColor = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.PaneStrip.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.PaneStrip.FillType = TFillType.Solid;
		Result.OLAPDockSettings.PaneStrip.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.PaneStrip.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.PaneStrip.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.PaneStrip.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneStrip.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.PaneStrip.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneStrip.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneStrip.Lines3D = new TLines3D();
		Result.OLAPDockSettings.PaneStrip.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.PaneStrip.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.PaneStrip.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneStrip.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneStrip.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.PaneStrip.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.PaneStrip.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.PaneStrip.TextGap = new Padding(2, 2, 2, 2);
		// Splitter also uses (246,246,246) for both fill and border, matching MainBack's
		// background.
		Result.OLAPDockSettings.Splitter = new TSettings();
		Result.OLAPDockSettings.Splitter.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.Splitter.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.Splitter.Background = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.Splitter.BorderColor = Color.FromArgb(246, 246, 246);
		Result.OLAPDockSettings.Splitter.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.Splitter.FillType = TFillType.Solid;
		Result.OLAPDockSettings.Splitter.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.Splitter.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.Splitter.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.Splitter.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.Splitter.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.Splitter.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.Splitter.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.Splitter.Lines3D = new TLines3D();
		Result.OLAPDockSettings.Splitter.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.Splitter.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.Splitter.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.Splitter.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.Splitter.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.Splitter.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.Splitter.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.Splitter.TextGap = new Padding(2, 2, 2, 2);
		// TabActive has a four-stop grey gradient whose two middle stops share one position.
		Result.OLAPDockSettings.TabActive = new TDockPanelTabSettings();
		Result.OLAPDockSettings.TabActive.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.TabActive.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.TabActive.AllowHyphernation = false;
		Result.OLAPDockSettings.TabActive.Background = Color.FromArgb(128, 128, 128);
		Result.OLAPDockSettings.TabActive.BorderColor = Color.FromArgb(128, 128, 128);
		Result.OLAPDockSettings.TabActive.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.TabActive.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.TabActive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.TabActive.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.TabActive.Gradient.Colors = new Color[] {
						Color.FromArgb(226, 226, 226),
						Color.FromArgb(201, 201, 201),
						Color.FromArgb(176, 176, 176),
						Color.FromArgb(200, 200, 200)};
		// Both middle positions are 0.517094, so the colour steps straight from (201,201,201) to
		// (176,176,176) there.
		Result.OLAPDockSettings.TabActive.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.517094F))),
						(((float)(0.517094F))),
						((float)(1F))};
		Result.OLAPDockSettings.TabActive.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.TabActive.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.TabActive.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabActive.Lines3D = new TLines3D();
		Result.OLAPDockSettings.TabActive.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.TabActive.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.TabActive.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.TabActive.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabActive.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.TabActive.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.TabActive.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabActive.TextGap = new Padding(2, 2, 2, 2);
		// TabInactive is transparent in background and border, so only its text, drawn with opaque
		// black ForeColor, stands out.
		Result.OLAPDockSettings.TabInactive = new TDockPanelTabSettings();
		Result.OLAPDockSettings.TabInactive.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.TabInactive.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.TabInactive.AllowHyphernation = false;
		// Alpha 0 on both colours means an inactive tab paints no visible fill or outline.
		Result.OLAPDockSettings.TabInactive.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.TabInactive.BorderColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.TabInactive.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPDockSettings.TabInactive.FillType = TFillType.Solid;
		Result.OLAPDockSettings.TabInactive.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.TabInactive.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.TabInactive.Gradient.Colors = new Color[] {
						Color.FromArgb(249, 252, 253),
						Color.FromArgb(211, 220, 233)};
		Result.OLAPDockSettings.TabInactive.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabInactive.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.TabInactive.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.TabInactive.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabInactive.Lines3D = new TLines3D();
		Result.OLAPDockSettings.TabInactive.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.TabInactive.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.TabInactive.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.TabInactive.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabInactive.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.TabInactive.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.TabInactive.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.TabInactive.TextGap = new Padding(2, 2, 2, 2);
		// ToolButton is a TDockPanelHideButtonSettings with a four-stop gradient and rounded top
		// corners only.
		Result.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings();
		Result.OLAPDockSettings.ToolButton.AlignLine = StringAlignment.Center;
		Result.OLAPDockSettings.ToolButton.AlignText = StringAlignment.Center;
		Result.OLAPDockSettings.ToolButton.Background = Color.FromArgb(211, 220, 233);
		Result.OLAPDockSettings.ToolButton.BorderColor = Color.FromArgb(128, 128, 128);
		// Padding(1,1,1,2) reduces left, top and right by 1 and the bottom by 2.
		Result.OLAPDockSettings.ToolButton.Decreases = new Padding(1, 1, 1, 2);
		Result.OLAPDockSettings.ToolButton.FillType = TFillType.Gradient;
		Result.OLAPDockSettings.ToolButton.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPDockSettings.ToolButton.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPDockSettings.ToolButton.Gradient.Colors = new Color[] {
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(239, 239, 239),
						Color.FromArgb(231, 227, 222),
						Color.FromArgb(247, 243, 239)};
		// Both middle stops are at 0.4444444, which gives a hard step from (239,239,239) to
		// (231,227,222).
		Result.OLAPDockSettings.ToolButton.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.4444444F))),
						(((float)(0.4444444F))),
						((float)(1F))};
		Result.OLAPDockSettings.ToolButton.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.ToolButton.InnerLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.ToolButton.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.ToolButton.Lines3D = new TLines3D();
		Result.OLAPDockSettings.ToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPDockSettings.ToolButton.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPDockSettings.ToolButton.OutingLight.Offset = new Point(0, 0);
		Result.OLAPDockSettings.ToolButton.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// Only LeftTop and RightTop are set, to 5. The bottom corners keep whatever radius the new
		// TDockPanelHideButtonSettings starts with.
		Result.OLAPDockSettings.ToolButton.Radiuses.LeftTop = 5;
		Result.OLAPDockSettings.ToolButton.Radiuses.RightTop = 5;
		Result.OLAPDockSettings.ToolButton.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPDockSettings.ToolButton.Shadow.Offset = new Point(0, 0);
		Result.OLAPDockSettings.ToolButton.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPDockSettings.ToolButton.TextGap = new Padding(2, 2, 2, 2);
		// The grid-level flags AutoScrollBars, AutoSizeCellsMode, DragColor, DrillingHotKeys,
		// LineColor and SmoothScroll are assigned directly on OLAPGridSettings. That object itself
		// is not replaced.
		Result.OLAPGridSettings.AutoScrollBars = true;
		// AutoSizeCellsMode None is stored as is. What the grid does with it is decided elsewhere.
		Result.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.None;
		Result.OLAPGridSettings.Background = Color.FromArgb(246, 246, 246);
		Result.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
		// CellLevel, CellMember and CellMemberTotal each get a new TSettings and a 9-point bold
		// font, against 8.25 regular for most other settings.
		Result.OLAPGridSettings.CellLevel = new TSettings();
		Result.OLAPGridSettings.CellLevel.Background = Color.FromArgb(255, 255, 255);
		Result.OLAPGridSettings.CellLevel.BorderColor = Color.FromArgb(128, 128, 128);
		Result.OLAPGridSettings.CellLevel.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPGridSettings.CellLevel.FillType = TFillType.Gradient;
		// This three-argument Font constructor measures its size in points and uses the default
		// character set, unlike the five-argument calls elsewhere that pass one explicitly.
		Result.OLAPGridSettings.CellLevel.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
		Result.OLAPGridSettings.CellLevel.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPGridSettings.CellLevel.Gradient.Colors = new Color[] {
						Color.FromArgb(226, 226, 226),
						Color.FromArgb(201, 201, 201),
						Color.FromArgb(176, 176, 176),
						Color.FromArgb(200, 200, 200)};
		// 0.4764957 and 0.4786325 are 0.0021368 apart, so the shift from (201,201,201) to
		// (176,176,176) is almost immediate.
		Result.OLAPGridSettings.CellLevel.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.4764957F))),
						(((float)(0.4786325F))),
						((float)(1F))};
		Result.OLAPGridSettings.CellLevel.InnerLight.Colors = new Color[] {
						Color.FromArgb(100, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.CellLevel.InnerLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellLevel.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// WidthPixel 4 gives CellLevel a wider inner light than the 1-pixel ones in the dock
		// captions. It starts at alpha 100, about 0.39 opacity.
		Result.OLAPGridSettings.CellLevel.InnerLight.WidthPixel = 4;
		Result.OLAPGridSettings.CellLevel.Lines3D = new TLines3D();
		Result.OLAPGridSettings.CellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.CellLevel.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.CellLevel.OutingLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellLevel.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellLevel.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPGridSettings.CellLevel.Shadow.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellLevel.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellLevel.TextGap = new Padding(2, 2, 2, 2);
		// CellMember fills solid (240,241,240). Its stored gradient differs from the background
		// and is not the active fill while FillType stays Solid.
		Result.OLAPGridSettings.CellMember = new TSettings();
		Result.OLAPGridSettings.CellMember.Background = Color.FromArgb(240, 241, 240);
		Result.OLAPGridSettings.CellMember.BorderColor = Color.FromArgb(172, 168, 153);
		Result.OLAPGridSettings.CellMember.Decreases = new Padding(0, 0, 0, 0);
		// With FillType Solid, the Gradient colours below do not decide this cell's fill.
		Result.OLAPGridSettings.CellMember.FillType = TFillType.Solid;
		Result.OLAPGridSettings.CellMember.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
		Result.OLAPGridSettings.CellMember.ForeColor = Color.FromArgb(0, 0, 0);
		// The gradient ends at opaque (255,0,0). It is stored but not selected by the current fill
		// type.
		Result.OLAPGridSettings.CellMember.Gradient.Colors = new Color[] {
						Color.FromArgb(227, 239, 255),
						Color.FromArgb(255, 0, 0)};
		Result.OLAPGridSettings.CellMember.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellMember.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.CellMember.InnerLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellMember.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellMember.Lines3D = new TLines3D();
		Result.OLAPGridSettings.CellMember.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.CellMember.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.CellMember.OutingLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellMember.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellMember.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPGridSettings.CellMember.Shadow.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellMember.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellMember.TextGap = new Padding(2, 2, 2, 2);
		// CellMemberTotal uses a symmetric three-stop gradient and a dark inner light: alpha 30
		// black, 3 pixels wide.
		Result.OLAPGridSettings.CellMemberTotal = new TSettings();
		Result.OLAPGridSettings.CellMemberTotal.Background = Color.FromArgb(255, 255, 255);
		Result.OLAPGridSettings.CellMemberTotal.BorderColor = Color.FromArgb(173, 166, 156);
		Result.OLAPGridSettings.CellMemberTotal.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPGridSettings.CellMemberTotal.FillType = TFillType.Gradient;
		Result.OLAPGridSettings.CellMemberTotal.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
		Result.OLAPGridSettings.CellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
		// (203,203,203) is used at both ends with a lighter (240,240,240) stop near the middle.
		Result.OLAPGridSettings.CellMemberTotal.Gradient.Colors = new Color[] {
						Color.FromArgb(203, 203, 203),
						Color.FromArgb(240, 240, 240),
						Color.FromArgb(203, 203, 203)};
		Result.OLAPGridSettings.CellMemberTotal.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.4850427F))),
						((float)(1F))};
		Result.OLAPGridSettings.CellMemberTotal.InnerLight.Colors = new Color[] {
						Color.FromArgb(30, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.CellMemberTotal.InnerLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellMemberTotal.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// WidthPixel 3 combines with the alpha 30 black start colour, about 0.12 opacity.
		Result.OLAPGridSettings.CellMemberTotal.InnerLight.WidthPixel = 3;
		Result.OLAPGridSettings.CellMemberTotal.Lines3D = new TLines3D();
		Result.OLAPGridSettings.CellMemberTotal.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.CellMemberTotal.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.CellMemberTotal.OutingLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellMemberTotal.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellMemberTotal.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPGridSettings.CellMemberTotal.Shadow.Offset = new Point(0, 0);
		Result.OLAPGridSettings.CellMemberTotal.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.CellMemberTotal.TextGap = new Padding(2, 2, 2, 2);
		// DragColor is opaque blue (0,0,255). LineColor (172,168,153) matches MenuToolStrip's
		// border.
		Result.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
		// Keys.None means no key value is assigned to DrillingHotKeys.
		Result.OLAPGridSettings.DrillingHotKeys = Keys.None;
		Result.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
		// The mouse-over settings are TSettingsSelect instances, which add SelectMode to the usual
		// TSettings properties.
		Result.OLAPGridSettings.MouseOver = new TSettingsSelect();
		Result.OLAPGridSettings.MouseOver.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOver.BorderColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOver.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPGridSettings.MouseOver.FillType = TFillType.Solid;
		Result.OLAPGridSettings.MouseOver.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPGridSettings.MouseOver.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOver.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPGridSettings.MouseOver.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOver.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.MouseOver.InnerLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOver.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOver.Lines3D = new TLines3D();
		Result.OLAPGridSettings.MouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOver.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.MouseOver.OutingLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOver.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOver.SelectMode = TSelectMode.Default;
		Result.OLAPGridSettings.MouseOver.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPGridSettings.MouseOver.Shadow.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOver.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOver.TextGap = new Padding(2, 2, 2, 2);
		// MouseOverCellLevel has a four-stop gradient, an opaque orange-toned inner light and
		// asymmetric Decreases.
		Result.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect();
		Result.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
		Result.OLAPGridSettings.MouseOverCellLevel.Background = Color.FromArgb(255, 238, 194);
		Result.OLAPGridSettings.MouseOverCellLevel.BorderColor = Color.FromArgb(119, 136, 153);
		// Padding(1,0,1,2) reduces left and right by 1, leaves the top alone and reduces the
		// bottom by 2.
		Result.OLAPGridSettings.MouseOverCellLevel.Decreases = new Padding(1, 0, 1, 2);
		Result.OLAPGridSettings.MouseOverCellLevel.FillType = TFillType.Gradient;
		Result.OLAPGridSettings.MouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPGridSettings.MouseOverCellLevel.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new Color[] {
						Color.FromArgb(236, 236, 236),
						Color.FromArgb(145, 145, 145),
						Color.FromArgb(120, 120, 120),
						Color.FromArgb(185, 185, 185)};
		Result.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.5128205F))),
						(((float)(0.5149572F))),
						((float)(1F))};
		// The inner light starts with an opaque colour (255,192,128) and fades to fully
		// transparent. No WidthPixel is set, so the default width applies.
		Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new Color[] {
						Color.FromArgb(255, 192, 128),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellLevel.Lines3D = new TLines3D();
		Result.OLAPGridSettings.MouseOverCellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellLevel.SelectMode = TSelectMode.SelectedRetangle;
		Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellLevel.TextGap = new Padding(2, 2, 2, 2);
		// MouseOverCellMember has a symmetric three-stop gradient and a faint grey inner light of
		// alpha 80, about 0.31 opacity.
		Result.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect();
		Result.OLAPGridSettings.MouseOverCellMember.Background = Color.FromArgb(245, 245, 245);
		Result.OLAPGridSettings.MouseOverCellMember.BorderColor = Color.FromArgb(128, 128, 128);
		Result.OLAPGridSettings.MouseOverCellMember.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPGridSettings.MouseOverCellMember.FillType = TFillType.Gradient;
		Result.OLAPGridSettings.MouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPGridSettings.MouseOverCellMember.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new Color[] {
						Color.FromArgb(210, 210, 210),
						Color.FromArgb(240, 240, 240),
						Color.FromArgb(210, 210, 210)};
		Result.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.5042735F))),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new Color[] {
						Color.FromArgb(80, 146, 146, 146),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellMember.Lines3D = new TLines3D();
		Result.OLAPGridSettings.MouseOverCellMember.Outer = Color.FromArgb(0, 255, 255, 255);
		// The outer light's first colour has RGB (146,146,146) but alpha 0, so both of its stops
		// are transparent.
		Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 146, 146, 146),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellMember.SelectMode = TSelectMode.SelectedRetangle;
		Result.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new Point(0, 0);
		Result.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPGridSettings.MouseOverCellMember.TextGap = new Padding(2, 2, 2, 2);
		// SmoothScroll false is the last grid-level value. After it come the pivot appearance
		// settings.
		Result.OLAPGridSettings.SmoothScroll = false;
		// ModificatorContainer gets inset Decreases, rounded corners of radius 3 and a 4-pixel
		// inner light.
		Result.OLAPPivotAppearance.ModificatorContainer = new TSettings();
		Result.OLAPPivotAppearance.ModificatorContainer.Background = Color.FromArgb(255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorContainer.BorderColor = Color.FromArgb(212, 208, 200);
		// Padding(5,1,5,1) reduces left and right by 5 and top and bottom by 1.
		Result.OLAPPivotAppearance.ModificatorContainer.Decreases = new Padding(5, 1, 5, 1);
		Result.OLAPPivotAppearance.ModificatorContainer.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.ModificatorContainer.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ModificatorContainer.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPPivotAppearance.ModificatorContainer.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.ModificatorContainer.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// The inner light starts at alpha 50 (about 0.2 opacity) grey and ends at transparent
		// white.
		Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Colors = new Color[] {
						Color.FromArgb(50, 146, 146, 146),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.WidthPixel = 4;
		Result.OLAPPivotAppearance.ModificatorContainer.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.ModificatorContainer.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// All four corners are set to radius 3.
		Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.LeftBottom = 3;
		Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.LeftTop = 3;
		Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.RightBottom = 3;
		Result.OLAPPivotAppearance.ModificatorContainer.Radiuses.RightTop = 3;
		Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorContainer.TextGap = new Padding(2, 2, 2, 2);
		// ModificatorContainers, the plural setting, is separate from ModificatorContainer above.
		// It uses a two-stop gradient from (220,223,220) to white.
		Result.OLAPPivotAppearance.ModificatorContainers = new TSettings();
		Result.OLAPPivotAppearance.ModificatorContainers.Background = Color.FromArgb(225, 218, 203);
		Result.OLAPPivotAppearance.ModificatorContainers.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPPivotAppearance.ModificatorContainers.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPPivotAppearance.ModificatorContainers.FillType = TFillType.Gradient;
		Result.OLAPPivotAppearance.ModificatorContainers.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ModificatorContainers.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPPivotAppearance.ModificatorContainers.Gradient.Colors = new Color[] {
						Color.FromArgb(220, 223, 220),
						Color.FromArgb(255, 255, 255)};
		Result.OLAPPivotAppearance.ModificatorContainers.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorContainers.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.ModificatorContainers.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorContainers.TextGap = new Padding(2, 2, 2, 2);
		// ModificatorCustom has a transparent background but an opaque (220,220,220) border, with
		// Decreases of 1 on each edge.
		Result.OLAPPivotAppearance.ModificatorCustom = new TSettings();
		Result.OLAPPivotAppearance.ModificatorCustom.AlignLine = StringAlignment.Center;
		Result.OLAPPivotAppearance.ModificatorCustom.AllowHyphernation = false;
		Result.OLAPPivotAppearance.ModificatorCustom.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorCustom.BorderColor = Color.FromArgb(220, 220, 220);
		Result.OLAPPivotAppearance.ModificatorCustom.Decreases = new Padding(1, 1, 1, 1);
		Result.OLAPPivotAppearance.ModificatorCustom.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.ModificatorCustom.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ModificatorCustom.ForeColor = Color.FromArgb(0, 0, 0);
		// The gradient fades from opaque (147,187,231) to transparent white, though FillType is
		// Solid here.
		Result.OLAPPivotAppearance.ModificatorCustom.Gradient.Colors = new Color[] {
						Color.FromArgb(147, 187, 231),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.ModificatorCustom.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorCustom.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.ModificatorCustom.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorCustom.TextGap = new Padding(2, 2, 2, 2);
		// ModificatorItem's background, border and text colour are all transparent, and Decreases
		// is 2 on every side.
		Result.OLAPPivotAppearance.ModificatorItem = new TSettings();
		Result.OLAPPivotAppearance.ModificatorItem.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorItem.BorderColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorItem.Decreases = new Padding(2, 2, 2, 2);
		Result.OLAPPivotAppearance.ModificatorItem.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.ModificatorItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ModificatorItem.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorItem.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.ModificatorItem.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorItem.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.ModificatorItem.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorItem.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ModificatorItem.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ModificatorItem.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ModificatorItem.TextGap = new Padding(2, 2, 2, 2);
		// PivotHierarchyItem's gradient lists its colours in a different order from
		// PivotMeasureItem's. Its two middle positions are the same.
		Result.OLAPPivotAppearance.PivotHierarchyItem = new TSettings();
		Result.OLAPPivotAppearance.PivotHierarchyItem.AlignLine = StringAlignment.Center;
		Result.OLAPPivotAppearance.PivotHierarchyItem.AllowHyphernation = false;
		Result.OLAPPivotAppearance.PivotHierarchyItem.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPPivotAppearance.PivotHierarchyItem.BorderColor = Color.FromArgb(173, 166, 156);
		Result.OLAPPivotAppearance.PivotHierarchyItem.Decreases = new Padding(1, 1, 2, 1);
		Result.OLAPPivotAppearance.PivotHierarchyItem.FillType = TFillType.Gradient;
		Result.OLAPPivotAppearance.PivotHierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.PivotHierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
		// At the shared position 0.4444444, the colour jumps from (231,227,222) to (239,239,239).
		Result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Colors = new Color[] {
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(231, 227, 222),
						Color.FromArgb(239, 239, 239),
						Color.FromArgb(247, 243, 239)};
		Result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.4444444F)),
						((float)(0.4444444F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotHierarchyItem.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.PivotHierarchyItem.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotHierarchyItem.TextGap = new Padding(2, 2, 2, 2);
		// PivotList uses a solid (245,245,255) background with grey text (192,192,192).
		Result.OLAPPivotAppearance.PivotList = new TSettings();
		Result.OLAPPivotAppearance.PivotList.AlignLine = StringAlignment.Center;
		Result.OLAPPivotAppearance.PivotList.AlignText = StringAlignment.Center;
		Result.OLAPPivotAppearance.PivotList.Background = Color.FromArgb(245, 245, 255);
		Result.OLAPPivotAppearance.PivotList.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPPivotAppearance.PivotList.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPPivotAppearance.PivotList.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.PivotList.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		// ForeColor (192,192,192) is opaque mid-grey, not black as on most settings here.
		Result.OLAPPivotAppearance.PivotList.ForeColor = Color.FromArgb(192, 192, 192);
		Result.OLAPPivotAppearance.PivotList.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.PivotList.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotList.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotList.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotList.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotList.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.PivotList.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.PivotList.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotList.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotList.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// PivotList's shadow is set to FromArgb(0,0,0,0), not Color.Empty. Its ARGB value is the
		// same, but IsEmpty is false.
		Result.OLAPPivotAppearance.PivotList.Shadow.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotList.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotList.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotList.TextGap = new Padding(2, 2, 2, 2);
		// PivotMeasure has the richest gradient in this method, six stops, along with an
		// underlined font and a centred image.
		Result.OLAPPivotAppearance.PivotMeasure = new TSettings();
		Result.OLAPPivotAppearance.PivotMeasure.AllowHyphernation = false;
		Result.OLAPPivotAppearance.PivotMeasure.Background = Color.FromArgb(233, 235, 255);
		Result.OLAPPivotAppearance.PivotMeasure.BorderColor = Color.FromArgb(175, 173, 162);
		Result.OLAPPivotAppearance.PivotMeasure.Decreases = new Padding(1, 2, 1, 0);
		Result.OLAPPivotAppearance.PivotMeasure.FillType = TFillType.Gradient;
		// This Font overload sets FontStyle.Underline and takes the size in points.
		Result.OLAPPivotAppearance.PivotMeasure.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Underline);
		Result.OLAPPivotAppearance.PivotMeasure.ForeColor = Color.FromArgb(64, 64, 64);
		// There are six colours here, and the Positions array below has exactly six entries to
		// match.
		Result.OLAPPivotAppearance.PivotMeasure.Gradient.Colors = new Color[] {
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(239, 239, 239),
						Color.FromArgb(231, 227, 222),
						Color.FromArgb(247, 243, 239),
						Color.FromArgb(247, 243, 239)};
		// 0.02350427 puts the second white stop about 2.4 pixels into a 100-pixel span. 0.4722222
		// appears twice, which makes a hard step, and 0.9337607 falls at about 93.4.
		Result.OLAPPivotAppearance.PivotMeasure.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.02350427F))),
						(((float)(0.4722222F))),
						(((float)(0.4722222F))),
						(((float)(0.9337607F))),
						((float)(1F))};
		// ImagePosition Center is set here, and PivotMeasureGroup below uses Right.
		Result.OLAPPivotAppearance.PivotMeasure.ImagePosition = TImagePosition.Center;
		Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Colors = new Color[] {
						Color.FromArgb(110, 255, 255, 255),
						Color.FromArgb(0, 0, 0, 0)};
		// InnerLight.Offset (2,2) is the only non-zero inner-light offset in this method. It is
		// paired with WidthPixel 3 and alpha 110.
		Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Offset = new Point(2, 2);
		Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasure.InnerLight.WidthPixel = 3;
		Result.OLAPPivotAppearance.PivotMeasure.Lines3D = new TLines3D();
		// Outer has RGB (153,191,233) but alpha 0, so the colour is kept but not visible.
		Result.OLAPPivotAppearance.PivotMeasure.Outer = Color.FromArgb(0, 153, 191, 233);
		Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasure.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.PivotMeasure.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasure.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasure.TextGap = new Padding(2, 2, 2, 2);
		// PivotMeasureGroup gives its outer light a width of 4 pixels with alpha 29 grey, about
		// 0.11 opacity.
		Result.OLAPPivotAppearance.PivotMeasureGroup = new TSettings();
		Result.OLAPPivotAppearance.PivotMeasureGroup.Background = Color.FromArgb(230, 230, 230);
		Result.OLAPPivotAppearance.PivotMeasureGroup.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPPivotAppearance.PivotMeasureGroup.Decreases = new Padding(1, 1, 1, 1);
		Result.OLAPPivotAppearance.PivotMeasureGroup.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.PivotMeasureGroup.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.PivotMeasureGroup.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 0, 0),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// ImagePosition Right differs from PivotMeasure's Center.
		Result.OLAPPivotAppearance.PivotMeasureGroup.ImagePosition = TImagePosition.Right;
		Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureGroup.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.PivotMeasureGroup.Outer = Color.FromArgb(0, 255, 255, 255);
		// Alpha 29 grey fades to transparent. It is paired with OutingLight.WidthPixel 4, set a
		// few lines below.
		Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Colors = new Color[] {
						Color.FromArgb(29, 146, 146, 146),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// This is the only OutingLight.WidthPixel of 4. The others set in this method are 1 or 2.
		Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.WidthPixel = 4;
		Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureGroup.TextGap = new Padding(2, 2, 2, 2);
		// PivotMeasureGroupCreator uses a slate-toned ForeColor (112,128,144) and rounds only its
		// bottom corners.
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator = new TSettings();
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignLine = StringAlignment.Center;
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignText = StringAlignment.Center;
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AllowHyphernation = false;
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Background = Color.FromArgb(246, 246, 246);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.BorderColor = Color.FromArgb(212, 208, 200);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.ForeColor = Color.FromArgb(112, 128, 144);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// Only the bottom corners are set, to 4. The top corners keep whatever the new TSettings
		// starts with.
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.LeftBottom = 4;
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.RightBottom = 4;
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureGroupCreator.TextGap = new Padding(2, 2, 2, 2);
		// PivotMeasureItem's gradient is close to ToolButton's, but its middle stops are 0.0021367
		// apart rather than equal.
		Result.OLAPPivotAppearance.PivotMeasureItem = new TSettings();
		Result.OLAPPivotAppearance.PivotMeasureItem.AlignLine = StringAlignment.Center;
		Result.OLAPPivotAppearance.PivotMeasureItem.AllowHyphernation = false;
		Result.OLAPPivotAppearance.PivotMeasureItem.Background = Color.FromArgb(236, 233, 216);
		Result.OLAPPivotAppearance.PivotMeasureItem.BorderColor = Color.FromArgb(173, 166, 156);
		Result.OLAPPivotAppearance.PivotMeasureItem.Decreases = new Padding(1, 1, 2, 1);
		Result.OLAPPivotAppearance.PivotMeasureItem.FillType = TFillType.Gradient;
		Result.OLAPPivotAppearance.PivotMeasureItem.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.PivotMeasureItem.ForeColor = Color.FromArgb(0, 0, 0);
		Result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Colors = new Color[] {
						Color.FromArgb(255, 255, 255),
						Color.FromArgb(239, 239, 239),
						Color.FromArgb(231, 227, 222),
						Color.FromArgb(247, 243, 239)};
		Result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.4615385F)),
						((float)(0.4636752F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureItem.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.PivotMeasureItem.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// Only the bottom corners are rounded, with radius 7. ViewNearMouse below uses the same
		// values.
		Result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.LeftBottom = 7;
		Result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.RightBottom = 7;
		Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.PivotMeasureItem.TextGap = new Padding(2, 2, 2, 2);
		// ShowDragDropTarget is true and TreeQuickSearch is false. Both are plain flags on the
		// pivot appearance.
		Result.OLAPPivotAppearance.ShowDragDropTarget = true;
		Result.OLAPPivotAppearance.TreeQuickSearch = false;
		// ViewDestinationDrag is edited in place and not replaced, so it must already exist on
		// OLAPPivotAppearance.
		Result.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(200, 200, 200);
		// The border is alpha 80 (about 0.31 opacity) orange-toned, while Outer below is opaque
		// (255,128,0).
		Result.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(80, 255, 192, 128);
		Result.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(0, 0, 0, 0);
		Result.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.Solid;
		Result.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] {
						Color.FromArgb(0, 255, 255, 255),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] {
						Color.FromArgb(70, 146, 146, 146),
						Color.FromArgb(0, 255, 255, 255)};
		Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// InnerLight.WidthPixel 10 is the widest in this method. It starts from alpha 70 grey.
		Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
		Result.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
		// This is the only Outer colour in this method with full alpha. Every other Outer has
		// alpha 0.
		Result.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(255, 128, 0);
		Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.SelectedRetangle;
		Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);
		// ViewNearMouse is also edited in place. It gets a four-stop gradient with a hard step and
		// rounded bottom corners.
		Result.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(128, 128, 128);
		Result.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(132, 175, 231);
		Result.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 2, 1);
		Result.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.Gradient;
		Result.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] {
						Color.FromArgb(230, 230, 255),
						Color.FromArgb(239, 239, 255),
						Color.FromArgb(206, 219, 255),
						Color.FromArgb(230, 230, 255)};
		Result.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] {
						((float)(0F)),
						((float)(0.4230769F)),
						((float)(0.4230769F)),
						((float)(1F))};
		// The inner light's first colour has alpha 0, so both stops are transparent despite the
		// blue RGB values.
		Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 73, 133, 235),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
		Result.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
		Result.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.SelectedRetangle;
		Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);
		// ViewSeriesUnderMouse, edited in place, has a five-stop gradient, all corners rounded to
		// 4 and SelectMode SelectedRetangle.
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(173, 195, 255);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(1, 2, 1, 0);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.Gradient;
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] {
						Color.FromArgb(247, 247, 255),
						Color.FromArgb(239, 239, 255),
						Color.FromArgb(206, 219, 255),
						Color.FromArgb(247, 247, 255),
						Color.FromArgb(247, 247, 255)};
		// The five positions pair with five colours. 0.4935897 and 0.4957265 are 0.0021368 apart,
		// and 0.991453 puts the fourth stop at about 99.1 of a 100-unit span.
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] {
						((float)(0F)),
						(((float)(0.4935897F))),
						(((float)(0.4957265F))),
						(((float)(0.991453F))),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] {
						Color.FromArgb(0, 0, 0, 0),
						Color.FromArgb(0, 0, 0, 0)};
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		// All four corners are set to 4, unlike ViewNearMouse, which rounds only its bottom
		// corners.
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftBottom = 4;
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftTop = 4;
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightBottom = 4;
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightTop = 4;
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.SelectedRetangle;
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] {
						Color.Empty,
						Color.Empty};
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] {
						((float)(0F)),
						((float)(1F))};
		Result.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);
		// SetSelectAndFocused is called only after every property is assigned, so whatever it
		// reads or changes on Result sees the finished skin. Any of its changes would be
		// overwritten if it ran before assignments to the same properties.
		this.SetSelectAndFocused(Result);
		// The object that was modified in place is returned. It is the same reference that
		// base.GetSettings supplied.
		return Result;
	}
  }
}
