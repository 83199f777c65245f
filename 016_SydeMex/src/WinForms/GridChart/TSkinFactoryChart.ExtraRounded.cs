/*
 * Fills the chart settings object that GetSettings returns for the given chart with a full visual
 * theme: colours, gradient stops, inner and outer light, shadows, fonts, paddings and corner radii
 * for the control panel, dock panels, grid cells and pivot area. Most styled elements are replaced
 * outright by a new settings object built with an object initializer, which discards whatever
 * GetSettings had put in that slot. Five hover and drag elements are instead edited member by
 * member on their existing objects, so anything not written here survives from GetSettings. A few
 * plain flags on the grid and pivot sections are set directly. Once every value is written, the
 * finished object goes through SetSelectAndFocused and is returned as the result.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
	internal partial class TSkinFactoryChart : TSkinFactoryBase<TOLAPChartbase, TSettingsFullChart>
	{
		/// <summary>
		/// Takes the chart whose settings are skinned and returns the same reference that
		/// GetSettings produced, now fully rewritten. The method creates no top-level settings
		/// object of its own, so anyone else holding that reference sees these changes. Nothing
		/// here checks a for null, and nothing catches exceptions: a failure in GetSettings, in a
		/// constructor or in a setter leaves fc partly skinned, because the assignments before the
		/// failure have already been applied.
		/// </summary>
		private TSettingsAll CreateExtraRoundedSkin(TOLAPChartbase a)
		{
			// Every later assignment goes through fc. The nested OLAPControlSettings,
			// OLAPDockSettings, OLAPGridSettings and OLAPPivotAppearance objects are read without
			// being created, so GetSettings must return them non-null or the first assignment into
			// them throws NullReferenceException.
			TSettingsFullChart fc = GetSettings(a);
			// Background, border, gradient, outer and light colours here all have alpha 0, so they
			// draw fully transparent whatever their RGB parts are. Only ForeColor, built with the
			// three-argument overload, is opaque black. The nested Gradient, InnerLight,
			// OutingLight and Shadow initializers assign into objects that the TSettings
			// constructor already created rather than replacing them, so that constructor must
			// leave them non-null.
			fc.OLAPControlSettings.AdditionalButtonHide = new TSettings
			{
				Background = Color.FromArgb(0, 236, 233, 216),
				BorderColor = Color.FromArgb(0, 212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Holds the same values as the hide-button block above, but as a separate TSettings
			// with its own Font, Gradient and light objects, so restyling one button state leaves
			// the other untouched.
			fc.OLAPControlSettings.AdditionalButtonShow = new TSettings
			{
				Background = Color.FromArgb(0, 236, 233, 216),
				BorderColor = Color.FromArgb(0, 212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Same layout as the two button blocks, except that Background and BorderColor use the
			// three-argument FromArgb overload, which gives alpha 255. The panel itself is
			// therefore opaque 236,233,216 with a 212,208,200 border, while the buttons carry the
			// same RGB values at alpha 0.
			fc.OLAPControlSettings.Control = new TSettings
			{
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background and BorderColor are both transparent black, and both gradient stops are
			// alpha 0. In this block only the opaque black ForeColor has a colour that can show.
			fc.OLAPControlSettings.MenuToolButton = new TSettings
			{
				Background = Color.FromArgb(0, 0, 0, 0),
				BorderColor = Color.FromArgb(0, 0, 0, 0),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The first block in this method whose gradient stops are opaque: 228,233,241 at
			// position 0 and 165,204,255 at position 1, with FillType gtToBottom. In every block
			// here, Positions has exactly one entry per colour in Colors, and its values never
			// decrease from 0 to 1.
			fc.OLAPControlSettings.MenuToolDropDown = new TSettings
			{
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(117, 164, 240),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(228, 233, 241), Color.FromArgb(165, 204, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Matches AdditionalButtonHide value for value: transparent background, border and
			// gradient, with opaque black text. It is still a separate object.
			fc.OLAPControlSettings.MenuToolItem = new TSettings
			{
				Background = Color.FromArgb(0, 236, 233, 216),
				BorderColor = Color.FromArgb(0, 212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// ForeColor itself is alpha 0 here (transparent white), so text drawn with this
			// setting cannot show. BorderColor 126,169,241 is the only opaque colour in the block.
			fc.OLAPControlSettings.MenuToolItemForImage = new TSettings
			{
				Background = Color.FromArgb(0, 255, 255, 255),
				BorderColor = Color.FromArgb(126, 169, 241),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 255, 255, 255),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The second and third gradient stops sit at 0.4786325 and 0.4807692, about 0.002
			// apart. If positions are read as fractions of the fill length, then across 100 pixels
			// the colour moves from 148,184,243 to 117,164,240 between roughly pixel 47.9 and
			// 48.1, which gives two bands rather than a smooth blend. Radiuses sets only
			// RightBottom to 7; the other corners keep the values the TSettings constructor gives
			// them.
			fc.OLAPControlSettings.MenuToolStrip = new TSettings
			{
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(117, 164, 240),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(241, 247, 254), Color.FromArgb(148, 184, 243), Color.FromArgb(117, 164, 240), Color.FromArgb(179, 204, 247) }, Positions = new[] { 0f, 0.4786325f, 0.4807692f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { RightBottom = 7 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Identical to Control above: opaque 236,233,216 background, 212,208,200 border and a
			// fully transparent two-stop gradient.
			fc.OLAPControlSettings.TrackBar = new TSettings
			{
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Two-stop gtToBottom gradient from 179,204,247 to 117,164,240. The border reuses
			// 117,164,240, which is also MenuToolStrip's third gradient stop and
			// MenuToolDropDown's border.
			fc.OLAPControlSettings.TrackBarSlider = new TSettings
			{
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(117, 164, 240),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(179, 204, 247), Color.FromArgb(117, 164, 240) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// This element is not replaced. Each following line writes into the object
			// ViewToolItemUnderMouse already holds, so that object must exist beforehand, and any
			// member this list does not assign keeps the value it had after GetSettings. The lines
			// are independent assignments, so their order matters only if a setter has side
			// effects.
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.FromArgb(105, 105, 105);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.FromArgb(196, 173, 124);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0, 0, 0, 0);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtToBottom;
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			// ForeColor is alpha 0, so text drawn with this hover style is transparent while the
			// opaque 105,105,105 background and 196,173,124 border remain.
			fc.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
			// Four colours go with four positions on the next line.
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new[] { Color.FromArgb(255, 242, 219), Color.FromArgb(255, 206, 147), Color.FromArgb(255, 174, 85), Color.FromArgb(255, 215, 155) };
			// The two middle positions are both 0.4935897, so the change from 255,206,147 to
			// 255,174,85 is an instant step at that point rather than a blend. Both arrays must
			// stay the same length, four here.
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new[] { 0f, 0.4935897f, 0.4935897f, 1f };
			fc.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new[] { 0f, 1f };
			// A new default TLines3D replaces whatever this existing object held.
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = new TLines3D();
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new[] { 0f, 1f };
			// UseSize is set here. MouseOverView and ViewSeriesUnderMouse below use
			// TSelectMode.None instead.
			fc.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.UseSize;
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new[] { Color.Empty, Color.Empty };
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
			fc.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new[] { 0f, 1f };
			fc.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2, 2, 2, 2);
			// OutingLight runs from alpha 30 black to transparent, with Offset (1,1) and
			// WidthPixel 1. ZoomFrame is the first block in the method that sets WidthPixel; the
			// earlier blocks leave it at whatever the light object's constructor gives.
			fc.OLAPControlSettings.ZoomFrame = new TSettings
			{
				Background = Color.FromArgb(239, 239, 255),
				BorderColor = Color.FromArgb(169, 169, 169),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new[] { 0f, 1f }, WidthPixel = 1 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Four-stop gtToBottom gradient with a near-step between 0.465812 and 0.4679487, where
			// 239,239,255 changes to 206,219,255, and back to 247,247,255 at the end. The
			// OutingLight settings are copied exactly from ZoomFrame.
			fc.OLAPControlSettings.ZoomLabel = new TSettings
			{
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(173, 195, 255),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(247, 247, 255), Color.FromArgb(239, 239, 255), Color.FromArgb(206, 219, 255), Color.FromArgb(247, 247, 255) }, Positions = new[] { 0f, 0.465812f, 0.4679487f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(30, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new[] { 0f, 1f }, WidthPixel = 1 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The only element in this method with FillType gtCenterToEdge. Its two stops go from
			// 224,224,224 at 0 to white at 1, over a 220,220,220 background and a 128,128,128
			// border.
			fc.OLAPControlSettings.ZoomMarker = new TSettings
			{
				Background = Color.FromArgb(220, 220, 220),
				BorderColor = Color.FromArgb(128, 128, 128),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtCenterToEdge,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(224, 224, 224), Color.FromArgb(255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// A three-stop grey gradient (73, then 146 at 0.4786325, then 73 again), so it goes
			// dark, light, dark. BorderColor is alpha 0. OutingLight has Offset (1,1), but both of
			// its colours are transparent, so the offset moves nothing visible.
			fc.OLAPControlSettings.ZoomMin = new TSettings
			{
				Background = Color.FromArgb(80, 80, 80),
				BorderColor = Color.FromArgb(0, 80, 80, 80),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(73, 73, 73), Color.FromArgb(146, 146, 146), Color.FromArgb(73, 73, 73) }, Positions = new[] { 0f, 0.4786325f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background alpha 100 out of 255 makes the 80,80,80 grey about 39% opaque (100 / 255
			// ≈ 0.39). The gradient stops and BorderColor are alpha 0.
			fc.OLAPControlSettings.ZoomNormal = new TSettings
			{
				Background = Color.FromArgb(100, 80, 80, 80),
				BorderColor = Color.FromArgb(0, 120, 120, 120),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Every colour in this block except the black ForeColor has alpha 0, so the zoom panel
			// itself paints nothing opaque.
			fc.OLAPControlSettings.ZoomPanel = new TSettings
			{
				Background = Color.FromArgb(0, 255, 255, 255),
				BorderColor = Color.FromArgb(0, 255, 255, 255),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background alpha 150 makes the white about 59% opaque (150 / 255 ≈ 0.59).
			// BorderColor 212,208,200 is fully opaque.
			fc.OLAPControlSettings.ZoomSpace = new TSettings
			{
				Background = Color.FromArgb(150, 255, 255, 255),
				BorderColor = Color.FromArgb(212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// TDockPanelDocSettings adds AlignLine, AlignText and AllowHyphernation to the usual
			// members. Both alignments are StringAlignment.Center. Decreases is 1 on each side in
			// Padding order (left, top, right, bottom), and all four corners have radius 4.
			fc.OLAPDockSettings.DocActive = new TDockPanelDocSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(13, 20, 30),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Every value matches DocActive, so active and inactive documents look the same under
			// this skin. They remain separate objects, so either can be changed alone.
			fc.OLAPDockSettings.DocInactive = new TDockPanelDocSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(13, 20, 30),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Uses the same colours, Decreases, gradient and four radius-4 corners as the document
			// settings, but as a plain TSettings without the alignment members.
			fc.OLAPDockSettings.FloatWindow = new TSettings
			{
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(13, 20, 30),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background 183,205,253 is the same value ModificatorContainers uses further down.
			// FillType is gtUsual, while the two-stop grey gradient is still supplied.
			fc.OLAPDockSettings.MainBack = new TSettings
			{
				Background = Color.FromArgb(183, 205, 253),
				BorderColor = Color.FromArgb(224, 224, 224),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Like ViewToolItemUnderMouse, MouseOverView is edited in place, member by member.
			// Members not listed keep the values they had after GetSettings. The values mirror the
			// opaque Control block: 236,233,216 background with a 212,208,200 border.
			fc.OLAPDockSettings.MouseOverView.Background = Color.FromArgb(236, 233, 216);
			fc.OLAPDockSettings.MouseOverView.BorderColor = Color.FromArgb(212, 208, 200);
			fc.OLAPDockSettings.MouseOverView.Decreases = new Padding(0, 0, 0, 0);
			fc.OLAPDockSettings.MouseOverView.FillType = TFillType.gtUsual;
			fc.OLAPDockSettings.MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			fc.OLAPDockSettings.MouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
			// The gradient stops are alpha 0 white. Together with gtUsual, this means the opaque
			// Background is the only fill colour set here.
			fc.OLAPDockSettings.MouseOverView.Gradient.Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) };
			fc.OLAPDockSettings.MouseOverView.Gradient.Positions = new[] { 0f, 1f };
			fc.OLAPDockSettings.MouseOverView.InnerLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPDockSettings.MouseOverView.InnerLight.Offset = new Point(0, 0);
			fc.OLAPDockSettings.MouseOverView.InnerLight.Positions = new[] { 0f, 1f };
			fc.OLAPDockSettings.MouseOverView.Lines3D = new TLines3D();
			fc.OLAPDockSettings.MouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPDockSettings.MouseOverView.OutingLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPDockSettings.MouseOverView.OutingLight.Offset = new Point(0, 0);
			fc.OLAPDockSettings.MouseOverView.OutingLight.Positions = new[] { 0f, 1f };
			// SelectMode None here differs from UseSize on ViewToolItemUnderMouse.
			fc.OLAPDockSettings.MouseOverView.SelectMode = TSelectMode.None;
			fc.OLAPDockSettings.MouseOverView.Shadow.Colors = new[] { Color.Empty, Color.Empty };
			fc.OLAPDockSettings.MouseOverView.Shadow.Offset = new Point(0, 0);
			fc.OLAPDockSettings.MouseOverView.Shadow.Positions = new[] { 0f, 1f };
			fc.OLAPDockSettings.MouseOverView.TextGap = new Padding(2, 2, 2, 2);
			// TDockPanelCaptionSettings carries separate integer paddings alongside TextGap. The
			// values agree: TextGap (3,2,3,0) is left 3, top 2, right 3, bottom 0, matching
			// LeftPadding 3, TopPadding 2, RightPadding 3 and BottomPadding 0. Decreases (0,0,1,1)
			// trims only the right and bottom. White text sits on a four-stop blue gradient that
			// steps between 0.491453 and 0.4935897, with an alpha-100 grey outing light of width
			// 1.
			fc.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings
			{
				Background = Color.FromArgb(176, 196, 222),
				BorderColor = Color.FromArgb(65, 105, 225),
				BottomPadding = 0,
				Decreases = new Padding(0, 0, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(255, 255, 255),
				Gradient = { Colors = new[] { Color.FromArgb(207, 223, 255), Color.FromArgb(39, 126, 242), Color.FromArgb(12, 97, 233), Color.FromArgb(54, 142, 252) }, Positions = new[] { 0f, 0.491453f, 0.4935897f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				LeftPadding = 3,
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 1 },
				RightPadding = 3,
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(3, 2, 3, 0),
				TopPadding = 2
			};
			// Same paddings, Decreases and border as the active caption. ForeColor is opaque black
			// instead of white, the gradient steps between 0.474359 and 0.4786325, and the outing
			// light is fully transparent.
			fc.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings
			{
				Background = Color.FromArgb(220, 220, 220),
				BorderColor = Color.FromArgb(65, 105, 225),
				BottomPadding = 0,
				Decreases = new Padding(0, 0, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(255, 255, 255), Color.FromArgb(146, 182, 243), Color.FromArgb(109, 157, 239), Color.FromArgb(159, 177, 210) }, Positions = new[] { 0f, 0.474359f, 0.4786325f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				LeftPadding = 3,
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				RightPadding = 3,
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(3, 2, 3, 0),
				TopPadding = 2
			};
			// Background and BorderColor are the same 176,196,222, so the border cannot be told
			// apart from the fill. FillType gtUsual is set although a two-stop grey gradient is
			// still supplied. No Radiuses are assigned.
			fc.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				Background = Color.FromArgb(176, 196, 222),
				BorderColor = Color.FromArgb(176, 196, 222),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The same colour pair as PaneStrip, with the only radius of 1 in the method, applied
			// to all four corners.
			fc.OLAPDockSettings.Splitter = new TSettings
			{
				Background = Color.FromArgb(176, 196, 222),
				BorderColor = Color.FromArgb(176, 196, 222),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftBottom = 1, LeftTop = 1, RightBottom = 1, RightTop = 1 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Decreases (1,0,1,3) leaves the top edge alone and trims 3 from the bottom. Only the
			// bottom corners are rounded, at radius 4. The three-stop gradient (192 grey, white at
			// 0.4807692, 192 grey) is the same as ViewNearMouse further down. OutingLight starts
			// from opaque 73,73,73 with width 1.
			fc.OLAPDockSettings.TabActive = new TDockPanelTabSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(150, 150, 150),
				Decreases = new Padding(1, 0, 1, 3),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(192, 192, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(192, 192, 192) }, Positions = new[] { 0f, 0.4807692f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(73, 73, 73), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 1 },
				Radiuses = { LeftBottom = 4, RightBottom = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Decreases (1,2,1,5) trims 2 more at the top and 2 more at the bottom than the active
			// tab's (1,0,1,3). FillType is gtUsual even though a four-stop gradient is given. No
			// Radiuses are set, so the corners keep their constructor values.
			fc.OLAPDockSettings.TabInactive = new TDockPanelTabSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(176, 196, 222),
				BorderColor = Color.FromArgb(176, 196, 222),
				Decreases = new Padding(1, 2, 1, 5),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(255, 255, 255), Color.FromArgb(186, 209, 255), Color.FromArgb(150, 184, 241), Color.FromArgb(210, 222, 241) }, Positions = new[] { 0f, 0.4807692f, 0.482906f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The only block with a Tahoma font and the only one sized in GraphicsUnit.World. Its
			// size of 11 follows the drawing surface's world coordinates rather than points. The
			// gradient fades from alpha-100 white to transparent along gtToRight, and InnerLight
			// uses the same two colours with Offset (2,2) and WidthPixel 4. Only the top two
			// corners are rounded, at radius 4.
			fc.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings
			{
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(100, 149, 237),
				Decreases = new Padding(1, 1, 1, 2),
				FillType = TFillType.gtToRight,
				Font = new Font("Tahoma", 11f, FontStyle.Regular, GraphicsUnit.World),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(2, 2), Positions = new[] { 0f, 1f }, WidthPixel = 4 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftTop = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The grid section starts with plain flags written straight onto the existing
			// OLAPGridSettings. Members of it that are not assigned here keep their values from
			// GetSettings.
			fc.OLAPGridSettings.AutoScrollBars = true;
			fc.OLAPGridSettings.AutoSizeCellsMode = TAutoSizeCellsMode.asNone;
			fc.OLAPGridSettings.Background = Color.FromArgb(255, 255, 255);
			// Alpha 0, so the grid's own border draws transparent over the opaque white background
			// set just above.
			fc.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);
			// The Font here uses the three-argument constructor, so its unit is the default point
			// and it has no explicit character-set argument, unlike most fonts here. It is also
			// the only 9-point bold one. InnerLight starts at alpha-240 white with width 7,
			// OutingLight is alpha-100 grey with width 2, and the top two corners have radius 7.
			fc.OLAPGridSettings.CellLevel = new TSettings
			{
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(192, 192, 192),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 9f, FontStyle.Bold),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(240, 248, 255), Color.FromArgb(176, 196, 222) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 7 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 2 },
				Radiuses = { LeftTop = 7, RightTop = 7 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// gtToRight with three stops, placing the white highlight at 0.2029915, about a fifth
			// of the way across (0.2 × 100 ≈ 20 pixels on a 100-pixel cell), not in the centre.
			// OutingLight is alpha-100 grey with width 3, and all four corners have radius 4.
			fc.OLAPGridSettings.CellMember = new TSettings
			{
				Background = Color.FromArgb(240, 240, 240),
				BorderColor = Color.FromArgb(200, 200, 200),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToRight,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(230, 230, 230), Color.FromArgb(255, 255, 255), Color.FromArgb(230, 230, 230) }, Positions = new[] { 0f, 0.2029915f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 3 },
				Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The only grid cell style that sets AlignText, here to StringAlignment.Far. Only the
			// top-left corner is rounded, at radius 7. The gradient matches CellLevel's, but with
			// no inner light.
			fc.OLAPGridSettings.CellMemberTotal = new TSettings
			{
				AlignText = StringAlignment.Far,
				Background = Color.FromArgb(253, 254, 254),
				BorderColor = Color.FromArgb(169, 169, 169),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(240, 248, 255), Color.FromArgb(176, 196, 222) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 3 },
				Radiuses = { LeftTop = 7 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Opaque pure blue. The three-argument overload fixes alpha at 255.
			fc.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);
			// Keys.None is the zero value of the Keys enum.
			fc.OLAPGridSettings.DrillingHotKeys = Keys.None;
			fc.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);
			// Built as a TSettingsSelect, which adds SelectMode. Every colour here, ForeColor
			// included, has alpha 0, and SelectMode is None.
			fc.OLAPGridSettings.MouseOver = new TSettingsSelect
			{
				Background = Color.FromArgb(0, 255, 255, 255),
				BorderColor = Color.FromArgb(0, 255, 255, 255),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 255, 255, 255),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				SelectMode = TSelectMode.None,
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background alpha 0 means the three-stop grey gradient, with white at 0.4786325, is
			// the visible fill. InnerLight's first colour also has alpha 0, while OutingLight
			// starts from opaque 109,109,109 with width 3. All four corners have radius 7 and
			// SelectMode is UseSize.
			fc.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect
			{
				AllowHyphernation = false,
				Background = Color.FromArgb(0, 190, 190, 190),
				BorderColor = Color.FromArgb(192, 192, 192),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 255, 255, 255),
				Gradient = { Colors = new[] { Color.FromArgb(200, 200, 200), Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200) }, Positions = new[] { 0f, 0.4786325f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 89, 89, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(109, 109, 109), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 3 },
				Radiuses = { LeftBottom = 7, LeftTop = 7, RightBottom = 7, RightTop = 7 },
				SelectMode = TSelectMode.UseSize,
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background alpha 90 makes the 245,192,128 orange about 35% opaque (90 / 255 ≈ 0.35).
			// The border and gradient stops are alpha 0.
			fc.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect
			{
				Background = Color.FromArgb(90, 245, 192, 128),
				BorderColor = Color.FromArgb(0, 255, 255, 255),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 255, 255, 255),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				SelectMode = TSelectMode.UseSize,
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Another plain flag on the existing grid object. After it, the code moves on to the
			// pivot area.
			fc.OLAPGridSettings.SmoothScroll = false;
			// Decreases (5,1,5,1) trims 5 on the left and right and 1 on the top and bottom.
			// InnerLight fades from alpha-100 grey to transparent white with WidthPixel 4. The
			// gradient stops are transparent.
			fc.OLAPPivotAppearance.ModificatorContainer = new TSettings
			{
				Background = Color.FromArgb(255, 255, 255),
				BorderColor = Color.FromArgb(153, 175, 223),
				Decreases = new Padding(5, 1, 5, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 255, 255, 255) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 4 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Opaque 183,205,253 background, the same as MainBack. The border and gradient are
			// alpha 0.
			fc.OLAPPivotAppearance.ModificatorContainers = new TSettings
			{
				Background = Color.FromArgb(183, 205, 253),
				BorderColor = Color.FromArgb(0, 255, 255, 255),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The gradient runs from opaque 147,187,231 at 0 to transparent white at 1. The
			// background is alpha 0 and the border is opaque 220,220,220.
			fc.OLAPPivotAppearance.ModificatorCustom = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(0, 255, 255, 255),
				BorderColor = Color.FromArgb(220, 220, 220),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(147, 187, 231), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Background, border, gradient and ForeColor are all alpha 0. Decreases is 2 on every
			// side.
			fc.OLAPPivotAppearance.ModificatorItem = new TSettings
			{
				Background = Color.FromArgb(0, 255, 255, 255),
				BorderColor = Color.FromArgb(0, 255, 255, 255),
				Decreases = new Padding(2, 2, 2, 2),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 255, 255, 255),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The background is opaque 100,149,237. The gradient 240,248,255 to 176,196,222
			// matches CellLevel and CellMemberTotal. InnerLight is alpha-240 white with width 5,
			// OutingLight is alpha-70 grey with width 1, and all four corners have radius 4.
			fc.OLAPPivotAppearance.PivotHierarchyItem = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(100, 149, 237),
				BorderColor = Color.FromArgb(200, 200, 200),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(240, 248, 255), Color.FromArgb(176, 196, 222) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 5 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(70, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 1 },
				Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// ForeColor is light grey 192,192,192 on a 245,245,255 background. Shadow uses
			// FromArgb(0,0,0,0) instead of Color.Empty as the other blocks do. Both hold a zero
			// ARGB value, but only Color.Empty has IsEmpty true, and Color equality treats the two
			// as different, so a check against Color.Empty would not match these.
			fc.OLAPPivotAppearance.PivotList = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				Background = Color.FromArgb(245, 245, 255),
				BorderColor = Color.FromArgb(212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(192, 192, 192),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Shadow = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// The Font here uses the three-argument constructor with FontStyle.Underline, so it
			// takes the default unit and character set. ImagePosition is ipTopOnText. The
			// four-stop gradient steps between 0.3910256 and 0.3931624, InnerLight is alpha-100
			// white with Offset (2,2) and width 3, and OutingLight is alpha-40 black with width 4.
			// Outer has alpha 0.
			fc.OLAPPivotAppearance.PivotMeasure = new TSettings
			{
				AllowHyphernation = false,
				Background = Color.FromArgb(233, 235, 255),
				BorderColor = Color.FromArgb(106, 140, 203),
				Decreases = new Padding(3, 3, 3, 0),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Underline),
				ForeColor = Color.FromArgb(16, 30, 61),
				Gradient = { Colors = new[] { Color.FromArgb(244, 249, 255), Color.FromArgb(198, 219, 255), Color.FromArgb(147, 187, 255), Color.FromArgb(206, 224, 255) }, Positions = new[] { 0f, 0.3910256f, 0.3931624f, 1f } },
				ImagePosition = TImagePosition.ipTopOnText,
				InnerLight = { Colors = new[] { Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(2, 2), Positions = new[] { 0f, 1f }, WidthPixel = 3 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 153, 191, 233),
				OutingLight = { Colors = new[] { Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// ImagePosition is ipUnderText. OutingLight has WidthPixel 4, but its first colour has
			// alpha 0, so both ends are transparent. Decreases (1,1,1,2) trims one extra pixel at
			// the bottom.
			fc.OLAPPivotAppearance.PivotMeasureGroup = new TSettings
			{
				Background = Color.FromArgb(213, 225, 255),
				BorderColor = Color.FromArgb(170, 180, 195),
				Decreases = new Padding(1, 1, 1, 2),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(215, 225, 247), Color.FromArgb(235, 241, 252) }, Positions = new[] { 0f, 1f } },
				ImagePosition = TImagePosition.ipUnderText,
				InnerLight = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Sets both alignments to Center and uses ForeColor 112,128,144 on a 227,234,251
			// background. Only the bottom two corners are rounded, at radius 4.
			fc.OLAPPivotAppearance.PivotMeasureGroupCreator = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AlignText = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(227, 234, 251),
				BorderColor = Color.FromArgb(212, 208, 200),
				Decreases = new Padding(0, 0, 0, 0),
				FillType = TFillType.gtUsual,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(112, 128, 144),
				Gradient = { Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				Radiuses = { LeftBottom = 4, RightBottom = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Shaped like PivotHierarchyItem (the same inner and outer light, and a gradient
			// starting at 240,248,255), but the gradient ends at 122,150,223 and only the bottom
			// corners are rounded, at radius 4.
			fc.OLAPPivotAppearance.PivotMeasureItem = new TSettings
			{
				AlignLine = StringAlignment.Center,
				AllowHyphernation = false,
				Background = Color.FromArgb(236, 233, 216),
				BorderColor = Color.FromArgb(200, 200, 200),
				Decreases = new Padding(1, 1, 1, 1),
				FillType = TFillType.gtToBottom,
				Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204),
				ForeColor = Color.FromArgb(0, 0, 0),
				Gradient = { Colors = new[] { Color.FromArgb(240, 248, 255), Color.FromArgb(122, 150, 223) }, Positions = new[] { 0f, 1f } },
				InnerLight = { Colors = new[] { Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 5 },
				Lines3D = new TLines3D(),
				Outer = Color.FromArgb(0, 255, 255, 255),
				OutingLight = { Colors = new[] { Color.FromArgb(70, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }, WidthPixel = 1 },
				Radiuses = { LeftBottom = 4, RightBottom = 4 },
				Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f } },
				TextGap = new Padding(2, 2, 2, 2)
			};
			// Plain flags written onto the existing pivot appearance object; the next line sets
			// another.
			fc.OLAPPivotAppearance.ShowDragDropTarget = true;
			fc.OLAPPivotAppearance.TreeQuickSearch = false;
			// ViewDestinationDrag is edited in place like the other hover styles. Members not
			// listed keep their values from GetSettings.
			fc.OLAPPivotAppearance.ViewDestinationDrag.AlignLine = StringAlignment.Center;
			fc.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(255, 255, 255);
			fc.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(255, 192, 128);
			fc.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(0, 0, 0, 0);
			fc.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtUsual;
			fc.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			fc.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
			// A two-stop gradient from 61,149,255 to 157,185,235. FillType on the line before is
			// gtUsual.
			fc.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new[] { Color.FromArgb(61, 149, 255), Color.FromArgb(157, 185, 235) };
			fc.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new[] { 0f, 1f };
			// InnerLight fades from alpha-120 orange to transparent white.
			fc.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new[] { Color.FromArgb(120, 255, 192, 128), Color.FromArgb(0, 255, 255, 255) };
			fc.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new[] { 0f, 1f };
			// 15 is the widest WidthPixel set anywhere in this method. The other light widths here
			// are 1, 2, 3, 4, 5 and 7.
			fc.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 15;
			fc.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = new TLines3D();
			fc.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
			fc.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new[] { Color.Empty, Color.Empty };
			fc.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);
			// ViewNearMouse is edited in place. Unlike the other in-place elements, it also sets
			// corner radii one at a time on its existing Radiuses object.
			fc.OLAPPivotAppearance.ViewNearMouse.AlignLine = StringAlignment.Center;
			fc.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(236, 233, 216);
			fc.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(150, 150, 150);
			fc.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 1, 1);
			fc.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtToBottom;
			fc.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			fc.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(0, 0, 0);
			// The same three-stop grey gradient as TabActive, with white at 0.4807692.
			fc.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new[] { Color.FromArgb(192, 192, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(192, 192, 192) };
			fc.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new[] { 0f, 0.4807692f, 1f };
			fc.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewNearMouse.Lines3D = new TLines3D();
			fc.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
			// Opaque 73,73,73 fading to transparent, the same as TabActive's OutingLight.
			fc.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new[] { Color.FromArgb(73, 73, 73), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 1;
			// All four corners get radius 4 through separate writes, which has the same effect as
			// the Radiuses initializers above, applied to an object that already exists.
			fc.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 4;
			fc.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftTop = 4;
			fc.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 4;
			fc.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightTop = 4;
			fc.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
			fc.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new[] { Color.Empty, Color.Empty };
			fc.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);
			// ViewSeriesUnderMouse is edited in place. Every colour written, ForeColor included,
			// has alpha 0, and SelectMode is None, so the style sets no visible colour.
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(0, 0, 0, 0);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtUsual;
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Regular, GraphicsUnit.Point, 204);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = new TLines3D();
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.None;
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new[] { Color.Empty, Color.Empty };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new[] { 0f, 1f };
			fc.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);
			// Called only after every value above is written, so it sees the finished skin, and
			// nothing in this method can overwrite what it changes afterwards.
			SetSelectAndFocused(fc);
			// The returned object is the same instance GetSettings gave, passed back as
			// TSettingsAll, which requires TSettingsFullChart to convert to that type.
			return fc;
		}
	}
}
