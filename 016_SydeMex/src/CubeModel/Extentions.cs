using System;
using System.Collections.Generic;
using System.Globalization;
#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// Extension methods the cube and the controls use on strings, values and sequences.
    /// </summary>
    public static partial class Extentions
    {
        /// <summary>True when the string has text.</summary>
        public static bool IsFill(this string s)
        {
            return !string.IsNullOrEmpty(s);
        }

        public static bool IsNullOrEmpty(this string s)
        {
            return string.IsNullOrEmpty(s);
        }

        /// <summary>The text a member shows for a value of a table: dates without a zero time, numbers and text as they are.</summary>
        public static string ToDisplayName(this object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is DateTime)
            {
                DateTime d = (DateTime)value;
                return d.TimeOfDay == TimeSpan.Zero ? d.ToShortDateString() : d.ToString();
            }
            return Convert.ToString(value, CultureInfo.CurrentCulture).Trim();
        }

        /// <summary>The text a value of a key field is known by, the same in every culture.</summary>
        public static string ToKeyName(this object value)
        {
            if (value == null || value is DBNull) return "";
            if (value is DateTime)
                return ((DateTime)value).ToString("o", CultureInfo.InvariantCulture);
            return Convert.ToString(value, CultureInfo.InvariantCulture).Trim();
        }

#if !CYRITIA_WEB
        /// <summary>True for the analysis control (grid and chart in one).</summary>
        internal static bool IsOLAPAnalysis(this SydeMex.WinForms.TCustomOLAPControl grid)
        {
            return grid is SydeMex.WinForms.Analysis.TOLAPAnalysis;
        }

        /// <summary>The control as the analysis control, or null when it is another control.</summary>
        internal static SydeMex.WinForms.Analysis.TOLAPAnalysis AsOLAPAnalysis(this SydeMex.WinForms.TCustomOLAPControl grid)
        {
            return grid as SydeMex.WinForms.Analysis.TOLAPAnalysis;
        }
#endif

        /// <summary>True when the number is no value to show or draw (NaN or infinite).</summary>
        public static bool IsInvalid(this double value)
        {
            return double.IsNaN(value) || double.IsInfinity(value);
        }

        public static void ForEach<T>(this IEnumerable<T> source, Action<T> action)
        {
            foreach (T item in source)
                action(item);
        }
    }
}
