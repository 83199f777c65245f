/*
 * Gives typed access to a manager, drag-dropper and dock panel. The constraints require subclasses
 * of TPivotManager, TDragDroper and TDockPanel, so implementers can return their own derived
 * types.
 */
using SydeMex.WinForms.Docking;

namespace SydeMex.WinForms
{
    internal interface IGridManager<
        TManager, 
        TDragDrop, 
        TSettingsCollection,
        TDP>
        where TManager : TPivotManager
        where TDragDrop: TDragDroper
        where TDP : TDockPanel
    {
        TManager Manager { get; }
        TDragDrop DragDroper { get; }
        TDP DockPanel { get; }
    }
}
