/*
 * Binds a pivot manager to a concrete grid type and drag-dropper type, storing both at
 * construction. The typed Grid and DragDroper properties and the base-typed GridInner and
 * DragDroperInner overrides all return the same two objects.
 */
namespace SydeMex.WinForms
{
    /// <summary>
    /// The pivot manager of a control of type TGrid, pivoting through its TDragDroper.
    /// </summary>
    internal abstract class TPivotManager<TGrid, TDragDroper> : TPivotManager
        where TGrid : TOLAPControlGeneral
        where TDragDroper : WinForms.TDragDroper
    {
        protected readonly TGrid _Grid;
        private readonly TDragDroper FDragDroper;

        protected TPivotManager(TGrid AGrid, TDragDroper ADragDroper)
        {
            _Grid = AGrid;
            FDragDroper = ADragDroper;
        }

        internal TGrid Grid
        {
            get { return _Grid; }
        }

        internal TDragDroper DragDroper
        {
            get { return FDragDroper; }
        }

        /// <summary>
        /// Base-class code reaches the same grid here as typed code does through Grid.
        /// </summary>
        internal override TOLAPControlGeneral GridInner
        {
            get { return _Grid; }
        }

        internal override WinForms.TDragDroper DragDroperInner
        {
            get { return FDragDroper; }
        }
    }
}
