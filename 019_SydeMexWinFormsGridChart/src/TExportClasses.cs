/*
 * Export cell types for a chart grid. TExportPoints carries a cell's position in the export grid
 * alongside its position in the source cell set. T_CellExportChartBase answers ICell queries per
 * zone: axis and chart zones take images from the chart's internal grid, and the other zones read
 * the source cell set. In doing so it shifts columns past the inserted Y-axis column and scales
 * data rows by the number of Y-axis measures. T_CellLevelExportChart passes level-header queries
 * through to the source cell and widens cells that touch the inserted column.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;
using System.Drawing;
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms.GridChart
{
  internal class TExportPoints
	{
    /// <summary>
    /// Col and Row give the export-grid position; ColReal and RowReal give the matching source
    /// position, which GetRealLocation in the export cell set fills in.
    /// </summary>
    public int Col;
    public int Row;
    public int ColReal;
    public int RowReal;
    /// <summary>
    /// GetRealLocation sets both spans to 1.
    /// </summary>
    public int RowSpan;
    public int RowSpanReal;
    //порядковый номер чарта в строке (если мер по оси Y больше одной)
    //вне зон чартов и осей Y => -1
    public int ChartIndex;

    public TExportPoints(int ACol, int ARow)
    {
      Col = ACol;
      Row = ARow;
    }
	}

	/// <summary>
	/// Each instance answers for one zone; its position comes either from a TExportPoints or from a
	/// plain column and row.
	/// </summary>
	internal class T_CellExportChartBase: IImagable, IChartGridZone, ICell
	{
    private TCellSet _CellSet;
    protected TCellSetExportTEMP _CellSetExportTEMP;
    private Image _Image;
    private TChartGridZone _Zone;
    private int _col;
    private int _row;
    private TExportPoints _Point;

    public TChartGridZone Zone
    {
      get { return _Zone; }
    }

    /// <summary>
    /// Uses the point's ColReal when a point was given and the stored column otherwise; row follows
    /// the same rule.
    /// </summary>
    internal int col { 
      get 
      {
        if (_Point == null)
          return _col;
        return _Point.ColReal;
      }
    }

    internal int row
    {
      get 
      {
        if (_Point == null)
          return _row;
        return _Point.RowReal;
      }
    }

    /// <summary>
    /// True when this cell's source position is the given cell's origin.
    /// </summary>
    public bool Centered(ICell ACell)
    {
      return (col == ACell.StartColumn) && (row == ACell.StartRow);
    }


    public Image Image
    {
      get
      {
        // Requires the grid to be a TOLAPChart. X lists are indexed by StartColumn minus the
        // source fixed columns minus the inserted column, so with 2 source fixed columns export
        // column 3 gives index 0. Y lists and chart lists are indexed by StartRow minus the fixed
        // rows.
        TOLAPChart Chart = _CellSet.Grid as TOLAPChart;
        TChartsInternalGrid IGrid = Chart.ChartsInternalGrid;
        TChartAdaptor TempChart;
				switch (Zone)
				{
					case TChartGridZone.tgzChartAdaptorY:
						_Image = IGrid.ListY[StartRow - CellSet.FixedRows].getImage();
            break;
					case TChartGridZone.tgzChartAdaptorX:
						_Image = IGrid.ListX[StartColumn - CellSet.FixedColumns - 1].getImage();						
            break;
					case TChartGridZone.tgzChart:
        		// Charts is indexed by export row, so with several Y-axis measures each measure's
        		// chart in a row has its own entry.
        		TempChart = IGrid.ListX[StartColumn - CellSet.FixedColumns - 1].Charts[StartRow - CellSet.FixedRows] as TChartAdaptor;
            _Image = TempChart.getImage();
            break;
          default:
            _Image = null;
            break;
        }
        //При экспорте в Gif при добавлении в него _Image оригинальное изображение pImage портилось (_Image.Serface портилось)
				//Поэтому было принято решение создавать новую Image.
				if (_Image != null)
					_Image = (Image)_Image.Clone();
        return _Image;
      }
    }



    public T_CellExportChartBase(TCellSet ACellSet, TExportPoints APoint, TChartGridZone AZone)
    {
      _CellSet = ACellSet;
      _Point = APoint;
      _Zone= AZone;
    }

    /// <summary>
    /// Also keeps the export cell set for derived types.
    /// </summary>
    public T_CellExportChartBase(TCellSetExportTEMP ACellSet, TExportPoints APoint, TChartGridZone AZone)
    {
      _CellSet = ACellSet.CellSet;
      _CellSetExportTEMP = ACellSet;
      _Point = APoint;
      _Zone = AZone;
    }

    public T_CellExportChartBase(TCellSet ACellSet, int ACol, int ARow, TChartGridZone AZone)
    {
      _CellSet = ACellSet;
      _col = ACol;
      _row = ARow;
      _Zone = AZone;
    }

    public T_CellExportChartBase(TCellSet ACellSet, ICell ACell, TChartGridZone AZone)
    {
      _CellSet = ACellSet;
      _col = ACell.StartColumn;
      _row = ACell.StartRow;
      _Zone = AZone;
    }




    #region ICell Members

    public int StartRow
    {
      get
      {
        // Axis and chart cells report their export row; without a point, the X-axis and footer row
        // falls back to the source RowCount, which is where the extra last row maps.
        switch (_Zone)
        {
					case TChartGridZone.tgzChartAdaptorY:
          case TChartGridZone.tgzChart:
						if (_Point != null)
							return _Point.Row;
						else
              return row;
          
          case TChartGridZone.tgzChartAdaptorX:
          case TChartGridZone.tgzFooter:
            if (_Point != null)
              return _Point.Row;
						else 
							return CellSet.RowCount;
          case TChartGridZone.tgzMeasures:
            return row;
						case TChartGridZone.tgzData:
							int ReturnRow;
							T_CellExportMemberChart CastToThis;
							ICell TempCell;
							ReturnRow = 0;
							// A data cell starts where its source cell starts, scaled into export
							// rows: a source start of row 4 with 2 fixed rows and 3 measures gives
							// (4 - 2) × 3 + 2 = 8. This relies on the instance being a
							// T_CellExportMemberChart, whose CellSet is the export cell set.
							if (_Point != null)
							{
								CastToThis = this as T_CellExportMemberChart;
								TempCell = _CellSet.Cells(_Point.ColReal, _Point.RowReal);
                ReturnRow = TempCell.StartRow - _CellSet.FixedRows;
              	ReturnRow *= CastToThis.CellSet.GetYAxisMeasures();
								ReturnRow += _CellSet.FixedRows;
								return ReturnRow;
							}
							else
								return row;							
						default:
              throw new Exception("Unspected TChartGridZone value");
          
        }
      }
    }

    public int StartColumn
    {
      get
      {
        // Chart, measure and X-axis cells move one column right past the inserted column. The
        // Y-axis column sits at the source FixedColumns count, which is the inserted column's
        // index, and the footer starts at column 0.
        switch (_Zone)
        {
          case TChartGridZone.tgzChart:
          case TChartGridZone.tgzMeasures:
          case TChartGridZone.tgzChartAdaptorX:
            return col + 1;
          case TChartGridZone.tgzData:
            return col;
          case TChartGridZone.tgzChartAdaptorY:
            return CellSet.FixedColumns;
          case TChartGridZone.tgzFooter:
            return 0;
          default:
            throw new Exception("Unspected TChartGridZone value");                
        }

      }
    }

    public string Value
    {
      get
      {
        // Image and footer zones carry no text; the other zones read the source cell at the real
        // position.
        switch (_Zone)
        {
          case TChartGridZone.tgzChart:
          case TChartGridZone.tgzChartAdaptorX:
					case TChartGridZone.tgzChartAdaptorY:
            return string.Empty;
          case TChartGridZone.tgzFooter:
            return string.Empty;
          default:
            return CellSet.Cells(col, row).Value;            
        }
      }
    }

    public string Description
    {
      get { return string.Empty; }
    }

    public System.Drawing.ContentAlignment Alignment
    {
      get { throw new Exception("Unspected call!!!"); }
    }

    public SydeMex.Common.TCellType CellType
    {
      get
      {
        // Axis and footer zones report Image; chart cells take their type from the source cell.
        switch (Zone)
        {
          case TChartGridZone.tgzChartAdaptorY:
          case TChartGridZone.tgzChartAdaptorX:
          case TChartGridZone.tgzFooter:
            return TCellType.Image;
        }              
        return CellSet.Cells(col, row).CellType;
      }
    }

    public TCellSet CellSet
    {
      [System.Diagnostics.DebuggerStepThrough]
      get { return _CellSet; }
    }

		public System.Collections.Generic.List<TCubeAction> CubeActions
		{
			get { throw new Exception("Unspected calling CubeActions");  }
		}

    public int RowSpan
    {
			get
      {
        int Result = 1;
        switch(_Zone)
        {
					// A data cell spans its source span times the measure count, so 2 source rows
					// with 3 measures span 6; a missing source cell spans 1.
					case TChartGridZone.tgzData:
						T_CellExportMemberChart CastToThis = this as T_CellExportMemberChart;
						if (CastToThis.Cell == null)
							return 1;
						Result = ((ICell)CastToThis.Cell).RowSpan*
							CastToThis.CellSet.GetYAxisMeasures();
       			break;
				  case TChartGridZone.tgzChartAdaptorY: 
					 Result = 1;
           break;
          case TChartGridZone.tgzChartAdaptorX:
          case TChartGridZone.tgzChart:
          case TChartGridZone.tgzFooter:
					 Result = 1;
           break;
          default:
					 Result = _CellSet.Cells(col, row).RowSpan;
           break;
        }
        return Result;
      }
    }

    public int ColSpan
    {
      get
      {
        int Result = 1;
        switch (_Zone)
        {
          // A header cell that ends at the source fixed-column boundary is widened by one to cover
          // the inserted column; for example, StartColumn 1, ColSpan 1 and FixedColumns 2 give 2.
          case TChartGridZone.tgzMeasureHeader:
            ICell TempCell = _CellSet.Cells(col,row);
            //if offsset
            if (TempCell.StartColumn + TempCell.ColSpan == CellSet.FixedColumns)
              Result = TempCell.ColSpan + 1;
            break;
            //for TotalRow
          case TChartGridZone.tgzFooter:
            // The footer spans every fixed column of the export grid, including the inserted one.
            Result = CellSet.FixedColumns + 1;
            break;
          case TChartGridZone.tgzChartAdaptorX:
            Result = 1;
            break;
          default:
            // Positions outside the source bounds, such as those in the extra row, span 1.
            if ((col < _CellSet.ColumnCount) && (row < _CellSet.RowCount))
              Result = _CellSet.Cells(col, row).ColSpan;
            break;
        }
        return Result; 
      }
    }

    #endregion

  }

  /// <summary>
  /// The constructor's cast requires the wrapped cell to be an ILevelCell; drill operations,
  /// PossibleDrillActions and Attribute throw NotSupportedException.
  /// </summary>
  internal class T_CellLevelExportChart: ILevelCell, ICell
	{
    public T_CellLevelExportChart(ICell ACell)
    {
      _Cell = (ILevelCell) ACell;
      _CellSet = ACell.CellSet;
    }

    private ILevelCell _Cell;
    private TCellSet _CellSet;
    #region ICell Members

    public int StartRow
    {
      get { return _Cell.StartRow; }
    }

    public int StartColumn
    {
      get { return _Cell.StartColumn; }
    }

    public string Value
    {
      get { return _Cell.Value; }
    }

    public string Description
    {
      get { return _Cell.Description; }
    }

    public System.Drawing.ContentAlignment Alignment
    {
      get { return _Cell.Alignment; }
    }

    public SydeMex.Common.TCellType CellType
    {
      get { return _Cell.CellType; }
    }

    public TCellSet CellSet
    {
      get { return _CellSet; }
    }

		public System.Collections.Generic.List<TCubeAction> CubeActions
		{
			get { return _Cell.CubeActions; }
		}

    public int RowSpan
    {
      get
      {
        return _Cell.RowSpan;
      }
    }

    #endregion

    #region ILevelCell Members

    public TLevel Level
    {
      get { return _Cell.Level; }
    }

    public void ExpandAllNodes(SydeMex.Common.TPossibleDrillActions Mode)
    {
      throw new NotSupportedException();
    }

    public void CollapseAllNodes()
    {
      throw new NotSupportedException();
    }

    public SydeMex.Common.TPossibleDrillActions PossibleDrillActions
    {
      get { throw new NotSupportedException(); }
    }

    public TInfoAttribute Attribute
    {
      get { throw new NotSupportedException(); }
    }

    public byte Indent
    {
      get { return _Cell.Indent; }
    }

    #endregion

    public int ColSpan
    {
      // Applies the same widening rule as the measure-header zone in
      // T_CellExportChartBase.ColSpan.
      get { return _Cell.StartColumn + _Cell.ColSpan == CellSet.FixedColumns ? _Cell.ColSpan + 1 : _Cell.ColSpan; }
    }

  }
}
