/*
 * Implements a vertical slider drawn on a transparent panel that fills the control. A fraction
 * from 0 to 1 in Value maps to a Y position between the top and bottom margins, and a Tracker
 * holds the arrow-shaped marker polygon at that spot. Dragging on the marker sets the value
 * straight from the mouse Y. Pressing elsewhere starts a timer that steps the value toward the
 * pressed Y until the button is released or the pointer leaves. Tracker rebuilds its polygon
 * whenever its location is set, so hit tests and painting share the same points.
 */
namespace SydeMex.WinForms
{
    using System.Drawing;
    using System;
    using System.Drawing.Drawing2D;
    using System.Windows.Forms;
    using System.ComponentModel;
    using SydeMex.Common;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Vertical track selector
    /// </summary>
    class rsTrackVertical : UserControl
    {
        private bool isDown;
        private Point ptLast;
        /// <summary>
        /// Target point for the timer; only its Y is compared with the marker.
        /// </summary>
        private Point ptClick;
        private float _value = 0.5f;
        private System.Drawing.Color _color1 = System.Drawing.Color.FromArgb(100, System.Drawing.Color.SkyBlue);
        private System.Drawing.Color _color2 = System.Drawing.Color.SkyBlue;
        /// <summary>
        /// Marker of 16 by 10 pixels; its location is replaced from the value, so the initial point
        /// does not matter.
        /// </summary>
        private Tracker tracker = new Tracker(new Size(16, 10), new Point(0, 0));
        /// <summary>
        /// Inset applied at both the top and the bottom end of the track.
        /// </summary>
        private int _marginTop = 8;
        private System.ComponentModel.IContainer components;
        private TPanelTransparent tappnlTracker;
        private Timer tmClick;
        private Color _colorLine = Color.DarkGray;


