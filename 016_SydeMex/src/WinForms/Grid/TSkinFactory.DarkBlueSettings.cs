/*
 * Fills one TSettingsFull, bound to the factory's Grid, with a complete theme and returns it from
 * BuildSettings. The sections are written in a fixed order: the OLAP control's toolbar parts, then
 * the docking panes, tabs and captions, then the grid's cells and hover states, and last the pivot
 * list items. Most sections get a newly built settings object. The hover and drag sections are
 * edited in place on the instances the settings object already holds. SetSelectAndFocused then
 * adjusts the finished object before it is returned.
 */
using System;
using System.Drawing;
using SydeMex.Common;
using System.Runtime.CompilerServices;
using System.Windows.Forms;

namespace SydeMex.WinForms.Grid
{
	internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, IDisposable
	{
		/// <summary>
		/// NoInlining keeps the JIT from folding this method into its callers, so it always runs as
		/// its own frame.
		/// </summary>
		[MethodImpl(MethodImplOptions.NoInlining)]
		private TSettingsAll BuildSettings()
		{
			// Every section below is written into this one object, and the same instance is
			// returned. All fonts, arrays and settings objects created here are fresh per call, so
			// callers never share them with another skin.
			TSettingsFull ar = new TSettingsFull(Grid);

			// Nested forms such as "Gradient = { ... }" write into the Gradient, InnerLight,
			// OutingLight and Shadow objects the new TSettings already holds; they do not replace
			// them. TSettings must therefore create those members in its constructor, or these
			// initializers throw NullReferenceException.
			ar.OLAPControlSettings.AdditionalButtonHide = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// AdditionalButtonShow gets exactly the values of AdditionalButtonHide, so both states
			// of the button draw alike. To make them differ, edit one initializer only. The two
			// objects share nothing, not even a Font instance.
			ar.OLAPControlSettings.AdditionalButtonShow = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// Control and every toolbar section after it up to TrackBar take Background,
			// BorderColor and ForeColor from SystemColors rather than fixed ARGB literals, so they
			// follow the system colour scheme. The Font arguments are size 8.25, style, unit
			// (points) and the GDI character set given as a byte.
			ar.OLAPControlSettings.Control = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// Color.Empty has all four ARGB bytes zero, yet it does not compare equal to
			// Color.FromArgb(0, 0, 0, 0), because Color equality also checks how the value was
			// made. An equality test against Color.Empty therefore matches these light and shadow
			// stops but not the FromArgb(0, 0, 0, 0) stops used in the docking group.
			ar.OLAPControlSettings.MenuToolButton = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// Padding(2) is shorthand for Padding(2, 2, 2, 2), the gap the docking and grid
			// sections write out side by side. Padding(0) trims nothing from any edge of a toolbar
			// element.
			ar.OLAPControlSettings.MenuToolDropDown = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// Every Gradient, InnerLight, OutingLight and Shadow in this method keeps Positions
			// the same length as Colors, with the first stop at 0 and the last at 1. A colour
			// added to any of them needs a matching position, as the four-stop caption gradients
			// further down show.
			ar.OLAPControlSettings.MenuToolItem = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// MenuToolItemForImage copies MenuToolItem value for value. Each toolbar section gets
			// a fresh TLines3D from its parameterless constructor, so no section picks up line
			// settings made on another.
			ar.OLAPControlSettings.MenuToolItemForImage = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// MenuToolStrip ends a run of eight identical sections that began with
			// AdditionalButtonHide. Changing the look of one toolbar element means editing only
			// its own initializer.
			ar.OLAPControlSettings.MenuToolStrip = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// TrackBar keeps the toolbar group's SystemColors.ActiveBorder. The slider set next
			// uses the named colours Color.DarkBlue and Color.LightBlue, the only named colours in
			// the toolbar group besides Transparent and Empty.
			ar.OLAPControlSettings.TrackBar = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = SystemColors.ActiveBorder,
				Decreases = new Padding(0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// This is the only toolbar section with a vertical fill (gtToBottom) and a two-colour
			// gradient. The sections above it keep gtUsual with transparent stops.
			ar.OLAPControlSettings.TrackBarSlider = new TSettings
			{
				Background = SystemColors.Control,
				BorderColor = Color.DarkBlue,
				Decreases = new Padding(0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = SystemColors.WindowText,
				Gradient = { Colors = new Color[] { Color.LightBlue, Color.DarkBlue }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.Transparent,
				OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2)
			};
			// ViewToolItemUnderMouse is filled property by property rather than replaced, so the
			// instance that ar already holds stays in place. SelectMode is set here, which the
			// TSettings initializers above do not set.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.Transparent;
			// Colours with alpha 0 are still stored here, so later changing SelectMode or a single
			// colour on this object can make hovering visible without rewriting the other members.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.Transparent;
			// With zero Decreases, the hover look covers the same area as the tool item's own
			// section.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0);
			// gtUsual is the same fill type as the toolbar sections, so a hovered item changes no
			// fill direction.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtUsual;
			// This is the same 8.25-point regular font with character set 204 that the toolbar
			// sections use, built as a separate object that belongs to this section alone.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			// Background, border and foreground are all Color.Transparent, and SelectMode is None,
			// so hovering a tool item draws nothing extra.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.Transparent;
			// New arrays replace the gradient's colours and positions instead of being written
			// into the old ones, so arrays that existed before this call are left as they were.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent };
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] { 0F, 1F };
			// The light and shadow stops use Color.Empty, matching the toolbar sections rather
			// than the FromArgb(0, 0, 0, 0) stops of the docking and pivot groups.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty };
			// Offset (0, 0) leaves the inner light unshifted, as in every section of this theme.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
			ar.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] { 0F, 1F };
			// A fresh TLines3D replaces the one the TSettingsFull constructor attached, so no line
			// settings from that constructor carry over.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
			// Outer is Color.Transparent here. Every section in this theme sets Outer to an
			// alpha-0 colour.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.Transparent;
			// The outer light is written stop by stop on the existing OutingLight object, like
			// InnerLight above.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty };
			ar.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
			ar.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] { 0F, 1F };
			ar.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.None;
			// Shadow is changed in place as well, so its object stays the one the TSettingsFull
			// constructor created.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
			ar.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] { 0F, 1F };
			// TextGap equals that of the toolbar sections, so a hovered item keeps the same text
			// spacing.
			ar.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2);
			// DocActive and DocInactive are given identical values, so active and inactive
			// documents look the same until one of them is changed.
			ar.OLAPDockSettings.DocActive = new TDockPanelDocSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0x35, 0x43, 0x74),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(2, 4, 2, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Padding's constructor takes left, top, right, bottom, so Decreases (2, 4, 2, 0)
			// takes 4 px off the top of a document, 2 px off each side and nothing off the bottom.
			// TabActive and TabInactive instead trim the bottom.
			ar.OLAPDockSettings.DocInactive = new TDockPanelDocSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0x35, 0x43, 0x74),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(2, 4, 2, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// FloatWindow uses gtToBottom with the shared two-stop gradient, while MainBack and
			// the strip sections use gtUsual with the same stops.
			ar.OLAPDockSettings.FloatWindow = new TSettings
			{
				Background = Color.FromArgb(0xff, 0xec, 0xe9, 0xd8),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// MainBack's Background and BorderColor are the same value, so its border does not
			// stand out from the fill. DocActive, DocInactive, PaneStrip and TabInactive repeat
			// this background as their own literals.
			ar.OLAPDockSettings.MainBack = new TSettings
			{
				Background = Color.FromArgb(0xff, 0x35, 0x43, 0x74),
				BorderColor = Color.FromArgb(0xff, 0x35, 0x43, 0x74),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// MouseOverView is assigned member by member, keeping the existing instance. Its
			// gradient and outer colours have alpha 0, and SelectMode is None.
			ar.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(0xff, 0xec, 0xe9, 0xd8);
			// Only the members listed in this block are assigned. Anything else on MouseOverView,
			// such as Radiuses or AlignText, keeps the value the TSettingsFull constructor gave
			// it. BorderColor and Background match FloatWindow's.
			ar.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8);
			// This border value is also written literally into DocActive, DocInactive,
			// FloatWindow, PaneStrip and Splitter.
			ar.OLAPDockSettings.MouseOverView.Decreases = new Padding(0, 0, 0, 0);
			// Zero Decreases keeps the hover area flush with the view's edges on all four sides.
			ar.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
			// Each assignment creates a new Font object. The object that held the previous font is
			// not touched here.
			ar.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			// ForeColor is opaque with zero RGB, the same text colour as the other docking
			// sections.
			ar.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00);
			// Both gradient stops have alpha 0, so the gradient colours add nothing visible to the
			// hover look.
			ar.OLAPDockSettings.MouseOverView.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
			ar.OLAPDockSettings.MouseOverView.Gradient.Positions = new float[] { 0F, 1F };
			// The InnerLight stops are FromArgb(0, 0, 0, 0), the docking group's form of a
			// transparent stop, not Color.Empty.
			ar.OLAPDockSettings.MouseOverView.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			ar.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
			ar.OLAPDockSettings.MouseOverView.InnerLight.Positions = new float[] { 0F, 1F };
			// A fresh TLines3D again replaces the constructor's instance.
			ar.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
			// Outer has alpha 0, like every other section.
			ar.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
			ar.OLAPDockSettings.MouseOverView.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			ar.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
			ar.OLAPDockSettings.MouseOverView.OutingLight.Positions = new float[] { 0F, 1F };
			ar.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
			// Shadow alone in the docking group keeps Color.Empty stops, as in the sections above.
			ar.OLAPDockSettings.MouseOverView.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
			ar.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
			ar.OLAPDockSettings.MouseOverView.Shadow.Positions = new float[] { 0F, 1F };
			// TextGap (2, 2, 2, 2) matches the other docking sections, so text does not shift when
			// a view is hovered.
			ar.OLAPDockSettings.MouseOverView.TextGap = new Padding(2, 2, 2, 2);
			// TDockPanelCaptionSettings carries its own Left/Right/Top/BottomPadding (3, 3, 2, 0)
			// in addition to TextGap and Decreases.
			ar.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings
			{
				Background = Color.FromArgb(0xff, 0xc0, 0xc0, 0xc0),
				BorderColor = Color.FromArgb(0xff, 0xcd, 0x85, 0x3f),
				BottomPadding = 0,
				Decreases = new Padding(0, 0, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x40),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0xfc, 0xf0, 0xc7), Color.FromArgb(0xff, 0xf1, 0xbe, 0x82), Color.FromArgb(0xff, 0xec, 0xa9, 0x52), Color.FromArgb(0xff, 0xf7, 0xba, 0x7d) }, Positions = new float[] { 0F, 0.482906F, 0.5F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(150, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				LeftPadding = 3,
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				RightPadding = 3,
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(3, 2, 3, 0),
				TopPadding = 2
			};
			// The inactive caption uses the same four-stop layout, with stops at 0.4935897 and
			// 0.4957265. That is a band about 0.2% tall, which is under one pixel on typical
			// caption heights.
			ar.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings
			{
				Background = Color.FromArgb(0xff, 0xeb, 0xeb, 0xeb),
				BorderColor = Color.FromArgb(0xff, 0x80, 0x80, 0x80),
				BottomPadding = 0,
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0xc3, 0xcf, 0xff), Color.FromArgb(0xff, 0x6c, 0x78, 0xa8), Color.FromArgb(0xff, 0x55, 0x60, 0x8c), Color.FromArgb(0xff, 0x75, 0x81, 0xb2) }, Positions = new float[] { 0F, 0.4935897F, 0.4957265F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(75, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F }, WidthPixel = 7 },
				LeftPadding = 3,
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				RightPadding = 3,
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(3, 2, 3, 0),
				TopPadding = 2
			};
			// PaneStrip shares MainBack's background and the border of DocActive. It sets
			// AlignLine and AlignText to Center as the document sections do, but unlike them it
			// does not set AllowHyphernation.
			ar.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				Background = Color.FromArgb(0xff, 0x35, 0x43, 0x74),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Splitter's background is not MainBack's. It equals PivotList's Background and
			// CellLevel's ForeColor. Each is its own literal, so changing one leaves the others as
			// they are.
			ar.OLAPDockSettings.Splitter = new TSettings
			{
				Background = Color.FromArgb(0xff, 0x17, 0x25, 0x56),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Decreases (1, 0, 1, 3) trims 3 px from the bottom. Radiuses rounds only the two
			// bottom corners by 4 px, and the top corners stay square.
			ar.OLAPDockSettings.TabActive = new TDockPanelTabSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0xec, 0xe9, 0xd8),
				BorderColor = Color.FromArgb(0, 0, 0, 0x35),
				Decreases = new Padding(1, 0, 1, 3),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0xd8, 0xe4, 0xf8), Color.FromArgb(0xff, 0x35, 0x43, 0x74) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Radiuses = { LeftBottom = 4, RightBottom = 4 },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The inactive tab uses Decreases (1, 2, 1, 5): 2 px more from the top and 2 px more
			// from the bottom than the active tab. This makes it render shorter than the active
			// one.
			ar.OLAPDockSettings.TabInactive = new TDockPanelTabSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0x35, 0x43, 0x74),
				BorderColor = Color.FromArgb(0x00, 0xff, 0xff, 0xff),
				Decreases = new Padding(1, 2, 1, 5),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0xff, 0xff, 0xff),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// This is the only font here built with GraphicsUnit.World, so its 11-unit size
			// follows the Graphics transform instead of being measured in points.
			ar.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings
			{
				Background = Color.FromArgb(0xff, 0xec, 0xe9, 0xd8),
				BorderColor = Color.FromArgb(0xff, 0x80, 0x80, 0x80),
				Decreases = new Padding(1, 1, 1, 2),
				FillType = TFillType.gtToBottom,
				Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x77, 0x88, 0x99), Color.FromArgb(0xff, 0xdc, 0xdc, 0xdc) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Radiuses = { LeftTop = 3, RightTop = 3 },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Grid-level scalars are set directly on OLAPGridSettings; only the cell sections
			// below are replaced with new objects.
			ar.OLAPGridSettings.AutoScrollBars = true;
			// The grid background is the same value as PivotHierarchyItem's background, written
			// twice. Editing one does not change the other.
			ar.OLAPGridSettings.Background = Color.FromArgb(0xff, 0x97, 0xaa, 0xc8);
			// Alpha 0 makes the grid's own border invisible.
			ar.OLAPGridSettings.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
			// CellData sets AlignText to StringAlignment.Far, as CellDataTotal and CellMemberTotal
			// do, while CellMember and CellLevel leave AlignText unset. The gradient pair here is
			// also used by ViewDestinationDrag and ViewNearMouse.
			ar.OLAPGridSettings.CellData = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Far,
				Background = Color.FromArgb(0xff, 0xff, 0xff, 0xff),
				BorderColor = Color.FromArgb(0xff, 0xac, 0xa8, 0x99),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x3d, 0x95, 0xff), Color.FromArgb(0xff, 0x9d, 0xb9, 0xeb) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// CellDataTotal differs from CellData only in Background and BorderColor. Font,
			// gradient, alignment and gaps are the same, so only colour tells a total cell from a
			// plain data cell.
			ar.OLAPGridSettings.CellDataTotal = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Far,
				Background = Color.FromArgb(0xff, 0xff, 0xee, 0xc2),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x3d, 0x95, 0xff), Color.FromArgb(0xff, 0x9d, 0xb9, 0xeb) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// gtToRight runs the gradient horizontally, unlike the vertical gtToBottom sections.
			// InnerLight starts at alpha 0, so WidthPixel = 8 shows no light with these colours.
			ar.OLAPGridSettings.CellGroupSettings = new TSettings
			{
				Background = Color.FromArgb(0xff, 0xff, 0xff, 0xff),
				BorderColor = Color.FromArgb(0xff, 0x64, 0x78, 0x9b),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToRight,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x77, 0x88, 0x99), Color.FromArgb(0xff, 220, 220, 220) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 109, 0x9d, 0xef), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F }, WidthPixel = 8 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// This Font(string, float, FontStyle) overload defaults to GraphicsUnit.Point, so 9
			// here is in points like the 8.25 fonts. It does not set the 204 character set the
			// others use.
			ar.OLAPGridSettings.CellLevel = new TSettings
			{
				Background = Color.FromArgb(0xff, 0x46, 130, 180),
				BorderColor = Color.FromArgb(0xff, 100, 0x73, 170),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold),
				ForeColor = Color.FromArgb(0xff, 0x17, 0x25, 0x56),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 100, 110, 140), Color.FromArgb(0xff, 0xff, 0xff, 0xff) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// CellMember's BorderColor equals CellLevel's first gradient stop and
			// CellMemberTotal's border and last stop. CellMember keeps gtUsual and zero Decreases,
			// while CellLevel uses gtToBottom and trims 1 px from each edge.
			ar.OLAPGridSettings.CellMember = new TSettings
			{
				Background = Color.FromArgb(0xff, 70, 80, 120),
				BorderColor = Color.FromArgb(0xff, 100, 110, 140),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0xb0, 0xc4, 0xde),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x8d, 0xcf, 0xfb), Color.FromArgb(0xff, 0xd7, 0xdb, 0xdf) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Only AlignText is set; AlignLine keeps the TSettings default.
			ar.OLAPGridSettings.CellMemberTotal = new TSettings
			{
				AlignText = StringAlignment.Far,
				Background = Color.FromArgb(0xff, 0xff, 0xff, 0xff),
				BorderColor = Color.FromArgb(0xff, 100, 110, 140),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0xff, 0xff, 0xff), Color.FromArgb(0xff, 100, 110, 140) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// DragColor, FocusedBoundColor and LineColor are single opaque Color values set
			// directly on OLAPGridSettings, not settings objects with their own gradients.
			ar.OLAPGridSettings.DragColor = Color.FromArgb(0xff, 0x00, 0x54, 0xe3);
			// FocusedBoundColor has alpha 0xff and zero red, green and blue.
			ar.OLAPGridSettings.FocusedBoundColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00);
			// LineColor equals CellData's BorderColor, so grid lines and data cell borders match
			// until one of the two literals changes.
			ar.OLAPGridSettings.LineColor = Color.FromArgb(0xff, 0xac, 0xa8, 0x99);
			// Every colour in MouseOver has alpha 0, and SelectMode is None, so plain hover over
			// the grid paints nothing.
			ar.OLAPGridSettings.MouseOver = new TSettingsSelect
			{
				Background = Color.FromArgb(0x0, 0xff, 0xff, 0xff),
				BorderColor = Color.FromArgb(0x0, 0xff, 0xff, 0xff),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0x0, 0xff, 0xff, 0xff),
				Gradient = { Colors = new Color[] { Color.FromArgb(0x0, 0xff, 0xff, 0xff), Color.FromArgb(0x0, 0xff, 0xff, 0xff) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				SelectMode = TSelectMode.None,
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// InnerLight is 16 px wide and fades from alpha 100 to 0. OutingLight is 2 px wide and
			// fades from alpha 150. Both are confined by SelectMode.UseSize.
			ar.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect
			{
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0xff, 0xe0, 0xc0),
				BorderColor = Color.FromArgb(0xff, 0xeb, 0xec, 0xfd),
				Decreases = new Padding(0, 0, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0xeb, 0xec, 0xfd),
				Gradient = { Colors = new Color[] { Color.FromArgb(0x0, 0xff, 0xff, 0xff), Color.FromArgb(0x0, 0xff, 0xff, 0xff) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(100, 38, 48, 83), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F }, WidthPixel = 16 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(150, 0xff, 0xff, 0xff), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F }, WidthPixel = 2 },
				SelectMode = TSelectMode.UseSize,
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// A Background alpha of 75 out of 255, about 29 percent, lays a translucent overlay on
			// a hovered member cell. Decreases (0, 1, 1, 1) trims 1 px from the top, right and
			// bottom but leaves the left edge.
			ar.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect
			{
				Background = Color.FromArgb(75, 0, 0, 0),
				BorderColor = Color.FromArgb(0xff, 0x80, 0x80, 0x80),
				Decreases = new Padding(0, 1, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0x0, 0xff, 0xff, 0xff),
				Gradient = { Colors = new Color[] { Color.FromArgb(0x0, 0xff, 0xff, 0xff), Color.FromArgb(0x0, 0xff, 0xff, 0xff) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				SelectMode = TSelectMode.UseSize,
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// SelectedColor mixes hex and decimal components. The 230 in the blue slot is 0xE6.
			ar.OLAPGridSettings.SelectedColor = Color.FromArgb(0xff, 0xbf, 0xc8, 230);
			// SmoothScroll off and AutoScrollBars on are the only grid-wide flags this theme sets.
			ar.OLAPGridSettings.SmoothScroll = false;
			// InnerLight and OutingLight here begin at alpha 0, so only the opaque background and
			// the black border show on hover.
			ar.OLAPGridSettings.ViewUnderMouseData = new TSettingsSelect
			{
				Background = Color.FromArgb(0xff, 0xff, 0xc0, 0x80),
				BorderColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0x0, 0xff, 0xff, 0xff),
				Gradient = { Colors = new Color[] { Color.FromArgb(0x0, 0xff, 0xff, 0xff), Color.FromArgb(0x0, 0xff, 0xff, 0xff) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0xac, 0xa8, 0x99), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0x49, 0x49, 0x49), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				SelectMode = TSelectMode.UseSize,
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// TextGap (5, 5, 2, 2) gives pivot items 5 px on the left and top, against 2 px
			// elsewhere in this theme.
			ar.OLAPPivotAppearance.PivotHierarchyItem = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0x97, 0xaa, 0xc8),
				BorderColor = Color.FromArgb(0xff, 0x42, 80, 0x7f),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x77, 0x88, 0x99), Color.FromArgb(0xff, 220, 220, 220) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(5, 5, 2, 2)
			};
			// PivotList is the one section whose Shadow stops are FromArgb(0, 0, 0, 0) rather than
			// Color.Empty, so it differs from the others under an equality test although both are
			// fully transparent. Its gradient stops also have alpha 0.
			ar.OLAPPivotAppearance.PivotList = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				Background = Color.FromArgb(0xff, 0x17, 0x25, 0x56),
				BorderColor = Color.FromArgb(0xff, 0xd4, 0xd0, 0xc8),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x80, 0x80, 0x80),
				Gradient = { Colors = new Color[] { Color.FromArgb(0x0, 0xff, 0xff, 0xff), Color.FromArgb(0x0, 0xff, 0xff, 0xff) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Shadow = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// PivotMeasureItem shares PivotHierarchyItem's border, fill type, gradient, Decreases
			// and TextGap. It differs in Background and in rounding its two bottom corners by 7
			// px, which the hierarchy item does not set.
			ar.OLAPPivotAppearance.PivotMeasureItem = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0xec, 0xe9, 0xd8),
				BorderColor = Color.FromArgb(0xff, 0x42, 80, 0x7f),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x77, 0x88, 0x99), Color.FromArgb(0xff, 220, 220, 220) }, Positions = new float[] { 0F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Radiuses = { LeftBottom = 7, RightBottom = 7 },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(5, 5, 2, 2)
			};
			// The three-stop gradient holds its second colour from 0.9871795 to 1, and the last
			// two stops are equal. With gtToBottom the final stretch, 1 − 0.9871795 ≈ 0.0128 of
			// the height, is therefore flat, about 1 px on a 78 px item. The bold font uses the
			// three-argument overload, as CellLevel does, and TextGap (2, 2, 2, 2) differs from
			// the other two pivot items' (5, 5, 2, 2).
			ar.OLAPPivotAppearance.PivotMeasurePosition = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0xff, 0xec, 0xe9, 0xd8),
				BorderColor = Color.FromArgb(0xff, 0x42, 80, 0x7f),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold),
				ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00),
				Gradient = { Colors = new Color[] { Color.FromArgb(0xff, 0x77, 0x88, 0x99), Color.FromArgb(0xff, 220, 220, 220), Color.FromArgb(0xff, 220, 220, 220) }, Positions = new float[] { 0F, 0.9871795F, 1F } },
				InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 0xff, 0xff, 0xff),
				OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				Radiuses = { LeftBottom = 7, RightBottom = 7 },
				Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0F, 1F } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// ShowDragDropTarget and TreeQuickSearch are plain flags. They sit between the
			// replaced pivot sections above and the ones edited in place below.
			ar.OLAPPivotAppearance.ShowDragDropTarget = true;
			// Quick search in the pivot tree is switched off in this theme.
			ar.OLAPPivotAppearance.TreeQuickSearch = false;
			// ViewDestinationDrag is assigned member by member, so WidthPixel can be set on the
			// existing InnerLight (7 px, fading from alpha 70).
			ar.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(0xff, 0x49, 0x57, 0x88);
			// Background and BorderColor are the same value, so the drop target's border merges
			// with its fill.
			ar.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(0xff, 0x49, 0x57, 0x88);
			// Decreases (1, 1, 1, 1) trims 1 px from every edge, as for ViewNearMouse and the
			// three pivot items.
			ar.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(1, 1, 1, 1);
			ar.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtUsual;
			// This is another separate 8.25-point font with character set 204, owned by this
			// section only.
			ar.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			// The text is opaque with zero RGB, unlike ViewNearMouse's text below.
			ar.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x00);
			// This is the two-stop pair CellData uses, written as new arrays so no array is shared
			// with CellData.
			ar.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] { Color.FromArgb(0xff, 0x3d, 0x95, 0xff), Color.FromArgb(0xff, 0x9d, 0xb9, 0xeb) };
			ar.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] { 0F, 1F };
			// Both InnerLight stops share the same RGB and differ only in alpha, so the light band
			// changes in opacity but not in colour across its width.
			ar.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] { Color.FromArgb(70, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
			// Offset (0, 0) keeps the inner light aligned with the item.
			ar.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] { 0F, 1F };
			ar.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 7;
			// A new TLines3D replaces the one the TSettingsFull constructor attached.
			ar.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
			// Outer has alpha 0, as everywhere else in the theme.
			ar.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
			// OutingLight stays transparent at both stops, so only the inner band lights the drop
			// target.
			ar.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			ar.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] { 0F, 1F };
			// Every hover or drag section with visible colours uses UseSize, and every section
			// whose colours are all alpha 0 uses None. Keep the two in step when a section's
			// colours change.
			ar.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
			ar.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] { Color.Empty, 
				Color.Empty };
			// Shadow stays at Color.Empty stops with no offset, as in the grid and toolbar groups.
			ar.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] { 0F, 1F };
			ar.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);
			// The ViewNearMouse border equals its background, so the edge blends into the fill.
			// Rounding comes from the four 7 px radii set below.
			ar.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(0xff, 0xff, 0xe0, 0xc0);
			// Like the other in-place sections, this block touches only the members it lists.
			// Anything else the TSettingsFull constructor put on ViewNearMouse stays as it was.
			// Background and BorderColor share one value.
			ar.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(0xff, 0xff, 0xe0, 0xc0);
			// Decreases (1, 1, 1, 1) matches the drop target above.
			ar.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 1, 1);
			ar.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtUsual;
			ar.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			// ForeColor is opaque with RGB (0, 0, 0x80), not the zero-RGB text of
			// ViewDestinationDrag.
			ar.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0xff, 0x00, 0x00, 0x80);
			// The gradient matches ViewDestinationDrag's. The two sections differ in background,
			// lights, corner radii and text colour.
			ar.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] { Color.FromArgb(0xff, 0x3d, 0x95, 0xff), Color.FromArgb(0xff, 0x9d, 0xb9, 0xeb) };
			ar.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] { 0F, 1F };
			// 0x8C alpha is 140 of 255. The inner light spans 12 px, and the opaque outer light
			// spans 1 px.
			ar.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0x8C, 0x92, 0x92, 0x92), Color.FromArgb(0, 0, 0, 0) };
			// The inner light is not offset.
			ar.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] { 0F, 1F };
			ar.OLAPPivotAppearance.ViewNearMouse.InnerLight.WidthPixel = 12;
			// A fresh TLines3D replaces the constructor's instance.
			ar.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
			// Outer has alpha 0.
			ar.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
			ar.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0xff, 0x49, 0x49, 0x49), Color.FromArgb(0, 0, 0, 0) };
			ar.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] { 0F, 1F };
			ar.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 1;
			// All four corners are written on the existing Radiuses object, so no corner keeps the
			// value the constructor gave it.
			ar.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
			ar.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftTop = 7;
			ar.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
			ar.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightTop = 7;
			ar.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
			// Shadow stops are Color.Empty, as for the drop target.
			ar.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
			ar.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] { 0F, 1F };
			ar.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);
			// Every colour has alpha 0, and SelectMode is None, so series hover draws nothing.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 0xff, 0xff, 0xff);
			// Written member by member like MouseOverView, but fill, border and text all use
			// FromArgb(0, 0xff, 0xff, 0xff), the same values the grid's MouseOver section uses,
			// and Decreases is zero.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
			// Zero Decreases makes the series hover area the full size of the series.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(0, 0, 0, 0);
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtUsual;
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, 204);
			// Text also has alpha 0, so no caption is drawn in the hover state.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 0xff, 0xff, 0xff);
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(0, 0xff, 0xff, 0xff), Color.FromArgb(0, 0xff, 0xff, 0xff) };
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] { 0F, 1F };
			// The light stops are FromArgb(0, 0, 0, 0), as in the other pivot in-place sections,
			// not Color.Empty.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] { 0F, 1F };
			// A fresh TLines3D replaces the constructor's instance, as in every section.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 0xff, 0xff, 0xff);
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] { 0F, 1F };
			// None here matches the all-transparent colours, keeping the rule that visible hover
			// sections use UseSize.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.None;
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] { 0F, 1F };
			// This is the last section assignment before the adjusting call below.
			ar.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);

			// This runs after every section has been filled in, so any value it writes overrides
			// the assignments above. If it is moved earlier, those assignments could overwrite
			// what it sets.
			SetSelectAndFocused(ar);

			// The TSettingsFull instance is returned through the TSettingsAll return type, so a
			// caller needs a cast to reach members that exist only on TSettingsFull. No reference
			// to it is kept here, so the caller holds the fonts and settings objects built in this
			// call.
			return ar;
		}
	}
}
