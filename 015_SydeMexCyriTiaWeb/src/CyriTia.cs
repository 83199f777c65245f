/*
 * Declares the enums, structs and delegate that the grid's export code shares: code and flag
 * values for spreadsheet records such as BOF substreams, bound sheets, columns, rows, fonts,
 * formulas, strings and fill patterns, the separator choice for CSV output, and two structs
 * holding font-file table fields. The [Flags] enums combine by bitwise OR, while the plain enums
 * hold one code at a time.
 */
using System;

namespace
SydeMex.CyriTia.Web
{
    /// <summary>
    /// Ushort codes naming the kind of substream a BOF record opens, such as workbook globals, a
    /// worksheet or a chart.
    /// </summary>
    enum BOFSubstreamType : ushort
    {
        Chart = 0x0020,
        MacroSheet = 0x0040,
        VisualBasic = 0x0006,
        WorkbookGlobals = 0x0005,
        WorksheetDialogSheet = 0x0010,
        WorkspaceFile = 0x0100,
    }

    /// <summary>
    /// Byte codes for a bound sheet's type; these differ from the BOF substream codes above, for
    /// example Chart is 0x02 here but 0x0020 there.
    /// </summary>
    enum BoundSheetSheetType : byte
    {
        WorksheetOrDialogSheet = 0x00,
        MSExcel40MacroSheet = 0x01,
        Chart = 0x02,
        VisualBasicModule = 0x06,
    }

    enum BoundSheetVisibility : byte
    {
        Visible = 0x00,
        Hidden = 0x01,
        VeryHidden = 0x02,
    }

    /// <summary>
    /// Bits combine, so a column that is both hidden and collapsed carries 0x1001.
    /// </summary>
    [Flags]
    enum ColumnInfoOptions : ushort
    {
#pragma warning disable 0169
        Hidden = 0x0001,
        Collapsed = 0x1000
#pragma warning restore 0169
    }

    /// <summary>
    /// Selects the field separator: comma, semicolon or tab.
    /// </summary>
    enum CsvType { CommaDelimited, SemicolonDelimited, TabDelimited }

    [Flags]
    enum DefaultRowHeightOptions : ushort
    {
#pragma warning disable 0169
        Unsynced = 0x0001,
        AllZeroHeight = 0x0002,
        SpaceAbove = 0x0004,
        SpaceBelow = 0x0008,
#pragma warning restore 0169
    }

    /// <summary>
    /// One table entry of a font file: its tag, checksum, and the offset and length of its data.
    /// </summary>
    struct DirectoryTable
    {
        public string Tag;
        public int Checksum;
        public int Offset;
        public int Length;
    }

    /// <summary>
    /// Bit flags on a string; for example Uncompressed with RichText gives 0x09.
    /// </summary>
    [Flags]
    enum ExcelStringOptions : byte
    {
        Uncompressed = 0x01,
        AsianPhonetic = 0x04,
        RichText = 0x08,
    }

    delegate void ExportToExcelHandler(TCustomOLAPGrid sender, ExportToExcelArgs e);

    enum FillPatternStyle
    {
#pragma warning disable 0169
        None = 0x00,
        Solid = 0x01,
        Gray50 = 0x02,
        Gray75 = 0x03,
        Gray25 = 0x04,
        HorizontalStripe = 0x05,
        VerticalStripe = 0x06,
        ReverseDiagonalStripe = 0x07,
        DiagonalStripe = 0x08,
        DiagonalCrosshatch = 0x09,
        ThickDiagonalCrosshatch = 0x0A,
        ThinHorizontalStripe = 0x0B,
        ThinVerticalStripe = 0x0C,
        ThinReverseDiagonalStripe = 0x0D,
        ThinDiagonalStripe = 0x0E,
        ThinHorizontalCrosshatch = 0x0F,
        ThinDiagonalCrosshatch = 0x10,
        Gray12 = 0x11,
        Gray6 = 0x12,
#pragma warning restore 0169
    }

    /// <summary>
    /// Holds selected fields of a font header table, including units per em, the glyph bounding box
    /// and the style bits.
    /// </summary>
    struct FontHeaderTable
    {
        public int flags;
        public int unitsPerEm;
        public short xMin;
        public short yMin;
        public short xMax;
        public short yMax;
        public int macStyle;
    }

    [Flags]
    enum FontOptions : ushort
    {
#pragma warning disable 0169
        Italic = 0x0002,
        Strikeout = 0x0008,
#pragma warning restore 0169
    }

    [Flags]
    enum FormulaOptions : ushort
    {
#pragma warning disable 0169
        RecalculateAlways = 0x0001,
        CalculateOnLoad = 0x0002,
        SharedFormula = 0x0008,
        /// <summary>
        /// All is 0x01 | 0x02 | 0x08, which is 0x0B.
        /// </summary>
        All = RecalculateAlways | CalculateOnLoad | SharedFormula,
#pragma warning restore 0169
    }

    enum FormulaTokenClass
    {
        Reference,
        Variable,
        Array,
    }
}
