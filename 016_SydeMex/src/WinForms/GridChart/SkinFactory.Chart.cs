/*
 * Builds one complete chart skin. It takes the settings object that GetSettings returns for the
 * given chart control and overwrites, section by section, the look of its control parts, dock
 * panels, grid and pivot areas with fixed colours, gradients, fonts, paddings and corner radii.
 * Control runs straight through one method: fetch the settings, assign every value, then pass the
 * filled object to SetSelectAndFocused before returning it. Most parts get a newly constructed
 * settings object before their properties are written. A few hover and view parts are instead
 * written in place on objects the fetched settings already hold. The method keeps no state beyond
 * its local result.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Runtime.CompilerServices;

using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChartbase, TSettingsFullChart>
    {
        #region Settings

        /// <summary>
        /// Fills the chart settings in one pass with no branches or loops, so every call writes the
        /// same values and only the objects supplied by GetSettings can differ. NoInlining tells
        /// the JIT never to inline this large body into a caller, so it always runs as its own
        /// frame. Each call creates new Font, array, Padding and settings instances, 49 fonts among
        /// them, so two calls never share those objects.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TSettingsAll CreateOfficeSkin(TOLAPChartbase olap)
        {
            // The object edited here comes from GetSettings rather than being built in this
            // method. Anything it already holds that this method does not overwrite survives into
            // the skin. OLAPControlSettings, OLAPDockSettings, OLAPGridSettings and
            // OLAPPivotAppearance are read but never assigned, so they must already exist on that
            // object. olap is used only for this call.
            TSettingsFullChart Result = GetSettings(olap);
            // Assigning a fresh TSettings discards whatever GetSettings held for this part, so the
            // block that follows fully describes it. The code then writes into Gradient,
            // InnerLight, OutingLight and Shadow without creating them, so it depends on the
            // TSettings constructor providing those sub-objects.
            Result.OLAPControlSettings.AdditionalButtonHide = new TSettings();
            // With four arguments FromArgb takes alpha first. An alpha of 0 makes this background
            // fully transparent even though red, green and blue are set. Editing only the red,
            // green or blue channel of a zero-alpha colour has no visible effect when it is
            // painted with its alpha.
            Result.OLAPControlSettings.AdditionalButtonHide.Background = Color.FromArgb(0, 236, 233, 216);
            Result.OLAPControlSettings.AdditionalButtonHide.BorderColor = Color.FromArgb(0, 212, 208, 200);
            // Padding takes left, top, right and bottom in that order. All four are zero here, but
            // later parts use unequal sides such as (2, 4, 2, 0) and even a negative top, so the
            // side order matters when editing.
            Result.OLAPControlSettings.AdditionalButtonHide.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.FillType = TFillType.gtUsual;
            // Every part gets its own Font: 8.25 points, regular style, with 204 passed as the
            // gdiCharSet argument of the Font constructor. A Font wraps a GDI font and implements
            // IDisposable, and the same five-argument form repeats on most parts of this method.
            Result.OLAPControlSettings.AdditionalButtonHide.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            // This FromArgb call has three arguments, so the zeros are red, green and blue and
            // alpha is 255, giving opaque black text. It reads much like the four-argument
            // zero-alpha calls around it, where the leading zero is the alpha instead.
            Result.OLAPControlSettings.AdditionalButtonHide.ForeColor = Color.FromArgb(0, 0, 0);
            // Each gradient's Colors and Positions arrays are written as a pair of equal length,
            // here two stops. Across this method every Positions array starts at 0, ends at 1 and
            // never decreases. Both stops here are zero-alpha white, so this gradient paints
            // nothing visible.
            Result.OLAPControlSettings.AdditionalButtonHide.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.AdditionalButtonHide.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // InnerLight uses the same Colors and Positions pairing as Gradient. With both stops
            // at alpha 0 and no WidthPixel written, this part shows no inner light effect. Parts
            // later in the method that show one give the first stop a non-zero alpha and set
            // WidthPixel.
            Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            // Light and shadow Offsets are zero on both axes on almost every part. ZoomFrame,
            // ZoomLabel, ZoomMin and ZoomNormal move their OutingLight by (1, 1), and PivotMeasure
            // moves its InnerLight by (2, 2).
            Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // Lines3D is the only sub-object replaced with a new instance rather than edited in
            // place, so any 3D line values left by GetSettings are dropped. The same replacement
            // is made on every part in the method.
            Result.OLAPControlSettings.AdditionalButtonHide.Lines3D = new TLines3D();
            // Outer is a zero-alpha colour on every part except ViewDestinationDrag, whose Outer
            // is opaque.
            Result.OLAPControlSettings.AdditionalButtonHide.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // The shadow stops use Color.Empty rather than a zero-alpha colour. In System.Drawing,
            // Color.Empty reports IsEmpty as true and does not compare equal to Color.FromArgb(0,
            // 0, 0, 0), even though both have all-zero ARGB. Code that tests for Empty therefore
            // treats the two differently. PivotList is the one part whose shadow stops use
            // FromArgb instead.
            Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonHide.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // TextGap is another left, top, right and bottom Padding, set to 2 on each side. Only
            // the two pane captions use a different value, (3, 2, 3, 0).
            Result.OLAPControlSettings.AdditionalButtonHide.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // AdditionalButtonShow receives exactly the same values as AdditionalButtonHide, field
            // for field. Each gets its own TSettings and nothing links them, so a change meant for
            // both states must be made in both blocks.
            Result.OLAPControlSettings.AdditionalButtonShow = new TSettings();
            Result.OLAPControlSettings.AdditionalButtonShow.Background = Color.FromArgb(0, 236, 233, 216);
            // As with the background, this border carries RGB values but alpha 0, so it does not
            // show. Control writes the same RGB pair at full alpha.
            Result.OLAPControlSettings.AdditionalButtonShow.BorderColor = Color.FromArgb(0, 212, 208, 200);
            Result.OLAPControlSettings.AdditionalButtonShow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.AdditionalButtonShow.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.AdditionalButtonShow.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.AdditionalButtonShow.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.AdditionalButtonShow.Lines3D = new TLines3D();
            Result.OLAPControlSettings.AdditionalButtonShow.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.AdditionalButtonShow.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.AdditionalButtonShow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Control is opaque where the two button blocks are not. Its three-argument FromArgb
            // calls give alpha 255 to the same background and border RGB values that those blocks
            // write at alpha 0.
            Result.OLAPControlSettings.Control = new TSettings();
            Result.OLAPControlSettings.Control.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.Control.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPControlSettings.Control.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.Control.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.Control.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.Control.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.Control.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.Control.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.Control.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.Control.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.Control.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.Control.Lines3D = new TLines3D();
            Result.OLAPControlSettings.Control.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.Control.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.Control.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.Control.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.Control.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.Control.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.Control.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.Control.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolButton writes all-zero ARGB for both background and border. Unlike
            // neighbouring blocks, even the RGB channels are zero, so no part of either colour
            // carries information.
            Result.OLAPControlSettings.MenuToolButton = new TSettings();
            Result.OLAPControlSettings.MenuToolButton.Background = Color.FromArgb(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.BorderColor = Color.FromArgb(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.MenuToolButton.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolButton.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.MenuToolButton.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.MenuToolButton.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolButton.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolButton.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolButton.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolButton.Lines3D = new TLines3D();
            Result.OLAPControlSettings.MenuToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolButton.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolButton.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolButton.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolButton.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolButton.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolButton.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolDropDown pairs FillType gtToBottom with a two-stop gradient whose stops are
            // both opaque. Its BorderColor, RGB 117, 164, 240, recurs on MenuToolStrip and
            // TrackBarSlider.
            Result.OLAPControlSettings.MenuToolDropDown = new TSettings();
            Result.OLAPControlSettings.MenuToolDropDown.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.MenuToolDropDown.BorderColor = Color.FromArgb(117, 164, 240);
            Result.OLAPControlSettings.MenuToolDropDown.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.FillType = TFillType.gtToBottom;
            Result.OLAPControlSettings.MenuToolDropDown.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolDropDown.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(228, 233, 241), Color.FromArgb(165, 204, 255)};
            Result.OLAPControlSettings.MenuToolDropDown.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolDropDown.Lines3D = new TLines3D();
            Result.OLAPControlSettings.MenuToolDropDown.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolDropDown.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolDropDown.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolDropDown.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolDropDown.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolItem repeats the AdditionalButtonHide values exactly, including the
            // zero-alpha background and border. It is a separate TSettings, so editing one does
            // not affect the other.
            Result.OLAPControlSettings.MenuToolItem = new TSettings();
            Result.OLAPControlSettings.MenuToolItem.Background = Color.FromArgb(0, 236, 233, 216);
            Result.OLAPControlSettings.MenuToolItem.BorderColor = Color.FromArgb(0, 212, 208, 200);
            Result.OLAPControlSettings.MenuToolItem.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolItem.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.MenuToolItem.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolItem.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.MenuToolItem.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.MenuToolItem.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItem.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItem.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItem.Lines3D = new TLines3D();
            Result.OLAPControlSettings.MenuToolItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItem.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItem.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItem.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItem.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Only the border of MenuToolItemForImage is opaque. Its background and ForeColor both
            // have alpha 0, so text drawn in ForeColor would not be visible.
            Result.OLAPControlSettings.MenuToolItemForImage = new TSettings();
            Result.OLAPControlSettings.MenuToolItemForImage.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItemForImage.BorderColor = Color.FromArgb(126, 169, 241);
            Result.OLAPControlSettings.MenuToolItemForImage.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.MenuToolItemForImage.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolItemForImage.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItemForImage.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.MenuToolItemForImage.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItemForImage.Lines3D = new TLines3D();
            Result.OLAPControlSettings.MenuToolItemForImage.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolItemForImage.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolItemForImage.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MenuToolStrip is the most detailed of the control parts. It has a four-stop gradient
            // and is the only part in this section with a corner radius.
            Result.OLAPControlSettings.MenuToolStrip = new TSettings();
            Result.OLAPControlSettings.MenuToolStrip.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.MenuToolStrip.BorderColor = Color.FromArgb(117, 164, 240);
            Result.OLAPControlSettings.MenuToolStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.MenuToolStrip.FillType = TFillType.gtToBottom;
            Result.OLAPControlSettings.MenuToolStrip.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.MenuToolStrip.ForeColor = Color.FromArgb(0, 0, 0);
            // Four stops give a two-band fill. The colour runs from the first stop to the second
            // between 0 and 0.4786325, reaches the third colour by 0.4807692, then eases to the
            // last by 1. The middle gap is 0.4807692 − 0.4786325 ≈ 0.0021 of the span, about 0.2
            // pixel on a 100-pixel span, so the change from RGB 148, 184, 243 to 117, 164, 240
            // shows as an edge.
            Result.OLAPControlSettings.MenuToolStrip.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(241, 247, 254), Color.FromArgb(148, 184, 243), Color.FromArgb(117, 164, 240), Color.FromArgb(179, 204, 247)};
            Result.OLAPControlSettings.MenuToolStrip.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.4786325F)), ((System.Single)(0.4807692F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolStrip.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolStrip.Lines3D = new TLines3D();
            Result.OLAPControlSettings.MenuToolStrip.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.MenuToolStrip.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.MenuToolStrip.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolStrip.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // Only the RightBottom radius is written, set to 7. The other three corners keep
            // whatever a new TSettings starts with.
            Result.OLAPControlSettings.MenuToolStrip.Radiuses.RightBottom = ((System.Int32)(7));
            Result.OLAPControlSettings.MenuToolStrip.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.MenuToolStrip.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.MenuToolStrip.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.MenuToolStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TrackBar carries the same background, border and fill values as Control. Both are
            // separate objects with separate arrays.
            Result.OLAPControlSettings.TrackBar = new TSettings();
            Result.OLAPControlSettings.TrackBar.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.TrackBar.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPControlSettings.TrackBar.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.TrackBar.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.TrackBar.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.TrackBar.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.TrackBar.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.TrackBar.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBar.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBar.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBar.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBar.Lines3D = new TLines3D();
            Result.OLAPControlSettings.TrackBar.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.TrackBar.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBar.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBar.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBar.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.TrackBar.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBar.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBar.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The slider's first gradient stop equals its BorderColor, RGB 117, 164, 240, so the
            // fill begins in the border colour and ends at 165, 204, 255.
            Result.OLAPControlSettings.TrackBarSlider = new TSettings();
            Result.OLAPControlSettings.TrackBarSlider.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.TrackBarSlider.BorderColor = Color.FromArgb(117, 164, 240);
            Result.OLAPControlSettings.TrackBarSlider.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.TrackBarSlider.FillType = TFillType.gtToBottom;
            Result.OLAPControlSettings.TrackBarSlider.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.TrackBarSlider.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.TrackBarSlider.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(117, 164, 240), Color.FromArgb(165, 204, 255)};
            Result.OLAPControlSettings.TrackBarSlider.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBarSlider.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBarSlider.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBarSlider.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBarSlider.Lines3D = new TLines3D();
            Result.OLAPControlSettings.TrackBarSlider.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.TrackBarSlider.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.TrackBarSlider.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBarSlider.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBarSlider.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.TrackBarSlider.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.TrackBarSlider.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.TrackBarSlider.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewToolItemUnderMouse is not replaced first. The object GetSettings supplied is
            // edited in place, so this line needs it to be non-null. Any member left unwritten
            // here, such as WidthPixel on its lights, keeps its earlier value.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(105, 105, 105);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtToBottom;
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(255, 242, 219), Color.FromArgb(255, 206, 147), Color.FromArgb(255, 174, 85), Color.FromArgb(255, 215, 155)};
            // Two stops share the position 0.4935897, so there is no blend range between the
            // second and third colours. The fill switches from RGB 255, 206, 147 to 255, 174, 85
            // at one point, with smooth blends on either side.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.4935897F)), ((System.Single)(0.4935897F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // SelectMode UseSize is set on this part and on MouseOverCellLevel,
            // MouseOverCellMember, ViewDestinationDrag and ViewNearMouse. MouseOverView, MouseOver
            // and ViewSeriesUnderMouse get None instead.
            Result.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.UseSize;
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomFrame has a plain opaque background and border. Its only effect is the offset
            // OutingLight set a few lines further on.
            Result.OLAPControlSettings.ZoomFrame = new TSettings();
            Result.OLAPControlSettings.ZoomFrame.Background = Color.FromArgb(239, 239, 255);
            Result.OLAPControlSettings.ZoomFrame.BorderColor = Color.FromArgb(169, 169, 169);
            Result.OLAPControlSettings.ZoomFrame.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomFrame.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.ZoomFrame.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomFrame.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomFrame.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomFrame.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomFrame.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomFrame.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomFrame.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomFrame.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomFrame.Outer = Color.FromArgb(0, 255, 255, 255);
            // This OutingLight starts at alpha 30 of 255, about 12 percent black, and fades to
            // transparent. It is offset by (1, 1) and is 1 WidthPixel wide. ZoomLabel uses these
            // same four settings, so the two zoom parts share a faint offset edge.
            Result.OLAPControlSettings.ZoomFrame.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomFrame.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomFrame.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomFrame.OutingLight.WidthPixel = 1;
            Result.OLAPControlSettings.ZoomFrame.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomFrame.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomFrame.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomFrame.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPControlSettings.ZoomLabel = new TSettings();
            Result.OLAPControlSettings.ZoomLabel.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPControlSettings.ZoomLabel.BorderColor = Color.FromArgb(173, 195, 255);
            Result.OLAPControlSettings.ZoomLabel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomLabel.FillType = TFillType.gtToBottom;
            Result.OLAPControlSettings.ZoomLabel.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomLabel.ForeColor = Color.FromArgb(0, 0, 0);
            // As on MenuToolStrip, the inner stops sit at 0.465812 and 0.4679487, about 0.0021
            // apart. The fill therefore moves from RGB 239, 239, 255 to 206, 219, 255 almost at
            // once, just before the middle.
            Result.OLAPControlSettings.ZoomLabel.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(247, 247, 255), Color.FromArgb(239, 239, 255), Color.FromArgb(206, 219, 255), Color.FromArgb(247, 247, 255)};
            Result.OLAPControlSettings.ZoomLabel.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.465812F)), ((System.Single)(0.4679487F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomLabel.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomLabel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomLabel.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomLabel.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomLabel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomLabel.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomLabel.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomLabel.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomLabel.OutingLight.WidthPixel = 1;
            Result.OLAPControlSettings.ZoomLabel.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomLabel.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomLabel.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomLabel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomMarker is the only part that uses FillType gtCenterToEdge.
            Result.OLAPControlSettings.ZoomMarker = new TSettings();
            Result.OLAPControlSettings.ZoomMarker.Background = Color.FromArgb(220, 220, 220);
            Result.OLAPControlSettings.ZoomMarker.BorderColor = Color.FromArgb(128, 128, 128);
            Result.OLAPControlSettings.ZoomMarker.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // The two stops go from RGB 224, 224, 224 to white, and both are opaque.
            Result.OLAPControlSettings.ZoomMarker.FillType = TFillType.gtCenterToEdge;
            Result.OLAPControlSettings.ZoomMarker.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomMarker.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomMarker.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(224, 224, 224), Color.FromArgb(255, 255, 255)};
            Result.OLAPControlSettings.ZoomMarker.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMarker.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomMarker.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMarker.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMarker.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomMarker.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomMarker.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomMarker.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMarker.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMarker.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomMarker.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMarker.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMarker.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ZoomMin has an opaque background, but its border keeps the same RGB at alpha 0, so
            // only the fill outlines it.
            Result.OLAPControlSettings.ZoomMin = new TSettings();
            Result.OLAPControlSettings.ZoomMin.Background = Color.FromArgb(80, 80, 80);
            Result.OLAPControlSettings.ZoomMin.BorderColor = Color.FromArgb(0, 80, 80, 80);
            Result.OLAPControlSettings.ZoomMin.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomMin.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.ZoomMin.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomMin.ForeColor = Color.FromArgb(0, 0, 0);
            // Three stops run dark, lighter, dark, with the lighter stop at 0.4786325. The fill is
            // symmetric to within 0.5 − 0.4786325 ≈ 0.021 of the centre.
            Result.OLAPControlSettings.ZoomMin.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(73, 73, 73), Color.FromArgb(146, 146, 146), Color.FromArgb(73, 73, 73)};
            Result.OLAPControlSettings.ZoomMin.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.4786325F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMin.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomMin.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMin.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMin.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomMin.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomMin.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            // This OutingLight is offset by (1, 1) like ZoomFrame's, but both of its stops have
            // alpha 0, so the offset has no visible result unless those colours change.
            Result.OLAPControlSettings.ZoomMin.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomMin.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMin.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomMin.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomMin.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomMin.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPControlSettings.ZoomNormal = new TSettings();
            // An alpha of 100 out of 255 is about 39 percent opacity, so what lies behind
            // ZoomNormal shows through its background. Its border has alpha 0.
            Result.OLAPControlSettings.ZoomNormal.Background = Color.FromArgb(100, 80, 80, 80);
            Result.OLAPControlSettings.ZoomNormal.BorderColor = Color.FromArgb(0, 120, 120, 120);
            Result.OLAPControlSettings.ZoomNormal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomNormal.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.ZoomNormal.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomNormal.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomNormal.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomNormal.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomNormal.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomNormal.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomNormal.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomNormal.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomNormal.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomNormal.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomNormal.OutingLight.Offset = new Point(1, 1);
            Result.OLAPControlSettings.ZoomNormal.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomNormal.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomNormal.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomNormal.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomNormal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // Every colour on ZoomPanel, including background and border, has alpha 0, so only its
            // text in opaque black ForeColor can show.
            Result.OLAPControlSettings.ZoomPanel = new TSettings();
            Result.OLAPControlSettings.ZoomPanel.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomPanel.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomPanel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomPanel.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.ZoomPanel.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomPanel.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomPanel.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomPanel.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomPanel.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomPanel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomPanel.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomPanel.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomPanel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomPanel.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomPanel.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomPanel.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomPanel.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomPanel.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomPanel.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomPanel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPControlSettings.ZoomSpace = new TSettings();
            // An alpha of 150 out of 255 is about 59 percent opacity, giving ZoomSpace a partly
            // see-through white background over an opaque border.
            Result.OLAPControlSettings.ZoomSpace.Background = Color.FromArgb(150, 255, 255, 255);
            Result.OLAPControlSettings.ZoomSpace.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPControlSettings.ZoomSpace.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPControlSettings.ZoomSpace.FillType = TFillType.gtUsual;
            Result.OLAPControlSettings.ZoomSpace.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPControlSettings.ZoomSpace.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPControlSettings.ZoomSpace.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPControlSettings.ZoomSpace.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomSpace.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomSpace.InnerLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomSpace.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomSpace.Lines3D = new TLines3D();
            Result.OLAPControlSettings.ZoomSpace.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPControlSettings.ZoomSpace.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPControlSettings.ZoomSpace.OutingLight.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomSpace.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomSpace.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPControlSettings.ZoomSpace.Shadow.Offset = new Point(0, 0);
            Result.OLAPControlSettings.ZoomSpace.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPControlSettings.ZoomSpace.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // The doc, caption, strip, tab and tool-button parts of the dock are created as their
            // own settings types, while FloatWindow, MainBack and Splitter use plain TSettings.
            // Only the caption type has TopPadding, BottomPadding, LeftPadding and RightPadding
            // written on it.
            Result.OLAPDockSettings.DocActive = new TDockPanelDocSettings();
            Result.OLAPDockSettings.DocActive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.DocActive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.DocActive.AllowHyphernation = false;
            Result.OLAPDockSettings.DocActive.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPDockSettings.DocActive.BorderColor = Color.FromArgb(158, 182, 206);
            // Here Decreases is unequal: 2 on the left, 4 on top, 2 on the right and 0 at the
            // bottom.
            Result.OLAPDockSettings.DocActive.Decreases = new System.Windows.Forms.Padding(2, 4, 2, 0);
            Result.OLAPDockSettings.DocActive.FillType = TFillType.gtToBottom;
            Result.OLAPDockSettings.DocActive.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.DocActive.ForeColor = Color.FromArgb(0, 0, 0);
            // This two-stop pair, RGB 249, 252, 253 to 211, 220, 233, recurs on DocInactive,
            // FloatWindow, MainBack, PaneStrip, Splitter, TabInactive and the grid's CellMember.
            // Each use is a separate array, so changing that shared look means editing every one.
            Result.OLAPDockSettings.DocActive.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.DocActive.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocActive.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocActive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocActive.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocActive.Lines3D = new TLines3D();
            Result.OLAPDockSettings.DocActive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.DocActive.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocActive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocActive.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocActive.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.DocActive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocActive.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // DocInactive repeats every DocActive value, so active and inactive documents are
            // drawn alike until one of the two blocks is changed.
            Result.OLAPDockSettings.DocInactive = new TDockPanelDocSettings();
            Result.OLAPDockSettings.DocInactive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.DocInactive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.DocInactive.AllowHyphernation = false;
            Result.OLAPDockSettings.DocInactive.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPDockSettings.DocInactive.BorderColor = Color.FromArgb(158, 182, 206);
            Result.OLAPDockSettings.DocInactive.Decreases = new System.Windows.Forms.Padding(2, 4, 2, 0);
            Result.OLAPDockSettings.DocInactive.FillType = TFillType.gtToBottom;
            Result.OLAPDockSettings.DocInactive.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.DocInactive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.DocInactive.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.DocInactive.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocInactive.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocInactive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocInactive.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocInactive.Lines3D = new TLines3D();
            Result.OLAPDockSettings.DocInactive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.DocInactive.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.DocInactive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocInactive.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocInactive.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.DocInactive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.DocInactive.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.DocInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // FloatWindow has an opaque white background with the shared dock gradient and the
            // dock border colour RGB 158, 182, 206.
            Result.OLAPDockSettings.FloatWindow = new TSettings();
            Result.OLAPDockSettings.FloatWindow.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPDockSettings.FloatWindow.BorderColor = Color.FromArgb(158, 182, 206);
            Result.OLAPDockSettings.FloatWindow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.FloatWindow.FillType = TFillType.gtToBottom;
            Result.OLAPDockSettings.FloatWindow.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.FloatWindow.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.FloatWindow.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.FloatWindow.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.FloatWindow.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.FloatWindow.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.FloatWindow.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.FloatWindow.Lines3D = new TLines3D();
            Result.OLAPDockSettings.FloatWindow.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.FloatWindow.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.FloatWindow.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.FloatWindow.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.FloatWindow.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.FloatWindow.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.FloatWindow.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.FloatWindow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MainBack's Background equals the last stop of its gradient, RGB 211, 220, 233.
            // PaneStrip, Splitter and TabInactive use the same background.
            Result.OLAPDockSettings.MainBack = new TSettings();
            Result.OLAPDockSettings.MainBack.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.MainBack.BorderColor = Color.FromArgb(158, 182, 206);
            Result.OLAPDockSettings.MainBack.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.MainBack.FillType = TFillType.gtUsual;
            Result.OLAPDockSettings.MainBack.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.MainBack.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.MainBack.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.MainBack.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MainBack.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MainBack.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MainBack.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MainBack.Lines3D = new TLines3D();
            Result.OLAPDockSettings.MainBack.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.MainBack.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MainBack.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MainBack.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MainBack.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.MainBack.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MainBack.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MainBack.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOverView is edited in place rather than replaced, like ViewToolItemUnderMouse.
            // Its SelectMode is None, and any member left unwritten keeps the value GetSettings
            // left there.
            Result.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPDockSettings.MouseOverView.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
            Result.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.MouseOverView.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPDockSettings.MouseOverView.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MouseOverView.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MouseOverView.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
            Result.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.MouseOverView.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MouseOverView.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
            Result.OLAPDockSettings.MouseOverView.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.MouseOverView.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.MouseOverView.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PaneCaptionActive uses the caption settings type, whose four padding members are
            // written alongside the usual TSettings values.
            Result.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings();
            Result.OLAPDockSettings.PaneCaptionActive.Background = Color.FromArgb(147, 181, 231);
            Result.OLAPDockSettings.PaneCaptionActive.BorderColor = Color.FromArgb(255, 175, 100);
            Result.OLAPDockSettings.PaneCaptionActive.BottomPadding = ((System.Int32)(0));
            Result.OLAPDockSettings.PaneCaptionActive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
            Result.OLAPDockSettings.PaneCaptionActive.FillType = TFillType.gtToBottom;
            Result.OLAPDockSettings.PaneCaptionActive.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.PaneCaptionActive.ForeColor = Color.FromArgb(0, 0, 0);
            // Three stops run from RGB 255, 192, 128 to 255, 238, 194 at 0.491453 and back to the
            // first colour. TabActive uses the same three colours with its middle stop at
            // 0.4935897.
            Result.OLAPDockSettings.PaneCaptionActive.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(255, 192, 128), Color.FromArgb(255, 238, 194), Color.FromArgb(255, 192, 128)};
            Result.OLAPDockSettings.PaneCaptionActive.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.491453F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionActive.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // The caption paddings are left 3, top 2, right 3 and bottom 0. These are the same
            // numbers, in the same side order, as this caption's TextGap.
            Result.OLAPDockSettings.PaneCaptionActive.LeftPadding = ((System.Int32)(3));
            Result.OLAPDockSettings.PaneCaptionActive.Lines3D = new TLines3D();
            Result.OLAPDockSettings.PaneCaptionActive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionActive.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneCaptionActive.RightPadding = ((System.Int32)(3));
            Result.OLAPDockSettings.PaneCaptionActive.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.PaneCaptionActive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionActive.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneCaptionActive.TextGap = new System.Windows.Forms.Padding(3, 2, 3, 0);
            Result.OLAPDockSettings.PaneCaptionActive.TopPadding = ((System.Int32)(2));
            Result.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings();
            Result.OLAPDockSettings.PaneCaptionInactive.Background = Color.FromArgb(236, 233, 216);
            // The inactive caption's BorderColor, RGB 70, 114, 255, is also the first and last
            // stop of its gradient, so the fill's edges match the border.
            Result.OLAPDockSettings.PaneCaptionInactive.BorderColor = Color.FromArgb(70, 114, 255);
            Result.OLAPDockSettings.PaneCaptionInactive.BottomPadding = ((System.Int32)(0));
            Result.OLAPDockSettings.PaneCaptionInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
            Result.OLAPDockSettings.PaneCaptionInactive.FillType = TFillType.gtToBottom;
            Result.OLAPDockSettings.PaneCaptionInactive.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.PaneCaptionInactive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(70, 114, 255), Color.FromArgb(146, 182, 243), Color.FromArgb(70, 114, 255)};
            Result.OLAPDockSettings.PaneCaptionInactive.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.4893162F)), ((System.Single)(1F))};
            // The first stop has alpha 40 of 255, about 16 percent, fading to transparent over
            // WidthPixel 3. This makes the inner light faint.
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(40, 73, 133, 235), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneCaptionInactive.InnerLight.WidthPixel = 3;
            Result.OLAPDockSettings.PaneCaptionInactive.LeftPadding = ((System.Int32)(3));
            Result.OLAPDockSettings.PaneCaptionInactive.Lines3D = new TLines3D();
            Result.OLAPDockSettings.PaneCaptionInactive.Outer = Color.FromArgb(0, 255, 255, 255);
            // The OutingLight's first stop has RGB 109, 109, 109 but alpha 0, so it is invisible.
            // TabActive uses the three-argument form of the same RGB, which is opaque.
            Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 109, 109, 109), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneCaptionInactive.RightPadding = ((System.Int32)(3));
            Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneCaptionInactive.TextGap = new System.Windows.Forms.Padding(3, 2, 3, 0);
            Result.OLAPDockSettings.PaneCaptionInactive.TopPadding = ((System.Int32)(2));
            // PaneStrip's BorderColor, RGB 246, 246, 246, is the same value the grid later uses
            // for its own Background.
            Result.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings();
            Result.OLAPDockSettings.PaneStrip.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.PaneStrip.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.PaneStrip.Background = Color.FromArgb(211, 220, 233);
            // PaneStrip and TabInactive are the only dock parts whose border colour differs from
            // the RGB 158, 182, 206 or tab colours used elsewhere. Here it is light grey.
            Result.OLAPDockSettings.PaneStrip.BorderColor = Color.FromArgb(246, 246, 246);
            Result.OLAPDockSettings.PaneStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.PaneStrip.FillType = TFillType.gtUsual;
            Result.OLAPDockSettings.PaneStrip.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.PaneStrip.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.PaneStrip.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.PaneStrip.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneStrip.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneStrip.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneStrip.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneStrip.Lines3D = new TLines3D();
            Result.OLAPDockSettings.PaneStrip.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.PaneStrip.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.PaneStrip.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneStrip.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneStrip.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.PaneStrip.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.PaneStrip.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.PaneStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPDockSettings.Splitter = new TSettings();
            Result.OLAPDockSettings.Splitter.Background = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.Splitter.BorderColor = Color.FromArgb(158, 182, 206);
            Result.OLAPDockSettings.Splitter.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPDockSettings.Splitter.FillType = TFillType.gtUsual;
            Result.OLAPDockSettings.Splitter.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.Splitter.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.Splitter.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.Splitter.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.Splitter.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.Splitter.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.Splitter.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.Splitter.Lines3D = new TLines3D();
            Result.OLAPDockSettings.Splitter.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.Splitter.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.Splitter.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.Splitter.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.Splitter.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.Splitter.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.Splitter.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.Splitter.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TabActive combines an opaque OutingLight, rounded bottom corners and a negative
            // Decreases value, which makes it the most detailed dock part.
            Result.OLAPDockSettings.TabActive = new TDockPanelTabSettings();
            Result.OLAPDockSettings.TabActive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.TabActive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.TabActive.AllowHyphernation = false;
            Result.OLAPDockSettings.TabActive.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPDockSettings.TabActive.BorderColor = Color.FromArgb(255, 150, 80);
            // Padding accepts negative integers, so this gives −1 on top, 0 on the left, 1 on the
            // right and 3 at the bottom.
            Result.OLAPDockSettings.TabActive.Decreases = new System.Windows.Forms.Padding(0, -1, 1, 3);
            Result.OLAPDockSettings.TabActive.FillType = TFillType.gtToBottom;
            Result.OLAPDockSettings.TabActive.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.TabActive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.TabActive.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(255, 192, 128), Color.FromArgb(255, 238, 194), Color.FromArgb(255, 192, 128)};
            Result.OLAPDockSettings.TabActive.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.4935897F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabActive.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabActive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabActive.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabActive.Lines3D = new TLines3D();
            Result.OLAPDockSettings.TabActive.Outer = Color.FromArgb(0, 255, 255, 255);
            // FromArgb(109, 109, 109) has three arguments, so this stop is opaque at alpha 255.
            // PaneCaptionInactive writes FromArgb(0, 109, 109, 109), and that single extra leading
            // argument makes its stop invisible.
            Result.OLAPDockSettings.TabActive.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(109, 109, 109), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabActive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabActive.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // WidthPixel 2 gives this opaque outer light a definite width. Parts that never write
            // WidthPixel keep whatever the new object starts with.
            Result.OLAPDockSettings.TabActive.OutingLight.WidthPixel = 2;
            // Only the two bottom corners are rounded, each with radius 3. The top corners keep
            // their starting values.
            Result.OLAPDockSettings.TabActive.Radiuses.LeftBottom = ((System.Int32)(3));
            Result.OLAPDockSettings.TabActive.Radiuses.RightBottom = ((System.Int32)(3));
            Result.OLAPDockSettings.TabActive.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.TabActive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabActive.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // TabInactive has no rounded corners and no visible lights. It differs from TabActive
            // in fill type, colours and Decreases (0, 2, 1, 5).
            Result.OLAPDockSettings.TabInactive = new TDockPanelTabSettings();
            Result.OLAPDockSettings.TabInactive.AlignLine = StringAlignment.Center;
            Result.OLAPDockSettings.TabInactive.AlignText = StringAlignment.Center;
            Result.OLAPDockSettings.TabInactive.AllowHyphernation = false;
            Result.OLAPDockSettings.TabInactive.Background = Color.FromArgb(211, 220, 233);
            // BorderColor equals the Background, RGB 211, 220, 233, so the inactive tab's border
            // cannot be told apart from its fill.
            Result.OLAPDockSettings.TabInactive.BorderColor = Color.FromArgb(211, 220, 233);
            Result.OLAPDockSettings.TabInactive.Decreases = new System.Windows.Forms.Padding(0, 2, 1, 5);
            Result.OLAPDockSettings.TabInactive.FillType = TFillType.gtUsual;
            Result.OLAPDockSettings.TabInactive.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPDockSettings.TabInactive.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPDockSettings.TabInactive.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPDockSettings.TabInactive.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabInactive.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabInactive.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabInactive.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabInactive.Lines3D = new TLines3D();
            Result.OLAPDockSettings.TabInactive.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.TabInactive.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.TabInactive.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabInactive.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabInactive.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.TabInactive.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.TabInactive.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.TabInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ToolButton uses the hide-button settings type and rounds its top corners instead of
            // the bottom ones.
            Result.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings();
            Result.OLAPDockSettings.ToolButton.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPDockSettings.ToolButton.BorderColor = Color.FromArgb(70, 114, 255);
            Result.OLAPDockSettings.ToolButton.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
            Result.OLAPDockSettings.ToolButton.FillType = TFillType.gtToBottom;
            // This font takes GraphicsUnit.World, so its size of 11 is measured in the world units
            // of the Graphics it is drawn with, not in points. No gdiCharSet argument is passed,
            // so that constructor's default applies.
            Result.OLAPDockSettings.ToolButton.Font = new Font("Tahoma", 11F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.World);
            Result.OLAPDockSettings.ToolButton.ForeColor = Color.FromArgb(0, 0, 0);
            // This gradient matches PivotHierarchyItem's exactly: RGB 147, 187, 231, then 227,
            // 239, 255 at 0.5320513, then 147, 181, 231. The two end stops differ only in green.
            Result.OLAPDockSettings.ToolButton.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(147, 187, 231), Color.FromArgb(227, 239, 255), Color.FromArgb(147, 181, 231)};
            Result.OLAPDockSettings.ToolButton.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.5320513F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.ToolButton.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.ToolButton.InnerLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.ToolButton.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.ToolButton.Lines3D = new TLines3D();
            Result.OLAPDockSettings.ToolButton.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPDockSettings.ToolButton.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPDockSettings.ToolButton.OutingLight.Offset = new Point(0, 0);
            Result.OLAPDockSettings.ToolButton.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.ToolButton.Radiuses.LeftTop = ((System.Int32)(3));
            Result.OLAPDockSettings.ToolButton.Radiuses.RightTop = ((System.Int32)(3));
            Result.OLAPDockSettings.ToolButton.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPDockSettings.ToolButton.Shadow.Offset = new Point(0, 0);
            Result.OLAPDockSettings.ToolButton.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPDockSettings.ToolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

            // The grid section sets scalar options such as scroll bars, cell auto-sizing, drag and
            // line colours, hot keys and smooth scrolling directly on OLAPGridSettings. It also
            // builds its cell and hover parts.
            Result.OLAPGridSettings.AutoScrollBars = true;
            Result.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.asNone;
            Result.OLAPGridSettings.Background = Color.FromArgb(246, 246, 246);
            Result.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
            // CellLevel is the grid part with a bold font and a visible inner light.
            Result.OLAPGridSettings.CellLevel = new TSettings();
            Result.OLAPGridSettings.CellLevel.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPGridSettings.CellLevel.BorderColor = Color.FromArgb(106, 140, 203);
            Result.OLAPGridSettings.CellLevel.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 2);
            Result.OLAPGridSettings.CellLevel.FillType = TFillType.gtToBottom;
            // This Font constructor takes only family, size and style, so its unit is points and
            // its charset is the constructor's default, not the 204 passed elsewhere. The size, 9,
            // is also larger than the 8.25 used on most parts.
            Result.OLAPGridSettings.CellLevel.Font = new Font("Microsoft Sans Serif", 9F, ((FontStyle)(FontStyle.Bold)));
            Result.OLAPGridSettings.CellLevel.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPGridSettings.CellLevel.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(227, 239, 255), Color.FromArgb(147, 182, 231)};
            Result.OLAPGridSettings.CellLevel.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // The first stop has alpha 40 of 255, about 16 percent, and fades to transparent over
            // WidthPixel 4.
            Result.OLAPGridSettings.CellLevel.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(40, 0, 84, 227), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellLevel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellLevel.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellLevel.InnerLight.WidthPixel = 4;
            Result.OLAPGridSettings.CellLevel.Lines3D = new TLines3D();
            Result.OLAPGridSettings.CellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.CellLevel.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellLevel.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellLevel.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellLevel.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPGridSettings.CellLevel.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellLevel.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPGridSettings.CellMember = new TSettings();
            // CellMember is the only part given FillType gtToRight. Its gradient is the shared
            // dock pair from RGB 249, 252, 253 to 211, 220, 233.
            Result.OLAPGridSettings.CellMember.Background = Color.FromArgb(245, 250, 255);
            Result.OLAPGridSettings.CellMember.BorderColor = Color.FromArgb(147, 181, 231);
            Result.OLAPGridSettings.CellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            // Every other part uses gtUsual, gtToBottom or, on ZoomMarker, gtCenterToEdge.
            Result.OLAPGridSettings.CellMember.FillType = TFillType.gtToRight;
            Result.OLAPGridSettings.CellMember.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.CellMember.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPGridSettings.CellMember.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(249, 252, 253), Color.FromArgb(211, 220, 233)};
            Result.OLAPGridSettings.CellMember.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMember.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMember.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMember.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMember.Lines3D = new TLines3D();
            Result.OLAPGridSettings.CellMember.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.CellMember.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMember.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMember.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMember.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPGridSettings.CellMember.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMember.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPGridSettings.CellMemberTotal = new TSettings();
            // CellMemberTotal is the only part with AlignText set to StringAlignment.Far. In the
            // StringAlignment enum, Far is the end of the line in the layout direction.
            Result.OLAPGridSettings.CellMemberTotal.AlignText = StringAlignment.Far;
            Result.OLAPGridSettings.CellMemberTotal.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPGridSettings.CellMemberTotal.BorderColor = Color.FromArgb(100, 120, 155);
            Result.OLAPGridSettings.CellMemberTotal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.CellMemberTotal.FillType = TFillType.gtToBottom;
            Result.OLAPGridSettings.CellMemberTotal.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.CellMemberTotal.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPGridSettings.CellMemberTotal.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(190, 210, 255), Color.FromArgb(240, 245, 255)};
            Result.OLAPGridSettings.CellMemberTotal.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // An alpha of 10 out of 255 is about 4 percent, spread over WidthPixel 7, so this
            // inner light is barely visible.
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(10, 0, 84, 227), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMemberTotal.InnerLight.WidthPixel = 7;
            Result.OLAPGridSettings.CellMemberTotal.Lines3D = new TLines3D();
            Result.OLAPGridSettings.CellMemberTotal.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.CellMemberTotal.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.CellMemberTotal.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMemberTotal.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMemberTotal.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPGridSettings.CellMemberTotal.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.CellMemberTotal.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.CellMemberTotal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // DragColor and LineColor are single colours on the grid settings rather than
            // TSettings sub-objects. Both are opaque.
            Result.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
            // Keys.None is the zero value of the Keys enum, so no key is assigned to this setting.
            Result.OLAPGridSettings.DrillingHotKeys = Keys.None;
            Result.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
            // MouseOver is created as a TSettingsSelect, the type that carries SelectMode. All its
            // colours, ForeColor included, have alpha 0, and SelectMode is None.
            Result.OLAPGridSettings.MouseOver = new TSettingsSelect();
            Result.OLAPGridSettings.MouseOver.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.MouseOver.FillType = TFillType.gtUsual;
            Result.OLAPGridSettings.MouseOver.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            // This ForeColor has alpha 0, as on the other hover parts in the grid, so text drawn
            // in it would not show.
            Result.OLAPGridSettings.MouseOver.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPGridSettings.MouseOver.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOver.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOver.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOver.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOver.Lines3D = new TLines3D();
            Result.OLAPGridSettings.MouseOver.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOver.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOver.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOver.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOver.SelectMode = TSelectMode.None;
            Result.OLAPGridSettings.MouseOver.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPGridSettings.MouseOver.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOver.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOver.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOverCellLevel has the same Decreases as CellLevel, (1, 0, 1, 2), so both use
            // the same four side values.
            Result.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect();
            Result.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
            Result.OLAPGridSettings.MouseOverCellLevel.Background = Color.FromArgb(255, 238, 194);
            Result.OLAPGridSettings.MouseOverCellLevel.BorderColor = Color.FromArgb(119, 136, 153);
            Result.OLAPGridSettings.MouseOverCellLevel.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 2);
            Result.OLAPGridSettings.MouseOverCellLevel.FillType = TFillType.gtToBottom;
            Result.OLAPGridSettings.MouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.MouseOverCellLevel.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // The three-argument FromArgb makes this first stop opaque, RGB 255, 192, 128, fading
            // to transparent. It is the strongest inner light in the grid.
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(255, 192, 128), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // WidthPixel 8 is twice CellLevel's inner light width of 4.
            Result.OLAPGridSettings.MouseOverCellLevel.InnerLight.WidthPixel = 8;
            Result.OLAPGridSettings.MouseOverCellLevel.Lines3D = new TLines3D();
            Result.OLAPGridSettings.MouseOverCellLevel.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOverCellLevel.SelectMode = TSelectMode.UseSize;
            Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOverCellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // MouseOverCellMember gets an opaque background and border, but its gradient and
            // ForeColor have alpha 0.
            Result.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect();
            Result.OLAPGridSettings.MouseOverCellMember.Background = Color.FromArgb(245, 245, 245);
            Result.OLAPGridSettings.MouseOverCellMember.BorderColor = Color.FromArgb(128, 128, 128);
            Result.OLAPGridSettings.MouseOverCellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.FillType = TFillType.gtUsual;
            Result.OLAPGridSettings.MouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPGridSettings.MouseOverCellMember.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // An alpha of 80 out of 255 is about 31 percent grey, fading to transparent.
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(80, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // WidthPixel 15 is the widest light width written anywhere in this method.
            Result.OLAPGridSettings.MouseOverCellMember.InnerLight.WidthPixel = 15;
            Result.OLAPGridSettings.MouseOverCellMember.Lines3D = new TLines3D();
            Result.OLAPGridSettings.MouseOverCellMember.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOverCellMember.SelectMode = TSelectMode.UseSize;
            Result.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new Point(0, 0);
            Result.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPGridSettings.MouseOverCellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // SmoothScroll is the last grid value written, and it is a plain flag.
            Result.OLAPGridSettings.SmoothScroll = false;

            // The pivot section covers the modifier containers and items, the hierarchy and
            // measure parts, and two flags. It ends with three view parts edited in place.
            Result.OLAPPivotAppearance.ModificatorContainer = new TSettings();
            Result.OLAPPivotAppearance.ModificatorContainer.Background = Color.FromArgb(255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorContainer.BorderColor = Color.FromArgb(153, 175, 223);
            Result.OLAPPivotAppearance.ModificatorContainer.Decreases = new System.Windows.Forms.Padding(5, 1, 5, 1);
            Result.OLAPPivotAppearance.ModificatorContainer.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.ModificatorContainer.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorContainer.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorContainer.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // This inner light fades from alpha 100, about 39 percent grey, to zero-alpha white
            // rather than the zero-alpha black used elsewhere. Both end stops are transparent, but
            // their RGB differs.
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainer.InnerLight.WidthPixel = 4;
            Result.OLAPPivotAppearance.ModificatorContainer.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.ModificatorContainer.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainer.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainer.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorContainers is a different property from ModificatorContainer. It gets an
            // opaque background and a zero-alpha border, with Decreases of zero on all sides.
            Result.OLAPPivotAppearance.ModificatorContainers = new TSettings();
            Result.OLAPPivotAppearance.ModificatorContainers.Background = Color.FromArgb(183, 205, 253);
            Result.OLAPPivotAppearance.ModificatorContainers.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorContainers.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.ModificatorContainers.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorContainers.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorContainers.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainers.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.ModificatorContainers.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorContainers.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorContainers.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorCustom writes AlignLine and AllowHyphernation on a plain TSettings, so
            // these members exist on TSettings and not only on the dock types.
            Result.OLAPPivotAppearance.ModificatorCustom = new TSettings();
            Result.OLAPPivotAppearance.ModificatorCustom.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.ModificatorCustom.AllowHyphernation = false;
            Result.OLAPPivotAppearance.ModificatorCustom.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorCustom.BorderColor = Color.FromArgb(220, 220, 220);
            Result.OLAPPivotAppearance.ModificatorCustom.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
            Result.OLAPPivotAppearance.ModificatorCustom.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.ModificatorCustom.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorCustom.ForeColor = Color.FromArgb(0, 0, 0);
            // The first stop is opaque, RGB 147, 187, 231, and the second has alpha 0. The fill
            // fades from a solid colour to nothing across the span.
            Result.OLAPPivotAppearance.ModificatorCustom.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(147, 187, 231), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorCustom.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorCustom.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorCustom.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.ModificatorCustom.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorCustom.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorCustom.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorCustom.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ModificatorItem writes zero-alpha colours everywhere, ForeColor included, with
            // Decreases of 2 on every side.
            Result.OLAPPivotAppearance.ModificatorItem = new TSettings();
            Result.OLAPPivotAppearance.ModificatorItem.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.Decreases = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPPivotAppearance.ModificatorItem.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.ModificatorItem.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ModificatorItem.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ModificatorItem.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorItem.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorItem.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.ModificatorItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorItem.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorItem.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ModificatorItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ModificatorItem.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ModificatorItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotHierarchyItem matches PivotMeasureItem except for the middle gradient stop,
            // 0.5320513 here and 0.4957265 there, and the bottom corner radii, which only
            // PivotMeasureItem sets.
            Result.OLAPPivotAppearance.PivotHierarchyItem = new TSettings();
            Result.OLAPPivotAppearance.PivotHierarchyItem.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotHierarchyItem.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotHierarchyItem.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPPivotAppearance.PivotHierarchyItem.BorderColor = Color.FromArgb(106, 140, 203);
            Result.OLAPPivotAppearance.PivotHierarchyItem.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
            Result.OLAPPivotAppearance.PivotHierarchyItem.FillType = TFillType.gtToBottom;
            Result.OLAPPivotAppearance.PivotHierarchyItem.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotHierarchyItem.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(147, 187, 231), Color.FromArgb(227, 239, 255), Color.FromArgb(147, 181, 231)};
            // The middle stop at 0.5320513 lies past the centre, so the first blend covers about
            // 53 percent of the span and the second about 47 percent.
            Result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.5320513F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotHierarchyItem.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.PivotHierarchyItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotHierarchyItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotList sets both AlignLine and AlignText to Center on a plain TSettings.
            Result.OLAPPivotAppearance.PivotList = new TSettings();
            Result.OLAPPivotAppearance.PivotList.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotList.AlignText = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotList.Background = Color.FromArgb(245, 245, 255);
            Result.OLAPPivotAppearance.PivotList.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPPivotAppearance.PivotList.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.PivotList.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.PivotList.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            // ForeColor is opaque grey, RGB 192, 192, 192, where most parts use black.
            Result.OLAPPivotAppearance.PivotList.ForeColor = Color.FromArgb(192, 192, 192);
            Result.OLAPPivotAppearance.PivotList.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.PivotList.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotList.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotList.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotList.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotList.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.PivotList.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotList.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotList.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotList.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // Unlike every other part, these shadow stops use FromArgb(0, 0, 0, 0) instead of
            // Color.Empty. Code that checks IsEmpty will see false here.
            Result.OLAPPivotAppearance.PivotList.Shadow.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotList.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotList.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotList.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasure writes the most effects of any pivot part: an underlined font, a
            // four-stop gradient, an image position, an offset inner light and a wide outer light.
            Result.OLAPPivotAppearance.PivotMeasure = new TSettings();
            Result.OLAPPivotAppearance.PivotMeasure.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotMeasure.Background = Color.FromArgb(233, 235, 255);
            Result.OLAPPivotAppearance.PivotMeasure.BorderColor = Color.FromArgb(106, 140, 203);
            Result.OLAPPivotAppearance.PivotMeasure.Decreases = new System.Windows.Forms.Padding(3, 3, 3, 0);
            Result.OLAPPivotAppearance.PivotMeasure.FillType = TFillType.gtToBottom;
            // FontStyle.Underline with the three-argument constructor gives an underlined
            // 8.25-point font with that constructor's default charset.
            Result.OLAPPivotAppearance.PivotMeasure.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Underline)));
            Result.OLAPPivotAppearance.PivotMeasure.ForeColor = Color.FromArgb(16, 30, 61);
            Result.OLAPPivotAppearance.PivotMeasure.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(244, 249, 255), Color.FromArgb(198, 219, 255), Color.FromArgb(147, 187, 255), Color.FromArgb(206, 224, 255)};
            // The inner stops at 0.3910256 and 0.3931624 are about 0.0021 apart, the same gap as
            // on MenuToolStrip and ZoomLabel. Here the step falls near 39 percent of the span
            // rather than near the middle.
            Result.OLAPPivotAppearance.PivotMeasure.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.3910256F)), ((System.Single)(0.3931624F)), ((System.Single)(1F))};
            // PivotMeasure uses ipTopOnText and PivotMeasureGroup uses ipUnderText. These are the
            // only two parts that write ImagePosition.
            Result.OLAPPivotAppearance.PivotMeasure.ImagePosition = TImagePosition.ipTopOnText;
            // The inner light starts at alpha 100, about 39 percent white, and is offset by (2, 2)
            // with WidthPixel 3.
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Offset = new Point(2, 2);
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasure.InnerLight.WidthPixel = 3;
            Result.OLAPPivotAppearance.PivotMeasure.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.PivotMeasure.Outer = Color.FromArgb(0, 153, 191, 233);
            // This outer light starts at alpha 40 of 255, about 16 percent black, over WidthPixel
            // 4.
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasure.OutingLight.WidthPixel = 4;
            Result.OLAPPivotAppearance.PivotMeasure.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasure.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasure.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasure.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureGroup writes WidthPixel 4 on its OutingLight, but the stops keep alpha
            // 0.
            Result.OLAPPivotAppearance.PivotMeasureGroup = new TSettings();
            Result.OLAPPivotAppearance.PivotMeasureGroup.Background = Color.FromArgb(213, 225, 255);
            Result.OLAPPivotAppearance.PivotMeasureGroup.BorderColor = Color.FromArgb(170, 180, 195);
            Result.OLAPPivotAppearance.PivotMeasureGroup.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
            Result.OLAPPivotAppearance.PivotMeasureGroup.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.PivotMeasureGroup.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotMeasureGroup.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(215, 225, 247), Color.FromArgb(235, 241, 252)};
            Result.OLAPPivotAppearance.PivotMeasureGroup.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // ImagePosition ipUnderText differs from the ipTopOnText used on PivotMeasure.
            Result.OLAPPivotAppearance.PivotMeasureGroup.ImagePosition = TImagePosition.ipUnderText;
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureGroup.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.PivotMeasureGroup.Outer = Color.FromArgb(0, 255, 255, 255);
            // The first stop has RGB 146, 146, 146 but alpha 0, so despite WidthPixel 4 this outer
            // light has no visible colour.
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureGroup.OutingLight.WidthPixel = 4;
            Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroup.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureGroup.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // PivotMeasureGroupCreator has a transparent gradient and a solid background. Its
            // ForeColor, RGB 112, 128, 144, is opaque.
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator = new TSettings();
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AlignText = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Background = Color.FromArgb(227, 234, 251);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.BorderColor = Color.FromArgb(212, 208, 200);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            // This ForeColor is opaque and is the only slate-toned text colour in the pivot parts.
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.ForeColor = Color.FromArgb(112, 128, 144);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // Only the bottom corners get radius 4. The top corners keep their starting values.
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.LeftBottom = ((System.Int32)(4));
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Radiuses.RightBottom = ((System.Int32)(4));
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureGroupCreator.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            Result.OLAPPivotAppearance.PivotMeasureItem = new TSettings();
            Result.OLAPPivotAppearance.PivotMeasureItem.AlignLine = StringAlignment.Center;
            Result.OLAPPivotAppearance.PivotMeasureItem.AllowHyphernation = false;
            Result.OLAPPivotAppearance.PivotMeasureItem.Background = Color.FromArgb(236, 233, 216);
            Result.OLAPPivotAppearance.PivotMeasureItem.BorderColor = Color.FromArgb(106, 140, 203);
            Result.OLAPPivotAppearance.PivotMeasureItem.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
            Result.OLAPPivotAppearance.PivotMeasureItem.FillType = TFillType.gtToBottom;
            Result.OLAPPivotAppearance.PivotMeasureItem.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.PivotMeasureItem.ForeColor = Color.FromArgb(0, 0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(147, 187, 231), Color.FromArgb(227, 239, 255), Color.FromArgb(147, 181, 231)};
            Result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.4957265F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureItem.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.PivotMeasureItem.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            // PivotMeasureItem rounds both bottom corners with radius 7, which is the only
            // difference from PivotHierarchyItem apart from the middle stop.
            Result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.LeftBottom = ((System.Int32)(7));
            Result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.RightBottom = ((System.Int32)(7));
            Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.PivotMeasureItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ShowDragDropTarget and TreeQuickSearch are plain flags on the pivot appearance, set
            // to true and false respectively.
            Result.OLAPPivotAppearance.ShowDragDropTarget = true;
            Result.OLAPPivotAppearance.TreeQuickSearch = false;
            // ViewDestinationDrag is edited in place rather than replaced, so it must already
            // exist on the fetched settings.
            Result.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(80, 255, 192, 128);
            Result.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtToBottom;
            Result.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
            Result.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
            // This Outer uses the three-argument form, so it is opaque. It is the only Outer in
            // the method that is not transparent.
            Result.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(255, 128, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
            Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewNearMouse is also edited in place. Its opaque grey background sits under an
            // opaque three-stop gradient whose first and last stops match, RGB 87, 127, 201.
            Result.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(128, 128, 128);
            Result.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(86, 120, 183);
            Result.OLAPPivotAppearance.ViewNearMouse.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
            Result.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtToBottom;
            Result.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(87, 127, 201), Color.FromArgb(222, 234, 254), Color.FromArgb(87, 127, 201)};
            Result.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(0.491453F)), ((System.Single)(1F))};
            // An alpha of 240 out of 255 is about 94 percent. No WidthPixel is written, so the
            // width kept on the in-place object applies.
            Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(240, 73, 133, 235), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
            Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewNearMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
            // ViewSeriesUnderMouse is edited in place with every colour at alpha 0 and SelectMode
            // None.
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtUsual;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, ((FontStyle)(FontStyle.Regular)), GraphicsUnit.Point, ((Byte)(204)));
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255)};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new System.Drawing.Color[] {Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.None;
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new System.Drawing.Color[] {Color.Empty, Color.Empty};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new System.Single[] {((System.Single)(0F)), ((System.Single)(1F))};
            Result.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);

            // Runs after every assignment, so it works on the finished settings. Moving it earlier
            // would let later lines overwrite whatever it sets.
            SetSelectAndFocused(Result);
            // The TSettingsFullChart object from GetSettings, now filled in place, is returned
            // through the TSettingsAll return type.
            return Result;
        }

        #endregion
    }
}
