/*
 * Builds a complete default skin for the grid: one settings object bound to Grid, filled with
 * explicit colours, gradients, fonts, paddings and corner radii for four groups
 * (OLAPControlSettings, OLAPDockSettings, OLAPGridSettings and OLAPPivotAppearance). Most entries
 * are replaced with a freshly initialised settings object. A few hover and drag entries are
 * instead read from res and have their members set one by one, so that object itself is kept.
 * Every value is a literal, a Color constant or a SystemColors value; the only outside input is
 * Grid, passed to the TSettingsFull constructor. SetSelectAndFocused runs last, after every member
 * has been set, and the same object is then returned.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, IDisposable
    {

        #region Private Methods

        /// <summary>
        /// NoInlining stops the JIT from inlining this method, so it always runs as its own call
        /// frame. Each call builds a new tree. Nothing is cached and no field of the factory is
        /// written here, so two calls give two independent results, each with its own Font, array
        /// and settings instances. The method takes no arguments; apart from Grid, the only thing
        /// that can vary between calls is the set of system colours read through SystemColors in
        /// the OLAPControlSettings entries.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private TSettingsAll CreateDefaultSettings()
        {
            // Grid goes into the constructor, and this is the only place it is used in the method.
            // Later lines read sub-objects of res without checking them: ViewToolItemUnderMouse,
            // MouseOverView, ViewDestinationDrag, ViewNearMouse and ViewSeriesUnderMouse, plus
            // nested members such as Gradient and Radiuses inside new settings. By the language
            // rules, a nested initializer or member assignment on a null reference throws
            // NullReferenceException. The constructors must therefore have created all of these
            // before this method runs.
            TSettingsFull res = new TSettingsFull(Grid);
            // Sets the template shared by the OLAPControlSettings entries. Background, border and
            // fore colours come from SystemColors, so they are read from the system colour scheme
            // each time this runs, not fixed. A nested initializer such as Gradient = { ... } does
            // not create a new Gradient. It assigns Colors and Positions on the object the new
            // TSettings already holds. The gradient ends are Color.Transparent and the light and
            // shadow ends are Color.Empty, each two stops at 0 and 1. Padding(0) sets all four
            // sides to 0 and Padding(2) sets all four to 2.
            res.OLAPControlSettings.AdditionalButtonHide = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Field for field the same values as AdditionalButtonHide. Each is a separate new
            // TSettings with its own Font and arrays, so editing one entry later does not change
            // the other.
            res.OLAPControlSettings.AdditionalButtonShow = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // The same template as the two button entries, again as an independent instance.
            res.OLAPControlSettings.Control = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // This entry and the four that follow (MenuToolDropDown, MenuToolItem,
            // MenuToolItemForImage, MenuToolStrip) repeat the same template unchanged. To give one
            // of them its own look, edit that initializer alone; nothing links the five.
            res.OLAPControlSettings.MenuToolButton = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Same template values, separate instance.
            res.OLAPControlSettings.MenuToolDropDown = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Same template values, separate instance.
            res.OLAPControlSettings.MenuToolItem = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Same template values, separate instance.
            res.OLAPControlSettings.MenuToolItemForImage = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Same template values, separate instance.
            res.OLAPControlSettings.MenuToolStrip = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // TrackBar still uses the plain template. Only the slider that follows differs.
            res.OLAPControlSettings.TrackBar = new TSettings { Background = SystemColors.Control, BorderColor = SystemColors.ActiveBorder, Decreases = new Padding(0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.Transparent, Color.Transparent }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Differs from the template in three places only: BorderColor is Color.DarkBlue,
            // FillType is gtToBottom, and the two gradient stops run from LightBlue at 0 to
            // DarkBlue at 1. In the OLAPControlSettings group this is the one entry with opaque
            // gradient colours and the one whose FillType is not gtUsual.
            res.OLAPControlSettings.TrackBarSlider = new TSettings { Background = SystemColors.Control, BorderColor = Color.DarkBlue, Decreases = new Padding(0), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = SystemColors.WindowText, Gradient = { Colors = new Color[] { Color.LightBlue, Color.DarkBlue }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.Transparent, OutingLight = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2) };

            // Unlike the entries above, no new object is assigned here. Members are set one by one
            // on the object the property returns. Any member not listed below keeps whatever value
            // that object already had, including corner radii, which this block never sets.
            var toolItemUnderMouse = res.OLAPControlSettings.ViewToolItemUnderMouse;
            // Background, BorderColor and ForeColor below are all Color.Transparent, which has
            // alpha 0. Every colour this block sets is either transparent or Color.Empty.
            toolItemUnderMouse.Background = Color.Transparent;
            toolItemUnderMouse.BorderColor = Color.Transparent;
            // Padding(0) gives 0 on all four sides, matching the other control entries.
            toolItemUnderMouse.Decreases = new Padding(0);
            toolItemUnderMouse.FillType = TFillType.gtUsual;
            // A new Font instance is created for this object, as in every other block here; no two
            // settings share one Font.
            toolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            toolItemUnderMouse.ForeColor = Color.Transparent;
            // The gradient array and the positions array have the same length, two stops at 0 and
            // 1. This pairing is kept for every gradient, light and shadow in the method.
            toolItemUnderMouse.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent };
            toolItemUnderMouse.Gradient.Positions = new float[] { 0, 1 };
            // Color.Empty is used for light ends here, while the gradient uses Color.Transparent.
            // Both have alpha 0, but Color.Empty.IsEmpty is true and Color.Transparent.IsEmpty is
            // false, so code that tests IsEmpty treats them differently.
            toolItemUnderMouse.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty };
            toolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
            toolItemUnderMouse.InnerLight.Positions = new float[] { 0, 1 };
            // A new TLines3D is created with its default constructor, as in every block of the
            // method.
            toolItemUnderMouse.Lines3D = new TLines3D();
            toolItemUnderMouse.Outer = Color.Transparent;
            toolItemUnderMouse.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty };
            toolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
            toolItemUnderMouse.OutingLight.Positions = new float[] { 0, 1 };
            // SelectMode is set only on objects that expose it: this one, MouseOverView, the
            // TSettingsSelect entries of OLAPGridSettings, and the three pivot hover and drag
            // objects. Plain TSettings initializers never set it.
            toolItemUnderMouse.SelectMode = TSelectMode.None;
            toolItemUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            toolItemUnderMouse.Shadow.Offset = new Point(0, 0);
            toolItemUnderMouse.Shadow.Positions = new float[] { 0, 1 };
            // TextGap is 2 on every side, as for the other control entries.
            toolItemUnderMouse.TextGap = new Padding(2);

            // The dock entries use fixed RGB values instead of SystemColors, so they do not follow
            // the system colour scheme. Color.FromArgb with three arguments gives an opaque colour
            // (alpha 255). With four arguments the first is alpha, so FromArgb(0, 255, 255, 255)
            // for Outer is fully transparent whatever its RGB. All four Radiuses are 4 and
            // Decreases is 1 on each side.
            res.OLAPDockSettings.DocActive = new TDockPanelDocSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(13, 20, 30), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Every value here equals DocActive's, checked member by member: colours, gradient,
            // paddings, radii, alignment and AllowHyphernation. To make the two states differ,
            // change one of the two initializers.
            res.OLAPDockSettings.DocInactive = new TDockPanelDocSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(13, 20, 30), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // The same colours, gradient, paddings and radius 4 corners as the document entries.
            // Because the type is plain TSettings, AlignLine, AlignText and AllowHyphernation are
            // not set here.
            res.OLAPDockSettings.FloatWindow = new TSettings { Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(13, 20, 30), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Keeps the shared grey gradient stops but sets FillType to gtUsual. The background is
            // 183, 205, 253 and the border 224, 224, 224, unlike the other dock entries.
            res.OLAPDockSettings.MainBack = new TSettings { Background = Color.FromArgb(183, 205, 253), BorderColor = Color.FromArgb(224, 224, 224), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Like ViewToolItemUnderMouse, this object is read from res and changed in place, not
            // replaced. Members not set below keep their earlier values.
            var mouseOverView = res.OLAPDockSettings.MouseOverView;
            mouseOverView.Background = Color.FromArgb(236, 233, 216);
            mouseOverView.BorderColor = Color.FromArgb(212, 208, 200);
            // Four explicit zeros, the same as Padding(0).
            mouseOverView.Decreases = new Padding(0, 0, 0, 0);
            mouseOverView.FillType = TFillType.gtUsual;
            mouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            mouseOverView.ForeColor = Color.FromArgb(0, 0, 0);
            // Both gradient ends have alpha 0, so the gradient colours are transparent; the
            // visible fill comes from Background.
            mouseOverView.Gradient.Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) };
            mouseOverView.Gradient.Positions = new float[] { 0, 1 };
            mouseOverView.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            mouseOverView.InnerLight.Offset = new Point(0, 0);
            mouseOverView.InnerLight.Positions = new float[] { 0, 1 };
            mouseOverView.Lines3D = new TLines3D();
            // Outer is transparent here, as in every other dock and grid entry of the method.
            mouseOverView.Outer = Color.FromArgb(0, 255, 255, 255);
            mouseOverView.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            mouseOverView.OutingLight.Offset = new Point(0, 0);
            mouseOverView.OutingLight.Positions = new float[] { 0, 1 };
            // None matches ViewToolItemUnderMouse.
            mouseOverView.SelectMode = TSelectMode.None;
            mouseOverView.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            mouseOverView.Shadow.Offset = new Point(0, 0);
            mouseOverView.Shadow.Positions = new float[] { 0, 1 };
            // The four-argument Padding order is left, top, right, bottom, so this is 2 on every
            // side.
            mouseOverView.TextGap = new Padding(2, 2, 2, 2);

            // A four-stop gradient with two stops 0.4935897 − 0.491453 ≈ 0.0021 apart. Nearly the
            // whole change from 39, 126, 242 to 12, 97, 233 happens in that thin slice, giving a
            // sharp break just below the middle between two smoother halves. Decreases Padding(0,
            // 0, 1, 1) trims only the right and bottom by 1. LeftPadding 3, TopPadding 2,
            // RightPadding 3 and BottomPadding 0 repeat the TextGap sides (3, 2, 3, 0) one for
            // one. Keep both in step when editing.
            res.OLAPDockSettings.PaneCaptionActive = new TDockPanelCaptionSettings { Background = Color.FromArgb(176, 196, 222), BorderColor = Color.FromArgb(65, 105, 225), BottomPadding = 0, Decreases = new Padding(0, 0, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(255, 255, 255), Gradient = { Colors = new Color[] { Color.FromArgb(207, 223, 255), Color.FromArgb(39, 126, 242), Color.FromArgb(12, 97, 233), Color.FromArgb(54, 142, 252) }, Positions = new float[] { 0, 0.491453f, 0.4935897f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, LeftPadding = 3, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 1 }, RightPadding = 3, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(3, 2, 3, 0), TopPadding = 2 };

            // Same layout and paddings as the active caption. It differs in Background (220, 220,
            // 220), black ForeColor instead of white, its four gradient colours with break stops
            // at 0.474359 and 0.4786325, and a fully transparent OutingLight with no WidthPixel
            // set.
            res.OLAPDockSettings.PaneCaptionInactive = new TDockPanelCaptionSettings { Background = Color.FromArgb(220, 220, 220), BorderColor = Color.FromArgb(65, 105, 225), BottomPadding = 0, Decreases = new Padding(0, 0, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(146, 182, 243), Color.FromArgb(109, 157, 239), Color.FromArgb(159, 177, 210) }, Positions = new float[] { 0, 0.474359f, 0.4786325f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, LeftPadding = 3, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, RightPadding = 3, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(3, 2, 3, 0), TopPadding = 2 };

            // Background and BorderColor are the same colour, 176, 196, 222, so any border drawn
            // here blends into the fill.
            res.OLAPDockSettings.PaneStrip = new TDockPanelStripSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, Background = Color.FromArgb(176, 196, 222), BorderColor = Color.FromArgb(176, 196, 222), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // The corner radii are 1, the smallest non-zero radius in the method. Background and
            // border share the strip colour.
            res.OLAPDockSettings.Splitter = new TSettings { Background = Color.FromArgb(176, 196, 222), BorderColor = Color.FromArgb(176, 196, 222), Decreases = new Padding(0, 0, 0, 0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(223, 223, 229), Color.FromArgb(191, 196, 207) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftBottom = 1, LeftTop = 1, RightBottom = 1, RightTop = 1 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // The three stops give a symmetric band: 192, 192, 192 at 0, white at 0.4807692, and
            // 192 again at 1. Decreases Padding(1, 0, 1, 3) is left 1, top 0, right 1, bottom 3.
            // Only the bottom corners get radius 4; the top corners keep whatever the
            // TDockPanelTabSettings constructor gave them. OutingLight starts from an opaque 73,
            // 73, 73 and is 1 pixel wide.
            res.OLAPDockSettings.TabActive = new TDockPanelTabSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(150, 150, 150), Decreases = new Padding(1, 0, 1, 3), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(192, 192, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(192, 192, 192) }, Positions = new float[] { 0, 0.4807692f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(73, 73, 73), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 1 }, Radiuses = { LeftBottom = 4, RightBottom = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // A four-stop gradient is supplied, yet FillType is gtUsual, unlike the active tab's
            // gtToBottom. Decreases Padding(1, 2, 1, 5) is 2 more at top and bottom than the
            // active tab's (1, 0, 1, 3). No Radiuses are set, so all four corners keep their
            // constructor values.
            res.OLAPDockSettings.TabInactive = new TDockPanelTabSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(176, 196, 222), BorderColor = Color.FromArgb(176, 196, 222), Decreases = new Padding(1, 2, 1, 5), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(255, 255, 255), Color.FromArgb(186, 209, 255), Color.FromArgb(150, 184, 241), Color.FromArgb(210, 222, 241) }, Positions = new float[] { 0, 0.4807692f, 0.482906f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // This is the only font in the method measured in GraphicsUnit.World, so its size of
            // 11 is in world units rather than points. Fill runs to the right, from white at alpha
            // 100 to full transparency. InnerLight is offset (2, 2) and 4 pixels wide. Only the
            // top corners are rounded, with radius 4.
            res.OLAPDockSettings.ToolButton = new TDockPanelHideButtonSettings { Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(100, 149, 237), Decreases = new Padding(1, 1, 1, 2), FillType = TFillType.gtToRight, Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(2, 2), Positions = new float[] { 0, 1 }, WidthPixel = 4 }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftTop = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Grid-wide flags and colours follow, set as single values rather than settings
            // objects.
            res.OLAPGridSettings.AutoScrollBars = true;

            // Opaque white background for the grid.
            res.OLAPGridSettings.Background = Color.FromArgb(255, 255, 255);

            // Alpha 0, so the grid border colour is fully transparent.
            res.OLAPGridSettings.BorderColor = Color.FromArgb(0, 255, 255, 255);

            // StringAlignment.Far puts text at the trailing edge, which is the right side in
            // left-to-right layout, while AlignLine Center centres it along the other axis. A blue
            // gradient is given, but FillType is gtUsual.
            res.OLAPGridSettings.CellData = new TSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Far, Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(172, 168, 153), Decreases = new Padding(0, 0, 0, 0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(61, 149, 255), Color.FromArgb(157, 185, 235) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Same as CellData except for a 235 grey background and border 192, 188, 180.
            res.OLAPGridSettings.CellDataTotal = new TSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Far, Background = Color.FromArgb(235, 235, 235), BorderColor = Color.FromArgb(192, 188, 180), Decreases = new Padding(0, 0, 0, 0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(61, 149, 255), Color.FromArgb(157, 185, 235) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // The first two stops share 255, 238, 194, so with gtToRight the first 0.08547009 of
            // the width (about 8.5%) is a solid band. From there the colour blends to 147, 182,
            // 231 at the far right. InnerLight is 8 pixels wide, but its first colour has alpha 0.
            res.OLAPGridSettings.CellGroupSettings = new TSettings { Background = Color.FromArgb(255, 255, 255), BorderColor = Color.FromArgb(100, 120, 155), Decreases = new Padding(0, 0, 0, 0), FillType = TFillType.gtToRight, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), Color.FromArgb(147, 182, 231) }, Positions = new float[] { 0, 0.08547009f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 109, 157, 239), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 8 }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Font(name, 9F, Bold) uses the three-argument constructor. Its unit defaults to
            // points and its charset to the library default, not the 204 passed elsewhere. Only
            // the top corners are rounded, radius 7. InnerLight starts from white at alpha 240, 7
            // pixels wide, and OutingLight is 2 pixels wide.
            res.OLAPGridSettings.CellLevel = new TSettings { Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(192, 192, 192), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(240, 248, 255), Color.FromArgb(176, 196, 222) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 7 }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 2 }, Radiuses = { LeftTop = 7, RightTop = 7 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Horizontal three-stop fill: 230 grey at 0, white at 0.2029915, 230 grey at 1, so the
            // lightest band sits about a fifth of the way across. All four corners have radius 4
            // and OutingLight is 3 pixels wide.
            res.OLAPGridSettings.CellMember = new TSettings { Background = Color.FromArgb(240, 240, 240), BorderColor = Color.FromArgb(200, 200, 200), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToRight, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(230, 230, 230), Color.FromArgb(255, 255, 255), Color.FromArgb(230, 230, 230) }, Positions = new float[] { 0, 0.2029915f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 3 }, Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Right-aligned text like the data cells. Only LeftTop gets radius 7; the other
            // corners keep their constructor values.
            res.OLAPGridSettings.CellMemberTotal = new TSettings { AlignText = StringAlignment.Far, Background = Color.FromArgb(253, 254, 254), BorderColor = Color.FromArgb(169, 169, 169), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(240, 248, 255), Color.FromArgb(176, 196, 222) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 3 }, Radiuses = { LeftTop = 7 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            res.OLAPGridSettings.DragColor = Color.FromArgb(0, 0, 255);

            res.OLAPGridSettings.FocusedBoundColor = Color.FromArgb(0, 0, 0);

            // The same colour as CellData's BorderColor, 172, 168, 153.
            res.OLAPGridSettings.LineColor = Color.FromArgb(172, 168, 153);

            // Every colour in this object has alpha 0 and SelectMode is None.
            res.OLAPGridSettings.MouseOver = new TSettingsSelect { Background = Color.FromArgb(0, 255, 255, 255), BorderColor = Color.FromArgb(0, 255, 255, 255), Decreases = new Padding(0, 0, 0, 0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 255, 255, 255), Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, SelectMode = TSelectMode.None, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Background has alpha 0, but the three-stop gradient 200 → 255 at 0.4786325 → 200 is
            // opaque and FillType is gtToBottom. All four corners have radius 7 and OutingLight
            // starts at opaque 109, 109, 109 and is 3 pixels wide. SelectMode is UseSize.
            res.OLAPGridSettings.MouseOverCellLevel = new TSettingsSelect { AllowHyphernation = false, Background = Color.FromArgb(0, 190, 190, 190), BorderColor = Color.FromArgb(192, 192, 192), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 255, 255, 255), Gradient = { Colors = new Color[] { Color.FromArgb(200, 200, 200), Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200) }, Positions = new float[] { 0, 0.4786325f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 89, 89, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(109, 109, 109), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 3 }, Radiuses = { LeftBottom = 7, LeftTop = 7, RightBottom = 7, RightTop = 7 }, SelectMode = TSelectMode.UseSize, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Background alpha is 90 out of 255, so the fill is partly see-through, about 35%
            // opaque. The gradient, border and ForeColor are all alpha 0.
            res.OLAPGridSettings.MouseOverCellMember = new TSettingsSelect { Background = Color.FromArgb(90, 245, 192, 128), BorderColor = Color.FromArgb(0, 255, 255, 255), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 255, 255, 255), Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, SelectMode = TSelectMode.UseSize, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            res.OLAPGridSettings.SelectedColor = Color.FromArgb(207, 220, 255);

            // Smooth scrolling is switched off while AutoScrollBars stays on.
            res.OLAPGridSettings.SmoothScroll = false;

            // OutingLight starts from black at alpha 40, is offset (1, 1) and is 2 pixels wide.
            // InnerLight's first colour has alpha 0. ForeColor is alpha 0 as in the other hover
            // entries.
            res.OLAPGridSettings.ViewUnderMouseData = new TSettingsSelect { Background = Color.FromArgb(240, 240, 240), BorderColor = Color.FromArgb(100, 100, 100), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 255, 255, 255), Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 172, 168, 153), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(1, 1), Positions = new float[] { 0, 1 }, WidthPixel = 2 }, SelectMode = TSelectMode.UseSize, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // The vertical fill runs from 240, 248, 255 to 176, 196, 222, the same pair as
            // CellLevel. Background 100, 149, 237 is set alongside it. InnerLight is 5 pixels wide
            // and OutingLight 1, with all four corners at radius 4.
            res.OLAPPivotAppearance.PivotHierarchyItem = new TSettings { AlignLine = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(100, 149, 237), BorderColor = Color.FromArgb(200, 200, 200), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(240, 248, 255), Color.FromArgb(176, 196, 222) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 5 }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(70, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 1 }, Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // The shadow ends here are FromArgb(0, 0, 0, 0), not Color.Empty. Both have all-zero
            // ARGB, but only Color.Empty reports IsEmpty as true and the two are not Equal, so
            // code comparing with Color.Empty sees them differently. ForeColor is 192, 192, 255.
            res.OLAPPivotAppearance.PivotList = new TSettings { AlignLine = StringAlignment.Center, AlignText = StringAlignment.Center, Background = Color.FromArgb(240, 240, 255), BorderColor = Color.FromArgb(212, 208, 200), Decreases = new Padding(0, 0, 0, 0), FillType = TFillType.gtUsual, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(192, 192, 255), Gradient = { Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Shadow = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Shares the hierarchy item's light settings. The gradient ends at 122, 150, 223, and
            // only the bottom corners get radius 4.
            res.OLAPPivotAppearance.PivotMeasureItem = new TSettings { AlignLine = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(200, 200, 200), Decreases = new Padding(1, 1, 1, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204))), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(240, 248, 255), Color.FromArgb(122, 150, 223) }, Positions = new float[] { 0, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 5 }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(70, 146, 146, 146), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 }, WidthPixel = 1 }, Radiuses = { LeftBottom = 4, RightBottom = 4 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Font(name, 8.25F, Bold) takes the three-argument path, in points with the default
            // charset. Decreases Padding(1, 1, 2, 1) trims 2 on the right and 1 elsewhere. The
            // four stops break at 0.4807692 and 0.482906, about 0.0021 apart, and only the bottom
            // corners have radius 7.
            res.OLAPPivotAppearance.PivotMeasurePosition = new TSettings { AlignLine = StringAlignment.Center, AllowHyphernation = false, Background = Color.FromArgb(236, 233, 216), BorderColor = Color.FromArgb(173, 166, 156), Decreases = new Padding(1, 1, 2, 1), FillType = TFillType.gtToBottom, Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold), ForeColor = Color.FromArgb(0, 0, 0), Gradient = { Colors = new Color[] { Color.FromArgb(253, 253, 253), Color.FromArgb(240, 240, 240), Color.FromArgb(231, 227, 222), Color.FromArgb(245, 241, 237) }, Positions = new float[] { 0, 0.4807692f, 0.482906f, 1 } }, InnerLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Lines3D = new TLines3D(), Outer = Color.FromArgb(0, 255, 255, 255), OutingLight = { Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, Radiuses = { LeftBottom = 7, RightBottom = 7 }, Shadow = { Colors = new Color[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new float[] { 0, 1 } }, TextGap = new Padding(2, 2, 2, 2) };

            // Two plain flags: drag-drop target display on, tree quick search off.
            res.OLAPPivotAppearance.ShowDragDropTarget = true;

            res.OLAPPivotAppearance.TreeQuickSearch = false;

            // Changed in place, like the other hover objects; members not set keep their earlier
            // values.
            var destinationDrag = res.OLAPPivotAppearance.ViewDestinationDrag;
            destinationDrag.AlignLine = StringAlignment.Center;
            destinationDrag.Background = Color.FromArgb(255, 255, 255);
            destinationDrag.BorderColor = Color.FromArgb(255, 192, 128);
            destinationDrag.Decreases = new Padding(0, 0, 0, 0);
            destinationDrag.FillType = TFillType.gtUsual;
            destinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            destinationDrag.ForeColor = Color.FromArgb(0, 0, 0);
            // Gradient stops are given, but FillType is gtUsual.
            destinationDrag.Gradient.Colors = new Color[] { Color.FromArgb(61, 149, 255), Color.FromArgb(157, 185, 235) };
            destinationDrag.Gradient.Positions = new float[] { 0, 1 };
            // InnerLight runs from 255, 192, 128 at alpha 120 to white at alpha 0.
            destinationDrag.InnerLight.Colors = new Color[] { Color.FromArgb(120, 255, 192, 128), Color.FromArgb(0, 255, 255, 255) };
            destinationDrag.InnerLight.Offset = new Point(0, 0);
            destinationDrag.InnerLight.Positions = new float[] { 0, 1 };
            // At 15 pixels this is the widest InnerLight in the method; the next widest is
            // CellGroupSettings at 8.
            destinationDrag.InnerLight.WidthPixel = 15;
            destinationDrag.Lines3D = new TLines3D();
            destinationDrag.Outer = Color.FromArgb(0, 255, 255, 255);
            destinationDrag.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            destinationDrag.OutingLight.Offset = new Point(0, 0);
            destinationDrag.OutingLight.Positions = new float[] { 0, 1 };
            // UseSize, like the other drag and hover selection objects except the three set to
            // None.
            destinationDrag.SelectMode = TSelectMode.UseSize;
            destinationDrag.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            destinationDrag.Shadow.Offset = new Point(0, 0);
            destinationDrag.Shadow.Positions = new float[] { 0, 1 };
            destinationDrag.TextGap = new Padding(2, 2, 2, 2);

            // Changed in place. The gradient and outer-light values below match TabActive's, but
            // the Background is 236, 233, 216 and all four corners are rounded.
            var nearMouse = res.OLAPPivotAppearance.ViewNearMouse;
            nearMouse.AlignLine = StringAlignment.Center;
            nearMouse.Background = Color.FromArgb(236, 233, 216);
            nearMouse.BorderColor = Color.FromArgb(150, 150, 150);
            nearMouse.Decreases = new Padding(1, 1, 1, 1);
            nearMouse.FillType = TFillType.gtToBottom;
            nearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            nearMouse.ForeColor = Color.FromArgb(0, 0, 0);
            // The same symmetric 192 → white → 192 band as TabActive, with the middle stop at
            // 0.4807692.
            nearMouse.Gradient.Colors = new Color[] { Color.FromArgb(192, 192, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(192, 192, 192) };
            nearMouse.Gradient.Positions = new float[] { 0, 0.4807692f, 1 };
            nearMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            nearMouse.InnerLight.Offset = new Point(0, 0);
            nearMouse.InnerLight.Positions = new float[] { 0, 1 };
            nearMouse.Lines3D = new TLines3D();
            nearMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            // Opaque 73, 73, 73 fading to transparent, 1 pixel wide, as on TabActive.
            nearMouse.OutingLight.Colors = new Color[] { Color.FromArgb(73, 73, 73), Color.FromArgb(0, 0, 0, 0) };
            nearMouse.OutingLight.Offset = new Point(0, 0);
            nearMouse.OutingLight.Positions = new float[] { 0, 1 };
            nearMouse.OutingLight.WidthPixel = 1;
            // The four corners are set one at a time, all to 4, because this object is changed in
            // place and is not built with an initializer.
            nearMouse.Radiuses.LeftBottom = 4;
            nearMouse.Radiuses.LeftTop = 4;
            nearMouse.Radiuses.RightBottom = 4;
            nearMouse.Radiuses.RightTop = 4;
            nearMouse.SelectMode = TSelectMode.UseSize;
            nearMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            nearMouse.Shadow.Offset = new Point(0, 0);
            nearMouse.Shadow.Positions = new float[] { 0, 1 };
            nearMouse.TextGap = new Padding(2, 2, 2, 2);

            // Changed in place with the same values as OLAPGridSettings.MouseOver: every colour
            // has alpha 0, Decreases is 0 and SelectMode is None.
            var seriesUnderMouse = res.OLAPPivotAppearance.ViewSeriesUnderMouse;
            seriesUnderMouse.Background = Color.FromArgb(0, 255, 255, 255);
            seriesUnderMouse.BorderColor = Color.FromArgb(0, 255, 255, 255);
            seriesUnderMouse.Decreases = new Padding(0, 0, 0, 0);
            seriesUnderMouse.FillType = TFillType.gtUsual;
            seriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((byte)(204)));
            seriesUnderMouse.ForeColor = Color.FromArgb(0, 255, 255, 255);
            seriesUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(0, 255, 255, 255), Color.FromArgb(0, 255, 255, 255) };
            seriesUnderMouse.Gradient.Positions = new float[] { 0, 1 };
            seriesUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            seriesUnderMouse.InnerLight.Offset = new Point(0, 0);
            seriesUnderMouse.InnerLight.Positions = new float[] { 0, 1 };
            seriesUnderMouse.Lines3D = new TLines3D();
            seriesUnderMouse.Outer = Color.FromArgb(0, 255, 255, 255);
            seriesUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(0, 0, 0, 0), Color.FromArgb(0, 0, 0, 0) };
            seriesUnderMouse.OutingLight.Offset = new Point(0, 0);
            seriesUnderMouse.OutingLight.Positions = new float[] { 0, 1 };
            // None, as for MouseOver and the control and dock hover objects.
            seriesUnderMouse.SelectMode = TSelectMode.None;
            seriesUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty };
            seriesUnderMouse.Shadow.Offset = new Point(0, 0);
            seriesUnderMouse.Shadow.Positions = new float[] { 0, 1 };
            seriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);

            // Runs only after every member above has been set, so it works on the finished values.
            // Any assignment placed after this call would not be seen by it.
            SetSelectAndFocused(res);

            // Declared as TSettingsAll, so the TSettingsFull built here must be assignable to that
            // type. The caller gets the same object this method filled.
            return res;
        }

        #endregion Private Methods
    }
}
