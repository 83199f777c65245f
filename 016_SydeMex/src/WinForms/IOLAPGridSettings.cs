/*
 * Extends the base grid settings with options the grid itself uses: selection-summary switches,
 * auto-size limits, data and group cell styles, conditional formatting, editing, measure
 * placement, and focus and selection colours. It re-declares most base members by the same names.
 * For code holding this interface type each copy hides the base member, while one public property
 * in an implementing class satisfies both declarations. It also adds members for drawing drill
 * buttons: an image per drill action and state, the button size, filtered widths and a string
 * format. Besides PropertyChanged, it adds AllowSelectionChanged and exposes a sequence of
 * EventHandler delegates through OnChangedHandlers.
 */
using System;
using System.Drawing;
using System.Drawing.Design;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;
using SydeMex.Common;


namespace SydeMex.WinForms
{
    /// <summary>
    /// Internal, so only this assembly can use it, although the base settings it extends are
    /// public.
    /// </summary>
    internal interface IOLAPGridSettings : IOLAPGridBaseSettings
    {
        /// <summary>
        /// AllowHighlightButton is marked XmlAttribute and has a designer default of true.
        /// </summary>
        [XmlAttribute,
        DefaultValue(true),
        Browsable(true)]
        bool AllowHighlightButton { get; set; }
        /// <summary>
        /// Six Allow flags cover selection info, one overall and one each for count, minimum,
        /// maximum, average and sum, and none declares a default; FormatStringSelectionInfo is a
        /// bare string with no attributes.
        /// </summary>
        [Browsable(true)]
        bool AllowSelectionInfo { get; set; }
        [Browsable(true)]
        bool AllowSelectionInfoCount { get; set; }
        [Browsable(true)]
        bool AllowSelectionInfoMinimum { get; set; }
        [Browsable(true)]
        bool AllowSelectionInfoMaximum { get; set; }
        [Browsable(true)]
        bool AllowSelectionInfoAverage { get; set; }
        [Browsable(true)]
        bool AllowSelectionInfoSum { get; set; }
        string FormatStringSelectionInfo { get; set; }
        /// <summary>
        /// AutoSizesCellCount is a plain int with a designer default of 10000; the contract does
        /// not rule out zero or negative values.
        /// </summary>
        [DefaultValue(10000),
        Browsable(true)]
        int AutoSizesCellCount  { get; set; }
        [Browsable(true),
        XmlAttribute,
        DefaultValue(true)]
        bool AllowAutoSizeCell { get; set; }

        /// <summary>
        /// Data cells, data totals, group cells and data under the mouse get their own styles here,
        /// apart from the level and member styles re-declared further down.
        /// </summary>
        TSettings CellData { get; set; }
        TSettings CellDataTotal { get; set; }
        TSettings CellGroupSettings { get; set; }
        TSettingsSelect ViewUnderMouseData { get; set; }
        /// <summary>
        /// DesignerSerializationVisibility.Content makes the designer write out the members of the
        /// returned TConditionalFormat instead of assigning a new object to the property.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [Description("Options of conditional formatting"),
        Browsable(true)]
        SydeMex.WinForms.Grid.TConditionalFormat ConditionalFormat { get; set; }
        /// <summary>
        /// ConditionalFormatEnabled is a separate switch with a default of true, kept apart from
        /// the rules held in ConditionalFormat.
        /// </summary>
        [Browsable(true),
        Description("Enabled conditional formatting cell"), DefaultValue(true)]
        bool ConditionalFormatEnabled { get; set; }

        /// <summary>
        /// AllowEditing has a default of false, while EditorMode has a default of TEditMode.Usual
        /// and shows its values through TEnumTypeConverter.
        /// </summary>
        [Description("Sets a permission to edit the data"),
        DefaultValue(false)]
        bool AllowEditing { get; set; }

        [TypeConverter(typeof(TEnumTypeConverter)),
        DefaultValue(TEditMode.Usual)]
        TEditMode EditorMode { get; set; }


