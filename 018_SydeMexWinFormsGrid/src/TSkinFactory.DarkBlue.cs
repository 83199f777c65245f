/*
 * Builds one complete appearance set for the grid. It creates a TSettingsFull bound to Grid, fills
 * forty appearance records, and returns it as TSettingsAll. The records cover the control's tool
 * buttons and track bar, the docking frame, the grid cells and the pivot lists. The method runs in
 * three phases: it declares every local, constructs every record together with its own TLines3D,
 * and then sets each record's properties in turn before handing it to a slot on S. Thirty-five
 * records are new objects that replace a slot's previous value. Five are existing members of S
 * that are edited in place. Once every slot is filled, SetSelectAndFocused receives the populated
 * S, and every object, font and array is created anew on each call.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Drawing.Printing;
using System.Drawing.Drawing2D;
using System.Security.AccessControl;

using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal partial class TSkinFactory : TSkinFactoryBase<TOLAPControlGeneral, TSettingsFull>, IDisposable
    {
        /// <summary>
        /// NoInlining tells the JIT never to inline this method into its caller, so this very long
        /// body always runs as its own call frame. The method takes no arguments, has no branches
        /// or early exits, and always ends by returning the object it built.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private TSettingsAll CreateSettingsDarkBlueDesigner() 
        {
			// S is the only object that leaves the method. The return statement compiles only
			// because TSettingsFull converts implicitly to TSettingsAll, and the dock assignments
			// further down use that same conversion to reach OLAPDockSettings. S's constructor
			// must already supply non-null OLAPControlSettings, OLAPGridSettings and
			// OLAPPivotAppearance objects, plus several sub-records such as
			// ViewToolItemUnderMouse, because their members are assigned directly without a new.
			TSettingsFull S = new TSettingsFull(Grid);
			// Each record local is paired with the TLines3D local that is handed to its Lines3D
			// property, but the numeric suffixes do not always match. TS_38 takes l3d_41, TS_45
			// takes l3d_48, and TS_66 takes l3d_68. When editing, follow the Lines3D assignment
			// rather than the suffix to see which pair belongs together.
			TSettings TS;
			TLines3D l3d;
			TSettings TS_2;
			TLines3D l3d_2;
			TSettings TS_4;
			TLines3D l3d_4;
			TSettings TS_6;
			TLines3D l3d_6;
			TSettings TS_8;
			TLines3D l3d_8;
			TSettings TS_10;
			TLines3D l3d_10;
			TSettings TS_12;
			TLines3D l3d_12;
			TSettings TS_14;
			TLines3D l3d_14;
			TSettings TS_16;
			TLines3D l3d_16;
			TSettings TS_18;
			TLines3D l3d_18;
			TLines3D l3d_19;
			TDockPanelDocSettings TDOCS;
			TLines3D l3d_21;
			TDockPanelDocSettings TDOCS_2;
			TLines3D l3d_23;
			TSettings TS_28;
			TLines3D l3d_28;
			TSettings TS_30;
			TLines3D l3d_30;
			TLines3D l3d_32;
			TDockPanelCaptionSettings TPCS;
			TLines3D l3d_35;
			TDockPanelCaptionSettings TPCS2;
			TLines3D l3d_37;
			TDockPanelStripSettings TPSS;
			TLines3D l3d_39;
			TSettings TS_38;
			TLines3D l3d_41;
			TDockPanelTabSettings TPANEL;
			TLines3D l3d_42;
			TDockPanelTabSettings TPANEL2;
			TLines3D l3d_44;
			TDockPanelHideButtonSettings HIDEBUTTON;
			TLines3D l3d_46;
			TSettings TS_45;
			TLines3D l3d_48;
			TSettings TS_50;
			TLines3D l3d_50;
			TSettings TS_52;
			TLines3D l3d_52;
			TSettings TS_54;
			TLines3D l3d_54;
			TSettings TS_56;
			TLines3D l3d_56;
			TSettings TS_58;
			TLines3D l3d_58;
			TSettingsSelect TSS;
			TLines3D l3d_60;
			TSettingsSelect TSS_2;
			TLines3D l3d_62;
			TSettingsSelect TSS_4;
			TLines3D l3d_64;
			TSettingsSelect TSS_6;
			TLines3D l3d_66;
			TSettings TS_66;
			TLines3D l3d_68;
			TSettings TS_68;
			TLines3D l3d_70;
			TSettings TS_70;
			TLines3D l3d_72;
			TSettings TS_72;
			TLines3D l3d_74;
			TLines3D l3d_76;
			TLines3D l3d_78;
			TLines3D l3d_79;
			
			// Every object is constructed before any property is set. The configuration lines
			// below then reach straight into nested members such as Gradient, InnerLight,
			// OutingLight, Shadow and Radiuses without creating them. Each record type's
			// constructor must therefore create those sub-objects itself; otherwise the first such
			// assignment throws NullReferenceException.
			TS = new TSettings();
			l3d = new TLines3D();
			TS_2 = new TSettings();
			l3d_2 = new TLines3D();
			TS_4 = new TSettings();
			l3d_4 = new TLines3D();
			TS_6 = new TSettings();
			l3d_6 = new TLines3D();
			TS_8 = new TSettings();
			l3d_8 = new TLines3D();
			TS_10 = new TSettings();
			l3d_10 = new TLines3D();
			TS_12 = new TSettings();
			l3d_12 = new TLines3D();
			TS_14 = new TSettings();
			l3d_14 = new TLines3D();
			TS_16 = new TSettings();
			l3d_16 = new TLines3D();
			TS_18 = new TSettings();
			l3d_18 = new TLines3D();
			// l3d_19 has no record constructed beside it because it goes to
			// ViewToolItemUnderMouse, which already exists on S and is edited in place. l3d_32,
			// l3d_76, l3d_78 and l3d_79 are the same case for MouseOverView, ViewDestinationDrag,
			// ViewNearMouse and ViewSeriesUnderMouse.
			l3d_19 = new TLines3D();
			TDOCS = new TDockPanelDocSettings();
			l3d_21 = new TLines3D();
			TDOCS_2 = new TDockPanelDocSettings();
			l3d_23 = new TLines3D();
			TS_28 = new TSettings();
			l3d_28 = new TLines3D();
			TS_30 = new TSettings();
			l3d_30 = new TLines3D();
			l3d_32 = new TLines3D();
			TPCS = new TDockPanelCaptionSettings();
			l3d_35 = new TLines3D();
			TPCS2 = new TDockPanelCaptionSettings();
			l3d_37 = new TLines3D();
			TPSS = new TDockPanelStripSettings();
			l3d_39 = new TLines3D();
			TS_38 = new TSettings();
			l3d_41 = new TLines3D();
			TPANEL = new TDockPanelTabSettings();
			l3d_42 = new TLines3D();
			TPANEL2 = new TDockPanelTabSettings();
			l3d_44 = new TLines3D();
			HIDEBUTTON = new TDockPanelHideButtonSettings();
			l3d_46 = new TLines3D();
			TS_45 = new TSettings();
			l3d_48 = new TLines3D();
			TS_50 = new TSettings();
			l3d_50 = new TLines3D();
			TS_52 = new TSettings();
			l3d_52 = new TLines3D();
			TS_54 = new TSettings();
			l3d_54 = new TLines3D();
			TS_56 = new TSettings();
			l3d_56 = new TLines3D();
			TS_58 = new TSettings();
			l3d_58 = new TLines3D();
			TSS = new TSettingsSelect();
			l3d_60 = new TLines3D();
			TSS_2 = new TSettingsSelect();
			l3d_62 = new TLines3D();
			TSS_4 = new TSettingsSelect();
			l3d_64 = new TLines3D();
			TSS_6 = new TSettingsSelect();
			l3d_66 = new TLines3D();
			TS_66 = new TSettings();
			l3d_68 = new TLines3D();
			TS_68 = new TSettings();
			l3d_70 = new TLines3D();
			TS_70 = new TSettings();
			l3d_72 = new TLines3D();
			TS_72 = new TSettings();
			l3d_74 = new TLines3D();
			l3d_76 = new TLines3D();
			l3d_78 = new TLines3D();
			// After this line the method holds forty default-constructed TLines3D objects and
			// thirty-five new records. None of the TLines3D objects receives any property
			// assignment anywhere in the method, so every record's Lines3D keeps whatever a fresh
			// TLines3D contains.
			l3d_79 = new TLines3D();
			// TS through TS_16 form eight records with identical values. Their Background,
			// BorderColor and ForeColor come from SystemColors, so these parts follow the user's
			// Windows color scheme when the program runs rather than using fixed RGB values. TS_18
			// is the first record in this group that differs.
			TS.Background = SystemColors.Control;
			TS.BorderColor = SystemColors.ActiveBorder;
			// Padding(0) sets all four sides to zero, the same as Padding(0, 0, 0, 0), which the
			// docking records further down spell out in full.
			TS.Decreases = new Padding(0);
			TS.FillType = TFillType.gtUsual;
			// Every record gets its own new Font. The same family, size, style and unit appear
			// almost everywhere in this method; the final byte is passed through as the GDI
			// character-set argument. Font is IDisposable, and nothing here disposes these fonts,
			// so they live as long as the records that hold them.
			TS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS.ForeColor = SystemColors.WindowText;
			// Both gradient stops are Color.Transparent, so this gradient adds no visible color
			// whatever FillType is chosen. Every Colors array in this method has exactly as many
			// entries as its matching Positions array, and every Positions array starts at 0.0 and
			// ends at 1.0.
			TS.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS.Gradient.Positions = new float[] {0.0F, 1.0F};
			// Color.Empty and Color.Transparent both have an alpha of zero, but only Color.Empty
			// reports IsEmpty as true. These light and shadow arrays therefore hold the empty
			// value, while the gradient above holds the named transparent color. Any code that
			// tests IsEmpty can tell the two apart.
			TS.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS.InnerLight.Offset = new Point(0, 0);
			TS.InnerLight.Positions = new float[] {0.0F, 1.0F};
			// No two records share a TLines3D. Each of the forty instances is assigned to exactly
			// one Lines3D property, so changing one record's line object later cannot affect
			// another record's drawing.
			TS.Lines3D = l3d;
			TS.Outer = Color.Transparent;
			TS.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS.OutingLight.Offset = new Point(0, 0);
			TS.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS.Shadow.Offset = new Point(0, 0);
			TS.Shadow.Positions = new float[] {0.0F, 1.0F};
			// Padding(2) puts 2 on every side, the same value the later blocks write as Padding(2,
			// 2, 2, 2).
			TS.TextGap = new Padding(2);
			
			// Assigning TS replaces the object that S's constructor put in AdditionalButtonHide;
			// nothing is merged into it. The same holds for every slot below that receives one of
			// the locally built records.
			S.OLAPControlSettings.AdditionalButtonHide = TS;
			TS_2.Background = SystemColors.Control;
			TS_2.BorderColor = SystemColors.ActiveBorder;
			TS_2.Decreases = new Padding(0);
			TS_2.FillType = TFillType.gtUsual;
			TS_2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_2.ForeColor = SystemColors.WindowText;
			TS_2.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_2.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_2.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_2.InnerLight.Offset = new Point(0, 0);
			TS_2.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_2.Lines3D = l3d_2;
			TS_2.Outer = Color.Transparent;
			TS_2.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_2.OutingLight.Offset = new Point(0, 0);
			TS_2.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_2.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_2.Shadow.Offset = new Point(0, 0);
			TS_2.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_2.TextGap = new Padding(2);
			
			S.OLAPControlSettings.AdditionalButtonShow = TS_2;
			// TS_4 becomes the Control slot. It is value for value the same as TS and TS_2, but it
			// is a separate object with a separate font and separate arrays, so tuning one control
			// part later does not change the others.
			TS_4.Background = SystemColors.Control;
			TS_4.BorderColor = SystemColors.ActiveBorder;
			TS_4.Decreases = new Padding(0);
			TS_4.FillType = TFillType.gtUsual;
			TS_4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_4.ForeColor = SystemColors.WindowText;
			TS_4.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_4.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_4.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_4.InnerLight.Offset = new Point(0, 0);
			TS_4.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_4.Lines3D = l3d_4;
			TS_4.Outer = Color.Transparent;
			TS_4.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_4.OutingLight.Offset = new Point(0, 0);
			TS_4.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_4.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_4.Shadow.Offset = new Point(0, 0);
			TS_4.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_4.TextGap = new Padding(2);
			
			S.OLAPControlSettings.Control = TS_4;
			TS_6.Background = SystemColors.Control;
			TS_6.BorderColor = SystemColors.ActiveBorder;
			TS_6.Decreases = new Padding(0);
			TS_6.FillType = TFillType.gtUsual;
			TS_6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_6.ForeColor = SystemColors.WindowText;
			TS_6.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_6.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_6.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_6.InnerLight.Offset = new Point(0, 0);
			TS_6.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_6.Lines3D = l3d_6;
			TS_6.Outer = Color.Transparent;
			TS_6.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_6.OutingLight.Offset = new Point(0, 0);
			TS_6.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_6.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_6.Shadow.Offset = new Point(0, 0);
			TS_6.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_6.TextGap = new Padding(2);
			
			// MenuToolButton, MenuToolDropDown, MenuToolItem, MenuToolItemForImage and
			// MenuToolStrip each receive their own copy of the same system-colored record. The
			// only difference between any two of them is which TLines3D instance they hold.
			S.OLAPControlSettings.MenuToolButton = TS_6;
			TS_8.Background = SystemColors.Control;
			TS_8.BorderColor = SystemColors.ActiveBorder;
			TS_8.Decreases = new Padding(0);
			TS_8.FillType = TFillType.gtUsual;
			TS_8.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_8.ForeColor = SystemColors.WindowText;
			TS_8.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_8.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_8.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_8.InnerLight.Offset = new Point(0, 0);
			TS_8.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_8.Lines3D = l3d_8;
			TS_8.Outer = Color.Transparent;
			TS_8.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_8.OutingLight.Offset = new Point(0, 0);
			TS_8.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_8.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_8.Shadow.Offset = new Point(0, 0);
			TS_8.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_8.TextGap = new Padding(2);
			
			S.OLAPControlSettings.MenuToolDropDown = TS_8;
			TS_10.Background = SystemColors.Control;
			TS_10.BorderColor = SystemColors.ActiveBorder;
			TS_10.Decreases = new Padding(0);
			TS_10.FillType = TFillType.gtUsual;
			TS_10.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_10.ForeColor = SystemColors.WindowText;
			TS_10.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_10.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_10.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_10.InnerLight.Offset = new Point(0, 0);
			TS_10.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_10.Lines3D = l3d_10;
			TS_10.Outer = Color.Transparent;
			TS_10.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_10.OutingLight.Offset = new Point(0, 0);
			TS_10.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_10.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_10.Shadow.Offset = new Point(0, 0);
			TS_10.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_10.TextGap = new Padding(2);
			
			S.OLAPControlSettings.MenuToolItem = TS_10;
			TS_12.Background = SystemColors.Control;
			TS_12.BorderColor = SystemColors.ActiveBorder;
			TS_12.Decreases = new Padding(0);
			TS_12.FillType = TFillType.gtUsual;
			TS_12.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_12.ForeColor = SystemColors.WindowText;
			TS_12.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_12.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_12.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_12.InnerLight.Offset = new Point(0, 0);
			TS_12.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_12.Lines3D = l3d_12;
			TS_12.Outer = Color.Transparent;
			TS_12.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_12.OutingLight.Offset = new Point(0, 0);
			TS_12.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_12.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_12.Shadow.Offset = new Point(0, 0);
			TS_12.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_12.TextGap = new Padding(2);
			
			S.OLAPControlSettings.MenuToolItemForImage = TS_12;
			TS_14.Background = SystemColors.Control;
			TS_14.BorderColor = SystemColors.ActiveBorder;
			TS_14.Decreases = new Padding(0);
			TS_14.FillType = TFillType.gtUsual;
			TS_14.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_14.ForeColor = SystemColors.WindowText;
			TS_14.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_14.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_14.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_14.InnerLight.Offset = new Point(0, 0);
			TS_14.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_14.Lines3D = l3d_14;
			TS_14.Outer = Color.Transparent;
			TS_14.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_14.OutingLight.Offset = new Point(0, 0);
			TS_14.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_14.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_14.Shadow.Offset = new Point(0, 0);
			TS_14.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_14.TextGap = new Padding(2);
			
			S.OLAPControlSettings.MenuToolStrip = TS_14;
			TS_16.Background = SystemColors.Control;
			TS_16.BorderColor = SystemColors.ActiveBorder;
			TS_16.Decreases = new Padding(0);
			TS_16.FillType = TFillType.gtUsual;
			TS_16.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_16.ForeColor = SystemColors.WindowText;
			TS_16.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			TS_16.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_16.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_16.InnerLight.Offset = new Point(0, 0);
			TS_16.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_16.Lines3D = l3d_16;
			TS_16.Outer = Color.Transparent;
			TS_16.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_16.OutingLight.Offset = new Point(0, 0);
			TS_16.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_16.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_16.Shadow.Offset = new Point(0, 0);
			TS_16.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_16.TextGap = new Padding(2);
			
			// TrackBar takes TS_16, the last of the eight identical system-colored records. Its
			// Background is SystemColors.Control, and TrackBarSlider below keeps that same
			// background.
			S.OLAPControlSettings.TrackBar = TS_16;
			// TS_18 is the only record in the OLAPControlSettings group with a visible gradient.
			// It runs from Color.LightBlue to Color.DarkBlue with FillType gtToBottom, and its
			// border is Color.DarkBlue instead of the system border color.
			TS_18.Background = SystemColors.Control;
			TS_18.BorderColor = Color.DarkBlue;
			TS_18.Decreases = new Padding(0);
			TS_18.FillType = TFillType.gtToBottom;
			TS_18.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_18.ForeColor = SystemColors.WindowText;
			TS_18.Gradient.Colors = new Color[] { Color.LightBlue, Color.DarkBlue};
			TS_18.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_18.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_18.InnerLight.Offset = new Point(0, 0);
			TS_18.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_18.Lines3D = l3d_18;
			TS_18.Outer = Color.Transparent;
			TS_18.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_18.OutingLight.Offset = new Point(0, 0);
			TS_18.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_18.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_18.Shadow.Offset = new Point(0, 0);
			TS_18.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_18.TextGap = new Padding(2);
			// TrackBarSlider is the last slot in OLAPControlSettings that receives a newly built
			// record. The next block edits an existing member instead.
			S.OLAPControlSettings.TrackBarSlider = TS_18;
			// ViewToolItemUnderMouse is not replaced; its properties are set on the object S
			// already holds, which must exist or this line throws. Its Background, BorderColor,
			// ForeColor, Outer and gradient are all Color.Transparent, so these settings
			// contribute no visible color.
			S.OLAPControlSettings.ViewToolItemUnderMouse.Background = Color.Transparent;
			S.OLAPControlSettings.ViewToolItemUnderMouse.BorderColor = Color.Transparent;
			S.OLAPControlSettings.ViewToolItemUnderMouse.Decreases = new Padding(0);
			S.OLAPControlSettings.ViewToolItemUnderMouse.FillType = TFillType.gtUsual;
			S.OLAPControlSettings.ViewToolItemUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			S.OLAPControlSettings.ViewToolItemUnderMouse.ForeColor = Color.Transparent;
			S.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Colors = new Color[] { Color.Transparent, Color.Transparent};
			S.OLAPControlSettings.ViewToolItemUnderMouse.Gradient.Positions = new float[] {0.0F, 1.0F};
			S.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Colors = new Color[] { Color.Empty, Color.Empty};
			S.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Offset = new Point(0, 0);
			S.OLAPControlSettings.ViewToolItemUnderMouse.InnerLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPControlSettings.ViewToolItemUnderMouse.Lines3D = l3d_19;
			S.OLAPControlSettings.ViewToolItemUnderMouse.Outer = Color.Transparent;
			S.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Colors = new Color[] { Color.Empty, Color.Empty};
			S.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Offset = new Point(0, 0);
			S.OLAPControlSettings.ViewToolItemUnderMouse.OutingLight.Positions = new float[] {0.0F, 1.0F};
			// SelectMode is set to None here. The in-place records MouseOverView and
			// ViewSeriesUnderMouse and the local TSS use the same value, while the highlight
			// records for cell levels, members, data cells, drag targets and near-mouse views use
			// UseSize.
			S.OLAPControlSettings.ViewToolItemUnderMouse.SelectMode = TSelectMode.None;
			S.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			S.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Offset = new Point(0, 0);
			S.OLAPControlSettings.ViewToolItemUnderMouse.Shadow.Positions = new float[] {0.0F, 1.0F};
			S.OLAPControlSettings.ViewToolItemUnderMouse.TextGap = new Padding(2);
			// TDOCS is installed as DocActive. Each dock slot is reached through two casts: S is
			// first viewed as TSettingsAll, and its OLAPDockSettings is then cast explicitly to
			// TOLAPDockSettings. That explicit cast throws InvalidCastException at runtime if the
			// object is not a TOLAPDockSettings or a type derived from it.
			TDOCS.AlignLine = StringAlignment.Center;
			TDOCS.AlignText = StringAlignment.Center;
			// AllowHyphernation is switched off on the document, tab, cell-level and pivot
			// records. Records that never assign it keep their constructor default.
			TDOCS.AllowHyphernation = false;
			// The three-argument Color.FromArgb takes red, green and blue and always produces an
			// opaque color with alpha 255.
			TDOCS.Background = Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)));
			TDOCS.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			// Padding's four-argument constructor takes left, top, right and bottom in that order,
			// so this is 2 on the left, 4 on top, 2 on the right and 0 at the bottom.
			TDOCS.Decreases = new Padding(2, 4, 2, 0);
			TDOCS.FillType = TFillType.gtUsual;
			TDOCS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TDOCS.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TDOCS.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TDOCS.Gradient.Positions = new float[] {0.0F, 1.0F};
			// The four-argument Color.FromArgb takes alpha first. An alpha of 0 makes the color
			// fully transparent regardless of the remaining three values. Unlike Color.Empty,
			// though, such a color reports IsEmpty as false.
			TDOCS.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TDOCS.InnerLight.Offset = new Point(0, 0);
			TDOCS.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TDOCS.Lines3D = l3d_21;
			// This value has the same ARGB components as Color.Transparent, but in .NET an
			// equality comparison between the two returns false. Color equality also compares
			// whether a color is a known named color. Code that tests Outer against
			// Color.Transparent would therefore not treat this value as equal to it.
			TDOCS.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TDOCS.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TDOCS.OutingLight.Offset = new Point(0, 0);
			TDOCS.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TDOCS.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TDOCS.Shadow.Offset = new Point(0, 0);
			TDOCS.Shadow.Positions = new float[] {0.0F, 1.0F};
			TDOCS.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).DocActive = TDOCS;
			// TDOCS_2 matches TDOCS in every property, so the active and inactive document slots
			// look alike as far as these settings go. They remain two distinct objects with
			// separate fonts and separate TLines3D instances.
			TDOCS_2.AlignLine = StringAlignment.Center;
			TDOCS_2.AlignText = StringAlignment.Center;
			TDOCS_2.AllowHyphernation = false;
			TDOCS_2.Background = Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)));
			TDOCS_2.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			TDOCS_2.Decreases = new Padding(2, 4, 2, 0);
			TDOCS_2.FillType = TFillType.gtUsual;
			TDOCS_2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TDOCS_2.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TDOCS_2.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TDOCS_2.Gradient.Positions = new float[] {0.0F, 1.0F};
			TDOCS_2.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TDOCS_2.InnerLight.Offset = new Point(0, 0);
			TDOCS_2.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TDOCS_2.Lines3D = l3d_23;
			TDOCS_2.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TDOCS_2.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TDOCS_2.OutingLight.Offset = new Point(0, 0);
			TDOCS_2.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TDOCS_2.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TDOCS_2.Shadow.Offset = new Point(0, 0);
			TDOCS_2.Shadow.Positions = new float[] {0.0F, 1.0F};
			TDOCS_2.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).DocInactive = TDOCS_2;
			// TS_28 fills FloatWindow. Its Background is 236, 233, 216 and its fill is gtToBottom
			// over the same two-stop gradient used by most dock records. Its TextGap repeats the
			// all-2 padding used throughout the dock group.
			TS_28.Background = Color.FromArgb(((Byte)(236)), ((Byte)(233)), ((Byte)(216)));
			TS_28.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			TS_28.Decreases = new Padding(0, 0, 0, 0);
			TS_28.FillType = TFillType.gtToBottom;
			TS_28.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_28.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_28.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TS_28.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_28.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_28.InnerLight.Offset = new Point(0, 0);
			TS_28.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_28.Lines3D = l3d_28;
			TS_28.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_28.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_28.OutingLight.Offset = new Point(0, 0);
			TS_28.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_28.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_28.Shadow.Offset = new Point(0, 0);
			TS_28.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_28.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).FloatWindow = TS_28;
			// TS_30 fills MainBack and uses one color, 53, 67, 116, for both Background and
			// BorderColor. The unnumbered lines that follow it do not replace MouseOverView; they
			// set its properties in place, giving it a gradient whose two stops both have alpha 0
			// and a SelectMode of None.
			TS_30.Background = Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)));
			TS_30.BorderColor = Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)));
			TS_30.Decreases = new Padding(0, 0, 0, 0);
			TS_30.FillType = TFillType.gtUsual;
			TS_30.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_30.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_30.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TS_30.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_30.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_30.InnerLight.Offset = new Point(0, 0);
			TS_30.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_30.Lines3D = l3d_30;
			TS_30.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_30.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_30.OutingLight.Offset = new Point(0, 0);
			TS_30.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_30.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_30.Shadow.Offset = new Point(0, 0);
			TS_30.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_30.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MainBack = TS_30;
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Background = Color.FromArgb(((Byte)(236)), ((Byte)(233)), ((Byte)(216)));
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Decreases = new Padding(0, 0, 0, 0);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.FillType = TFillType.gtUsual;
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Gradient.Positions = new float[] {0.0F, 1.0F};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.InnerLight.Offset = new Point(0, 0);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.InnerLight.Positions = new float[] {0.0F, 1.0F};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Lines3D = l3d_32;
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.OutingLight.Offset = new Point(0, 0);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.OutingLight.Positions = new float[] {0.0F, 1.0F};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.SelectMode = TSelectMode.None;
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Shadow.Offset = new Point(0, 0);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.Shadow.Positions = new float[] {0.0F, 1.0F};
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).MouseOverView.TextGap = new Padding(2, 2, 2, 2);
			// TPCS fills PaneCaptionActive with four gradient stops. Read as fractions of the
			// filled span, a 20-pixel caption puts the second stop at 0.4829060 × 20 ≈ 9.66 px and
			// the third at 0.5 × 20 = 10 px. The change from the second color to the third
			// therefore happens within about a third of a pixel and shows as a hard band.
			TPCS.Background = Color.FromArgb(((Byte)(192)), ((Byte)(192)), ((Byte)(192)));
			TPCS.BorderColor = Color.FromArgb(((Byte)(205)), ((Byte)(133)), ((Byte)(63)));
			TPCS.BottomPadding = 0;
			// Decreases here are 0 on the left and top and 1 on the right and bottom. The inactive
			// caption below uses zero on every side.
			TPCS.Decreases = new Padding(0, 0, 1, 1);
			TPCS.FillType = TFillType.gtToBottom;
			TPCS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TPCS.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(64)));
			TPCS.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(252)), ((Byte)(240)), ((Byte)(199))), Color.FromArgb(((Byte)(241)), ((Byte)(190)), ((Byte)(130))), Color.FromArgb(((Byte)(236)), ((Byte)(169)), ((Byte)(82))), Color.FromArgb(((Byte)(247)), ((Byte)(186)), ((Byte)(125)))};
			TPCS.Gradient.Positions = new float[] {0.0F, 0.4829060F, 0.5F, 1.0F};
			// The first InnerLight color has alpha 150, about 59 percent opacity (150 / 255 ≈
			// 0.588). The second has alpha 0, so the light runs from a translucent gray to
			// nothing.
			TPCS.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(150)), ((Byte)(146)), ((Byte)(146)), ((Byte)(146))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPCS.InnerLight.Offset = new Point(0, 0);
			TPCS.InnerLight.Positions = new float[] {0.0F, 1.0F};
			// LeftPadding 3, TopPadding 2, RightPadding 3 and BottomPadding 0 are the same four
			// numbers that TextGap receives below as Padding(3, 2, 3, 0). The inactive caption
			// repeats the same pairing.
			TPCS.LeftPadding = 3;
			TPCS.Lines3D = l3d_35;
			TPCS.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPCS.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPCS.OutingLight.Offset = new Point(0, 0);
			TPCS.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TPCS.RightPadding = 3;
			TPCS.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TPCS.Shadow.Offset = new Point(0, 0);
			TPCS.Shadow.Positions = new float[] {0.0F, 1.0F};
			TPCS.TextGap = new Padding(3, 2, 3, 0);
			TPCS.TopPadding = 2;
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).PaneCaptionActive = TPCS;
			// TPCS2 fills PaneCaptionInactive. Its middle stops at 0.4935897 and 0.4957265 are
			// only 0.0021368 apart. On a 100-pixel span that gap is about 0.2 px, so the step
			// between its second and third colors appears as a sharp edge.
			TPCS2.Background = Color.FromArgb(((Byte)(235)), ((Byte)(235)), ((Byte)(235)));
			TPCS2.BorderColor = Color.FromArgb(((Byte)(128)), ((Byte)(128)), ((Byte)(128)));
			TPCS2.BottomPadding = 0;
			TPCS2.Decreases = new Padding(0, 0, 0, 0);
			TPCS2.FillType = TFillType.gtToBottom;
			TPCS2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TPCS2.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TPCS2.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(195)), ((Byte)(207)), ((Byte)(255))), Color.FromArgb(((Byte)(108)), ((Byte)(120)), ((Byte)(168))), Color.FromArgb(((Byte)(85)), ((Byte)(96)), ((Byte)(140))), Color.FromArgb(((Byte)(117)), ((Byte)(129)), ((Byte)(178)))};
			TPCS2.Gradient.Positions = new float[] {0.0F, 0.4935897F, 0.4957265F, 1.0F};
			// The inactive caption's InnerLight starts at alpha 75, about half the active
			// caption's 150, and ends fully transparent.
			TPCS2.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(75)), ((Byte)(146)), ((Byte)(146)), ((Byte)(146))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPCS2.InnerLight.Offset = new Point(0, 0);
			TPCS2.InnerLight.Positions = new float[] {0.0F, 1.0F};
			// Only the inactive caption sets an InnerLight WidthPixel. The active caption keeps
			// whatever width a new TDockPanelCaptionSettings provides.
			TPCS2.InnerLight.WidthPixel = 7;
			TPCS2.LeftPadding = 3;
			TPCS2.Lines3D = l3d_37;
			TPCS2.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPCS2.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPCS2.OutingLight.Offset = new Point(0, 0);
			TPCS2.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TPCS2.RightPadding = 3;
			TPCS2.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TPCS2.Shadow.Offset = new Point(0, 0);
			TPCS2.Shadow.Positions = new float[] {0.0F, 1.0F};
			TPCS2.TextGap = new Padding(3, 2, 3, 0);
			TPCS2.TopPadding = 2;
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).PaneCaptionInactive = TPCS2;
			// TPSS fills PaneStrip. It uses the same Background, border, gradient and TextGap as
			// the document records, but its type assigns no AllowHyphernation value in this
			// method.
			TPSS.AlignLine = StringAlignment.Center;
			TPSS.AlignText = StringAlignment.Center;
			TPSS.Background = Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)));
			TPSS.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			TPSS.Decreases = new Padding(0, 0, 0, 0);
			TPSS.FillType = TFillType.gtUsual;
			TPSS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TPSS.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TPSS.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TPSS.Gradient.Positions = new float[] {0.0F, 1.0F};
			TPSS.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPSS.InnerLight.Offset = new Point(0, 0);
			TPSS.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TPSS.Lines3D = l3d_39;
			TPSS.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPSS.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPSS.OutingLight.Offset = new Point(0, 0);
			TPSS.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TPSS.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TPSS.Shadow.Offset = new Point(0, 0);
			TPSS.Shadow.Positions = new float[] {0.0F, 1.0F};
			TPSS.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).PaneStrip = TPSS;
			// TS_38 fills Splitter. Its Background of 23, 37, 86 is exactly 30 lower in each
			// channel than MainBack's 53, 67, 116. PivotList uses this same Background value
			// further down.
			TS_38.Background = Color.FromArgb(((Byte)(23)), ((Byte)(37)), ((Byte)(86)));
			TS_38.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			TS_38.Decreases = new Padding(0, 0, 0, 0);
			TS_38.FillType = TFillType.gtUsual;
			TS_38.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_38.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_38.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TS_38.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_38.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_38.InnerLight.Offset = new Point(0, 0);
			TS_38.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_38.Lines3D = l3d_41;
			TS_38.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_38.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_38.OutingLight.Offset = new Point(0, 0);
			TS_38.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_38.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_38.Shadow.Offset = new Point(0, 0);
			TS_38.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_38.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).Splitter = TS_38;
			// TPANEL fills TabActive. Its Radiuses set only LeftBottom and RightBottom to 4;
			// LeftTop and RightTop are never assigned and keep their defaults.
			TPANEL.AlignLine = StringAlignment.Center;
			TPANEL.AlignText = StringAlignment.Center;
			TPANEL.AllowHyphernation = false;
			TPANEL.Background = Color.FromArgb(((Byte)(236)), ((Byte)(233)), ((Byte)(216)));
			// The alpha of this BorderColor is 0, so the color is fully transparent even though
			// its blue component is 53.
			TPANEL.BorderColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(53)));
			// The active tab shrinks by 1, 0, 1 and 3 pixels on the left, top, right and bottom.
			// The inactive tab below uses 1, 2, 1 and 5, which is 2 more at the top and 2 more at
			// the bottom.
			TPANEL.Decreases = new Padding(1, 0, 1, 3);
			TPANEL.FillType = TFillType.gtToBottom;
			TPANEL.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TPANEL.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TPANEL.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(216)), ((Byte)(228)), ((Byte)(248))), Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)))};
			TPANEL.Gradient.Positions = new float[] {0.0F, 1.0F};
			TPANEL.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPANEL.InnerLight.Offset = new Point(0, 0);
			TPANEL.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TPANEL.Lines3D = l3d_42;
			TPANEL.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPANEL.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPANEL.OutingLight.Offset = new Point(0, 0);
			TPANEL.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TPANEL.Radiuses.LeftBottom = 4;
			TPANEL.Radiuses.RightBottom = 4;
			TPANEL.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TPANEL.Shadow.Offset = new Point(0, 0);
			TPANEL.Shadow.Positions = new float[] {0.0F, 1.0F};
			TPANEL.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).TabActive = TPANEL;
			// TPANEL2 fills TabInactive with the same Background as MainBack and PaneStrip, a
			// fully transparent border and gtUsual instead of gtToBottom.
			TPANEL2.AlignLine = StringAlignment.Center;
			TPANEL2.AlignText = StringAlignment.Center;
			TPANEL2.AllowHyphernation = false;
			TPANEL2.Background = Color.FromArgb(((Byte)(53)), ((Byte)(67)), ((Byte)(116)));
			TPANEL2.BorderColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPANEL2.Decreases = new Padding(1, 2, 1, 5);
			TPANEL2.FillType = TFillType.gtUsual;
			TPANEL2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			// This ForeColor is opaque white, built with the three-argument overload. It is the
			// only white text color in the dock group; the other dock records use black.
			TPANEL2.ForeColor = Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPANEL2.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TPANEL2.Gradient.Positions = new float[] {0.0F, 1.0F};
			TPANEL2.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPANEL2.InnerLight.Offset = new Point(0, 0);
			TPANEL2.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TPANEL2.Lines3D = l3d_44;
			TPANEL2.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TPANEL2.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TPANEL2.OutingLight.Offset = new Point(0, 0);
			TPANEL2.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TPANEL2.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TPANEL2.Shadow.Offset = new Point(0, 0);
			TPANEL2.Shadow.Positions = new float[] {0.0F, 1.0F};
			TPANEL2.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).TabInactive = TPANEL2;
			// HIDEBUTTON, a TDockPanelHideButtonSettings, is assigned to the ToolButton slot. Its
			// Radiuses round only the two top corners, both by 3.
			HIDEBUTTON.Background = Color.FromArgb(((Byte)(236)), ((Byte)(233)), ((Byte)(216)));
			HIDEBUTTON.BorderColor = Color.FromArgb(((Byte)(128)), ((Byte)(128)), ((Byte)(128)));
			HIDEBUTTON.Decreases = new Padding(1, 1, 1, 2);
			HIDEBUTTON.FillType = TFillType.gtToBottom;
			// This is the only font in the method measured in GraphicsUnit.World. Its size of 11
			// is interpreted in the drawing surface's world units, so it follows any transform on
			// the Graphics used to draw it. This Font overload takes no character-set argument and
			// uses its default.
			HIDEBUTTON.Font = new Font("Tahoma", 11F, FontStyle.Regular, GraphicsUnit.World);
			HIDEBUTTON.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			HIDEBUTTON.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(119)), ((Byte)(136)), ((Byte)(153))), Color.FromArgb(((Byte)(220)), ((Byte)(220)), ((Byte)(220)))};
			HIDEBUTTON.Gradient.Positions = new float[] {0.0F, 1.0F};
			HIDEBUTTON.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			HIDEBUTTON.InnerLight.Offset = new Point(0, 0);
			HIDEBUTTON.InnerLight.Positions = new float[] {0.0F, 1.0F};
			HIDEBUTTON.Lines3D = l3d_46;
			HIDEBUTTON.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			HIDEBUTTON.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			HIDEBUTTON.OutingLight.Offset = new Point(0, 0);
			HIDEBUTTON.OutingLight.Positions = new float[] {0.0F, 1.0F};
			HIDEBUTTON.Radiuses.LeftTop = 3;
			HIDEBUTTON.Radiuses.RightTop = 3;
			HIDEBUTTON.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			HIDEBUTTON.Shadow.Offset = new Point(0, 0);
			HIDEBUTTON.Shadow.Positions = new float[] {0.0F, 1.0F};
			HIDEBUTTON.TextGap = new Padding(2, 2, 2, 2);
			((TOLAPDockSettings)((TSettingsAll)S).OLAPDockSettings).ToolButton = HIDEBUTTON;
			// Plain grid options are set directly on S.OLAPGridSettings: scroll bars are
			// automatic, the background is an opaque 151, 170, 200, and the border has alpha 0.
			S.OLAPGridSettings.AutoScrollBars = true;
			S.OLAPGridSettings.Background = Color.FromArgb(((Byte)(151)), ((Byte)(170)), ((Byte)(200)));
			S.OLAPGridSettings.BorderColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			// TS_45 fills CellData. StringAlignment.Far places text at the end of the line, which
			// is the right-hand side in left-to-right layout. The number cells are therefore
			// right-aligned and vertically centered through AlignLine Center.
			TS_45.AlignLine = StringAlignment.Center;
			TS_45.AlignText = StringAlignment.Far;
			TS_45.Background = Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_45.BorderColor = Color.FromArgb(((Byte)(172)), ((Byte)(168)), ((Byte)(153)));
			TS_45.Decreases = new Padding(0, 0, 0, 0);
			TS_45.FillType = TFillType.gtUsual;
			TS_45.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_45.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_45.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(61)), ((Byte)(149)), ((Byte)(255))), Color.FromArgb(((Byte)(157)), ((Byte)(185)), ((Byte)(235)))};
			TS_45.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_45.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_45.InnerLight.Offset = new Point(0, 0);
			TS_45.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_45.Lines3D = l3d_48;
			TS_45.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_45.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_45.OutingLight.Offset = new Point(0, 0);
			TS_45.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_45.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_45.Shadow.Offset = new Point(0, 0);
			TS_45.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_45.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.CellData = TS_45;
			// TS_50 fills CellDataTotal. It differs from CellData only in Background, 255, 238,
			// 194 instead of white, and in BorderColor, so totals keep the same alignment, font
			// and padding as ordinary data cells.
			TS_50.AlignLine = StringAlignment.Center;
			TS_50.AlignText = StringAlignment.Far;
			TS_50.Background = Color.FromArgb(((Byte)(255)), ((Byte)(238)), ((Byte)(194)));
			TS_50.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			TS_50.Decreases = new Padding(0, 0, 0, 0);
			TS_50.FillType = TFillType.gtUsual;
			TS_50.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_50.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_50.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(61)), ((Byte)(149)), ((Byte)(255))), Color.FromArgb(((Byte)(157)), ((Byte)(185)), ((Byte)(235)))};
			TS_50.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_50.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_50.InnerLight.Offset = new Point(0, 0);
			TS_50.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_50.Lines3D = l3d_50;
			TS_50.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_50.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_50.OutingLight.Offset = new Point(0, 0);
			TS_50.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_50.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_50.Shadow.Offset = new Point(0, 0);
			TS_50.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_50.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.CellDataTotal = TS_50;
			// TS_52 fills CellGroupSettings and is the only record in the method that uses
			// gtCenterToEdge. Its gradient runs from 119, 136, 153 to 220, 220, 220.
			TS_52.Background = Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_52.BorderColor = Color.FromArgb(((Byte)(100)), ((Byte)(120)), ((Byte)(155)));
			TS_52.Decreases = new Padding(0, 0, 0, 0);
			TS_52.FillType = TFillType.gtCenterToEdge;
			TS_52.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_52.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_52.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(119)), ((Byte)(136)), ((Byte)(153))), Color.FromArgb(((Byte)(220)), ((Byte)(220)), ((Byte)(220)))};
			TS_52.Gradient.Positions = new float[] {0.0F, 1.0F};
			// Both InnerLight colors have alpha 0; the first one's nonzero RGB does not make it
			// visible. The WidthPixel of 8 set below therefore applies to a light that draws no
			// color.
			TS_52.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(109)), ((Byte)(157)), ((Byte)(239))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_52.InnerLight.Offset = new Point(0, 0);
			TS_52.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_52.InnerLight.WidthPixel = 8;
			TS_52.Lines3D = l3d_52;
			TS_52.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_52.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_52.OutingLight.Offset = new Point(0, 0);
			TS_52.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_52.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_52.Shadow.Offset = new Point(0, 0);
			TS_52.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_52.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.CellGroupSettings = TS_52;
			// TS_54 fills CellLevel. It shrinks by 1 on every side and fills gtToBottom from 100,
			// 110, 140 to opaque white.
			TS_54.Background = Color.FromArgb(((Byte)(70)), ((Byte)(130)), ((Byte)(180)));
			TS_54.BorderColor = Color.FromArgb(((Byte)(100)), ((Byte)(115)), ((Byte)(170)));
			TS_54.Decreases = new Padding(1, 1, 1, 1);
			TS_54.FillType = TFillType.gtToBottom;
			// This Font overload gives only family, size and style, so the unit is the default
			// Point and the character set is the default. Text in level cells is bold at 9, the
			// largest Point size in the method.
			TS_54.Font = new Font("Microsoft Sans Serif", 9F, FontStyle.Bold);
			TS_54.ForeColor = Color.FromArgb(((Byte)(23)), ((Byte)(37)), ((Byte)(86)));
			TS_54.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(100)), ((Byte)(110)), ((Byte)(140))), Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			TS_54.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_54.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_54.InnerLight.Offset = new Point(0, 0);
			TS_54.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_54.Lines3D = l3d_54;
			TS_54.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_54.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_54.OutingLight.Offset = new Point(0, 0);
			TS_54.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_54.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_54.Shadow.Offset = new Point(0, 0);
			TS_54.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_54.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.CellLevel = TS_54;
			// TS_56 fills CellMember. It pairs a light foreground of 176, 196, 222 with a darker
			// background of 70, 80, 120, the reverse of the dark-on-light scheme of the data
			// cells.
			TS_56.Background = Color.FromArgb(((Byte)(70)), ((Byte)(80)), ((Byte)(120)));
			TS_56.BorderColor = Color.FromArgb(((Byte)(100)), ((Byte)(110)), ((Byte)(140)));
			TS_56.Decreases = new Padding(0, 0, 0, 0);
			TS_56.FillType = TFillType.gtUsual;
			TS_56.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_56.ForeColor = Color.FromArgb(((Byte)(176)), ((Byte)(196)), ((Byte)(222)));
			TS_56.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(141)), ((Byte)(207)), ((Byte)(251))), Color.FromArgb(((Byte)(215)), ((Byte)(219)), ((Byte)(223)))};
			TS_56.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_56.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_56.InnerLight.Offset = new Point(0, 0);
			TS_56.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_56.Lines3D = l3d_56;
			TS_56.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_56.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_56.OutingLight.Offset = new Point(0, 0);
			TS_56.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_56.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_56.Shadow.Offset = new Point(0, 0);
			TS_56.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_56.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.CellMember = TS_56;
			// TS_58 fills CellMemberTotal. It sets AlignText to Far but never assigns AlignLine,
			// so that property keeps whatever a new TSettings holds. Its gradient ends at 100,
			// 110, 140, the same color as its BorderColor.
			TS_58.AlignText = StringAlignment.Far;
			TS_58.Background = Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_58.BorderColor = Color.FromArgb(((Byte)(100)), ((Byte)(110)), ((Byte)(140)));
			TS_58.Decreases = new Padding(0, 0, 0, 0);
			TS_58.FillType = TFillType.gtToBottom;
			TS_58.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_58.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_58.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(100)), ((Byte)(110)), ((Byte)(140)))};
			TS_58.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_58.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_58.InnerLight.Offset = new Point(0, 0);
			TS_58.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_58.Lines3D = l3d_58;
			TS_58.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_58.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_58.OutingLight.Offset = new Point(0, 0);
			TS_58.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_58.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_58.Shadow.Offset = new Point(0, 0);
			TS_58.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_58.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.CellMemberTotal = TS_58;
			// DragColor is opaque 0, 84, 227 and FocusedBoundColor is opaque black. LineColor,
			// 172, 168, 153, equals the BorderColor given to CellData above.
			S.OLAPGridSettings.DragColor = Color.FromArgb(((Byte)(0)), ((Byte)(84)), ((Byte)(227)));
			S.OLAPGridSettings.FocusedBoundColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			S.OLAPGridSettings.LineColor = Color.FromArgb(((Byte)(172)), ((Byte)(168)), ((Byte)(153)));
			// TSS fills MouseOver. Every color in it, including Background, BorderColor,
			// ForeColor, Outer and both gradient stops, has alpha 0, and SelectMode is None. As
			// built here, this record adds no visible color.
			TSS.Background = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS.BorderColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS.Decreases = new Padding(0, 0, 0, 0);
			TSS.FillType = TFillType.gtUsual;
			TSS.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TSS.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			TSS.Gradient.Positions = new float[] {0.0F, 1.0F};
			TSS.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS.InnerLight.Offset = new Point(0, 0);
			TSS.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TSS.Lines3D = l3d_60;
			TSS.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS.OutingLight.Offset = new Point(0, 0);
			TSS.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TSS.SelectMode = TSelectMode.None;
			TSS.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TSS.Shadow.Offset = new Point(0, 0);
			TSS.Shadow.Positions = new float[] {0.0F, 1.0F};
			TSS.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.MouseOver = TSS;
			// TSS_2 fills MouseOverCellLevel. Its Background is opaque 255, 224, 192 and its
			// Decreases trim 1 pixel from the right and bottom only.
			TSS_2.AllowHyphernation = false;
			TSS_2.Background = Color.FromArgb(((Byte)(255)), ((Byte)(224)), ((Byte)(192)));
			TSS_2.BorderColor = Color.FromArgb(((Byte)(235)), ((Byte)(236)), ((Byte)(253)));
			TSS_2.Decreases = new Padding(0, 0, 1, 1);
			TSS_2.FillType = TFillType.gtUsual;
			TSS_2.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TSS_2.ForeColor = Color.FromArgb(((Byte)(235)), ((Byte)(236)), ((Byte)(253)));
			TSS_2.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			TSS_2.Gradient.Positions = new float[] {0.0F, 1.0F};
			// InnerLight starts at alpha 100, about 39 percent opacity (100 / 255 ≈ 0.392), and
			// spreads over 16 pixels through the WidthPixel set below. That is the widest inner
			// light in the method.
			TSS_2.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(100)), ((Byte)(38)), ((Byte)(48)), ((Byte)(83))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS_2.InnerLight.Offset = new Point(0, 0);
			TSS_2.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TSS_2.InnerLight.WidthPixel = 16;
			TSS_2.Lines3D = l3d_62;
			TSS_2.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			// OutingLight starts at opaque-leaning white, alpha 150 (about 59 percent), fades to
			// transparent and is limited to 2 pixels by the WidthPixel below.
			TSS_2.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(150)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS_2.OutingLight.Offset = new Point(0, 0);
			TSS_2.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TSS_2.OutingLight.WidthPixel = 2;
			TSS_2.SelectMode = TSelectMode.UseSize;
			TSS_2.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TSS_2.Shadow.Offset = new Point(0, 0);
			TSS_2.Shadow.Positions = new float[] {0.0F, 1.0F};
			TSS_2.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.MouseOverCellLevel = TSS_2;
			// TSS_4 fills MouseOverCellMember with a black Background at alpha 75. Under ordinary
			// source-over blending on white, each channel becomes about 255 × (1 − 75 / 255) =
			// 180, giving a gray tint over whatever lies beneath.
			TSS_4.Background = Color.FromArgb(((Byte)(75)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TSS_4.BorderColor = Color.FromArgb(((Byte)(128)), ((Byte)(128)), ((Byte)(128)));
			// Decreases here are 0 on the left and 1 on the top, right and bottom.
			TSS_4.Decreases = new Padding(0, 1, 1, 1);
			TSS_4.FillType = TFillType.gtUsual;
			TSS_4.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TSS_4.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS_4.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			TSS_4.Gradient.Positions = new float[] {0.0F, 1.0F};
			TSS_4.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS_4.InnerLight.Offset = new Point(0, 0);
			TSS_4.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TSS_4.Lines3D = l3d_64;
			TSS_4.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS_4.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS_4.OutingLight.Offset = new Point(0, 0);
			TSS_4.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TSS_4.SelectMode = TSelectMode.UseSize;
			TSS_4.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TSS_4.Shadow.Offset = new Point(0, 0);
			TSS_4.Shadow.Positions = new float[] {0.0F, 1.0F};
			TSS_4.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.MouseOverCellMember = TSS_4;
			// SelectedColor is opaque 191, 200, 230, and SmoothScroll is turned off.
			S.OLAPGridSettings.SelectedColor = Color.FromArgb(((Byte)(191)), ((Byte)(200)), ((Byte)(230)));
			S.OLAPGridSettings.SmoothScroll = false;
			// TSS_6 fills ViewUnderMouseData with an opaque 255, 192, 128 Background, a black
			// border and 1 pixel of Decreases on every side.
			TSS_6.Background = Color.FromArgb(((Byte)(255)), ((Byte)(192)), ((Byte)(128)));
			TSS_6.BorderColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TSS_6.Decreases = new Padding(1, 1, 1, 1);
			TSS_6.FillType = TFillType.gtUsual;
			TSS_6.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TSS_6.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS_6.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			TSS_6.Gradient.Positions = new float[] {0.0F, 1.0F};
			// Both the InnerLight and the OutingLight arrays in this record start with colors that
			// have nonzero RGB but alpha 0. Every stop in both lights is therefore fully
			// transparent.
			TSS_6.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(172)), ((Byte)(168)), ((Byte)(153))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS_6.InnerLight.Offset = new Point(0, 0);
			TSS_6.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TSS_6.Lines3D = l3d_66;
			TSS_6.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TSS_6.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(73)), ((Byte)(73)), ((Byte)(73))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TSS_6.OutingLight.Offset = new Point(0, 0);
			TSS_6.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TSS_6.SelectMode = TSelectMode.UseSize;
			TSS_6.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TSS_6.Shadow.Offset = new Point(0, 0);
			TSS_6.Shadow.Positions = new float[] {0.0F, 1.0F};
			TSS_6.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPGridSettings.ViewUnderMouseData = TSS_6;
			// TS_66 fills PivotHierarchyItem. It centers text across lines but leaves AlignText
			// unset, so that property keeps its TSettings default.
			TS_66.AlignLine = StringAlignment.Center;
			TS_66.AllowHyphernation = false;
			TS_66.Background = Color.FromArgb(((Byte)(151)), ((Byte)(170)), ((Byte)(200)));
			TS_66.BorderColor = Color.FromArgb(((Byte)(66)), ((Byte)(80)), ((Byte)(127)));
			TS_66.Decreases = new Padding(1, 1, 1, 1);
			TS_66.FillType = TFillType.gtToBottom;
			TS_66.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_66.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_66.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(119)), ((Byte)(136)), ((Byte)(153))), Color.FromArgb(((Byte)(220)), ((Byte)(220)), ((Byte)(220)))};
			TS_66.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_66.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_66.InnerLight.Offset = new Point(0, 0);
			TS_66.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_66.Lines3D = l3d_68;
			TS_66.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_66.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_66.OutingLight.Offset = new Point(0, 0);
			TS_66.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_66.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_66.Shadow.Offset = new Point(0, 0);
			TS_66.Shadow.Positions = new float[] {0.0F, 1.0F};
			// TextGap Padding(5, 5, 2, 2) gives 5 on the left and top and 2 on the right and
			// bottom. PivotMeasureItem repeats this value, while most other records use 2 on every
			// side.
			TS_66.TextGap = new Padding(5, 5, 2, 2);
			S.OLAPPivotAppearance.PivotHierarchyItem = TS_66;
			// TS_68 fills PivotList. Its Background of 23, 37, 86 matches Splitter, and its gray
			// foreground is opaque 128, 128, 128.
			TS_68.AlignLine = StringAlignment.Center;
			TS_68.AlignText = StringAlignment.Center;
			TS_68.Background = Color.FromArgb(((Byte)(23)), ((Byte)(37)), ((Byte)(86)));
			TS_68.BorderColor = Color.FromArgb(((Byte)(212)), ((Byte)(208)), ((Byte)(200)));
			TS_68.Decreases = new Padding(0, 0, 0, 0);
			TS_68.FillType = TFillType.gtUsual;
			TS_68.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_68.ForeColor = Color.FromArgb(((Byte)(128)), ((Byte)(128)), ((Byte)(128)));
			TS_68.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			TS_68.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_68.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_68.InnerLight.Offset = new Point(0, 0);
			TS_68.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_68.Lines3D = l3d_70;
			TS_68.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_68.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_68.OutingLight.Offset = new Point(0, 0);
			TS_68.OutingLight.Positions = new float[] {0.0F, 1.0F};
			// This is the only record whose Shadow colors are explicit alpha-0 values instead of
			// Color.Empty. Both forms are invisible if drawn, but these report IsEmpty as false.
			TS_68.Shadow.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_68.Shadow.Offset = new Point(0, 0);
			TS_68.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_68.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPPivotAppearance.PivotList = TS_68;
			// TS_70 fills PivotMeasureItem. It matches PivotHierarchyItem in every assigned
			// property except Background, 236, 233, 216 instead of 151, 170, 200, and the rounded
			// corners it adds below.
			TS_70.AlignLine = StringAlignment.Center;
			TS_70.AllowHyphernation = false;
			TS_70.Background = Color.FromArgb(((Byte)(236)), ((Byte)(233)), ((Byte)(216)));
			TS_70.BorderColor = Color.FromArgb(((Byte)(66)), ((Byte)(80)), ((Byte)(127)));
			TS_70.Decreases = new Padding(1, 1, 1, 1);
			TS_70.FillType = TFillType.gtToBottom;
			TS_70.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			TS_70.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_70.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(119)), ((Byte)(136)), ((Byte)(153))), Color.FromArgb(((Byte)(220)), ((Byte)(220)), ((Byte)(220)))};
			TS_70.Gradient.Positions = new float[] {0.0F, 1.0F};
			TS_70.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_70.InnerLight.Offset = new Point(0, 0);
			TS_70.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_70.Lines3D = l3d_72;
			TS_70.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_70.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_70.OutingLight.Offset = new Point(0, 0);
			TS_70.OutingLight.Positions = new float[] {0.0F, 1.0F};
			// Only the two bottom corners are rounded, each by 7; the top corners keep their
			// defaults.
			TS_70.Radiuses.LeftBottom = 7;
			TS_70.Radiuses.RightBottom = 7;
			TS_70.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_70.Shadow.Offset = new Point(0, 0);
			TS_70.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_70.TextGap = new Padding(5, 5, 2, 2);
			S.OLAPPivotAppearance.PivotMeasureItem = TS_70;
			// TS_72 fills PivotMeasurePosition. Like PivotMeasureItem it has bottom radii of 7,
			// but its TextGap is 2 on every side instead of 5, 5, 2, 2.
			TS_72.AlignLine = StringAlignment.Center;
			TS_72.AllowHyphernation = false;
			TS_72.Background = Color.FromArgb(((Byte)(236)), ((Byte)(233)), ((Byte)(216)));
			TS_72.BorderColor = Color.FromArgb(((Byte)(66)), ((Byte)(80)), ((Byte)(127)));
			TS_72.Decreases = new Padding(1, 1, 1, 1);
			TS_72.FillType = TFillType.gtToBottom;
			// This bold font uses the overload without a unit or character set, so it is 8.25
			// Point with the default character set.
			TS_72.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Bold);
			TS_72.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			TS_72.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(119)), ((Byte)(136)), ((Byte)(153))), Color.FromArgb(((Byte)(220)), ((Byte)(220)), ((Byte)(220))), 
			Color.FromArgb(((Byte)(220)), ((Byte)(220)), ((Byte)(220)))};
			// The gradient has three stops, and the last two colors are identical. On a 78-pixel
			// span, 0.9871795 × 78 ≈ 77.0, so the blend from the first color to the second covers
			// about 77 pixels and the final pixel is solid 220, 220, 220.
			TS_72.Gradient.Positions = new float[] {0.0F, 0.9871795F, 1.0F};
			TS_72.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_72.InnerLight.Offset = new Point(0, 0);
			TS_72.InnerLight.Positions = new float[] {0.0F, 1.0F};
			TS_72.Lines3D = l3d_74;
			TS_72.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			TS_72.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			TS_72.OutingLight.Offset = new Point(0, 0);
			TS_72.OutingLight.Positions = new float[] {0.0F, 1.0F};
			TS_72.Radiuses.LeftBottom = 7;
			TS_72.Radiuses.RightBottom = 7;
			TS_72.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			TS_72.Shadow.Offset = new Point(0, 0);
			TS_72.Shadow.Positions = new float[] {0.0F, 1.0F};
			TS_72.TextGap = new Padding(2, 2, 2, 2);
			S.OLAPPivotAppearance.PivotMeasurePosition = TS_72;
			// ShowDragDropTarget is enabled and TreeQuickSearch is disabled. These are plain flags
			// set directly on S.OLAPPivotAppearance, with no record object involved.
			S.OLAPPivotAppearance.ShowDragDropTarget = true;
			S.OLAPPivotAppearance.TreeQuickSearch = false;
			// ViewDestinationDrag is edited in place on the existing object. Its Background and
			// BorderColor are the same opaque 73, 87, 136, and it shrinks by 1 on every side.
			S.OLAPPivotAppearance.ViewDestinationDrag.Background = Color.FromArgb(((Byte)(73)), ((Byte)(87)), ((Byte)(136)));
			S.OLAPPivotAppearance.ViewDestinationDrag.BorderColor = Color.FromArgb(((Byte)(73)), ((Byte)(87)), ((Byte)(136)));
			S.OLAPPivotAppearance.ViewDestinationDrag.Decreases = new Padding(1, 1, 1, 1);
			S.OLAPPivotAppearance.ViewDestinationDrag.FillType = TFillType.gtUsual;
			S.OLAPPivotAppearance.ViewDestinationDrag.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			S.OLAPPivotAppearance.ViewDestinationDrag.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)));
			S.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(61)), ((Byte)(149)), ((Byte)(255))), Color.FromArgb(((Byte)(157)), ((Byte)(185)), ((Byte)(235)))};
			S.OLAPPivotAppearance.ViewDestinationDrag.Gradient.Positions = new float[] {0.0F, 1.0F};
			// InnerLight runs from white at alpha 70, about 27 percent, to white at alpha 0, over
			// the 7 pixels set by WidthPixel below.
			S.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(70)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			S.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewDestinationDrag.InnerLight.WidthPixel = 7;
			S.OLAPPivotAppearance.ViewDestinationDrag.Lines3D = l3d_76;
			S.OLAPPivotAppearance.ViewDestinationDrag.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			S.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			S.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewDestinationDrag.OutingLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewDestinationDrag.SelectMode = TSelectMode.UseSize;
			S.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			S.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewDestinationDrag.Shadow.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewDestinationDrag.TextGap = new Padding(2, 2, 2, 2);
			// ViewNearMouse is edited in place. Its Background and BorderColor are both opaque
			// 255, 224, 192 and its ForeColor is opaque 0, 0, 128.
			S.OLAPPivotAppearance.ViewNearMouse.Background = Color.FromArgb(((Byte)(255)), ((Byte)(224)), ((Byte)(192)));
			S.OLAPPivotAppearance.ViewNearMouse.BorderColor = Color.FromArgb(((Byte)(255)), ((Byte)(224)), ((Byte)(192)));
			S.OLAPPivotAppearance.ViewNearMouse.Decreases = new Padding(1, 1, 1, 1);
			S.OLAPPivotAppearance.ViewNearMouse.FillType = TFillType.gtUsual;
			S.OLAPPivotAppearance.ViewNearMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			S.OLAPPivotAppearance.ViewNearMouse.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(128)));
			S.OLAPPivotAppearance.ViewNearMouse.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(61)), ((Byte)(149)), ((Byte)(255))), Color.FromArgb(((Byte)(157)), ((Byte)(185)), ((Byte)(235)))};
			S.OLAPPivotAppearance.ViewNearMouse.Gradient.Positions = new float[] {0.0F, 1.0F};
			// InnerLight starts at gray with alpha 140, about 55 percent opacity, and spreads over
			// 12 pixels, the second-widest inner light in the method.
			S.OLAPPivotAppearance.ViewNearMouse.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(140)), ((Byte)(146)), ((Byte)(146)), ((Byte)(146))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			S.OLAPPivotAppearance.ViewNearMouse.InnerLight.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewNearMouse.InnerLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewNearMouse.InnerLight.WidthPixel = 12;
			S.OLAPPivotAppearance.ViewNearMouse.Lines3D = l3d_78;
			S.OLAPPivotAppearance.ViewNearMouse.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			// The first OutingLight color uses the three-argument overload, so it is fully opaque
			// 73, 73, 73. The second is fully transparent, and the WidthPixel of 1 below keeps the
			// light to a single pixel.
			S.OLAPPivotAppearance.ViewNearMouse.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(73)), ((Byte)(73)), ((Byte)(73))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			S.OLAPPivotAppearance.ViewNearMouse.OutingLight.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewNearMouse.OutingLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewNearMouse.OutingLight.WidthPixel = 1;
			// All four corners get a radius of 7. ViewNearMouse is the only record in the method
			// that rounds every corner.
			S.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftBottom = 7;
			S.OLAPPivotAppearance.ViewNearMouse.Radiuses.LeftTop = 7;
			S.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightBottom = 7;
			S.OLAPPivotAppearance.ViewNearMouse.Radiuses.RightTop = 7;
			S.OLAPPivotAppearance.ViewNearMouse.SelectMode = TSelectMode.UseSize;
			S.OLAPPivotAppearance.ViewNearMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			S.OLAPPivotAppearance.ViewNearMouse.Shadow.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewNearMouse.Shadow.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewNearMouse.TextGap = new Padding(2, 2, 2, 2);
			// ViewSeriesUnderMouse is edited in place with the same all-transparent pattern as
			// MouseOver. Every color has alpha 0 and SelectMode is None.
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Background = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.BorderColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Decreases = new Padding(0, 0, 0, 0);
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.FillType = TFillType.gtUsual;
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Font = new Font("Microsoft Sans Serif", 8.25F, FontStyle.Regular, GraphicsUnit.Point, (Byte)(204));
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.ForeColor = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255))), Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)))};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Gradient.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.InnerLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Lines3D = l3d_79;
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Outer = Color.FromArgb(((Byte)(0)), ((Byte)(255)), ((Byte)(255)), ((Byte)(255)));
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Colors = new Color[] { Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0))), 
			Color.FromArgb(((Byte)(0)), ((Byte)(0)), ((Byte)(0)), ((Byte)(0)))};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.OutingLight.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.SelectMode = TSelectMode.None;
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Colors = new Color[] { Color.Empty, Color.Empty};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Offset = new Point(0, 0);
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.Shadow.Positions = new float[] {0.0F, 1.0F};
			S.OLAPPivotAppearance.ViewSeriesUnderMouse.TextGap = new Padding(2, 2, 2, 2);
			// SetSelectAndFocused runs only after every slot is filled, so it receives S in its
			// final state. If the call were moved earlier, any later assignment to a member it
			// also sets would overwrite its result.
			SetSelectAndFocused(S);
			// S goes back through the implicit conversion to TSettingsAll. Each call returns a
			// brand-new object graph, so callers never share records, fonts or TLines3D instances
			// between two results.
			return S;
		}
	}
}
