using System;
using System.Collections.Generic;

#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
namespace SydeMex.CyriTia.Web.Design
#else
using SydeMex.Common;
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// The kinds of time (BI) members the cube editor offers for a date field, with their captions
    /// and default formats; Year, Quarter and Month make the default set.
    /// </summary>
    internal static class TDefMembers
    {
        internal const TBIMembersType tYear = TBIMembersType.ltTimeYear;

        private static readonly List<TMemberData> FMembers = new List<TMemberData>
        {
            new TMemberData(TBIMembersType.ltTimeYear, "Year", "yyyy", true),
            new TMemberData(TBIMembersType.ltTimeHalfYear, "Half year", "", false),
            new TMemberData(TBIMembersType.ltTimeQuarter, "Quarter", "", true),
            new TMemberData(TBIMembersType.ltTimeMonthLong, "Month", "MMMM", true),
            new TMemberData(TBIMembersType.ltTimeMonthShort, "Month (short name)", "MMM", false),
            new TMemberData(TBIMembersType.ltTimeMonthNumber, "Month number", "MM", false),
            new TMemberData(TBIMembersType.ltTimeWeekOfYear, "Week of year", "", false),
            new TMemberData(TBIMembersType.ltTimeDayOfYear, "Day of year", "", false),
            new TMemberData(TBIMembersType.ltTimeDayOfMonth, "Day of month", "dd", false),
            new TMemberData(TBIMembersType.ltTimeDayOfWeekLong, "Day of week", "dddd", false),
            new TMemberData(TBIMembersType.ltTimeDayOfWeekShort, "Day of week (short name)", "ddd", false),
            new TMemberData(TBIMembersType.ltTimeHour, "Hour", "HH", false),
            new TMemberData(TBIMembersType.ltTimeMinute, "Minute", "mm", false),
            new TMemberData(TBIMembersType.ltTimeSecond, "Second", "ss", false),
        };

        internal static IList<TMemberData> Members { get { return FMembers; } }

        /// <summary>A copy of the kind (the caller may set its format), or null.</summary>
        internal static TMemberData FindByBIMember(TBIMembersType biMembersType)
        {
            foreach (TMemberData m in FMembers)
                if (m.BIMembersType == biMembersType) return new TMemberData(m.BIMembersType, m.Text, m.FormatString, m.ShowDef);
            return null;
        }

        /// <summary>A new set with the default kinds.</summary>
        internal static TrsBITypeSet GetDefaultSet()
        {
            TrsBITypeSet set = new TrsBITypeSet();
            foreach (TMemberData m in FMembers)
                if (m.ShowDef) set.AddMemberData(m);
            return set;
        }
    }
}
