/*
 * Single-line text box placed over one grid cell to edit its value. The owning grid supplies the
 * starting text through UpdateContents. It receives each text change through
 * ChangeInPlaceEditorText, which can rewrite the text, and it is told to hide the editor on Enter
 * or Escape. The position comes from the grid's cumulative column and row pixel offsets minus its
 * scroll offsets, and an empty rectangle hides the editor instead of moving it. OnKeyDown sorts
 * navigation keys into those the box keeps and those passed to SendToParent.
 */
using System;
using System.Windows.Forms;
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
    internal class TgInplaceEdit : TextBox
    {
        /// <summary>
        /// This stays null when the parameterless constructor is used, so later calls that go
        /// through Grid depend on the other constructor.
        /// </summary>
        private TInternalGrid FGrid;
        private bool FEditCanModify;
        private System.Drawing.Rectangle FRectData;
        private int FRow;
        private string FStartText;
        private int FCol;

        public string StartText { get { return FStartText; } internal set { FStartText = value; } }

        /// <summary>
        /// An empty rectangle hides the editor and leaves its bounds as they were; otherwise the
        /// bounds are set field by field.
        /// </summary>
        private void InternalMove(Rectangle Loc, bool Redraw)
        {
            if (Loc.IsEmpty) {
                Hide();
                return;
            }

            // A hidden editor is always redrawn after moving, even when the caller asked for no
            // redraw.
            Redraw = Redraw || !Visible;
            Invalidate();
            Left = Loc.Left;
            Top = Loc.Top;
            Width = Loc.Width;
            Height = Loc.Height;
            BoundsChanged();

            if (Redraw)
                Invalidate();
        }

        internal void SendToParent(KeyEventArgs e)
        {
        }

        internal void ParentEvent()
        {
        }

        internal bool ForwardMovement()
        {
            return true;
        }

        internal bool Ctrl()
        {
            return ModifierKeys == Keys.Control;
        }

        /// <summary>
        /// Builds a half-open range from the text box selection; for example, SelectionStart 3 with
        /// SelectionLength 2 gives StartPos 3 and EndPos 5.
        /// </summary>
        internal TSelection Selection()
        {
            TSelection Result = new TSelection();
            Result.StartPos = this.SelectionStart;
            Result.EndPos = Result.StartPos + this.SelectionLength;
            return Result;
        }

        internal int CaretPos()
        {
            return 0;
        }

        /// <summary>
        /// True only when CaretPos equals the text length, the selection starts at 0 or is empty,
        /// and the selection ends at the end of the text.
        /// </summary>
        internal bool RightSide()
        {
            TSelection SelStart = Selection();
            if (CaretPos() == Text.Length) {
            if (SelStart.StartPos == 0 || SelStart.EndPos == SelStart.StartPos)
            return SelStart.EndPos == Text.Length;
               }

            return false;
        }

        /// <summary>
        /// True when CaretPos is 0 and the selection starts at 0 and is either empty or covers the
        /// whole text; for example, "abc" with all of it selected gives 0..3, so the result is
        /// true.
        /// </summary>
        internal bool LeftSide()
        {
            TSelection SelStart = Selection();
            return CaretPos() == 0 && SelStart.StartPos == 0 && (SelStart.EndPos == 0 || SelStart.EndPos == Text.Length);
        }

        protected override void OnKeyDown(KeyEventArgs e)
        {
            base.OnKeyDown(e);

            Keys Key = e.KeyCode;
            // PageUp, PageDown, Up, Down and Insert go to SendToParent unless Shift is held. Left
            // and Home go there with Ctrl or at the left edge, and Right and End with Ctrl or at
            // the right edge, provided ForwardMovement allows it.
            switch (Key) {
                case Keys.Prior:
                case Keys.Next:
                case Keys.Up:
                case Keys.Down:
                case Keys.Insert:
                    if ((ModifierKeys & Keys.Shift) == 0) //shift doesn't select block although some could expect that
                        SendToParent(e);
                    break;

                case Keys.Left:
                    if (!ForwardMovement())
                        break;
                    if (Ctrl() || LeftSide())
                        SendToParent(e);
                    break;
                case Keys.Right:
                    if (!ForwardMovement())
                        break;
                    if (Ctrl() || RightSide())
                        SendToParent(e);
                    break;
                case Keys.Home:
                    if (!ForwardMovement())
                        break;
                    if (Ctrl() || LeftSide())
                        SendToParent(e);
                    break; //Same as two above
                case Keys.End:
                    if (!ForwardMovement())
                        break;
                    if (Ctrl() || RightSide())
                        SendToParent(e);
                    break; //Actually same as one above
                // Tab is passed on unless Alt is held, and Delete is passed on only together with
                // Ctrl.
                case Keys.Tab:
                    if ((ModifierKeys & Keys.Alt) == 0)
                        SendToParent(e);
                    break;
                case Keys.Delete:
                    if (Ctrl())
                        SendToParent(e);
                    break;
                // Focus goes back to the grid before the editor is hidden. Enter does this only in
                // Inplace editor mode and calls HideEditor(false), while Escape always does it and
                // calls HideEditor(true).
                case Keys.Return:
                    TEditMode Mode = FGrid.VisualSettings.EditorMode;
                    if (Mode == TEditMode.Inplace) {
                        ((Control)FGrid).Focus();
                        FGrid.HideEditor(false);
                    }
                    break;
                case Keys.Escape:
                    ((Control)FGrid).Focus();
                    FGrid.HideEditor(true);
                    break;
                // These keys get no extra handling beyond the base TextBox processing that already
                // ran at the top of the method.
                case Keys.IMEConvert:
                    break;
                case Keys.IMENonconvert:
                    break;
                case Keys.IMEAccept:
                    break;
                case Keys.IMEModeChange:
                    break;
                case Keys.Space:
                    break;
                case Keys.Select:
                    break;
                case Keys.Print:
                    break;
                case Keys.Execute:
                    break;
                case Keys.Snapshot:
                    break;

            }
            // ParentEvent runs for every key with a non-zero key value, whether or not the switch
            // passed the key on.
            if (e.KeyValue != 0)
                ParentEvent();
        }

        protected override void OnKeyPress(KeyPressEventArgs e)
        {
            base.OnKeyPress(e);
        }

        protected override void OnKeyUp(KeyEventArgs e)
        {
            base.OnKeyUp(e);
        }

        private void BoundsChanged()
        {
        }

        /// <summary>
        /// With a start character, the editor opens holding just that character with the caret
        /// after it and nothing selected. Without one, it loads the cell's edit text from the grid
        /// and selects all of it. Setting MaxLength to 0 removes the length limit.
        /// </summary>
        internal void UpdateContents(char? AStartChar)
        {
            if (AStartChar != null) {
                Text = Convert.ToString(AStartChar.Value);
                DeselectAll();
                SelectionStart = Text.Length;
            }
            else {
                Text = Grid.GetEditText(Col, Row);
                SelectAll();
            }
            MaxLength = 0;
        }

        internal void UpdateContents()
        {
            UpdateContents(null);
        }

        private TInternalGrid Grid
        {
            get
            {

                return FGrid;
            }
        }

        public TgInplaceEdit()
            : base()
        {
        }

        public TgInplaceEdit(TInternalGrid AGrid)
            : base()
        {
            FGrid = AGrid;
            Multiline = false;
        }

        /// <summary>
        /// Writing Text back inside OnTextChanged raises TextChanged again, and this flag stops
        /// that nested call from running the grid hook a second time.
        /// </summary>
        bool _ChangeInPlaceEditorTextprocessing;  //public changing protection
        protected override void OnTextChanged(EventArgs e)
        {
            if (_ChangeInPlaceEditorTextprocessing)
                return;

            _ChangeInPlaceEditorTextprocessing = true;
            string str = Text;
            Grid.ChangeInPlaceEditorText(ref str);
            Text = str;
            _ChangeInPlaceEditorTextprocessing = false;
        }

        public void Deselect()
        {
            SelectionLength = 0;
        }

        public new void Invalidate()
        {
            base.Invalidate();
        }

        public new void Move(Rectangle Loc)
        {
            InternalMove(Loc, true);
        }

        public void MovePosition(Point APoint)
        {
            // Moves the editor to a new top-left corner and keeps its current size.
            Move(new Rectangle(APoint.X, APoint.Y, Width, Height));
        }

        public void SetPosition()
        {
            // The cell's on-screen position is its cumulative pixel offset minus the grid's scroll
            // offset; for example, WidthCumularr[Col] = 200 and LeftColPix = 50 give X = 150. The
            // box is made one pixel wider and taller than the cell.
            Point Pt = new Point(Grid.WidthCumularr[Col] - Grid.LeftColPix, Grid.HeightCumularr[Row] - Grid.TopRowPix);
            Move(new Rectangle(Pt.X, Pt.Y, Grid.ColWidths[Col]+1, Grid.RowHeights[Row]+1));
        }

        public bool PosEqual(Rectangle Rect)
        {
            return Bounds.Equals(Rect);
        }

        /// <summary>
        /// Unlike Move, this does not force a redraw, except when the editor is hidden.
        /// </summary>
        public void UpdateLoc(Rectangle Loc)
        {
            InternalMove(Loc, false);
        }

        public bool EditCanModify
        {
            get
            {
                return FEditCanModify;
            }
            set
            {
                FEditCanModify = value;
            }
        }

        public Rectangle RectData
        {
            get
            {
                return FRectData;
            }
            set
            {
                FRectData = value;
            }
        }

        /// <summary>
        /// Converts RectData into the editor's own coordinates; for example, RectData at (110, 40)
        /// with the editor at (100, 30) gives (10, 10).
        /// </summary>
        internal Rectangle RectDataInternal
        {
            get
            {
                Rectangle Result = FRectData;
                Result.Offset(-Left, -Top);
                return Result;
            }
        }

        public int Col
        {
            get
            {
                return FCol;
            }
            set
            {
                FCol = value;
            }
        }

        public int Row
        {
            get
            {
                return FRow;
            }
            set
            {
                FRow = value;
            }
        }
    }
}
