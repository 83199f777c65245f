using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Represents container for storing drag items.
    /// </summary>
    internal interface IAPDragContainer: IAPDrag
    {
        /// <summary>
        /// Returns the drag item found at the given location.
        /// </summary>
        IAPDragItem GetData(Point ALocation);
    }
}
