using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Base of the arguments of an event about one grid cell (the web part's CellEventArgs).
    /// Cell is fixed at construction.
    /// </summary>
    public class CellEventArgs : EventArgs
    {
        private readonly ICell fCell;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public CellEventArgs(ICell cell)
        {
            this.fCell = cell;
        }

        /// <summary>The cell; null outside the cells.</summary>
        public ICell Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return fCell; }
        }
    }
}
