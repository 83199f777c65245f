using System.Collections.Generic;
using System.Windows.Forms;

using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// Class for storing widths/zooms and inserting them back into grid.
	/// </summary>
	internal class TWidthPool
	{
		#region internal members
		/// <summary>
		/// grid for which pool keeps sizes
		/// </summary>
		TChartsInternalGrid _Grid;
		/// <summary>
		/// sizes of columns
		/// </summary>
		Dictionary<TLevel, System.Int32> _Columns;
		/// <summary>
		/// AxisY width
		/// </summary>
		int _AxisYWidth = -1;
		/// <summary>
		/// X value zoom
		/// </summary>
		double _ZoomX;
		/// <summary>
		/// Y value zoom
		/// </summary>
		double _ZoomY;
		int _StartWidth;
		#endregion
		/// <summary>
		/// create pool
		/// </summary>		
		public TWidthPool(TChartsInternalGrid AGrid)
		{
			_Grid = AGrid;
			_Columns = new Dictionary<TLevel, System.Int32>();
			_AxisYWidth = -1;
			_ZoomX = -1;
			_ZoomY = -1;
		}
		/// <summary>
		/// Save column width
		/// </summary>
		/// <param name="AColumn">Column index</param>
		/// <param name="ANewWidth">New width</param>
		public void SetColumnWidth(int AColumn, int ANewWidth)
		{
			// The local deliberately shadows the field; the stored grid wrapper is reached through
			// this._Grid, the inner control through _Grid.
			var _Grid = ((TCustomOLAPControl)this._Grid.Grid);
			if (_Grid.CellSet.RowCount == 0 || _Grid.CellSet.ColumnCount == 0)
				return;
			// Only fixed (row header) columns are pooled; widths of data columns are ignored.
			if (AColumn < _Grid.CellSet.FixedColumns)
			{
				// The level is read from the last fixed row, or row 0 when there are no fixed
				// rows, so the width is keyed by level rather than by column index and survives
				// the level moving to another column.
				ICell cell = _Grid.CellSet.Cells(AColumn, System.Math.Max(0, _Grid.CellSet.FixedRows - 1));
				if (!(cell is ILevelCell))
					return;
				TLevel level = ((ILevelCell)cell).Level;
				// A later width for the same level replaces the earlier one.
				if (_Columns.ContainsKey(level))
					_Columns[level] = ANewWidth;
				else
					_Columns.Add(level, ANewWidth);
			}			
		}
		/// <summary>
		/// get size from pool and set to grid
		/// </summary>
		public void Remember(int AColumn)
		{
			Remember(AColumn, false);
		}
		/// <summary>
		/// get size from pool and set to grid
		/// if forget == true - remove size from the pool and set default size for column
		/// </summary>
		/// <param name="AColumn">Column index</param>
		public void Remember(int AColumn, bool forget)
		{
			var _Grid = ((TCustomOLAPControl)this._Grid.Grid);
			if (_Grid.CellSet.RowCount == 0 || _Grid.CellSet.ColumnCount == 0)
				return;
			if (AColumn < _Grid.CellSet.FixedColumns)
			{
				ICell cell = _Grid.CellSet.Cells(AColumn, System.Math.Max(0, _Grid.CellSet.FixedRows - 1));
				if (!(cell is ILevelCell))
					return;

				TLevel level = ((ILevelCell)cell).Level;

				// Nothing is changed when the level has no stored width, even if forget is true.
				if (_Columns.ContainsKey(level))
				{
					int width = _Columns[level];
					if (forget)
					{
						_Columns.Remove(level);
						this._Grid.PTColumns[AColumn].WidthReset();
					}
					else
					{
						this._Grid.PTColumns[AColumn].Width = width;
					}
				}
			}			
		}
		/// <summary>
		/// save the AxisY width in the pool
		/// </summary>
		public void SetAxisYWidth(int ANewWidth)
		{
			_AxisYWidth = ANewWidth;
		}

		public int StartWidth {
			get {
				return _StartWidth;
			}
			set {
				_StartWidth = value;
            }
		}

		/// <summary>
		/// get AxisY width from the pool and set it to the grid
		/// if forget == true - remove width from the pool and set start width for AxisY
		/// </summary>
		public void RememberAxisYWidth(bool forget)
		{
			System.Drawing.Size s = _Grid.ListX.AxisSize;
			int n = _Grid.ListX.AxisSize.Width;
			// A start width of -1 means none is known, so the stored width is applied instead.
			if (forget && _StartWidth != -1)
			{
				// The height is taken from ListX's axis, not ListY's.
				_Grid.ListY.AxisSize = new System.Drawing.Size(_StartWidth, _Grid.ListX.AxisSize.Height);
				// After forgetting, later calls without forget leave the axis width as it is until
				// a new width is saved.
				_AxisYWidth = -1;
			}
			else
			{
				if (_AxisYWidth != -1)
				{
					_Grid.ListY.AxisSize = new System.Drawing.Size(_AxisYWidth, _Grid.ListX.AxisSize.Height);
				}
			}
		}
		/// <summary>
		/// save X zoom in the pool
		/// </summary>
		public void SetZoomX(double AZoom)
		{
			_ZoomX = AZoom;
		}
		/// <summary>
		/// save Y zoom in the pool
		/// </summary>
		public void SetZoomY(double AZoom)
		{
			_ZoomY = AZoom;
		}
		/// <summary>
		/// Set default Y zoom and clear the Y zoom in the pool.
		/// </summary>
		public void RememberZoomY(bool forget)
		{
			// The forget argument is not read; the Y zoom is always reset, and NaN leaves the X
			// scale untouched.
			_Grid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, 1);
			_Grid.RefreshScrollBars();
			((Control)_Grid).Refresh();
			_ZoomY = -1;
		}
		/// <summary>
		/// Set default X zoom and clear the X zoom in the pool.
		/// </summary>
		internal void RememberZoomX(bool forget)
		{
			_Grid.DoScaleToValues(TChartsGAction.ZoomChange, 1, double.NaN);
			((Control)_Grid).Refresh();
			_ZoomX = -1;
		}
	}
}
