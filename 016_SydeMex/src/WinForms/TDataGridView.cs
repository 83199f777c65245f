using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The data grid view of the filter panel, painted double buffered.
    /// </summary>
    internal class TDataGridView : DataGridView
    {
        public TDataGridView()
        {
            DoubleBuffered = true;
        }
    }
}
