using System;
using System.Globalization;
#if CYRITIA_WEB
using SydeMex.CyriTia.Web;
namespace SydeMex.CyriTia.Common
#else
using SydeMex.WinForms;
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// The part of the product's utilities that the cube model uses: product names of the streams,
    /// unique names, value formatting and number tests.
    /// </summary>
    public static partial class RadarUtils
    {
        internal const string rsWinFormsDesktop = "WinForms Desktop";
        internal const string rsAspNetDesktop = "ASP.NET Desktop";
        internal const string rsWpfDesktop = "WPF Desktop";
        internal const string rsWinFormsMSAS = "WinForms MSAS";
        internal const string rsAspNetMSAS = "ASP.NET MSAS";
        internal const string rsWpfMSAS = "WPF MSAS";

        /// <summary>"[name]" or "[parent].[name]": the unique name of a dimension or hierarchy.</summary>
        public static string MakeUniqueName(string displayName, string parentUniqueName)
        {
            string own = "[" + displayName + "]";
            return string.IsNullOrEmpty(parentUniqueName) ? own : parentUniqueName + "." + own;
        }

        public static bool IsNumeric(object value)
        {
            if (value == null) return false;
            return value is byte || value is sbyte || value is short || value is ushort || value is int ||
                   value is uint || value is long || value is ulong || value is float || value is double ||
                   value is decimal;
        }

        public static string ToDisplayName(object value)
        {
            return value.ToDisplayName();
        }

        /// <summary>The caption of a total: "Grand Total", or "name Total".</summary>
        internal static string GetTotalCaption(string memberName)
        {
            return memberName == null ? "Grand Total" : memberName + " Total";
        }

        /// <summary>
        /// Formats a value with a format string: "Currency", "Percent", "Standard" and "Short Date"
        /// style names or a .NET format string; the default format is used when the format is empty.
        /// </summary>
        public static string InternalFormatValue(object value, string format, string defaultFormat, string currencyFormat, string emptyString, string decimalSeparator = null)
        {
            if (value == null || value is DBNull) return emptyString;
            CultureInfo culture = CultureInfo.CurrentCulture;
            if (!string.IsNullOrEmpty(decimalSeparator))
            {
                culture = (CultureInfo)culture.Clone();
                culture.NumberFormat.NumberDecimalSeparator = decimalSeparator;
                culture.NumberFormat.CurrencyDecimalSeparator = decimalSeparator;
                culture.NumberFormat.PercentDecimalSeparator = decimalSeparator;
            }
            string f = string.IsNullOrEmpty(format) ? defaultFormat : format;
            if (value is string)
            {
                string s = (string)value;
                return s.Length == 0 ? emptyString : s;
            }
            if (string.IsNullOrEmpty(f))
            {
                if (value is double || value is float)
                    return Convert.ToDouble(value).ToString("#,0.##", culture);
                if (value is decimal)
                    return ((decimal)value).ToString("#,0.##", culture);
                return Convert.ToString(value, culture);
            }
            switch (f)
            {
                case "Currency": f = string.IsNullOrEmpty(currencyFormat) ? "C" : currencyFormat; break;
                case "Percent": f = "P"; break;
                case "Standard": f = "#,0.00"; break;
                case "Short Date": f = "d"; break;
                case "Long Date": f = "D"; break;
            }
            IFormattable fv = value as IFormattable;
            if (fv == null) return value.ToString();
            try
            {
                return fv.ToString(f, culture);
            }
            catch (FormatException)
            {
                return fv.ToString(null, culture);
            }
        }

        /// <summary>The hierarchy made of the level alone, or null (see TLevel.ConvertLevelToHierarchy).</summary>
        public static THierarchy ConvertLevelToHierarchy(TLevel level)
        {
            return level == null ? null : level.ConvertLevelToHierarchy();
        }
    }
}
