/*
 * Fill patterns numbered 0 to 18 without gaps, in declaration order.
 */
#pragma warning disable 1591

namespace SydeMex.Common.Excel
{

    public enum XlPattern
    {
        /// <summary>
        /// None is 0, so a default field means no pattern rather than an arbitrary fill.
        /// </summary>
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
        ThinDiagCross = 18,
    }

}
