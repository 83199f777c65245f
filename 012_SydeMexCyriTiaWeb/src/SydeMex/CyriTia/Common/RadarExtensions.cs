/*
 * Extension helpers that render data for the web client. IsNumericType decides column alignment
 * when ToHTML turns a DataTable into a scrolling HTML table. The two remaining methods convert a
 * color to its string form and a brush to its client form.
 */
using SydeMex.CyriTia.Web;
using System.Drawing;
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Web;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Common {
    static class RadarExtensions {
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static bool IsNumericType(this Type typ) {
            if (typ.IsArray) {
                return false;
            }

            switch (Type.GetTypeCode(typ)) {
                case TypeCode.Boolean:
                case TypeCode.Byte:
                case TypeCode.Decimal:
                case TypeCode.Double:
                case TypeCode.Int16:
                case TypeCode.Int32:
                case TypeCode.Int64:
                case TypeCode.Single:
                    return true;
            }

            return false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ToHTML(this DataTable table) {
            // Builds a header row, then one row per DataRow. Cells get alternating classes, and
            // numeric columns are right-aligned.
            var sb = new StringBuilder();

            sb.Append("<DIV style=\"overflow: auto; max-height: 600px; max-width: 800px\">");
            sb.Append("<TABLE BORDER=0 class=\"rc_tbl\">");
            sb.Append("<TR>");
            foreach (DataColumn column in table.Columns) {
                sb.Append("<TH align=\"");
                sb.Append(column.DataType.IsNumericType() ? "right" : "left");
                sb.Append("\"><B>");
                sb.Append(HttpUtility.HtmlEncode(column.ColumnName));
                sb.Append("</B></TH>");
            }
            sb.Append("</TR>");

            // The first data row gets rc_tbloddrow, the second rc_tblevenrow, and so on.
            bool oddRow = true;
            foreach (DataRow row in table.Rows) {
                sb.Append("<TR>");
                foreach (DataColumn column in table.Columns) {
                    sb.Append("<TD class=\"");
                    sb.Append(oddRow ? "rc_tbloddrow\"" : "rc_tblevenrow\"");

                    sb.Append(" align=\"");
                    sb.Append(column.DataType.IsNumericType() ? "right\">" : "left\">");
                    // An empty or whitespace-only value, including DBNull, whose ToString is
                    // empty, is written as a single space. Other values are HTML-encoded.
                    if (row[column].ToString().Trim().Length > 0) {
                        sb.Append(HttpUtility.HtmlEncode(row[column].ToString()));
                    }
                    else {
                        sb.Append(" ");
                    }
                    sb.Append("</TD>");
                }

                oddRow = !oddRow;

                sb.Append("</TR>");
            }

            sb.Append("</TABLE></DIV>");

            return sb.ToString();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static string ColorToString(this Color c) {
            return RadarUtils.ColorToStringMedia(c);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal static ClientBrush ToClientBrush(this RiaBrush b) {
            // A brush with no solid color and no gradient stops has nothing to send, so null is
            // returned instead of a ClientBrush.
            if (b.SolidColor == Color.Empty && b.Stops.Count == 0)
                return null;
            return new ClientBrush(b);
        }
    }
}
