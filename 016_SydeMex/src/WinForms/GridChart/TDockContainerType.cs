namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// How the control's dock panel holds its documents (the OLAP slices): Single shows one
    /// without tabs (DockPanelSuite's DockingSdi style, the control's own), Tabbed shows them on
    /// tabs (the DockingWindow style).
    /// </summary>
    public enum TDockContainerType
    {
        Single = 0,
        Tabbed = 1
    }
}
