/*
 * Builds one complete blue-toned appearance for the grid control. It creates a TSettingsFull for
 * the factory's Grid and assigns fonts, colours, gradients, paddings and corner radii to every
 * visual part of its control, dock, grid and pivot groups. It then passes the finished object to
 * SetSelectAndFocused and returns it as a TSettingsAll. Most parts get a freshly constructed
 * settings object through an object initializer, which replaces whatever the constructor put
 * there. The hover, drag and under-mouse parts are instead edited member by member on objects
 * FSettings already holds, so any member they leave unset keeps its constructor value. The only
 * outside inputs are the Grid reference and, for the control-settings parts, the Windows system
 * colours.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.Drawing.Imaging;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
  internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, IDisposable
  {
    #region DesignerSettings
    
    /// <summary>
    /// MethodImplOptions.NoInlining stops the JIT from inlining this method into its callers, so it
    /// always runs as a separate frame. The body is straight-line code with no branches, loops or
    /// reads of mutable state other than Grid and the system colours. Every call therefore produces
    /// the same values in a new object, and the assignments run strictly in the order written.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    private TSettingsAll CreateSettingsBlueDesigner()
    {
      // FSettings starts as whatever the TSettingsFull constructor builds for Grid, and every
      // later line either overwrites one of its parts or edits a part it already contains. The
      // member-by-member regions such as ViewToolItemUnderMouse, MouseOverView and MouseOver
      // dereference existing sub-objects, for example
      // FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Background. They therefore depend on
      // this constructor having created those sub-objects; a null there would throw
      // NullReferenceException before any of them were assigned.
      TSettingsFull FSettings = new TSettingsFull(Grid);
      //--------------- DockSettings -----------------/
      #region OLAPControlSettings.AdditionalButtonHide
      FSettings.OLAPControlSettings.AdditionalButtonHide = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.AdditionalButtonShow
      // Gradient, InnerLight, OutingLight and Shadow are written as nested initializers without
      // new. C# therefore assigns Colors, Positions and Offset on the objects the fresh TSettings
      // already exposes through those properties, rather than replacing those objects. Lines3D, by
      // contrast, receives a brand-new TLines3D whose empty braces set nothing, leaving it in its
      // default state. This block uses exactly the values of the AdditionalButtonHide block above,
      // but it builds its own TSettings, Font and arrays.
      FSettings.OLAPControlSettings.AdditionalButtonShow = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.Control
      // Background, BorderColor and ForeColor read SystemColors instead of fixed RGB numbers.
      // These values are tied to the Windows colour settings, so the control parts follow the
      // user's colour scheme, unlike the dock, grid and pivot parts further down, which all use
      // literal FromArgb values. Apart from that, the Control part carries the same settings as
      // the two additional-button parts.
      FSettings.OLAPControlSettings.Control = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.MenuToolButton
      // FillType = 0 works because C# lets the literal zero convert implicitly to any enum type.
      // It therefore selects whichever TFillType member has the underlying value zero. The
      // TrackBarSlider block further down names gtToBottom explicitly instead, which is the only
      // fill-type difference among the OLAPControlSettings parts created with new.
      FSettings.OLAPControlSettings.MenuToolButton = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.MenuToolDropDown
      // Both gradient colours here are Color.Transparent, which has alpha 0, so the gradient adds
      // nothing visible whatever direction it is drawn in. The inner-light, outer-light and shadow
      // pairs use Color.Empty, which is a different Color value: Empty reports IsEmpty as true and
      // carries no name, while Transparent is a named known colour. Code that compares colours
      // with == or checks IsEmpty will therefore treat the two differently.
      FSettings.OLAPControlSettings.MenuToolDropDown = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.MenuToolItem
      // The Padding constructor takes left, top, right and bottom in that order. Decreases is zero
      // on every side here, and TextGap is 2 on every side. For Padding(2, 2, 2, 2), the
      // Horizontal and Vertical properties each total 4, which are the sums Padding reports for
      // the two axes.
      FSettings.OLAPControlSettings.MenuToolItem = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.MenuToolItemForImage
      // The Font arguments are the family, a size of 8.25, the style, GraphicsUnit.Point (which
      // makes 8.25 a point size) and 204 as the GDI character-set byte. Each block calls new Font
      // itself, so every part holds its own Font object, and each of those wraps a native GDI+
      // font. Changing the font of one part here therefore never changes it for another.
      FSettings.OLAPControlSettings.MenuToolItemForImage = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.MenuToolStrip
      // The arrays are declared with explicit lengths, new Color[2] and new float[2]. The compiler
      // rejects an initializer whose element count differs from the stated length, so adding a
      // gradient stop means changing both the length and the list. Throughout this method, every
      // Positions array has the same length as its Colors array, and each starts at 0 and ends at
      // 1.
      FSettings.OLAPControlSettings.MenuToolStrip = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.TrackBar
      // TrackBar keeps the plain system-colour look shared by the menu and button parts above. The
      // slider that follows is the part that differs.
      FSettings.OLAPControlSettings.TrackBar = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.SystemColors.ActiveBorder,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = 0,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.TrackBarSlider
      // The slider is the only OLAPControlSettings part with a visible gradient. It fills
      // gtToBottom from LightBlue at position 0 to DarkBlue at position 1, and its border is
      // DarkBlue too, so the border matches the colour at the far end of the gradient.
      FSettings.OLAPControlSettings.TrackBarSlider = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.SystemColors.Control,
		BorderColor = System.Drawing.Color.DarkBlue,
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.SystemColors.WindowText,
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.LightBlue, System.Drawing.Color.DarkBlue},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.Transparent,
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPControlSettings.ViewToolItemUnderMouse
      // ViewToolItemUnderMouse is not replaced but edited on the object FSettings already holds.
      // Any member not named in this region keeps the value the TSettingsFull constructor gave it.
      // Every colour set in this region has alpha 0: Transparent for the fill, border, text and
      // outer colour, and Empty for the light and shadow pairs.
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Background = System.Drawing.Color.Transparent;
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = System.Drawing.Color.Transparent;
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0, 0, 0, 0);
      // The fill type is gtToBottom, but both gradient stops below are Transparent, so the
      // direction makes no visible difference with these values.
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtToBottom;
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = System.Drawing.Color.Transparent;
      // Colors and Positions are assigned as whole new arrays rather than edited in place. The
      // gradient object therefore ends up with exactly two stops, whatever length its arrays had
      // before.
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[2] {System.Drawing.Color.Transparent, System.Drawing.Color.Transparent};
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[2] {0, 1};
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[2] {0, 1};
      // This replaces Lines3D with a default TLines3D; the empty braces set no members.
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Outer = System.Drawing.Color.Transparent;
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[2] {0, 1};
      // SelectMode is set only in the member-by-member regions, never in the blocks created with
      // new. This region, MouseOverView and MouseOver use None. MouseOverCellLevel,
      // MouseOverCellMember, ViewUnderMouseData and the three pivot drag and hover regions use
      // UseSize.
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.None;
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[2] {0, 1};
      // The text gap is 2 pixels on each side, the same as every other part in this method except
      // the pane captions, which use (3, 2, 3, 0).
      FSettings.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      #region OLAPDockSettings.DocActive
      // From here on the colours are fixed numbers. Three-argument Color.FromArgb gives alpha 255,
      // so (255, 255, 255) is opaque white. The four-argument form puts alpha first, so Outer's
      // (0, 255, 255, 255) is fully transparent white, and the light colours (0, 0, 0, 0) are
      // transparent black. Both differ from the Color.Empty used for Shadow. Decreases (2, 4, 2,
      // 0) reads left 2, top 4, right 2 and bottom 0.
      FSettings.OLAPDockSettings.DocActive = new SydeMex.Common.TDockPanelDocSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Center,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(158, 182, 206),
		Decreases = new Padding(2, 4, 2, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.DocInactive
      // Every value here matches DocActive, so active and inactive documents look alike under
      // these settings. Because each block builds its own TDockPanelDocSettings, a later edit to
      // one of them does not reach the other.
      FSettings.OLAPDockSettings.DocInactive = new SydeMex.Common.TDockPanelDocSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Center,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(158, 182, 206),
		Decreases = new Padding(2, 4, 2, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.FloatWindow
      // The floating window is a plain TSettings with no decreases. It uses the gradient pair
      // (249, 252, 253) to (211, 220, 233), which recurs in the document, main-background, strip,
      // splitter and inactive-tab parts.
      FSettings.OLAPDockSettings.FloatWindow = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(158, 182, 206),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.MainBack
      // MainBack's Background, (211, 220, 233), is the same as the end colour of its own gradient.
      // Wherever the solid background shows, it continues the gradient's final tone without a
      // visible seam.
      FSettings.OLAPDockSettings.MainBack = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.Color.FromArgb(211, 220, 233),
		BorderColor = System.Drawing.Color.FromArgb(158, 182, 206),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.MouseOverView
      // MouseOverView is edited in place like ViewToolItemUnderMouse. Its opaque background (236,
      // 233, 216) and border (212, 208, 200) are its only visible colours, because both gradient
      // stops have alpha 0 and the fill type is gtUsual.
      FSettings.OLAPDockSettings.MouseOverView.Background = System.Drawing.Color.FromArgb(236, 233, 216);
      FSettings.OLAPDockSettings.MouseOverView.BorderColor = System.Drawing.Color.FromArgb(212, 208, 200);
      FSettings.OLAPDockSettings.MouseOverView.Decreases = new Padding(0, 0, 0, 0);
      FSettings.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
      FSettings.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPDockSettings.MouseOverView.ForeColor = System.Drawing.Color.FromArgb(0, 0, 0);
      FSettings.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
      FSettings.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[2] {0, 1};
      FSettings.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[2] {0, 1};
      // This gives the part a fresh default TLines3D; no members are set.
      FSettings.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPDockSettings.MouseOverView.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[2] {0, 1};
      // MouseOverView uses SelectMode None, the same as the other dock and control hover regions.
      FSettings.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
      FSettings.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPDockSettings.MouseOverView.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      #region OLAPDockSettings.PaneCaptionActive
      // Caption settings carry LeftPadding, RightPadding, TopPadding and BottomPadding in addition
      // to TextGap and Decreases. AlignText = 0 is StringAlignment.Near, because Near is the zero
      // member of that enum. The four-stop gradient has middle stops at 0.5042735 and 0.5064102,
      // about 0.0021 apart. On a 20-pixel fill those fall at roughly 10.09 and 10.13 pixels, so
      // the colour changes from (255, 213, 170) to (255, 184, 113) within a fraction of a pixel.
      FSettings.OLAPDockSettings.PaneCaptionActive = new SydeMex.Common.TDockPanelCaptionSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = 0,
		Background = System.Drawing.Color.FromArgb(147, 181, 231),
		BorderColor = System.Drawing.Color.FromArgb(255, 192, 128),
		BottomPadding = 0,
		Decreases = new Padding(0, 0, 1, 1),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(64, 64, 64),
		Gradient =
		{
			Colors = new Color[4] {System.Drawing.Color.FromArgb(255, 250, 236), System.Drawing.Color.FromArgb(255, 213, 170), System.Drawing.Color.FromArgb(255, 184, 113), System.Drawing.Color.FromArgb(255, 205, 155)},
			Positions = new float[4] {0, 0.5042735f, 0.5064102f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		LeftPadding = 3,
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		RightPadding = 3,
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(3, 2, 3, 0),
		TopPadding = 2,
      };
      #endregion
      #region OLAPDockSettings.PaneCaptionInactive
      // The inactive caption uses five stops, at 0, 0.4850427, 0.4914530, 0.9914530 and 1. On a
      // 24-pixel fill these land near 0, 11.6, 11.8, 23.8 and 24. That gives a sharp change just
      // below the middle and a last step to (0, 84, 227) in the final fifth of a pixel. The text
      // colour is opaque white, against dark blue stops.
      FSettings.OLAPDockSettings.PaneCaptionInactive = new SydeMex.Common.TDockPanelCaptionSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = 0,
		Background = System.Drawing.Color.FromArgb(236, 233, 216),
		BorderColor = System.Drawing.Color.FromArgb(66, 80, 163),
		BottomPadding = 0,
		Decreases = new Padding(0, 0, 1, 1),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(255, 255, 255),
		Gradient =
		{
			Colors = new Color[5] {System.Drawing.Color.FromArgb(223, 231, 244), System.Drawing.Color.FromArgb(73, 133, 235), System.Drawing.Color.FromArgb(0, 84, 227), System.Drawing.Color.FromArgb(73, 133, 235), System.Drawing.Color.FromArgb(0, 84, 227)},
			Positions = new float[5] {0, 0.4850427f, 0.4914530f, 0.9914530f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		LeftPadding = 3,
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		RightPadding = 3,
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(3, 2, 3, 0),
		TopPadding = 2,
      };
      #endregion
      #region OLAPDockSettings.PaneStrip
      // The strip uses gtUsual while still defining a gradient, the same pair used by the
      // surrounding dock parts. Its border, (246, 246, 246), is a near-white opaque grey rather
      // than the (158, 182, 206) border of the neighbouring parts.
      FSettings.OLAPDockSettings.PaneStrip = new SydeMex.Common.TDockPanelStripSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Center,
		Background = System.Drawing.Color.FromArgb(211, 220, 233),
		BorderColor = System.Drawing.Color.FromArgb(246, 246, 246),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtUsual,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.Splitter
      // The splitter has the same values as MainBack: background (211, 220, 233), the recurring
      // gradient pair and border (158, 182, 206).
      FSettings.OLAPDockSettings.Splitter = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.Color.FromArgb(211, 220, 233),
		BorderColor = System.Drawing.Color.FromArgb(158, 182, 206),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.TabActive
      // Decreases (0, -1, 1, 3) has a negative top value, which the Padding struct accepts.
      // Radiuses is a nested initializer, so only LeftBottom and RightBottom are set to 3, and the
      // other corners keep whatever value the new TDockPanelTabSettings gave them. The gradient
      // runs from (255, 192, 128) to (255, 238, 194).
      FSettings.OLAPDockSettings.TabActive = new SydeMex.Common.TDockPanelTabSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Center,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(106, 140, 203),
		Decreases = new Padding(0, -1, 1, 3),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(255, 192, 128), System.Drawing.Color.FromArgb(255, 238, 194)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Radiuses =
		{
			LeftBottom = 3,
			RightBottom = 3,
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.TabInactive
      // The inactive tab uses the same colour, (211, 220, 233), for both background and border, so
      // the border does not stand out from the fill. Compared with the active tab, Decreases
      // changes from (0, -1, 1, 3) to (0, 2, 1, 5), which raises top by 3 and bottom by 2. No
      // Radiuses are set here, so the corners keep their constructor values.
      FSettings.OLAPDockSettings.TabInactive = new SydeMex.Common.TDockPanelTabSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Center,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(211, 220, 233),
		BorderColor = System.Drawing.Color.FromArgb(211, 220, 233),
		Decreases = new Padding(0, 2, 1, 5),
		FillType = TFillType.gtUsual,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPDockSettings.ToolButton
      // This font is Tahoma at 11 in GraphicsUnit.World, not points, and it is built without a
      // character-set argument, unlike the Microsoft Sans Serif fonts. The three-stop gradient
      // places its middle colour at 0.6346154. The radius is set on LeftTop and RightTop, whereas
      // the tab parts round their bottom corners instead.
      FSettings.OLAPDockSettings.ToolButton = new SydeMex.Common.TDockPanelHideButtonSettings()
      {
        Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(106, 140, 203),
		Decreases = new Padding(1, 1, 1, 2),
		FillType = TFillType.gtToBottom,
		Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[3] {System.Drawing.Color.FromArgb(240, 242, 255), System.Drawing.Color.FromArgb(184, 210, 239), System.Drawing.Color.FromArgb(196, 218, 242)},
			Positions = new float[3] {0, 0.6346154f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Radiuses =
		{
			LeftTop = 3,
			RightTop = 3,
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      //---------------- GridSettings ---------------/
      FSettings.OLAPGridSettings.AutoScrollBars = true;
      // AutoScrollBars has just been switched on. The grid's own background is opaque (146, 182,
      // 243).
      FSettings.OLAPGridSettings.Background = System.Drawing.Color.FromArgb(146, 182, 243);
      // The grid border colour has alpha 0, so it is fully transparent.
      FSettings.OLAPGridSettings.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      #region OLAPGridSettings.CellData
      // AlignText Far puts data text at the far end of the line, which is the right edge for
      // left-to-right text, and AlignLine centres it across the line. FillType gtUsual is paired
      // with a blue gradient. The border, (172, 168, 153), is the same value LineColor receives
      // further down.
      FSettings.OLAPGridSettings.CellData = new SydeMex.Common.TSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Far,
		Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(172, 168, 153),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtUsual,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(61, 149, 255), System.Drawing.Color.FromArgb(157, 185, 235)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPGridSettings.CellDataTotal
      // Total data cells copy CellData except for two values: the background (217, 232, 253) and
      // the slightly lighter border (192, 188, 180).
      FSettings.OLAPGridSettings.CellDataTotal = new SydeMex.Common.TSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Far,
		Background = System.Drawing.Color.FromArgb(217, 232, 253),
		BorderColor = System.Drawing.Color.FromArgb(192, 188, 180),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtUsual,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(61, 149, 255), System.Drawing.Color.FromArgb(157, 185, 235)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPGridSettings.CellGroupSettings
      // The first two gradient stops share (255, 238, 194), at 0 and 0.08547009. This leaves a
      // flat band before the blend to (147, 182, 231) begins. On a 40-pixel fill the band is about
      // 3.4 pixels. InnerLight has WidthPixel 8, and the alpha of its first colour is 0.
      FSettings.OLAPGridSettings.CellGroupSettings = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(100, 120, 155),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[3] {System.Drawing.Color.FromArgb(255, 238, 194), System.Drawing.Color.FromArgb(255, 238, 194), System.Drawing.Color.FromArgb(147, 182, 231)},
			Positions = new float[3] {0, 0.08547009f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 109, 157, 239), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
			WidthPixel = 8,
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPGridSettings.CellLevel
      // The three-argument Font constructor uses GraphicsUnit.Point and no explicit character set,
      // giving a 9-point bold font. Decreases (1, 1, 0, 1) leaves the right side at zero.
      // InnerLight starts at alpha 150 white, which is 150/255, about 59 percent opacity, over a
      // width of 1 pixel. The middle gradient stops, at 0.4743590 and 0.4786325, are about 0.0043
      // apart.
      FSettings.OLAPGridSettings.CellLevel = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(86, 120, 183),
		Decreases = new Padding(1, 1, 0, 1),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[4] {System.Drawing.Color.FromArgb(234, 239, 247), System.Drawing.Color.FromArgb(198, 213, 232), System.Drawing.Color.FromArgb(141, 172, 209), System.Drawing.Color.FromArgb(193, 209, 230)},
			Positions = new float[4] {0, 0.4743590f, 0.4786325f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(150, 255, 255, 255), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
			WidthPixel = 1,
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPGridSettings.CellMember
      // Member cells use gtUsual with background (245, 250, 255) and border (147, 181, 231),
      // together with the recurring light gradient pair.
      FSettings.OLAPGridSettings.CellMember = new SydeMex.Common.TSettings()
      {
        Background = System.Drawing.Color.FromArgb(245, 250, 255),
		BorderColor = System.Drawing.Color.FromArgb(147, 181, 231),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtUsual,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(249, 252, 253), System.Drawing.Color.FromArgb(211, 220, 233)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPGridSettings.CellMemberTotal
      // Unlike CellData and CellDataTotal, this block sets no AlignLine, so the new TSettings
      // keeps its default for that member. AlignText is Far. InnerLight starts at alpha 10, about
      // 4 percent, in (0, 84, 227), and fades to transparent over 7 pixels. The gradient runs from
      // (147, 181, 231) to (227, 239, 255).
      FSettings.OLAPGridSettings.CellMemberTotal = new SydeMex.Common.TSettings()
      {
        AlignText = StringAlignment.Far,
		Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(158, 182, 206),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(147, 181, 231), System.Drawing.Color.FromArgb(227, 239, 255)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(10, 0, 84, 227), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
			WidthPixel = 7,
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      // The drag, focus-boundary and line colours all use the three-argument FromArgb, so each of
      // them is fully opaque.
      FSettings.OLAPGridSettings.DragColor = System.Drawing.Color.FromArgb(0, 0, 255);
      FSettings.OLAPGridSettings.FocusedBoundColor = System.Drawing.Color.FromArgb(0, 0, 0);
      // LineColor equals CellData.BorderColor, (172, 168, 153), so grid lines and data-cell
      // borders share one colour. Changing only one of them would make the two differ.
      FSettings.OLAPGridSettings.LineColor = System.Drawing.Color.FromArgb(172, 168, 153);
      #region OLAPGridSettings.MouseOver
      // MouseOver is edited in place. Every colour in this region has alpha 0, including the
      // background, border, text, gradient, lights and outer colour, and SelectMode is None. As a
      // result, these values add no visible colour of their own.
      FSettings.OLAPGridSettings.MouseOver.Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOver.BorderColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOver.Decreases = new Padding(0, 0, 0, 0);
      FSettings.OLAPGridSettings.MouseOver.FillType = TFillType.gtUsual;
      FSettings.OLAPGridSettings.MouseOver.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPGridSettings.MouseOver.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOver.Gradient.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
      FSettings.OLAPGridSettings.MouseOver.Gradient.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOver.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.MouseOver.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOver.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOver.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPGridSettings.MouseOver.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOver.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.MouseOver.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOver.OutingLight.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOver.SelectMode = TSelectMode.None;
      FSettings.OLAPGridSettings.MouseOver.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPGridSettings.MouseOver.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOver.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOver.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      #region OLAPGridSettings.MouseOverCellLevel
      // AllowHyphernation is set here, although CellLevel's block does not set it. The background
      // (100, 0, 100, 255) is blue at alpha 100, about 39 percent opacity. Decreases (1, 1, 0, 1)
      // and the border (86, 120, 183) match CellLevel, so this style changes fill and text colour
      // but keeps the same insets and border.
      FSettings.OLAPGridSettings.MouseOverCellLevel.AllowHyphernation = false;
      FSettings.OLAPGridSettings.MouseOverCellLevel.Background = System.Drawing.Color.FromArgb(100, 0, 100, 255);
      FSettings.OLAPGridSettings.MouseOverCellLevel.BorderColor = System.Drawing.Color.FromArgb(86, 120, 183);
      FSettings.OLAPGridSettings.MouseOverCellLevel.Decreases = new Padding(1, 1, 0, 1);
      FSettings.OLAPGridSettings.MouseOverCellLevel.FillType = TFillType.gtToBottom;
      FSettings.OLAPGridSettings.MouseOverCellLevel.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPGridSettings.MouseOverCellLevel.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      // The middle stops sit at 0.5021368 and 0.5042735, about 0.0021 apart. That makes an almost
      // hard edge from (115, 148, 190) to (72, 110, 155) just past the middle.
      FSettings.OLAPGridSettings.MouseOverCellLevel.Gradient.Colors = new Color[4] {System.Drawing.Color.FromArgb(228, 235, 245), System.Drawing.Color.FromArgb(115, 148, 190), System.Drawing.Color.FromArgb(72, 110, 155), System.Drawing.Color.FromArgb(129, 162, 200)};
      FSettings.OLAPGridSettings.MouseOverCellLevel.Gradient.Positions = new float[4] {0, 0.5021368f, 0.5042735f, 1};
      // The inner light starts as black at alpha 80, about 31 percent, and fades to transparent.
      FSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(80, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOverCellLevel.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOverCellLevel.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPGridSettings.MouseOverCellLevel.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOverCellLevel.OutingLight.Positions = new float[2] {0, 1};
      // SelectMode UseSize is shared with the other grid-cell hover regions and the pivot regions.
      FSettings.OLAPGridSettings.MouseOverCellLevel.SelectMode = TSelectMode.UseSize;
      FSettings.OLAPGridSettings.MouseOverCellLevel.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPGridSettings.MouseOverCellLevel.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOverCellLevel.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOverCellLevel.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      #region OLAPGridSettings.MouseOverCellMember
      // The gradient begins and ends with (154, 184, 233), with the lighter (188, 209, 242) at
      // 0.5021368. The fill therefore brightens toward the middle and returns to the starting
      // tone. The background is opaque (245, 245, 245), and the border is (117, 151, 211).
      FSettings.OLAPGridSettings.MouseOverCellMember.Background = System.Drawing.Color.FromArgb(245, 245, 245);
      FSettings.OLAPGridSettings.MouseOverCellMember.BorderColor = System.Drawing.Color.FromArgb(117, 151, 211);
      FSettings.OLAPGridSettings.MouseOverCellMember.Decreases = new Padding(0, 0, 0, 0);
      FSettings.OLAPGridSettings.MouseOverCellMember.FillType = TFillType.gtToBottom;
      FSettings.OLAPGridSettings.MouseOverCellMember.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPGridSettings.MouseOverCellMember.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOverCellMember.Gradient.Colors = new Color[3] {System.Drawing.Color.FromArgb(154, 184, 233), System.Drawing.Color.FromArgb(188, 209, 242), System.Drawing.Color.FromArgb(154, 184, 233)};
      FSettings.OLAPGridSettings.MouseOverCellMember.Gradient.Positions = new float[3] {0, 0.5021368f, 1};
      // The inner light starts as grey (146, 146, 146) at alpha 80, about 31 percent. The outer
      // light set below uses the same grey at alpha 0.
      FSettings.OLAPGridSettings.MouseOverCellMember.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(80, 146, 146, 146), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.MouseOverCellMember.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOverCellMember.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOverCellMember.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPGridSettings.MouseOverCellMember.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.MouseOverCellMember.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 146, 146, 146), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.MouseOverCellMember.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOverCellMember.OutingLight.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOverCellMember.SelectMode = TSelectMode.UseSize;
      FSettings.OLAPGridSettings.MouseOverCellMember.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPGridSettings.MouseOverCellMember.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.MouseOverCellMember.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.MouseOverCellMember.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      // The selection colour is opaque (255, 221, 163), and smooth scrolling is switched off on
      // the next line.
      FSettings.OLAPGridSettings.SelectedColor = System.Drawing.Color.FromArgb(255, 221, 163);
      FSettings.OLAPGridSettings.SmoothScroll = false;
      #region OLAPGridSettings.ViewUnderMouseData
      // ViewUnderMouseData insets 1 pixel on every side. It has an opaque background (137, 193,
      // 255) and a dark border (39, 78, 122), but a fully transparent gradient under gtUsual. Both
      // its inner and outer lights begin at alpha 0.
      FSettings.OLAPGridSettings.ViewUnderMouseData.Background = System.Drawing.Color.FromArgb(137, 193, 255);
      FSettings.OLAPGridSettings.ViewUnderMouseData.BorderColor = System.Drawing.Color.FromArgb(39, 78, 122);
      FSettings.OLAPGridSettings.ViewUnderMouseData.Decreases = new Padding(1, 1, 1, 1);
      FSettings.OLAPGridSettings.ViewUnderMouseData.FillType = TFillType.gtUsual;
      FSettings.OLAPGridSettings.ViewUnderMouseData.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPGridSettings.ViewUnderMouseData.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.ViewUnderMouseData.Gradient.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
      FSettings.OLAPGridSettings.ViewUnderMouseData.Gradient.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.ViewUnderMouseData.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 172, 168, 153), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.ViewUnderMouseData.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.ViewUnderMouseData.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.ViewUnderMouseData.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPGridSettings.ViewUnderMouseData.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPGridSettings.ViewUnderMouseData.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 73, 73, 73), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPGridSettings.ViewUnderMouseData.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.ViewUnderMouseData.OutingLight.Positions = new float[2] {0, 1};
      // SelectMode UseSize, as for the other grid hover regions.
      FSettings.OLAPGridSettings.ViewUnderMouseData.SelectMode = TSelectMode.UseSize;
      FSettings.OLAPGridSettings.ViewUnderMouseData.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPGridSettings.ViewUnderMouseData.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPGridSettings.ViewUnderMouseData.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPGridSettings.ViewUnderMouseData.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      //---------------- PivotAppearance ---------------/
      #region OLAPPivotAppearance.PivotHierarchyItem
      FSettings.OLAPPivotAppearance.PivotHierarchyItem = new SydeMex.Common.TSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = 0,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(236, 233, 216),
		BorderColor = System.Drawing.Color.FromArgb(106, 140, 203),
		Decreases = new Padding(1, 1, 2, 1),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[4] {System.Drawing.Color.FromArgb(240, 242, 255), System.Drawing.Color.FromArgb(184, 210, 239), System.Drawing.Color.FromArgb(147, 187, 255), System.Drawing.Color.FromArgb(196, 218, 242)},
			Positions = new float[4] {0, 0.4743590f, 0.4764957f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPPivotAppearance.PivotList
      // The list part, like the hierarchy-item block above it, gets a new TSettings. Its text is
      // mid grey (128, 128, 128) and its gradient is fully transparent. Its Shadow pair is
      // FromArgb(0, 0, 0, 0) rather than the Color.Empty used by every other Shadow in this
      // method, so IsEmpty is false for these two colours.
      FSettings.OLAPPivotAppearance.PivotList = new SydeMex.Common.TSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = StringAlignment.Center,
		Background = System.Drawing.Color.FromArgb(255, 255, 255),
		BorderColor = System.Drawing.Color.FromArgb(212, 208, 200),
		Decreases = new Padding(0, 0, 0, 0),
		FillType = TFillType.gtUsual,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(128, 128, 128),
		Gradient =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)},
			Positions = new float[2] {0, 1}
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPPivotAppearance.PivotMeasureItem
      // The measure item shares Decreases (1, 1, 2, 1), the border (106, 140, 203) and the
      // background (236, 233, 216) with the hierarchy item. In addition, it rounds LeftBottom and
      // RightBottom with radius 7. Its middle gradient stops, at 0.4764957 and 0.4807692, are
      // about 0.0043 apart.
      FSettings.OLAPPivotAppearance.PivotMeasureItem = new SydeMex.Common.TSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = 0,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(236, 233, 216),
		BorderColor = System.Drawing.Color.FromArgb(106, 140, 203),
		Decreases = new Padding(1, 1, 2, 1),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[4] {System.Drawing.Color.FromArgb(247, 247, 255), System.Drawing.Color.FromArgb(184, 210, 239), System.Drawing.Color.FromArgb(147, 187, 231), System.Drawing.Color.FromArgb(186, 211, 239)},
			Positions = new float[4] {0, 0.4764957f, 0.4807692f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Radiuses =
		{
			LeftBottom = 7,
			RightBottom = 7,
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      #region OLAPPivotAppearance.PivotMeasurePosition
      // The two middle Positions are identical, both 0.4957265. The gradient therefore has a
      // zero-width step there, jumping straight from (186, 211, 240) to (149, 188, 254). The font
      // is 8.25-point bold through the three-argument constructor, with no character set given.
      FSettings.OLAPPivotAppearance.PivotMeasurePosition = new SydeMex.Common.TSettings()
      {
        AlignLine = StringAlignment.Center,
		AlignText = 0,
		AllowHyphernation = false,
		Background = System.Drawing.Color.FromArgb(236, 233, 216),
		BorderColor = System.Drawing.Color.FromArgb(106, 140, 203),
		Decreases = new Padding(1, 1, 2, 1),
		FillType = TFillType.gtToBottom,
		Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold),
		ForeColor = System.Drawing.Color.FromArgb(0, 0, 0),
		Gradient =
		{
			Colors = new Color[4] {System.Drawing.Color.FromArgb(235, 239, 253), System.Drawing.Color.FromArgb(186, 211, 240), System.Drawing.Color.FromArgb(149, 188, 254), System.Drawing.Color.FromArgb(188, 213, 244)},
			Positions = new float[4] {0, 0.4957265f, 0.4957265f, 1},
		},
		InnerLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Lines3D = new TLines3D()
		{
		},
		Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255),
		OutingLight =
		{
			Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		Radiuses =
		{
			LeftBottom = 7,
			RightBottom = 7,
		},
		Shadow =
		{
			Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty},
			Offset = new Point(0, 0),
			Positions = new float[2] {0, 1},
		},
		TextGap = new Padding(2, 2, 2, 2),
      };
      #endregion
      // Two plain pivot flags: the drag-and-drop target display is on, and, on the next line, tree
      // quick search is off.
      FSettings.OLAPPivotAppearance.ShowDragDropTarget = true;
      FSettings.OLAPPivotAppearance.TreeQuickSearch = false;
      #region OLAPPivotAppearance.ViewDestinationDrag
      // ViewDestinationDrag has a transparent background, gradient and text colour. Its border is
      // (255, 192, 128) at alpha 80, about 31 percent. Its Outer, (255, 128, 0), is the only
      // opaque Outer in this method; every other part sets Outer to alpha 0.
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Background = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = System.Drawing.Color.FromArgb(80, 255, 192, 128);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(0, 0, 0, 0);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtUsual;
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 255, 255, 255), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[2] {0, 1};
      // The inner light fades from blue at alpha 100, about 39 percent, to transparent white. Its
      // width is set to 10 pixels two lines below.
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(100, 0, 84, 227), System.Drawing.Color.FromArgb(0, 255, 255, 255)};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 10;
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Outer = System.Drawing.Color.FromArgb(255, 128, 0);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      #region OLAPPivotAppearance.ViewNearMouse
      // ViewNearMouse has an opaque grey background, (128, 128, 128), and a fully transparent text
      // colour. It uses the same Decreases, (1, 1, 2, 1), as the pivot item parts.
      FSettings.OLAPPivotAppearance.ViewNearMouse.Background = System.Drawing.Color.FromArgb(128, 128, 128);
      FSettings.OLAPPivotAppearance.ViewNearMouse.BorderColor = System.Drawing.Color.FromArgb(196, 173, 124);
      FSettings.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 2, 1);
      FSettings.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtToBottom;
      FSettings.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPPivotAppearance.ViewNearMouse.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[4] {System.Drawing.Color.FromArgb(255, 248, 240), System.Drawing.Color.FromArgb(255, 230, 202), System.Drawing.Color.FromArgb(255, 201, 147), System.Drawing.Color.FromArgb(255, 230, 202)};
      // The middle stops sit at 0.4658120 and 0.4679487, about 0.0021 apart, giving a near-hard
      // change from (255, 230, 202) to (255, 201, 147).
      FSettings.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[4] {0, 0.4658120f, 0.4679487f, 1};
      FSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 73, 133, 235), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPPivotAppearance.ViewNearMouse.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[2] {0, 1};
      // These two lines set the bottom corners on the Radiuses object the part already holds,
      // matching the radius 7 of the measure items. The top corners are left as they were.
      FSettings.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
      FSettings.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
      FSettings.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
      FSettings.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);

      #endregion
      #region OLAPPivotAppearance.ViewSeriesUnderMouse
      // The background (0, 0, 0, 0) is fully transparent. Decreases (3, 3, 3, 0) insets the left,
      // top and right sides by 3 and leaves the bottom at zero.
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = System.Drawing.Color.FromArgb(0, 0, 0, 0);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = System.Drawing.Color.FromArgb(196, 173, 124);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(3, 3, 3, 0);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtToBottom;
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[4] {System.Drawing.Color.FromArgb(255, 250, 244), System.Drawing.Color.FromArgb(255, 228, 202), System.Drawing.Color.FromArgb(255, 198, 151), System.Drawing.Color.FromArgb(255, 224, 193)};
      // The middle stops sit at 0.4316239 and 0.4337607, about 0.0021 apart, so this part's colour
      // change falls earlier than in the other pivot parts, which place theirs between about 0.466
      // and 0.496.
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[4] {0, 0.4316239f, 0.4337607f, 1};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D()
      {
      };
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = System.Drawing.Color.FromArgb(0, 255, 255, 255);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[2] {System.Drawing.Color.FromArgb(0, 0, 0, 0), System.Drawing.Color.FromArgb(0, 0, 0, 0)};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.UseSize;
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[2] {System.Drawing.Color.Empty, System.Drawing.Color.Empty};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[2] {0, 1};
      FSettings.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);
      #endregion
      // SetSelectAndFocused runs after every part has been assigned, so it receives the fully
      // populated FSettings. Any assignment moved below this call would take effect only after the
      // call had already seen the object.
      SetSelectAndFocused(FSettings);
      // Each call builds and returns a new TSettingsFull, typed as the declared TSettingsAll, so
      // two calls never share the same settings object.
      return FSettings;
    }
    #endregion
  }
}
