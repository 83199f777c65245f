using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.WinForms.Grid;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A span: the painted form of one cell of the cell set (a member, level or data cell), which
    /// may cover several columns or rows. It holds the cell, the settings it is painted with, its
    /// draw data and its place on the control.
    /// </summary>
    internal abstract class TCustomSpan : IDisposable
    {
        protected int FCol;
        protected int FRow;
        protected TLimitedArray _Widths;
        protected TLimitedArray _Heights;
        protected bool FAllowHint;
        internal bool FSortedBtn;

        private readonly ICell FCell;
        private readonly TSettings FSettings;
        private readonly TSpanType FSpanType;
        private TDrawData FDrawData;
        private string FText;
        private bool FDisposed;
        private bool FDisposeFinish;

        protected TCustomSpan(ICell ACell, TSettings ACCS, TSpanType AST)
        {
            FCell = ACell;
            FSettings = ACCS;
            FSpanType = AST;
            if (ACell != null)
            {
                FCol = ACell.StartColumn;
                FRow = ACell.StartRow;
                FText = ACell.Value;
            }
            FDrawData = new TDrawData(ACCS);
            FDrawData.TextSTART = FText;
        }

        #region The cell

        public ICell Cell
        {
            get { return FCell; }
        }

        internal TSettings Settings
        {
            get { return FSettings; }
        }

        internal TSpanType SpanType
        {
            get { return FSpanType; }
        }

        public int Col
        {
            get { return FCol; }
        }

        public int Row
        {
            get { return FRow; }
        }

        public int StartColumn
        {
            get { return FCol; }
        }

        public int StartRow
        {
            get { return FRow; }
        }

        public int ColSpan
        {
            get { return FCell == null ? 1 : Math.Max(FCell.ColSpan, 1); }
        }

        public int RowSpan
        {
            get { return FCell == null ? 1 : Math.Max(FCell.RowSpan, 1); }
        }

        /// <summary>
        /// The text shown in the span.
        /// </summary>
        public string Text
        {
            get { return FText; }
            set
            {
                FText = value;
                if (FDrawData != null)
                    FDrawData.TextSTART = value;
            }
        }

        /// <summary>
        /// True when the text was cut and the whole value is shown in a hint.
        /// </summary>
        internal bool AllowHint
        {
            get { return FAllowHint; }
        }

        /// <summary>
        /// The note attached to the span, shown as a hint and marked in its corner.
        /// </summary>
        internal string Comment { get; set; }

        internal bool IsCommented
        {
            get { return !string.IsNullOrEmpty(Comment); }
        }

        /// <summary>
        /// Only data cells take notes.
        /// </summary>
        internal bool IsCommentable
        {
            get { return FCell is IDataCell; }
        }

        internal bool SortedBtn
        {
            get { return FSortedBtn; }
        }

        #endregion

        #region Place

        public virtual int Left
        {
            get { return Rect.Left; }
        }

        public virtual int Top
        {
            get { return Rect.Top; }
        }

        public virtual int Right
        {
            get { return Rect.Right; }
        }

        public virtual int Bottom
        {
            get { return Rect.Bottom; }
        }

        /// <summary>
        /// The width of the span's first column.
        /// </summary>
        public virtual int Width
        {
            get
            {
                if (_Widths != null && FCol >= 0 && FCol < _Widths.Count)
                    return _Widths[FCol];
                return Rect.Width;
            }
        }

        /// <summary>
        /// The height of the span's first row.
        /// </summary>
        public virtual int Height
        {
            get
            {
                if (_Heights != null && FRow >= 0 && FRow < _Heights.Count)
                    return _Heights[FRow];
                return Rect.Height;
            }
        }

        /// <summary>
        /// Where the span is painted on the control.
        /// </summary>
        public Rectangle Rect
        {
            get { return FDrawData == null ? Rectangle.Empty : FDrawData.Rect; }
            set
            {
                if (FDrawData != null)
                    FDrawData.Rect = value;
            }
        }

        /// <summary>
        /// Where the text and image go: Rect less the settings' room and the margins.
        /// </summary>
        internal TRectUsial RectText
        {
            get { return new TRectUsial(FDrawData.ContentRectangle); }
        }

        /// <summary>
        /// The area of the text and image, as RectText.
        /// </summary>
        internal Rectangle RectTIArea
        {
            get { return FDrawData.ContentRectangle; }
        }

        /// <summary>
        /// When above 0, the top (left) at which buttons are placed in a span whose start has
        /// scrolled under the fixed headers.
        /// </summary>
        internal int MaxTop { get; set; }
        internal int MaxLeft { get; set; }

        /// <summary>
        /// The column width at which the span was last measured.
        /// </summary>
        internal int LastWidth { get; set; }

        #endregion

        #region Draw data

        internal virtual TDrawData DrawData
        {
            get { return FDrawData; }
        }

        /// <summary>
        /// The draw data the painting reads.
        /// </summary>
        internal IDrawData DBU
        {
            get { return DrawData; }
        }

        /// <summary>
        /// The room between Rect and the content.
        /// </summary>
        internal Padding Constrains
        {
            get { return DrawData.Constraints; }
        }

        /// <summary>
        /// Constrains as they were when the span was last painted.
        /// </summary>
        internal Padding ConstrainsBUF { get; set; }

        internal TDrawPartCell DrawPartCell { get; set; }

        /// <summary>
        /// True once the text sizes of the span are measured for its current width.
        /// </summary>
        internal bool CalcedSizesText { get; set; }

        internal bool IsValidChangableData
        {
            get { return !FDisposed && FDrawData != null && !FDrawData.IsDisposed; }
        }

        internal int MarginLeft
        {
            get { return DrawData.MarginLeft; }
            set { DrawData.MarginLeft = value; }
        }

        internal int MarginRight
        {
            get { return DrawData.MarginRight; }
            set { DrawData.MarginRight = value; }
        }

        internal int MarginByBtnsLEFT
        {
            get { return DrawData.MarginByBtnsLEFT; }
            set { DrawData.MarginByBtnsLEFT = value; }
        }

        internal Size MinSize
        {
            get { return DrawData.MinSize; }
        }

        internal Size MinSizeFULL
        {
            get { return DrawData.MinSizeFULL; }
        }

        internal Size MinSizeUniversal(Size AReal)
        {
            return DrawData.MinSizeUniversal(AReal);
        }

        internal void RefreshStringLimited()
        {
            DrawData.RefreshStringLimited();
        }

        internal void RefreshStringOnce()
        {
            DrawData.RefreshStringOnce();
        }

        internal void ResetChanges()
        {
            DrawData.ResetChanges();
        }

        /// <summary>
        /// The span's grid.
        /// </summary>
        internal abstract TInternalGridGeneral InternalGridGeneral { get; }

        /// <summary>
        /// Gives the span the pooled changeable draw data that matches its settings.
        /// </summary>
        internal void SetDrawDataIntoHash()
        {
            TInternalGridGeneral g = InternalGridGeneral;
            if (g == null || g.DrawDataPool == null || FDrawData == null) return;
            TDrawDataChangeAbleCell c = new TDrawDataChangeAbleCell(new TSettings());
            TDrawDataChangeAble.LoadToClone(c, FDrawData.Model);
            FDrawData.DrawDataChangeble = g.DrawDataPool.DataSimilarCopy(c);
        }

        internal void SetDrawDataIntoHash(TInternalGridGeneral AGrid)
        {
            SetDrawDataIntoHash();
        }

        /// <summary>
        /// Takes the pooled draw data again when the current one was dropped, then lets the
        /// control's draw-cell handlers change the span (its text, font, colours), so the span is
        /// measured as it is drawn.
        /// </summary>
        internal void ReplaceChangedSource()
        {
            TDrawDataChangeAble c = DrawData.DrawDataChangeble;
            if (c == null || c.IsDisposed)
            {
                SetDrawDataIntoHash();
                CalcedSizesText = false;
            }
            TInternalGridGeneral g = InternalGridGeneral;
            if (g == null) return;
            // The handlers start from the settings in force, not from the look they gave before.
            if (DrawData.KeptChanges != null)
            {
                DrawData.ForgetKeptChanges();
                DrawData.ResetChanges();
            }
            g.CheckChangeDrawPropertyEVENT(this);
        }

        #endregion

        #region List

        /// <summary>
        /// The list the span is in. A span the data-span pool hands out again into a new list is
        /// live again (the list before disposed it), so the mouse finds it.
        /// </summary>
        internal List<TCustomSpan> ParentList
        {
            get { return FParentList; }
            set { FParentList = value; if (value != null) FDisposed = false; }
        }
        private List<TCustomSpan> FParentList;

        /// <summary>
        /// The index of the span in its list, -1 outside a list.
        /// </summary>
        internal int IndexOf
        {
            get { return ParentList == null ? -1 : ParentList.IndexOf(this); }
        }

        #endregion

        #region Painting

        internal abstract TccCondition Condition { get; }

        /// <summary>
        /// Paints the whole span through the control that shows it.
        /// </summary>
        internal virtual void Draw(Graphics aGraphics)
        {
            TInternalGridGeneral g = InternalGridGeneral;
            if (g == null || g.Grid == null) return;
            g.Grid.DrawThisCellInternal(aGraphics, this, new TDrawArgs(false, Rect), TDrawPartCell.dpcAll);
        }

        /// <summary>
        /// Paints what lies under the span's content (a drop mark while dragging).
        /// </summary>
        internal virtual void DrawBase()
        {
        }

        #endregion

        #region Dispose

        internal bool IsDisposed
        {
            get { return FDisposed; }
        }

        /// <summary>
        /// True while the last Close of the span runs.
        /// </summary>
        internal bool IsDisposeFinish
        {
            get { return FDisposeFinish; }
        }

        public void Dispose()
        {
            if (FDisposed) return;
            FDisposeFinish = true;
            Close(true);
            FDisposed = true;
            GC.SuppressFinalize(this);
        }

        /// <summary>
        /// Leaves the span's list. The draw data stay: the grid's pool of data spans still hands
        /// a span out again after the list that held it was disposed.
        /// </summary>
        protected virtual void Close(bool disposing)
        {
            ParentList = null;
        }

        #endregion
    }
}
