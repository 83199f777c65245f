namespace SydeMex.WinForms.Docking
{
    public enum DockAlignment
    {
        Left = 0,
        Right = 1,
        Top = 2,
        Bottom = 3
    }

    /// <summary>
    /// Auto-hide and docked states use the same side order, Top, Left, Bottom, Right, and sit 5
    /// apart. For example, DockTopAutoHide 2 maps to DockTop 7.
    /// </summary>
    public enum DockState
    {
        Unknown = 0,
        Float = 1,
        DockTopAutoHide = 2,
        DockLeftAutoHide = 3,
        DockBottomAutoHide = 4,
        DockRightAutoHide = 5,
        Document = 6,
        DockTop = 7,
        DockLeft = 8,
        DockBottom = 9,
        DockRight = 10,
        Hidden = 11
    }

    public enum DocumentStyle
    {
        DockingMdi = 0,
        DockingWindow = 1,
        DockingSdi = 2,
        SystemMdi = 3
    }

    public enum TDockState
    {
        None = 0,
        AllArea = 1,
        DataArea = 2,
        PivotArea = 3
    }

    public enum TPivotType
    {
        Grid = 0,
        Column = 1,
        Row = 2,
        Measure = 3,
        Page = 4,
        Tree = 5,
        QuickFilter = 6,
        Modificators = 7,
        ModificatorsSettings = 8
    }
}
