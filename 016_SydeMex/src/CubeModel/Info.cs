using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// Helpers of the desktop engine: the delimiters of member unique names, type tests of fact
    /// table columns and the test of a value against a measure filter.
    /// </summary>
    internal static class Info
    {
        internal const string rsLeftBracket = "[";
        internal const string rsRightBracket = "]";
        internal const string rsMemberDelimiter = ".";
        internal const char rsFieldSeparator = ';';
        internal const string rsPrimaryIndexName = "PrimaryIndex";

        internal static bool IsInteger(Type t)
        {
            return t == typeof(byte) || t == typeof(sbyte) || t == typeof(short) || t == typeof(ushort) ||
                   t == typeof(int) || t == typeof(uint) || t == typeof(long) || t == typeof(ulong);
        }

        internal static bool IsFloat(Type t)
        {
            return t == typeof(float) || t == typeof(double);
        }

        internal static bool IsDecimal(Type t)
        {
            return t == typeof(decimal);
        }

        internal static bool IsNumeric(Type t)
        {
            return IsInteger(t) || IsFloat(t) || IsDecimal(t);
        }

        internal static bool IsString(Type t)
        {
            return t == typeof(string) || t == typeof(char);
        }

        internal static bool IsDateTime(Type t)
        {
            return t == typeof(DateTime);
        }

        internal static bool IsBytes(Type t)
        {
            return t == typeof(byte[]);
        }

        /// <summary>
        /// The type an aggregated value of a column of the given type is kept in: long for integers,
        /// double for floats, decimal stays decimal, anything else stays as it is.
        /// </summary>
        internal static Type NormilizeType(Type t)
        {
            if (IsInteger(t)) return typeof(long);
            if (IsFloat(t)) return typeof(double);
            return t;
        }

        internal static object NormilizeObjectType(object value)
        {
            if (value == null) return null;
            Type t = value.GetType();
            if (IsInteger(t)) return Convert.ToInt64(value);
            if (IsFloat(t)) return Convert.ToDouble(value);
            return value;
        }

        /// <summary>
        /// "[Measures].[name]".
        /// </summary>
        internal static string GenerateMeasureUniqueName(string displayName)
        {
            return rsLeftBracket + "Measures" + rsRightBracket + rsMemberDelimiter + rsLeftBracket + displayName + rsRightBracket;
        }

        /// <summary>
        /// Returns the next word of a list separated by rsFieldSeparator, starting at pos, and moves
        /// pos past it; an empty string at the end of the list.
        /// </summary>
        internal static string ExtractWord(string list, ref int pos)
        {
            if (string.IsNullOrEmpty(list) || pos >= list.Length)
                return string.Empty;
            int end = list.IndexOf(rsFieldSeparator, pos);
            if (end < 0) end = list.Length;
            string result = list.Substring(pos, end - pos).Trim();
            pos = end + 1;
            return result;
        }

        /// <summary>
        /// Splits "[Table].[Field]" or "Table.Field" into its two names; false if there is no table
        /// part, the field name then being the whole name (a field of the caller's own table).
        /// </summary>
        internal static bool SplitFieldName(string fullName, out string tableName, out string fieldName)
        {
            tableName = null;
            fieldName = null;
            if (string.IsNullOrEmpty(fullName)) return false;
            string s = fullName.Trim();
            int p;
            if (s.StartsWith(rsLeftBracket))
            {
                p = s.IndexOf(rsRightBracket + rsMemberDelimiter, StringComparison.Ordinal);
                if (p >= 0)
                {
                    tableName = s.Substring(1, p - 1);
                    fieldName = s.Substring(p + 2);
                }
            }
            else
            {
                p = s.IndexOf(rsMemberDelimiter, StringComparison.Ordinal);
                if (p >= 0)
                {
                    tableName = s.Substring(0, p);
                    fieldName = s.Substring(p + 1);
                }
            }
            if (p < 0)
            {
                tableName = "";
                fieldName = s;
            }
            if (fieldName.StartsWith(rsLeftBracket) && fieldName.EndsWith(rsRightBracket))
                fieldName = fieldName.Substring(1, fieldName.Length - 2);
            return tableName.Length > 0 && fieldName.Length > 0;
        }

        /// <summary>
        /// Tests a value of a column of type columnType against the measure filter: numbers compare
        /// as numbers, anything else as text.
        /// </summary>
        internal static bool MeetsMeasureFilter(object value, Type columnType, TMeasureFilter filter)
        {
            if (filter == null) return true;
            if (value == null) return false;
            int c1, c2 = 0;
            if (IsNumeric(columnType) || (value is IConvertible && IsNumeric(value.GetType())))
            {
                double v, f1, f2 = 0;
                try
                {
                    v = Convert.ToDouble(value);
                    f1 = Convert.ToDouble(filter.FirstValue);
                    if (!string.IsNullOrEmpty(filter.SecondValue))
                        f2 = Convert.ToDouble(filter.SecondValue);
                }
                catch (FormatException)
                {
                    return false;
                }
                c1 = v.CompareTo(f1);
                c2 = v.CompareTo(f2);
            }
            else
            {
                string s = Convert.ToString(value);
                c1 = string.Compare(s, filter.FirstValue, StringComparison.CurrentCulture);
                if (filter.SecondValue != null)
                    c2 = string.Compare(s, filter.SecondValue, StringComparison.CurrentCulture);
            }
            switch (filter.FilterCondition)
            {
                case TOLAPFilterCondition.fcEqual: return c1 == 0;
                case TOLAPFilterCondition.fcNotEqual: return c1 != 0;
                case TOLAPFilterCondition.fcLess: return c1 < 0;
                case TOLAPFilterCondition.fcNotLess: return c1 >= 0;
                case TOLAPFilterCondition.fcGreater: return c1 > 0;
                case TOLAPFilterCondition.fcNotGreater: return c1 <= 0;
                case TOLAPFilterCondition.fcBetween: return c1 >= 0 && c2 <= 0;
                case TOLAPFilterCondition.fcNotBetween: return c1 < 0 || c2 > 0;
                default: return true;
            }
        }
    }
}
