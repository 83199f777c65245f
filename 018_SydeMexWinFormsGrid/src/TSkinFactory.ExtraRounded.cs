/*
 * Builds one complete appearance preset for the grid control and hands it back as a TSettingsAll.
 * A TSettingsFull is created for the current Grid. Its OLAPControlSettings, OLAPDockSettings,
 * OLAPGridSettings and OLAPPivotAppearance groups are then filled in one group after another,
 * mostly by assigning freshly built settings objects. For a few hover and drag entries, the code
 * writes into the objects the constructor created. Apart from SystemColors, which follow the
 * current desktop colour scheme, every value is a literal. Each call also allocates its own fonts
 * and arrays, so presets from separate calls share none of them. SetSelectAndFocused runs once all
 * assignments are done, and the same instance is then returned.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Windows.Forms;
// ReSharper disable CheckNamespace
namespace SydeMex.WinForms.Grid
// ReSharper restore CheckNamespace
{
    internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, IDisposable
    {
        /// <summary>
        /// NoInlining keeps the JIT from folding this large body into its caller, so it always runs
        /// as its own stack frame.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        TSettingsAll CreateSettingsExtraRoundedDesigner()
        {
            // The object is built as TSettingsFull but returned as TSettingsAll, so TSettingsFull
            // must stay assignable to TSettingsAll. It is bound to Grid, so this factory needs
            // Grid set before it is called.
            var result = new TSettingsFull(Grid);
            // Nested blocks such as Gradient = { ... } are C# member initializers. They write into
            // the sub-object the new TSettings already holds and do not replace it, so each of
            // these sub-objects must be non-null straight after construction.
            result.OLAPControlSettings.AdditionalButtonHide = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // These values match AdditionalButtonHide exactly. A change meant for both states has
            // to be made in both blocks.
            result.OLAPControlSettings.AdditionalButtonShow = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // This has the same values as the two additional-button entries: control colours, a
            // solid fill and transparent effects.
            result.OLAPControlSettings.Control = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // This uses the same plain control style as the entries above, written out one member
            // per line.
            result.OLAPControlSettings.MenuToolButton = new SydeMex.Common.TSettings
                {
                    Background = SystemColors.Control,
                    BorderColor = SystemColors.ActiveBorder,
                    Decreases = new Padding(0),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = SystemColors.WindowText,
                    Gradient =
                        {
                            Colors = new[] {Color.Transparent, Color.Transparent},
                            Positions = new[] {0f, 1f}
                        },
                    InnerLight =
                        {
                            Colors = new[] {Color.Empty, Color.Empty},
                            Offset = new Point(0, 0),
                            Positions = new[] {0f, 1f}
                        },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.Transparent,
                    OutingLight =
                        {
                            Colors = new[] {Color.Empty, Color.Empty},
                            Offset = new Point(0, 0),
                            Positions = new[] {0f, 1f}
                        },
                    Shadow =
                        {
                            Colors = new[] {Color.Empty, Color.Empty},
                            Offset = new Point(0, 0),
                            Positions = new[] {0f, 1f}
                        },
                    TextGap = new Padding(2)
                };
            // This is the fifth copy of the plain control block. Each block builds its own Font,
            // Padding values and colour arrays, so no two entries share an object. Replacing or
            // editing this entry's Gradient.Colors array at run time therefore leaves
            // MenuToolButton, Control and the rest untouched.
            result.OLAPControlSettings.MenuToolDropDown = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // Same values again. None of these control blocks sets AlignText, AlignLine,
            // SelectMode or Radiuses. For every one of them those members hold whatever a newly
            // constructed TSettings carries, and only the members named in the initializer differ
            // from that fresh state.
            result.OLAPControlSettings.MenuToolItem = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // Identical to MenuToolItem, including Lines3D, which is a new TLines3D with no
            // members set. A change meant for image items alone belongs here. Editing MenuToolItem
            // does not reach this entry, because the two are separate objects built by separate
            // initializers.
            result.OLAPControlSettings.MenuToolItemForImage = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // The one-argument Padding constructor applies its value to left, top, right and
            // bottom alike. Padding(0) therefore gives zero Decreases all round, and Padding(2) is
            // the same TextGap value as the Padding(2,2,2,2) written out in the dock and grid
            // entries further down.
            result.OLAPControlSettings.MenuToolStrip = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // The track keeps the plain control style, while the slider gets the gradient in the
            // next entry. The two are separate objects, so recolouring the track here does not
            // change the slider, and editing the slider does not change the track.
            result.OLAPControlSettings.TrackBar = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = SystemColors.ActiveBorder,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtUsual,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.Transparent, Color.Transparent }, Positions = new[] { 0f, 1f } },
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // This is the only control-settings entry here with a gradient fill. It runs from
            // LightBlue at 0 to DarkBlue at 1, and BorderColor uses the same DarkBlue as the
            // gradient's end colour.
            result.OLAPControlSettings.TrackBarSlider = new SydeMex.Common.TSettings
            {
                Background = SystemColors.Control,
                BorderColor = Color.DarkBlue,
                Decreases = new Padding(0),
                FillType = SydeMex.Common.TFillType.gtToBottom,
                Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                ForeColor = SystemColors.WindowText,
                Gradient = { Colors = new[] { Color.LightBlue, Color.DarkBlue }, Positions = new[] { 0f, 1f }},
                InnerLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] {
0f, 1f }},
                Lines3D = new SydeMex.Common.TLines3D(),
                Outer = Color.Transparent,
                OutingLight = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }
                    },
                Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                TextGap = new Padding(2)
            };
            // This entry is not replaced. The instance already held by OLAPControlSettings is
            // changed in place, so anything holding a reference to it sees these values. Any
            // member not assigned below keeps whatever the constructor gave it.
            var viewToolItemUnderMouse = result.OLAPControlSettings.ViewToolItemUnderMouse;
            // The local variable only shortens the path, and every write below lands on the hover
            // object OLAPControlSettings already holds. Color.Transparent is a named colour with
            // alpha 0 and RGB 255,255,255. That is why it does not compare equal under == to
            // Color.Empty, which is used for the light and shadow colours further down.
            viewToolItemUnderMouse.Background = Color.Transparent;
            // The border is transparent as well, matching Background, so outline and fill agree
            // even when a painter draws both of them.
            viewToolItemUnderMouse.BorderColor = Color.Transparent;
            // Zero on all four sides, matching the plain control entries above. Switching between
            // those entries and this hover object therefore changes no Decreases value.
            viewToolItemUnderMouse.Decreases = new Padding(0);
            // gtUsual is the same fill type the plain entries use. Within OLAPControlSettings,
            // only TrackBarSlider is given gtToBottom.
            viewToolItemUnderMouse.FillType = SydeMex.Common.TFillType.gtUsual;
            // This sets a new Font instance on the existing object. The Font object it had before
            // is not disposed here.
            viewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            // The fore, back and border colours are all Transparent, so this hover state adds no
            // visible text or fill of its own.
            viewToolItemUnderMouse.ForeColor = Color.Transparent;
            // Both gradient stops are Transparent. Throughout this method Colors and Positions
            // always have the same count, two here, with positions rising from 0 to 1. Adding a
            // colour to any entry needs a matching position in the same place.
            viewToolItemUnderMouse.Gradient.Colors = new[] { Color.Transparent, Color.Transparent };
            viewToolItemUnderMouse.Gradient.Positions = new[] { 0f, 1f };
            // InnerLight, OutingLight and Shadow are reached through the existing instance. These
            // writes replace their colour arrays and offsets but keep the sub-objects themselves.
            viewToolItemUnderMouse.InnerLight.Colors = new[] { Color.Empty, Color.Empty };
            // A zero offset leaves the inner light unshifted, the same as the OutingLight and
            // Shadow offsets set below.
            viewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
            // The two positions pair one to one with the two Empty colours just assigned.
            viewToolItemUnderMouse.InnerLight.Positions = new[] { 0f, 1f };
            // A new default TLines3D replaces whatever the instance held, so no earlier 3D line
            // setting on this object survives the call.
            viewToolItemUnderMouse.Lines3D = new SydeMex.Common.TLines3D();
            // Outer is Transparent here, as in every plain control entry above.
            viewToolItemUnderMouse.Outer = Color.Transparent;
            // OutingLight also gets Color.Empty at both stops. Together with InnerLight and
            // Shadow, this means all three effect layers of this hover object carry no colour.
            viewToolItemUnderMouse.OutingLight.Colors = new[] { Color.Empty, Color.Empty };
            viewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
            viewToolItemUnderMouse.OutingLight.Positions = new[] { 0f, 1f };
            // SelectMode is set only on the select-capable entries. The plain TSettings blocks
            // above never assign it.
            viewToolItemUnderMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            // Shadow gets Color.Empty at both stops with a zero offset. Every entry in this method
            // does the same, except PivotList.
            viewToolItemUnderMouse.Shadow.Colors = new[] { Color.Empty, Color.Empty };
            viewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
            viewToolItemUnderMouse.Shadow.Positions = new[] { 0f, 1f };
            // TextGap is 2 on each side, equal to the plain control entries. Text in the hovered
            // item therefore keeps the same spacing it has when the item is not hovered.
            viewToolItemUnderMouse.TextGap = new Padding(2);
            // DocActive, DocInactive and FloatWindow carry the same values, so active and inactive
            // documents look alike. Change them together if they should stay in step.
            result.OLAPDockSettings.DocActive = new SydeMex.Common.TDockPanelDocSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(13,20,30),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 223,223,229 ), Color.FromArgb( 191,196,207 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // This has the same values as DocActive, with no visual difference between the active
            // and inactive document.
            result.OLAPDockSettings.DocInactive = new SydeMex.Common.TDockPanelDocSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(13,20,30),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 223,223,229 ), Color.FromArgb( 191,196,207 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // FloatWindow is a plain TSettings but is given the same gradient, border and 4-pixel
            // corners as the dock documents.
            result.OLAPDockSettings.FloatWindow = new SydeMex.Common.TSettings
                {
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(13,20,30),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 223,223,229 ), Color.FromArgb( 191,196,207 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // FillType is Solid, so Background is the colour in use here. The Gradient pair is
            // still set, to the same values as the dock documents.
            result.OLAPDockSettings.MainBack = new SydeMex.Common.TSettings
                {
                    Background = Color.FromArgb(183,205,253),
                    BorderColor = Color.FromArgb(224,224,224),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 223,223,229 ), Color.FromArgb( 191,196,207 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Like the toolbar hover entry, MouseOverView is changed in place rather than swapped
            // for a new object. Its Gradient, InnerLight, OutingLight and Shadow sub-objects must
            // already be non-null when this runs.
            var mouseOverView = result.OLAPDockSettings.MouseOverView;
            // Opaque, because the three-argument FromArgb sets alpha to 255. The beige RGB
            // (236,233,216) is the same one PivotMeasureItem and ViewNearMouse use for Background.
            // These are separate literals, so changing the shade in one place leaves the others
            // unchanged.
            mouseOverView.Background = Color.FromArgb(236,233,216);
            // The border (212,208,200) is the same colour PivotList uses for its border.
            mouseOverView.BorderColor = Color.FromArgb(212,208,200);
            // No Decreases on any side. The dock documents and FloatWindow use 1 on every side, so
            // this hover entry differs from them here.
            mouseOverView.Decreases = new Padding(0,0,0,0);
            // gtUsual, unlike the gtToBottom dock documents. The gradient pair set below has alpha
            // 0 at both stops, so it adds nothing visible under either fill type.
            mouseOverView.FillType = SydeMex.Common.TFillType.gtUsual;
            // A new Font object is assigned here too. Every entry in this preset gets its own Font
            // instance, and none is shared between them.
            mouseOverView.Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            // Opaque black text, the same ForeColor the dock documents use.
            mouseOverView.ForeColor = Color.FromArgb(0,0,0);
            // Both stops are white with alpha 0, written as FromArgb(0,255,255,255). That has the
            // same ARGB value as Color.Transparent, but it is not a named colour, so it does not
            // compare equal to Color.Transparent under ==.
            mouseOverView.Gradient.Colors = new []{ Color.FromArgb( 0,255,255,255 ), Color.FromArgb( 0,255,255,255 )};
            mouseOverView.Gradient.Positions = new[] { 0f, 1f };
            // The inner light uses FromArgb(0,0,0,0) rather than Color.Empty. Both have ARGB value
            // 0, but Color.IsEmpty is true only for Color.Empty, so code that tests IsEmpty treats
            // the two differently.
            mouseOverView.InnerLight.Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )};
            // A zero offset, so the inner light is not shifted.
            mouseOverView.InnerLight.Offset = new Point(0,0);
            mouseOverView.InnerLight.Positions = new[] { 0f, 1f };
            // Lines3D is replaced with a fresh default instance, as happens in every entry in this
            // method.
            mouseOverView.Lines3D = new SydeMex.Common.TLines3D();
            // Outer is alpha-0 white, the same value every dock entry uses.
            mouseOverView.Outer = Color.FromArgb( 0,255,255,255 );
            // OutingLight gets the same all-zero pair as InnerLight, so neither light adds colour
            // around the hover area.
            mouseOverView.OutingLight.Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )};
            mouseOverView.OutingLight.Offset = new Point(0,0);
            mouseOverView.OutingLight.Positions = new[] { 0f, 1f };
            // UseSize is the only SelectMode value this method ever assigns. Every entry that sets
            // SelectMode at all uses it.
            mouseOverView.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            // Shadow goes back to Color.Empty, although the light colours above use
            // FromArgb(0,0,0,0). Both kinds of fully transparent colour are therefore mixed within
            // this one entry.
            mouseOverView.Shadow.Colors = new[] { Color.Empty, Color.Empty };
            mouseOverView.Shadow.Offset = new Point(0, 0);
            mouseOverView.Shadow.Positions = new[] { 0f, 1f };
            // The four-argument Padding takes left, top, right and bottom in that order. All four
            // are 2 here, so this value equals Padding(2).
            mouseOverView.TextGap = new Padding(2,2,2,2);
            // The four gradient stops put two colours almost on top of each other. 49.1453/100 =
            // 0.491453 and 49.35897/100 = 0.4935897 differ by about 0.0021. On a 20-pixel caption
            // both fall near pixel 9.8, which gives a hard edge between the light upper half and
            // the darker lower half.
            result.OLAPDockSettings.PaneCaptionActive = new SydeMex.Common.TDockPanelCaptionSettings
                {
                    Background = Color.FromArgb(176,196,222),
                    BorderColor = Color.FromArgb(65,105,225),
                    BottomPadding = 0,
                    Decreases = new Padding(0,0,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(255,255,255),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(207, 223, 255), Color.FromArgb(39, 126, 242), Color.FromArgb(12, 97, 233),
                                    Color.FromArgb(54, 142, 252)
                                },
                            Positions = new[] {0f, 49.1453f/100.0f, 49.35897f/100.0f, 1.0f}
                        },                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    LeftPadding = 3,
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 100,146,146,146 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                        ,WidthPixel = 1},
                    RightPadding = 3,
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(3,2,3,0),
                    TopPadding = 2
                };
            // The split here is 47.4359/100 = 0.474359 against 47.86325/100 = 0.4786325, a gap of
            // about 0.0043. The step therefore sits a little higher than in the active caption.
            result.OLAPDockSettings.PaneCaptionInactive = new SydeMex.Common.TDockPanelCaptionSettings
                {
                    Background = Color.FromArgb(220,220,220),
                    BorderColor = Color.FromArgb(65,105,225),
                    BottomPadding = 0,
                    Decreases = new Padding(0,0,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(255, 255, 255), Color.FromArgb(146, 182, 243), Color.FromArgb(109, 157, 239),
                                    Color.FromArgb(159, 177, 210)
                                },
                            Positions = new[] {0f, 47.4359f/100.0f, 47.86325f/100.0f, 1.0f}
                        },                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    LeftPadding = 3,
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    RightPadding = 3,
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(3,2,3,0),
                    TopPadding = 2
                };
            // BorderColor equals Background, so the strip's border blends into its fill.
            result.OLAPDockSettings.PaneStrip = new SydeMex.Common.TDockPanelStripSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Center,
                    Background = Color.FromArgb(176,196,222),
                    BorderColor = Color.FromArgb(176,196,222),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 223,223,229 ), Color.FromArgb( 191,196,207 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Splitter uses 1-pixel corner radii and no Decreases. Border and fill share one
            // colour.
            result.OLAPDockSettings.Splitter = new SydeMex.Common.TSettings
                {
                    Background = Color.FromArgb(176,196,222),
                    BorderColor = Color.FromArgb(176,196,222),
                    Decreases = new Padding(0,0,0,0),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 223,223,229 ), Color.FromArgb( 191,196,207 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftBottom = 1, LeftTop = 1, RightBottom = 1, RightTop = 1 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Only the bottom corners are set to 4. The top corners keep the constructor's
            // default, so the tab is rounded only at the bottom.
            result.OLAPDockSettings.TabActive = new SydeMex.Common.TDockPanelTabSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(150,150,150),
                    Decreases = new Padding(1,0,1,3),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(192, 192, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(192, 192, 192)
                                },
                            Positions = new[] {0f, 48.07692f/100.0f, 1.0f}
                        },                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 73,73,73 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                        ,WidthPixel = 1},
                    Radiuses = { LeftBottom = 4, RightBottom = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // FillType is Solid, so the four-stop gradient below is stored but not the fill in
            // use. BorderColor equals Background, as in PaneStrip.
            result.OLAPDockSettings.TabInactive = new SydeMex.Common.TDockPanelTabSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(176,196,222),
                    BorderColor = Color.FromArgb(176,196,222),
                    Decreases = new Padding(1,2,1,5),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(255, 255, 255), Color.FromArgb(186, 209, 255), Color.FromArgb(150, 184, 241),
                                    Color.FromArgb(210, 222, 241)
                                },
                            Positions = new[] {0f, 48.07692f/100.0f, 48.2906f/100.0f, 1.0f}
                        },                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Only the top two corners are rounded, the opposite of TabActive, which rounds only
            // its bottom.
            result.OLAPDockSettings.ToolButton = new SydeMex.Common.TDockPanelHideButtonSettings
                {
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(100,149,237),
                    Decreases = new Padding(1,1,1,2),
                    FillType = SydeMex.Common.TFillType.gtCenterToEdge,
                    Font =  new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new[] { Color.FromArgb( 100,255,255,255 ), Color.FromArgb( 0,0,0,0 )}, Positions = new[] { 0f, 1f }
                    },
                    InnerLight =
                        {
                            Colors = new[] {Color.FromArgb(100, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(2, 2), WidthPixel = 4,
                            Positions = new[] {0f, 1f}
                        },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftTop = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // The grid's own border has alpha 0, so no outer border is visible around the grid.
            result.OLAPGridSettings.AutoScrollBars = true;
            // Opaque white, identical to CellData's Background, so empty grid area and ordinary
            // data cells show the same colour.
            result.OLAPGridSettings.Background = Color.FromArgb( 255,255,255 );
            // Alpha 0 with white RGB. The three-argument form FromArgb(255,255,255) would make
            // this border opaque white, so the leading 0 is what keeps it invisible.
            result.OLAPGridSettings.BorderColor = Color.FromArgb( 0,255,255,255 );
            // AlignText Far puts data values at the far edge of the cell, which is the right side
            // in left-to-right layout.
            result.OLAPGridSettings.CellData = new SydeMex.Common.TSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Far,
                    Background = Color.FromArgb(255,255,255),
                    BorderColor = Color.FromArgb(172,168,153),
                    Decreases = new Padding(0,0,0,0),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 61,149,255 ), Color.FromArgb( 157,185,235 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Totals differ from CellData only in a light grey background and a slightly lighter
            // border. Alignment and font are kept.
            result.OLAPGridSettings.CellDataTotal = new SydeMex.Common.TSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Far,
                    Background = Color.FromArgb(235,235,235),
                    BorderColor = Color.FromArgb(192,188,180),
                    Decreases = new Padding(0,0,0,0),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 61,149,255 ), Color.FromArgb( 157,185,235 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // The first two colours are the same. Between 0 and 8.547009/100 ≈ 0.0855 the band is
            // therefore flat, and it then blends to blue. On a 100-pixel group that is about the
            // top 8.5 pixels.
            result.OLAPGridSettings.CellGroupSettings = new SydeMex.Common.TSettings
                {
                    Background = Color.FromArgb(255,255,255),
                    BorderColor = Color.FromArgb(100,120,155),
                    Decreases = new Padding(0,0,0,0),
                    FillType = SydeMex.Common.TFillType.gtCenterToEdge,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(255, 238, 194), Color.FromArgb(255, 238, 194), Color.FromArgb(147, 182, 231)
                                },
                            Positions = new[] {0f, 8.547009f/100.0f, 1.0f}
                        },
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,109,157,239 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                        ,WidthPixel = 8},
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Unlike the other entries, this font is 9 pt bold and uses the Font constructor with
            // default unit and character set, so its size and weight differ from the regular 8.25
            // pt entries.
            result.OLAPGridSettings.CellLevel = new SydeMex.Common.TSettings
                {
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(192,192,192),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 9.0F, FontStyle.Bold),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 240,248,255 ), Color.FromArgb( 176,196,222 )}, Positions = new[] {
0f,1f}},
                    InnerLight =
                        {
                            Colors = new[] {Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 7,
                            Positions = new[] {0f, 1f}
                        },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 2,
                            Positions = new[] {0f, 1f}
                        },
                    Radiuses = { LeftTop = 7, RightTop = 7 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // The three-stop band is grey, then white at 20.29915/100 ≈ 0.203, then grey again, so
            // the highlight sits near the top fifth.
            result.OLAPGridSettings.CellMember = new SydeMex.Common.TSettings
                {
                    Background = Color.FromArgb(240,240,240),
                    BorderColor = Color.FromArgb(200,200,200),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtCenterToEdge,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(230, 230, 230), Color.FromArgb(255, 255, 255), Color.FromArgb(230, 230, 230)
                                },
                            Positions = new[] {0f, 20.29915f/100.0f, 1.0f}
                        },
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 3,
                            Positions = new[] {0f, 1f}
                        },
                    Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Only the left-top corner is rounded, with a radius of 7. The other three keep the
            // constructor's default.
            result.OLAPGridSettings.CellMemberTotal = new SydeMex.Common.TSettings
                {
                    AlignText = StringAlignment.Far,
                    Background = Color.FromArgb(253,254,254),
                    BorderColor = Color.FromArgb(169,169,169),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 240,248,255 ), Color.FromArgb( 176,196,222 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(100, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 3,
                            Positions = new[] {0f, 1f}
                        },
                    Radiuses = { LeftTop = 7 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Pure opaque blue is used while dragging.
            result.OLAPGridSettings.DragColor = Color.FromArgb(0,0,255);
            // Opaque black, the same colour used for ForeColor on nearly every grid entry here, so
            // a focus bound drawn in it matches the cell text.
            result.OLAPGridSettings.FocusedBoundColor = Color.FromArgb(0,0,0);
            // LineColor is the same colour as the CellData border, so grid lines and cell borders
            // match.
            result.OLAPGridSettings.LineColor = Color.FromArgb(172,168,153);
            // Every colour here has alpha 0, so hovering an ordinary cell adds no visible overlay.
            result.OLAPGridSettings.MouseOver = new SydeMex.Common.TSettingsSelect
                {
                    Background = Color.FromArgb(0,255,255,255),
                    BorderColor = Color.FromArgb(0,255,255,255),
                    Decreases = new Padding(0,0,0,0),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,255,255,255),
                    Gradient = { Colors = new []{ Color.FromArgb( 0,255,255,255 ), Color.FromArgb( 0,255,255,255 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    SelectMode = SydeMex.Common.TSelectMode.UseSize,
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // The background has alpha 0. What shows is the grey-white-grey gradient, peaking at
            // 47.86325/100 ≈ 0.479.
            result.OLAPGridSettings.MouseOverCellLevel = new SydeMex.Common.TSettingsSelect
                {
                    AllowHyphernation = false,
                    Background = Color.FromArgb(0,190,190,190),
                    BorderColor = Color.FromArgb(192,192,192),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,255,255,255),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(200, 200, 200), Color.FromArgb(255, 255, 255), Color.FromArgb(200, 200, 200)
                                },
                            Positions = new[] {0f, 47.86325f/100.0f, 1.0f}
                        },
                    InnerLight =
                        {
                            Colors = new[] {Color.FromArgb(0, 89, 89, 255), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0),
                            Positions = new[] {0f, 1f}
                        },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(109, 109, 109), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 3,
                            Positions = new[] {0f, 1f}
                        },
                    Radiuses = { LeftBottom = 7, LeftTop = 7, RightBottom = 7, RightTop = 7 },
                    SelectMode = SydeMex.Common.TSelectMode.UseSize,
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // The background has alpha 90, about 35 % opaque. The cell's own colours show through
            // the orange hover tint.
            result.OLAPGridSettings.MouseOverCellMember = new SydeMex.Common.TSettingsSelect
                {
                    Background = Color.FromArgb(90,245,192,128),
                    BorderColor = Color.FromArgb(0,255,255,255),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,255,255,255),
                    Gradient = { Colors = new []{ Color.FromArgb( 0,255,255,255 ), Color.FromArgb( 0,255,255,255 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    SelectMode = SydeMex.Common.TSelectMode.UseSize,
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // SelectedColor is opaque. Whatever code paints with it draws at full strength.
            result.OLAPGridSettings.SelectedColor = Color.FromArgb(207,220,255);
            // Smooth scrolling is off, while AutoScrollBars, set at the start of this group, is
            // on. The two are separate flags on OLAPGridSettings and are set independently.
            result.OLAPGridSettings.SmoothScroll = false;
            // The OutingLight is about 16 % opaque black (alpha 40), offset (1,1) and 2 pixels
            // wide, which gives a soft shadow toward the bottom-right.
            result.OLAPGridSettings.ViewUnderMouseData = new SydeMex.Common.TSettingsSelect
                {
                    Background = Color.FromArgb(240,240,240),
                    BorderColor = Color.FromArgb(100,100,100),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,255,255,255),
                    Gradient = { Colors = new []{ Color.FromArgb( 0,255,255,255 ), Color.FromArgb( 0,255,255,255 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,172,168,153 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(40, 0, 0, 0), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(1, 1), WidthPixel = 2,
                            Positions = new[] {0f, 1f}
                        },
                    SelectMode = SydeMex.Common.TSelectMode.UseSize,
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Background is opaque but FillType is Gradient, so the pale-to-steel-blue gradient
            // fills the item.
            result.OLAPPivotAppearance.PivotHierarchyItem = new SydeMex.Common.TSettings
                {
                    AlignLine = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(100,149,237),
                    BorderColor = Color.FromArgb(200,200,200),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 240,248,255 ), Color.FromArgb( 176,196,222 )}, Positions = new[] {
0f,1f}},
                    InnerLight =
                        {
                            Colors = new[] {Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 5,
                            Positions = new[] {0f, 1f}
                        },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(70, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 1,
                            Positions = new[] {0f, 1f}
                        },
                    Radiuses = { LeftBottom = 4, LeftTop = 4, RightBottom = 4, RightTop = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // The Shadow here uses FromArgb(0,0,0,0) in place of Color.Empty, unlike the other
            // entries. Both draw nothing, but the two are not equal under ==.
            result.OLAPPivotAppearance.PivotList = new SydeMex.Common.TSettings
                {
                    AlignLine = StringAlignment.Center,
                    AlignText = StringAlignment.Center,
                    Background = Color.FromArgb(240,240,255),
                    BorderColor = Color.FromArgb(212,208,200),
                    Decreases = new Padding(0,0,0,0),
                    FillType = SydeMex.Common.TFillType.gtUsual,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(192,192,255),
                    Gradient = { Colors = new []{ Color.FromArgb( 0,255,255,255 ), Color.FromArgb( 0,255,255,255 )}, Positions = new[] {
0f,1f}},
                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Shadow = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // This uses the same glow settings as PivotHierarchyItem, but the gradient ends in a
            // deeper blue and only the bottom corners are rounded.
            result.OLAPPivotAppearance.PivotMeasureItem = new SydeMex.Common.TSettings
                {
                    AlignLine = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(236,233,216),
                    BorderColor = Color.FromArgb(200,200,200),
                    Decreases = new Padding(1,1,1,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204))),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient = { Colors = new []{ Color.FromArgb( 240,248,255 ), Color.FromArgb( 122,150,223 )}, Positions = new[] {
0f,1f}},
                    InnerLight =
                        {
                            Colors = new[] {Color.FromArgb(240, 255, 255, 255), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 5,
                            Positions = new[] {0f, 1f}
                        },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight =
                        {
                            Colors = new[] {Color.FromArgb(70, 146, 146, 146), Color.FromArgb(0, 0, 0, 0)}, Offset = new Point(0, 0), WidthPixel = 1,
                            Positions = new[] {0f, 1f}
                        },
                    Radiuses = { LeftBottom = 4, RightBottom = 4 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // Decreases is wider on the right (2) than on the other sides (1).
            result.OLAPPivotAppearance.PivotMeasurePosition = new SydeMex.Common.TSettings
                {
                    AlignLine = StringAlignment.Center,
                    AllowHyphernation = false,
                    Background = Color.FromArgb(236,233,216),
                    BorderColor = Color.FromArgb(173,166,156),
                    Decreases = new Padding(1,1,2,1),
                    FillType = SydeMex.Common.TFillType.gtToBottom,
                    Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold),
                    ForeColor = Color.FromArgb(0,0,0),
                    Gradient =
                        {
                            Colors = new[]
                                {
                                    Color.FromArgb(253, 253, 253), Color.FromArgb(240, 240, 240), Color.FromArgb(231, 227, 222),
                                    Color.FromArgb(245, 241, 237)
                                },
                            Positions = new[] {0f, 48.07692f/100.0f, 48.2906f/100.0f, 1.0f}
                        },                    InnerLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Lines3D = new SydeMex.Common.TLines3D(),
                    Outer = Color.FromArgb( 0,255,255,255 ),
                    OutingLight = { Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )}, Offset = new Point(0,0), Positions = new[] { 0f, 1f }
                    },
                    Radiuses = { LeftBottom = 7, RightBottom = 7 },
                    Shadow = { Colors = new[] { Color.Empty, Color.Empty }, Offset = new Point(0, 0), Positions = new[] { 0f, 1f }},
                    TextGap = new Padding(2,2,2,2)
                };
            // This turns on the drop-target display whose look is set by ViewDestinationDrag
            // below.
            result.OLAPPivotAppearance.ShowDragDropTarget = true;
            // Quick search in the tree is turned off. The flag sits beside ShowDragDropTarget in
            // OLAPPivotAppearance but is set independently of it.
            result.OLAPPivotAppearance.TreeQuickSearch = false;
            // ViewDestinationDrag is changed in place. Only the members listed below are
            // overwritten, and Radiuses is left at whatever the existing instance holds.
            var viewDestinationDrag = result.OLAPPivotAppearance.ViewDestinationDrag;
            // Centred AlignLine. AlignText is not written anywhere in this block, so it stays at
            // the value the existing instance already holds.
            viewDestinationDrag.AlignLine = StringAlignment.Center;
            // Opaque white background, the same colour the grid itself uses for its Background.
            viewDestinationDrag.Background = Color.FromArgb(255,255,255);
            // The orange border (255,192,128) has the same RGB as the first InnerLight colour
            // below, so the outline and the glow share one hue. A change to either colour has to
            // be made in both places for them to stay matched.
            viewDestinationDrag.BorderColor = Color.FromArgb(255,192,128);
            // Zero Decreases on every side.
            viewDestinationDrag.Decreases = new Padding(0,0,0,0);
            // gtUsual fill. Of the in-place pivot entries, only ViewNearMouse uses gtToBottom.
            viewDestinationDrag.FillType = SydeMex.Common.TFillType.gtUsual;
            // Another new Font. Assigning it replaces the reference this instance held before.
            viewDestinationDrag.Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            // Opaque black text.
            viewDestinationDrag.ForeColor = Color.FromArgb(0,0,0);
            // The blue pair (61,149,255) to (157,185,235) is the same one CellData and
            // CellDataTotal carry. These are new arrays, so later editing one entry's array does
            // not affect another.
            viewDestinationDrag.Gradient.Colors = new []{ Color.FromArgb( 61,149,255 ), Color.FromArgb( 157,185,235 )};
            viewDestinationDrag.Gradient.Positions = new[] { 0f, 1f };
            // The inner light runs from about 47 % orange (alpha 120) to fully transparent white
            // over 15 pixels. The colour matches BorderColor (255,192,128).
            viewDestinationDrag.InnerLight.Colors = new[] {Color.FromArgb(120, 255, 192, 128), Color.FromArgb(0, 255, 255, 255)};
            // No offset, so the inner light is not shifted. ToolButton, by contrast, moves its
            // inner light by (2,2).
            viewDestinationDrag.InnerLight.Offset = new Point(0, 0);
            // Positions 0 and 1 put the half-transparent orange and the fully transparent white at
            // the two ends of the band whose width is set next.
            viewDestinationDrag.InnerLight.Positions = new[] {0f, 1f};
            // WidthPixel 15 is much wider than the 1 to 8 used elsewhere, so the glow reaches well
            // into the target area.
            viewDestinationDrag.InnerLight.WidthPixel = 15;
            // A fresh default Lines3D replaces the instance's previous one.
            viewDestinationDrag.Lines3D = new SydeMex.Common.TLines3D();
            // Outer is alpha-0 white, as in the other pivot entries.
            viewDestinationDrag.Outer = Color.FromArgb( 0,255,255,255 );
            // The outer light has alpha 0 at both stops, so only the inner glow and the border
            // mark the drop target.
            viewDestinationDrag.OutingLight.Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )};
            viewDestinationDrag.OutingLight.Offset = new Point(0,0);
            viewDestinationDrag.OutingLight.Positions = new[] { 0f, 1f };
            // The same UseSize mode as the other select entries.
            viewDestinationDrag.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            // Shadow uses Color.Empty with a zero offset, the same as nearly every other entry.
            viewDestinationDrag.Shadow.Colors = new[] { Color.Empty, Color.Empty };
            viewDestinationDrag.Shadow.Offset = new Point(0, 0);
            viewDestinationDrag.Shadow.Positions = new[] { 0f, 1f };
            // TextGap is 2 on every side, matching PivotHierarchyItem and PivotMeasureItem.
            viewDestinationDrag.TextGap = new Padding(2,2,2,2);
            // ViewNearMouse is changed in place. Unlike the other in-place entries it also sets
            // all four corner radii, to 4.
            var viewNearMouse = result.OLAPPivotAppearance.ViewNearMouse;
            // Centred AlignLine. AlignText is left as the existing instance holds it, as in
            // ViewDestinationDrag.
            viewNearMouse.AlignLine = StringAlignment.Center;
            // Opaque beige, the same RGB as PivotMeasureItem's Background and the dock
            // MouseOverView.
            viewNearMouse.Background = Color.FromArgb(236,233,216);
            // A mid-grey border, the same (150,150,150) that TabActive uses.
            viewNearMouse.BorderColor = Color.FromArgb(150,150,150);
            // Decreases is 1 on every side, like PivotHierarchyItem and PivotMeasureItem.
            viewNearMouse.Decreases = new Padding(1,1,1,1);
            // gtToBottom, the same fill type as TabActive, whose three-stop colours are repeated
            // just below.
            viewNearMouse.FillType = SydeMex.Common.TFillType.gtToBottom;
            viewNearMouse.Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            viewNearMouse.ForeColor = Color.FromArgb(0,0,0);
            // Grey, white, grey, the same three colours as TabActive. Positions are set next to 0,
            // about 0.4808 and 1. On an item 25 pixels high, 0.48077 × 25 ≈ 12.0, so the white
            // peak lands near pixel 12, with grey at both the top and bottom edges.
            viewNearMouse.Gradient.Colors = new[]
                {
                    Color.FromArgb(192, 192, 192), Color.FromArgb(255, 255, 255), Color.FromArgb(192, 192, 192)
                };
            // 48.07692/100 ≈ 0.4808 puts the white peak just above the middle, as in TabActive.
            viewNearMouse.Gradient.Positions = new[] {0f, 48.07692f/100.0f, 1.0f};
            // The inner light has alpha 0 at both stops. Unlike ViewDestinationDrag, this entry
            // has no glow inside its edge.
            viewNearMouse.InnerLight.Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )};
            viewNearMouse.InnerLight.Offset = new Point(0,0);
            viewNearMouse.InnerLight.Positions = new[] { 0f, 1f };
            // A new default Lines3D, as in every entry here.
            viewNearMouse.Lines3D = new SydeMex.Common.TLines3D();
            // Outer is alpha-0 white.
            viewNearMouse.Outer = Color.FromArgb( 0,255,255,255 );
            // The fade runs from (73,73,73) at position 0 to fully transparent black at position
            // 1, across the width assigned a few lines below.
            viewNearMouse.OutingLight.Colors = new[] { Color.FromArgb( 73,73,73 ), Color.FromArgb( 0,0,0,0 )};
            // A zero offset, whereas ViewUnderMouseData shifts its outer light by (1,1).
            viewNearMouse.OutingLight.Offset = new Point(0,0);
            viewNearMouse.OutingLight.Positions = new[] { 0f, 1f };
            // The outer light is opaque dark grey, 1 pixel wide, matching TabActive.
            viewNearMouse.OutingLight.WidthPixel = 1;
            // The existing Radiuses object has each corner written separately. Any corner left out
            // of these four lines would keep its earlier value, so all four are listed to make the
            // rounding even.
            viewNearMouse.Radiuses.LeftBottom = 4;
            viewNearMouse.Radiuses.LeftTop = 4;
            viewNearMouse.Radiuses.RightBottom = 4;
            viewNearMouse.Radiuses.RightTop = 4;
            // UseSize, like every other SelectMode assigned in this method.
            viewNearMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            // Shadow uses Color.Empty at both stops with no offset.
            viewNearMouse.Shadow.Colors = new[] { Color.Empty, Color.Empty };
            viewNearMouse.Shadow.Offset = new Point(0, 0);
            viewNearMouse.Shadow.Positions = new[] { 0f, 1f };
            // TextGap is 2 on every side, as in the other pivot entries.
            viewNearMouse.TextGap = new Padding(2,2,2,2);
            // ViewSeriesUnderMouse is changed in place. Every colour it gets has alpha 0, so the
            // hover draws nothing visible however the fill, border or text are painted.
            var viewSeriesUnderMouse = result.OLAPPivotAppearance.ViewSeriesUnderMouse;
            // This object mirrors the grid's MouseOver entry, with the same alpha-0 white colours,
            // zero Decreases, gtUsual fill and UseSize mode, so series hover and cell hover carry
            // matching settings.
            viewSeriesUnderMouse.Background = Color.FromArgb(0,255,255,255);
            viewSeriesUnderMouse.BorderColor = Color.FromArgb(0,255,255,255);
            // Zero Decreases on every side, as in MouseOver.
            viewSeriesUnderMouse.Decreases = new Padding(0,0,0,0);
            // gtUsual, the same fill type as MouseOver.
            viewSeriesUnderMouse.FillType = SydeMex.Common.TFillType.gtUsual;
            // A new Font instance of its own, like every other entry.
            viewSeriesUnderMouse.Font =  new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, ((Byte)(204)));
            viewSeriesUnderMouse.ForeColor = Color.FromArgb(0,255,255,255);
            // Both gradient stops are the same alpha-0 white as Background, two colours with two
            // positions.
            viewSeriesUnderMouse.Gradient.Colors = new []{ Color.FromArgb( 0,255,255,255 ), Color.FromArgb( 0,255,255,255 )};
            viewSeriesUnderMouse.Gradient.Positions = new[] { 0f, 1f };
            // The inner light is all-zero ARGB at both ends.
            viewSeriesUnderMouse.InnerLight.Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )};
            viewSeriesUnderMouse.InnerLight.Offset = new Point(0,0);
            viewSeriesUnderMouse.InnerLight.Positions = new[] { 0f, 1f };
            // A fresh default Lines3D replaces the instance's earlier one.
            viewSeriesUnderMouse.Lines3D = new SydeMex.Common.TLines3D();
            viewSeriesUnderMouse.Outer = Color.FromArgb( 0,255,255,255 );
            viewSeriesUnderMouse.OutingLight.Colors = new[] { Color.FromArgb( 0,0,0,0 ), Color.FromArgb( 0,0,0,0 )};
            viewSeriesUnderMouse.OutingLight.Offset = new Point(0,0);
            viewSeriesUnderMouse.OutingLight.Positions = new[] { 0f, 1f };
            // UseSize, the same mode as MouseOver.
            viewSeriesUnderMouse.SelectMode = SydeMex.Common.TSelectMode.UseSize;
            // Shadow gets Color.Empty with a zero offset.
            viewSeriesUnderMouse.Shadow.Colors = new[] { Color.Empty, Color.Empty };
            viewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
            viewSeriesUnderMouse.Shadow.Positions = new[] { 0f, 1f };
            // TextGap is 2 on every side, as in MouseOver.
            viewSeriesUnderMouse.TextGap = new Padding(2,2,2,2);
            // This call comes after every assignment above. Any property it sets therefore
            // overrides the value given here. Moving it earlier would let the assignments above
            // overwrite its selection and focus defaults.
            SetSelectAndFocused( result );
            // The instance created at the start is what goes back, not a copy, after
            // SetSelectAndFocused has worked on it.
            return result;
        }
    }
}
