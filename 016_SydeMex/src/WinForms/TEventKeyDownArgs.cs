using System;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A key pressed in the grid, with the current cell after the key moved the focus.
    /// </summary>
    public class TEventKeyDownArgs : KeyEventArgs, IDisposable
    {
        private ICell FCell;

        public TEventKeyDownArgs(ICell ACell, KeyEventArgs e)
            : base(e.KeyData)
        {
            FCell = ACell;
        }

        public ICell Cell
        {
            get { return FCell; }
        }

        /// <summary>
        /// The plain key arguments, for the control's own key events.
        /// </summary>
        public KeyEventArgs AsBaseInstance()
        {
            return new KeyEventArgs(KeyData);
        }

        /// <summary>
        /// Drops the cell; the arguments live for one call only.
        /// </summary>
        public void Dispose()
        {
            FCell = null;
        }
    }
}
