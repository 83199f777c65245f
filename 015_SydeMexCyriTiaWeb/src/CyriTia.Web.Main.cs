/*
 * Defines the argument objects handed to event handlers while cells are exported, and the page,
 * row and cell list structure that a compositor fills. The export-cell arguments wrap a cell view:
 * handlers read and change colors, font, alignment and text, and each real change writes through
 * to the view and sets an internal Modify flag. The preferred-width arguments derive a width from
 * the cell's best text width plus a minimum of its indent plus 4, and write a new width back into
 * the cell. The Excel-format arguments let a handler read and replace a cell style's number
 * format. TComposition passes Compose on to an assigned TCompositor, which must be set first; the
 * base compositor's Compose does nothing, so a subclass supplies the logic.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    //*******************************************************************
    // TEventGlyphChangedAgrs
    //*******************************************************************
    internal class TEventGlyphChangedArgs
    {
    }
    //*******************************************************************
    // TEventExportCellArgs
    //*******************************************************************
    public class TEventExportCellArgs
    {

        /// <summary>
        /// The view that every attribute property reads from and writes into.
        /// </summary>
        private TCellView _CellView;
        private ICell _Cell;
        /// <summary>
        /// Starts false and is set only by a setter whose new value differs from the current one;
        /// nothing here clears it, so it tells whether a handler changed anything since
        /// construction.
        /// </summary>
        private bool _Modify;
        private TConvertType _ConvertType;
        public ICell Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cell; }
        }
        public TConvertType ConvertType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ConvertType; }
        }
        /// <summary>
        /// Internal, so export code can check it after the event but handlers cannot see it.
        /// </summary>
        internal bool Modify
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Modify; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventExportCellArgs(TCellView ACellView, ICell ACell, TConvertType AConvertType)
        {
            _CellView = ACellView;
            _Cell = ACell;
            _ConvertType = AConvertType;
            _Modify = false;
        }

        /// <summary>
        /// This constructor never assigns _ConvertType, so ConvertType returns the enum's default
        /// value.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TEventExportCellArgs(TCellView ACellView, ICell ACell)
        {
            _CellView = ACellView;
            _Cell = ACell;
            _Modify = false;
        }

        // атрибуты
        public Color BackColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.BackColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Assigning the value already held leaves Modify false. Color equality also
                // compares how the color was made, so Color.Red and Color.FromArgb(255, 0, 0)
                // count as different and set Modify.
                if (_CellView.BackColor != value)
                {
                    _ = _Modify = true;
                    _CellView.BackColor = value;
                }
            }
        }
        public Color ForeColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.ForeColor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_CellView.ForeColor != value)
                {
                    _ = _Modify = true;
                    _CellView.ForeColor = value;
                }
            }
        }
        public Font Font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.Font; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Font does not overload the equality operator, so this compares references: a new
                // Font with the same family and size still counts as a change.
                if (_CellView.Font != value)
                {
                    _ = _Modify = true;
                    _CellView.Font = value;
                }
            }
        }
        public StringAlignment AlignText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.AlignText; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                if (_CellView.AlignText != value)
                {
                    _ = _Modify = true;
                    _CellView.AlignText = value;
                }
            }
        }
        public StringAlignment AlingLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.AlignLine; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The property is spelled AlingLine, but it reads and writes the view's AlignLine.
                if (_CellView.AlignLine != value)
                {
                    _ = _Modify = true;
                    _CellView.AlignLine = value;
                }
            }
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.Text; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // String comparison goes by content, so null and the empty string count as
                // different and switching between them sets Modify.
                if (_CellView.Text != value)
                {
                    _ = _Modify = true;
                    _CellView.Text = value;
                }
            }
        }
    }

    //*******************************************************************
    // TEventGetPreferredWidthArgs
    //*******************************************************************
    public class TEventGetPreferredWidthArgs
    {
        private int _Width;
        private int _MinWidth;
        private ICell _Cell;
        /// <summary>
        /// The cell being measured; Width reads and writes its BestWidthText directly.
        /// </summary>
        private TCell _ExpCell;
        private TCellView _CellView;

        public ICell Cell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cell; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventGetPreferredWidthArgs(TCell AExpCell)
        {
            _ExpCell = AExpCell;
            _Cell = _ExpCell.Cell;
            _CellView = _ExpCell.View;
            // Example: IndentVal 10 gives a minimum of 14; with BestWidthText 50, Width starts at
            // 64.
            _MinWidth = _ExpCell.IndentVal + 4;
            _Width = _ExpCell.BestWidthText + _MinWidth;
        }


        // атрибуты
        public Font Font
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.Font; }
        }
        public StringAlignment AlignText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.AlignText; }
        }
        public StringAlignment AlingLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.AlignLine; }
        }

        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.Text; }
        }
        public int MinimumWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _MinWidth; }
        }
        public int Width
        {
            // Recomputed on every read from the cell's current BestWidthText, so it reflects any
            // earlier set.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _ExpCell.BestWidthText + _MinWidth; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Widths below the minimum throw, so this setter never stores a negative
                // BestWidthText. With a minimum of 14, setting 10 throws.
                if (value < _MinWidth)
                {
                    throw new ArgumentOutOfRangeException("Change parameter \"Width\" not supported." + value);
                }

                // Only the text part is stored. Example: minimum 14, value 100 gives BestWidthText
                // 86, and reading Width returns 100 again.
                _ExpCell.BestWidthText = value - _MinWidth;
            }
        }
    }
    //*******************************************************************
    // TEventGetXlsFormatArgs
    //*******************************************************************
    public class TEventGetXlsFormatArgs
    {
        /// <summary>
        /// The style that Format writes into; nothing here tracks changes.
        /// </summary>
        private CellStyle _CellStyle;
        private ICell _Cell;
        private TCell _CellView;
        public ICell Cell
        {

            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cell; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEventGetXlsFormatArgs(TCell ACell, CellStyle ACellStyle)
        {
            _CellView = ACell;
            _Cell = _CellView.Cell;
            _CellStyle = ACellStyle;
        }
        public string Text
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellView.Text; }
        }
        public string Format
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _CellStyle.NumberFormat; }
            // Writes straight into the style with no check, so a handler's value is used as given.
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _CellStyle.NumberFormat = value; }
        }
    }
    //*******************************************************************
    // TComposition
    //*******************************************************************
    internal class TComposition : TGlyphList<TPage>
    {
        /// <summary>
        /// Assigned through the Compositor property; Compose throws while it is null.
        /// </summary>
        private TCompositor _Compositor;
        private TCells2Dim _Cells2Dim;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TComposition(TExportBase A)
            : base(A)
        {
            _Cells2Dim = A.Cells2Dim;
        }

        /// <summary>
        /// Throws ArgumentException when no compositor has been assigned; otherwise the compositor
        /// does all the work.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Compose()
        {
            if (Compositor == null)
            {
                throw new ArgumentException("Не определен класс склейщик экспортируемых данных в структуру Page");
            }

            Compositor.Compose();
        }

        public TCompositor Compositor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Compositor; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Compositor = value; }
        }
    }
    //*******************************************************************
    // TRow
    //*******************************************************************
    internal class TRow : TGlyphList<TCell>
    {
        /// <summary>
        /// A row of cells bound to the given export.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TRow(TExportBase AExport)
            : base(AExport)
        {
        }
    }
    //*******************************************************************
    // TPage
    //*******************************************************************
    internal class TPage : TGlyphList<TRow>
    {
        private int _Index;

        private TCells2Dim _Cells2Dim;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TPage(TExportBase AExport, TCells2Dim ACells2Dim)
            : base(AExport)
        {
            // Starts at 0; the setter lets whoever builds the pages number them.
            _Index = 0;
            _Cells2Dim = ACells2Dim;
        }
        public int Index
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Index; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Index = value; }
        }
        public TCells2Dim Cells2Dim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cells2Dim; }
        }
    }

    //*******************************************************************
    // TCompositor
    //*******************************************************************
    internal class TCompositor
    {
        private TExportBase _Export;
        private TCells2Dim _Cells2Dim;
        private TComposition _Composition;

        public TExportBase ExportMain
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Export; }
        }
        internal TCells2Dim Cells2Dim
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Cells2Dim; }
        }


        /// <summary>
        /// Takes the composition, its export and that export's Cells2Dim once, so a Cells2Dim the
        /// export gets later is not picked up here.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCompositor(TComposition cp)
        {
            _Composition = cp;
            _Export = cp.ExportMain;
            _Cells2Dim = cp.ExportMain.Cells2Dim;
        }
        public TComposition Composition
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Composition; }
        }

        /// <summary>
        /// Empty in the base class; a subclass overrides it to build the pages, rows and cells of
        /// the composition.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void Compose()
        {

        }
    }
}
