using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnChangeEditText event, raised as the text being edited in a
    /// data cell changes: the handler may change it (NewValue).
    /// </summary>
    public class TEventChangeEditTextArgs : EventArgs
    {
        internal TCustomOLAPControl FGrid;
        internal int FCol;
        internal int FRow;

        public TEventChangeEditTextArgs(TCustomOLAPControl grid, int col, int row, string value)
        {
            FGrid = grid;
            FCol = col;
            FRow = row;
            NewValue = value;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public int Col { get { return FCol; } }

        public int Row { get { return FRow; } }

        public string NewValue { get; set; }
    }
}
