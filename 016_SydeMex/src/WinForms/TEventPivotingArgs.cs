using System;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// One step of dragging a pivot item (a hierarchy, a measure...) between the pivot panels:
    /// the panel it comes from, the panel it is over, the item and the item under the mouse, and
    /// the drop effect, which the handlers set.
    /// </summary>
    internal class TEventPivotingArgs : EventArgs
    {
        private readonly DragEventArgs FDragArgs;
        private DragDropEffects FEffect;

        public TEventPivotingArgs(IPivotPanel ASource, IPivotPanel ADestination, object ADataFrom,
            object ADragDataDestination, int AIndexTo, DragEventArgs ADragArgs)
        {
            Source = ASource;
            Destination = ADestination;
            DataFrom = ADataFrom;
            DragDataDestination = ADragDataDestination;
            IndexTo = AIndexTo;
            FDragArgs = ADragArgs;
            FEffect = ADragArgs != null ? ADragArgs.Effect : DragDropEffects.None;
        }

        /// <summary>
        /// The panel the item is dragged from.
        /// </summary>
        public IPivotPanel Source { get; private set; }

        /// <summary>
        /// The panel the item is over (or dropped on).
        /// </summary>
        public IPivotPanel Destination { get; private set; }

        /// <summary>
        /// The dragged item.
        /// </summary>
        public object DataFrom { get; private set; }

        /// <summary>
        /// The item under the mouse in the destination panel, null over empty room.
        /// </summary>
        public object DragDataDestination { get; private set; }

        /// <summary>
        /// The index of DragDataDestination in its panel, -1 when there is none.
        /// </summary>
        public int IndexTo { get; private set; }

        public DragDropEffects AllowedEffect
        {
            get { return FDragArgs != null ? FDragArgs.AllowedEffect : DragDropEffects.All; }
        }

        /// <summary>
        /// The drop effect; setting it also sets the effect of the underlying drag event.
        /// </summary>
        public DragDropEffects Effect
        {
            get { return FEffect; }
            set
            {
                FEffect = value;
                if (FDragArgs != null)
                    FDragArgs.Effect = value;
            }
        }
    }
}
