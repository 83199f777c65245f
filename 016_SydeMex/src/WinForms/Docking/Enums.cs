/*
 * Two plain enums with explicit values; TDockState is the type that ITOLAPDockPanel.LoadDockState
 * takes.
 */
namespace SydeMex.WinForms.Docking
{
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
