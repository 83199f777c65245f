/*
 * Presents a chart grid's cell set to export as a larger virtual grid with one extra fixed column
 * for Y-axis images and one extra last row for X-axis images and the footer, and with each data
 * row repeated once per Y-axis measure. Cells classifies a position into a zone with GetGridZone
 * and maps it back to source coordinates with GetRealLocation. It then wraps the source cell in
 * the export cell type for that zone. GetYAxisMeasures supplies the row factor shared by RowCount
 * and the mapping.
 */
using System;

namespace SydeMex.WinForms.GridChart
{
	internal class TCellSetExportTEMP : ICellSet
  {
    
    private TCellSet _CellSet;
    public TCellSet CellSet
    {
      get { return _CellSet; }
    }

    public TCellSetExportTEMP(TCellSet ACellSet)
    {
      if (ACellSet == null)
        throw new Exception("Unxpected null value !! cellset == null !!");

      _CellSet = ACellSet;
    }

    /// <summary>
    /// One extra column is appended to the fixed area for the Y-axis images.
    /// </summary>
    public int ColumnCount
    {
      get { return _CellSet.ColumnCount + 1; }
    }

    public int RowCount
    {
      get {
        int result = _CellSet.RowCount + 1;
        int YAxisMeasures = GetYAxisMeasures();
        // Example: 2 fixed rows, 5 source rows and 3 Y-axis measures give 2 + 3 × 3 + 1 = 12 rows,
        // where the trailing + 1 is the X-axis and footer row.
        if (YAxisMeasures > 1)
          result = _CellSet.FixedRows
                    + ((_CellSet.RowCount - _CellSet.FixedRows) * YAxisMeasures) + 1;
        return result;
      }
    }

    /// <summary>
    /// The inserted column is the last fixed column, at index FixedColumns - 1.
    /// </summary>
    public int FixedColumns
    {
      get { return _CellSet.FixedColumns + 1; }
    }

    internal int GetYAxisMeasures()
    {
      int YAxisMeasures = ((TOLAPChart)CellSet.Grid).AxesLayout.fYAxisMeasures.Count;
      // Zero measures count as one, so the multiplication in RowCount and the division in
      // GetRealLocation keep the row layout intact.
      if (YAxisMeasures == 0)
        YAxisMeasures = 1;
      return YAxisMeasures;
    }

    private ICell GetICell(int Col, int Row)
    {
      ICell Result = null;
      // Reads from the grid's current cell set rather than through _CellSet.
      Result = CellSet.Grid.CellSet.Cells(Col, Row);
      return Result;
    }

    public ICell Cells(int Column, int Row)
    {
      TChartGridZone Zone = GetGridZone(Column, Row);
      ICell Result = null;
      TExportPoints ResultPoint = null;
      int YAxisMeasures = GetYAxisMeasures();
      switch (Zone)
      {
        case TChartGridZone.tgzMeasureHeader:
 						// Header cells in the inserted column fall back to the last source fixed
 						// column; Column is always below the export FixedColumns here, so the loop
 						// decrements at most once.
 						while(Column >= CellSet.FixedColumns)
              Column--;
     				Result = CellSet.Grid.CellSet.Cells(Column, Row);
      		  return new T_CellLevelExportChart(Result); 
        case TChartGridZone.tgzChartAdaptorX:
          ResultPoint = GetRealLocation(Column, Row, YAxisMeasures, Zone);
          // Columns to the right of the inserted column shift back by one to reach source
          // coordinates.
          ResultPoint.ColReal--;
          return new T_CellExportChartBase(this, ResultPoint, Zone); 
        case TChartGridZone.tgzMeasures:
          Result = GetICell(Column - 1, Row);
          return new T_CellExportMemberChart(CellSet, Result, Zone);
        case TChartGridZone.tgzChart:
          ResultPoint = GetRealLocation(Column, Row, YAxisMeasures, Zone);
          ResultPoint.ColReal--;
          Result = GetICell(ResultPoint.ColReal, ResultPoint.RowReal);
          return new T_CellExportAdaptorChart(this, Result, ResultPoint, Zone);
        case TChartGridZone.tgzChartAdaptorY:
        case TChartGridZone.tgzFooter:          
          // Y-axis and footer cells keep the export column.
          ResultPoint = GetRealLocation(Column, Row, YAxisMeasures, Zone);
          return new T_CellExportChartBase(CellSet, ResultPoint, Zone);
        case TChartGridZone.tgzData:
          // Data columns lie left of the inserted column, so only the row is remapped, and
          // ChartIndex is -1.
          ResultPoint = GetRealLocation(Column, Row, YAxisMeasures);
          Result = GetICell(ResultPoint.ColReal, ResultPoint.RowReal);
          return new T_CellExportMemberChart(this, Result, ResultPoint, Zone);
        default:
          return null;
      }
    }

    private TExportPoints GetRealLocation(int Column, int Row, int YAxisMeasures)
    {
      return GetRealLocation(Column, Row, YAxisMeasures, TChartGridZone.tgzNone);
    }

    private TExportPoints GetRealLocation(int Column, int Row, int YAxisMeasures, TChartGridZone AZone)
    {
      TExportPoints Result = new TExportPoints(Column, Row);
      // Each source data row becomes YAxisMeasures export rows: the remainder picks the chart and
      // the quotient picks the source row. Example: 2 fixed rows, 3 measures and export row 7 give
      // delta 5, ChartIndex 2 and RowReal 2 + 5 / 3 = 3. The last row, 11, of a 12-row grid maps
      // to 5, one past the last source row.
      int DeltaRow = Row - FixedRows;
      switch (AZone)
      {
        case TChartGridZone.tgzChart:
          Result.ChartIndex = DeltaRow % YAxisMeasures;
          break;
        case TChartGridZone.tgzChartAdaptorY: 
          Result.ChartIndex = DeltaRow % YAxisMeasures;          
          break;
        default:
          Result.ChartIndex = -1;
          break;
      }
      if (YAxisMeasures != 0)
        DeltaRow/= YAxisMeasures;
      DeltaRow += FixedRows;
      Result.RowReal = DeltaRow;
      Result.ColReal = Column;
      Result.RowSpan = 1;
      Result.RowSpanReal = 1;      
      return Result;
    }

    public int FixedRows
    {
      get { return _CellSet.FixedRows; }
    }

    private TChartGridZone GetGridZone(int Column, int Row)
    {
      // The fixed columns, including the inserted last one, hold headers, data, Y-axis images and
      // the footer; the other columns hold measure headers, charts and X-axis images.
      if (Column < FixedColumns)
      {
        if (Row < FixedRows)
          return TChartGridZone.tgzMeasureHeader;
        else
        {
          if (Row == RowCount - 1)
            return TChartGridZone.tgzFooter;
          if (Column == FixedColumns - 1)
						return TChartGridZone.tgzChartAdaptorY;
          else
            return TChartGridZone.tgzData;
        }
      }
      else
      {
        if (Row < FixedRows)
          return TChartGridZone.tgzMeasures;			
        else if (Row == RowCount - 1)
          return TChartGridZone.tgzChartAdaptorX;
        else
					return TChartGridZone.tgzChart;
      }
    }

  }
}
