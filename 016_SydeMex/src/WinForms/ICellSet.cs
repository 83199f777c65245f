/*
 * Cell grid addressed by column first, then row, with total and fixed counts for rows and columns.
 */
using System;

namespace SydeMex.WinForms
{
    internal interface ICellSet
    {
        ICell Cells(Int32 Column, Int32 Row);

        Int32 ColumnCount { get; }

        Int32 FixedColumns { get; }

        Int32 FixedRows { get; }

        Int32 RowCount { get; }
    }
}
