using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The dockable pane of the grid itself (the single-document layout): the grid's toolbar on
    /// top and the grid's main panel below it.
    /// </summary>
    internal class TDockPivotGrid : TDockPivotSlice
    {
        internal TDockPivotGrid(TOLAPControlGeneral AGrid, TPanelTransparent APanel)
            : base(AGrid)
        {
            APanel.Dock = System.Windows.Forms.DockStyle.Fill;
            ContentPanel.Controls.Add(APanel);
        }
    }
}
