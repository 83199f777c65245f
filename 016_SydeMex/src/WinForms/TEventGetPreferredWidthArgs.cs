/*
 * The handler reads the cell's font, alignment and text and may widen the cell through Width. The
 * width is split into a fixed minimum, the indent plus 4, and a text part kept in the exported
 * cell's BestWidthText.
 */
using System;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of TOLAPExportBase.OnGetPreferredWidth: the handler may widen an exported cell.
    /// </summary>
    public class TEventGetPreferredWidthArgs : EventArgs
    {
        private int _MinWidth;
        private ICell _Cell;
        private TCell _ExpCell;
        private TCellView _CellView;

        public ICell Cell
        {
            get { return _Cell; }
        }

        internal TCell ExpCell
        {
            get { return _ExpCell; }
        }

        internal TEventGetPreferredWidthArgs(TCell AExpCell)
        {
            _ExpCell = AExpCell;
            _Cell = _ExpCell.Cell;
            _CellView = _ExpCell.View;
            // Example: IndentVal 12 gives a minimum width of 16.
            _MinWidth = _ExpCell.IndentVal + 4;
        }

        public Font Font
        {
            get { return _CellView.Font; }
        }

        public StringAlignment AlignText
        {
            get { return _CellView.AlignText; }
        }

        public StringAlignment AlingLine
        {
            get { return _CellView.AlignLine; }
        }

        public string Text
        {
            get { return _CellView.Text; }
        }

        public int MinimumWidth
        {
            get { return _MinWidth; }
        }

        public int Width
        {
            // Example: BestWidthText 60 with minimum 16 reads as 76; setting 90 stores 74 in
            // BestWidthText.
            get { return _ExpCell.BestWidthText + _MinWidth; }
            set
            {
                // A width below the minimum throws, so the stored text part is never negative.
                if (value < _MinWidth)
                {
                    throw new ArgumentOutOfRangeException("Change parameter \"Width\" not supported." + value);
                }
                _ExpCell.BestWidthText = value - _MinWidth;
            }
        }
    }
}
