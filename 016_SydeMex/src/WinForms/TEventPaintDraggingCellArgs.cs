/*
 * Arguments for painting the mark of a dragged cell. Each cell or rectangle property returns null
 * or Rectangle.Empty when its span is null. Canvas is a canvas set internally, or else a Graphics
 * the property creates from the control on first read.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnPaintDraggingCell event: the handler paints the mark of a cell
    /// being dragged over the grid (RectSource) onto its drop target (RectTarget).
    /// </summary>
    public class TEventPaintDraggingCellArgs : EventArgs
    {
        internal Control FGrid;
        internal TDragCellType FDragCellType;
        internal TCustomSpan FTarget;
        internal TCustomSpan FSource;
        private Graphics FCanvas;

        internal TEventPaintDraggingCellArgs(Control grid, TDragCellType dragCellType, TCustomSpan target, TCustomSpan source)
        {
            FGrid = grid;
            FDragCellType = dragCellType;
            FTarget = target;
            FSource = source;
        }

        public TDragCellType DragCellType { get { return FDragCellType; } }

        public ICell CellTarget { get { return FTarget != null ? FTarget.Cell : null; } }

        public ICell CellSource { get { return FSource != null ? FSource.Cell : null; } }

        public Rectangle RectTarget { get { return FTarget != null ? FTarget.Rect : Rectangle.Empty; } }

        public Rectangle RectSource { get { return FSource != null ? FSource.Rect : Rectangle.Empty; } }

        public Graphics Canvas
        {
            get
            {
                // The first read creates the Graphics and every later read returns the same one.
                if (FCanvas == null) FCanvas = FGrid.CreateGraphics();
                return FCanvas;
            }
            internal set { FCanvas = value; }
        }
    }
}
