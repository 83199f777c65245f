using System;
using System.Drawing;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnDrawCell event: the handler changes how a cell is drawn (its
    /// text, font, colours, image). The changes go into ChangablePart, which the grid puts into the
    /// cell's drawing data when Modify is set.
    /// </summary>
    public class TEventDrawCellArgs : EventArgs, IDisposable
    {
        internal TCustomOLAPControl FGrid;
        internal TCustomSpan FSpan;
        internal TDrawDataChangeAbleCell FChangablePart;
        internal bool FModify;
        private Bitmap FImage;
        private TImagePosition FImagePosition;
        private StringAlignment FAlignText = StringAlignment.Near;

        internal TEventDrawCellArgs(TCustomOLAPControl grid, TCustomSpan span)
        {
            FGrid = grid;
            FSpan = span;
            TDrawDataChangeAbleCell source = span.DrawData != null ? span.DrawData.DrawDataChangeble as TDrawDataChangeAbleCell : null;
            FChangablePart = source != null ? (TDrawDataChangeAbleCell)source.Clone(false) : new TDrawDataChangeAbleCell(new TSettings());
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        /// <summary>The cell being drawn.</summary>
        public ICell Cell { get { return FSpan.Cell; } }

        internal TDrawDataChangeAbleCell ChangablePart { get { return FChangablePart; } }

        /// <summary>True when the handler changed something.</summary>
        public bool Modify
        {
            get { return FModify; }
            set { FModify = value; }
        }

        public Font Font
        {
            get { return FChangablePart.Font; }
            set
            {
                FChangablePart.Font = value;
                FModify = true;
            }
        }

        public Color ForeColor
        {
            get { return FChangablePart.ForeColor; }
            set
            {
                FChangablePart.ForeColor = value;
                FModify = true;
            }
        }

        public Color BackColor
        {
            get { return FChangablePart.Background; }
            set
            {
                FChangablePart.Background = value;
                FModify = true;
            }
        }

        /// <summary>The text drawn in the cell.</summary>
        public string Text
        {
            get { return FSpan.Text; }
            set
            {
                FSpan.Text = value;
                FModify = true;
            }
        }

        public Bitmap Image
        {
            get { return FImage; }
            set
            {
                FImage = value;
                FModify = true;
            }
        }

        public TImagePosition ImagePosition
        {
            get { return FImagePosition; }
            set
            {
                FImagePosition = value;
                FModify = true;
            }
        }

        public StringAlignment AlignText
        {
            get { return FAlignText; }
            set
            {
                FAlignText = value;
                FModify = true;
            }
        }

        public void Dispose()
        {
        }
    }
}
