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
        /// <summary>
        /// The cells made so far, by column and row. A cell set may fill it beforehand (the export
        /// legends and tables do), and only cells missing from it are made by Cells_Creator.
        /// </summary>
        internal readonly Dictionary<System.Drawing.Point, ICell> _ICells = new Dictionary<System.Drawing.Point, ICell>();

        internal abstract ICell Cells_Creator(int AColumn, int ARow);

        /// <summary>The cell at the column and row (column first).</summary>
        public ICell Cells(int Column, int Row)
        {
            System.Drawing.Point key = new System.Drawing.Point(Column, Row);
            ICell c;
            if (!_ICells.TryGetValue(key, out c))
            {
                c = Cells_Creator(Column, Row);
                _ICells[key] = c;
            }
            return c;
        }

        /// <summary>Forgets the cells made; they are made again when asked for.</summary>
        internal void ClearCells()
        {
            _ICells.Clear();
        }
    }
}
