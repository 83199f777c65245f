using System;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnShowPopup event: the handler adds items to the context menu of
    /// a cell (Col, Row) or of an item of a pivot panel (Data).
    /// </summary>
    public class TEventPopupMenuArgs : EventArgs, IDisposable
    {
        internal TCustomOLAPControl FGrid;
        internal ContextMenuStrip FPopup;
        internal int FCol = -1;
        internal int FRow = -1;
        internal ICell FCell;
        internal object FData;

        public TEventPopupMenuArgs(TCustomOLAPControl grid, ContextMenuStrip popup, int col, int row)
        {
            FGrid = grid;
            FPopup = popup;
            FCol = col;
            FRow = row;
        }

        public TEventPopupMenuArgs(TCustomOLAPControl grid, ContextMenuStrip popup, ICell cell, object data)
        {
            FGrid = grid;
            FPopup = popup;
            FCell = cell;
            FData = data;
            if (cell != null)
            {
                FCol = cell.StartColumn;
                FRow = cell.StartRow;
            }
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public ContextMenuStrip Popup { get { return FPopup; } }

        public int Col { get { return FCol; } }

        public int Row { get { return FRow; } }

        /// <summary>The cell the menu is for, or null.</summary>
        public ICell Cell
        {
            get
            {
                if (FCell == null && FGrid != null && FGrid.CellSet != null && FCol >= 0 && FRow >= 0 &&
                    FCol < FGrid.CellSet.ColumnCount && FRow < FGrid.CellSet.RowCount)
                    FCell = FGrid.CellSet.Cells(FCol, FRow);
                return FCell;
            }
        }

        /// <summary>The item of a pivot panel the menu is for (a hierarchy, level or measure), or null.</summary>
        public object Data { get { return FData; } }

        public void Dispose()
        {
        }
    }
}
