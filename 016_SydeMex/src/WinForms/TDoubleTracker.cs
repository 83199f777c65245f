/*
 * A two-handle range slider: it paints a track and two handles and converts between pixel x and
 * value through TrackRect, XOf and ValueAt. A left press stores the nearer handle in fDragged,
 * each move drags that handle through MoveHandle, and release clears fDragged and raises
 * SliderChangeFinished. Every change to Value1 or Value2 goes through SetValue, which repaints and
 * raises ValueChanged only when the value really differs.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    /// <summary>
    /// A track bar with two handles that choose a range, Value1 to Value2, of the whole numbers
    /// from MinimumValue to MaximumValue. The track is drawn with LineSettings and the handles
    /// with SliderSettings. ValueChanged follows each move of a handle; SliderChangeFinished
    /// follows the release of the mouse.
    /// </summary>
    [ToolboxItem(false)]
    public class TDoubleTracker : Control
    {
        public delegate void ValueChangedEventDelegate(object sender, DoubleTrackerValueChangedEventArgs e);

        /// <summary>
        /// The track is inset by half a handle on each side, so a handle centred on either end of
        /// the range stays inside the control.
        /// </summary>
        private const int HandleWidth = 8;
        private int fMinimumValue;
        private int fMaximumValue = 100;
        private int fValue1;
        private int fValue2 = 100;
        /// <summary>
        /// 0 means no drag, 1 means Value1's handle and 2 means Value2's handle; it is set on mouse
        /// down and reset to 0 on mouse up.
        /// </summary>
        private int fDragged;

        public event ValueChangedEventDelegate ValueChanged;

        public event EventHandler SliderChangeFinished;

        public TDoubleTracker()
        {
            // ResizeRedraw is needed because the track width, and with it every handle position,
            // follows Width.
            SetStyle(ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer | ControlStyles.ResizeRedraw | ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor, true);
            Height = 20;
        }

        internal TSettings SliderSettings { get; set; }

        internal TSettings LineSettings { get; set; }

        public int MinimumValue
        {
            get { return fMinimumValue; }
            set { fMinimumValue = value; Invalidate(); }
        }

        public int MaximumValue
        {
            get { return fMaximumValue; }
            set { fMaximumValue = value; Invalidate(); }
        }

        public int Value1
        {
            get { return fValue1; }
            set { SetValue(ref fValue1, value); }
        }

        public int Value2
        {
            get { return fValue2; }
            set { SetValue(ref fValue2, value); }
        }

        /// <summary>
        /// Both values share this setter; assigning the current value returns early, with no
        /// repaint and no event. The event arguments carry no data, so handlers read Value1 and
        /// Value2 themselves.
        /// </summary>
        private void SetValue(ref int AField, int AValue)
        {
            if (AField == AValue) return;
            AField = AValue;
            Invalidate();
            ValueChanged?.Invoke(this, new DoubleTrackerValueChangedEventArgs());
        }

        private Rectangle TrackRect
        {
            // The track is 4 px high and centred vertically; with Width 200 it starts at X 4 and
            // is 191 wide. Math.Max keeps the width at least 1, so ValueAt never divides by zero.
            get { return new Rectangle(HandleWidth / 2, Height / 2 - 2, Math.Max(1, Width - HandleWidth - 1), 4); }
        }

        private int XOf(int AValue)
        {
            // Doubles keep MaximumValue minus MinimumValue from overflowing; an empty or inverted
            // range puts every value at the left end. Example: range 0..100, track X 4, width 191,
            // value 50 gives part 0.5, so 4 + Math.Round(95.5) = 100.
            double range = (double)fMaximumValue - fMinimumValue;
            double part = range <= 0 ? 0 : ((double)AValue - fMinimumValue) / range;
            return TrackRect.X + (int)Math.Round(part * TrackRect.Width);
        }

        private int ValueAt(int X)
        {
            // This is the inverse of XOf, and part is clamped to 0..1, so a pointer beyond either
            // end gives MinimumValue or MaximumValue. Example: X 100 on the track above gives
            // 96/191 ≈ 0.503, which rounds to 50.
            double part = Math.Max(0, Math.Min(1, (double)(X - TrackRect.X) / TrackRect.Width));
            return (int)Math.Round(fMinimumValue + part * ((double)fMaximumValue - fMinimumValue));
        }

        private Rectangle HandleRect(int AValue)
        {
            return new Rectangle(XOf(AValue) - HandleWidth / 2, 1, HandleWidth, Height - 3);
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            base.OnPaint(e);
            // The track is drawn first so both handles lie on top of it; Value2's handle is drawn
            // last and covers Value1's where they overlap.
            Draw(e.Graphics, LineSettings, TrackRect);
            Draw(e.Graphics, SliderSettings, HandleRect(fValue1));
            Draw(e.Graphics, SliderSettings, HandleRect(fValue2));
        }

        private void Draw(Graphics g, TSettings ASettings, Rectangle ARect)
        {
            if (ASettings != null)
            {
                TDrawRouting.DrawBackground(g, new TDrawData(ASettings) { Rect = ARect });
            }
            else
            {
                // Without settings, system colours are used, and the fill is lighter while the
                // control is disabled.
                g.FillRectangle(Enabled ? SystemBrushes.ControlDark : SystemBrushes.ControlLight, ARect);
                g.DrawRectangle(SystemPens.ControlDarkDark, ARect);
            }
        }

        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            if (!Enabled || e.Button != MouseButtons.Left) return;
            // The nearer handle is taken; of two handles at one place, the one that can move
            // toward the pointer.
            int d1 = Math.Abs(e.X - XOf(fValue1)), d2 = Math.Abs(e.X - XOf(fValue2));
            // Example: both handles at x 100 and a press at x 90 gives equal distances, and 90 <
            // 100, so handle 1 is taken and can move left. A press at 110 takes handle 2.
            fDragged = d1 < d2 || (d1 == d2 && e.X < XOf(fValue1)) ? 1 : 2;
            // The handle jumps to the pointer on the press itself, so a plain click moves it.
            MoveHandle(e.X);
        }

        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
            if (fDragged != 0) MoveHandle(e.X);
        }

        protected override void OnMouseUp(MouseEventArgs e)
        {
            base.OnMouseUp(e);
            // A release that did not start a drag (disabled control or another button) raises
            // nothing.
            if (fDragged == 0) return;
            fDragged = 0;
            SliderChangeFinished?.Invoke(this, EventArgs.Empty);
        }

        private void MoveHandle(int X)
        {
            // A handle cannot pass the other one. Example: with Value2 at 40, dragging handle 1 to
            // the value 60 sets Value1 to 40.
            int v = ValueAt(X);
            if (fDragged == 1)
                Value1 = Math.Min(v, fValue2);
            else
                Value2 = Math.Max(v, fValue1);
        }
    }
}
