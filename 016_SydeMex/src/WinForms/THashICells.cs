using System.Collections;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Cache of grid cells indexed by column and row, filled on demand from a cell set.
    /// </summary>
    internal class THashICells
    {
        private Hashtable _Hashtable;

        private ICellSet _CellSet;

        public THashICells()
        {
            _Hashtable = new Hashtable();
        }

        /// <summary>
        /// Cells are keyed by column and row, so each cell is fetched from the cell set at most
        /// once until Clear is called.
        /// </summary>
        public ICell this[int ACol, int ARow]
        {
            get
            {
                Point p = new Point(ACol, ARow);
                if (_Hashtable.ContainsKey(p))
                {
                    return (ICell)_Hashtable[p];
                }
                ICell c = _CellSet.Cells(ACol, ARow);
                _Hashtable.Add(p, c);
                return c;
            }
        }

        /// <summary>
        /// Clearing and replacing the cell set go together so that cached cells from an old cell
        /// set are never returned for a new one.
        /// </summary>
        public void Clear(ICellSet ACellSet)
        {
            _Hashtable.Clear();
            setCellSet(ACellSet);
        }

        public void setCellSet(ICellSet ACellSet)
        {
            _CellSet = ACellSet;
        }
    }
}
