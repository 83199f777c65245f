/*
 * Builds the DarkBlue appearance preset for the OLAP chart. A single method takes the settings
 * object that GetSettings returns for the chart and overwrites dozens of nested style groups with
 * fixed colors, fonts, paddings, gradient stops, light widths and corner radii. It then passes the
 * filled object to SetSelectAndFocused and returns it. Most groups are first replaced with newly
 * constructed settings objects. Five are edited in place and keep any value GetSettings left for
 * properties not written here. Groups never read each other, and there is no branching, so only
 * the final call depends on order.
 */
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
   #region TSkinFactoryChart 

   //-------------------------------------------------------------------
   // DarkBlue
   //-------------------------------------------------------------------
   internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChart, TSettingsFullChart>
   {
      /// <summary>
      /// Fills and returns the DarkBlue settings for the chart passed in. NoInlining stops the JIT
      /// from folding this very long body into a caller, so it always runs as a call of its own and
      /// shows as its own frame in stack traces. The chart is used only as the argument to
      /// GetSettings, and everything after that writes into the returned object. The result leaves
      /// through the TSettingsAll return type, so the TSettingsFullChart value must be convertible
      /// to it.
      /// </summary>
      [MethodImpl(MethodImplOptions.NoInlining)]
      TSettingsAll CHARTCreateSettingsDarkBlue(TOLAPChart AGrid)
      {
         // Every later statement writes into this object, so GetSettings alone decides whether the
         // preset changes the chart's live appearance or a separate instance.
         // ViewToolItemUnderMouse, MouseOverView, ViewDestinationDrag, ViewNearMouse and
         // ViewSeriesUnderMouse are written without being constructed first. The object returned
         // here must therefore already hold those members ready for writing.
         TSettingsFullChart LSettings = GetSettings(AGrid);

         // Replacing the group with a new TSettings before filling it discards whatever
         // GetSettings put there. Properties this method never writes for the group, such as
         // Radiuses or AlignText, therefore come from the TSettings constructor. Any write for
         // this group placed above this assignment would be lost when the new object replaces the
         // old one. The same holds for every group that opens with a new instance.
         LSettings.OLAPControlSettings.AdditionalButtonHide = new TSettings();
         // The four-argument Color.FromArgb takes alpha first, so alpha 0 makes this background
         // and the border below fully transparent while still recording an RGB value. The
         // three-argument form, as in the ForeColor below, implies alpha 255 and is opaque.
         // Swapping one form for the other therefore changes visibility, not just shade.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Background = Color.FromArgb(0, 236, 233, 216);
         LSettings.OLAPControlSettings.AdditionalButtonHide.BorderColor = Color.FromArgb(0, 212, 208, 200);
         LSettings.OLAPControlSettings.AdditionalButtonHide.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonHide.FillType = TFillType.None;
         // Each group constructs its own Font instead of sharing one, so replacing or disposing
         // one group's font leaves every other group's font untouched. The arguments are the
         // family, a size of 8.25 in points, regular style and a GDI character-set byte. Changing
         // the size here changes text measurement for this group only.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.AdditionalButtonHide.ForeColor = Color.FromArgb(0, 0, 0);
         // Writing Gradient.Colors straight after construction needs the new TSettings to already
         // hold a usable Gradient member. InnerLight, OutingLight and Shadow below are written the
         // same way. Both stops here are white with alpha 0, and FillType above is None.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         // Positions gives one fraction for each entry of Colors, so two colors take two
         // positions, running from 0 to 1. Every Colors/Positions pair in this method has equal
         // lengths, starts at 0, ends at 1 and never decreases. Adding a stop to Colors without a
         // matching entry here would break that shape.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Gradient.Positions = new float[] {
         0F,
         1F};
         // InnerLight gets transparent black at both ends. This group leaves WidthPixel at the
         // value the TSettings constructor gave it, because only some groups further down set a
         // width.
         LSettings.OLAPControlSettings.AdditionalButtonHide.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.AdditionalButtonHide.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonHide.InnerLight.Positions = new float[] {
         0F,
         1F};
         // A fresh TLines3D replaces whatever the constructor created, so each group that assigns
         // one starts from TLines3D's own defaults. No group in this method changes a TLines3D
         // property afterwards.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Lines3D = new TLines3D();
         // Outer is transparent white here and in nearly every group below. PivotMeasure is the
         // one group with a different RGB, and its alpha is 0 as well.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.AdditionalButtonHide.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.AdditionalButtonHide.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonHide.OutingLight.Positions = new float[] {
         0F,
         1F};
         // Shadow uses Color.Empty rather than FromArgb(0, 0, 0, 0). In System.Drawing these two
         // are not equal: Color.Empty reports IsEmpty as true, and a color built by FromArgb does
         // not. Code that tests IsEmpty therefore treats them differently. PivotList is the only
         // group below that uses the FromArgb form for its shadow colors.
         LSettings.OLAPControlSettings.AdditionalButtonHide.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.AdditionalButtonHide.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonHide.Shadow.Positions = new float[] {
         0F,
         1F};
         // A TextGap of 2 on every side is the common value in this preset. Padding's constructor
         // takes left, top, right, bottom in that order. The groups that differ are
         // PaneCaptionActive and PaneCaptionInactive at (3, 2, 3, 0), and PivotHierarchyItem and
         // PivotMeasureItem at (5, 5, 2, 2).
         LSettings.OLAPControlSettings.AdditionalButtonHide.TextGap = new Padding(2, 2, 2, 2);

         // AdditionalButtonShow receives exactly the same values as AdditionalButtonHide, but
         // through its own TSettings and its own Font. The two groups can therefore be changed
         // apart without touching each other.
         LSettings.OLAPControlSettings.AdditionalButtonShow = new TSettings();
         LSettings.OLAPControlSettings.AdditionalButtonShow.Background = Color.FromArgb(0, 236, 233, 216);
         LSettings.OLAPControlSettings.AdditionalButtonShow.BorderColor = Color.FromArgb(0, 212, 208, 200);
         LSettings.OLAPControlSettings.AdditionalButtonShow.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonShow.FillType = TFillType.None;
         LSettings.OLAPControlSettings.AdditionalButtonShow.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.AdditionalButtonShow.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonShow.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.AdditionalButtonShow.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.AdditionalButtonShow.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.AdditionalButtonShow.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonShow.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.AdditionalButtonShow.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.AdditionalButtonShow.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.AdditionalButtonShow.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.AdditionalButtonShow.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonShow.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.AdditionalButtonShow.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.AdditionalButtonShow.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.AdditionalButtonShow.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.AdditionalButtonShow.TextGap = new Padding(2, 2, 2, 2);

         // Control is the first group with opaque colors. The three-argument FromArgb calls give
         // alpha 255, so its background (236, 233, 216) and border (212, 208, 200) are solid. The
         // two button groups above store the same RGB values at alpha 0.
         LSettings.OLAPControlSettings.Control = new TSettings();
         LSettings.OLAPControlSettings.Control.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPControlSettings.Control.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPControlSettings.Control.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.Control.FillType = TFillType.None;
         LSettings.OLAPControlSettings.Control.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.Control.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.Control.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.Control.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.Control.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.Control.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.Control.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.Control.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.Control.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.Control.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.Control.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.Control.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.Control.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.Control.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.Control.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.Control.TextGap = new Padding(2, 2, 2, 2);

         // MenuToolButton sets both background and border to transparent black and keeps FillType
         // at None. Its only opaque value is the black ForeColor.
         LSettings.OLAPControlSettings.MenuToolButton = new TSettings();
         LSettings.OLAPControlSettings.MenuToolButton.Background = Color.FromArgb(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.FillType = TFillType.None;
         LSettings.OLAPControlSettings.MenuToolButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.MenuToolButton.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.MenuToolButton.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolButton.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolButton.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolButton.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.MenuToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolButton.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolButton.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolButton.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.MenuToolButton.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolButton.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolButton.TextGap = new Padding(2, 2, 2, 2);

         // MenuToolDropDown is the first group here whose FillType asks for a gradient. Its two
         // opaque stops run from (228, 233, 241) to (165, 204, 255). The border (117, 164, 240) is
         // the same value MenuToolStrip uses as its border and as its third gradient stop.
         LSettings.OLAPControlSettings.MenuToolDropDown = new TSettings();
         LSettings.OLAPControlSettings.MenuToolDropDown.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPControlSettings.MenuToolDropDown.BorderColor = Color.FromArgb(117, 164, 240);
         LSettings.OLAPControlSettings.MenuToolDropDown.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolDropDown.FillType = TFillType.Gradient;
         LSettings.OLAPControlSettings.MenuToolDropDown.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.MenuToolDropDown.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolDropDown.Gradient.Colors = new Color[] {
         Color.FromArgb(228, 233, 241),
         Color.FromArgb(165, 204, 255)};
         LSettings.OLAPControlSettings.MenuToolDropDown.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolDropDown.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolDropDown.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolDropDown.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolDropDown.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.MenuToolDropDown.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolDropDown.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolDropDown.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolDropDown.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolDropDown.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.MenuToolDropDown.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolDropDown.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolDropDown.TextGap = new Padding(2, 2, 2, 2);

         // MenuToolItem repeats the pattern of the additional buttons: alpha-0 background and
         // border in the Control colors, FillType None and opaque black text.
         LSettings.OLAPControlSettings.MenuToolItem = new TSettings();
         LSettings.OLAPControlSettings.MenuToolItem.Background = Color.FromArgb(0, 236, 233, 216);
         LSettings.OLAPControlSettings.MenuToolItem.BorderColor = Color.FromArgb(0, 212, 208, 200);
         LSettings.OLAPControlSettings.MenuToolItem.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolItem.FillType = TFillType.None;
         LSettings.OLAPControlSettings.MenuToolItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.MenuToolItem.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolItem.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.MenuToolItem.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItem.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolItem.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolItem.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItem.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.MenuToolItem.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolItem.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolItem.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolItem.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItem.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.MenuToolItem.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolItem.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItem.TextGap = new Padding(2, 2, 2, 2);

         // MenuToolItemForImage pairs an opaque blue border (126, 169, 241) with a transparent
         // background. Its ForeColor has alpha 0, unlike the opaque black text of the neighbouring
         // menu groups.
         LSettings.OLAPControlSettings.MenuToolItemForImage = new TSettings();
         LSettings.OLAPControlSettings.MenuToolItemForImage.Background = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
         LSettings.OLAPControlSettings.MenuToolItemForImage.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolItemForImage.FillType = TFillType.None;
         LSettings.OLAPControlSettings.MenuToolItemForImage.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.MenuToolItemForImage.ForeColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolItemForImage.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.MenuToolItemForImage.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItemForImage.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolItemForImage.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolItemForImage.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItemForImage.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.MenuToolItemForImage.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolItemForImage.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolItemForImage.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolItemForImage.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItemForImage.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.MenuToolItemForImage.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolItemForImage.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolItemForImage.TextGap = new Padding(2, 2, 2, 2);

         // MenuToolStrip is a four-stop gradient. It starts light at (241, 247, 254) and reaches
         // (148, 184, 243) at the first middle position. It then jumps almost at once to the
         // deeper (117, 164, 240) and eases to (179, 204, 247) at the end.
         LSettings.OLAPControlSettings.MenuToolStrip = new TSettings();
         LSettings.OLAPControlSettings.MenuToolStrip.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPControlSettings.MenuToolStrip.BorderColor = Color.FromArgb(117, 164, 240);
         LSettings.OLAPControlSettings.MenuToolStrip.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolStrip.FillType = TFillType.Gradient;
         LSettings.OLAPControlSettings.MenuToolStrip.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.MenuToolStrip.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.MenuToolStrip.Gradient.Colors = new Color[] {
         Color.FromArgb(241, 247, 254),
         Color.FromArgb(148, 184, 243),
         Color.FromArgb(117, 164, 240),
         Color.FromArgb(179, 204, 247)};
         // The two middle positions differ by only 0.0021367. Read as fractions of the filled
         // extent, they sit about 0.2 pixels apart on a 100-pixel strip, so the color change is
         // effectively a hard step. ZoomLabel and PaneCaptionInactive use the same gap. The stops
         // must stay in ascending order.
         LSettings.OLAPControlSettings.MenuToolStrip.Gradient.Positions = new float[] {
         0F,
         0.4786325F,
         0.4807692F,
         1F};
         LSettings.OLAPControlSettings.MenuToolStrip.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolStrip.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolStrip.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolStrip.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.MenuToolStrip.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.MenuToolStrip.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.MenuToolStrip.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolStrip.OutingLight.Positions = new float[] {
         0F,
         1F};
         // Only the bottom-right corner of the strip gets a radius, 7. The other three corners
         // keep the constructor's Radiuses, because this group was replaced by a new object above.
         LSettings.OLAPControlSettings.MenuToolStrip.Radiuses.RightBottom = 7;
         LSettings.OLAPControlSettings.MenuToolStrip.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.MenuToolStrip.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.MenuToolStrip.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.MenuToolStrip.TextGap = new Padding(2, 2, 2, 2);

         // TrackBar uses the same opaque background and border as Control, with FillType None and
         // transparent gradient stops.
         LSettings.OLAPControlSettings.TrackBar = new TSettings();
         LSettings.OLAPControlSettings.TrackBar.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPControlSettings.TrackBar.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPControlSettings.TrackBar.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.TrackBar.FillType = TFillType.None;
         LSettings.OLAPControlSettings.TrackBar.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.TrackBar.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.TrackBar.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.TrackBar.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBar.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.TrackBar.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.TrackBar.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBar.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.TrackBar.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.TrackBar.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.TrackBar.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.TrackBar.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBar.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.TrackBar.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.TrackBar.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBar.TextGap = new Padding(2, 2, 2, 2);

         // TrackBarSlider fills from light blue (173, 216, 230) to dark blue (0, 0, 139). The
         // border uses that same end color, so the outline matches the far end of the fill.
         LSettings.OLAPControlSettings.TrackBarSlider = new TSettings();
         LSettings.OLAPControlSettings.TrackBarSlider.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPControlSettings.TrackBarSlider.BorderColor = Color.FromArgb(0, 0, 139);
         LSettings.OLAPControlSettings.TrackBarSlider.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.TrackBarSlider.FillType = TFillType.Gradient;
         LSettings.OLAPControlSettings.TrackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.TrackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.TrackBarSlider.Gradient.Colors = new Color[] {
         Color.FromArgb(173, 216, 230),
         Color.FromArgb(0, 0, 139)};
         LSettings.OLAPControlSettings.TrackBarSlider.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBarSlider.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.TrackBarSlider.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.TrackBarSlider.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBarSlider.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.TrackBarSlider.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.TrackBarSlider.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.TrackBarSlider.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.TrackBarSlider.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBarSlider.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.TrackBarSlider.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.TrackBarSlider.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.TrackBarSlider.TextGap = new Padding(2, 2, 2, 2);

         // ViewToolItemUnderMouse is not replaced with a new object; this writes into the instance
         // GetSettings returned. Properties never written below, such as Radiuses and the light
         // WidthPixel values, keep whatever they held before. The preset's result for this group
         // therefore depends partly on GetSettings.
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(105, 105, 105);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.Gradient;
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         // ForeColor has alpha 0 while the background (105, 105, 105) is opaque dark gray.
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
         // The hover gradient is warm. It runs from (255, 242, 219) to (255, 206, 147) over the
         // first part, then from (255, 174, 85) to (255, 215, 155) over the rest.
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] {
         Color.FromArgb(255, 242, 219),
         Color.FromArgb(255, 206, 147),
         Color.FromArgb(255, 174, 85),
         Color.FromArgb(255, 215, 155)};
         // Both middle positions are the same value, 0.4935897. The switch from the second color
         // to the third therefore has zero width: (255, 206, 147) ends and (255, 174, 85) begins
         // at exactly the same point. The sequence still never decreases.
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] {
         0F,
         0.4935897F,
         0.4935897F,
         1F};
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] {
         0F,
         1F};
         // This is the only SelectMode written in the control section. The in-place groups in the
         // dock and pivot sections set it too, choosing between Gradient and None.
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.Gradient;
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2, 2, 2, 2);

         // ZoomFrame has a pale lavender background (239, 239, 255) and a dark gray border (169,
         // 169, 169), with FillType None. Its distinctive part is the outer light set further
         // down.
         LSettings.OLAPControlSettings.ZoomFrame = new TSettings();
         LSettings.OLAPControlSettings.ZoomFrame.Background = Color.FromArgb(239, 239, 255);
         LSettings.OLAPControlSettings.ZoomFrame.BorderColor = Color.FromArgb(169, 169, 169);
         LSettings.OLAPControlSettings.ZoomFrame.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomFrame.FillType = TFillType.None;
         LSettings.OLAPControlSettings.ZoomFrame.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.ZoomFrame.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.ZoomFrame.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomFrame.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomFrame.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomFrame.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomFrame.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomFrame.Outer = Color.FromArgb(0, 255, 255, 255);
         // The outer light starts as black at alpha 30, about 12 percent opacity (30 / 255 ≈
         // 0.118), and fades to fully transparent. This is the faintest non-zero alpha of any
         // light in the preset.
         LSettings.OLAPControlSettings.ZoomFrame.OutingLight.Colors = new Color[] {
         Color.FromArgb(30, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         // Offset (1, 1) shifts the outer light by one unit along both axes, and WidthPixel below
         // limits it to 1. ZoomLabel uses the identical trio of alpha 30, offset (1, 1) and width
         // 1.
         LSettings.OLAPControlSettings.ZoomFrame.OutingLight.Offset = new Point(1, 1);
         LSettings.OLAPControlSettings.ZoomFrame.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomFrame.OutingLight.WidthPixel = 1;
         LSettings.OLAPControlSettings.ZoomFrame.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomFrame.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomFrame.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomFrame.TextGap = new Padding(2, 2, 2, 2);

         // ZoomLabel is the only zoom group with FillType Gradient. Its opaque border (173, 195,
         // 255) is lighter than the frame's gray.
         LSettings.OLAPControlSettings.ZoomLabel = new TSettings();
         LSettings.OLAPControlSettings.ZoomLabel.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPControlSettings.ZoomLabel.BorderColor = Color.FromArgb(173, 195, 255);
         LSettings.OLAPControlSettings.ZoomLabel.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomLabel.FillType = TFillType.Gradient;
         LSettings.OLAPControlSettings.ZoomLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
         // Four stops run from (247, 247, 255) to (239, 239, 255), drop almost at once to (206,
         // 219, 255), then return to (247, 247, 255). The fill therefore ends on the color it
         // starts with.
         LSettings.OLAPControlSettings.ZoomLabel.Gradient.Colors = new Color[] {
         Color.FromArgb(247, 247, 255),
         Color.FromArgb(239, 239, 255),
         Color.FromArgb(206, 219, 255),
         Color.FromArgb(247, 247, 255)};
         // 0.465812 and 0.4679487 are 0.0021367 apart, the same gap as MenuToolStrip's middle
         // stops. This keeps a sharp step just before the midpoint.
         LSettings.OLAPControlSettings.ZoomLabel.Gradient.Positions = new float[] {
         0F,
         0.465812F,
         0.4679487F,
         1F};
         LSettings.OLAPControlSettings.ZoomLabel.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomLabel.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomLabel.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomLabel.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomLabel.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomLabel.OutingLight.Colors = new Color[] {
         Color.FromArgb(30, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomLabel.OutingLight.Offset = new Point(1, 1);
         LSettings.OLAPControlSettings.ZoomLabel.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomLabel.OutingLight.WidthPixel = 1;
         LSettings.OLAPControlSettings.ZoomLabel.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomLabel.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomLabel.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomLabel.TextGap = new Padding(2, 2, 2, 2);

         // ZoomMarker is the only group in the method with TFillType.PathGradient. It blends from
         // (224, 224, 224) to white inside a gray (128, 128, 128) border over a (220, 220, 220)
         // background.
         LSettings.OLAPControlSettings.ZoomMarker = new TSettings();
         LSettings.OLAPControlSettings.ZoomMarker.Background = Color.FromArgb(220, 220, 220);
         LSettings.OLAPControlSettings.ZoomMarker.BorderColor = Color.FromArgb(128, 128, 128);
         LSettings.OLAPControlSettings.ZoomMarker.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomMarker.FillType = TFillType.PathGradient;
         LSettings.OLAPControlSettings.ZoomMarker.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.ZoomMarker.Gradient.Colors = new Color[] {
         Color.FromArgb(224, 224, 224),
         Color.FromArgb(255, 255, 255)};
         LSettings.OLAPControlSettings.ZoomMarker.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMarker.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomMarker.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomMarker.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMarker.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomMarker.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomMarker.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomMarker.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomMarker.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMarker.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomMarker.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomMarker.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMarker.TextGap = new Padding(2, 2, 2, 2);

         // ZoomMin has an opaque dark gray background (80, 80, 80) and a border of the same RGB at
         // alpha 0. Only the background shows as a solid color.
         LSettings.OLAPControlSettings.ZoomMin = new TSettings();
         LSettings.OLAPControlSettings.ZoomMin.Background = Color.FromArgb(80, 80, 80);
         LSettings.OLAPControlSettings.ZoomMin.BorderColor = Color.FromArgb(0, 80, 80, 80);
         LSettings.OLAPControlSettings.ZoomMin.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomMin.FillType = TFillType.None;
         LSettings.OLAPControlSettings.ZoomMin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomMin.ForeColor = Color.FromArgb(0, 0, 0);
         // Three stops run dark (73, 73, 73), light (146, 146, 146) at 0.4786325, then dark again.
         // FillType above is None, so the stops are stored, but the fill type chosen for this
         // group is not Gradient.
         LSettings.OLAPControlSettings.ZoomMin.Gradient.Colors = new Color[] {
         Color.FromArgb(73, 73, 73),
         Color.FromArgb(146, 146, 146),
         Color.FromArgb(73, 73, 73)};
         LSettings.OLAPControlSettings.ZoomMin.Gradient.Positions = new float[] {
         0F,
         0.4786325F,
         1F};
         LSettings.OLAPControlSettings.ZoomMin.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomMin.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomMin.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMin.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomMin.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomMin.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         // Offset (1, 1) is set although both outer-light colors have alpha 0. ZoomNormal repeats
         // the same combination.
         LSettings.OLAPControlSettings.ZoomMin.OutingLight.Offset = new Point(1, 1);
         LSettings.OLAPControlSettings.ZoomMin.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMin.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomMin.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomMin.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomMin.TextGap = new Padding(2, 2, 2, 2);

         LSettings.OLAPControlSettings.ZoomNormal = new TSettings();
         // ZoomNormal's background has ZoomMin's RGB but alpha 100, about 39 percent opacity (100
         // / 255 ≈ 0.392). Its border (120, 120, 120) has alpha 0.
         LSettings.OLAPControlSettings.ZoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
         LSettings.OLAPControlSettings.ZoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
         LSettings.OLAPControlSettings.ZoomNormal.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomNormal.FillType = TFillType.None;
         LSettings.OLAPControlSettings.ZoomNormal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.ZoomNormal.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.ZoomNormal.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomNormal.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomNormal.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomNormal.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomNormal.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomNormal.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomNormal.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomNormal.OutingLight.Offset = new Point(1, 1);
         LSettings.OLAPControlSettings.ZoomNormal.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomNormal.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomNormal.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomNormal.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomNormal.TextGap = new Padding(2, 2, 2, 2);

         // Every color written for ZoomPanel has alpha 0 except the opaque black ForeColor.
         LSettings.OLAPControlSettings.ZoomPanel = new TSettings();
         LSettings.OLAPControlSettings.ZoomPanel.Background = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomPanel.BorderColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomPanel.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomPanel.FillType = TFillType.None;
         LSettings.OLAPControlSettings.ZoomPanel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.ZoomPanel.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.ZoomPanel.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomPanel.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomPanel.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomPanel.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomPanel.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomPanel.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomPanel.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomPanel.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomPanel.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomPanel.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomPanel.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomPanel.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomPanel.TextGap = new Padding(2, 2, 2, 2);

         LSettings.OLAPControlSettings.ZoomSpace = new TSettings();
         // ZoomSpace's background is white at alpha 150, about 59 percent opacity (150 / 255 ≈
         // 0.588). Its border (212, 208, 200) is opaque.
         LSettings.OLAPControlSettings.ZoomSpace.Background = Color.FromArgb(150, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomSpace.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPControlSettings.ZoomSpace.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPControlSettings.ZoomSpace.FillType = TFillType.None;
         LSettings.OLAPControlSettings.ZoomSpace.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPControlSettings.ZoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPControlSettings.ZoomSpace.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPControlSettings.ZoomSpace.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomSpace.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomSpace.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomSpace.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomSpace.Lines3D = new TLines3D();
         LSettings.OLAPControlSettings.ZoomSpace.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPControlSettings.ZoomSpace.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPControlSettings.ZoomSpace.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomSpace.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomSpace.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPControlSettings.ZoomSpace.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPControlSettings.ZoomSpace.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPControlSettings.ZoomSpace.TextGap = new Padding(2, 2, 2, 2);

         // The dock section begins here. DocActive is constructed as TDockPanelDocSettings rather
         // than TSettings, so the type constructed must fit the property's type. That type is what
         // makes AlignLine, AlignText and AllowHyphernation available through this property.
         LSettings.OLAPDockSettings.DocActive = new TDockPanelDocSettings();
         LSettings.OLAPDockSettings.DocActive.AlignLine = StringAlignment.Center;
         LSettings.OLAPDockSettings.DocActive.AlignText = StringAlignment.Center;
         LSettings.OLAPDockSettings.DocActive.AllowHyphernation = false;
         LSettings.OLAPDockSettings.DocActive.Background = Color.FromArgb(53, 67, 116);
         LSettings.OLAPDockSettings.DocActive.BorderColor = Color.FromArgb(212, 208, 200);
         // Decreases (2, 4, 2, 0) in left, top, right, bottom order gives 2 on each side, 4 at the
         // top and nothing at the bottom. DocInactive uses the identical value.
         LSettings.OLAPDockSettings.DocActive.Decreases = new Padding(2, 4, 2, 0);
         LSettings.OLAPDockSettings.DocActive.FillType = TFillType.None;
         LSettings.OLAPDockSettings.DocActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.DocActive.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.DocActive.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.DocActive.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocActive.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.DocActive.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.DocActive.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocActive.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.DocActive.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.DocActive.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.DocActive.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.DocActive.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocActive.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.DocActive.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.DocActive.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocActive.TextGap = new Padding(2, 2, 2, 2);

         // DocInactive receives exactly the same value as DocActive in every property written
         // here. Within this preset, the active and inactive document settings therefore hold
         // equal values.
         LSettings.OLAPDockSettings.DocInactive = new TDockPanelDocSettings();
         LSettings.OLAPDockSettings.DocInactive.AlignLine = StringAlignment.Center;
         LSettings.OLAPDockSettings.DocInactive.AlignText = StringAlignment.Center;
         LSettings.OLAPDockSettings.DocInactive.AllowHyphernation = false;
         LSettings.OLAPDockSettings.DocInactive.Background = Color.FromArgb(53, 67, 116);
         LSettings.OLAPDockSettings.DocInactive.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPDockSettings.DocInactive.Decreases = new Padding(2, 4, 2, 0);
         LSettings.OLAPDockSettings.DocInactive.FillType = TFillType.None;
         LSettings.OLAPDockSettings.DocInactive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.DocInactive.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.DocInactive.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.DocInactive.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocInactive.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.DocInactive.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.DocInactive.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocInactive.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.DocInactive.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.DocInactive.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.DocInactive.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.DocInactive.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocInactive.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.DocInactive.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.DocInactive.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.DocInactive.TextGap = new Padding(2, 2, 2, 2);

         // FloatWindow is the only group whose FillType is Gradient with the (141, 207, 251) to
         // (215, 219, 223) stops. Several other groups store the same pair with FillType None.
         LSettings.OLAPDockSettings.FloatWindow = new TSettings();
         LSettings.OLAPDockSettings.FloatWindow.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPDockSettings.FloatWindow.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPDockSettings.FloatWindow.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPDockSettings.FloatWindow.FillType = TFillType.Gradient;
         LSettings.OLAPDockSettings.FloatWindow.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.FloatWindow.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.FloatWindow.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.FloatWindow.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.FloatWindow.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.FloatWindow.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.FloatWindow.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.FloatWindow.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.FloatWindow.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.FloatWindow.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.FloatWindow.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.FloatWindow.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.FloatWindow.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.FloatWindow.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.FloatWindow.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.FloatWindow.TextGap = new Padding(2, 2, 2, 2);

         // MainBack's background and border are both (53, 67, 116), so the border color equals the
         // fill. The same navy is the background of PaneStrip, TabInactive and both doc groups,
         // and the end stop of TabActive's gradient.
         LSettings.OLAPDockSettings.MainBack = new TSettings();
         LSettings.OLAPDockSettings.MainBack.Background = Color.FromArgb(53, 67, 116);
         LSettings.OLAPDockSettings.MainBack.BorderColor = Color.FromArgb(53, 67, 116);
         LSettings.OLAPDockSettings.MainBack.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPDockSettings.MainBack.FillType = TFillType.None;
         LSettings.OLAPDockSettings.MainBack.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.MainBack.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.MainBack.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.MainBack.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MainBack.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.MainBack.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.MainBack.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MainBack.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.MainBack.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.MainBack.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.MainBack.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.MainBack.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MainBack.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.MainBack.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.MainBack.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MainBack.TextGap = new Padding(2, 2, 2, 2);

         // MouseOverView is edited in place like ViewToolItemUnderMouse. Radiuses and the light
         // widths it already had survive, because nothing below writes them.
         LSettings.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPDockSettings.MouseOverView.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPDockSettings.MouseOverView.FillType = TFillType.None;
         LSettings.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] {
         0F,
         1F};
         // SelectMode None here contrasts with Gradient on the control section's hover group.
         LSettings.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
         LSettings.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.MouseOverView.TextGap = new Padding(2, 2, 2, 2);

         // PaneCaptionActive is a TDockPanelCaptionSettings, the type that provides the four
         // separate padding properties written below. Its border is an opaque brown (205, 133, 63)
         // and its text a very dark blue (0, 0, 64).
         LSettings.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings();
         LSettings.OLAPDockSettings.PaneCaptionActive.Background = Color.FromArgb(192, 192, 192);
         LSettings.OLAPDockSettings.PaneCaptionActive.BorderColor = Color.FromArgb(205, 133, 63);
         // BottomPadding 0, together with LeftPadding 3, RightPadding 3 and TopPadding 2 below,
         // matches the TextGap (3, 2, 3, 0) set at the end of this group in left, top, right,
         // bottom order. PaneCaptionInactive repeats exactly the same five values.
         LSettings.OLAPDockSettings.PaneCaptionActive.BottomPadding = 0;
         // Decreases trims only the right and bottom edges, by 1 each. The inactive caption uses 0
         // on every side.
         LSettings.OLAPDockSettings.PaneCaptionActive.Decreases = new Padding(0, 0, 1, 1);
         LSettings.OLAPDockSettings.PaneCaptionActive.FillType = TFillType.Gradient;
         LSettings.OLAPDockSettings.PaneCaptionActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.PaneCaptionActive.ForeColor = Color.FromArgb(0, 0, 64);
         // The active caption gradient is warm. It runs from a pale (252, 240, 199) to (241, 190,
         // 130), then steps to (236, 169, 82) and ends at (247, 186, 125).
         LSettings.OLAPDockSettings.PaneCaptionActive.Gradient.Colors = new Color[] {
         Color.FromArgb(252, 240, 199),
         Color.FromArgb(241, 190, 130),
         Color.FromArgb(236, 169, 82),
         Color.FromArgb(247, 186, 125)};
         // 0.482906 and 0.5 are 0.017094 apart, eight times the 0.0021367 gap used elsewhere. Read
         // as fractions of the fill, that is about 0.34 pixels on a 20-pixel caption, so this
         // middle step is slightly softer than the others.
         LSettings.OLAPDockSettings.PaneCaptionActive.Gradient.Positions = new float[] {
         0F,
         0.482906F,
         0.5F,
         1F};
         // The inner light starts as gray (146, 146, 146) at alpha 150, about 59 percent opacity,
         // and fades to transparent. The inactive caption uses alpha 75, exactly half as strong.
         LSettings.OLAPDockSettings.PaneCaptionActive.InnerLight.Colors = new Color[] {
         Color.FromArgb(150, 146, 146, 146),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.PaneCaptionActive.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneCaptionActive.InnerLight.Positions = new float[] {
         0F,
         1F};
         // LeftPadding and RightPadding are equal at 3, so caption content is inset symmetrically.
         LSettings.OLAPDockSettings.PaneCaptionActive.LeftPadding = 3;
         LSettings.OLAPDockSettings.PaneCaptionActive.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.PaneCaptionActive.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.PaneCaptionActive.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.PaneCaptionActive.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneCaptionActive.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneCaptionActive.RightPadding = 3;
         LSettings.OLAPDockSettings.PaneCaptionActive.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.PaneCaptionActive.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneCaptionActive.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneCaptionActive.TextGap = new Padding(3, 2, 3, 0);
         LSettings.OLAPDockSettings.PaneCaptionActive.TopPadding = 2;

         // PaneCaptionInactive uses a light gray background (235, 235, 235) with a gray border
         // (128, 128, 128). It keeps the same caption paddings as the active caption.
         LSettings.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings();
         LSettings.OLAPDockSettings.PaneCaptionInactive.Background = Color.FromArgb(235, 235, 235);
         LSettings.OLAPDockSettings.PaneCaptionInactive.BorderColor = Color.FromArgb(128, 128, 128);
         LSettings.OLAPDockSettings.PaneCaptionInactive.BottomPadding = 0;
         LSettings.OLAPDockSettings.PaneCaptionInactive.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPDockSettings.PaneCaptionInactive.FillType = TFillType.Gradient;
         LSettings.OLAPDockSettings.PaneCaptionInactive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.PaneCaptionInactive.ForeColor = Color.FromArgb(0, 0, 0);
         // The inactive gradient is cool. It runs from (195, 207, 255) to (108, 120, 168), steps
         // to (85, 96, 140) and ends at (117, 129, 178).
         LSettings.OLAPDockSettings.PaneCaptionInactive.Gradient.Colors = new Color[] {
         Color.FromArgb(195, 207, 255),
         Color.FromArgb(108, 120, 168),
         Color.FromArgb(85, 96, 140),
         Color.FromArgb(117, 129, 178)};
         // 0.4935897 and 0.4957265 differ by about 0.0021368, the same narrow step as
         // MenuToolStrip and ZoomLabel.
         LSettings.OLAPDockSettings.PaneCaptionInactive.Gradient.Positions = new float[] {
         0F,
         0.4935897F,
         0.4957265F,
         1F};
         // Alpha 75 is about 29 percent opacity (75 / 255 ≈ 0.294) for the gray inner light.
         LSettings.OLAPDockSettings.PaneCaptionInactive.InnerLight.Colors = new Color[] {
         Color.FromArgb(75, 146, 146, 146),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.PaneCaptionInactive.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneCaptionInactive.InnerLight.Positions = new float[] {
         0F,
         1F};
         // WidthPixel 7 is written only for the inactive caption. The active caption's inner light
         // width stays at the TDockPanelCaptionSettings constructor's value.
         LSettings.OLAPDockSettings.PaneCaptionInactive.InnerLight.WidthPixel = 7;
         LSettings.OLAPDockSettings.PaneCaptionInactive.LeftPadding = 3;
         LSettings.OLAPDockSettings.PaneCaptionInactive.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.PaneCaptionInactive.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.PaneCaptionInactive.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.PaneCaptionInactive.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneCaptionInactive.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneCaptionInactive.RightPadding = 3;
         LSettings.OLAPDockSettings.PaneCaptionInactive.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.PaneCaptionInactive.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneCaptionInactive.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneCaptionInactive.TextGap = new Padding(3, 2, 3, 0);
         LSettings.OLAPDockSettings.PaneCaptionInactive.TopPadding = 2;

         // PaneStrip is a TDockPanelStripSettings with both alignments centered. It does not write
         // AllowHyphernation, which therefore keeps the constructor's value, unlike the doc and
         // tab groups that set it to false.
         LSettings.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings();
         LSettings.OLAPDockSettings.PaneStrip.AlignLine = StringAlignment.Center;
         LSettings.OLAPDockSettings.PaneStrip.AlignText = StringAlignment.Center;
         LSettings.OLAPDockSettings.PaneStrip.Background = Color.FromArgb(53, 67, 116);
         LSettings.OLAPDockSettings.PaneStrip.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPDockSettings.PaneStrip.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPDockSettings.PaneStrip.FillType = TFillType.None;
         LSettings.OLAPDockSettings.PaneStrip.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.PaneStrip.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.PaneStrip.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.PaneStrip.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneStrip.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.PaneStrip.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneStrip.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneStrip.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.PaneStrip.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.PaneStrip.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.PaneStrip.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneStrip.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneStrip.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.PaneStrip.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.PaneStrip.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.PaneStrip.TextGap = new Padding(2, 2, 2, 2);

         LSettings.OLAPDockSettings.Splitter = new TSettings();
         // The splitter's (23, 37, 86) is exactly 30 darker in every channel than the navy (53,
         // 67, 116) used by MainBack and PaneStrip: 53 − 30 = 23, 67 − 30 = 37, 116 − 30 = 86.
         LSettings.OLAPDockSettings.Splitter.Background = Color.FromArgb(23, 37, 86);
         LSettings.OLAPDockSettings.Splitter.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPDockSettings.Splitter.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPDockSettings.Splitter.FillType = TFillType.None;
         LSettings.OLAPDockSettings.Splitter.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.Splitter.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPDockSettings.Splitter.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.Splitter.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.Splitter.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.Splitter.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.Splitter.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.Splitter.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.Splitter.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.Splitter.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.Splitter.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.Splitter.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.Splitter.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.Splitter.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.Splitter.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.Splitter.TextGap = new Padding(2, 2, 2, 2);

         // TabActive is a TDockPanelTabSettings with centered alignments and AllowHyphernation
         // off. Its opaque background (236, 233, 216) is the Control color.
         LSettings.OLAPDockSettings.TabActive = new TDockPanelTabSettings();
         LSettings.OLAPDockSettings.TabActive.AlignLine = StringAlignment.Center;
         LSettings.OLAPDockSettings.TabActive.AlignText = StringAlignment.Center;
         LSettings.OLAPDockSettings.TabActive.AllowHyphernation = false;
         LSettings.OLAPDockSettings.TabActive.Background = Color.FromArgb(236, 233, 216);
         // The border has alpha 0 with an RGB of (0, 0, 53).
         LSettings.OLAPDockSettings.TabActive.BorderColor = Color.FromArgb(0, 0, 0, 53);
         // Decreases (1, 0, 1, 3) against TabInactive's (1, 2, 1, 5) gives the inactive tab 2 more
         // at top and 2 more at bottom. The vertical totals are 3 for the active tab and 7 for the
         // inactive one, while the sides match at 1 each.
         LSettings.OLAPDockSettings.TabActive.Decreases = new Padding(1, 0, 1, 3);
         LSettings.OLAPDockSettings.TabActive.FillType = TFillType.Gradient;
         LSettings.OLAPDockSettings.TabActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPDockSettings.TabActive.ForeColor = Color.FromArgb(0, 0, 0);
         // The active tab's gradient runs from (216, 228, 248) to the navy (53, 67, 116). That end
         // stop equals TabInactive's background.
         LSettings.OLAPDockSettings.TabActive.Gradient.Colors = new Color[] {
         Color.FromArgb(216, 228, 248),
         Color.FromArgb(53, 67, 116)};
         LSettings.OLAPDockSettings.TabActive.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabActive.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.TabActive.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.TabActive.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabActive.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.TabActive.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.TabActive.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.TabActive.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.TabActive.OutingLight.Positions = new float[] {
         0F,
         1F};
         // Only the two bottom corners are rounded, by 4. ToolButton below rounds the two top
         // corners instead.
         LSettings.OLAPDockSettings.TabActive.Radiuses.LeftBottom = 4;
         LSettings.OLAPDockSettings.TabActive.Radiuses.RightBottom = 4;
         LSettings.OLAPDockSettings.TabActive.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.TabActive.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.TabActive.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabActive.TextGap = new Padding(2, 2, 2, 2);

         LSettings.OLAPDockSettings.TabInactive = new TDockPanelTabSettings();
         LSettings.OLAPDockSettings.TabInactive.AlignLine = StringAlignment.Center;
         LSettings.OLAPDockSettings.TabInactive.AlignText = StringAlignment.Center;
         LSettings.OLAPDockSettings.TabInactive.AllowHyphernation = false;
         // TabInactive uses the navy background with FillType None, so the inactive tab is a flat
         // fill rather than the active tab's gradient.
         LSettings.OLAPDockSettings.TabInactive.Background = Color.FromArgb(53, 67, 116);
         LSettings.OLAPDockSettings.TabInactive.BorderColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.TabInactive.Decreases = new Padding(1, 2, 1, 5);
         LSettings.OLAPDockSettings.TabInactive.FillType = TFillType.None;
         LSettings.OLAPDockSettings.TabInactive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         // White text (255, 255, 255) on the navy background. The active tab keeps black text on
         // its lighter fill.
         LSettings.OLAPDockSettings.TabInactive.ForeColor = Color.FromArgb(255, 255, 255);
         LSettings.OLAPDockSettings.TabInactive.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPDockSettings.TabInactive.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabInactive.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.TabInactive.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.TabInactive.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabInactive.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.TabInactive.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.TabInactive.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.TabInactive.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.TabInactive.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabInactive.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.TabInactive.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.TabInactive.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.TabInactive.TextGap = new Padding(2, 2, 2, 2);

         // ToolButton is a TDockPanelHideButtonSettings. Its Decreases (1, 1, 1, 2) trims 1 on
         // three sides and 2 at the bottom.
         LSettings.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings();
         LSettings.OLAPDockSettings.ToolButton.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPDockSettings.ToolButton.BorderColor = Color.FromArgb(128, 128, 128);
         LSettings.OLAPDockSettings.ToolButton.Decreases = new Padding(1, 1, 1, 2);
         LSettings.OLAPDockSettings.ToolButton.FillType = TFillType.Gradient;
         // Tahoma 11 in GraphicsUnit.World, unlike the 8.25-point fonts elsewhere. World units
         // follow the Graphics transform and page settings, so the drawn size depends on the
         // drawing surface rather than being fixed in points. No character-set byte is passed, so
         // the constructor's default character set applies.
         LSettings.OLAPDockSettings.ToolButton.Font = new Font("Tahoma", 11f, FontStyle.Regular, GraphicsUnit.World);
         LSettings.OLAPDockSettings.ToolButton.ForeColor = Color.FromArgb(0, 0, 0);
         // The slate-to-light-gray pair (119, 136, 153) to (220, 220, 220) also fills
         // PivotHierarchyItem, PivotMeasure and PivotMeasureItem, with FillType Gradient in each.
         LSettings.OLAPDockSettings.ToolButton.Gradient.Colors = new Color[] {
         Color.FromArgb(119, 136, 153),
         Color.FromArgb(220, 220, 220)};
         LSettings.OLAPDockSettings.ToolButton.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.ToolButton.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.ToolButton.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.ToolButton.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.ToolButton.Lines3D = new TLines3D();
         LSettings.OLAPDockSettings.ToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPDockSettings.ToolButton.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPDockSettings.ToolButton.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.ToolButton.OutingLight.Positions = new float[] {
         0F,
         1F};
         // The top-left and top-right corners get radius 3, the reverse of TabActive's bottom
         // rounding.
         LSettings.OLAPDockSettings.ToolButton.Radiuses.LeftTop = 3;
         LSettings.OLAPDockSettings.ToolButton.Radiuses.RightTop = 3;
         LSettings.OLAPDockSettings.ToolButton.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPDockSettings.ToolButton.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPDockSettings.ToolButton.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPDockSettings.ToolButton.TextGap = new Padding(2, 2, 2, 2);

         // The grid section starts with plain values that are written directly on
         // OLAPGridSettings. No new object is constructed for these.
         LSettings.OLAPGridSettings.AutoScrollBars = true;
         LSettings.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.ColumnWidthIsLessCaption;
         // The grid background (151, 170, 200) reappears in ModificatorContainers,
         // PivotHierarchyItem and PivotMeasureGroup. The border has alpha 0.
         LSettings.OLAPGridSettings.Background = Color.FromArgb(151, 170, 200);
         LSettings.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);

         // CellLevel trims 1 on every side and fills from (100, 110, 140) to white. Its opaque
         // border is (100, 115, 170).
         LSettings.OLAPGridSettings.CellLevel = new TSettings();
         LSettings.OLAPGridSettings.CellLevel.Background = Color.FromArgb(70, 130, 180);
         LSettings.OLAPGridSettings.CellLevel.BorderColor = Color.FromArgb(100, 115, 170);
         LSettings.OLAPGridSettings.CellLevel.Decreases = new Padding(1, 1, 1, 1);
         LSettings.OLAPGridSettings.CellLevel.FillType = TFillType.Gradient;
         // This three-argument Font constructor uses points and the default character set. That
         // makes level cells the only grid group here with bold, 9-point text; the other grid
         // groups use 8.25-point regular.
         LSettings.OLAPGridSettings.CellLevel.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);
         // The dark blue (23, 37, 86) text equals the Splitter and PivotList backgrounds.
         LSettings.OLAPGridSettings.CellLevel.ForeColor = Color.FromArgb(23, 37, 86);
         LSettings.OLAPGridSettings.CellLevel.Gradient.Colors = new Color[] {
         Color.FromArgb(100, 110, 140),
         Color.FromArgb(255, 255, 255)};
         LSettings.OLAPGridSettings.CellLevel.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellLevel.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.CellLevel.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellLevel.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellLevel.Lines3D = new TLines3D();
         LSettings.OLAPGridSettings.CellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.CellLevel.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.CellLevel.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellLevel.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellLevel.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPGridSettings.CellLevel.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellLevel.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellLevel.TextGap = new Padding(2, 2, 2, 2);

         // CellMember has a dark background (70, 80, 120) with light steel-blue text (176, 196,
         // 222). FillType None sits beside the stored pale gradient pair.
         LSettings.OLAPGridSettings.CellMember = new TSettings();
         LSettings.OLAPGridSettings.CellMember.Background = Color.FromArgb(70, 80, 120);
         LSettings.OLAPGridSettings.CellMember.BorderColor = Color.FromArgb(100, 110, 140);
         LSettings.OLAPGridSettings.CellMember.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPGridSettings.CellMember.FillType = TFillType.None;
         LSettings.OLAPGridSettings.CellMember.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPGridSettings.CellMember.ForeColor = Color.FromArgb(176, 196, 222);
         LSettings.OLAPGridSettings.CellMember.Gradient.Colors = new Color[] {
         Color.FromArgb(141, 207, 251),
         Color.FromArgb(215, 219, 223)};
         LSettings.OLAPGridSettings.CellMember.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMember.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.CellMember.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellMember.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMember.Lines3D = new TLines3D();
         LSettings.OLAPGridSettings.CellMember.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.CellMember.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.CellMember.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellMember.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMember.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPGridSettings.CellMember.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellMember.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMember.TextGap = new Padding(2, 2, 2, 2);

         // CellMemberTotal fills from white to (100, 110, 140). Its border uses that same end
         // color, the one CellMember also uses for its border.
         LSettings.OLAPGridSettings.CellMemberTotal = new TSettings();
         // StringAlignment.Far places text at the end of the layout box, which is the right edge
         // for left-to-right text. Other freshly constructed grid groups keep TSettings' default
         // alignment because they never write AlignText.
         LSettings.OLAPGridSettings.CellMemberTotal.AlignText = StringAlignment.Far;
         LSettings.OLAPGridSettings.CellMemberTotal.Background = Color.FromArgb(255, 255, 255);
         LSettings.OLAPGridSettings.CellMemberTotal.BorderColor = Color.FromArgb(100, 110, 140);
         LSettings.OLAPGridSettings.CellMemberTotal.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPGridSettings.CellMemberTotal.FillType = TFillType.Gradient;
         LSettings.OLAPGridSettings.CellMemberTotal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPGridSettings.CellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPGridSettings.CellMemberTotal.Gradient.Colors = new Color[] {
         Color.FromArgb(255, 255, 255),
         Color.FromArgb(100, 110, 140)};
         LSettings.OLAPGridSettings.CellMemberTotal.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMemberTotal.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.CellMemberTotal.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellMemberTotal.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMemberTotal.Lines3D = new TLines3D();
         LSettings.OLAPGridSettings.CellMemberTotal.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.CellMemberTotal.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.CellMemberTotal.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellMemberTotal.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMemberTotal.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPGridSettings.CellMemberTotal.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.CellMemberTotal.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.CellMemberTotal.TextGap = new Padding(2, 2, 2, 2);

         // DragColor is an opaque bright blue (0, 84, 227).
         LSettings.OLAPGridSettings.DragColor = Color.FromArgb(0, 84, 227);
         // Keys.None is the zero value of the Keys enumeration, so no key is assigned to
         // DrillingHotKeys.
         LSettings.OLAPGridSettings.DrillingHotKeys = Keys.None;
         // The grid line color (172, 168, 153) is a warm gray. It does not appear anywhere else in
         // the preset.
         LSettings.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);

         // MouseOver is constructed as TSettingsSelect, the type used for the grid's hover groups,
         // which carries SelectMode. Every color written for it, ForeColor included, has alpha 0,
         // and SelectMode is None.
         LSettings.OLAPGridSettings.MouseOver = new TSettingsSelect();
         LSettings.OLAPGridSettings.MouseOver.Background = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.MouseOver.BorderColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.MouseOver.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPGridSettings.MouseOver.FillType = TFillType.None;
         LSettings.OLAPGridSettings.MouseOver.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPGridSettings.MouseOver.ForeColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.MouseOver.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPGridSettings.MouseOver.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOver.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.MouseOver.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOver.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOver.Lines3D = new TLines3D();
         LSettings.OLAPGridSettings.MouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.MouseOver.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.MouseOver.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOver.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOver.SelectMode = TSelectMode.None;
         LSettings.OLAPGridSettings.MouseOver.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPGridSettings.MouseOver.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOver.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOver.TextGap = new Padding(2, 2, 2, 2);

         // MouseOverCellLevel stores a peach background (255, 224, 192) with FillType None. Its
         // border and text share the near-white (235, 236, 253).
         LSettings.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect();
         LSettings.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
         LSettings.OLAPGridSettings.MouseOverCellLevel.Background = Color.FromArgb(255, 224, 192);
         LSettings.OLAPGridSettings.MouseOverCellLevel.BorderColor = Color.FromArgb(235, 236, 253);
         // Decreases (0, 0, 1, 1) trims right and bottom only. MouseOverCellMember adds 1 at the
         // top as well.
         LSettings.OLAPGridSettings.MouseOverCellLevel.Decreases = new Padding(0, 0, 1, 1);
         LSettings.OLAPGridSettings.MouseOverCellLevel.FillType = TFillType.None;
         LSettings.OLAPGridSettings.MouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPGridSettings.MouseOverCellLevel.ForeColor = Color.FromArgb(235, 236, 253);
         LSettings.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new float[] {
         0F,
         1F};
         // The inner light starts as dark navy (38, 48, 83) at alpha 100, about 39 percent
         // opacity, and fades to transparent.
         LSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new Color[] {
         Color.FromArgb(100, 38, 48, 83),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new float[] {
         0F,
         1F};
         // 16 is the widest inner light in the preset; the next widest is ViewNearMouse's 12.
         LSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.WidthPixel = 16;
         LSettings.OLAPGridSettings.MouseOverCellLevel.Lines3D = new TLines3D();
         LSettings.OLAPGridSettings.MouseOverCellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
         // The outer light starts as white at alpha 150, about 59 percent opacity, and is limited
         // to 2 by WidthPixel below.
         LSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new Color[] {
         Color.FromArgb(150, 255, 255, 255),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.WidthPixel = 2;
         // SelectMode Gradient here, while the generic MouseOver above uses None.
         LSettings.OLAPGridSettings.MouseOverCellLevel.SelectMode = TSelectMode.Gradient;
         LSettings.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOverCellLevel.TextGap = new Padding(2, 2, 2, 2);

         LSettings.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect();
         // The hover background is black at alpha 75, about 29 percent opacity, so it darkens
         // rather than replaces the cell colors beneath it.
         LSettings.OLAPGridSettings.MouseOverCellMember.Background = Color.FromArgb(75, 0, 0, 0);
         LSettings.OLAPGridSettings.MouseOverCellMember.BorderColor = Color.FromArgb(128, 128, 128);
         // Decreases (0, 1, 1, 1) leaves the left edge untrimmed and trims 1 from the other three
         // sides.
         LSettings.OLAPGridSettings.MouseOverCellMember.Decreases = new Padding(0, 1, 1, 1);
         LSettings.OLAPGridSettings.MouseOverCellMember.FillType = TFillType.None;
         LSettings.OLAPGridSettings.MouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPGridSettings.MouseOverCellMember.ForeColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOverCellMember.Lines3D = new TLines3D();
         LSettings.OLAPGridSettings.MouseOverCellMember.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOverCellMember.SelectMode = TSelectMode.Gradient;
         LSettings.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPGridSettings.MouseOverCellMember.TextGap = new Padding(2, 2, 2, 2);

         // SmoothScroll is a plain flag on the grid settings, written here like the other scalar
         // grid values above.
         LSettings.OLAPGridSettings.SmoothScroll = false;

         // The pivot section begins here. ModificatorContainer has an opaque white background and
         // a blue border (153, 175, 223).
         LSettings.OLAPPivotAppearance.ModificatorContainer = new TSettings();
         LSettings.OLAPPivotAppearance.ModificatorContainer.Background = Color.FromArgb(255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorContainer.BorderColor = Color.FromArgb(153, 175, 223);
         // Decreases (5, 1, 5, 1) trims 5 on each side and 1 at top and bottom. That totals 10
         // horizontally against 2 vertically.
         LSettings.OLAPPivotAppearance.ModificatorContainer.Decreases = new Padding(5, 1, 5, 1);
         LSettings.OLAPPivotAppearance.ModificatorContainer.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ModificatorContainer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ModificatorContainer.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainer.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ModificatorContainer.Gradient.Positions = new float[] {
         0F,
         1F};
         // The inner light fades from gray at alpha 100 to white at alpha 0. This differs from
         // most groups, whose fade ends on transparent black.
         LSettings.OLAPPivotAppearance.ModificatorContainer.InnerLight.Colors = new Color[] {
         Color.FromArgb(100, 146, 146, 146),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ModificatorContainer.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainer.InnerLight.Positions = new float[] {
         0F,
         1F};
         // WidthPixel 4 sets the inner light width for this container.
         LSettings.OLAPPivotAppearance.ModificatorContainer.InnerLight.WidthPixel = 4;
         LSettings.OLAPPivotAppearance.ModificatorContainer.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ModificatorContainer.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorContainer.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorContainer.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainer.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorContainer.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ModificatorContainer.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainer.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorContainer.TextGap = new Padding(2, 2, 2, 2);

         // ModificatorContainers stores exactly the grid's Background (151, 170, 200) and its
         // transparent-white BorderColor.
         LSettings.OLAPPivotAppearance.ModificatorContainers = new TSettings();
         LSettings.OLAPPivotAppearance.ModificatorContainers.Background = Color.FromArgb(151, 170, 200);
         LSettings.OLAPPivotAppearance.ModificatorContainers.BorderColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorContainers.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainers.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ModificatorContainers.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ModificatorContainers.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainers.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ModificatorContainers.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorContainers.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorContainers.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainers.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorContainers.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ModificatorContainers.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorContainers.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorContainers.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainers.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorContainers.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ModificatorContainers.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorContainers.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorContainers.TextGap = new Padding(2, 2, 2, 2);

         // ModificatorCustom centers its text vertically through AlignLine and turns hyphenation
         // off. Its border is light gray (220, 220, 220).
         LSettings.OLAPPivotAppearance.ModificatorCustom = new TSettings();
         LSettings.OLAPPivotAppearance.ModificatorCustom.AlignLine = StringAlignment.Center;
         LSettings.OLAPPivotAppearance.ModificatorCustom.AllowHyphernation = false;
         LSettings.OLAPPivotAppearance.ModificatorCustom.Background = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorCustom.BorderColor = Color.FromArgb(220, 220, 220);
         LSettings.OLAPPivotAppearance.ModificatorCustom.Decreases = new Padding(1, 1, 1, 1);
         LSettings.OLAPPivotAppearance.ModificatorCustom.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ModificatorCustom.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ModificatorCustom.ForeColor = Color.FromArgb(0, 0, 0);
         // The stored gradient runs from opaque (147, 187, 231) to transparent white, although
         // FillType above is None.
         LSettings.OLAPPivotAppearance.ModificatorCustom.Gradient.Colors = new Color[] {
         Color.FromArgb(147, 187, 231),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ModificatorCustom.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorCustom.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorCustom.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorCustom.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorCustom.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ModificatorCustom.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorCustom.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorCustom.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorCustom.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorCustom.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ModificatorCustom.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorCustom.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorCustom.TextGap = new Padding(2, 2, 2, 2);

         // Every color written for ModificatorItem has alpha 0, ForeColor included. Decreases
         // trims 2 on every side.
         LSettings.OLAPPivotAppearance.ModificatorItem = new TSettings();
         LSettings.OLAPPivotAppearance.ModificatorItem.Background = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorItem.BorderColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorItem.Decreases = new Padding(2, 2, 2, 2);
         LSettings.OLAPPivotAppearance.ModificatorItem.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ModificatorItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ModificatorItem.ForeColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorItem.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ModificatorItem.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorItem.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorItem.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorItem.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorItem.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ModificatorItem.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ModificatorItem.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ModificatorItem.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorItem.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorItem.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ModificatorItem.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ModificatorItem.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ModificatorItem.TextGap = new Padding(2, 2, 2, 2);

         // PivotHierarchyItem uses the grid background color, a dark blue border (66, 80, 127) and
         // the slate-to-light-gray gradient.
         LSettings.OLAPPivotAppearance.PivotHierarchyItem = new TSettings();
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.AllowHyphernation = false;
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Background = Color.FromArgb(151, 170, 200);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.BorderColor = Color.FromArgb(66, 80, 127);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Decreases = new Padding(1, 1, 1, 1);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.FillType = TFillType.Gradient;
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Colors = new Color[] {
         Color.FromArgb(119, 136, 153),
         Color.FromArgb(220, 220, 220)};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Positions = new float[] {
         0F,
         1F};
         // TextGap (5, 5, 2, 2) gives 5 on the left and top and 2 on the right and bottom.
         // PivotMeasureItem uses the same value.
         LSettings.OLAPPivotAppearance.PivotHierarchyItem.TextGap = new Padding(5, 5, 2, 2);

         // PivotList has the dark (23, 37, 86) background, gray text and both alignments centered.
         LSettings.OLAPPivotAppearance.PivotList = new TSettings();
         LSettings.OLAPPivotAppearance.PivotList.AlignLine = StringAlignment.Center;
         LSettings.OLAPPivotAppearance.PivotList.AlignText = StringAlignment.Center;
         LSettings.OLAPPivotAppearance.PivotList.Background = Color.FromArgb(23, 37, 86);
         LSettings.OLAPPivotAppearance.PivotList.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPPivotAppearance.PivotList.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPPivotAppearance.PivotList.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.PivotList.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.PivotList.ForeColor = Color.FromArgb(128, 128, 128);
         LSettings.OLAPPivotAppearance.PivotList.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.PivotList.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotList.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotList.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotList.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotList.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.PivotList.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.PivotList.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotList.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotList.OutingLight.Positions = new float[] {
         0F,
         1F};
         // This is the only Shadow in the method built with FromArgb(0, 0, 0, 0) instead of
         // Color.Empty. Its IsEmpty is therefore false, while every other group's shadow colors
         // report IsEmpty as true.
         LSettings.OLAPPivotAppearance.PivotList.Shadow.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotList.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotList.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotList.TextGap = new Padding(2, 2, 2, 2);

         // PivotMeasure has a pale lavender background (233, 235, 255) and a blue border (106,
         // 140, 203). Decreases (3, 3, 3, 0) trims 3 on every side except the bottom.
         LSettings.OLAPPivotAppearance.PivotMeasure = new TSettings();
         LSettings.OLAPPivotAppearance.PivotMeasure.AllowHyphernation = false;
         LSettings.OLAPPivotAppearance.PivotMeasure.Background = Color.FromArgb(233, 235, 255);
         LSettings.OLAPPivotAppearance.PivotMeasure.BorderColor = Color.FromArgb(106, 140, 203);
         LSettings.OLAPPivotAppearance.PivotMeasure.Decreases = new Padding(3, 3, 3, 0);
         LSettings.OLAPPivotAppearance.PivotMeasure.FillType = TFillType.Gradient;
         // This two-argument style constructor gives 8.25 points, underlined, with the default
         // character set. It is the only underlined font in the preset.
         LSettings.OLAPPivotAppearance.PivotMeasure.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline);
         LSettings.OLAPPivotAppearance.PivotMeasure.ForeColor = Color.FromArgb(16, 30, 61);
         LSettings.OLAPPivotAppearance.PivotMeasure.Gradient.Colors = new Color[] {
         Color.FromArgb(119, 136, 153),
         Color.FromArgb(220, 220, 220)};
         LSettings.OLAPPivotAppearance.PivotMeasure.Gradient.Positions = new float[] {
         0F,
         1F};
         // The image goes to the right here. PivotMeasureGroup below places its image on the left.
         LSettings.OLAPPivotAppearance.PivotMeasure.ImagePosition = TImagePosition.Right;
         // The inner light starts as white at alpha 100, about 39 percent opacity.
         LSettings.OLAPPivotAppearance.PivotMeasure.InnerLight.Colors = new Color[] {
         Color.FromArgb(100, 255, 255, 255),
         Color.FromArgb(0, 0, 0, 0)};
         // Offset (2, 2) is the only non-zero InnerLight offset in the method. WidthPixel below is
         // 3.
         LSettings.OLAPPivotAppearance.PivotMeasure.InnerLight.Offset = new Point(2, 2);
         LSettings.OLAPPivotAppearance.PivotMeasure.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasure.InnerLight.WidthPixel = 3;
         LSettings.OLAPPivotAppearance.PivotMeasure.Lines3D = new TLines3D();
         // Outer has alpha 0 like every other group's, but with RGB (153, 191, 233) rather than
         // white.
         LSettings.OLAPPivotAppearance.PivotMeasure.Outer = Color.FromArgb(0, 153, 191, 233);
         // The outer light starts as black at alpha 40, about 16 percent opacity (40 / 255 ≈
         // 0.157), over a width of 4.
         LSettings.OLAPPivotAppearance.PivotMeasure.OutingLight.Colors = new Color[] {
         Color.FromArgb(40, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasure.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasure.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasure.OutingLight.WidthPixel = 4;
         LSettings.OLAPPivotAppearance.PivotMeasure.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.PivotMeasure.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasure.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasure.TextGap = new Padding(2, 2, 2, 2);

         // PivotMeasureGroup uses the grid background and a gray-blue border (170, 180, 195).
         // Decreases (1, 1, 1, 2) trims 2 at the bottom and 1 elsewhere.
         LSettings.OLAPPivotAppearance.PivotMeasureGroup = new TSettings();
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Background = Color.FromArgb(151, 170, 200);
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.BorderColor = Color.FromArgb(170, 180, 195);
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Decreases = new Padding(1, 1, 1, 2);
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.ForeColor = Color.FromArgb(0, 0, 0);
         // The stored light-blue pair (215, 225, 247) to (235, 241, 252) sits beside FillType
         // None.
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Colors = new Color[] {
         Color.FromArgb(215, 225, 247),
         Color.FromArgb(235, 241, 252)};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.ImagePosition = TImagePosition.Left;
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Outer = Color.FromArgb(0, 255, 255, 255);
         // Both outer-light colors have alpha 0, although WidthPixel below is set to 4.
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 146, 146, 146),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.WidthPixel = 4;
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroup.TextGap = new Padding(2, 2, 2, 2);

         // PivotMeasureGroupCreator centers its text both ways, turns hyphenation off and uses a
         // pale blue background (227, 234, 251).
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator = new TSettings();
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignLine = StringAlignment.Center;
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignText = StringAlignment.Center;
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.AllowHyphernation = false;
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Background = Color.FromArgb(227, 234, 251);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.BorderColor = Color.FromArgb(212, 208, 200);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         // Slate gray (112, 128, 144) text is lighter than the black used by most pivot groups.
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.ForeColor = Color.FromArgb(112, 128, 144);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Positions = new float[] {
         0F,
         1F};
         // Both bottom corners are rounded by 4, matching TabActive's bottom rounding.
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.LeftBottom = 4;
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.RightBottom = 4;
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureGroupCreator.TextGap = new Padding(2, 2, 2, 2);

         // PivotMeasureItem uses the Control background, the same dark blue border as
         // PivotHierarchyItem and the slate-to-light-gray gradient.
         LSettings.OLAPPivotAppearance.PivotMeasureItem = new TSettings();
         LSettings.OLAPPivotAppearance.PivotMeasureItem.AllowHyphernation = false;
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Background = Color.FromArgb(236, 233, 216);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.BorderColor = Color.FromArgb(66, 80, 127);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Decreases = new Padding(1, 1, 1, 1);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.FillType = TFillType.Gradient;
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.PivotMeasureItem.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Gradient.Colors = new Color[] {
         Color.FromArgb(119, 136, 153),
         Color.FromArgb(220, 220, 220)};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Positions = new float[] {
         0F,
         1F};
         // Bottom corners of 7 are the largest radii among the groups that round only two corners.
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Radiuses.LeftBottom = 7;
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Radiuses.RightBottom = 7;
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.PivotMeasureItem.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.PivotMeasureItem.TextGap = new Padding(5, 5, 2, 2);

         // These two pivot flags are plain writes on OLAPPivotAppearance, set between the item
         // groups and the in-place view groups that follow.
         LSettings.OLAPPivotAppearance.ShowDragDropTarget = true;
         LSettings.OLAPPivotAppearance.TreeQuickSearch = false;

         // ViewDestinationDrag is edited in place. Its background and border are the same (73, 87,
         // 136), which is exactly 20 lighter in every channel than the navy (53, 67, 116).
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(73, 87, 136);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(73, 87, 136);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(1, 1, 1, 1);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] {
         Color.FromArgb(61, 149, 255),
         Color.FromArgb(157, 185, 235)};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] {
         0F,
         1F};
         // The inner light fades from white at alpha 70, about 27 percent opacity, to transparent
         // white, over the width of 7 set below.
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] {
         Color.FromArgb(70, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 7;
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.Gradient;
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);

         // ViewNearMouse is edited in place. Its peach background and border are equal (255, 224,
         // 192), and its text is navy (0, 0, 128).
         LSettings.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(255, 224, 192);
         LSettings.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(255, 224, 192);
         LSettings.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 1, 1);
         LSettings.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 0, 128);
         LSettings.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] {
         Color.FromArgb(61, 149, 255),
         Color.FromArgb(157, 185, 235)};
         LSettings.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] {
         0F,
         1F};
         // The inner light starts as gray at alpha 140, about 55 percent opacity, over a width of
         // 12.
         LSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] {
         Color.FromArgb(140, 146, 146, 146),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.WidthPixel = 12;
         LSettings.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
         // This outer light starts fully opaque at (73, 73, 73), the only outer light in the
         // method with an opaque start. WidthPixel 1 below keeps it to a thin edge.
         LSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] {
         Color.FromArgb(73, 73, 73),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 1;
         // All four corners get radius 7, making this the only group that rounds every corner.
         LSettings.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
         LSettings.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftTop = 7;
         LSettings.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
         LSettings.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightTop = 7;
         LSettings.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.Gradient;
         LSettings.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);

         // ViewSeriesUnderMouse is edited in place. Every color written has alpha 0 and SelectMode
         // is None. Radiuses and the light widths are not written, so they stay as GetSettings
         // left them.
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(0, 0, 0, 0);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.None;
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, ((byte) (204)));
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] {
         Color.FromArgb(0, 255, 255, 255),
         Color.FromArgb(0, 255, 255, 255)};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] {
         Color.FromArgb(0, 0, 0, 0),
         Color.FromArgb(0, 0, 0, 0)};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.None;
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] {
         Color.Empty,
         Color.Empty};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] {
         0F,
         1F};
         LSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);

         // SetSelectAndFocused receives the fully populated object. Whatever it reads sees the
         // final values above, and whatever it writes overrides them. Moving a group's assignments
         // after this call would hide them from it and let them overwrite its changes.
         SetSelectAndFocused(LSettings);
         // The same object GetSettings returned is handed back through the TSettingsAll return
         // type.
         return LSettings;
      }      
   }

   #endregion
}
