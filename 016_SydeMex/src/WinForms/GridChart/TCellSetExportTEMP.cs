/*
 * Presents a chart grid's TCellSet to the exporter as a larger ICellSet grid. It adds one column
 * after the fixed columns for the Y axis images and one row at the bottom for the X axis images,
 * and it repeats each data row once per Y axis measure. Cells uses GetZone to sort each export
 * position into a zone, maps it back to a real position (directly or through _CreatePoints), and
 * wraps the result in a zone-specific cell object. The underlying cell set is fetched through the
 * delegate again on every access.
 */
using System;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TCellSetExportTEMP : ICellSet
    {
        /// <summary>
        /// Called on every CellSet access, so counts and cells always reflect whatever cell set the
        /// delegate returns at that moment.
        /// </summary>
        private readonly Func<TCellSet> _GetCellSet;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCellSetExportTEMP(Func<TCellSet> cellsetgetter)
        {
            // Only the delegate is checked for null here; a null cell set returned by it fails
            // later, on first use.
            if(cellsetgetter == null) 
               throw new Exception("Unxpected null value !! cellset == null !!");

            _GetCellSet = cellsetgetter;
        }

        public int ColumnCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The extra column holds the Y axis images between the fixed columns and the data.
                return CellSet.ColumnCount + 1;
            }
        }

        public int RowCount
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                int result = CellSet.RowCount + 1;//чтобы влез скролл
                int chartmasures = GetYAxisMeasures();
                if (chartmasures > 1)
                {
                    // Only data rows are multiplied by the measure count. For example, 10 rows
                    // with 2 fixed rows and 3 measures give 2 + 8 * 3 + 1 = 27 export rows.
                    result = (CellSet.FixedRows + ((CellSet.RowCount - CellSet.FixedRows) * chartmasures)) + 1; //чтобы влез скролл
                }

                return result;
            }
        }

        public int FixedColumns
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CellSet.FixedColumns + 1;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal int GetYAxisMeasures()
        {
            // Assumes the grid is a TOLAPChartbase. With no Y axis measures the count is raised to
            // 1, so rows map one to one.
            int chartmasures = ((TOLAPChartbase)CellSet.Grid).AxesLayout.fYAxisMeasures.Count;
            if (chartmasures == 0) 
                chartmasures = 1;
            return chartmasures;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private ICell IntGetCells(int a, int b)
        {
            return CellSet.Grid.CellSet.Cells(a, b);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public ICell Cells(int Column, int Row)
        {
            TChartGridZone zone = this.GetZone(Column, Row);
            ICell cell = null;
            TExportPoints point = null;
            int chartmasures = GetYAxisMeasures();
            switch (zone)
            {
                // GetZone gives this zone only to columns up to CellSet.FixedColumns. The loop
                // therefore moves at most the inserted Y axis column back onto the last real fixed
                // column.
                case TChartGridZone.gzCellLevel:
                    // fast left cutting zero cells
                    while (Column >= CellSet.FixedColumns)
                        Column--;
                    cell = CellSet.Grid.CellSet.Cells(Column, Row);
                    return new T_CellLevelExportChart(cell);

                case TChartGridZone.gzCellColumn:
                    // For header rows the column is shifted left by one to skip the inserted Y
                    // axis column; rows need no mapping because fixed rows are not repeated.
                    cell = IntGetCells(Column - 1, Row);
                    return new T_CellExportMemberChart(CellSet, cell, zone);

                case TChartGridZone.gzAxisX:
                    point = _CreatePoints(Column, Row, chartmasures, zone);
                    // The X axis row and the chart area get the same one-column shift, and
                    // _CreatePoints maps the row and picks the measure index.
                    point.ColReal--;
                    return new T_CellExportChartBase(this, point, zone);

                case TChartGridZone.gzCharts:
                    point = _CreatePoints(Column, Row, chartmasures, zone);
                    point.ColReal--;
                    cell = IntGetCells(point.ColReal, point.RowReal);
                    return new T_CellExportAdaptorChart(this, cell, point, zone);

                case TChartGridZone.gzAxisY:
                case TChartGridZone.gzEmptyCellUnderLeftMembers:
                    point = _CreatePoints(Column, Row, chartmasures, zone);
                    return new T_CellExportChartBase(CellSet, point, zone);

                case TChartGridZone.gzCellRow:
                    // Row headers use the overload without a zone, so ChartIndex is -1 and only
                    // the row is folded back onto the real row.
                    point = _CreatePoints(Column, Row, chartmasures);
                    cell = IntGetCells(point.ColReal, point.RowReal);
                    return new T_CellExportMemberChart(this, cell, point, zone);
            }
            return null;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TExportPoints _CreatePoints(int aCol, int aRow, int aChartMeasures)
        {
            return this._CreatePoints(aCol, aRow, aChartMeasures, TChartGridZone.gzNone);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TExportPoints _CreatePoints(int aCol, int aRow, int aChartMeasures, TChartGridZone zone)
        {
            TExportPoints result = new TExportPoints(aCol, aRow);
            // The offset into the data rows is divided by the measure count to get the real data
            // row, and the remainder is the measure. Example: export row 9 with 2 fixed rows and 3
            // measures gives offset 7, ChartIndex 1 and RowReal 2 + 2 = 4.
            int j = aRow - FixedRows;//getting index of char

            switch (zone)
            {
                case TChartGridZone.gzAxisY:
                    result.ChartIndex = j % aChartMeasures;
                    break;
                case TChartGridZone.gzCharts:
                    result.ChartIndex = j % aChartMeasures;
                    break;
                default:
                    result.ChartIndex = -1;
                    break;
            }

            if (aChartMeasures != 0)
            {
                j = j / aChartMeasures;
            }

            j = j + FixedRows;

            result.RowReal = j;
            result.ColReal = aCol;
            //real cell is render cell
            result.RowSpan = 1;
            result.RowSpanReal = 1;
            return result;
        }

        public int FixedRows
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return CellSet.FixedRows;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private TChartGridZone GetZone(int aCol, int aRow)
        {
            // The left area includes the added Y axis column. The checks run in order, so in the
            // last row the bottom-left cell wins over both the Y axis and the row headers.
            if (aCol < this.FixedColumns)
            {
                if (aRow < this.FixedRows)
                {
                    return TChartGridZone.gzCellLevel;
                }
                else if (aRow == this.RowCount - 1)
                {
                    return TChartGridZone.gzEmptyCellUnderLeftMembers;

                }
                else if (aCol == this.FixedColumns - 1)
                {
                    return TChartGridZone.gzAxisY;
                }
                else
                {
                    return TChartGridZone.gzCellRow;
                }
            }
            else if (aRow < FixedRows)
            {
                return TChartGridZone.gzCellColumn;
            }
            else if (aRow == this.RowCount - 1)
            {
                return TChartGridZone.gzAxisX;
            }

            return TChartGridZone.gzCharts;
        }

        public TCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _GetCellSet(); }
        }
    }
}
