/*
 * Holds one export position (Col, Row), the real position it maps to (ColReal, RowReal), span
 * values and the Y axis measure index.
 */
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TExportPoints
    {
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TExportPoints(int ACol, int ARow)
        {
            Col = ACol;
            Row = ARow;
        }

        public int Col, Row, ColReal, RowReal;
        public int RowSpan, RowSpanReal;
        public int ChartIndex;
    }
}
