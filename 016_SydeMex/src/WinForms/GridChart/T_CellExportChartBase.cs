/*
 * Virtual cell that the chart export returns for axis, chart area, header and row member
 * positions. It keeps a zone, the real TCellSet, and either a TExportPoints mapping or fixed
 * coordinates; col and row prefer the mapping's real position. Start positions and spans are
 * computed per zone to match the enlarged grid of TCellSetExportTEMP. Value, CellType and other
 * spans are read from the real cell at (col, row). For axis and chart zones, Image returns a copy
 * of the picture taken from the grid's SliceChart.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class T_CellExportChartBase : IImagable, IChartGridZone, ICell
    {
        /// <summary>
        /// Overwritten on each Image read, so it only holds the last result.
        /// </summary>
        private Image _Image;
        private TChartGridZone _Zone;
        private int _Col, _Row;
        /// <summary>
        /// Null for instances built from fixed coordinates; col and row then fall back to _Col and
        /// _Row.
        /// </summary>
        private TExportPoints _Point;

        public int PagedStartColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }

        public int PagedStartRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }

        public TChartGridZone Zone
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _Zone;
            }
        }

        /// <summary>
        /// Position in the real cell set, taken from the mapping when one is present.
        /// </summary>
        internal int col
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._Point == null)
                    return this._Col;

                return this._Point.ColReal;
            }
        }

        internal int row
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (this._Point == null)
                    return this._Row;

                return this._Point.RowReal;
            }
        }

        /// <summary>
        /// True when this cell's real position equals the given cell's start position.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public bool Centered(ICell ACell)
        {
            return (col == ACell.StartColumn) && (row == ACell.StartRow);
        }

        public Image Image
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Assumes the grid is a TOLAPChartbase. Indexes are built from export start
                // positions: an X axis cell at export column 3 with 2 fixed columns has
                // StartColumn 3, giving list index 3 - 2 - 1 = 0.
                SydeMex.WinForms.GridChart.SliceChart lReportChart = (this._CellSet.Grid as SydeMex.WinForms.TOLAPChartbase).ChartsInternalGrid;
                switch (this._Zone)
                {
                    case TChartGridZone.gzAxisY:
                        this._Image = lReportChart.ListY[this.StartRow - this.CellSet.FixedRows].getImage();
                        break;
                    case TChartGridZone.gzAxisX:
                        this._Image = lReportChart.ListX[this.StartColumn - this.CellSet.FixedColumns - 1].getImage();
                        break;
                    case TChartGridZone.gzCharts:
                        // Charts are indexed by the export row offset, so each measure row of a
                        // data row gets its own chart.
                        SydeMex.WinForms.GridChart.TChartAdaptor lAdaptor = lReportChart.ListX[this.StartColumn - this.CellSet.FixedColumns - 1].Charts[this.StartRow - this.CellSet.FixedRows] as SydeMex.WinForms.GridChart.TChartAdaptor;
                        this._Image = lAdaptor.getImage();
                        break;
                    default:
                        this._Image = null;
                        break;
                }
                // Returns a clone, so each caller gets its own Image object rather than the one
                // the chart holds.
                if (this._Image != null) this._Image = (Image)this._Image.Clone();
                return this._Image;
            }
        }

        private TCellSet _CellSet;
        /// <summary>
        /// Set only by the constructor that takes the export cell set.
        /// </summary>
        protected TCellSetExportTEMP _CellSetExportTEMP;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T_CellExportChartBase(TCellSet ACellSet, TExportPoints APoint, TChartGridZone AZone)
        {
            this._CellSet = ACellSet;
            this._Point = APoint;
            this._Zone = AZone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T_CellExportChartBase(TCellSetExportTEMP ACellSet, TExportPoints APoint, TChartGridZone AZone)
        {
            this._CellSet = ACellSet.CellSet;
            this._CellSetExportTEMP = ACellSet;
            this._Point = APoint;
            this._Zone = AZone;
        }

        /// <summary>
        /// This constructor and the next store fixed coordinates and no mapping.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T_CellExportChartBase(TCellSet ACellSet, int ACol, int ARow, TChartGridZone AZone)
        {
            this._CellSet = ACellSet;
            this._Col = ACol;
            this._Row = ARow;
            this._Zone = AZone;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T_CellExportChartBase(TCellSet ACellSet, ICell ACell, TChartGridZone AZone)
        {
            this._CellSet = ACellSet;
            this._Col = ACell.StartColumn;
            this._Row = ACell.StartRow;
            this._Zone = AZone;
        }

        public int StartRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Axis, chart and row header zones report export rows, while header columns report
                // the real row.
                switch (this._Zone)
                {
                    case TChartGridZone.gzAxisX:
                    case TChartGridZone.gzEmptyCellUnderLeftMembers:
                        if (this._Point != null)
                        {
                            return this._Point.Row;
                        }
                        else
                        {
                            // Without a mapping, the X axis row is placed at the real cell set's
                            // RowCount.
                            return this.CellSet.RowCount;
                        }
                    case TChartGridZone.gzAxisY:
                        // When mapped, Y axis and chart cells use the export row so the image
                        // lookup in Image lines up with the repeated measure rows.
                        int result = this.row;
                        if (this._Point != null)
                        {
                            result = this._Point.Row;
                        }
                        return result;
                    case TChartGridZone.gzCharts:
                        int chartRow = this.row;
                        if (this._Point != null)
                        {
                            chartRow = this._Point.Row;
                        }
                        return chartRow;
                    // Relies on this being a T_CellExportMemberChart. Each data row before the
                    // member adds measures - 1 export rows: a member at real row 5 with 2 fixed
                    // rows and 3 measures starts at export row 5 + 3 * 2 = 11.
                    case TChartGridZone.gzCellRow:
                        if (this._Point != null)
                        {
                            int exportRow = 0;
                            var member = this as T_CellExportMemberChart;
                            ICell cell = this.CellSet.Cells(this._Point.ColReal, this._Point.RowReal);
                            int index = cell.StartRow - this.CellSet.FixedRows;
                            int yAxisMasures = member.CellSet.GetYAxisMeasures();
                            exportRow = cell.StartRow + (index * (yAxisMasures - 1));
                            return exportRow;
                        }
                        return this.row;
                    case TChartGridZone.gzCellColumn:
                        return this.row;
                    default:
                        // Zones not listed here, gzCellLevel included, throw.
                        throw new Exception("Unspected TChartGridZone value");
                }
            }
        }

        public int StartColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Zones right of the Y axis column add one to the real column, undoing the shift
                // made in TCellSetExportTEMP.Cells. The Y axis sits at the inserted column and the
                // bottom-left cell at column 0.
                switch (this._Zone)
                {
                    case TChartGridZone.gzCellColumn:
                    case TChartGridZone.gzAxisX:
                    case TChartGridZone.gzCharts:
                        return col + 1;
                    case TChartGridZone.gzCellRow:
                        return this.col;
                    case TChartGridZone.gzAxisY:
                        return this.CellSet.FixedColumns;
                    case TChartGridZone.gzEmptyCellUnderLeftMembers:
                        return 0;
                    default:
                        throw new Exception("Unspected TChartGridZone value");
                }
            }
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Axis and chart cells carry no text; their content is the image.
                switch (this._Zone)
                {
                    case TChartGridZone.gzAxisX:
                    case TChartGridZone.gzAxisY:
                    case TChartGridZone.gzCharts:
                    case TChartGridZone.gzEmptyCellUnderLeftMembers:
                        return string.Empty;
                    default:
                        return this._CellSet.Cells(this.col, this.row).Value;
                }
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return string.Empty;
            }
        }

        public ContentAlignment Alignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new Exception("Unspected call!!!");
            }
        }

        public TCellType CellType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Chart cells are not in this list, so they report the type of the real cell at
                // their position.
                switch (this._Zone)
                {
                    case TChartGridZone.gzAxisX:
                    case TChartGridZone.gzAxisY:
                    case TChartGridZone.gzEmptyCellUnderLeftMembers:
                        return TCellType.ctNone;
                    default:
                        return this._CellSet.Cells(this.col, this.row).CellType;
                }
            }
        }

        public TCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            [DebuggerStepThrough]
            get
            {
                return this._CellSet;
            }
        }

        public List<TCubeAction> CubeActions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new Exception("Unspected calling CubeActions");
            }
        }

        public int RowSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = 1;
                switch (this._Zone)
                {
                    case TChartGridZone.gzAxisX:
                    case TChartGridZone.gzCharts:
                    case TChartGridZone.gzEmptyCellUnderLeftMembers:
                        result = 1;
                        break;
                    case TChartGridZone.gzAxisY:
                        result = 1;
                        break;
                    case TChartGridZone.gzCellRow:
                        // A row member spans its real rows times the measure count, so 2 rows and
                        // 3 measures give 6 export rows; without a wrapped cell the span is 1.
                        var Cell = this as T_CellExportMemberChart;
                        var cell = Cell.Cell;
                        if (cell == null) return 1;
                        result = (Cell.Cell.RowSpan) * Cell.CellSet.GetYAxisMeasures();
                        break;
                    default:
                        result = this._CellSet.Cells(this.col, this.row).RowSpan;
                        break;
                }

                return result;
            }
        }

        public int ColSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = 1;
                switch (this._Zone)
                {
                    case TChartGridZone.gzCellLevel:
                        var lCell = this._CellSet.Cells(this.col, this.row);
                        result = lCell.ColSpan;
                        // A corner cell ending at the last fixed column is widened by one to cover
                        // the inserted Y axis column: start 0, span 2 and 2 fixed columns give 3.
                        if (lCell.StartColumn + lCell.ColSpan == this.CellSet.FixedColumns)
                        {
                            result = lCell.ColSpan + 1;
                        }
                        break;
                    case TChartGridZone.gzEmptyCellUnderLeftMembers:
                        // Covers all fixed columns plus the Y axis column.
                        result = this.CellSet.FixedColumns + 1;
                        break;
                    default:
                        // Positions outside the real cell set keep a span of 1.
                        if (this.col < this._CellSet.ColumnCount && this.row < this._CellSet.RowCount)
                        {
                            result = this._CellSet.Cells(this.col, this.row).ColSpan;
                        }
                        break;
                    case TChartGridZone.gzAxisX:
                        result = 1;
                        break;
                }

                return result;
            }
        }

    }
}
