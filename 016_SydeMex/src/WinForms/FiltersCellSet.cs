/*
 * Presents the OLAP control's filters as a two-column table of name and description for export.
 * The constructor reads the filter list once, RowCount adds the two fixed rows to it, and
 * Cells_Creator maps each column and row to a cell. Row 0 holds a title spanning both columns, row
 * 1 holds the column captions, and each later row holds one filter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms
{
	internal class FiltersCellSet : TCellSetBase, ICellSet
	{
		private TCustomOLAPControl FOLAPControl;
		private Grid.TOLAPGridObsolete FGrid;
		private IList<VM_Filter> FALLItems;

		internal override ICell Cells_Creator(int AColumn, int ARow)
		{
			T_ExportCell result = new T_ExportCell();

			result._StartColumn = AColumn;
			result._StartRow = ARow;

			if (ARow == 0)
			{
				result._CellType = TCellType.ctLevel;

				switch (AColumn)
				{
					case 0:
					result._Value = RadarUtils.GetResStr("exprt_Filters");
					result._ColSpan = 2;
					return result;

					case 1:
					// Column 1 of the title row asks Cells for column 0, so it yields the title
					// cell that spans both columns.
					result = Cells(AColumn - 1, ARow) as T_ExportCell;
					return result;

					default:
					break;
				}
			}
			else if (ARow == 1)
			{
				result._CellType = TCellType.ctMember;
				switch (AColumn)
				{
					case 0:
					result._Value = RadarUtils.GetResStr("exprt_Name");
                    return result;
				case 1:
					result._Value = RadarUtils.GetResStr("exprt_Description");
					return result;
				}
			}
			else
			{
				result._CellType = TCellType.ctData;
				switch (AColumn)
				{
					case 0:
						// Data rows start after the two fixed rows, so row 2 shows item 0 and row
						// 3 shows item 1.
						result._Value = FALLItems.ElementAt(ARow - this.FixedRows).DisplayName;
						return result;
					case 1:
						result._Value = FALLItems.ElementAt(ARow - this.FixedRows).Description;
						return result;
				}
			}
			// Columns other than 0 and 1 fall through to here.
			throw new ArgumentOutOfRangeException("");
		}

		#region ICellSet Members

		public int ColumnCount
		{
			get
			{
				return 2;
			}
		}

		public int FixedColumns
		{
			get { return 0; }
		}

		public int FixedRows
		{
			get { return 2; }
		}

		public TCustomOLAPControl OLAPControl
		{
			get { return FOLAPControl; }
		}

		public int RowCount
		{
			get
			{
				// With three filters, this gives five rows.
				return FALLItems.Count + this.FixedRows;
			}
		}

		#endregion

		public FiltersCellSet(TCustomOLAPControl ACustomOLAPControl)
		{
			FOLAPControl = ACustomOLAPControl;
			
			FALLItems = FOLAPControl.GetFilterAsIDescriptionableList(true);
		}
	}
}
