/*
 * Adds the grid column, row and cell to key-up arguments. Only KeyData is taken from the source
 * arguments, so Handled and SuppressKeyPress start out false here.
 */
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A key released in the grid, with the current column, row and cell.
    /// </summary>
    public class TEventKeyUpArgs : KeyEventArgs
    {
        private readonly int FCol;
        private readonly int FRow;
        private readonly ICell FCell;

        public TEventKeyUpArgs(int ACol, int ARow, ICell ACell, KeyEventArgs e)
            : base(e.KeyData)
        {
            FCol = ACol;
            FRow = ARow;
            FCell = ACell;
        }

        public int Col
        {
            get { return FCol; }
        }

        public int Row
        {
            get { return FRow; }
        }

        public ICell Cell
        {
            get { return FCell; }
        }

        public KeyEventArgs AsBaseInstance()
        {
            // The copy is built from KeyData alone, so flags a handler sets on it do not reach
            // this instance.
            return new KeyEventArgs(KeyData);
        }
    }
}
