/*
 * Declares the delegate signatures for the grid's events. Six of the seven take an object sender
 * plus an event-specific argument type; TPivotEventHandler instead receives the TCustomOLAPGrid
 * itself with TPivotEventArgs. All return void.
 */
namespace SydeMex.CyriTia.Web
{
    public delegate void TAllowDisplayMemberEvent(object sender, TAllowDisplayMemberArgs args);
    
    public delegate void TCalcMemberEvent(object Sender, TCalcMemberArgs EventArgs);
    
    public delegate void TInitHierarchyEvent(object Sender, TEventInitHierarchyArgs EventArgs);
    
    public delegate void TMemberSortEvent(object Sender, TEventMemberSortArgs EventArgs);
    
    public delegate void TOLAPGridEvent(object Sender, TGridEventArgs EventArgs);
    
    public delegate void TPivotEventHandler(TCustomOLAPGrid grid, TPivotEventArgs e);
    
    public delegate void TShowMeasureEvent(object Sender, TShowMeasureArgs EventArgs);
}
