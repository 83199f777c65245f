using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A rectangle of cells made on demand by the derived class (Cells_Creator) and kept until the
    /// cells are made again.
    /// </summary>
    public abstract class TCellSetBase
    {
        private readonly Dictionary<long, ICell> FCells = new Dictionary<long, ICell>();

        internal abstract ICell Cells_Creator(int AColumn, int ARow);

        /// <summary>The cell at the column and row (column first).</summary>
        public ICell Cells(int Column, int Row)
        {
            long key = ((long)Row << 32) | (uint)Column;
            ICell c;
            if (!FCells.TryGetValue(key, out c))
            {
                c = Cells_Creator(Column, Row);
                FCells[key] = c;
            }
            return c;
        }

        /// <summary>Forgets the cells made; they are made again when asked for.</summary>
        internal void ClearCells()
        {
            FCells.Clear();
        }
    }
}
