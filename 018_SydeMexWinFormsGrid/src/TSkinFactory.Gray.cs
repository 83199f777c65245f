/*
 * Builds the complete gray theme for the OLAP grid control as one settings object.
 * CreateSettingsGrayDesigner creates a TSettingsFull for this factory's Grid and fills its four
 * areas in a fixed sequence: toolbar controls, dock panels, grid cells, then pivot appearance. It
 * passes the finished object to SetSelectAndFocused and returns it as TSettingsAll. Most groups
 * receive a new settings instance, while a few hover and drag groups are edited on the instance
 * that already exists. Within this method the only factory member read is Grid, and each call
 * creates fresh objects, including every Font and every colour and position array.
 */
namespace SydeMex.WinForms.Grid
{
  using System;
  using SydeMex.Common;

	/// <summary>
	/// Задает темы для <c>TOLAPGrid</c>
	/// </summary>
	internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull> , IDisposable
	{

    /// <summary>
    /// Создает серую тему для <c>TOLAPGrid</c>
    /// </summary>
    [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		private TSettingsAll CreateSettingsGrayDesigner()
		{
			// Builds the gray theme from scratch. Every settings group is filled in full, so the
			// result does not depend on defaults left by another theme. Groups that get a new
			// instance here replace whatever the TSettingsFull constructor created. Groups
			// assigned without "new" (ViewToolItemUnderMouse, MouseOverView, MouseOver-style view
			// settings in the pivot area) must already exist after construction, or these
			// assignments throw NullReferenceException.
			TSettingsFull __result = new TSettingsFull(this.Grid);
			// The toolbar and control groups below all follow one pattern: system colours
			// (Control, ActiveBorder, WindowText), a solid fill and no light or shadow effects.
			// With system colours the toolbar follows the user's Windows colour scheme, not fixed
			// RGB values.
			__result.OLAPControlSettings.AdditionalButtonHide = new TSettings();
			// Background and BorderColor come from SystemColors, not FromArgb. These are named
			// system colours, so comparing one with == against an RGB colour of the same value
			// gives false, even when both look identical on screen.
			__result.OLAPControlSettings.AdditionalButtonHide.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.AdditionalButtonHide.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			// Padding(0) is the single-value constructor and sets Left, Top, Right and Bottom to
			// 0. It equals the Padding(0, 0, 0, 0) written in the dock and grid blocks. Every
			// toolbar group in this method uses a zero Decreases. Only the dock, grid and pivot
			// groups further down assign non-zero ones, such as (1, 1, 2, 1).
			__result.OLAPControlSettings.AdditionalButtonHide.Decreases = new System.Windows.Forms.Padding(0);
			// gtUsual is paired here with a Gradient whose two colours are both Transparent, so
			// the Gradient carries no colour for this button. The first group in the method that
			// gives Gradient real colours and also switches FillType is TrackBarSlider.
			__result.OLAPControlSettings.AdditionalButtonHide.FillType = TFillType.gtUsual;
			// The last argument is the GDI character-set byte, passed through as is. The same font
			// definition is repeated for almost every group. Each call creates a separate Font
			// object, so changing one group's font does not affect the others.
			__result.OLAPControlSettings.AdditionalButtonHide.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			// ForeColor WindowText pairs with the Control background from the same system palette.
			// Every toolbar group shares this pair except ViewToolItemUnderMouse, whose ForeColor
			// is Color.Transparent.
			__result.OLAPControlSettings.AdditionalButtonHide.ForeColor = System.Drawing.SystemColors.WindowText;
			// Each Gradient, InnerLight, OutingLight and Shadow block takes a Colors array and a
			// Positions array of the same length. Positions rise from 0 to 1, so two colours pair
			// with {0, 1}. If an element is added to one array and not the other, the arrays no
			// longer pair up.
			__result.OLAPControlSettings.AdditionalButtonHide.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.AdditionalButtonHide.Gradient.Positions = new float[] {
				0F, 1F};
			// Color.Empty in the light and shadow colours marks the effect as unset. This is
			// different from a transparent colour.
			__result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			// Gradient, InnerLight, OutingLight and Shadow are read, not assigned, on the
			// TSettings just created. The TSettings constructor therefore has to create them, or
			// the first member access on any of them throws NullReferenceException. Lines3D is
			// different: it is replaced with a new TLines3D further down.
			__result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.AdditionalButtonHide.InnerLight.Positions = new float[] {
				0F, 1F};
			// A fresh TLines3D is assigned to every group, so no two groups share one instance.
			// Changing the 3D lines of one element therefore cannot leak into another.
			__result.OLAPControlSettings.AdditionalButtonHide.Lines3D = new TLines3D();
			// Outer uses Color.Transparent here. The dock, grid and pivot blocks write FromArgb(0,
			// 255, 255, 255) instead. That is the same ARGB value, but == between the two is
			// false, because Color equality also checks whether a colour is a named one.
			__result.OLAPControlSettings.AdditionalButtonHide.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			// InnerLight, OutingLight and Shadow all get an Offset of (0, 0) in this block. Across
			// the whole method, the only non-zero Offset is ViewUnderMouseData.OutingLight at (1,
			// 1).
			__result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.AdditionalButtonHide.OutingLight.Positions = new float[] {
				0F, 1F};
			// Shadow stays at Color.Empty in nearly every group of the method. This includes the
			// dock and grid groups that switch InnerLight and OutingLight to FromArgb(0, 0, 0, 0).
			// PivotList is the one group whose Shadow colours are FromArgb(0, 0, 0, 0).
			__result.OLAPControlSettings.AdditionalButtonHide.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.AdditionalButtonHide.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.AdditionalButtonHide.Shadow.Positions = new float[] {
				0F, 1F};
			// A TextGap of 2 on every side is used across the theme. It keeps text two pixels away
			// from the element's edges.
			__result.OLAPControlSettings.AdditionalButtonHide.TextGap = new System.Windows.Forms.Padding(2);
			// AdditionalButtonShow repeats AdditionalButtonHide value for value, so both button
			// states look the same in this theme. A change meant for both has to be made in both
			// blocks, because they are separate TSettings instances.
			__result.OLAPControlSettings.AdditionalButtonShow = new TSettings();
			__result.OLAPControlSettings.AdditionalButtonShow.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.AdditionalButtonShow.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.AdditionalButtonShow.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.AdditionalButtonShow.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.AdditionalButtonShow.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.AdditionalButtonShow.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.AdditionalButtonShow.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.AdditionalButtonShow.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.AdditionalButtonShow.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.AdditionalButtonShow.Lines3D = new TLines3D();
			__result.OLAPControlSettings.AdditionalButtonShow.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.AdditionalButtonShow.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.AdditionalButtonShow.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.AdditionalButtonShow.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.AdditionalButtonShow.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.AdditionalButtonShow.TextGap = new System.Windows.Forms.Padding(2);
			// Control takes the same values as the two additional buttons. The colour and position
			// arrays are built inline for each group, so no array instance is shared: writing into
			// Control.Gradient.Colors[0] at run time changes only Control.
			__result.OLAPControlSettings.Control = new TSettings();
			__result.OLAPControlSettings.Control.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.Control.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.Control.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.Control.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.Control.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.Control.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.Control.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.Control.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.Control.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.Control.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.Control.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.Control.Lines3D = new TLines3D();
			__result.OLAPControlSettings.Control.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.Control.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.Control.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.Control.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.Control.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.Control.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.Control.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.Control.TextGap = new System.Windows.Forms.Padding(2);
			// The five Menu* groups that follow (button, drop-down, item, item for image, strip)
			// carry identical values. The theme therefore gives every part of the menu the same
			// look and makes no visual difference between an image item and a text item.
			__result.OLAPControlSettings.MenuToolButton = new TSettings();
			__result.OLAPControlSettings.MenuToolButton.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.MenuToolButton.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.MenuToolButton.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.MenuToolButton.FillType = TFillType.gtUsual;
			// Font is IDisposable. None of the Font objects created in this method is disposed
			// here; each is stored in its settings group, so ownership passes along with the
			// returned settings object.
			__result.OLAPControlSettings.MenuToolButton.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.MenuToolButton.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.MenuToolButton.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.MenuToolButton.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolButton.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolButton.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolButton.Lines3D = new TLines3D();
			__result.OLAPControlSettings.MenuToolButton.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.MenuToolButton.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolButton.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolButton.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolButton.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolButton.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolButton.TextGap = new System.Windows.Forms.Padding(2);
			// MenuToolDropDown gets the same system-colour block as MenuToolButton. Because it is
			// a separate TSettings, changing the drop-down part of the theme leaves the button
			// untouched.
			__result.OLAPControlSettings.MenuToolDropDown = new TSettings();
			__result.OLAPControlSettings.MenuToolDropDown.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.MenuToolDropDown.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.MenuToolDropDown.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.MenuToolDropDown.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.MenuToolDropDown.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.MenuToolDropDown.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.MenuToolDropDown.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.MenuToolDropDown.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolDropDown.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolDropDown.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolDropDown.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolDropDown.Lines3D = new TLines3D();
			__result.OLAPControlSettings.MenuToolDropDown.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.MenuToolDropDown.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolDropDown.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolDropDown.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolDropDown.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolDropDown.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolDropDown.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolDropDown.TextGap = new System.Windows.Forms.Padding(2);
			// MenuToolItem and MenuToolItemForImage both use TextGap 2 and Decreases 0. The item
			// used for images therefore gets no extra room beyond what a plain MenuToolItem has.
			__result.OLAPControlSettings.MenuToolItem = new TSettings();
			__result.OLAPControlSettings.MenuToolItem.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.MenuToolItem.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.MenuToolItem.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.MenuToolItem.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.MenuToolItem.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.MenuToolItem.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.MenuToolItem.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.MenuToolItem.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItem.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolItem.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItem.Lines3D = new TLines3D();
			__result.OLAPControlSettings.MenuToolItem.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.MenuToolItem.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolItem.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItem.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolItem.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItem.TextGap = new System.Windows.Forms.Padding(2);
			__result.OLAPControlSettings.MenuToolItemForImage = new TSettings();
			__result.OLAPControlSettings.MenuToolItemForImage.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.MenuToolItemForImage.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.MenuToolItemForImage.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.MenuToolItemForImage.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.MenuToolItemForImage.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.MenuToolItemForImage.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.MenuToolItemForImage.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.MenuToolItemForImage.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolItemForImage.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItemForImage.Lines3D = new TLines3D();
			__result.OLAPControlSettings.MenuToolItemForImage.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolItemForImage.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItemForImage.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolItemForImage.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolItemForImage.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolItemForImage.TextGap = new System.Windows.Forms.Padding(2);
			// MenuToolStrip uses the same Control background as the items placed on it and
			// ActiveBorder as its border. Since hover adds no highlight in this theme (see
			// ViewToolItemUnderMouse below), only the borders separate an item from the strip.
			__result.OLAPControlSettings.MenuToolStrip = new TSettings();
			__result.OLAPControlSettings.MenuToolStrip.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.MenuToolStrip.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.MenuToolStrip.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.MenuToolStrip.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.MenuToolStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.MenuToolStrip.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.MenuToolStrip.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.MenuToolStrip.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolStrip.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolStrip.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolStrip.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolStrip.Lines3D = new TLines3D();
			__result.OLAPControlSettings.MenuToolStrip.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.MenuToolStrip.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolStrip.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolStrip.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolStrip.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.MenuToolStrip.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.MenuToolStrip.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.MenuToolStrip.TextGap = new System.Windows.Forms.Padding(2);
			// TrackBar and TrackBarSlider differ in exactly three values: the slider's BorderColor
			// (DarkBlue), FillType (gtToBottom) and Gradient colours (LightBlue, DarkBlue).
			// Everything else is shared, including the Control background.
			__result.OLAPControlSettings.TrackBar = new TSettings();
			__result.OLAPControlSettings.TrackBar.Background = System.Drawing.SystemColors.Control;
			__result.OLAPControlSettings.TrackBar.BorderColor = System.Drawing.SystemColors.ActiveBorder;
			__result.OLAPControlSettings.TrackBar.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.TrackBar.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.TrackBar.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.TrackBar.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.TrackBar.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.TrackBar.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBar.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.TrackBar.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.TrackBar.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBar.Lines3D = new TLines3D();
			__result.OLAPControlSettings.TrackBar.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.TrackBar.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.TrackBar.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.TrackBar.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBar.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.TrackBar.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.TrackBar.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBar.TextGap = new System.Windows.Forms.Padding(2);
			// The trackbar slider is the only toolbar element with a gradient fill and a
			// non-system border. It runs from LightBlue to DarkBlue over the two positions {0, 1},
			// and the border uses DarkBlue to match the darker end.
			__result.OLAPControlSettings.TrackBarSlider = new TSettings();
			__result.OLAPControlSettings.TrackBarSlider.Background = System.Drawing.SystemColors.Control;
			// DarkBlue for the border and the second Gradient colour come from the same named
			// property, so the two compare equal with ==. If one of them is changed to an RGB
			// value, that equality no longer holds even when the shade matches.
			__result.OLAPControlSettings.TrackBarSlider.BorderColor = System.Drawing.Color.DarkBlue;
			__result.OLAPControlSettings.TrackBarSlider.Decreases = new System.Windows.Forms.Padding(0);
			// LightBlue pairs with position 0 and DarkBlue with position 1. LightBlue is
			// (173,216,230) and DarkBlue is (0,0,139), so a linear blend at the midpoint, 0.5,
			// gives about (86,108,184).
			__result.OLAPControlSettings.TrackBarSlider.FillType = TFillType.gtToBottom;
			__result.OLAPControlSettings.TrackBarSlider.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.TrackBarSlider.ForeColor = System.Drawing.SystemColors.WindowText;
			__result.OLAPControlSettings.TrackBarSlider.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.LightBlue, System.Drawing.Color.DarkBlue};
			__result.OLAPControlSettings.TrackBarSlider.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBarSlider.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.TrackBarSlider.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.TrackBarSlider.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBarSlider.Lines3D = new TLines3D();
			__result.OLAPControlSettings.TrackBarSlider.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.TrackBarSlider.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.TrackBarSlider.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.TrackBarSlider.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBarSlider.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.TrackBarSlider.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.TrackBarSlider.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.TrackBarSlider.TextGap = new System.Windows.Forms.Padding(2);
			// ViewToolItemUnderMouse is not replaced with a new instance; its existing object is
			// reconfigured. Its background, border and text colours are transparent and SelectMode
			// is None. As a result, hovering over a toolbar item adds no visible highlight in this
			// theme.
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Background = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new System.Windows.Forms.Padding(0);
			__result.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtUsual;
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] {
				0F, 1F};
			// ViewToolItemUnderMouse is edited in place, yet its Lines3D is still replaced with a
			// new TLines3D. Whatever 3D lines the constructor gave this group are discarded.
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Outer = System.Drawing.Color.Transparent;
			__result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] {
				0F, 1F};
			// SelectMode.None switches the hover highlight off for toolbar items. FillBackground
			// is the mode used where the theme does show a hover state.
			__result.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.None;
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new System.Windows.Forms.Padding(2);
			// From here on, the dock settings use explicit RGB values instead of system colours.
			// That makes the panels and tabs look the same under any Windows colour scheme.
			__result.OLAPDockSettings.DocActive = new TDockPanelDocSettings();
			// DocActive is a TDockPanelDocSettings. The dock blocks also set AlignLine, AlignText
			// and AllowHyphernation, which the toolbar blocks above leave at whatever their
			// constructors chose. Both alignments are Center on both axes here.
			__result.OLAPDockSettings.DocActive.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.DocActive.AlignText = System.Drawing.StringAlignment.Center;
			// AllowHyphernation is set to false on both document groups, both tab groups,
			// MouseOverCellLevel and the three pivot field items. Groups that never assign it keep
			// their constructor value.
			__result.OLAPDockSettings.DocActive.AllowHyphernation = false;
			// Three-argument FromArgb gives an opaque colour (alpha 255). The four-argument form
			// used elsewhere takes alpha first.
			__result.OLAPDockSettings.DocActive.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			// The border colour (246,246,246) equals the MainBack, PaneStrip and Splitter
			// backgrounds and the grid Background. The document edge therefore has the same colour
			// as the surface around it.
			__result.OLAPDockSettings.DocActive.BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.DocActive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			// Both active and inactive documents share the same values here: a light-to-blue-gray
			// gradient from (249,252,253) to (211,220,233). If the two states should differ, both
			// blocks need editing.
			__result.OLAPDockSettings.DocActive.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.DocActive.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			// FromArgb(0, 0, 0) is opaque black built from its components. == against Color.Black
			// is false, because Color.Black is a named colour, even though ToArgb returns the same
			// value for both.
			__result.OLAPDockSettings.DocActive.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.DocActive.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			// The gradient runs from (249,252,253) at 0 to (211,220,233) at 1. The end colour
			// equals Background. At position 0.5 a linear blend gives about (230,236,243), since
			// (249+211)/2 = 230, (252+220)/2 = 236 and (253+233)/2 = 243.
			__result.OLAPDockSettings.DocActive.Gradient.Positions = new float[] {
				0F, 1F};
			// FromArgb(0, 0, 0, 0) has alpha 0 and is fully transparent. This switches the
			// inner-light effect off while keeping valid colours in the array.
			__result.OLAPDockSettings.DocActive.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.DocActive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.DocActive.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.DocActive.Lines3D = new TLines3D();
			// Alpha 0 makes the outer colour invisible, whatever its RGB channels hold.
			__result.OLAPDockSettings.DocActive.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.DocActive.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.DocActive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.DocActive.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.DocActive.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.DocActive.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.DocActive.Shadow.Positions = new float[] {
				0F, 1F};
			// Padding(2, 2, 2, 2) lists Left, Top, Right and Bottom in that order, and it equals
			// the single-value Padding(2) used in the toolbar blocks. The dock, grid and pivot
			// groups all write the four-argument form.
			__result.OLAPDockSettings.DocActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// DocInactive copies DocActive value for value.
			__result.OLAPDockSettings.DocInactive = new TDockPanelDocSettings();
			__result.OLAPDockSettings.DocInactive.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.DocInactive.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.DocInactive.AllowHyphernation = false;
			__result.OLAPDockSettings.DocInactive.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			__result.OLAPDockSettings.DocInactive.BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.DocInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.DocInactive.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.DocInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.DocInactive.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.DocInactive.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.DocInactive.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.DocInactive.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.DocInactive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.DocInactive.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.DocInactive.Lines3D = new TLines3D();
			__result.OLAPDockSettings.DocInactive.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.DocInactive.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.DocInactive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.DocInactive.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.DocInactive.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.DocInactive.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.DocInactive.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.DocInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// FloatWindow is a plain TSettings that takes the document colours and gradient.
			// Unlike the two document groups it never assigns AllowHyphernation, so that property
			// keeps the value from the TSettings constructor.
			__result.OLAPDockSettings.FloatWindow = new TSettings();
			__result.OLAPDockSettings.FloatWindow.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.FloatWindow.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.FloatWindow.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			__result.OLAPDockSettings.FloatWindow.BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.FloatWindow.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.FloatWindow.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.FloatWindow.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.FloatWindow.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.FloatWindow.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.FloatWindow.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.FloatWindow.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.FloatWindow.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.FloatWindow.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.FloatWindow.Lines3D = new TLines3D();
			__result.OLAPDockSettings.FloatWindow.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.FloatWindow.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.FloatWindow.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.FloatWindow.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.FloatWindow.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.FloatWindow.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.FloatWindow.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.FloatWindow.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// MainBack uses a solid fill, so its background (246,246,246) is what shows. The
			// gradient colours set below are kept, but a solid fill takes no visible colour from
			// them.
			__result.OLAPDockSettings.MainBack = new TSettings();
			__result.OLAPDockSettings.MainBack.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.MainBack.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.MainBack.Background = System.Drawing.Color.FromArgb(246, 246, 246);
			// MainBack's border (200,200,200) sits 46 steps below its (246,246,246) background in
			// each channel. Among the document, float window, strip, splitter and MouseOverView
			// groups, it is the only border darker than its own background.
			__result.OLAPDockSettings.MainBack.BorderColor = System.Drawing.Color.FromArgb(200, 200, 200);
			__result.OLAPDockSettings.MainBack.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.MainBack.FillType = TFillType.gtUsual;
			__result.OLAPDockSettings.MainBack.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.MainBack.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.MainBack.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.MainBack.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MainBack.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.MainBack.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.MainBack.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MainBack.Lines3D = new TLines3D();
			__result.OLAPDockSettings.MainBack.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.MainBack.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.MainBack.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.MainBack.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MainBack.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.MainBack.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.MainBack.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MainBack.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// MouseOverView is reconfigured in place. Its constructor-created instance must exist.
			__result.OLAPDockSettings.MouseOverView.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.MouseOverView.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.MouseOverView.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			__result.OLAPDockSettings.MouseOverView.BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.MouseOverView.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			// MouseOverView keeps the document gradient colours but uses gtUsual. DocActive and
			// DocInactive use gtToBottom with the very same colours.
			__result.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
			__result.OLAPDockSettings.MouseOverView.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.MouseOverView.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.MouseOverView.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MouseOverView.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.MouseOverView.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
			__result.OLAPDockSettings.MouseOverView.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.MouseOverView.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.MouseOverView.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] {
				0F, 1F};
			// SelectMode None here matches the toolbar's ViewToolItemUnderMouse and the grid's
			// generic MouseOver. The grid cell hover groups and the pivot drag and hover groups
			// further down all use UseSize.
			__result.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
			__result.OLAPDockSettings.MouseOverView.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.MouseOverView.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.MouseOverView.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// The caption settings type adds separate Left, Right, Top and Bottom paddings of 2 on
			// top of TextGap.
			__result.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings();
			// The two caption groups set AlignLine but never AlignText. Text alignment in captions
			// therefore stays at the TDockPanelCaptionSettings constructor value, while the
			// document and tab groups set it to Center.
			__result.OLAPDockSettings.PaneCaptionActive.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.PaneCaptionActive.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			// The active caption border (122,144,180) is bluish, while the inactive caption uses
			// neutral (128,128,128). Together with the blue versus gray gradients, the border
			// tells the active pane from the inactive ones.
			__result.OLAPDockSettings.PaneCaptionActive.BorderColor = System.Drawing.Color.FromArgb(122, 144, 180);
			__result.OLAPDockSettings.PaneCaptionActive.BottomPadding = 2;
			// Decreases (0, 0, 1, 1) shrink the caption by one pixel on the right and bottom. The
			// inactive caption shrinks only on the right (0, 0, 1, 0).
			__result.OLAPDockSettings.PaneCaptionActive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 1);
			__result.OLAPDockSettings.PaneCaptionActive.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.PaneCaptionActive.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.PaneCaptionActive.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			// A four-stop gradient with two nearly equal middle positions (0.4744 and 0.4765)
			// makes a sharp colour step at about 47% of the height. The top half fades from
			// (218,230,241) to (141,172,209), then the colour jumps to (105,146,175) and fades to
			// (172,197,227). Moving those two positions apart softens the step into a blend.
			__result.OLAPDockSettings.PaneCaptionActive.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(218, 230, 241), System.Drawing.Color.FromArgb(141, 172, 209), 
				System.Drawing.Color.FromArgb(105, 146, 175), System.Drawing.Color.FromArgb(172, 197, 227)};
			// The two middle stops are 0.4764957265 − 0.4743589765 = 0.00213675 apart. On a
			// caption 30 pixels high that is about 0.06 pixel, well under one pixel, so the change
			// between them shows as a step, not a visible blend.
			__result.OLAPDockSettings.PaneCaptionActive.Gradient.Positions = new float[] {
				0F, 0.4743589765F, 0.4764957265F, 1F};
			// Inner light starts at white with alpha 100 and fades to transparent. With WidthPixel
			// 1 this gives a one-pixel lighter inner edge on the active caption.
			__result.OLAPDockSettings.PaneCaptionActive.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(100, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.PaneCaptionActive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneCaptionActive.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneCaptionActive.InnerLight.WidthPixel = 1;
			__result.OLAPDockSettings.PaneCaptionActive.LeftPadding = 2;
			__result.OLAPDockSettings.PaneCaptionActive.Lines3D = new TLines3D();
			__result.OLAPDockSettings.PaneCaptionActive.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.PaneCaptionActive.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.PaneCaptionActive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneCaptionActive.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneCaptionActive.RightPadding = 2;
			__result.OLAPDockSettings.PaneCaptionActive.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.PaneCaptionActive.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneCaptionActive.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneCaptionActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			__result.OLAPDockSettings.PaneCaptionActive.TopPadding = 2;
			__result.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings();
			__result.OLAPDockSettings.PaneCaptionInactive.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.PaneCaptionInactive.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			__result.OLAPDockSettings.PaneCaptionInactive.BorderColor = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPDockSettings.PaneCaptionInactive.BottomPadding = 2;
			__result.OLAPDockSettings.PaneCaptionInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 1, 0);
			__result.OLAPDockSettings.PaneCaptionInactive.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.PaneCaptionInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.PaneCaptionInactive.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			// The inactive caption uses the same two-band layout in grays. Its step sits between
			// 0.4893 and 0.4915.
			__result.OLAPDockSettings.PaneCaptionInactive.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(234, 234, 234), System.Drawing.Color.FromArgb(200, 200, 200), 
				System.Drawing.Color.FromArgb(173, 174, 175), System.Drawing.Color.FromArgb(205, 205, 205)};
			// The gap here is 0.4914530 − 0.4893162 = 0.0021368, which matches the active
			// caption's gap to four significant digits. The two captions get the same sharpness of
			// step and differ only in where it falls, about 0.015 of the height lower here.
			__result.OLAPDockSettings.PaneCaptionInactive.Gradient.Positions = new float[] {
				0F, 0.4893162F, 0.4914530F, 1F};
			// Alpha 150 makes the inactive caption's inner highlight stronger than the active
			// one's (alpha 100).
			__result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(150, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneCaptionInactive.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneCaptionInactive.InnerLight.WidthPixel = 1;
			__result.OLAPDockSettings.PaneCaptionInactive.LeftPadding = 2;
			__result.OLAPDockSettings.PaneCaptionInactive.Lines3D = new TLines3D();
			__result.OLAPDockSettings.PaneCaptionInactive.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneCaptionInactive.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneCaptionInactive.RightPadding = 2;
			__result.OLAPDockSettings.PaneCaptionInactive.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.PaneCaptionInactive.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneCaptionInactive.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneCaptionInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			__result.OLAPDockSettings.PaneCaptionInactive.TopPadding = 2;
			// PaneStrip is a TDockPanelStripSettings. Its background and border are both
			// (246,246,246), the same as MainBack's background, so the strip has no outline of its
			// own colour. It keeps the document gradient colours but uses gtUsual.
			__result.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings();
			__result.OLAPDockSettings.PaneStrip.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.PaneStrip.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.PaneStrip.Background = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.PaneStrip.BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.PaneStrip.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.PaneStrip.FillType = TFillType.gtUsual;
			__result.OLAPDockSettings.PaneStrip.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.PaneStrip.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.PaneStrip.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.PaneStrip.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneStrip.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.PaneStrip.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneStrip.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneStrip.Lines3D = new TLines3D();
			__result.OLAPDockSettings.PaneStrip.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.PaneStrip.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.PaneStrip.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneStrip.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneStrip.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.PaneStrip.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.PaneStrip.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.PaneStrip.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Splitter repeats PaneStrip's values exactly, including the equal background and
			// border. A splitter bar therefore has the same colour as the strip and the main back.
			__result.OLAPDockSettings.Splitter = new TSettings();
			__result.OLAPDockSettings.Splitter.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.Splitter.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.Splitter.Background = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.Splitter.BorderColor = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPDockSettings.Splitter.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.Splitter.FillType = TFillType.gtUsual;
			__result.OLAPDockSettings.Splitter.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.Splitter.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.Splitter.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.Splitter.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.Splitter.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.Splitter.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.Splitter.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.Splitter.Lines3D = new TLines3D();
			__result.OLAPDockSettings.Splitter.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.Splitter.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.Splitter.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.Splitter.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.Splitter.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.Splitter.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.Splitter.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.Splitter.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Active tabs use the four-stop gray gradient. Both middle positions are 0.5170940, so
			// the colour jumps with no blend exactly at that point: from (201,201,201) to
			// (176,176,176).
			__result.OLAPDockSettings.TabActive = new TDockPanelTabSettings();
			__result.OLAPDockSettings.TabActive.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.TabActive.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.TabActive.AllowHyphernation = false;
			// The active tab's Background and BorderColor are both (128,128,128). That is darker
			// than every stop of its gradient, which ranges from 226 at the top down to 176 just
			// after the step.
			__result.OLAPDockSettings.TabActive.Background = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPDockSettings.TabActive.BorderColor = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPDockSettings.TabActive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.TabActive.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.TabActive.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.TabActive.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.TabActive.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(226, 226, 226), System.Drawing.Color.FromArgb(201, 201, 201), 
				System.Drawing.Color.FromArgb(176, 176, 176), System.Drawing.Color.FromArgb(200, 200, 200)};
			__result.OLAPDockSettings.TabActive.Gradient.Positions = new float[] {
				0F, 0.5170940F, 0.5170940F, 1F};
			__result.OLAPDockSettings.TabActive.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.TabActive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.TabActive.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabActive.Lines3D = new TLines3D();
			__result.OLAPDockSettings.TabActive.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.TabActive.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.TabActive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.TabActive.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabActive.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.TabActive.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.TabActive.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabActive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			__result.OLAPDockSettings.TabInactive = new TDockPanelTabSettings();
			__result.OLAPDockSettings.TabInactive.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.TabInactive.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.TabInactive.AllowHyphernation = false;
			// Inactive tabs are fully transparent (alpha 0) in background and border, with a solid
			// fill. Only their text is visible, drawn over the strip behind them.
			__result.OLAPDockSettings.TabInactive.Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.TabInactive.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.TabInactive.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPDockSettings.TabInactive.FillType = TFillType.gtUsual;
			__result.OLAPDockSettings.TabInactive.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.TabInactive.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.TabInactive.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)};
			__result.OLAPDockSettings.TabInactive.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabInactive.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.TabInactive.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.TabInactive.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabInactive.Lines3D = new TLines3D();
			__result.OLAPDockSettings.TabInactive.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.TabInactive.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.TabInactive.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.TabInactive.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabInactive.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.TabInactive.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.TabInactive.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.TabInactive.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// The tool button shrinks by 1 pixel on the left, top and right and by 2 at the
			// bottom. The same white-to-beige two-band gradient reappears on the pivot hierarchy
			// items, with its step at 0.4444.
			__result.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings();
			__result.OLAPDockSettings.ToolButton.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.ToolButton.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPDockSettings.ToolButton.Background = System.Drawing.Color.FromArgb(211, 220, 233);
			__result.OLAPDockSettings.ToolButton.BorderColor = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPDockSettings.ToolButton.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 2);
			__result.OLAPDockSettings.ToolButton.FillType = TFillType.gtToBottom;
			__result.OLAPDockSettings.ToolButton.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPDockSettings.ToolButton.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPDockSettings.ToolButton.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(239, 239, 239), 
				System.Drawing.Color.FromArgb(231, 227, 222), System.Drawing.Color.FromArgb(247, 243, 239)};
			// Equal middle positions (0.4444444 twice) make a hard edge with no blend between
			// (239,239,239) and (231,227,222).
			__result.OLAPDockSettings.ToolButton.Gradient.Positions = new float[] {
				0F, 0.4444444F, 0.4444444F, 1F};
			__result.OLAPDockSettings.ToolButton.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.ToolButton.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.ToolButton.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.ToolButton.Lines3D = new TLines3D();
			__result.OLAPDockSettings.ToolButton.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPDockSettings.ToolButton.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPDockSettings.ToolButton.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.ToolButton.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.ToolButton.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPDockSettings.ToolButton.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPDockSettings.ToolButton.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPDockSettings.ToolButton.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Grid-wide flags: scroll bars are shown automatically and smooth scrolling is
			// switched off further below. The grid border is fully transparent (alpha 0).
			__result.OLAPGridSettings.AutoScrollBars = true;
			// The grid Background (246,246,246) equals the dock MainBack, PaneStrip and Splitter
			// backgrounds, so the grid and the docking surface share one background colour.
			__result.OLAPGridSettings.Background = System.Drawing.Color.FromArgb(246, 246, 246);
			__result.OLAPGridSettings.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			// Data cells: white, solid fill, with text aligned Far (right-aligned for
			// left-to-right text), which lines up numeric columns. The blue gradient below is kept
			// but has no visible effect with a solid fill.
			__result.OLAPGridSettings.CellData = new TSettings();
			__result.OLAPGridSettings.CellData.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPGridSettings.CellData.AlignText = System.Drawing.StringAlignment.Far;
			__result.OLAPGridSettings.CellData.Background = System.Drawing.Color.FromArgb(255, 255, 255);
			__result.OLAPGridSettings.CellData.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
			__result.OLAPGridSettings.CellData.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.CellData.FillType = TFillType.gtUsual;
			__result.OLAPGridSettings.CellData.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.CellData.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.CellData.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(61, 149, 255), System.Drawing.Color.FromArgb(157, 185, 235)};
			__result.OLAPGridSettings.CellData.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellData.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellData.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellData.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellData.Lines3D = new TLines3D();
			__result.OLAPGridSettings.CellData.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.CellData.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellData.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellData.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellData.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.CellData.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellData.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellData.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Total data cells differ from ordinary data cells only in a slightly darker
			// background (235) and border, so totals stand out while keeping the same alignment.
			__result.OLAPGridSettings.CellDataTotal = new TSettings();
			__result.OLAPGridSettings.CellDataTotal.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPGridSettings.CellDataTotal.AlignText = System.Drawing.StringAlignment.Far;
			__result.OLAPGridSettings.CellDataTotal.Background = System.Drawing.Color.FromArgb(235, 235, 235);
			// The total border (192,188,180) is 20, 20 and 27 above the data-cell border
			// (172,168,153) in red, green and blue. Per channel it is the higher of the two
			// values.
			__result.OLAPGridSettings.CellDataTotal.BorderColor = System.Drawing.Color.FromArgb(192, 188, 180);
			__result.OLAPGridSettings.CellDataTotal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.CellDataTotal.FillType = TFillType.gtUsual;
			__result.OLAPGridSettings.CellDataTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.CellDataTotal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.CellDataTotal.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(61, 149, 255), System.Drawing.Color.FromArgb(157, 185, 235)};
			__result.OLAPGridSettings.CellDataTotal.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellDataTotal.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellDataTotal.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellDataTotal.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellDataTotal.Lines3D = new TLines3D();
			__result.OLAPGridSettings.CellDataTotal.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.CellDataTotal.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellDataTotal.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellDataTotal.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellDataTotal.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.CellDataTotal.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellDataTotal.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellDataTotal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// FillType.Linear is used only for group cells. The three-stop gradient is
			// symmetrical: (203) at both ends and (240) near the middle (0.485).
			__result.OLAPGridSettings.CellGroupSettings = new TSettings();
			// Group cells set neither AlignLine nor AlignText, so both stay at the TSettings
			// constructor values. Among the grid cell groups, only CellData and CellDataTotal
			// assign alignment.
			__result.OLAPGridSettings.CellGroupSettings.Background = System.Drawing.Color.FromArgb(255, 255, 255);
			__result.OLAPGridSettings.CellGroupSettings.BorderColor = System.Drawing.Color.FromArgb(100, 120, 155);
			__result.OLAPGridSettings.CellGroupSettings.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			// The three stops make a light band in the middle: 203 at 0, 240 at 0.4850427 and 203
			// again at 1. At 0.25, a linear blend between the first two stops is about 203 + 37 ×
			// 0.25 / 0.485 ≈ 222.
			__result.OLAPGridSettings.CellGroupSettings.FillType = TFillType.gtToBottom;
			__result.OLAPGridSettings.CellGroupSettings.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.CellGroupSettings.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.CellGroupSettings.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(203, 203, 203), System.Drawing.Color.FromArgb(240, 240, 240), 
				System.Drawing.Color.FromArgb(203, 203, 203)};
			__result.OLAPGridSettings.CellGroupSettings.Gradient.Positions = new float[] {
				0F, 0.4850427F, 1F};
			// Inner light with alpha 0 is invisible even with WidthPixel 8. Raising the first
			// colour's alpha would reveal an 8-pixel inner band.
			__result.OLAPGridSettings.CellGroupSettings.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 109, 157, 239), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellGroupSettings.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellGroupSettings.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellGroupSettings.InnerLight.WidthPixel = 8;
			__result.OLAPGridSettings.CellGroupSettings.Lines3D = new TLines3D();
			__result.OLAPGridSettings.CellGroupSettings.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.CellGroupSettings.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellGroupSettings.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellGroupSettings.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellGroupSettings.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.CellGroupSettings.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellGroupSettings.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellGroupSettings.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// CellLevel uses the same four gray stops as TabActive (226, 201, 176, 200). Its
			// middle positions are 0.4764957 and 0.4786325, 0.0021368 apart, whereas TabActive's
			// two middle positions are equal.
			__result.OLAPGridSettings.CellLevel = new TSettings();
			__result.OLAPGridSettings.CellLevel.Background = System.Drawing.Color.FromArgb(255, 255, 255);
			__result.OLAPGridSettings.CellLevel.BorderColor = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPGridSettings.CellLevel.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.CellLevel.FillType = TFillType.gtToBottom;
			// This font omits the unit and charset. The three-argument Font constructor uses
			// points, so 9F means 9 points, bold, slightly larger than the 8.25-point font used
			// elsewhere.
			__result.OLAPGridSettings.CellLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)9F, System.Drawing.FontStyle.Bold);
			__result.OLAPGridSettings.CellLevel.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.CellLevel.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(226, 226, 226), System.Drawing.Color.FromArgb(201, 201, 201), 
				System.Drawing.Color.FromArgb(176, 176, 176), System.Drawing.Color.FromArgb(200, 200, 200)};
			__result.OLAPGridSettings.CellLevel.Gradient.Positions = new float[] {
				0F, 0.4764957F, 0.4786325F, 1F};
			// White at alpha 100 fading over WidthPixel 4 lightens the inner edge of level cells.
			__result.OLAPGridSettings.CellLevel.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(100, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellLevel.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellLevel.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellLevel.InnerLight.WidthPixel = 4;
			__result.OLAPGridSettings.CellLevel.Lines3D = new TLines3D();
			__result.OLAPGridSettings.CellLevel.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.CellLevel.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellLevel.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellLevel.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellLevel.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.CellLevel.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellLevel.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Member cells are solid light gray. Their gradient ends in pure red (255,0,0), which
			// does not show while FillType stays Solid; switching to a gradient fill would bring
			// it into view.
			__result.OLAPGridSettings.CellMember = new TSettings();
			// Member cells, like group and level cells, leave AlignLine and AlignText unassigned.
			// CellData and CellDataTotal are the only grid cell groups that set them.
			__result.OLAPGridSettings.CellMember.Background = System.Drawing.Color.FromArgb(240, 241, 240);
			__result.OLAPGridSettings.CellMember.BorderColor = System.Drawing.Color.FromArgb(172, 168, 153);
			__result.OLAPGridSettings.CellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.CellMember.FillType = TFillType.gtUsual;
			__result.OLAPGridSettings.CellMember.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.CellMember.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.CellMember.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(227, 239, 255), System.Drawing.Color.FromArgb(255, 0, 0)};
			__result.OLAPGridSettings.CellMember.Gradient.Positions = new float[] {
				0F, 1F};
			// The inner light starts at FromArgb(0, 255, 255, 255), white with alpha 0, and ends
			// at FromArgb(0, 0, 0, 0). Both ends have alpha 0 and no WidthPixel is assigned, so
			// the colours of this group hold no visible inner light.
			__result.OLAPGridSettings.CellMember.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellMember.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellMember.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellMember.Lines3D = new TLines3D();
			__result.OLAPGridSettings.CellMember.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.CellMember.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellMember.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellMember.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellMember.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.CellMember.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellMember.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Total member cells have a white Background but gtToBottom. They reuse exactly the
			// three-stop gradient of CellGroupSettings (203, 240, 203 at 0, 0.4850427, 1), so a
			// total member cell and a group cell share one fill.
			__result.OLAPGridSettings.CellMemberTotal = new TSettings();
			__result.OLAPGridSettings.CellMemberTotal.Background = System.Drawing.Color.FromArgb(255, 255, 255);
			__result.OLAPGridSettings.CellMemberTotal.BorderColor = System.Drawing.Color.FromArgb(173, 166, 156);
			__result.OLAPGridSettings.CellMemberTotal.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.CellMemberTotal.FillType = TFillType.gtToBottom;
			// Total member cells use 9 points, larger than plain member cells.
			__result.OLAPGridSettings.CellMemberTotal.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.CellMemberTotal.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.CellMemberTotal.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(203, 203, 203), System.Drawing.Color.FromArgb(240, 240, 240), 
				System.Drawing.Color.FromArgb(203, 203, 203)};
			__result.OLAPGridSettings.CellMemberTotal.Gradient.Positions = new float[] {
				0F, 0.4850427F, 1F};
			// Black at alpha 30 over WidthPixel 3 darkens the inner edge slightly, giving total
			// member cells a faint inset look.
			__result.OLAPGridSettings.CellMemberTotal.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(30, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellMemberTotal.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellMemberTotal.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellMemberTotal.InnerLight.WidthPixel = 3;
			__result.OLAPGridSettings.CellMemberTotal.Lines3D = new TLines3D();
			__result.OLAPGridSettings.CellMemberTotal.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.CellMemberTotal.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.CellMemberTotal.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellMemberTotal.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellMemberTotal.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.CellMemberTotal.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.CellMemberTotal.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.CellMemberTotal.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Colours used directly by the grid: DragColor (pure blue), a black focus rectangle,
			// cell lines matching the data-cell border (172,168,153), and the selection fill
			// (207,220,255).
			__result.OLAPGridSettings.DragColor = System.Drawing.Color.FromArgb(0, 0, 255);
			__result.OLAPGridSettings.FocusedBoundColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPGridSettings.LineColor = System.Drawing.Color.FromArgb(172, 168, 153);
			// MouseOver is fully transparent and uses SelectMode None, so a generic cell shows no
			// hover effect. Only the specific hover groups that follow change the appearance.
			__result.OLAPGridSettings.MouseOver = new TSettingsSelect();
			// MouseOver and the hover groups that follow are TSettingsSelect instances, on which
			// SelectMode is assigned. The plain TSettings groups created in this method never set
			// SelectMode.
			__result.OLAPGridSettings.MouseOver.Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOver.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOver.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.MouseOver.FillType = TFillType.gtUsual;
			__result.OLAPGridSettings.MouseOver.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.MouseOver.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOver.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
			__result.OLAPGridSettings.MouseOver.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOver.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.MouseOver.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOver.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOver.Lines3D = new TLines3D();
			__result.OLAPGridSettings.MouseOver.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOver.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.MouseOver.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOver.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOver.SelectMode = TSelectMode.None;
			__result.OLAPGridSettings.MouseOver.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.MouseOver.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOver.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOver.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			__result.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect();
			__result.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
			// MouseOverCellLevel pairs an opaque warm Background (255,238,194) with a gray
			// gtToBottom gradient. The gradient runs 236 to 145, then steps to 120 and rises to
			// 185.
			__result.OLAPGridSettings.MouseOverCellLevel.Background = System.Drawing.Color.FromArgb(255, 238, 194);
			__result.OLAPGridSettings.MouseOverCellLevel.BorderColor = System.Drawing.Color.FromArgb(119, 136, 153);
			// Decreases (1, 0, 1, 2) pull the hover fill in from the sides and two pixels from the
			// bottom, so the level cell's border and bottom line stay visible around it.
			__result.OLAPGridSettings.MouseOverCellLevel.Decreases = new System.Windows.Forms.Padding(1, 0, 1, 2);
			__result.OLAPGridSettings.MouseOverCellLevel.FillType = TFillType.gtToBottom;
			__result.OLAPGridSettings.MouseOverCellLevel.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			// Alpha-0 text colour on the hover groups suggests the hover style only paints the
			// background and keeps the cell's own text colour. This follows from FillBackground
			// mode together with an invisible ForeColor.
			__result.OLAPGridSettings.MouseOverCellLevel.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(236, 236, 236), System.Drawing.Color.FromArgb(145, 145, 145), 
				System.Drawing.Color.FromArgb(120, 120, 120), System.Drawing.Color.FromArgb(185, 185, 185)};
			// The two middle stops are 0.5149572 − 0.5128205 = 0.0021367 apart, the same narrow
			// gap used by the captions and CellLevel. The hovered level cell therefore shows the
			// same kind of hard step, just past half height.
			__result.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new float[] {
				0F, 0.5128205F, 0.5149572F, 1F};
			// The first inner-light colour here is opaque orange (255,192,128). Unlike most light
			// colours in this theme it is visible, giving hovered level cells a warm inner edge.
			__result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(255, 192, 128), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOverCellLevel.Lines3D = new TLines3D();
			__result.OLAPGridSettings.MouseOverCellLevel.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new float[] {
				0F, 1F};
			// UseSize is set on all three grid hover groups (MouseOverCellLevel,
			// MouseOverCellMember, ViewUnderMouseData) and on the pivot drag and hover groups. The
			// generic MouseOver is the only grid group with None.
			__result.OLAPGridSettings.MouseOverCellLevel.SelectMode = TSelectMode.UseSize;
			__result.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOverCellLevel.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			__result.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect();
			// Member hover uses a symmetric three-stop gradient: 210 at both ends and 240 at
			// 0.5042735. This is the same shape as the group-cell gradient, with lighter ends (210
			// where that one has 203).
			__result.OLAPGridSettings.MouseOverCellMember.Background = System.Drawing.Color.FromArgb(245, 245, 245);
			__result.OLAPGridSettings.MouseOverCellMember.BorderColor = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPGridSettings.MouseOverCellMember.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPGridSettings.MouseOverCellMember.FillType = TFillType.gtToBottom;
			__result.OLAPGridSettings.MouseOverCellMember.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.MouseOverCellMember.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(210, 210, 210), System.Drawing.Color.FromArgb(240, 240, 240), 
				System.Drawing.Color.FromArgb(210, 210, 210)};
			__result.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new float[] {
				0F, 0.5042735F, 1F};
			// Gray (146) at alpha 80 outlines the hovered member cell faintly. The outing-light
			// colour below has alpha 0, so only the inner effect shows.
			__result.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(80, 146, 146, 146), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOverCellMember.Lines3D = new TLines3D();
			__result.OLAPGridSettings.MouseOverCellMember.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 146, 146, 146), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOverCellMember.SelectMode = TSelectMode.UseSize;
			__result.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.MouseOverCellMember.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			__result.OLAPGridSettings.SelectedColor = System.Drawing.Color.FromArgb(207, 220, 255);
			__result.OLAPGridSettings.SmoothScroll = false;
			// The hovered data cell is inset by 1 pixel on every side. It gets a soft outer
			// shadow: black at alpha 40, offset (1, 1), 2 pixels wide.
			__result.OLAPGridSettings.ViewUnderMouseData = new TSettingsSelect();
			// With Background (240,240,240), gtUsual and an alpha-0 gradient, the hovered data
			// cell gets a flat light gray. Its border (100,100,100) has no channel above 100,
			// lower than every other cell border in the grid settings.
			__result.OLAPGridSettings.ViewUnderMouseData.Background = System.Drawing.Color.FromArgb(240, 240, 240);
			__result.OLAPGridSettings.ViewUnderMouseData.BorderColor = System.Drawing.Color.FromArgb(100, 100, 100);
			__result.OLAPGridSettings.ViewUnderMouseData.Decreases = new System.Windows.Forms.Padding(1, 1, 1, 1);
			__result.OLAPGridSettings.ViewUnderMouseData.FillType = TFillType.gtUsual;
			__result.OLAPGridSettings.ViewUnderMouseData.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPGridSettings.ViewUnderMouseData.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.ViewUnderMouseData.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
			__result.OLAPGridSettings.ViewUnderMouseData.Gradient.Positions = new float[] {
				0F, 1F};
			// The inner light starts at the cell-line RGB (172,168,153) but with alpha 0. It draws
			// nothing while that alpha stays 0, and no InnerLight.WidthPixel is assigned for this
			// group.
			__result.OLAPGridSettings.ViewUnderMouseData.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 172, 168, 153), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPGridSettings.ViewUnderMouseData.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.ViewUnderMouseData.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.ViewUnderMouseData.Lines3D = new TLines3D();
			__result.OLAPGridSettings.ViewUnderMouseData.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPGridSettings.ViewUnderMouseData.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(40, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			// Offset (1, 1) shifts the outer light one pixel right and down. This makes it read as
			// a drop shadow, not an even glow.
			__result.OLAPGridSettings.ViewUnderMouseData.OutingLight.Offset = new System.Drawing.Point(1, 1);
			__result.OLAPGridSettings.ViewUnderMouseData.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.ViewUnderMouseData.OutingLight.WidthPixel = 2;
			__result.OLAPGridSettings.ViewUnderMouseData.SelectMode = TSelectMode.UseSize;
			__result.OLAPGridSettings.ViewUnderMouseData.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPGridSettings.ViewUnderMouseData.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPGridSettings.ViewUnderMouseData.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPGridSettings.ViewUnderMouseData.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// The pivot field items (hierarchy, measure, measure position) share one look: the
			// beige two-band gradient, a border of (173,166,156), and Decreases (1, 1, 2, 1) with
			// an extra pixel on the right.
			__result.OLAPPivotAppearance.PivotHierarchyItem = new TSettings();
			__result.OLAPPivotAppearance.PivotHierarchyItem.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPPivotAppearance.PivotHierarchyItem.AllowHyphernation = false;
			// The hierarchy item sets AlignLine and AllowHyphernation but not AlignText. The two
			// measure items below follow the same pattern, so text alignment in all three field
			// items stays at the TSettings constructor value.
			__result.OLAPPivotAppearance.PivotHierarchyItem.Background = System.Drawing.Color.FromArgb(236, 233, 216);
			__result.OLAPPivotAppearance.PivotHierarchyItem.BorderColor = System.Drawing.Color.FromArgb(173, 166, 156);
			__result.OLAPPivotAppearance.PivotHierarchyItem.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
			__result.OLAPPivotAppearance.PivotHierarchyItem.FillType = TFillType.gtToBottom;
			__result.OLAPPivotAppearance.PivotHierarchyItem.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPPivotAppearance.PivotHierarchyItem.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(239, 239, 239), 
				System.Drawing.Color.FromArgb(231, 227, 222), System.Drawing.Color.FromArgb(247, 243, 239)};
			__result.OLAPPivotAppearance.PivotHierarchyItem.Gradient.Positions = new float[] {
				0F, 0.4444444F, 0.4444444F, 1F};
			__result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotHierarchyItem.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotHierarchyItem.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.PivotHierarchyItem.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotHierarchyItem.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotHierarchyItem.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotHierarchyItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// PivotList is the only pivot group that sets both AlignLine and AlignText to Center
			// while using gtUsual. Its border (212,208,200) is lighter than the (173,166,156) used
			// by the field items.
			__result.OLAPPivotAppearance.PivotList = new TSettings();
			__result.OLAPPivotAppearance.PivotList.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPPivotAppearance.PivotList.AlignText = System.Drawing.StringAlignment.Center;
			__result.OLAPPivotAppearance.PivotList.Background = System.Drawing.Color.FromArgb(230, 230, 230);
			__result.OLAPPivotAppearance.PivotList.BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
			__result.OLAPPivotAppearance.PivotList.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			__result.OLAPPivotAppearance.PivotList.FillType = TFillType.gtUsual;
			__result.OLAPPivotAppearance.PivotList.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			// The pivot list text is light gray (192). Its gradient and shadow colours are all
			// transparent, so only the solid (230) background shows.
			__result.OLAPPivotAppearance.PivotList.ForeColor = System.Drawing.Color.FromArgb(192, 192, 192);
			__result.OLAPPivotAppearance.PivotList.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
			__result.OLAPPivotAppearance.PivotList.Gradient.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotList.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotList.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotList.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotList.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.PivotList.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.PivotList.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotList.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotList.OutingLight.Positions = new float[] {
				0F, 1F};
			// FromArgb(0, 0, 0, 0) has the same ARGB value as Color.Empty, but the two compare
			// unequal with ==, because Color equality also checks how the colour was made. A test
			// against Color.Empty would not match these shadow colours.
			__result.OLAPPivotAppearance.PivotList.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotList.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotList.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotList.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// PivotMeasureItem shares the hierarchy item's colours, border and Decreases. It
			// places its step at 0.4615385 to 0.4636752, a gap of 0.0021367, where the hierarchy
			// item has a hard edge at exactly 0.4444444.
			__result.OLAPPivotAppearance.PivotMeasureItem = new TSettings();
			__result.OLAPPivotAppearance.PivotMeasureItem.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPPivotAppearance.PivotMeasureItem.AllowHyphernation = false;
			__result.OLAPPivotAppearance.PivotMeasureItem.Background = System.Drawing.Color.FromArgb(236, 233, 216);
			__result.OLAPPivotAppearance.PivotMeasureItem.BorderColor = System.Drawing.Color.FromArgb(173, 166, 156);
			__result.OLAPPivotAppearance.PivotMeasureItem.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
			__result.OLAPPivotAppearance.PivotMeasureItem.FillType = TFillType.gtToBottom;
			__result.OLAPPivotAppearance.PivotMeasureItem.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPPivotAppearance.PivotMeasureItem.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(255, 255, 255), System.Drawing.Color.FromArgb(239, 239, 239), 
				System.Drawing.Color.FromArgb(231, 227, 222), System.Drawing.Color.FromArgb(247, 243, 239)};
			__result.OLAPPivotAppearance.PivotMeasureItem.Gradient.Positions = new float[] {
				0F, 0.4615385F, 0.4636752F, 1F};
			__result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotMeasureItem.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotMeasureItem.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.PivotMeasureItem.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotMeasureItem.OutingLight.Positions = new float[] {
				0F, 1F};
			// Only the two bottom corners get a 7-pixel radius. Measure items are therefore flat
			// on top and rounded below.
			__result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.LeftBottom = 7;
			// Radiuses is read, not assigned, so the fresh TSettings must already own a Radiuses
			// object. LeftTop and RightTop are not written here and keep that object's values.
			__result.OLAPPivotAppearance.PivotMeasureItem.Radiuses.RightBottom = 7;
			__result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotMeasureItem.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotMeasureItem.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// The measure-position item takes the same Background, border and Decreases as the
			// measure item. Its four stops are 253, 240, then (231,227,222) to (245,241,237), with
			// the step at 0.4807692 to 0.4829060, and it has the same bottom radii of 7.
			__result.OLAPPivotAppearance.PivotMeasurePosition = new TSettings();
			__result.OLAPPivotAppearance.PivotMeasurePosition.AlignLine = System.Drawing.StringAlignment.Center;
			__result.OLAPPivotAppearance.PivotMeasurePosition.AllowHyphernation = false;
			__result.OLAPPivotAppearance.PivotMeasurePosition.Background = System.Drawing.Color.FromArgb(236, 233, 216);
			__result.OLAPPivotAppearance.PivotMeasurePosition.BorderColor = System.Drawing.Color.FromArgb(173, 166, 156);
			__result.OLAPPivotAppearance.PivotMeasurePosition.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
			__result.OLAPPivotAppearance.PivotMeasurePosition.FillType = TFillType.gtToBottom;
			// Bold 8.25-point font with the default unit (points) and charset. It marks the
			// measure-position item out from the regular items around it.
			__result.OLAPPivotAppearance.PivotMeasurePosition.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Bold);
			__result.OLAPPivotAppearance.PivotMeasurePosition.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
			__result.OLAPPivotAppearance.PivotMeasurePosition.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(253, 253, 253), System.Drawing.Color.FromArgb(240, 240, 240), 
				System.Drawing.Color.FromArgb(231, 227, 222), System.Drawing.Color.FromArgb(245, 241, 237)};
			__result.OLAPPivotAppearance.PivotMeasurePosition.Gradient.Positions = new float[] {
				0F, 0.4807692F, 0.4829060F, 1F};
			__result.OLAPPivotAppearance.PivotMeasurePosition.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotMeasurePosition.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotMeasurePosition.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotMeasurePosition.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.PivotMeasurePosition.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.PivotMeasurePosition.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.PivotMeasurePosition.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotMeasurePosition.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotMeasurePosition.Radiuses.LeftBottom = 7;
			__result.OLAPPivotAppearance.PivotMeasurePosition.Radiuses.RightBottom = 7;
			__result.OLAPPivotAppearance.PivotMeasurePosition.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPPivotAppearance.PivotMeasurePosition.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.PivotMeasurePosition.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.PivotMeasurePosition.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// Drag-and-drop targets are highlighted while a field is dragged, and quick search in
			// the field tree is switched off.
			__result.OLAPPivotAppearance.ShowDragDropTarget = true;
			__result.OLAPPivotAppearance.TreeQuickSearch = false;
			// The drop target is reconfigured in place: transparent fill, orange border at alpha
			// 80, and an opaque orange outer colour (255,128,0).
			__result.OLAPPivotAppearance.ViewDestinationDrag.Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = System.Drawing.Color.FromArgb(80, 255, 192, 128);
			__result.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new System.Windows.Forms.Padding(0, 0, 0, 0);
			// gtToBottom is set, yet the Background and both Gradient colours have alpha 0, so the
			// fill of the drag target holds no visible colour. Only the border, the inner light
			// and Outer carry colour in this group.
			__result.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtToBottom;
			__result.OLAPPivotAppearance.ViewDestinationDrag.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
			__result.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] {
				0F, 1F};
			// Gray at alpha 110 fading to transparent over WidthPixel 10 gives the drop area a
			// wide soft inner shading.
			__result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(110, 146, 146, 146), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
			// The inner light fades from (110,146,146,146) to FromArgb(0, 255, 255, 255),
			// transparent white, not to transparent black as in most groups. Blended channel by
			// channel, the midpoint is about (55,200,200,200), lighter than the (55,73,73,73) that
			// a fade to FromArgb(0, 0, 0, 0) would give.
			__result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
			__result.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.ViewDestinationDrag.Outer = System.Drawing.Color.FromArgb(255, 128, 0);
			__result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
			__result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// ViewNearMouse is reconfigured in place. It uses the light-blue two-band gradient
			// with a hard step at 0.4230769 (both middle positions equal), and rounds its bottom
			// corners by 7 to match the measure items.
			__result.OLAPPivotAppearance.ViewNearMouse.Background = System.Drawing.Color.FromArgb(128, 128, 128);
			__result.OLAPPivotAppearance.ViewNearMouse.BorderColor = System.Drawing.Color.FromArgb(147, 190, 246);
			// ViewNearMouse uses the same Decreases (1, 1, 2, 1) as the pivot field items and the
			// same bottom radii of 7. The hover shape therefore lines up with the item under it,
			// and only the colours differ.
			__result.OLAPPivotAppearance.ViewNearMouse.Decreases = new System.Windows.Forms.Padding(1, 1, 2, 1);
			__result.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtToBottom;
			__result.OLAPPivotAppearance.ViewNearMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPPivotAppearance.ViewNearMouse.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(247, 247, 255), System.Drawing.Color.FromArgb(239, 239, 255), 
				System.Drawing.Color.FromArgb(206, 219, 255), System.Drawing.Color.FromArgb(247, 247, 255)};
			// At the hard step at 0.4230769 the colour jumps from (239,239,255) to (206,219,255).
			// Red drops by 33 and green by 20, while blue stays at 255 throughout.
			__result.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] {
				0F, 0.4230769F, 0.4230769F, 1F};
			// Alpha 0 leaves the inner light of this view invisible despite its blue RGB values.
			__result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 73, 133, 235), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.ViewNearMouse.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
			__result.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
			__result.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
			__result.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewNearMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
			// ViewSeriesUnderMouse is edited in place, like ViewNearMouse and ViewDestinationDrag.
			// Its Background has alpha 0, so the gtToBottom gradient and the (173,195,255) border
			// carry the whole highlight.
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = System.Drawing.Color.FromArgb(173, 195, 255);
			// Decreases (1, 2, 1, 0) inset the series highlight by two pixels from the top and by
			// one from each side.
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new System.Windows.Forms.Padding(1, 2, 1, 0);
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtToBottom;
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new System.Drawing.Font("Microsoft Sans Serif", (float)8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, (byte)(204));
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			// Five colours pair with five positions. The extra stop at 0.991453 holds
			// (247,247,255) through the last sliver, so the bottom edge stays light.
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(247, 247, 255), System.Drawing.Color.FromArgb(239, 239, 255), 
				System.Drawing.Color.FromArgb(206, 219, 255), System.Drawing.Color.FromArgb(247, 247, 255), 
				System.Drawing.Color.FromArgb(247, 247, 255)};
			// Between 0.4957265 and 0.991453 the colour climbs from (206,219,255) back to
			// (247,247,255). A third of the way along that span, at about 0.661, a linear blend
			// gives roughly (220,228,255).
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] {
				0F, 0.4935897F, 0.4957265F, 0.991453F, 1F};
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] {
				0F, 1F};
			// All four corners get a 4-pixel radius, so the series highlight is fully rounded,
			// unlike the bottom-only rounding of field items.
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftBottom = 4;
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.LeftTop = 4;
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightBottom = 4;
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Radiuses.RightTop = 4;
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.UseSize;
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new System.Drawing.Color[] {
				System.Drawing.Color.Empty, System.Drawing.Color.Empty};
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new System.Drawing.Point(0, 0);
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] {
				0F, 1F};
			__result.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new System.Windows.Forms.Padding(2, 2, 2, 2);
      // Runs after every assignment above, so nothing in this method overwrites what
      // SetSelectAndFocused applies. If more settings are added, put them before this call to keep
      // that order.
      SetSelectAndFocused(__result);
      // A new object is built on every call, so two calls yield two independent theme objects,
      // each with its own Fonts, arrays and TLines3D instances. No instance is shared between the
      // returned settings.
      return __result;
		}
	}
}
