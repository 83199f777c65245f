/*
 * Provides the small owner-drawn controls the grid places inside header cells, and the borderless
 * pop-up forms that show hints. The filter button draws itself from a lazily built draw-data
 * object that is dropped whenever panel settings change. It tracks hover and press state from
 * mouse events and opens the hierarchy editor on mouse-up. The grid-bound variant takes its row,
 * column and position from a span member. The close-button variant reuses that painting and press
 * handling but removes a level or hierarchy from the layout instead. The hint forms split a
 * "header|message" string into two read-only rich text boxes, size themselves to the measured text
 * and keep the window inside the primary screen's working area.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Internal
    /// Button filter default
    /// </summary>
    internal class TgFilterButton : TgCustomPanel, IDisposable
    {
        /// <summary>
        /// Set by mouse enter and cleared by mouse leave; OnPaint uses it to pick the focused image
        /// and darken the border.
        /// </summary>
        internal bool FFocused = false;
        private THierarchy FHierarhy = null;
        protected int FRow;
        protected int FCol;
        /// <summary>
        /// True only between mouse-down and mouse-up or mouse-leave; OnPaint then reverses the
        /// gradient to draw a sunken look.
        /// </summary>
        internal bool FPressed = false;
        /// <summary>
        /// Cached draw data; rebuilt on the next DrawData read after SettingsChanged or Close sets
        /// it to null.
        /// </summary>
        private TDrawData FDrawData = null;

        /// <summary>
        /// drawdata
        /// </summary>
        protected TDrawData DrawData
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // With no grid or no general settings there is nothing to build from, so callers
                // must handle null; OnPaint then falls back to base painting.
                if (Grid == null)
                    return null;
                if (Grid.OLAPGridSettingsGeneral == null)
                    return null;
                // Built once from the panel's filter-button settings and reused until
                // SettingsChanged discards it.
                if (FDrawData == null)
                    FDrawData = new TDrawData(Grid.OLAPPanelSettings.FilterButton, true);
                return FDrawData;
            }
        }

        /// <summary>
        /// Handler for the settings panel's OnChanged event; dropping the cache makes the next
        /// paint rebuild draw data from the new settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SettingsChanged(object sender, EventArgs e)
        {
            if (IsDisposed)
                return;

            // Settings changed
            FDrawData = null;

            // Forces a repaint so the rebuilt draw data is applied right away.
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgFilterButton(TOLAPControlGeneral AGrid)
            :
            base(AGrid)
        {
            // This subscription is removed in Close; without that, the settings panel would keep
            // calling into a disposed button.
            FSettingsPanel.OnChanged += SettingsChanged;

            // Alpha 0 keeps the current color's RGB but makes the background fully transparent, so
            // only the clipped shape and the image show.
            BackColor = Color.FromArgb(0, BackColor);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaintBackground(PaintEventArgs e)
        {
            // When the draw data has a shape path, the background is clipped to it so the
            // rectangle corners outside the shape stay unpainted.
            IDrawData dd = DrawData;

            // background
            if ((dd != null) && (dd.GraphicsPath != null))
                e.Graphics.Clip = new Region(dd.GraphicsPath);
            base.OnPaintBackground(e);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {

            Graphics g = e.Graphics;

            IDrawData dd = DrawData;
            // One pixel smaller than the client area so a border drawn on the right and bottom
            // edges stays visible.
            Rectangle Rect = new Rectangle(0, 0, Width - 1, Height - 1);
            
            if (DrawData == null)
            {
                base.OnPaint(e);
                return;
            }

            // Clears pending draw-data changes before the per-paint edits below, and again at the
            // end, so they are not carried into the next paint.
            DrawData.ResetChanges();
            DrawData.Rect = Rect;

            TLines3D Lines = dd.Lines3D;
            // Pressed look: if no single line set covers all sides, the light and dark 3D lines
            // are swapped, and the gradient is reversed.
            if (Pressed)
            {
                if (Lines.All == null)
                    Lines.SwapLines();
                dd.Gradient.Reverse();
            }
            if (FFocused)
            {
                // The focused border is derived each paint from the current border color through
                // ColorBrightDown with a step of 80.
                dd.BorderColor = TCommon.ColorBrightDown(dd.BorderColor, 80);
            }
            dd.Lines3D = Lines;
            dd.ClipInPaint = true;
            // Outer gets alpha 0 so the area outside the button shape stays transparent.
            dd.Outer = Color.FromArgb(0, dd.Outer);
            Rectangle constr = DrawData.Constrains;
            Size sz = SettingsGRID.ButtonFilterSize;
            // Centers the icon; for example a 21x21 button with a 13x13 filter size gives loc (4,
            // 4).
            Point loc = new Point((Width - sz.Width) / 2, (Height - sz.Height) / 2);

            // Picks one of four 13x13 icons from focus and filter state; a new Bitmap is created
            // on every paint.
            if (FFocused)
            {
                if (Filtered)
                    dd.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonFilteredFocused, new Size(13, 13));
                else
                    dd.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonNotFilteredFocused, new Size(13, 13));
            }
            else
                if (Filtered)
                    dd.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonFiltered, new Size(13, 13));
                else
                    dd.Image = new Bitmap(Grid.OLAPGridSettingsGeneral.ButtonNotFiltered, new Size(13, 13));

            g.DrawImage(dd.Image, loc.X, loc.Y);

            DrawData.ResetChanges();
        }

        /// <summary>
        /// bool who represents whether a Hierarchy has filters
        /// </summary>
        public bool Filtered
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                THierarchy h = Hierarhy;
                // True when the hierarchy has either a member filter or a level filter; false with
                // no hierarchy assigned.
                return (h != null) && (h.Filtered || h.FilteredByLevelFilters);
            }
        }

        /// <summary>
        /// bool which represents whether a cell has focused
        /// </summary>
        public bool FocusedOLAP
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FFocused;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FFocused = value;
            }
        }

        /// <summary>
        /// bool who represents whether a cell was pressed
        /// </summary>
        public bool Pressed
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FPressed;
            }
        }

        /// <summary>
        /// Reads the filter size from the general settings on each resize; Grid must be set here
        /// because it is dereferenced without a check.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnResize(EventArgs eventargs)
        {
            base.OnResize(eventargs);
            int w = 0;
            Size size = Grid.OLAPGridSettingsGeneral.ButtonFilterSize;
            w = Math.Max(size.Width, w);
            w = Math.Max(Grid.OLAPGridSettingsGeneral.ButtonFilterSize.Height, w);
        }

        /// <summary>
        /// Left empty and without a base call, so the control raises no MouseMove event.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            // Only the visual state changes on press; the action itself runs on mouse-up.
            FPressed = true;
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Clears the pressed look before the editor opens, so the button is repainted raised.
            FPressed = false;
            Invalidate();
            ShowFilterDialog();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseLeave(EventArgs e)
        {
            // Leaving the control resets both states, so a press dragged off the button still has
            // its pressed look cleared.
            FFocused = false;
            FPressed = false;
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseEnter(EventArgs e)
        {
            base.OnMouseEnter(e);
            FFocused = true;
            Invalidate();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void ShowFilterDialog()
        {
            // The editor opens only for hierarchies that allow filtering.
            if (!FHierarhy.AllowFilter)
                return;

            THierarchyEditor.ShowEditor(FHierarhy, Grid);
        }

        /// <summary>
        /// Returns Hierarchy (Internal)
        /// </summary>
        public THierarchy Hierarhy
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FHierarhy;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // A hierarchy that cannot be filtered hides and disables the button, unless the
                // grid shows hierarchy close buttons, since the same control type then serves as a
                // close button.
                FHierarhy = value;
                if (FHierarhy != null)
                    if (!FHierarhy.AllowFilter)
                    {
                        if ((Grid == null) || (!((TCustomOLAPControl)Grid).ShowHierarchyCloseButton))
                        {
                            this.Enabled = false;
                            this.Visible = false;
                        }
                    }
            }
        }

        /// <summary>
        /// Row
        /// </summary>
        public int Row
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FRow;
            }
        }

        /// <summary>
        /// Column
        /// </summary>
        public int Col
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FCol;
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Suppresses finalization, then tears down through Close.
            GC.SuppressFinalize(this);
            Close(true);
        }

        /// <summary>
        /// Close
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(bool disposing)
        {
            // Locks on the instance so teardown of the shared fields cannot interleave with
            // another thread locking on this button.
            lock (this)
            {
                if (disposing)
                {
                    // Unhooks from settings changes before the draw data is released, so a late
                    // event cannot rebuild it.
                    FSettingsPanel.OnChanged -= SettingsChanged;

                    if (FDrawData != null)
                    {
                        FDrawData.Dispose();
                        FDrawData = null;
                    }

                    FHierarhy = null;




                    // Detaches from the parent's control list before the panel base is disposed.
                    if (Parent != null && (Parent.Controls.Contains(this)))
                        Parent.Controls.Remove(this);
                    Parent = null;
                }

            }
            base.Dispose();
        }
    }

    /// <summary>
    /// Filter button bound to a grid cell span, from which it takes its row, column and on-grid
    /// position.
    /// </summary>
    internal class TgFilterGridButton : TgFilterButton, IDisposable
    {
        internal TSpanMember FCellSpan;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgFilterGridButton(TOLAPControlGeneral AGrid, TSpanMember ACellSpan)
            : 
            base(AGrid)
        {
            // The span must not be null here because its Col and Row are read at once; the null
            // checks below only cover a span cleared later by Close.
            FCellSpan = ACellSpan;
            FCol = FCellSpan.Col;
            FRow = FCellSpan.Row;
        }

        /// <summary>
        /// Returns cell space (internal)
        /// </summary>
        protected TSpanMember CellSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FCellSpan;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FCellSpan = value;
            }
        }

        /// <summary>
        /// Left button position coordinates
        /// </summary>
        public int LeftGRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (FCellSpan != null)
                {
                    // Three-pixel inset from the span's left edge; a span with Left 120 gives 123,
                    // and no span gives 3.
                    return FCellSpan.Left + 3;
                }
                else
                {
                    return 3;
                }
            }
        }

        /// <summary>
        /// Top button position coordinates
        /// </summary>
        public int TopGRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (FCellSpan != null)
                {
                    // Same three-pixel inset for the top edge; a span with Top 40 gives 43.
                    return FCellSpan.Top + 3;
                }
                else
                {
                    return 3;
                }
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            // Runs Close below, whose base.Dispose call goes to the filter button's Dispose and so
            // also unhooks settings and frees draw data.
            GC.SuppressFinalize(this);
            Close(true);
        }

        /// <summary>
        /// Close
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    // Drops the span reference; LeftGRID and TopGRID then fall back to 3.
                    FCellSpan = null;
                }
            }
            base.Dispose();
        }
    }

    /// <summary>
    /// Close button for a header cell: it uses the filter button's press handling and chrome, but
    /// draws delete icons and removes a level or hierarchy on mouse-up.
    /// </summary>
    internal class TgHierCloseGridButton : TgFilterGridButton
    {
        /// <summary>
        /// Active and inactive icons are scaled to 13x13 once in the constructor and reused on
        /// every paint.
        /// </summary>
        private Bitmap bitmap;
        private Bitmap bitmap_inactive;

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgHierCloseGridButton(TOLAPControlGeneral AGrid, TSpanMember ACellSpan)
            :
            base(AGrid, ACellSpan)
        {
            bitmap = new Bitmap(TCommonWF.GetResBitmap("delete_item"), new Size(13, 13));
            bitmap_inactive = new Bitmap(TCommonWF.GetResBitmap("delete_item_inactive"), new Size(13, 13));
            // Relies on DrawData being available at construction, which needs the grid and its
            // general settings.
            DrawData.Image = bitmap;
        }

        /// <summary>
        /// Same painting steps as the filter button, except that focus swaps the active and
        /// inactive icons instead of darkening the border.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnPaint(PaintEventArgs e)
        {
            Graphics g = e.Graphics;

            IDrawData dd = DrawData;
            Rectangle Rect = new Rectangle(0, 0, Width - 1, Height - 1);
           
            if (DrawData == null)
            {
                base.OnPaint(e);
                return;
            }

            DrawData.ResetChanges();
            DrawData.Rect = Rect;

            TLines3D Lines = dd.Lines3D;
            if (Pressed)
            {
                if (Lines.All == null)
                    Lines.SwapLines();
                dd.Gradient.Reverse();
            }
            dd.Lines3D = Lines;
            dd.ClipInPaint = true;
            dd.Outer = Color.FromArgb(0, dd.Outer);
            Rectangle constr = DrawData.Constrains;
            Size sz = SettingsGRID.ButtonFilterSize;
            Point loc = new Point((Width - sz.Width) / 2, (Height - sz.Height) / 2);

            // The active icon shows only while the mouse is over the button.
            if (FFocused)
            {
                dd.Image = bitmap;
            }
            else
            {
                dd.Image = bitmap_inactive;
            }

            g.DrawImage(dd.Image, loc.X, loc.Y);

            DrawData.ResetChanges();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseUp(MouseEventArgs e)
        {
            // Replaces the filter dialog of the base class with the close action.
            FPressed = false;
            Invalidate();
            CloseHier();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void CloseHier()
        {
            // The span's cell is expected to be a level cell; its level decides whether a level or
            // the whole hierarchy is removed.
            ILevelCell lc = FCellSpan.Cell as ILevelCell;
            IDescriptionable d = lc.Level;
            if (d is TLevel)
            {
                TLevel lev = (TLevel)d;
                // In Data mode, closing the first level removes the whole hierarchy. Pivot mode
                // only hides the level. In other cases the nodes of the level just above are
                // collapsed, e.g. closing the level at index 2 collapses the one at index 1.
                if (lev == lev.Hierarchy.Levels[0] && lev.Grid.CellsetMode == TCellsetMode.Data)
                    d = lev.Hierarchy;
                else
                    if (lev.Grid.CellsetMode == TCellsetMode.Pivot)
                    {
                        lev.Visible = false;
                    }
                    else
                    {
                        lev = lev.Hierarchy.Levels[lev.Hierarchy.Levels.IndexOf(lev) - 1];
                        lev.Grid.CellSet.CollapseAllNodes(lev);
                    }
            }
            if (d is THierarchy)
            {
                THierarchy h = (THierarchy)d;
                // Pivots the hierarchy out of the Column area when the column axis contains it,
                // otherwise out of the Row area.
                h.Dimension.Grid.PivotingOut(h, lc.Level.Grid.AxesLayout.ColumnAxis.Contains(lc.Level.Hierarchy)? TLayoutArea.Column: TLayoutArea.Row);
            }
        }

    }

    /// <summary>
    /// Standart hint
    /// </summary>
    internal abstract class TgCustomHintInternal : Form
    {
        private Rectangle FRectMessage;
        private Rectangle FRectHeader;
        private string FMessageHint;
        private string FHeaderHint;
        private RichTextBox FHeaderMemo;
        private RichTextBox FMessageMemo;
        private TInternalGrid FParentInternal;

        private Panel FBreakLine;
        private ContextMenu FPopupMenu;


        /// <summary>
        /// Create
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgCustomHintInternal(Control AOwner, TInternalGrid AGrid)
            : 
            base()
        {
            // WinForms docks controls from the last added to the first, so the header docks at the
            // top, the break line below it, and the message box fills what is left.
            FMessageMemo = new RichTextBox();
            FMessageMemo.Parent = this;
            FMessageMemo.Dock = DockStyle.Fill;
            FMessageMemo.ReadOnly = true;
            FMessageMemo.BorderStyle = BorderStyle.FixedSingle;
            // Starts at 1 pixel; SetSizeHint gives it its real height.
            FMessageMemo.Height = 1;
            FBreakLine = new Panel();
            FBreakLine.Parent = this;
            FBreakLine.Height = 1;
            FBreakLine.Dock = DockStyle.Top;
            FHeaderMemo = new RichTextBox();
            FHeaderMemo.Parent = this;
            FHeaderMemo.Dock = DockStyle.Top;
            FHeaderMemo.ReadOnly = true;
            FHeaderMemo.BorderStyle = BorderStyle.FixedSingle;
            FPopupMenu = new ContextMenu();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal Size SizeStringList(string AStr, Font AFont)
        {
            // A null string measures as 0x0, which lets SetSizeHint leave out an absent header or
            // message.
            if (AStr == null)
                return new Size(0, 0);
            int i;
            Point CurSize = new Point();
            Point CalcSize = new Point();
            Graphics g = CreateGraphics();

            string[] SeparatingStrings = { System.Environment.NewLine };
            // Empty lines are dropped, so blank lines add no height. "Sales\r\nTotal" measured as
            // 40x15 and 35x15 gives 40x30: the widest line sets the width and the heights add up.
            string[] subs = AStr.Split(SeparatingStrings, StringSplitOptions.RemoveEmptyEntries);


            for (i = 0; i < subs.Length; i++)
            {
                CalcSize = new Point(g.MeasureString(subs[i], AFont).ToSize());
                CurSize.X = Math.Max(CurSize.X, CalcSize.X);
                CurSize.Y += CalcSize.Y;
            }

            return new Size(CurSize);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetSizeHint()
        {
            // Both sizes come from the current fonts, so ActivateHint sets the fonts before
            // calling this.
            Point wh = new Point( SizeStringList(HeaderHint, FHeaderMemo.Font));
            Point wm = new Point( SizeStringList(MessageHint, FMessageMemo.Font));
            int rw = 2; // boundaries for the header text
            Width = Math.Max(wh.X, wm.X); // calculate the widest of the two strings
            // The break line shows only when both header and message have height; a product of
            // zero means one of them is empty.
            if (wh.Y * wm.Y != 0)
                FBreakLine.Height = 1;
            else
                FBreakLine.Height = 0;
            // Example: header 80x15 and message 120x30 give Width 120 and Height 49. The header
            // rectangle is (2,2)-(122,17) and the message rectangle (2,17)-(122,47). Width then
            // grows to 128, the memos to 17 and 32, and Height to 59.
            Height = wh.Y + wm.Y + (2 * rw);
            RectHeader = TCommon.RectangleLTRB(rw, rw, rw + Width, rw + wh.Y);
            RectMessage = TCommon.RectangleLTRB(rw, Height - wm.Y - rw, rw + Width, Height - rw);
            Width = Width + (4 * rw);
            HeaderMemo.Height = wh.Y + rw;
            MessageMemo.Height = wm.Y + rw;
            Height = Height + (4 * rw) + 2;

        }


        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void BreakHintStr(string AString)
        {
            // Length of the "|" separator, skipped when the message part is cut out.
            int f = 1;
            int p = AString.IndexOf("|");
            // Only a bar after the first character splits the text. "Title|Body" gives header
            // "Title" and message "Body". With no bar, or a bar at index 0, the whole text becomes
            // the header and the message keeps its earlier value.
            if (p > 0)
            {
                FHeaderHint = AString.Substring(0, p);
                FMessageHint = AString.Substring(p + f, AString.Length - p - f);
            }
            else
                FHeaderHint = AString;
        }

        /// <summary>
        /// Order matters: split the text, fill and style the boxes, size the form, then place it.
        /// ParentInternal must be set because Setting reads its visual settings.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void ActivateHint(Rectangle Rect, Point MousePos, string AHint)
        {
            BreakHintStr(AHint);
            HeaderMemo.Clear();
            MessageMemo.Clear();
            HeaderMemo.Text = HeaderHint; // hint header
            MessageMemo.Text = MessageHint; // hint body
            HeaderMemo.BackColor = Setting.HintSettings.Background;
            HeaderMemo.Font = Setting.HintSettings.Font;
            MessageMemo.BackColor = Setting.HintSettings.Background;
            MessageMemo.Font = Setting.HintSettings.Font;
            FBreakLine.BackColor = Setting.HintSettings.BorderColor;
            SetSizeHint(); // hint size
            // First places the hint away from the mouse position by the width and height of the
            // given rectangle.
            Left = MousePos.X + (Rect.Right - Rect.Left);
            Top = MousePos.Y + (Rect.Bottom - Rect.Top);
            Rect = new Rectangle(Left, Top, Width, Height);
            // Keeps the hint above the bottom of the primary screen's working area with a 2-pixel
            // margin. For example, a height of 1040, a hint height of 59 and a top of 1000 move it
            // to 979.
            if (Rect.Top + Height > Screen.PrimaryScreen.WorkingArea.Height)
            {
                Rectangle r = Screen.PrimaryScreen.WorkingArea;
                Rect.Y = r.Height - Height - 2;
            }

            // The same 2-pixel pull-back applies at the right edge, and a negative left is clamped
            // to 0.
            if (Rect.X + Width > Screen.PrimaryScreen.WorkingArea.Width)
                Rect.X = Screen.PrimaryScreen.WorkingArea.Width - Width - 2;

            if (Rect.X < 0)
                Rect.X = 0;

            Left = Rect.Left;
            Top = Rect.Top;
            Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public virtual void DeActivateHint()
        {
            // Only a visible hint is reset; clearing the message here keeps a later hint without a
            // bar from showing stale message text.
            if (Visible)
            {
                Hide();
                MessageHint = ""; 
                HeaderMemo.Clear();
                MessageMemo.Clear();
            }
        }

        /// <summary>
        /// Assigns only the coordinates that changed, so an unchanged position causes no move.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void SetPlacement(int X, int Y)
        {
            if (Left != X)
                Left = X;
            if (Top != Y)
                Top = Y;
        }

        internal TOLAPGridSettings Setting
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return ParentInternal.VisualSettings;
            }
        }

        private Rectangle RectHeader
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FRectHeader;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FRectHeader = value;
            }
        }

        private Rectangle RectMessage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FRectMessage;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FRectMessage = value;
            }
        }

        private string MessageHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FMessageHint;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FMessageHint = value;
            }
        }

        private string HeaderHint
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FHeaderHint;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FHeaderHint = value;
            }
        }

        internal RichTextBox HeaderMemo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FHeaderMemo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FHeaderMemo = value;
            }
        }

        internal RichTextBox MessageMemo
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FMessageMemo;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FMessageMemo = value;
            }
        }

        internal TInternalGrid ParentInternal
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FParentInternal;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FParentInternal = value;
            }
        }

        internal Rectangle RectOnStreen
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // The form's on-screen bounds built from its left, top, width and height.
                return TCommon.RectangleLTRB(Left, Top, Left + Width, Top + Height);
            }
        }
    }

    /// <summary>
    /// The usual hint
    /// </summary>
    internal class TgHintInternal : TgCustomHintInternal
    {
        /// <summary>
        /// Cell the hint belongs to; ActivateHint clears it, so callers set it after activating.
        /// </summary>
        private TCustomSpan FCellParent;

        /// <summary>
        /// Create
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgHintInternal(Control AOwner, TInternalGrid AGrid)
            : 
            base(AOwner,AGrid)
        {
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void ActivateHint(Rectangle Rect, Point MousePos, string AHint)
        {
            // Clearing the parent after the base call means a value assigned before ActivateHint
            // is lost.
            base.ActivateHint(Rect, MousePos, AHint);
            FCellParent = null;
        }

        /// <summary>
        /// Cell parent
        /// </summary>
        internal TCustomSpan CellParent
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FCellParent;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FCellParent = value;
            }
        }
    }

    /// <summary>
    /// Prompt that is displayed at a position close to the cursor
    /// </summary>

    internal class TgHintNearCursor : TgCustomHintInternal
    {
        /// <summary>
        /// Span type and text rectangle are stored by SetParams for this hint.
        /// </summary>
        private TSpanType FSpanType;
        private Rectangle FRectText;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgHintNearCursor(Control AOwner, TInternalGrid AGrid)
            :
            base(AOwner, AGrid)
        {
        }

        /// <summary>
        /// Unlike the base ActivateHint, this version does no text splitting, font setup or screen
        /// clamping; it places, sizes and shows the hint directly.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void ActivateHint(Point APosition, Point ASizeTextRect, string AText, TSpanType ASpanType)
        {
            SetParams(APosition, ASizeTextRect, AText, ASpanType);
            Show();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void SetParams(Point APosition, Point ASizeTextRect, string AText, TSpanType ASpanType)
        {
            SetPlacement(APosition.X, APosition.Y);
            // Adds a 4-pixel margin on each side: 100x20 text gives a 108x28 window and a text
            // rectangle of (4, 4, 100, 20).
            Width = ASizeTextRect.X + 8;
            Height = ASizeTextRect.Y + 8;
            MessageMemo.Text = AText;
            SpanType = ASpanType;
            RectText = new Rectangle(4, 4, ASizeTextRect.X, ASizeTextRect.Y);
        }

        private TSpanType SpanType
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FSpanType;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FSpanType = value;
            }
        }

        private Rectangle RectText
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FRectText;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FRectText = value;
            }
        }
    }
}
