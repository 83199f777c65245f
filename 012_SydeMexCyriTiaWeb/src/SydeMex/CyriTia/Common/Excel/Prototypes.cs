/*
 * Collects the namespace URNs of the Excel XML spreadsheet format and numeric Excel formatting
 * codes for border weight, horizontal and vertical alignment, fill pattern and underline. The
 * types hold values only, and nothing here reads or writes a workbook.
 */
using System;

namespace SydeMex.CyriTia.Common.Excel {
    /// <summary>
    /// The ss and x strings are compared as exact text when element and attribute names are
    /// qualified, so any change of a character makes them different namespaces.
    /// </summary>
    internal static class Namespaces {
        public const string
        ss = @"urn:schemas-microsoft-com:office:spreadsheet",
        x = @"urn:schemas-microsoft-com:office:excel";
    }

    // http://msdn.microsoft.com/en-us/library/bb226162.aspx
    public enum XlBorderWeight {
        xlHairline = 1,
        xlThin = 2,
        /// <summary>
        /// Built from the other members: 2 | 1 gives 3, so xlMedium is a combined value rather than
        /// a bit of its own.
        /// </summary>
        xlMedium = xlThin | xlHairline,
        xlThick = 4,
    }

    public enum XlHAlign {
        /// <summary>
        /// Center, Distributed and Justify have the same numbers as the same names in XlVAlign, so
        /// a bare number does not show which enum it came from.
        /// </summary>
        Center = -4108,
        CenterAcrossSelection = 7,
        Distributed = -4117,
        Fill = 5,
        Automatic = 1,
        Justify = -4130,
        Left = -4131,
        Right = -4152,
    }

    public enum XlPattern {
        None = 0,
        Solid = 1,
        Gray75 = 2,
        Gray50 = 3,
        Gray25 = 4,
        Gray125 = 5,
        Gray0625 = 6,
        HorzStripe = 7,
        VertStripe = 8,
        ReverseDiagStripe = 9,
        DiagStripe = 10,
        DiagCross = 11,
        ThickDiagCross = 12,
        ThinHorzStripe = 13,
        ThinVertStripe = 14,
        ThinReverseDiagStripe = 15,
        ThinDiagStripe = 16,
        ThinHorzCross = 17,
        ThinDiagCross = 18
    }

    public enum XlUnderlineStyle {
        Double = -4119,
        DoubleAccounting = 5,
        None = -4142,
        Single = 2,
        SingleAccounting = 4,
    }

    public enum XlVAlign {
        Bottom = -4107,
        Center = -4108,
        Distributed = -4117,
        Justify = -4130,
        Top = -4160,
        Automatic = 0,
    }
}
