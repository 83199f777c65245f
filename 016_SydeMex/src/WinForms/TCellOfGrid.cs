using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// An export cell made for one kind of control (grid, chart or analysis); the control's
    /// instance factory creates it through GetCell.
    /// </summary>
    internal class TCell<T> : TCell where T : TCustomOLAPControl
    {
        public TCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY)
            : base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY)
        {
        }

        public TCell(TCells2Dim ACells2Dim, TExportBase A, ICell ACell, int ACol, int ARow, int ADeltaX, int ADeltaY, Rectangle ARect)
            : base(ACells2Dim, A, ACell, ACol, ARow, ADeltaX, ADeltaY, ARect)
        {
        }
    }
}
