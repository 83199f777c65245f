using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnGetEditText event, raised when the user starts editing a data
    /// cell: the handler gives the text to edit or forbids editing.
    /// </summary>
    public class TEventGetEditTextArgs : EventArgs
    {
        internal TCustomOLAPControl FGrid;
        internal int FCol;
        internal int FRow;

        public TEventGetEditTextArgs(TCustomOLAPControl grid, int col, int row, string text, bool allowEditing)
        {
            FGrid = grid;
            FCol = col;
            FRow = row;
            Text = text;
            AllowEditing = allowEditing;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public int Col { get { return FCol; } }

        public int Row { get { return FRow; } }

        public ICell Cell { get { return FGrid != null && FGrid.CellSet != null ? FGrid.CellSet.Cells(FCol, FRow) : null; } }

        public string Text { get; set; }

        public bool AllowEditing { get; set; }
    }
}
