/*
 * Shows a two-part hint window next to the mouse. A hint string is split at its first "|" into a
 * header and a message, and each part goes into its own read-only RichTextBox, with a thin panel
 * between them. ActivateHint runs the steps in order: split the text, fill the boxes, apply
 * colours and font from the parent grid's settings, size the form from the measured text, clamp
 * the position to the primary screen's working area, then show the form. DeActivateHint hides the
 * window and clears it. Disposing the form drops its reference to the parent grid.
 */
using System;
using SydeMex.Common;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.WinForms.Grid;
namespace SydeMex.WinForms.Grid
{
    internal abstract class TgCustomHintInternal : Form
    {
        /// <summary>
        /// Set by SetSizeHint in form pixel coordinates; the example in SetSizeHint shows how they
        /// are derived.
        /// </summary>
        private Rectangle FMessageRect;
        private Rectangle FHeaderRect;
        /// <summary>
        /// Message and header texts of the current hint as split by BreakHintStr; the message is
        /// reset to empty by DeActivateHint.
        /// </summary>
        private string FMessageHintStr;
        private string FHeaderHintStr;
        private RichTextBox FHeaderMemo;
        private RichTextBox FMessageMemo;
        private Panel FSplitter;
        /// <summary>
        /// Grid whose VisualSettings supply colours and font through Setting; it must be assigned
        /// before ActivateHint and is cleared on disposal.
        /// </summary>
        private TInternalGrid FParentInternal;
        private ContextMenu FContextMenu;

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TgCustomHintInternal() { { 
            // Docking works from the last-added control backwards, so the header ends up on top,
            // the splitter under it, and the message box fills the rest.
            FMessageMemo = new RichTextBox();
            FMessageMemo.Parent = this;
            FMessageMemo.Dock = DockStyle.Fill;
            FMessageMemo.ReadOnly = true;
            FMessageMemo.BorderStyle = BorderStyle.FixedSingle;
            FMessageMemo.Height = 1;
            FSplitter = new Panel();
            FSplitter.Parent = this;
            // One-pixel divider between the two parts; SetSizeHint collapses it to zero height
            // when either part has no text.
            FSplitter.Height = 1;
            FSplitter.Dock = DockStyle.Top;
            FHeaderMemo = new RichTextBox();
            FHeaderMemo.Parent = this;
            FHeaderMemo.Dock = DockStyle.Top;
            FHeaderMemo.ReadOnly = true;
            FHeaderMemo.BorderStyle = BorderStyle.FixedSingle;
            FContextMenu = new ContextMenu();
            // Releases the parent grid reference so a disposed hint no longer holds the grid.
            this.Disposed += OnHintDisposed;
          }
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void OnHintDisposed (object sender, EventArgs e) { 
            FParentInternal = null;
        }

        /// <summary>
        /// Returns the widest line and the summed line heights of AStr in AFont, or 0x0 for null.
        /// For example, lines measuring 40x15 and 60x15 give 60x30.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Size SizeStringList (string AStr, System.Drawing.Font AFont) { 
            if (AStr == null) { 
                return new Size(0, 0);
            }
            int i;
            // Blank lines are dropped, so they add no height; text made only of line breaks
            // measures 0x0.
            string[] s = AStr.Split(new string [1] {Environment.NewLine}, StringSplitOptions.RemoveEmptyEntries);
            Point r;
            r = new Point();
            Point e;
            e = new Point();
            Graphics graph = this.CreateGraphics();
            for ( i = 0; i < s.Length; i++)  { 
                // ToSize truncates the fractional pixels, so each line can come out up to one
                // pixel smaller than its measured size.
                e = new Point(graph.MeasureString(s[i], AFont).ToSize());
                r.X = Math.Max(r.X, e.X);
                r.Y += e.Y;
             }
            return new Size(r);
        }

