using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// A data cell of a chart cell set: the plots for one row and one column of the chart grid.
    /// </summary>
    internal class TChartCell : IChartCell
    {
        private readonly TChartCellSet FCellSet;
        private readonly int FColumn;
        private readonly int FRow;
        internal TChartArea[] fCharts = new TChartArea[0];
        internal TChartAxis fAxisX;
        internal ICubeAddress fAddress;
        internal List<TMember> fXMembers = new List<TMember>();
        internal List<TMember> fYMembers = new List<TMember>();

        internal TChartCell(TChartCellSet ACellSet, int AColumn, int ARow)
        {
            FCellSet = ACellSet;
            FColumn = AColumn;
            FRow = ARow;
        }

        public int StartColumn { get { return FColumn; } }

        public int StartRow { get { return FRow; } }

        public int PagedStartColumn { get { return FColumn; } }

        public int PagedStartRow { get { return FRow; } }

        public int ColSpan { get { return 1; } }

        public int RowSpan { get { return 1; } }

        public string Value { get { return ""; } }

        public string Description
        {
            get { return string.Join(", ", fCharts.Select(a => a.ToString()).ToArray()); }
        }

        public System.Drawing.ContentAlignment Alignment { get { return System.Drawing.ContentAlignment.MiddleCenter; } }

        public TCellType CellType { get { return TCellType.ctChart; } }

        public TCellSet CellSet { get { return FCellSet; } }

        public List<TCubeAction> CubeActions { get { return new List<TCubeAction>(); } }

        public ICubeAddress Address { get { return fAddress == null ? null : fAddress.Clone(); } }

        /// <summary>
        /// The innermost member cell of the cell's row (its column in the fixed area is the last).
        /// </summary>
        public IMemberCell RowMember
        {
            get { return FCellSet.Cells(FCellSet.FixedColumns - 1, FRow) as IMemberCell; }
        }

        public IMemberCell ColumnMember
        {
            get { return FCellSet.Cells(FColumn, FCellSet.FixedRows - 1) as IMemberCell; }
        }

        public TChartArea[] Charts { get { return fCharts; } }

        public TChartAxis AxisX { get { return fAxisX; } }

        public IList<TMember> XMembers { get { return fXMembers; } }

        public IList<TMember> YMembers { get { return fYMembers; } }

        /// <summary>
        /// The cube's actions for a point of the cell; the cube defines none for chart points.
        /// </summary>
        public IList<TCubeAction> Actions(TChartCellDetails details)
        {
            return CubeActions;
        }

        public override string ToString()
        {
            return string.Format("chart col={0}, row={1}", FColumn, FRow);
        }
    }
}
