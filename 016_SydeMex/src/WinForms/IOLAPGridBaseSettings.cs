/*
 * Declares the appearance and behaviour settings shared by the OLAP grid: styles for level, member
 * and member-total cells and their mouse-over variants, button and tree images, colours, default
 * sizes, text length, scrolling and drill-button options. An implementer also raises
 * PropertyChanged and provides Dispose, so a holder of a settings object can both watch it and
 * release it. The attributes only declare the category, editor, description and default value a
 * designer shows for each property. They never set a value themselves.
 */
using System.Drawing;
using System.Drawing.Design;
using System.ComponentModel;
using System.Windows.Forms;
using System.Xml.Serialization;


namespace SydeMex.WinForms
{
    public interface IOLAPGridBaseSettings
    {

        /// <summary>
        /// If True, this TOLAPGrid shows its local instance of a data model. Otherwise, if it is associated with a TOLAPPanel, it shows data model of the TOLAPPanel.
        /// </summary>
        bool Standalone { get; set; }

        /// <summary>
        /// Three TSettings groups style level, member and member-total cells; the three
        /// TSettingsSelect members after them hold the matching mouse-over styles.
        /// </summary>
        SydeMex.Common.TSettings CellLevel { get; set; }
        SydeMex.Common.TSettings CellMember { get; set; }
        SydeMex.Common.TSettings CellMemberTotal { get; set; }
        SydeMex.Common.TSettingsSelect MouseOver { get; set; }
        SydeMex.Common.TSettingsSelect MouseOverCellLevel { get; set; }
        SydeMex.Common.TSettingsSelect MouseOverCellMember { get; set; }
        /// <summary>
        /// Four 16x16 button images cover each pairing of filtered or not filtered with focused or
        /// not focused; the two unfocused ones are filed under Advanced and the two focused ones
        /// under Appearance.
        /// </summary>
        [Category("Advanced"),
        Editor(typeof(SydeMex.Common.Image16DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode of the appropriate hierarchy")]
        Image ButtonFiltered { get; set; }
        [Category("Advanced"),
        Editor(typeof(SydeMex.Common.Image16DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered mode of the appropriate hierarchy")]
        Image ButtonNotFiltered { get; set; }
        [Category("Appearance"),
        Editor(typeof(SydeMex.Common.Image16DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (16x16 pixels) which will be displayed on the button at the non-filtered and focused mode of the appropriate hierarchy")]
        Image ButtonNotFilteredFocused { get; set; }
        [Category("Appearance"),
        Editor(typeof(SydeMex.Common.Image16DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (16x16 pixels) which will be displayed on the button at the filtered mode and focused of the appropriate hierarchy")]
        Image ButtonFilteredFocused { get; set; }
        /// <summary>
        /// ParentChild, NextLevel, NextHier and Collapsed use the 9x9 image editor rather than the
        /// 16x16 one used for the filter buttons.
        /// </summary>
        [Category("Appearance"),
        Editor(typeof(SydeMex.Common.Image9DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (9x9 pixels)")]
        Image ParentChild { get; set; }
        [Category("Appearance"),
        Editor(typeof(SydeMex.Common.Image9DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (9x9 pixels)")]
        Image NextLevel { get; set; }
        [Category("Appearance"),
        Editor(typeof(SydeMex.Common.Image9DropDownEditor), typeof(UITypeEditor)),
        Description("Sets an image (9x9 pixels)")]
        Image NextHier { get; set; }

        [Category("Appearance"),
         Editor(typeof(SydeMex.Common.Image9DropDownEditor), typeof(UITypeEditor)),
         Description("Sets an image (9x9 pixels)")]
        Image Collapsed { get; set; }

        [Description("Cell background color")]
        Color Background { get; set; }

        [Description("Table border color")]
        Color LineColor { get; set; }

        [Description("The color highlighting the spot where the specified cell is carried to.")]
        Color DragColor { get; set; }

        /// <summary>
        /// DefaultValue(false) only tells a designer which value to skip when serializing and to
        /// restore on reset; the implementer must still start the property at false for the two to
        /// agree.
        /// </summary>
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

        /// <summary>
        /// DefaultIndent is the only size here whose description gives a unit, pixels; its declared
        /// default is 16, against 64 for column width and 20 for row height.
        /// </summary>
        [DefaultValue(16),
        Description("An indent to display the A-typical hierarchies (set in pixels)")]
        int DefaultIndent { get; set; }

        [DefaultValue(64)]
        int DefaultColumnWidth { get; set; }

        [DefaultValue(20)]
        int DefaultRowHeight { get; set; }

        [DefaultValue(50),
        Description("A maximal length of labels displayed in Grid cells." +
            "If the length of some label exceeds this threshold, the label dislayed in the cell will be cutted and full " +
            "label text will be displayed as a hint of the cell")]
        int MaxTextLength { get; set; }

        /// <summary>
        /// RefreshOnResize is the only member in this group marked XmlIgnore, while keeping a
        /// designer default of true.
        /// </summary>
        [Description("Sets\\disables the drawing of the grid during the resize"),
        XmlIgnore, DefaultValue(true)]
        bool RefreshOnResize { get; set; }

        [DefaultValue(true),
        Description("The property defining the auto scroll bars position")]
        bool AutoScrollBars { get; set; }

        /// <summary>
        /// The default is three Keys values joined with bitwise OR into one Keys value, so the
        /// property holds a combination of flags, not a single key.
        /// </summary>
        [DefaultValue(Keys.LButton | Keys.ShiftKey | Keys.Control),
        Description("The property is used to store the data about a hot key to show all drilling buttons")]
        Keys DrillingHotKeys { get; set; }

        /// <summary>
        /// TEnumTypeConverter is named as the converter a property grid uses to show and parse the
        /// TAutoSizeCellsMode values; the declared default is asAllCells.
        /// </summary>
        [TypeConverter(typeof(SydeMex.Common.TEnumTypeConverter)),
        Description("Selects a set of cells whose height is to be chosen (none, all cells, all except the header cells)"),
        DefaultValue(TAutoSizeCellsMode.asAllCells)]
        TAutoSizeCellsMode AutoSizeCellsMode { get; set; }

        [DefaultValue(true),
        Description("Sets a smooth scrolling for the whole position of the first cell to be displayed")]
        bool SmoothScroll { get; set; }
        /// <summary>
        /// BorderColor carries no attributes, unlike LineColor, whose description calls it the
        /// table border colour.
        /// </summary>
        Color BorderColor { get; set; }
        /// <summary>
        /// Dispose is declared directly instead of by inheriting IDisposable, so a using statement
        /// on a reference of this interface type does not compile; call Dispose explicitly.
        /// </summary>
        void Dispose();
        /// <summary>
        /// The event uses the standard PropertyChangedEventHandler, but the interface does not
        /// inherit INotifyPropertyChanged, so code testing for that interface gets nothing from
        /// this type alone.
        /// </summary>
        event System.ComponentModel.PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// HintSettings are used in determining of any colors of hint-text on grid.
        /// </summary>
        SydeMex.Common.TSettings HintSettings{ get; set; }

    }
}