        /// <summary>
        /// MeasurePos stacks three separate attributes; its designer default is mpColLast.
        /// </summary>
        [Description("Determines the Measure Panel position")]
        [DefaultValue(TrsMeasurePos.mpColLast)]
        [TypeConverter(typeof(TEnumTypeConverter))]
        TrsMeasurePos MeasurePos { get; set; }
        /// <summary>
        /// FocusedBoundColor and SelectedColor appear only here, not in the base settings.
        /// </summary>
        Color FocusedBoundColor { get; set; }
        Color SelectedColor { get; set; }
        /// <summary>
        /// From here through SmoothScroll the members repeat base members by name and carry the
        /// same attribute sets, in places in a different order.
        /// </summary>
        TSettings CellLevel { get; set; }
        TSettings CellMember { get; set; }
        TSettings CellMemberTotal { get; set; }
        TSettingsSelect MouseOver { get; set; }
        TSettingsSelect MouseOverCellLevel { get; set; }
        TSettingsSelect MouseOverCellMember { get; set; }
        [Category("Advanced"),
        Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode of the appropriate hierarchy")]
        Image ButtonFiltered { get; set; }
        [Category("Advanced"),
         Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered mode of the appropriate hierarchy")]
        Image ButtonNotFiltered { get; set; }
        [Category("Appearance"),
         Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered and focused mode of the appropriate hierarchy")]
        Image ButtonNotFilteredFocused { get; set; }
        [Category("Appearance"),
         Editor(typeof(Image16DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode and focused of the appropriate hierarchy")]
        Image ButtonFilteredFocused { get; set; }
        [Category("Appearance"),
         Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (9x9 pixels)")]
        Image ParentChild { get; set; }
        [Category("Appearance"),
         Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (9x9 pixels)")]
        Image NextLevel { get; set; }
        [Category("Appearance"),
         Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (9x9 pixels)")]
        Image NextHier { get; set; }
        [Category("Appearance"),
        Editor(typeof(Image9DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (9x9 pixels)")]
        Image Collapsed { get; set; }

        [Description("Cell background color")]
        Color Background { get; set; }

        [Description("Table border color")]
        Color LineColor { get; set; }

        [Description("The color highlighting the spot where the specified cell is carried to.")]
        Color DragColor { get; set; }

        [Browsable(true),
        Description("Enabled dock item in popupmenu"),
        DefaultValue(false)]
        bool SelectLayout { get; set; }
        [DefaultValue(false)]
        bool ScrollFullGrid { get; set; }
/// <summary>
        /// indicates if all the Drilling buttons are visible
/// </summary>
        [DefaultValue(true)]
        [XmlAttribute]
        [Description("Indicates if all the Drilling buttons are visible")]
        bool ShowDrillButtons { get; set; }
        
        [Description("An indent to display the A-typical hierarchies (set in pixels)"),
        DefaultValue(16)]
        int DefaultIndent { get; set; }
        [DefaultValue(64)]
        int DefaultColumnWidth { get; set; }
        [DefaultValue(20)]
        int DefaultRowHeight { get; set; }
        [DefaultValue(50),
        Description("A maximal length of labels displayed in Grid cells." +
            "If the length of some label exceeds this threshold, the label dislayed in the cell will be cutted and full "+
            "label text will be displayed as a hint of the cell")]
        int MaxTextLength { get; set; }
        [Description("Sets\\disables the drawing of the grid during the resize"),
        XmlIgnore, DefaultValue(true)]
        bool RefreshOnResize { get; set; }
        [Description("The property defining the auto scroll bars position"),
        DefaultValue(true)]
        bool AutoScrollBars { get; set; }
        [DefaultValue(Keys.LButton|Keys.ShiftKey|Keys.Control),
        Description("The property is used to store the data about a hot key to show all drilling buttons")]
        Keys DrillingHotKeys { get; set; }
        [Description("Selects a set of cells whose height is to be chosen (none, all cells, all except the header cells)"),
        DefaultValue(TAutoSizeCellsMode.asAllCells)]
        [TypeConverter(typeof(TEnumTypeConverter))]
        TAutoSizeCellsMode AutoSizeCellsMode { get; set; }
        [Description("Sets a smooth scrolling for the whole position of the first cell to be displayed"),
        DefaultValue(true)]
        bool SmoothScroll { get; set; }
        Color BorderColor { get; set; }
        void Dispose();
        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;
        /// <summary>
        /// AllowSelectionChanged uses the plain EventHandler, unlike PropertyChanged, so it carries
        /// no property name.
        /// </summary>
        event EventHandler AllowSelectionChanged;
        /// <summary>
        /// The image depends on the drill action kind plus two flags, giving four focused and
        /// enabled combinations for each kind.
        /// </summary>
        Image BmpByTypeBtn(TPossibleDrillActions Kind, bool focused, bool enabled);
        /// <summary>
        /// DrillButtonSize is get-only, so callers can read the button size but not set it.
        /// </summary>
        Size DrillButtonSize { get; }
        TrsModeShowMembers DrillButtonsShowMode { get; set; }
        /// <summary>
        /// FilteredWidth has one overload taking a TSpanMember and one taking nothing; both return
        /// an int.
        /// </summary>
        int FilteredWidth(Grid.TSpanMember tSpanMember);
        int FilteredWidth();
        IEnumerable<EventHandler> OnChangedHandlers { get; }
        bool ScrollAndRefresh{ get; set;}
        /// <summary>
        /// SFTypeGraphic is a get-only System.Drawing.StringFormat, a GDI+ object that implements
        /// IDisposable.
        /// </summary>
        System.Drawing.StringFormat SFTypeGraphic { get; }
        /// <summary>
        /// TextSeparator is a settable string with no declared default.
        /// </summary>
        string TextSeparator { get; set; }
        TrsModeShowMembers DrillButtonsShowModeLast { get; set; }
        Color ForeSelect { get; set; }
    }
}
