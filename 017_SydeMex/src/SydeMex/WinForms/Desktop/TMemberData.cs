using System;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
#else
using SydeMex.Common;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms.Desktop
#endif
{
    /// <summary>
    /// A kind of member of a time (BI) hierarchy the cube editor offers for a date field: its
    /// caption, default format, and whether a new date field gets it by default.
    /// </summary>
    internal class TMemberData
    {
        internal TMemberData(TBIMembersType biMembersType, string text, string formatString, bool showDef)
        {
            BIMembersType = biMembersType;
            Text = text;
            FormatString = formatString;
            ShowDef = showDef;
        }

        public TBIMembersType BIMembersType { get; private set; }

        public string Text { get; private set; }

        public string FormatString { get; internal set; }

        /// <summary>Part of the default set of a new date field.</summary>
        public bool ShowDef { get; private set; }

        public override string ToString()
        {
            return Text;
        }
    }
}
