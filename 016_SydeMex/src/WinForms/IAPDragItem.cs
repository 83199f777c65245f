using System.Windows.Forms;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents object which able for dragging.
    /// </summary>
    internal interface IAPDragItem: IAPDrag
    {
        /// <summary>
        /// Check DragAvaliable before starting a drag.
        /// </summary>
        bool DragAvaliable { get; }

        object Data { get; }

        /// <summary>
        /// The signature matches Control.DoDragDrop and returns the effect that was performed.
        /// </summary>
        DragDropEffects DoDragDrop(object data, DragDropEffects allowedEffects);
    }
}