        /// <summary>
        /// Sizes the form to its text. Example: a header of 80x15 and a message of 120x30 give a
        /// width of 120 and a height of 15+30+4=49. The message rectangle's top is 49-30-2=17. The
        /// final form is 128 wide, the memos are 17 and 32 high, and the form height becomes 59.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public void SetSizeHint () { { 
            Point H = new Point(SizeStringList(GetHeaderHintStr(), FHeaderMemo.Font));
            Point M = new Point(SizeStringList(GetMessageHintStr(), FMessageMemo.Font));
            int bwidth = 2;
            this.Width = Math.Max(H.X, M.X);
            // The product is zero when either part measured zero lines, which hides the divider.
            if (H.Y * M.Y != 0)  { 
                FSplitter.Height = 1;
             }
            else  { 
                FSplitter.Height = 0;
             }
            this.Height = H.Y + M.Y + 2 * bwidth;
            SetHeaderRect(TCommon.RectangleLTRB(bwidth, bwidth, bwidth + this.Width, bwidth + H.Y));
            SetMessageRect(TCommon.RectangleLTRB(bwidth, this.Height - M.Y - bwidth, bwidth + this.Width, this.Height - bwidth));
            // Padding is added only after both rectangles are computed, so the rectangles use the
            // unpadded text width.
            this.Width = this.Width + 4 * bwidth;
            this.HeaderMemo.Height = H.Y + bwidth;
            this.MessageMemo.Height = M.Y + bwidth;
            this.Height += 4 * bwidth + 2;
         }
        }

        /// <summary>
        /// A "|" at index 0 is not a separator, because the check needs vBreak &gt; 0, so the whole
        /// string becomes the header. With no separator only the header is assigned and the message
        /// keeps its current value. AString must not be null, or IndexOf throws.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void BreakHintStr (string AString) { 
            int up = 1;
            int vBreak = AString.IndexOf("|");
            if (vBreak > 0)
            { 
                // Header stops at the "|"; for "Ab|cd" the header is "Ab" and the message "cd".
                FHeaderHintStr = AString.Substring(0, vBreak);
                FMessageHintStr = AString.Substring(vBreak + up, AString.Length - vBreak - up);
                return;
             }
            FHeaderHintStr = AString;
        }

        /// <summary>
        /// Setting is read here, so ParentInternal must be set first. The Rect argument only
        /// supplies an offset from the mouse and is then reused as the working window bounds.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void ActivateHint (Rectangle Rect, Point MousePos, string AHint) { 
            BreakHintStr(AHint);
            HeaderMemo.Clear();
            MessageMemo.Clear();
            HeaderMemo.Text = GetHeaderHintStr();
            MessageMemo.Text = GetMessageHintStr();
            HeaderMemo.BackColor = Setting.HintSettings.Background;
            HeaderMemo.Font = Setting.HintSettings.Font;
            MessageMemo.BackColor = Setting.HintSettings.Background;
            MessageMemo.Font = Setting.HintSettings.Font;
            FSplitter.BackColor = Setting.HintSettings.BorderColor;
            // Sizing must come before placement, because the screen clamps below use the new Width
            // and Height.
            SetSizeHint();
            // The window is shifted from the mouse by the width and height of Rect. For example, a
            // mouse at (500,300) and a 16x16 Rect give a position of (516,316).
            this.Left = MousePos.X + (Rect.Right - Rect.Left);
            this.Top = MousePos.Y + (Rect.Bottom - Rect.Top);
            Rect = new Rectangle(Left, Top, Width, Height);
            // Example: with a working area 768 high and a form 59 high, a Top of 740 overflows, so
            // Y becomes 768-59-2=707. Only the right edge and a negative X are clamped
            // horizontally; the top edge is not clamped.
            if (Rect.Top + Height > Screen.PrimaryScreen.WorkingArea.Height)
            { 
                Rect.Y = Screen.PrimaryScreen.WorkingArea.Height - Height - 2;
             }
            if (Rect.X + Width > Screen.PrimaryScreen.WorkingArea.Width)
            { 
                Rect.X = Screen.PrimaryScreen.WorkingArea.Width - Width - 2;
             }
            if (Rect.X < 0)
            { 
                Rect.X = 0;
             }
            // Left and Top were already set above; this applies the clamped values, writing each
            // one only if it changed.
            SetPlacement(Rect.Left, Rect.Top);
            this.Show();
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void DeActivateHint () { 
            if (Visible)
            { 
                Hide();
                SetMessageHintStr("");
                this.HeaderMemo.Clear();
                this.MessageMemo.Clear();
             }
        }

        /// <summary>
        /// Each coordinate is written only when it differs, which avoids a move when the position
        /// is already right.
        /// </summary>
        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal void SetPlacement (int X, int Y) { { 
            if (Left != X)
            { 
                Left = X;
             }
            if (Top != Y)
            { 
                Top = Y;
             }
         }
        }

        /// <summary>
        /// Throws when ParentInternal is null, which includes after disposal.
        /// </summary>
        internal IOLAPGridSettings Setting { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                {
                return ParentInternal.VisualSettings;
              }
            }
         }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Rectangle GetHeaderRect () {
            return FHeaderRect;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetHeaderRect (Rectangle value) {
            FHeaderRect = value;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Rectangle GetMessageRect () {
            return FMessageRect;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetMessageRect (Rectangle value) {
            FMessageRect = value;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetMessageHintStr () {
            return FMessageHintStr;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetMessageHintStr (string value) {
            FMessageHintStr = value;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string GetHeaderHintStr () {
            return FHeaderHintStr;
        }

        [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void SetHeaderHintStr (string value) {
            FHeaderHintStr = value;
        }

        internal RichTextBox HeaderMemo { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                {
                return FHeaderMemo;
              }
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                {
                FHeaderMemo = value;
              }
            }

        }

        internal RichTextBox MessageMemo { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                {
                return FMessageMemo;
              }
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                {
                FMessageMemo = value;
              }
            }

        }
        internal TInternalGrid ParentInternal { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                {
                return FParentInternal;
              }
            }
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set {
                {
                FParentInternal = value;
              }
            }
         }
        /// <summary>
        /// Bounds of the window in screen coordinates, taken from Left, Top, Width and Height.
        /// </summary>
        internal Rectangle RectOnStreen { 
            [System.Runtime.CompilerServices.MethodImplAttribute(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get {
                {
                return TCommon.RectangleLTRB(Left, Top, Left + Width, Top + Height);
              }
            }
         }
    }
}