        /// <summary>
        /// The value of the trackbar
        /// </summary>
        public float Value
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _value;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Values outside 0..1 are dropped without error, and NaN fails both tests, so an
                // off-track drag or a step past an end leaves the value unchanged.
                if ((value >= 0) && (value <= 1))
                {
                    _value = value;
                    // The marker moves here rather than at paint time, so GetRectangle hit tests
                    // see the new position at once.
                    tracker.Locate = GetLocationTracker(value);
                }
            }
        }
        /// <summary>
        /// The line of the trackbar
        /// </summary>
        public Color ColorLine
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _colorLine;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _colorLine = value;
            }
        }
        // Consruct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public rsTrackVertical()
        {
            InitializeComponent();
        }

        // Methods

        /// <summary>
        /// Location of the tracker
        /// </summary>
        /// <param name="value">Position in %</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Point GetLocationTracker(float value)
        {
            // Linear map onto the track between the margins, centred horizontally; with a 150×150
            // control and margin 8, value 0.5 gives Y = 8 + 0.5 × 134 = 75, so (75, 75).
            return new Point(Width / 2, Convert.ToInt32(_marginTop + value * (Height - 2 * _marginTop)));
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tappnlTracker_MouseMove(object sender, MouseEventArgs e)
        {
            // Set on every move over the panel, button or not, so the paint handler shows the
            // highlight while hovering.
            isDown = true;
            if (e.Button == MouseButtons.Left)
            {
                if (tracker.GetRectangle().Contains(e.Location))
                {
                    // Inverse of GetLocationTracker: Y 42 on a 150-high control gives (42 − 8) /
                    // 134 ≈ 0.254.
                    Value = (e.Y - _marginTop) / (Height - 2f * _marginTop);
                }
                else { ptClick = e.Location; }
            }
            Invalidate();
        }

        // Events
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tappnlTracker_Paint(object sender, PaintEventArgs e)
        {
            Graphics gr = e.Graphics;
            // Брусок
            Point[] pts = new Point[] { 
                new Point( Width / 2+_marginTop/2, _marginTop),                  
                new Point( Width / 2, _marginTop),                                  
                new Point( Width / 2, Height -_marginTop) };


            // The track is a short tick at the top margin, then a line down to the bottom margin,
            // drawn before the marker so the marker covers it.
            gr.DrawLines(Pens.DarkGray, pts);
            gr.FillPolygon(new SolidBrush(tracker.Background), tracker.Points);
            gr.DrawPolygon(new Pen(tracker.BorderColor), tracker.Points);

            // Drawn last so it lies over the marker: a solid outline, then a translucent fill
            // (alpha 100) over the whole panel.
            if (isDown)
            {
                Rectangle rct = new Rectangle(0, 0, tappnlTracker.Width - 1, tappnlTracker.Height - 1);
                gr.DrawRectangle(new Pen(_color2), rct);
                gr.FillRectangle(new SolidBrush(_color1), rct);
            }
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tappnlTracker_Resize(object sender, EventArgs e)
        {
            // The panel fills the control, so this follows the control's size; the marker is
            // placed again from the stored fraction to keep its relative position.
            if (tracker != null) { tracker.Locate = GetLocationTracker(_value); };
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tappnlTracker_MouseLeave(object sender, EventArgs e)
        {
            // Leaving ends the highlight and stops stepping even if the button is still held.
            isDown = false;
            Invalidate();
            tmClick.Enabled = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tappnlTracker_MouseDown(object sender, MouseEventArgs e)
        {
            // A press off the marker targets the pressed Y in the marker's own column and starts
            // the timer; a press on it leaves dragging to MouseMove.
            if (!tracker.GetRectangle().Contains(e.Location))
            {
                ptClick = new Point(tracker.Locate.X, e.Y);
                tmClick.Enabled = true;
            }
            rsTrackVertical_MouseClick(this, e);
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tappnlTracker_MouseUp(object sender, MouseEventArgs e)
        {
            tmClick.Enabled = false;
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void tmClick_Tick(object sender, EventArgs e)
        {
            // Steps a hundredth of the range toward the target, up when the marker is below it and
            // down when above; within 1 pixel neither test passes. On a 150-high control each step
            // is about 1.34 pixels.
            if (tracker.Locate.Y - ptClick.Y >= 1) { Value -= 0.01f; }
            if (ptClick.Y - tracker.Locate.Y >= 1) { Value += 0.01f; }
            Invalidate();
        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void rsTrackVertical_MouseClick(object sender, MouseEventArgs e)
        {

        }
        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null)) components.Dispose();
            base.Dispose(disposing);
        }
        /// <summary>
        /// Инициализация элементов окна.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.tmClick = new System.Windows.Forms.Timer(this.components);
            this.tappnlTracker = new SydeMex.Common.TPanelTransparent();
            this.SuspendLayout();
            // 
            // tmClick
            // 
            this.tmClick.Tick += new System.EventHandler(this.tmClick_Tick);
            // 
            // tappnlTracker
            // 
            this.tappnlTracker.BackColor = System.Drawing.Color.Transparent;
            this.tappnlTracker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tappnlTracker.Location = new System.Drawing.Point(0, 0);
            this.tappnlTracker.Name = "tappnlTracker";
            this.tappnlTracker.Size = new System.Drawing.Size(150, 150);
            this.tappnlTracker.TabIndex = 0;
            this.tappnlTracker.MouseLeave += new System.EventHandler(this.tappnlTracker_MouseLeave);
            this.tappnlTracker.MouseDown += new MouseEventHandler(this.tappnlTracker_MouseDown);
            this.tappnlTracker.MouseMove += new System.Windows.Forms.MouseEventHandler(this.tappnlTracker_MouseMove);
            this.tappnlTracker.Resize += new System.EventHandler(this.tappnlTracker_Resize);
            this.tappnlTracker.Paint += new PaintEventHandler(this.tappnlTracker_Paint);
            this.tappnlTracker.MouseUp += new MouseEventHandler(this.tappnlTracker_MouseUp);
            // 
            // rsTrackVertical
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tappnlTracker);
            this.Name = "rsTrackVertical";
            this.MouseClick += new MouseEventHandler(this.rsTrackVertical_MouseClick);
            this.ResumeLayout(false);

        }
    }

    /// <summary>
    /// Track for <see cref="rsTrackVertical"/>
    /// </summary>
    public class Tracker
    {
        private System.Drawing.Color _back = Color.SkyBlue;
        private System.Drawing.Color _border = Color.Blue;
        /// <summary>
        /// Five vertices of a right-pointing arrow, recomputed from the location and size.
        /// </summary>
        private System.Drawing.Point[] _points;
        private System.Drawing.Point _locate;
        private Size _size;


        /// <summary>
        ///  Color background
        /// </summary>
        public System.Drawing.Color Background
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _back;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _back = value;
            }
        }
        /// <summary>
        /// Color border
        /// </summary>
        public System.Drawing.Color BorderColor
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _border;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _border = value;
            }
        }
        /// <summary>
        /// Get array points
        /// </summary>
        public Point[] Points
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _points;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _points = value;
            }
        }
        /// <summary>
        /// Location
        /// </summary>
        public Point Locate
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _locate;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _locate = value;
                // Rebuilding here keeps Points and GetRectangle in step with the location; a
                // polygon assigned through Points is replaced on the next move.
                GetPoints();
            }
        }
        // Construct
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Tracker(Size ASize, Point ALocate)
        {
            _size = ASize;
            _locate = ALocate;
            GetPoints();
        }

        // Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        private Point[] GetPoints()
        {
            // Integer halves and quarters of the size: the 16×10 marker at (75, 75) gives (67,
            // 70), (79, 70), (83, 75), (79, 80), (67, 80), a flat left end with its tip on the
            // right.
            return _points =
                        new Point[] { new Point( Locate.X - _size.Width/2, Locate.Y -_size.Height/2 ),
                                   new Point( Locate.X + _size.Width/4, Locate.Y -_size.Height/2 ),
                                   new Point( Locate.X + _size.Width/2, Locate.Y ),
                                   new Point( Locate.X + _size.Width/4, Locate.Y +_size.Height/2 ),
                                   new Point( Locate.X - _size.Width/2, Locate.Y +_size.Height/2 ),
                                    };
        }
        /// <summary>
        /// Bounding rectangle of the track
        /// </summary> 
        [MethodImpl(MethodImplOptions.NoInlining)]
        public Rectangle GetRectangle()
        {
            // For the example points the path bounds span (67, 70) to (83, 80) before TCommon
            // converts them to a Rectangle.
            GraphicsPath gr = new GraphicsPath();
            gr.AddPolygon(_points);
            return TCommon.ToRectangle(gr.GetBounds());
        }
    }
}
