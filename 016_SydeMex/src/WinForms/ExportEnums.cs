using System;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    internal enum UnderlineStyle
    {
        Double = 2,
        DoubleAccounting = 34,
        None = 0,
        Single = 1,
        SingleAccounting = 33
    }

    [Flags]
    internal enum WSBoolOptions : ushort
    {
        AlternateExpEval = 16384,
        AlternateForEntry = 32768,
        ApplyStyles = 32,
        ColGroupRight = 128,
        Dialog = 16,
        FitToPage = 256,
        RowGroupBelow = 64,
        ShowAutoBreaks = 1,
        ShowColumnOutline = 2048,
        ShowRowOutline = 1024
    }

    [Flags]
    internal enum Window1Options : ushort
    {
        DisplayHScroll = 8,
        DisplayVScroll = 16,
        Hidden = 1,
        Iconic = 2,
        ShowTabs = 32
    }

    [Flags]
    internal enum WorksheetWindowOptions : ushort
    {
        ColumnsFromRightToLeft = 64,
        DefaultGridLineColor = 32,
        FrozenNoSplit = 256,
        FrozenPanes = 8,
        SheetSelected = 512,
        SheetVisible = 1024,
        ShowFormulas = 1,
        ShowGridLines = 2,
        ShowInPageBreakPreview = 2048,
        ShowOutlineSymbols = 128,
        ShowSheetHeaders = 4,
        ShowZeroValues = 16
    }

    [Flags]
    internal enum XFOptions1 : ushort
    {
        CellLocked = 1,
        FormulaHidden = 2,
        Prefix123 = 8,
        StyleXF = 4
    }

    /// <summary>
    /// The members are bit fields, not single flags. IndentLevel 15 covers bits 0-3, TextDirection
    /// 192 covers bits 6-7 and UsedAttributes 64512 (0xFC00) covers bits 10-15. For example, text
    /// direction is (value &amp; 192) &gt;&gt; 6.
    /// </summary>
    [Flags]
    internal enum XFOptions2 : ushort
    {
        IndentLevel = 15,
        ShrinkToFit = 16,
        TextDirection = 192,
        UsedAttributes = 64512
    }

    /// <summary>
    /// PreserveAll 15 = Global 1 | Worksheet 2 | Summaries 4 | Macros 8.
    /// </summary>
    [Flags]
    internal enum XlsOptions
    {
        None = 0,
        PreserveAll = 15,
        PreserveGlobalRecords = 1,
        PreserveMacros = 8,
        PreserveSummaries = 4,
        PreserveWorksheetRecords = 2
    }

    internal enum documentFontEncoding
    {
        csWinAnsiEncoding = 0,
        csIdentityH = 1,
        csIdentityV = 2
    }

    internal enum documentFontType
    {
        csPredefinedfont = 0,
        csTrueTypeFont = 1
    }

    /// <summary>
    /// These are the composite-glyph flag bits of the TrueType glyf table. They are not marked
    /// [Flags], but one flags word can hold several of them, so test each with a mask.
    /// </summary>
    internal enum glyphType : short
    {
        csTwoArgs = 1,
        csSingleScale = 8,
        csMoreComponents = 32,
        csDoubleScale = 64,
        csTwoByTwo = 128
    }

    /// <summary>
    /// After csNone, the members follow the PDF destination kinds /XYZ, /Fit, /FitH, /FitV and
    /// /FitR in order.
    /// </summary>
    internal enum pdfDestinationType
    {
        csNone = 0,
        csXYZ = 1,
        csFit = 2,
        csFitH = 3,
        csFitV = 4,
        csFitR = 5
    }

    internal enum predefinedAlignment
    {
        csLeft = 0,
        csRight = 1,
        csCenter = 2
    }

    internal enum predefinedAnnotationStyle : short
    {
        csNone = 0,
        csComment = 1,
        csKey = 2,
        csNote = 3,
        csHelp = 4,
        csNewParagraph = 5,
        csParagraph = 6,
        csInsert = 7
    }

    /// <summary>
    /// Numbering starts at 1, so default(predefinedFont) is unnamed.
    /// </summary>
    internal enum predefinedFont : short
    {
        csHelvetica = 1,
        csHelveticaBold = 2,
        csHelveticaOblique = 3,
        csHelvetivaBoldOblique = 4,
        csCourier = 5,
        csCourierBold = 6,
        csCourierOblique = 7,
        csCourierBoldOblique = 8,
        csTimes = 9,
        csTimesBold = 10,
        csTimesOblique = 11,
        csTimesBoldOblique = 12
    }

    internal enum predefinedLineStyle
    {
        csNormal = 0,
        csOutlinedSmall = 1,
        csOutlined = 2,
        csOutlinedBig = 3
    }

    internal enum predefinedMarkerStyle : short
    {
        csArabic = 1,
        csRoman = 2
    }

    internal enum predefinedVerticalAlignment
    {
        csTop = 0,
        csMiddle = 1,
        csBottom = 2
    }
}
