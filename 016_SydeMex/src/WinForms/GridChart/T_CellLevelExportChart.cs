/*
 * Wraps a corner cell of the chart grid for export and passes most members straight to the wrapped
 * ICell. ColSpan is changed so that a cell ending at the last fixed column grows by one to cover
 * the inserted Y axis column. Level and Indent fall back to null and 0 when the wrapped cell is
 * not an ILevelCell. Drill and paging members throw NotSupportedException.
 */
using System;
using System.Collections.Generic;
using SydeMex.Common;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class T_CellLevelExportChart : ILevelCell, ICell
    {
        public int PagedStartColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }

        public int PagedStartRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T_CellLevelExportChart(ICell ACell)
        {
            // The corner also holds empty cells (ctNone) where no level stands: they have no level.
            this._Cell = ACell;
            // The cell set is read once here and not refreshed later.
            this._CellSet = ACell.CellSet;
        }

        public int StartRow
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Positions are the wrapped cell's own. In the corner, the real and export grids
                // share rows and columns, because fixed rows are not repeated and the extra column
                // lies after the fixed ones.
                return this._Cell.StartRow;
            }
        }

        public int StartColumn
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell.StartColumn;
            }
        }

        public string Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell.Value;
            }
        }

        public string Description
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell.Description;
            }
        }

        public ContentAlignment Alignment
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell.Alignment;
            }
        }

        public TCellType CellType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell.CellType;
            }
        }

        public TCellSet CellSet
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._CellSet;
            }
        }

        public List<TCubeAction> CubeActions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Cube actions, unlike drill actions, are passed through from the wrapped cell.
                return this._Cell.CubeActions;
            }
        }

        public int RowSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell.RowSpan;
            }
        }

        public TLevel Level
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return (this._Cell as ILevelCell)?.Level;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ExpandAllNodes(TPossibleDrillActions Mode)
        {
            // Export cells offer no drilling; this and the members below throw.
            throw new NotSupportedException();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void CollapseAllNodes()
        {
            throw new NotSupportedException();
        }

        public TPossibleDrillActions PossibleDrillActions
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }

        public TInfoAttribute Attribute
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                throw new NotSupportedException();
            }
        }

        public byte Indent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return this._Cell is ILevelCell ? ((ILevelCell)this._Cell).Indent : (byte)0;
            }
        }

        public int ColSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // Example: a level cell at column 1 with span 1 and 2 fixed columns ends at 2 and
                // reports a span of 2.
                if (this._Cell.StartColumn + this._Cell.ColSpan == this.CellSet.FixedColumns)
                {
                    return this._Cell.ColSpan + 1;
                }
                else
                {
                    return this._Cell.ColSpan;
                }
            }
        }

        /// <summary>
        /// Set once in the constructor; every forwarded member reads through it.
        /// </summary>
        private ICell _Cell;

        TCellSet _CellSet;
    }
}
