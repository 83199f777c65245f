namespace SydeMex.WinForms
{
    /// <summary>
    /// The dockable pane of the quick filter.
    /// </summary>
    [System.ComponentModel.ToolboxItem(false)]
    internal class TDockPivotQuickFilter : TDockPivotList<TPivotQuickFilter>
    {
        /// <summary>The quick filter panel the pane holds.</summary>
        internal TPivotQuickFilter QuickFilter
        {
            get { return List; }
        }
    }
}
