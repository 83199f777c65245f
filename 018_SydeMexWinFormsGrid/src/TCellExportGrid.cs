/*
 * Export cell for the OLAP grid that applies conditional-format changes to itself. ChangeCell
 * looks up the format actions registered at the given cell's column and row, and lets each
 * changeable action modify this export cell. Both constructors only forward their arguments to the
 * base; the second also passes a rectangle.
 */
using System.Drawing;
using System.Data.OleDb;


using System.Runtime.CompilerServices;


namespace SydeMex.WinForms.Grid {
    internal class TCellExportGrid : TCell<TOLAPGrid> {

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void ChangeCell(TCell ACell) {
            TExportBase P = ExportMain;
            TOLAPGrid G = (TOLAPGrid)P.Grid;
            if ((P.OLAPGrid != null) && (G.OLAPGridSettings.ConditionalFormat.ShowExport)) {
                // The pool is keyed by the argument's Col and Row. A null result means no
                // conditional format applies at that position, and the method then does nothing.
                TOICell oic = 
                    G.InternalGridInner.OIColorer.OICellPool[new Point(ACell.Col, ACell.Row)];
                if (oic != null) {
                    foreach (TOIActionEmpty oia in oic.OIActions) {
                        IOIChangeAble ocs = oia as IOIChangeAble;
                        if (ocs != null)
                            ocs.Change(this);
                    }
                }
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCellExportGrid(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX,
                int ADeltaY) :
            base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY) {

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCellExportGrid(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY,
            Rectangle ARect) :
            base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect) {
        }
    }

}
