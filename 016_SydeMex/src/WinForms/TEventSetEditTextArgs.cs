using System;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnSetEditText event, raised when the user ends editing a data
    /// cell: the handler may write the new value back to the cube (AllowWriteBack).
    /// </summary>
    public class TEventSetEditTextArgs : EventArgs
    {
        internal TCustomOLAPControl FGrid;
        internal int FCol;
        internal int FRow;
        internal string FOldValue;

        public TEventSetEditTextArgs(TCustomOLAPControl grid, int col, int row, string oldValue, string newValue)
        {
            FGrid = grid;
            FCol = col;
            FRow = row;
            FOldValue = oldValue;
            NewValue = newValue;
            WriteBackMethod = TWritebackMethod.wmEqualAllocation;
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public int Col { get { return FCol; } }

        public int Row { get { return FRow; } }

        /// <summary>The cell being edited.</summary>
        public ICell Cell { get { return FGrid != null && FGrid.CellSet != null ? FGrid.CellSet.Cells(FCol, FRow) : null; } }

        /// <summary>The text before editing.</summary>
        public string OldValue { get { return FOldValue; } }

        /// <summary>The text entered.</summary>
        public string NewValue { get; set; }

        /// <summary>Set by the handler to write NewValue back to the cube.</summary>
        public bool AllowWriteBack { get; set; }

        public TWritebackMethod WriteBackMethod { get; set; }
    }
}
