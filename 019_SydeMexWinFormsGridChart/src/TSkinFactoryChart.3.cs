/*
 * Builds one complete chart appearance. It starts from the settings object that the base factory
 * returns for a chart control, then overwrites the colors, gradient stops, fonts, paddings, corner
 * values and flags of its OLAPControlSettings, OLAPDockSettings, OLAPGridSettings and
 * OLAPPivotAppearance sections, one block at a time. Most blocks are first replaced with a freshly
 * constructed settings object, so nothing the base factory placed in that slot survives. Five
 * blocks are edited in place instead, and they keep any base value that is not set here. The
 * method runs straight through with no branches: GetSettings comes first, SetSelectAndFocused runs
 * on the finished object, and the result is returned as TSettingsAll.
 */
namespace SydeMex.WinForms.GridChart
{
    using System.Drawing;
    using System.Runtime.CompilerServices;
    using System.Windows.Forms;
    using SydeMex.Common;

    /// <summary>
    /// Skin factory bound through its generic base to TOLAPChart controls and TSettingsFullChart
    /// settings. Apart from the calls to base.GetSettings and SetSelectAndFocused, the method below
    /// reads no field of the factory. It works only on the settings object it gets back and on new
    /// objects it constructs itself.
    /// </summary>
    internal class TSkinFactoryChart : TSkinFactoryBase<TOLAPChart, TSettingsFullChart>
    {
        /// <summary>
        /// NoInlining tells the JIT compiler never to inline this method into a caller, so it
        /// always runs in its own stack frame. The body has no loops or branches; every statement
        /// writes one property of the result. AGrid is used only as the argument to
        /// base.GetSettings. Each call constructs new Font, array, TSettings and TLines3D
        /// instances, so two calls never share any of the objects this method creates.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TSettingsAll CHARTCreateSettingsExtraRounded(TOLAPChart AGrid)
        {
            // base.GetSettings calls the base-class implementation directly, even if this class
            // overrides it. Later statements dereference OLAPControlSettings, OLAPDockSettings,
            // OLAPGridSettings and OLAPPivotAppearance without null checks. They also edit
            // ViewToolItemUnderMouse, MouseOverView, ViewDestinationDrag, ViewNearMouse and
            // ViewSeriesUnderMouse in place, including their Gradient, InnerLight, OutingLight and
            // Shadow parts and, for ViewNearMouse, Radiuses. All of these must therefore already
            // exist on the returned object, or a NullReferenceException ends the build part way
            // through.
            TSettingsFullChart result = base.GetSettings(AGrid);
            // Assigning a new TSettings discards whatever GetSettings put in this slot. Any
            // property this block leaves unset falls back to the TSettings constructor's value,
            // not the base skin's. The block then writes straight into Gradient, InnerLight,
            // OutingLight and Shadow without creating them, which relies on the constructor having
            // created those parts. The same holds for Radiuses in every block below that sets
            // corner values.
            result.OLAPControlSettings.AdditionalButtonHide = new TSettings();
            //Background
            result.OLAPControlSettings.AdditionalButtonHide.Background = Color.FromArgb(0, 236, 233, 216);
            // The four-argument Color.FromArgb takes alpha first, so both the Background and this
            // BorderColor have alpha 0 and are fully transparent. Their RGB numbers are stored but
            // carry no opacity. Control further down passes the same RGB numbers through the
            // three-argument overload, which gives alpha 255, so there they are opaque.
            result.OLAPControlSettings.AdditionalButtonHide.BorderColor = Color.FromArgb(0, 212, 208, 200);
            result.OLAPControlSettings.AdditionalButtonHide.Decreases = new Padding(0, 0, 0, 0);
            // FillType names a gradient, yet both Gradient stops assigned a few statements below
            // are transparent white with alpha 0. As configured, this gradient is built entirely
            // from fully transparent colors.
            result.OLAPControlSettings.AdditionalButtonHide.FillType = TFillType.GradientVertical320;
            // Each block constructs its own Font at 8.25 points, with the fifth constructor
            // argument passed as the GDI character-set byte. No Font instance is shared between
            // blocks, so replacing one block's font leaves every other block's font untouched.
            result.OLAPControlSettings.AdditionalButtonHide.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            // The three-argument overload gives opaque black with alpha 255. It is the one fully
            // opaque color in this block; everything else here has alpha 0 or is Color.Empty.
            result.OLAPControlSettings.AdditionalButtonHide.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.AdditionalButtonHide.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            // Every Gradient, InnerLight, OutingLight and Shadow in this method pairs a Colors
            // array with a Positions array of the same length, starting at 0 and ending at 1. A
            // color stop added without a matching position breaks the pairing that all blocks here
            // keep.
            result.OLAPControlSettings.AdditionalButtonHide.Gradient.Positions = new float[] { 0f, 1f };
            // InnerLight gets two transparent black stops with a zero offset. This neutral
            // combination of transparent colors, Offset (0, 0) and positions 0 and 1 recurs for
            // InnerLight, OutingLight and Shadow in most blocks. The departures from it are noted
            // where they occur.
            result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.AdditionalButtonHide.Lines3D = new TLines3D();
            // Each block receives its own new TLines3D, so no two blocks share that object. Outer
            // has alpha 0 here and in every other block of this method, and every Outer except
            // PivotMeasure's uses white as its RGB.
            result.OLAPControlSettings.AdditionalButtonHide.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Positions = new float[] { 0f, 1f };
            // The shadow colors use Color.Empty, which holds ARGB 0 and reports IsEmpty as true.
            // PivotList is the one block in this method that uses FromArgb(0, 0, 0, 0) for its
            // shadow instead.
            result.OLAPControlSettings.AdditionalButtonHide.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.AdditionalButtonHide.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.AdditionalButtonHide.Shadow.Positions = new float[] { 0f, 1f };
            // Padding takes left, top, right, bottom, so TextGap is 2 on all four sides. Every
            // block uses this value except PaneCaptionActive and PaneCaptionInactive, which use
            // (3, 2, 3, 0).
            result.OLAPControlSettings.AdditionalButtonHide.TextGap = new Padding(2, 2, 2, 2);

            // AdditionalButtonShow receives exactly the same value for every property that
            // AdditionalButtonHide receives. Within what this method sets, the hide and show
            // buttons therefore look identical, and editing one block without the other is what
            // makes them differ.
            result.OLAPControlSettings.AdditionalButtonShow = new TSettings();
            //Background
            result.OLAPControlSettings.AdditionalButtonShow.Background = Color.FromArgb(0, 236, 233, 216);
            // As in the hide button, Background and BorderColor here have alpha 0, so the only
            // opaque color in the block is the black ForeColor.
            result.OLAPControlSettings.AdditionalButtonShow.BorderColor = Color.FromArgb(0, 212, 208, 200);
            result.OLAPControlSettings.AdditionalButtonShow.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.AdditionalButtonShow.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.AdditionalButtonShow.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.AdditionalButtonShow.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.AdditionalButtonShow.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.AdditionalButtonShow.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.AdditionalButtonShow.Lines3D = new TLines3D();
            result.OLAPControlSettings.AdditionalButtonShow.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.AdditionalButtonShow.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.AdditionalButtonShow.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.AdditionalButtonShow.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.AdditionalButtonShow.TextGap = new Padding(2, 2, 2, 2);


            // Control repeats the RGB numbers of the two AdditionalButton blocks for Background
            // and BorderColor, but through the three-argument Color.FromArgb, so here both are
            // opaque. Its gradient stops stay transparent. TrackBar and MouseOverView use the same
            // opaque base colors with transparent stops.
            result.OLAPControlSettings.Control = new TSettings();
            //Background
            result.OLAPControlSettings.Control.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            // 0xd4, 0xd0 and 200 are 212, 208 and 200, the same border numbers the
            // AdditionalButton blocks write in decimal with alpha 0 in front.
            result.OLAPControlSettings.Control.BorderColor = Color.FromArgb(0xd4, 0xd0, 200);
            result.OLAPControlSettings.Control.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.Control.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.Control.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.Control.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.Control.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.Control.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.Control.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.Control.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.Control.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.Control.Lines3D = new TLines3D();
            result.OLAPControlSettings.Control.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.Control.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.Control.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.Control.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.Control.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.Control.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.Control.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.Control.TextGap = new Padding(2, 2, 2, 2);

            // Apart from the opaque black ForeColor, every color in MenuToolButton has alpha 0.
            // That includes Background and BorderColor, which are transparent black.
            result.OLAPControlSettings.MenuToolButton = new TSettings();
            //Background
            result.OLAPControlSettings.MenuToolButton.Background = Color.FromArgb(0, 0, 0, 0);
            result.OLAPControlSettings.MenuToolButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
            result.OLAPControlSettings.MenuToolButton.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.MenuToolButton.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.MenuToolButton.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.MenuToolButton.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.MenuToolButton.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.MenuToolButton.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolButton.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolButton.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolButton.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.MenuToolButton.Lines3D = new TLines3D();
            result.OLAPControlSettings.MenuToolButton.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolButton.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolButton.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolButton.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolButton.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.MenuToolButton.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolButton.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolButton.TextGap = new Padding(2, 2, 2, 2);

            // MenuToolDropDown differs from the blocks above it in that both of its gradient stops
            // are opaque three-argument colors. Its BorderColor 0x75, 0xa4, 240 is also opaque and
            // reappears on MenuToolStrip and TrackBarSlider.
            result.OLAPControlSettings.MenuToolDropDown = new TSettings();
            //Background
            result.OLAPControlSettings.MenuToolDropDown.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            result.OLAPControlSettings.MenuToolDropDown.BorderColor = Color.FromArgb(0x75, 0xa4, 240);
            result.OLAPControlSettings.MenuToolDropDown.Decreases = new Padding(0, 0, 0, 0);
            // GradientHorizontal020 is shared with MenuToolStrip, TrackBarSlider, ZoomLabel, the
            // dock documents and tabs, and several grid and pivot blocks. The gradient stops, not
            // the FillType, are what differ between them.
            result.OLAPControlSettings.MenuToolDropDown.FillType = TFillType.GradientHorizontal020;
            result.OLAPControlSettings.MenuToolDropDown.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.MenuToolDropDown.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.MenuToolDropDown.Gradient.Colors = new Color[] { Color.FromArgb(0xe4, 0xe9, 0xf1), Color.FromArgb(0xa5, 0xcc, 0xff) };
            result.OLAPControlSettings.MenuToolDropDown.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolDropDown.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolDropDown.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolDropDown.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.MenuToolDropDown.Lines3D = new TLines3D();
            result.OLAPControlSettings.MenuToolDropDown.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolDropDown.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolDropDown.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolDropDown.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolDropDown.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.MenuToolDropDown.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolDropDown.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolDropDown.TextGap = new Padding(2, 2, 2, 2);


            // MenuToolItem uses the alpha-0 Background and BorderColor of the AdditionalButton
            // blocks, written in hex. 0xec, 0xe9, 0xd8 are 236, 233, 216, and 0xd4, 0xd0 are 212,
            // 208.
            result.OLAPControlSettings.MenuToolItem = new TSettings();
            //Background
            result.OLAPControlSettings.MenuToolItem.Background = Color.FromArgb(0, 0xec, 0xe9, 0xd8);
            result.OLAPControlSettings.MenuToolItem.BorderColor = Color.FromArgb(0, 0xd4, 0xd0, 200);
            result.OLAPControlSettings.MenuToolItem.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.MenuToolItem.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.MenuToolItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.MenuToolItem.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.MenuToolItem.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.MenuToolItem.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolItem.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolItem.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolItem.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.MenuToolItem.Lines3D = new TLines3D();
            result.OLAPControlSettings.MenuToolItem.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolItem.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolItem.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolItem.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolItem.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.MenuToolItem.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolItem.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolItem.TextGap = new Padding(2, 2, 2, 2);

            // MenuToolItemForImage keeps a single opaque color, its BorderColor 0x7e, 0xa9, 0xf1.
            // Background, ForeColor, gradient stops and lights all have alpha 0.
            result.OLAPControlSettings.MenuToolItemForImage = new TSettings();
            //Background
            result.OLAPControlSettings.MenuToolItemForImage.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolItemForImage.BorderColor = Color.FromArgb(0x7e, 0xa9, 0xf1);
            result.OLAPControlSettings.MenuToolItemForImage.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.MenuToolItemForImage.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.MenuToolItemForImage.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            // Unlike most blocks, which use opaque black text, this ForeColor is transparent
            // white.
            result.OLAPControlSettings.MenuToolItemForImage.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolItemForImage.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.MenuToolItemForImage.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.MenuToolItemForImage.Lines3D = new TLines3D();
            result.OLAPControlSettings.MenuToolItemForImage.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolItemForImage.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.MenuToolItemForImage.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolItemForImage.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolItemForImage.TextGap = new Padding(2, 2, 2, 2);

            // MenuToolStrip combines an opaque Background and border with a four-stop opaque
            // gradient and a single corner value.
            result.OLAPControlSettings.MenuToolStrip = new TSettings();
            //Background
            result.OLAPControlSettings.MenuToolStrip.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            result.OLAPControlSettings.MenuToolStrip.BorderColor = Color.FromArgb(0x75, 0xa4, 240);
            result.OLAPControlSettings.MenuToolStrip.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.MenuToolStrip.FillType = TFillType.GradientHorizontal020;
            result.OLAPControlSettings.MenuToolStrip.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.MenuToolStrip.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.MenuToolStrip.Gradient.Colors = new Color[] { Color.FromArgb(0xf1, 0xf7, 0xfe), Color.FromArgb(0x94, 0xb8, 0xf3), Color.FromArgb(0x75, 0xa4, 240), Color.FromArgb(0xb3, 0xcc, 0xf7) };
            // Positions 0.4786325 and 0.4807692 are only 0.0021367 apart. The fill blends the
            // first color into the second over the first 47.9 percent of the span, switches almost
            // at once to the third color, and then blends into the fourth. On a 100-pixel span,
            // that switch happens within about 0.2 pixel near pixel 48.
            result.OLAPControlSettings.MenuToolStrip.Gradient.Positions = new float[] { 0f, 0.4786325f, 0.4807692f, 1f };
            result.OLAPControlSettings.MenuToolStrip.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolStrip.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolStrip.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.MenuToolStrip.Lines3D = new TLines3D();
            result.OLAPControlSettings.MenuToolStrip.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.MenuToolStrip.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.MenuToolStrip.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolStrip.OutingLight.Positions = new float[] { 0f, 1f };
            // Only RightBottom gets a corner value, 7. The other three corners keep what the
            // freshly constructed TSettings holds.
            result.OLAPControlSettings.MenuToolStrip.Radiuses.RightBottom = 7;
            result.OLAPControlSettings.MenuToolStrip.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.MenuToolStrip.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.MenuToolStrip.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.MenuToolStrip.TextGap = new Padding(2, 2, 2, 2);


            // TrackBar pairs opaque base colors with transparent gradient stops, the same mix as
            // Control. The slider block that follows is the part with an opaque gradient.
            result.OLAPControlSettings.TrackBar = new TSettings();
            //Background
            result.OLAPControlSettings.TrackBar.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            result.OLAPControlSettings.TrackBar.BorderColor = Color.FromArgb(0xd4, 0xd0, 200);
            result.OLAPControlSettings.TrackBar.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.TrackBar.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.TrackBar.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.TrackBar.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.TrackBar.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.TrackBar.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.TrackBar.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.TrackBar.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.TrackBar.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.TrackBar.Lines3D = new TLines3D();
            result.OLAPControlSettings.TrackBar.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.TrackBar.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.TrackBar.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.TrackBar.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.TrackBar.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.TrackBar.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.TrackBar.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.TrackBar.TextGap = new Padding(2, 2, 2, 2);
            // TrackBarSlider is assigned with no blank line after TrackBar, but it is a separate
            // new TSettings with its own values.
            result.OLAPControlSettings.TrackBarSlider = new TSettings();
            //Background
            result.OLAPControlSettings.TrackBarSlider.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            result.OLAPControlSettings.TrackBarSlider.BorderColor = Color.FromArgb(0x75, 0xa4, 240);
            result.OLAPControlSettings.TrackBarSlider.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.TrackBarSlider.FillType = TFillType.GradientHorizontal020;
            result.OLAPControlSettings.TrackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.TrackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
            // Both slider stops are opaque, and the second stop repeats the block's BorderColor
            // 0x75, 0xa4, 240. The last gradient color and the border therefore carry the same
            // color.
            result.OLAPControlSettings.TrackBarSlider.Gradient.Colors = new Color[] { Color.FromArgb(0xb3, 0xcc, 0xf7), Color.FromArgb(0x75, 0xa4, 240) };
            result.OLAPControlSettings.TrackBarSlider.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.TrackBarSlider.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.TrackBarSlider.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.TrackBarSlider.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.TrackBarSlider.Lines3D = new TLines3D();
            result.OLAPControlSettings.TrackBarSlider.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.TrackBarSlider.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.TrackBarSlider.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.TrackBarSlider.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.TrackBarSlider.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.TrackBarSlider.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.TrackBarSlider.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.TrackBarSlider.TextGap = new Padding(2, 2, 2, 2);


            //Background
            result.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(0x69, 0x69, 0x69);
            // ViewToolItemUnderMouse is not replaced with a new object. These assignments,
            // starting with the Background just above, edit the instance GetSettings returned. Any
            // property not set here, such as its corner values, keeps the base skin's value, and
            // the instance must already exist.
            result.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(0xc4, 0xad, 0x7c);
            result.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.GradientHorizontal020;
            result.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            // ForeColor is transparent white with alpha 0, while the Background and BorderColor
            // above are opaque three-argument colors.
            result.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(0xff, 0xf2, 0xdb), Color.FromArgb(0xff, 0xce, 0x93), Color.FromArgb(0xff, 0xae, 0x55), Color.FromArgb(0xff, 0xd7, 0x9b) };
            // Both middle positions are exactly 0.4935897, a zero-width step. The fill blends the
            // first two colors up to that point, then starts directly from the third color with no
            // blend between the second and third.
            result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] { 0f, 0.4935897f, 0.4935897f, 1f };
            result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
            result.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] { 0f, 1f };
            // SelectMode is set only on blocks that come from GetSettings or are TSettingsSelect.
            // AllCorners is used here and on MouseOverCellLevel, MouseOverCellMember,
            // ViewDestinationDrag and ViewNearMouse. MouseOverView, MouseOver and
            // ViewSeriesUnderMouse use NotSelect.
            result.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.AllCorners;
            result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2, 2, 2, 2);

            // ZoomFrame has an opaque Background and an opaque 0xa9 gray border, while its
            // gradient stops stay transparent.
            result.OLAPControlSettings.ZoomFrame = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomFrame.Background = Color.FromArgb(0xef, 0xef, 0xff);
            result.OLAPControlSettings.ZoomFrame.BorderColor = Color.FromArgb(0xa9, 0xa9, 0xa9);
            result.OLAPControlSettings.ZoomFrame.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ZoomFrame.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.ZoomFrame.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomFrame.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.ZoomFrame.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomFrame.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomFrame.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomFrame.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomFrame.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomFrame.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // OutingLight starts at black with alpha 30, about 12 percent opacity (30 / 255 ≈
            // 0.118), and ends transparent. It is offset by (1, 1) and one pixel wide. ZoomLabel
            // repeats these colors, offset, positions and width exactly.
            result.OLAPControlSettings.ZoomFrame.OutingLight.Colors = new Color[] { Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomFrame.OutingLight.Offset = new Point(1, 1);
            result.OLAPControlSettings.ZoomFrame.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomFrame.OutingLight.WidthPixel = 1;
            result.OLAPControlSettings.ZoomFrame.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomFrame.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomFrame.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomFrame.TextGap = new Padding(2, 2, 2, 2);

            // ZoomLabel pairs an opaque Background and border with a four-stop opaque gradient and
            // ZoomFrame's OutingLight values.
            result.OLAPControlSettings.ZoomLabel = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomLabel.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            result.OLAPControlSettings.ZoomLabel.BorderColor = Color.FromArgb(0xad, 0xc3, 0xff);
            result.OLAPControlSettings.ZoomLabel.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ZoomLabel.FillType = TFillType.GradientHorizontal020;
            result.OLAPControlSettings.ZoomLabel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomLabel.Gradient.Colors = new Color[] { Color.FromArgb(0xf7, 0xf7, 0xff), Color.FromArgb(0xef, 0xef, 0xff), Color.FromArgb(0xce, 0xdb, 0xff), Color.FromArgb(0xf7, 0xf7, 0xff) };
            // The split between 0.465812 and 0.4679487 is about 0.0021 wide. The fill runs from
            // the first color to the second over roughly the first 46.6 percent of the span, jumps
            // to the third, and ends on the fourth, which repeats the first color's value.
            result.OLAPControlSettings.ZoomLabel.Gradient.Positions = new float[] { 0f, 0.465812f, 0.4679487f, 1f };
            result.OLAPControlSettings.ZoomLabel.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomLabel.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomLabel.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomLabel.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomLabel.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomLabel.OutingLight.Colors = new Color[] { Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomLabel.OutingLight.Offset = new Point(1, 1);
            result.OLAPControlSettings.ZoomLabel.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomLabel.OutingLight.WidthPixel = 1;
            result.OLAPControlSettings.ZoomLabel.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomLabel.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomLabel.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomLabel.TextGap = new Padding(2, 2, 2, 2);

            // ZoomMarker has an opaque light gray Background and a mid-gray 0x80 border.
            result.OLAPControlSettings.ZoomMarker = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomMarker.Background = Color.FromArgb(220, 220, 220);
            result.OLAPControlSettings.ZoomMarker.BorderColor = Color.FromArgb(0x80, 0x80, 0x80);
            result.OLAPControlSettings.ZoomMarker.Decreases = new Padding(0, 0, 0, 0);
            // GradientHorizontal120 appears on ZoomMarker and nowhere else in this method. Its two
            // opaque stops run from 0xe0 gray to white.
            result.OLAPControlSettings.ZoomMarker.FillType = TFillType.GradientHorizontal120;
            result.OLAPControlSettings.ZoomMarker.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomMarker.Gradient.Colors = new Color[] { Color.FromArgb(0xe0, 0xe0, 0xe0), Color.FromArgb(0xff, 0xff, 0xff) };
            result.OLAPControlSettings.ZoomMarker.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomMarker.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomMarker.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomMarker.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomMarker.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomMarker.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomMarker.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomMarker.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomMarker.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomMarker.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomMarker.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomMarker.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomMarker.TextGap = new Padding(2, 2, 2, 2);

            // ZoomMin pairs an opaque Background with a BorderColor of the same RGB at alpha 0, so
            // of the two only the fill carries that color.
            result.OLAPControlSettings.ZoomMin = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomMin.Background = Color.FromArgb(0x50, 0x50, 0x50);
            result.OLAPControlSettings.ZoomMin.BorderColor = Color.FromArgb(0, 0x50, 0x50, 0x50);
            result.OLAPControlSettings.ZoomMin.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ZoomMin.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.ZoomMin.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomMin.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomMin.Gradient.Colors = new Color[] { Color.FromArgb(0x49, 0x49, 0x49), Color.FromArgb(0x92, 0x92, 0x92), Color.FromArgb(0x49, 0x49, 0x49) };
            // Three stops run 0x49 gray at both ends and 0x92 gray at 0.4786325, just short of the
            // middle. 0x92 is 146, exactly twice 0x49, which is 73.
            result.OLAPControlSettings.ZoomMin.Gradient.Positions = new float[] { 0f, 0.4786325f, 1f };
            result.OLAPControlSettings.ZoomMin.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomMin.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomMin.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomMin.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomMin.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomMin.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            // ZoomMin and ZoomNormal both set OutingLight.Offset to (1, 1), while both of their
            // OutingLight colors stay at alpha 0. The offset is stored alongside fully transparent
            // colors.
            result.OLAPControlSettings.ZoomMin.OutingLight.Offset = new Point(1, 1);
            result.OLAPControlSettings.ZoomMin.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomMin.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomMin.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomMin.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomMin.TextGap = new Padding(2, 2, 2, 2);

            // ZoomNormal's Background, FromArgb(100, 80, 80, 80), has four arguments, so it is
            // gray 80 at alpha 100, about 39 percent opacity (100 / 255 ≈ 0.39). Its BorderColor
            // has alpha 0.
            result.OLAPControlSettings.ZoomNormal = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
            result.OLAPControlSettings.ZoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
            result.OLAPControlSettings.ZoomNormal.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ZoomNormal.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.ZoomNormal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomNormal.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.ZoomNormal.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomNormal.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomNormal.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomNormal.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomNormal.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomNormal.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomNormal.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomNormal.OutingLight.Offset = new Point(1, 1);
            result.OLAPControlSettings.ZoomNormal.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomNormal.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomNormal.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomNormal.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomNormal.TextGap = new Padding(2, 2, 2, 2);

            // Every color in ZoomPanel has alpha 0 except the opaque black ForeColor. That covers
            // Background, border, gradient stops and all three lights.
            result.OLAPControlSettings.ZoomPanel = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomPanel.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomPanel.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomPanel.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ZoomPanel.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.ZoomPanel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomPanel.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.ZoomPanel.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomPanel.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomPanel.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomPanel.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomPanel.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomPanel.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomPanel.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomPanel.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomPanel.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomPanel.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomPanel.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomPanel.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomPanel.TextGap = new Padding(2, 2, 2, 2);

            // ZoomSpace's Background alpha 0x96 is 150, about 59 percent opacity (150 / 255 ≈
            // 0.59), over white. Its BorderColor is opaque.
            result.OLAPControlSettings.ZoomSpace = new TSettings();
            //Background
            result.OLAPControlSettings.ZoomSpace.Background = Color.FromArgb(0x96, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomSpace.BorderColor = Color.FromArgb(0xd4, 0xd0, 200);
            result.OLAPControlSettings.ZoomSpace.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPControlSettings.ZoomSpace.FillType = TFillType.GradientVertical320;
            result.OLAPControlSettings.ZoomSpace.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPControlSettings.ZoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPControlSettings.ZoomSpace.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPControlSettings.ZoomSpace.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomSpace.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomSpace.InnerLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomSpace.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPControlSettings.ZoomSpace.Lines3D = new TLines3D();
            result.OLAPControlSettings.ZoomSpace.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPControlSettings.ZoomSpace.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPControlSettings.ZoomSpace.OutingLight.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomSpace.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomSpace.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPControlSettings.ZoomSpace.Shadow.Offset = new Point(0, 0);
            result.OLAPControlSettings.ZoomSpace.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPControlSettings.ZoomSpace.TextGap = new Padding(2, 2, 2, 2);


            // DocActive is a TDockPanelDocSettings rather than a plain TSettings and carries text
            // options. Here AlignLine and AlignText are both StringAlignment.Center.
            result.OLAPDockSettings.DocActive = new TDockPanelDocSettings();
            //Texts
            result.OLAPDockSettings.DocActive.AlignLine = StringAlignment.Center;
            result.OLAPDockSettings.DocActive.AlignText = StringAlignment.Center;
            // AllowHyphernation is false here and in every other block that sets it. Blocks that
            // leave it alone keep their constructor's or the base skin's value.
            result.OLAPDockSettings.DocActive.AllowHyphernation = false;
            //Background
            result.OLAPDockSettings.DocActive.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            result.OLAPDockSettings.DocActive.BorderColor = Color.FromArgb(13, 20, 30);
            // Decreases is 1 on every side. Unlike TextGap, this value varies across blocks, from
            // all zeros up to (5, 1, 5, 1) on ModificatorContainer and (1, 2, 1, 5) on
            // TabInactive.
            result.OLAPDockSettings.DocActive.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPDockSettings.DocActive.FillType = TFillType.GradientHorizontal020;
            result.OLAPDockSettings.DocActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.DocActive.ForeColor = Color.FromArgb(0, 0, 0);
            // This opaque two-stop pair, 0xdf, 0xdf, 0xe5 to 0xbf, 0xc4, 0xcf, is shared by
            // DocActive, DocInactive, FloatWindow, MainBack, PaneStrip and Splitter.
            result.OLAPDockSettings.DocActive.Gradient.Colors = new Color[] { Color.FromArgb(0xdf, 0xdf, 0xe5), Color.FromArgb(0xbf, 0xc4, 0xcf) };
            result.OLAPDockSettings.DocActive.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.DocActive.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.DocActive.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.DocActive.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.DocActive.Lines3D = new TLines3D();
            result.OLAPDockSettings.DocActive.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.DocActive.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.DocActive.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.DocActive.OutingLight.Positions = new float[] { 0f, 1f };
            // All four corner values are 4, the most common corner value in this method. The
            // largest, 7, appears on MenuToolStrip, CellLevel, CellMemberTotal and
            // MouseOverCellLevel.
            result.OLAPDockSettings.DocActive.Radiuses.LeftBottom = 4;
            result.OLAPDockSettings.DocActive.Radiuses.LeftTop = 4;
            result.OLAPDockSettings.DocActive.Radiuses.RightBottom = 4;
            result.OLAPDockSettings.DocActive.Radiuses.RightTop = 4;
            result.OLAPDockSettings.DocActive.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.DocActive.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.DocActive.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.DocActive.TextGap = new Padding(2, 2, 2, 2);


            // DocInactive receives the same value as DocActive for every property DocActive sets,
            // and both start from a new TDockPanelDocSettings. As far as this method goes, the
            // active and inactive document therefore look alike.
            result.OLAPDockSettings.DocInactive = new TDockPanelDocSettings();
            //Texts
            result.OLAPDockSettings.DocInactive.AlignLine = StringAlignment.Center;
            result.OLAPDockSettings.DocInactive.AlignText = StringAlignment.Center;
            result.OLAPDockSettings.DocInactive.AllowHyphernation = false;
            //Background
            result.OLAPDockSettings.DocInactive.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            // The border 13, 20, 30 is an opaque three-argument color, identical in DocActive,
            // DocInactive and FloatWindow.
            result.OLAPDockSettings.DocInactive.BorderColor = Color.FromArgb(13, 20, 30);
            result.OLAPDockSettings.DocInactive.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPDockSettings.DocInactive.FillType = TFillType.GradientHorizontal020;
            result.OLAPDockSettings.DocInactive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.DocInactive.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.DocInactive.Gradient.Colors = new Color[] { Color.FromArgb(0xdf, 0xdf, 0xe5), Color.FromArgb(0xbf, 0xc4, 0xcf) };
            result.OLAPDockSettings.DocInactive.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.DocInactive.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.DocInactive.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.DocInactive.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.DocInactive.Lines3D = new TLines3D();
            result.OLAPDockSettings.DocInactive.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.DocInactive.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.DocInactive.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.DocInactive.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.DocInactive.Radiuses.LeftBottom = 4;
            result.OLAPDockSettings.DocInactive.Radiuses.LeftTop = 4;
            result.OLAPDockSettings.DocInactive.Radiuses.RightBottom = 4;
            result.OLAPDockSettings.DocInactive.Radiuses.RightTop = 4;
            result.OLAPDockSettings.DocInactive.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.DocInactive.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.DocInactive.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.DocInactive.TextGap = new Padding(2, 2, 2, 2);


            // FloatWindow copies DocActive's colors, Decreases, FillType, gradient and four corner
            // values of 4. It is a plain TSettings, however, and sets no text alignment and no
            // AllowHyphernation.
            result.OLAPDockSettings.FloatWindow = new TSettings();
            //Background
            result.OLAPDockSettings.FloatWindow.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            result.OLAPDockSettings.FloatWindow.BorderColor = Color.FromArgb(13, 20, 30);
            result.OLAPDockSettings.FloatWindow.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPDockSettings.FloatWindow.FillType = TFillType.GradientHorizontal020;
            result.OLAPDockSettings.FloatWindow.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.FloatWindow.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.FloatWindow.Gradient.Colors = new Color[] { Color.FromArgb(0xdf, 0xdf, 0xe5), Color.FromArgb(0xbf, 0xc4, 0xcf) };
            result.OLAPDockSettings.FloatWindow.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.FloatWindow.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.FloatWindow.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.FloatWindow.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.FloatWindow.Lines3D = new TLines3D();
            result.OLAPDockSettings.FloatWindow.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.FloatWindow.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.FloatWindow.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.FloatWindow.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.FloatWindow.Radiuses.LeftBottom = 4;
            result.OLAPDockSettings.FloatWindow.Radiuses.LeftTop = 4;
            result.OLAPDockSettings.FloatWindow.Radiuses.RightBottom = 4;
            result.OLAPDockSettings.FloatWindow.Radiuses.RightTop = 4;
            result.OLAPDockSettings.FloatWindow.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.FloatWindow.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.FloatWindow.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.FloatWindow.TextGap = new Padding(2, 2, 2, 2);


            // MainBack's Background uses the same RGB as ModificatorContainers' Background, and
            // its border is opaque 0xe0 gray.
            result.OLAPDockSettings.MainBack = new TSettings();
            //Background
            result.OLAPDockSettings.MainBack.Background = Color.FromArgb(0xb7, 0xcd, 0xfd);
            result.OLAPDockSettings.MainBack.BorderColor = Color.FromArgb(0xe0, 0xe0, 0xe0);
            // Its Decreases of 1 on each side matches the dock documents and FloatWindow.
            result.OLAPDockSettings.MainBack.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPDockSettings.MainBack.FillType = TFillType.GradientVertical320;
            result.OLAPDockSettings.MainBack.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.MainBack.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.MainBack.Gradient.Colors = new Color[] { Color.FromArgb(0xdf, 0xdf, 0xe5), Color.FromArgb(0xbf, 0xc4, 0xcf) };
            result.OLAPDockSettings.MainBack.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.MainBack.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.MainBack.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.MainBack.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.MainBack.Lines3D = new TLines3D();
            result.OLAPDockSettings.MainBack.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.MainBack.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.MainBack.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.MainBack.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.MainBack.Radiuses.LeftBottom = 4;
            result.OLAPDockSettings.MainBack.Radiuses.LeftTop = 4;
            result.OLAPDockSettings.MainBack.Radiuses.RightBottom = 4;
            result.OLAPDockSettings.MainBack.Radiuses.RightTop = 4;
            result.OLAPDockSettings.MainBack.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.MainBack.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.MainBack.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.MainBack.TextGap = new Padding(2, 2, 2, 2);
            //Background
            result.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            // MouseOverView is edited in place on the object from GetSettings, like
            // ViewToolItemUnderMouse, rather than replaced. Its Background, border, paddings and
            // gradient values repeat those of the Control block.
            result.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(0xd4, 0xd0, 200);
            result.OLAPDockSettings.MouseOverView.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPDockSettings.MouseOverView.FillType = TFillType.GradientVertical320;
            result.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
            result.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] { 0f, 1f };
            // NotSelect here, as on the grid's MouseOver and the pivot's ViewSeriesUnderMouse.
            result.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.NotSelect;
            result.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.MouseOverView.TextGap = new Padding(2, 2, 2, 2);


            // PaneCaptionActive is a TDockPanelCaptionSettings, which adds four padding fields.
            // LeftPadding 3, TopPadding 2, RightPadding 3 and BottomPadding 0 are the same four
            // numbers, side for side, as its TextGap of (3, 2, 3, 0). PaneCaptionInactive keeps
            // the same correspondence.
            result.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings();
            //Background
            result.OLAPDockSettings.PaneCaptionActive.Background = Color.FromArgb(0xb0, 0xc4, 0xde);
            result.OLAPDockSettings.PaneCaptionActive.BorderColor = Color.FromArgb(0x41, 0x69, 0xe1);
            result.OLAPDockSettings.PaneCaptionActive.BottomPadding = 0;
            // Decreases is zero on the left and top and 1 on the right and bottom, the same in
            // both caption blocks.
            result.OLAPDockSettings.PaneCaptionActive.Decreases = new Padding(0, 0, 1, 1);
            result.OLAPDockSettings.PaneCaptionActive.FillType = TFillType.GradientHorizontal020;
            result.OLAPDockSettings.PaneCaptionActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            // ForeColor is opaque white for the active caption and opaque black for the inactive
            // one.
            result.OLAPDockSettings.PaneCaptionActive.ForeColor = Color.FromArgb(0xff, 0xff, 0xff);
            result.OLAPDockSettings.PaneCaptionActive.Gradient.Colors = new Color[] { Color.FromArgb(0xcf, 0xdf, 0xff), Color.FromArgb(0x27, 0x7e, 0xf2), Color.FromArgb(12, 0x61, 0xe9), Color.FromArgb(0x36, 0x8e, 0xfc) };
            // Positions 0.491453 and 0.4935897 are 0.0021367 apart, so the four-stop fill switches
            // from the second to the third color almost at once, just short of the middle.
            result.OLAPDockSettings.PaneCaptionActive.Gradient.Positions = new float[] { 0f, 0.491453f, 0.4935897f, 1f };
            result.OLAPDockSettings.PaneCaptionActive.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.PaneCaptionActive.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneCaptionActive.InnerLight.Positions = new float[] { 0f, 1f };
            //Modifiers
            result.OLAPDockSettings.PaneCaptionActive.LeftPadding = 3;
            //Drawing
            result.OLAPDockSettings.PaneCaptionActive.Lines3D = new TLines3D();
            result.OLAPDockSettings.PaneCaptionActive.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // The active caption's OutingLight starts at 0x92 gray with alpha 100, about 39
            // percent opacity, and is one pixel wide. The inactive caption keeps both of its
            // OutingLight stops transparent.
            result.OLAPDockSettings.PaneCaptionActive.OutingLight.Colors = new Color[] { Color.FromArgb(100, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.PaneCaptionActive.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneCaptionActive.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.PaneCaptionActive.OutingLight.WidthPixel = 1;
            //Modifiers
            result.OLAPDockSettings.PaneCaptionActive.RightPadding = 3;
            result.OLAPDockSettings.PaneCaptionActive.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.PaneCaptionActive.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneCaptionActive.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.PaneCaptionActive.TextGap = new Padding(3, 2, 3, 0);
            //Modifiers
            result.OLAPDockSettings.PaneCaptionActive.TopPadding = 2;


            // PaneCaptionInactive shares its border, Decreases, paddings and TextGap with the
            // active caption. It differs in Background, ForeColor, gradient and OutingLight.
            result.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings();
            //Background
            result.OLAPDockSettings.PaneCaptionInactive.Background = Color.FromArgb(220, 220, 220);
            result.OLAPDockSettings.PaneCaptionInactive.BorderColor = Color.FromArgb(0x41, 0x69, 0xe1);
            result.OLAPDockSettings.PaneCaptionInactive.BottomPadding = 0;
            result.OLAPDockSettings.PaneCaptionInactive.Decreases = new Padding(0, 0, 1, 1);
            result.OLAPDockSettings.PaneCaptionInactive.FillType = TFillType.GradientHorizontal020;
            result.OLAPDockSettings.PaneCaptionInactive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.PaneCaptionInactive.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.PaneCaptionInactive.Gradient.Colors = new Color[] { Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(0x92, 0xb6, 0xf3), Color.FromArgb(0x6d, 0x9d, 0xef), Color.FromArgb(0x9f, 0xb1, 210) };
            // The inactive caption splits between 0.474359 and 0.4786325, a gap of 0.0042735,
            // twice the active caption's 0.0021367.
            result.OLAPDockSettings.PaneCaptionInactive.Gradient.Positions = new float[] { 0f, 0.474359f, 0.4786325f, 1f };
            result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Positions = new float[] { 0f, 1f };
            //Modifiers
            result.OLAPDockSettings.PaneCaptionInactive.LeftPadding = 3;
            //Drawing
            result.OLAPDockSettings.PaneCaptionInactive.Lines3D = new TLines3D();
            result.OLAPDockSettings.PaneCaptionInactive.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Positions = new float[] { 0f, 1f };
            //Modifiers
            result.OLAPDockSettings.PaneCaptionInactive.RightPadding = 3;
            result.OLAPDockSettings.PaneCaptionInactive.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.PaneCaptionInactive.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneCaptionInactive.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.PaneCaptionInactive.TextGap = new Padding(3, 2, 3, 0);
            //Modifiers
            result.OLAPDockSettings.PaneCaptionInactive.TopPadding = 2;


            // PaneStrip is a TDockPanelStripSettings. Both its text alignments are Center, and it
            // does not set AllowHyphernation.
            result.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings();
            //Texts
            result.OLAPDockSettings.PaneStrip.AlignLine = StringAlignment.Center;
            result.OLAPDockSettings.PaneStrip.AlignText = StringAlignment.Center;
            //Background
            result.OLAPDockSettings.PaneStrip.Background = Color.FromArgb(0xb0, 0xc4, 0xde);
            // BorderColor is the same opaque 0xb0, 0xc4, 0xde as the Background. Splitter and
            // TabInactive use the same pair, and the active caption uses it as its Background.
            result.OLAPDockSettings.PaneStrip.BorderColor = Color.FromArgb(0xb0, 0xc4, 0xde);
            result.OLAPDockSettings.PaneStrip.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPDockSettings.PaneStrip.FillType = TFillType.GradientVertical320;
            result.OLAPDockSettings.PaneStrip.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.PaneStrip.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.PaneStrip.Gradient.Colors = new Color[] { Color.FromArgb(0xdf, 0xdf, 0xe5), Color.FromArgb(0xbf, 0xc4, 0xcf) };
            result.OLAPDockSettings.PaneStrip.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.PaneStrip.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.PaneStrip.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneStrip.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.PaneStrip.Lines3D = new TLines3D();
            result.OLAPDockSettings.PaneStrip.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.PaneStrip.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.PaneStrip.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneStrip.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.PaneStrip.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.PaneStrip.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.PaneStrip.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.PaneStrip.TextGap = new Padding(2, 2, 2, 2);
            // Splitter has the same Background, border and gradient as PaneStrip, but Decreases of
            // zero.
            result.OLAPDockSettings.Splitter = new TSettings();
            //Background
            result.OLAPDockSettings.Splitter.Background = Color.FromArgb(0xb0, 0xc4, 0xde);
            result.OLAPDockSettings.Splitter.BorderColor = Color.FromArgb(0xb0, 0xc4, 0xde);
            result.OLAPDockSettings.Splitter.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPDockSettings.Splitter.FillType = TFillType.GradientVertical320;
            result.OLAPDockSettings.Splitter.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.Splitter.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPDockSettings.Splitter.Gradient.Colors = new Color[] { Color.FromArgb(0xdf, 0xdf, 0xe5), Color.FromArgb(0xbf, 0xc4, 0xcf) };
            result.OLAPDockSettings.Splitter.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.Splitter.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.Splitter.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.Splitter.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.Splitter.Lines3D = new TLines3D();
            result.OLAPDockSettings.Splitter.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.Splitter.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.Splitter.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.Splitter.OutingLight.Positions = new float[] { 0f, 1f };
            // A corner value of 1 on all four corners, the smallest non-zero corner value set
            // anywhere in this method.
            result.OLAPDockSettings.Splitter.Radiuses.LeftBottom = 1;
            result.OLAPDockSettings.Splitter.Radiuses.LeftTop = 1;
            result.OLAPDockSettings.Splitter.Radiuses.RightBottom = 1;
            result.OLAPDockSettings.Splitter.Radiuses.RightTop = 1;
            result.OLAPDockSettings.Splitter.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.Splitter.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.Splitter.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.Splitter.TextGap = new Padding(2, 2, 2, 2);


            // TabActive is a TDockPanelTabSettings with centered text and AllowHyphernation off,
            // like the dock documents.
            result.OLAPDockSettings.TabActive = new TDockPanelTabSettings();
            //Texts
            result.OLAPDockSettings.TabActive.AlignLine = StringAlignment.Center;
            result.OLAPDockSettings.TabActive.AlignText = StringAlignment.Center;
            result.OLAPDockSettings.TabActive.AllowHyphernation = false;
            //Background
            result.OLAPDockSettings.TabActive.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            result.OLAPDockSettings.TabActive.BorderColor = Color.FromArgb(150, 150, 150);
            // TabActive's Decreases is (1, 0, 1, 3) and TabInactive's is (1, 2, 1, 5). The
            // inactive tab has 2 more at the top and 2 more at the bottom, while left and right
            // stay at 1.
            result.OLAPDockSettings.TabActive.Decreases = new Padding(1, 0, 1, 3);
            result.OLAPDockSettings.TabActive.FillType = TFillType.GradientHorizontal020;
            result.OLAPDockSettings.TabActive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.TabActive.ForeColor = Color.FromArgb(0, 0, 0);
            // Silver 0xc0 at both ends and white at 0.4807692 make the band lightest just before
            // the middle. ViewNearMouse reuses exactly these three colors and positions.
            result.OLAPDockSettings.TabActive.Gradient.Colors = new Color[] { Color.FromArgb(0xc0, 0xc0, 0xc0), Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(0xc0, 0xc0, 0xc0) };
            result.OLAPDockSettings.TabActive.Gradient.Positions = new float[] { 0f, 0.4807692f, 1f };
            result.OLAPDockSettings.TabActive.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.TabActive.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.TabActive.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.TabActive.Lines3D = new TLines3D();
            result.OLAPDockSettings.TabActive.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // OutingLight starts from opaque 0x49 gray, since the three-argument FromArgb gives
            // alpha 255, and ends transparent over a one-pixel width. ViewNearMouse repeats these
            // values.
            result.OLAPDockSettings.TabActive.OutingLight.Colors = new Color[] { Color.FromArgb(0x49, 0x49, 0x49), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.TabActive.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.TabActive.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.TabActive.OutingLight.WidthPixel = 1;
            // Only the two bottom corners get 4. The top corners keep the TDockPanelTabSettings
            // constructor's values.
            result.OLAPDockSettings.TabActive.Radiuses.LeftBottom = 4;
            result.OLAPDockSettings.TabActive.Radiuses.RightBottom = 4;
            result.OLAPDockSettings.TabActive.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.TabActive.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.TabActive.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.TabActive.TextGap = new Padding(2, 2, 2, 2);


            // TabInactive switches to GradientVertical320 where TabActive uses
            // GradientHorizontal020, and uses PaneStrip's opaque colors for both Background and
            // border.
            result.OLAPDockSettings.TabInactive = new TDockPanelTabSettings();
            //Texts
            result.OLAPDockSettings.TabInactive.AlignLine = StringAlignment.Center;
            result.OLAPDockSettings.TabInactive.AlignText = StringAlignment.Center;
            result.OLAPDockSettings.TabInactive.AllowHyphernation = false;
            //Background
            result.OLAPDockSettings.TabInactive.Background = Color.FromArgb(0xb0, 0xc4, 0xde);
            result.OLAPDockSettings.TabInactive.BorderColor = Color.FromArgb(0xb0, 0xc4, 0xde);
            result.OLAPDockSettings.TabInactive.Decreases = new Padding(1, 2, 1, 5);
            result.OLAPDockSettings.TabInactive.FillType = TFillType.GradientVertical320;
            result.OLAPDockSettings.TabInactive.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPDockSettings.TabInactive.ForeColor = Color.FromArgb(0, 0, 0);
            // The third color, FromArgb(150, 0xb8, 0xf1), has three arguments, so 150 is its red
            // channel and the color is opaque. All four stops here are opaque.
            result.OLAPDockSettings.TabInactive.Gradient.Colors = new Color[] { Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(0xba, 0xd1, 0xff), Color.FromArgb(150, 0xb8, 0xf1), Color.FromArgb(0xd2, 0xde, 0xf1) };
            // The split between 0.4807692 and 0.482906 is about 0.0021 wide, so the second and
            // third colors meet almost without a blend just short of the middle.
            result.OLAPDockSettings.TabInactive.Gradient.Positions = new float[] { 0f, 0.4807692f, 0.482906f, 1f };
            result.OLAPDockSettings.TabInactive.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.TabInactive.InnerLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.TabInactive.InnerLight.Positions = new float[] { 0f, 1f };
            //Drawing
            result.OLAPDockSettings.TabInactive.Lines3D = new TLines3D();
            result.OLAPDockSettings.TabInactive.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.TabInactive.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.TabInactive.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.TabInactive.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.TabInactive.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.TabInactive.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.TabInactive.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.TabInactive.TextGap = new Padding(2, 2, 2, 2);


            // ToolButton is a TDockPanelHideButtonSettings. Its FillType Gradient010 appears in
            // only one other block, CellMember.
            result.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings();
            //Background
            result.OLAPDockSettings.ToolButton.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            // This is the three-argument FromArgb, so 100 is the red channel, not alpha, and the
            // border is opaque. PivotHierarchyItem's Background uses the same three numbers. Where
            // alpha 100 is meant, as in this block's Gradient and InnerLight first stops, four
            // arguments are passed.
            result.OLAPDockSettings.ToolButton.BorderColor = Color.FromArgb(100, 0x95, 0xed);
            result.OLAPDockSettings.ToolButton.Decreases = new Padding(1, 1, 1, 2);
            result.OLAPDockSettings.ToolButton.FillType = TFillType.Gradient010;
            // The only Tahoma font in this method and the only one measured in GraphicsUnit.World.
            // World units follow the Graphics transform of the surface being drawn on, rather than
            // fixed points. No character-set byte is passed.
            result.OLAPDockSettings.ToolButton.Font = new Font("Tahoma", 11f, FontStyle.Regular, GraphicsUnit.World);
            result.OLAPDockSettings.ToolButton.ForeColor = Color.FromArgb(0, 0, 0);
            // Both Gradient and InnerLight begin at white with alpha 100, about 39 percent
            // opacity, and end at transparent black. Each therefore blends from partly opaque to
            // nothing across its span.
            result.OLAPDockSettings.ToolButton.Gradient.Colors = new Color[] { Color.FromArgb(100, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.ToolButton.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.ToolButton.InnerLight.Colors = new Color[] { Color.FromArgb(100, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            // The InnerLight offset of (2, 2) is one of only two non-zero InnerLight offsets here.
            // PivotMeasure has the other, with the same offset and a width of 3 instead of 4.
            result.OLAPDockSettings.ToolButton.InnerLight.Offset = new Point(2, 2);
            result.OLAPDockSettings.ToolButton.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.ToolButton.InnerLight.WidthPixel = 4;
            result.OLAPDockSettings.ToolButton.Lines3D = new TLines3D();
            result.OLAPDockSettings.ToolButton.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPDockSettings.ToolButton.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPDockSettings.ToolButton.OutingLight.Offset = new Point(0, 0);
            result.OLAPDockSettings.ToolButton.OutingLight.Positions = new float[] { 0f, 1f };
            // Only the top corners get 4, the reverse of TabActive's bottom-only corners.
            result.OLAPDockSettings.ToolButton.Radiuses.LeftTop = 4;
            result.OLAPDockSettings.ToolButton.Radiuses.RightTop = 4;
            result.OLAPDockSettings.ToolButton.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPDockSettings.ToolButton.Shadow.Offset = new Point(0, 0);
            result.OLAPDockSettings.ToolButton.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPDockSettings.ToolButton.TextGap = new Padding(2, 2, 2, 2);
            // These grid-wide values are set on the OLAPGridSettings object from GetSettings,
            // which is not replaced. AutoScrollBars is true and AutoSizeCellsMode is None, which
            // fixes how two grid-wide behaviors start in this skin.
            result.OLAPGridSettings.AutoScrollBars = true;
            result.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.None;
            // The grid Background is opaque white, and its BorderColor is transparent white with
            // alpha 0.
            result.OLAPGridSettings.Background = Color.FromArgb(0xff, 0xff, 0xff);
            result.OLAPGridSettings.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);

            // CellLevel's Background is opaque near-white, and its border is opaque 0xc0 gray.
            result.OLAPGridSettings.CellLevel = new TSettings();
            //Background
            result.OLAPGridSettings.CellLevel.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            result.OLAPGridSettings.CellLevel.BorderColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            result.OLAPGridSettings.CellLevel.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPGridSettings.CellLevel.FillType = TFillType.GradientHorizontal020;
            // The three-argument Font constructor measures 9 in points and applies bold. It is the
            // only bold font in this method and larger than the 8.25 used almost everywhere else.
            result.OLAPGridSettings.CellLevel.Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold);
            result.OLAPGridSettings.CellLevel.ForeColor = Color.FromArgb(0, 0, 0);
            // FromArgb(240, 0xf8, 0xff) has three arguments, so 240 is red and the color is
            // opaque. In the InnerLight just below, FromArgb(240, 0xff, 0xff, 0xff) has four, so
            // there 240 is alpha, about 94 percent opacity (240 / 255 ≈ 0.94). The argument count,
            // not the first number, decides which channel it fills.
            result.OLAPGridSettings.CellLevel.Gradient.Colors = new Color[] { Color.FromArgb(240, 0xf8, 0xff), Color.FromArgb(0xb0, 0xc4, 0xde) };
            result.OLAPGridSettings.CellLevel.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellLevel.InnerLight.Colors = new Color[] { Color.FromArgb(240, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.CellLevel.InnerLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellLevel.InnerLight.Positions = new float[] { 0f, 1f };
            // InnerLight is 7 pixels wide, the widest of the grid cell blocks. The OutingLight
            // below starts at alpha 0x64, which is 100, and is 2 pixels wide.
            result.OLAPGridSettings.CellLevel.InnerLight.WidthPixel = 7;
            result.OLAPGridSettings.CellLevel.Lines3D = new TLines3D();
            result.OLAPGridSettings.CellLevel.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.CellLevel.OutingLight.Colors = new Color[] { Color.FromArgb(0x64, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.CellLevel.OutingLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellLevel.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellLevel.OutingLight.WidthPixel = 2;
            // The top corners get 7, and the bottom corners keep the constructor's values.
            result.OLAPGridSettings.CellLevel.Radiuses.LeftTop = 7;
            result.OLAPGridSettings.CellLevel.Radiuses.RightTop = 7;
            result.OLAPGridSettings.CellLevel.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPGridSettings.CellLevel.Shadow.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellLevel.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellLevel.TextGap = new Padding(2, 2, 2, 2);

            // CellMember has an opaque 240 gray Background and a 200 gray border, both written as
            // three-argument colors.
            result.OLAPGridSettings.CellMember = new TSettings();
            //Background
            result.OLAPGridSettings.CellMember.Background = Color.FromArgb(240, 240, 240);
            result.OLAPGridSettings.CellMember.BorderColor = Color.FromArgb(200, 200, 200);
            result.OLAPGridSettings.CellMember.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPGridSettings.CellMember.FillType = TFillType.Gradient010;
            result.OLAPGridSettings.CellMember.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPGridSettings.CellMember.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPGridSettings.CellMember.Gradient.Colors = new Color[] { Color.FromArgb(230, 230, 230), Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(230, 230, 230) };
            // Three stops: 230 gray at 0, white at 0.2029915 and 230 gray at 1. The lightest point
            // sits about a fifth of the way along, rather than near the middle as in the other
            // three-stop gradients here.
            result.OLAPGridSettings.CellMember.Gradient.Positions = new float[] { 0f, 0.2029915f, 1f };
            result.OLAPGridSettings.CellMember.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.CellMember.InnerLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellMember.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellMember.Lines3D = new TLines3D();
            result.OLAPGridSettings.CellMember.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.CellMember.OutingLight.Colors = new Color[] { Color.FromArgb(0x64, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.CellMember.OutingLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellMember.OutingLight.Positions = new float[] { 0f, 1f };
            // OutingLight is 3 pixels wide and starts at 0x92 gray with alpha 100. CellMemberTotal
            // uses the same values.
            result.OLAPGridSettings.CellMember.OutingLight.WidthPixel = 3;
            result.OLAPGridSettings.CellMember.Radiuses.LeftBottom = 4;
            result.OLAPGridSettings.CellMember.Radiuses.LeftTop = 4;
            result.OLAPGridSettings.CellMember.Radiuses.RightBottom = 4;
            result.OLAPGridSettings.CellMember.Radiuses.RightTop = 4;
            result.OLAPGridSettings.CellMember.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPGridSettings.CellMember.Shadow.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellMember.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellMember.TextGap = new Padding(2, 2, 2, 2);

            // CellMemberTotal sets AlignText to StringAlignment.Far, the only Far alignment in
            // this method. For left-to-right text, Far is the right end of the line.
            result.OLAPGridSettings.CellMemberTotal = new TSettings();
            //Texts
            result.OLAPGridSettings.CellMemberTotal.AlignText = StringAlignment.Far;
            //Background
            result.OLAPGridSettings.CellMemberTotal.Background = Color.FromArgb(0xfd, 0xfe, 0xfe);
            result.OLAPGridSettings.CellMemberTotal.BorderColor = Color.FromArgb(0xa9, 0xa9, 0xa9);
            result.OLAPGridSettings.CellMemberTotal.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPGridSettings.CellMemberTotal.FillType = TFillType.GradientHorizontal020;
            result.OLAPGridSettings.CellMemberTotal.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPGridSettings.CellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
            // The same opaque two-stop pair as CellLevel, with 240 as the red channel of the first
            // stop.
            result.OLAPGridSettings.CellMemberTotal.Gradient.Colors = new Color[] { Color.FromArgb(240, 0xf8, 0xff), Color.FromArgb(0xb0, 0xc4, 0xde) };
            result.OLAPGridSettings.CellMemberTotal.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellMemberTotal.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.CellMemberTotal.InnerLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellMemberTotal.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellMemberTotal.Lines3D = new TLines3D();
            result.OLAPGridSettings.CellMemberTotal.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.CellMemberTotal.OutingLight.Colors = new Color[] { Color.FromArgb(0x64, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.CellMemberTotal.OutingLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellMemberTotal.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellMemberTotal.OutingLight.WidthPixel = 3;
            // Only LeftTop receives a corner value, 7. The other three keep the constructor's
            // values.
            result.OLAPGridSettings.CellMemberTotal.Radiuses.LeftTop = 7;
            result.OLAPGridSettings.CellMemberTotal.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPGridSettings.CellMemberTotal.Shadow.Offset = new Point(0, 0);
            result.OLAPGridSettings.CellMemberTotal.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.CellMemberTotal.TextGap = new Padding(2, 2, 2, 2);
            // DragColor is opaque pure blue, and DrillingHotKeys is Keys.None, the enum's zero
            // value with no key bits set.
            result.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 0xff);
            result.OLAPGridSettings.DrillingHotKeys = Keys.None;
            // LineColor is an opaque three-argument color. It is the last grid-wide color before
            // the hover blocks.
            result.OLAPGridSettings.LineColor = Color.FromArgb(0xac, 0xa8, 0x99);

            // MouseOver is a TSettingsSelect. Every color in it has alpha 0, apart from the
            // Color.Empty shadows, and its SelectMode is NotSelect.
            result.OLAPGridSettings.MouseOver = new TSettingsSelect();
            //Background
            result.OLAPGridSettings.MouseOver.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOver.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOver.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPGridSettings.MouseOver.FillType = TFillType.GradientVertical320;
            result.OLAPGridSettings.MouseOver.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPGridSettings.MouseOver.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOver.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPGridSettings.MouseOver.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOver.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.MouseOver.InnerLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOver.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOver.Lines3D = new TLines3D();
            result.OLAPGridSettings.MouseOver.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOver.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.MouseOver.OutingLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOver.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOver.SelectMode = TSelectMode.NotSelect;
            result.OLAPGridSettings.MouseOver.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPGridSettings.MouseOver.Shadow.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOver.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOver.TextGap = new Padding(2, 2, 2, 2);
            // MouseOverCellLevel has a transparent Background and ForeColor but an opaque 0xc0
            // border. It has three opaque gradient stops, corner value 7 on all four corners, and
            // SelectMode AllCorners.
            result.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect();
            result.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
            //Background
            result.OLAPGridSettings.MouseOverCellLevel.Background = Color.FromArgb(0, 190, 190, 190);
            result.OLAPGridSettings.MouseOverCellLevel.BorderColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            result.OLAPGridSettings.MouseOverCellLevel.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPGridSettings.MouseOverCellLevel.FillType = TFillType.GradientHorizontal020;
            result.OLAPGridSettings.MouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPGridSettings.MouseOverCellLevel.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // The first and last stops are the same gray, written once in hex and twice in
            // decimal: 0xc8 is 200.
            result.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new Color[] { Color.FromArgb(0xc8, 200, 200), Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(0xc8, 200, 200) };
            result.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new float[] { 0f, 0.4786325f, 1f };
            // The first InnerLight stop has four arguments with alpha 0, so both InnerLight stops
            // are transparent despite the non-zero RGB.
            result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0x59, 0x59, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellLevel.Lines3D = new TLines3D();
            result.OLAPGridSettings.MouseOverCellLevel.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // OutingLight begins at opaque 0x6d gray, a three-argument color, and the next lines
            // set it to 3 pixels wide.
            result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new Color[] { Color.FromArgb(0x6d, 0x6d, 0x6d), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellLevel.OutingLight.WidthPixel = 3;
            result.OLAPGridSettings.MouseOverCellLevel.Radiuses.LeftBottom = 7;
            result.OLAPGridSettings.MouseOverCellLevel.Radiuses.LeftTop = 7;
            result.OLAPGridSettings.MouseOverCellLevel.Radiuses.RightBottom = 7;
            result.OLAPGridSettings.MouseOverCellLevel.Radiuses.RightTop = 7;
            result.OLAPGridSettings.MouseOverCellLevel.SelectMode = TSelectMode.AllCorners;
            result.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellLevel.TextGap = new Padding(2, 2, 2, 2);
            // MouseOverCellMember's Background, FromArgb(90, 0xf5, 0xc0, 0x80) with four
            // arguments, sits at alpha 90, about 35 percent opacity (90 / 255 ≈ 0.35). Every other
            // color in the block is transparent.
            result.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect();
            //Background
            result.OLAPGridSettings.MouseOverCellMember.Background = Color.FromArgb(90, 0xf5, 0xc0, 0x80);
            result.OLAPGridSettings.MouseOverCellMember.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOverCellMember.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPGridSettings.MouseOverCellMember.FillType = TFillType.GradientVertical320;
            result.OLAPGridSettings.MouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPGridSettings.MouseOverCellMember.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellMember.Lines3D = new TLines3D();
            result.OLAPGridSettings.MouseOverCellMember.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellMember.SelectMode = TSelectMode.AllCorners;
            result.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new Point(0, 0);
            result.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPGridSettings.MouseOverCellMember.TextGap = new Padding(2, 2, 2, 2);
            // SmoothScroll is false. It is the last grid-wide value set before the pivot blocks.
            result.OLAPGridSettings.SmoothScroll = false;

            // ModificatorContainer has an opaque white Background and an opaque 0x99, 0xaf, 0xdf
            // border.
            result.OLAPPivotAppearance.ModificatorContainer = new TSettings();
            //Background
            result.OLAPPivotAppearance.ModificatorContainer.Background = Color.FromArgb(0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorContainer.BorderColor = Color.FromArgb(0x99, 0xaf, 0xdf);
            // Its Decreases of (5, 1, 5, 1) has the largest left and right values of any block in
            // this method.
            result.OLAPPivotAppearance.ModificatorContainer.Decreases = new Padding(5, 1, 5, 1);
            result.OLAPPivotAppearance.ModificatorContainer.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.ModificatorContainer.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ModificatorContainer.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPPivotAppearance.ModificatorContainer.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ModificatorContainer.Gradient.Positions = new float[] { 0f, 1f };
            // InnerLight runs from 0x92 gray at alpha 100 to transparent white, and is 4 pixels
            // wide. The second stop is transparent white, where most lights here end on
            // transparent black.
            result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Colors = new Color[] { Color.FromArgb(100, 0x92, 0x92, 0x92), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainer.InnerLight.WidthPixel = 4;
            result.OLAPPivotAppearance.ModificatorContainer.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ModificatorContainer.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainer.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ModificatorContainer.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorContainer.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainer.TextGap = new Padding(2, 2, 2, 2);

            // ModificatorContainers has an opaque Background in MainBack's RGB and a transparent
            // border. Its gradient and lights are all transparent.
            result.OLAPPivotAppearance.ModificatorContainers = new TSettings();
            //Background
            result.OLAPPivotAppearance.ModificatorContainers.Background = Color.FromArgb(0xb7, 0xcd, 0xfd);
            result.OLAPPivotAppearance.ModificatorContainers.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorContainers.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPPivotAppearance.ModificatorContainers.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.ModificatorContainers.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ModificatorContainers.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPPivotAppearance.ModificatorContainers.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ModificatorContainers.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainers.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ModificatorContainers.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainers.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ModificatorContainers.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorContainers.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorContainers.TextGap = new Padding(2, 2, 2, 2);
            // ModificatorCustom centers AlignLine, turns AllowHyphernation off, and has a
            // transparent Background with an opaque 0xdc gray border.
            result.OLAPPivotAppearance.ModificatorCustom = new TSettings();
            //Texts
            result.OLAPPivotAppearance.ModificatorCustom.AlignLine = StringAlignment.Center;
            result.OLAPPivotAppearance.ModificatorCustom.AllowHyphernation = false;
            //Background
            result.OLAPPivotAppearance.ModificatorCustom.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorCustom.BorderColor = Color.FromArgb(0xdc, 0xdc, 0xdc);
            result.OLAPPivotAppearance.ModificatorCustom.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPPivotAppearance.ModificatorCustom.FillType = TFillType.GradientHorizontal020;
            result.OLAPPivotAppearance.ModificatorCustom.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ModificatorCustom.ForeColor = Color.FromArgb(0, 0, 0);
            // The gradient goes from an opaque three-argument color at 0 to transparent white at
            // 1. Of its fill colors, only that first stop is opaque.
            result.OLAPPivotAppearance.ModificatorCustom.Gradient.Colors = new Color[] { Color.FromArgb(0x93, 0xbb, 0xe7), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ModificatorCustom.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorCustom.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ModificatorCustom.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorCustom.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ModificatorCustom.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorCustom.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorCustom.TextGap = new Padding(2, 2, 2, 2);

            // ModificatorItem has alpha 0 in every color, ForeColor included.
            result.OLAPPivotAppearance.ModificatorItem = new TSettings();
            //Background
            result.OLAPPivotAppearance.ModificatorItem.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorItem.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // Decreases is 2 on all four sides.
            result.OLAPPivotAppearance.ModificatorItem.Decreases = new Padding(2, 2, 2, 2);
            result.OLAPPivotAppearance.ModificatorItem.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.ModificatorItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ModificatorItem.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorItem.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ModificatorItem.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorItem.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorItem.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorItem.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorItem.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ModificatorItem.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ModificatorItem.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ModificatorItem.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorItem.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorItem.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ModificatorItem.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ModificatorItem.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ModificatorItem.TextGap = new Padding(2, 2, 2, 2);
            // PivotHierarchyItem centers AlignLine and turns AllowHyphernation off.
            result.OLAPPivotAppearance.PivotHierarchyItem = new TSettings();
            //Texts
            result.OLAPPivotAppearance.PivotHierarchyItem.AlignLine = StringAlignment.Center;
            result.OLAPPivotAppearance.PivotHierarchyItem.AllowHyphernation = false;
            //Background
            result.OLAPPivotAppearance.PivotHierarchyItem.Background = Color.FromArgb(100, 0x95, 0xed);
            // The Background just above, FromArgb(100, 0x95, 0xed), has three arguments, so 100 is
            // red and the color is opaque; it is the same color as ToolButton's BorderColor. The
            // border here is opaque 0xc8 gray.
            result.OLAPPivotAppearance.PivotHierarchyItem.BorderColor = Color.FromArgb(0xc8, 0xc8, 200);
            result.OLAPPivotAppearance.PivotHierarchyItem.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPPivotAppearance.PivotHierarchyItem.FillType = TFillType.GradientHorizontal020;
            result.OLAPPivotAppearance.PivotHierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.PivotHierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
            // The two opaque stops are the pair used by CellLevel and CellMemberTotal, with 0xf0
            // written where those blocks write 240.
            result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Colors = new Color[] { Color.FromArgb(0xf0, 0xf8, 0xff), Color.FromArgb(0xb0, 0xc4, 0xde) };
            result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Colors = new Color[] { Color.FromArgb(240, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Positions = new float[] { 0f, 1f };
            // InnerLight is 5 pixels wide, starting at white with alpha 240. The OutingLight below
            // is 1 pixel wide and starts at alpha 0x46, which is 70, about 27 percent opacity.
            // PivotMeasureItem repeats all four of these numbers.
            result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.WidthPixel = 5;
            result.OLAPPivotAppearance.PivotHierarchyItem.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.PivotHierarchyItem.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Colors = new Color[] { Color.FromArgb(0x46, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.WidthPixel = 1;
            // A corner value of 4 on all four corners, where PivotMeasureItem sets only the bottom
            // two.
            result.OLAPPivotAppearance.PivotHierarchyItem.Radiuses.LeftBottom = 4;
            result.OLAPPivotAppearance.PivotHierarchyItem.Radiuses.LeftTop = 4;
            result.OLAPPivotAppearance.PivotHierarchyItem.Radiuses.RightBottom = 4;
            result.OLAPPivotAppearance.PivotHierarchyItem.Radiuses.RightTop = 4;
            result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotHierarchyItem.TextGap = new Padding(2, 2, 2, 2);

            // PivotList centers both AlignLine and AlignText and has an opaque Background and
            // border, while its gradient stops stay transparent.
            result.OLAPPivotAppearance.PivotList = new TSettings();
            //Texts
            result.OLAPPivotAppearance.PivotList.AlignLine = StringAlignment.Center;
            result.OLAPPivotAppearance.PivotList.AlignText = StringAlignment.Center;
            //Background
            result.OLAPPivotAppearance.PivotList.Background = Color.FromArgb(0xf5, 0xf5, 0xff);
            result.OLAPPivotAppearance.PivotList.BorderColor = Color.FromArgb(0xd4, 0xd0, 200);
            result.OLAPPivotAppearance.PivotList.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPPivotAppearance.PivotList.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.PivotList.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            // ForeColor is opaque 0xc0 gray rather than the black most blocks use.
            result.OLAPPivotAppearance.PivotList.ForeColor = Color.FromArgb(0xc0, 0xc0, 0xc0);
            result.OLAPPivotAppearance.PivotList.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.PivotList.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotList.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotList.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotList.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotList.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.PivotList.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.PivotList.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotList.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotList.OutingLight.Positions = new float[] { 0f, 1f };
            // The shadow colors here are FromArgb(0, 0, 0, 0) instead of Color.Empty. Both hold
            // ARGB 0, but Color.Empty reports IsEmpty as true and this value does not, and the two
            // do not compare equal. Code that compares a shadow color with Color.Empty therefore
            // sees this block differently from all the others.
            result.OLAPPivotAppearance.PivotList.Shadow.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotList.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotList.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotList.TextGap = new Padding(2, 2, 2, 2);
            // PivotMeasure turns AllowHyphernation off, and the lines just below give it an opaque
            // Background and an opaque 0x6a, 140, 0xcb border.
            result.OLAPPivotAppearance.PivotMeasure = new TSettings();
            //Texts
            result.OLAPPivotAppearance.PivotMeasure.AllowHyphernation = false;
            //Background
            result.OLAPPivotAppearance.PivotMeasure.Background = Color.FromArgb(0xe9, 0xeb, 0xff);
            result.OLAPPivotAppearance.PivotMeasure.BorderColor = Color.FromArgb(0x6a, 140, 0xcb);
            // Decreases is (3, 3, 3, 0), which leaves the bottom at zero.
            result.OLAPPivotAppearance.PivotMeasure.Decreases = new Padding(3, 3, 3, 0);
            result.OLAPPivotAppearance.PivotMeasure.FillType = TFillType.GradientHorizontal020;
            // The three-argument Font constructor gives 8.25 points with FontStyle.Underline and
            // passes no character-set byte. The ForeColor below is an opaque three-argument color.
            result.OLAPPivotAppearance.PivotMeasure.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline);
            result.OLAPPivotAppearance.PivotMeasure.ForeColor = Color.FromArgb(0x10, 30, 0x3d);
            result.OLAPPivotAppearance.PivotMeasure.Gradient.Colors = new Color[] { Color.FromArgb(0xf4, 0xf9, 0xff), Color.FromArgb(0xc6, 0xdb, 0xff), Color.FromArgb(0x93, 0xbb, 0xff), Color.FromArgb(0xce, 0xe0, 0xff) };
            // The split between 0.3910256 and 0.3931624 is about 0.0021 wide. The switch from the
            // second color to the third comes at about 39 percent of the span, earlier than the
            // splits between 0.46 and 0.50 in the other four-stop gradients.
            result.OLAPPivotAppearance.PivotMeasure.Gradient.Positions = new float[] { 0f, 0.3910256f, 0.3931624f, 1f };
            // PivotMeasure uses ImageAbove and PivotMeasureGroup uses ImageTop. These are the only
            // two ImagePosition assignments in this method.
            result.OLAPPivotAppearance.PivotMeasure.ImagePosition = TImagePosition.ImageAbove;
            result.OLAPPivotAppearance.PivotMeasure.InnerLight.Colors = new Color[] { Color.FromArgb(100, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasure.InnerLight.Offset = new Point(2, 2);
            result.OLAPPivotAppearance.PivotMeasure.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasure.InnerLight.WidthPixel = 3;
            result.OLAPPivotAppearance.PivotMeasure.Lines3D = new TLines3D();
            // Outer keeps alpha 0 like every Outer here, but it is the only one whose RGB is not
            // white.
            result.OLAPPivotAppearance.PivotMeasure.Outer = Color.FromArgb(0, 0x99, 0xbf, 0xe9);
            // OutingLight begins at black with alpha 40, about 16 percent opacity, and the width
            // set below is 4 pixels.
            result.OLAPPivotAppearance.PivotMeasure.OutingLight.Colors = new Color[] { Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasure.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasure.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasure.OutingLight.WidthPixel = 4;
            result.OLAPPivotAppearance.PivotMeasure.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.PivotMeasure.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasure.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasure.TextGap = new Padding(2, 2, 2, 2);
            // PivotMeasureGroup has an opaque Background and two opaque gradient stops.
            result.OLAPPivotAppearance.PivotMeasureGroup = new TSettings();
            //Background
            result.OLAPPivotAppearance.PivotMeasureGroup.Background = Color.FromArgb(0xd5, 0xe1, 0xff);
            // FromArgb(170, 180, 0xc3) has three arguments, so this border is opaque.
            result.OLAPPivotAppearance.PivotMeasureGroup.BorderColor = Color.FromArgb(170, 180, 0xc3);
            result.OLAPPivotAppearance.PivotMeasureGroup.Decreases = new Padding(1, 1, 1, 2);
            result.OLAPPivotAppearance.PivotMeasureGroup.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.PivotMeasureGroup.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.PivotMeasureGroup.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Colors = new Color[] { Color.FromArgb(0xd7, 0xe1, 0xf7), Color.FromArgb(0xeb, 0xf1, 0xfc) };
            result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroup.ImagePosition = TImagePosition.ImageTop;
            // InnerLight's first stop is white with alpha 0, so both InnerLight stops are
            // transparent.
            result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroup.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.PivotMeasureGroup.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // OutingLight is set 4 pixels wide below, the same width as PivotMeasure, but both of
            // its stops have alpha 0.
            result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.WidthPixel = 4;
            result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroup.TextGap = new Padding(2, 2, 2, 2);

            // PivotMeasureGroupCreator centers both alignments, turns AllowHyphernation off, and
            // pairs an opaque Background with transparent gradient stops.
            result.OLAPPivotAppearance.PivotMeasureGroupCreator = new TSettings();
            //Texts
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignLine = StringAlignment.Center;
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignText = StringAlignment.Center;
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.AllowHyphernation = false;
            //Background
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Background = Color.FromArgb(0xe3, 0xea, 0xfb);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.BorderColor = Color.FromArgb(0xd4, 0xd0, 200);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            // ForeColor FromArgb(0x70, 0x80, 0x90) is an opaque three-argument color, not the
            // black most blocks use.
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.ForeColor = Color.FromArgb(0x70, 0x80, 0x90);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Positions = new float[] { 0f, 1f };
            // Only the two bottom corners get 4, the same pattern as PivotMeasureItem and
            // TabActive.
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.LeftBottom = 4;
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.RightBottom = 4;
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureGroupCreator.TextGap = new Padding(2, 2, 2, 2);
            // PivotMeasureItem centers AlignLine and turns AllowHyphernation off. Its Background
            // repeats the opaque RGB of Control.
            result.OLAPPivotAppearance.PivotMeasureItem = new TSettings();
            //Texts
            result.OLAPPivotAppearance.PivotMeasureItem.AlignLine = StringAlignment.Center;
            result.OLAPPivotAppearance.PivotMeasureItem.AllowHyphernation = false;
            //Background
            result.OLAPPivotAppearance.PivotMeasureItem.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            result.OLAPPivotAppearance.PivotMeasureItem.BorderColor = Color.FromArgb(200, 200, 200);
            result.OLAPPivotAppearance.PivotMeasureItem.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPPivotAppearance.PivotMeasureItem.FillType = TFillType.GradientHorizontal020;
            result.OLAPPivotAppearance.PivotMeasureItem.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.PivotMeasureItem.ForeColor = Color.FromArgb(0, 0, 0);
            // The first stop matches PivotHierarchyItem's. The second, FromArgb(0x7a, 150, 0xdf),
            // has three arguments and is therefore opaque.
            result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Colors = new Color[] { Color.FromArgb(0xf0, 0xf8, 0xff), Color.FromArgb(0x7a, 150, 0xdf) };
            result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Colors = new Color[] { Color.FromArgb(240, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.WidthPixel = 5;
            result.OLAPPivotAppearance.PivotMeasureItem.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.PivotMeasureItem.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Colors = new Color[] { Color.FromArgb(0x46, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.WidthPixel = 1;
            result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.LeftBottom = 4;
            result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.RightBottom = 4;
            result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.PivotMeasureItem.TextGap = new Padding(2, 2, 2, 2);
            // Two pivot-wide flags are set on the existing OLAPPivotAppearance object:
            // ShowDragDropTarget is true and TreeQuickSearch is false.
            result.OLAPPivotAppearance.ShowDragDropTarget = true;
            result.OLAPPivotAppearance.TreeQuickSearch = false;
            //Texts
            result.OLAPPivotAppearance.ViewDestinationDrag.AlignLine = StringAlignment.Center;
            //Background
            result.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(0xff, 0xff, 0xff);
            // ViewDestinationDrag is edited in place on the object from GetSettings. The instance
            // must therefore exist, and any property not set here keeps the base skin's value. The
            // AlignLine and opaque white Background just above belong to this block, as does this
            // opaque border.
            result.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(0xff, 0xc0, 0x80);
            result.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
            // Both gradient stops are opaque three-argument colors.
            result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] { Color.FromArgb(0x3d, 0x95, 0xff), Color.FromArgb(0x9d, 0xb9, 0xeb) };
            result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] { 0f, 1f };
            // InnerLight starts at alpha 120, about 47 percent opacity (120 / 255 ≈ 0.47), and
            // fades to transparent white. The width set below is 15 pixels, the widest light in
            // this method.
            result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] { Color.FromArgb(120, 0xff, 0xc0, 0x80), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 15;
            result.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] { 0f, 1f };
            // AllCorners, matching ViewNearMouse and the grid's cell-level and cell-member hover
            // blocks.
            result.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.AllCorners;
            result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);

            //Texts
            result.OLAPPivotAppearance.ViewNearMouse.AlignLine = StringAlignment.Center;
            //Background
            result.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(0xec, 0xe9, 0xd8);
            // ViewNearMouse is also edited in place. It reuses TabActive's 150 gray border, its
            // silver-white-silver gradient and its opaque one-pixel OutingLight. It also writes
            // corner values on all four corners, which relies on the object from GetSettings
            // already having its Radiuses part.
            result.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(150, 150, 150);
            result.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 1, 1);
            result.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.GradientHorizontal020;
            result.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 0, 0);
            result.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] { Color.FromArgb(0xc0, 0xc0, 0xc0), Color.FromArgb(0xff, 0xff, 0xff), Color.FromArgb(0xc0, 0xc0, 0xc0) };
            result.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] { 0f, 0.4807692f, 1f };
            result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0x49, 0x49, 0x49), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 1;
            result.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 4;
            result.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftTop = 4;
            result.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 4;
            result.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightTop = 4;
            // AllCorners, the same as ViewDestinationDrag.
            result.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.AllCorners;
            result.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);
            //Background
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
            // ViewSeriesUnderMouse is edited in place and receives alpha 0 in every color, plus
            // SelectMode NotSelect. As set here, it matches the grid's MouseOver block.
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(0, 0, 0, 0);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.GradientVertical320;
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 0xcc);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.NotSelect;
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] { 0f, 1f };
            result.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);

            // SetSelectAndFocused receives the object only after every assignment above has run,
            // so it works from the final values. Anything assigned after this call would not be
            // visible to it.
            SetSelectAndFocused(result);
            // The local is returned under the method's declared TSettingsAll type. There is no
            // early exit, so every call passes through all the blocks above before reaching this
            // return.
            return result;
        }

    }
}
