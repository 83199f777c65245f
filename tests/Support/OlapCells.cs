using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms;

namespace Tests
{
    /// <summary>What an OLAP grid or chart shows, read from its cell set and its layout.</summary>
    public static class OlapCells
    {
        /// <summary>The caption of the innermost member (not a measure) of a data cell's row or column; "" where there is none.</summary>
        static string Caption(IMemberCell m)
        {
            while (m != null && (m.Member == null ? !m.IsTotal : m.Member.MemberType == TMemberType.mtMeasure))
                m = m.Parent;
            return m == null ? "" : m.Value;
        }

        /// <summary>The data cells' values by "row caption/column caption", rounded to 6 places.</summary>
        public static Dictionary<string, double?> Values(TCustomOLAPControl olap)
        {
            TCellSet cs = olap.CellSet;
            Dictionary<string, double?> result = new Dictionary<string, double?>();
            for (int r = cs.FixedRows; r < cs.RowCount; r++)
                for (int c = cs.FixedColumns; c < cs.ColumnCount; c++)
                {
                    IDataCell d = cs[c, r] as IDataCell;
                    if (d != null)
                        result[Caption(d.RowMember) + "/" + Caption(d.ColumnMember)] =
                            d.Data == null ? (double?)null : Math.Round(Convert.ToDouble(d.Data), 6);
                }
            return result;
        }

        /// <summary>The display names of the hierarchies on the rows, the columns, and of the visible measures.</summary>
        public static string Layout(TCustomOLAPControl olap)
        {
            return string.Join(",", olap.AxesLayout.RowAxis.Select(h => h.DisplayName)) + " | "
                + string.Join(",", olap.AxesLayout.ColumnAxis.Select(h => h.DisplayName)) + " | "
                + string.Join(",", olap.Measures.Where(m => m.Visible).Select(m => m.DisplayName));
        }
    }
}
