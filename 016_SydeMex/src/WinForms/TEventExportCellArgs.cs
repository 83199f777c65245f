/*
 * Event arguments that write through to the exported cell's TCellView. Each setter changes the
 * view and sets Modify only when the new value differs from the current one, so after the handler
 * runs the exporter can tell whether anything was changed. ConvertType is filled only by the
 * internal constructor.
 */
using System;
using System.Drawing;

namespace SydeMex.WinForms
{
    /// <summary>
    /// Arguments of TOLAPExportBase.OnEventExportCell: the look and text of one exported cell,
    /// which the handler may change.
    /// </summary>
    public class TEventExportCellArgs : EventArgs
    {
        private TCellView _CellView;
        private ICell _Cell;
        /// <summary>
        /// Starts false and can only become true; no member resets it.
        /// </summary>
        private bool _Modify;
        private TConvertType _ConvertType;

        public ICell Cell
        {
            get { return _Cell; }
        }

        public TConvertType ConvertType
        {
            get { return _ConvertType; }
        }

        internal bool Modify
        {
            get { return _Modify; }
        }

        internal TEventExportCellArgs(TCellView ACellView, ICell ACell, TConvertType AConvertType)
        {
            _CellView = ACellView;
            _Cell = ACell;
            _ConvertType = AConvertType;
            _Modify = false;
        }

        /// <summary>
        /// This constructor leaves ConvertType at the enum's default value.
        /// </summary>
        public TEventExportCellArgs(TCellView ACellView, ICell ACell)
        {
            _CellView = ACellView;
            _Cell = ACell;
            _Modify = false;
        }

        public Color BackColor
        {
            get { return _CellView.Background; }
            set
            {
                // Assigning the value the view already has leaves Modify false.
                if (_CellView.Background != value)
                {
                    _Modify = true;
                    _CellView.Background = value;
                }
            }
        }

        public Color ForeColor
        {
            get { return _CellView.ForeColor; }
            set
            {
                if (_CellView.ForeColor != value)
                {
                    _Modify = true;
                    _CellView.ForeColor = value;
                }
            }
        }

        public Font Font
        {
            get { return _CellView.Font; }
            set
            {
                // Font does not overload !=, so this compares references: an equal font in a new
                // instance still marks the cell as modified.
                if (_CellView.Font != value)
                {
                    _Modify = true;
                    _CellView.Font = value;
                }
            }
        }

        public StringAlignment AlignText
        {
            get { return _CellView.AlignText; }
            set
            {
                if (_CellView.AlignText != value)
                {
                    _Modify = true;
                    _CellView.AlignText = value;
                }
            }
        }

        public StringAlignment AlingLine
        {
            get { return _CellView.AlignLine; }
            set
            {
                if (_CellView.AlignLine != value)
                {
                    _Modify = true;
                    _CellView.AlignLine = value;
                }
            }
        }

        public string Text
        {
            get { return _CellView.Text; }
            set
            {
                // String != compares contents, so setting the same text does not set Modify.
                if (_CellView.Text != value)
                {
                    _Modify = true;
                    _CellView.Text = value;
                }
            }
        }
    }
}
