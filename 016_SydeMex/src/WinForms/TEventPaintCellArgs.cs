using System;
using System.Drawing;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnPaintCell event: the handler paints a cell itself on Canvas
    /// inside Rect, and may have the grid draw the cell's background or text first (DrawCell).
    /// </summary>
    public class TEventPaintCellArgs : EventArgs, IDisposable
    {
        internal TOLAPControlGeneral FGrid;
        internal TCustomSpan FSpan;
        internal bool FContinue;
        internal bool FModify;
        internal TInternalGrid FInternalGrid;
        internal TDrawArgs FDrawArgs;
        private Graphics FCanvas;
        private bool FOwnCanvas;

        internal TEventPaintCellArgs(TOLAPControlGeneral grid, TCustomSpan span, bool AContinue)
        {
            FGrid = grid;
            FSpan = span;
            FContinue = AContinue;
        }

        public TOLAPControlGeneral Grid { get { return FGrid; } }

        public ICell Cell { get { return FSpan.Cell; } }

        /// <summary>The cell's rectangle on the canvas.</summary>
        public Rectangle Rect { get { return FSpan.Rect; } }

        public string Text { get { return FSpan.Text; } }

        public Font Font
        {
            get { return FSpan.DrawData.Font; }
            set
            {
                FSpan.DrawData.Font = value;
                FModify = true;
            }
        }

        /// <summary>Where the handler paints.</summary>
        public Graphics Canvas
        {
            get
            {
                if (FCanvas == null)
                {
                    FCanvas = FGrid.CreateGraphics();
                    FOwnCanvas = true;
                }
                return FCanvas;
            }
            internal set { FCanvas = value; }
        }

        public bool Modify
        {
            get { return FModify; }
            set { FModify = value; }
        }

        /// <summary>Draws the whole cell as the grid would.</summary>
        public void DrawCell()
        {
            DrawCell(TDrawPartCell.dpcAll);
        }

        /// <summary>Draws the background, the text or both parts of the cell as the grid would.</summary>
        public void DrawCell(TDrawPartCell part)
        {
            FInternalGrid.DrawThisCellInternal(Canvas, FSpan, FDrawArgs, part);
            FModify = true;
        }

        public void Dispose()
        {
            if (FOwnCanvas && FCanvas != null)
                FCanvas.Dispose();
            FCanvas = null;
        }
    }
}
