using System;
using System.Drawing;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The arguments of a control's OnDrawCell event: the handler changes how a cell is drawn (its
    /// text, font, colours, image). The changes go into ChangablePart, a copy of the cell's
    /// changeable drawing data that the cell draws with, and keeps, from the first change on.
    /// </summary>
    public class TEventDrawCellArgs : EventArgs, IDisposable
    {
        internal TCustomOLAPControl FGrid;
        internal TCustomSpan FSpan;
        internal TDrawDataChangeAbleCell FChangablePart;
        internal bool FModify;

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
                Changed();
            }
        }

        public Color ForeColor
        {
            get { return FChangablePart.ForeColor; }
            set
            {
                FChangablePart.ForeColor = value;
                Changed();
            }
        }

        public Color BackColor
        {
            get { return FChangablePart.Background; }
            set
            {
                FChangablePart.Background = value;
                Changed();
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
            get { return FSpan.DrawData.Image as Bitmap; }
            set
            {
                FSpan.DrawData.Image = value;
                FModify = true;
            }
        }

        public TImagePosition ImagePosition
        {
            get { return FChangablePart.ImagePosition; }
            set
            {
                FChangablePart.ImagePosition = value;
                Changed();
            }
        }

        public StringAlignment AlignText
        {
            get { return FChangablePart.AlignText; }
            set
            {
                FChangablePart.AlignText = value;
                Changed();
            }
        }

        /// <summary>The cell draws with the changed copy from now on.</summary>
        private void Changed()
        {
            FModify = true;
            if (FSpan.DrawData == null) return;
            FSpan.DrawData.DrawDataChangeble = FChangablePart;
            FSpan.DrawData.KeepChanges();
        }

        public void Dispose()
        {
        }
    }
}
