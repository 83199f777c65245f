/*
 * Indeterminate progress bar. A 10 ms timer moves the middle stop of a three-color, left-to-right
 * gradient back and forth, and repaints the control at once on each tick. OnPaint rebuilds the
 * colors from From, Center and To and draws the whole client rectangle through
 * TDrawRouting.DrawBackground. Disposal detaches the timer and releases it.
 */
using System;
using System.Windows.Forms;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.ComponentModel;

namespace SydeMex.Common
{
    [ToolboxItem(false)]
    public partial class TProgressBar : UserControl
    {
        System.Windows.Forms.Timer MyTimer;
        bool MyForward = false;
        private TSettings MyBackSettings;
        TDrawDataAdvanced MyBackParams;
       
        public TProgressBar()
        {
            InitializeComponent();

            // User painting with optimized double buffering and all painting in WM_PAINT keeps the
            // frequent full repaints from flickering.
            this.SetStyle( ControlStyles.UserPaint |  
                        ControlStyles.ResizeRedraw | 
                        ControlStyles.StandardClick | 
                        ControlStyles.Selectable | 
                        ControlStyles.AllPaintingInWmPaint | 
                        ControlStyles.OptimizedDoubleBuffer, true );

            From = Color.FromArgb(21, 146, 246);
            Center = Color.White;
            To = Color.FromArgb(98, 183, 251);

            MyBackSettings = new TSettings();
            MyBackSettings.FillType = TFillType.gtToRight;
            MyBackSettings.Gradient = new TGradientColor();
            MyBackSettings.Gradient.Colors = new Color[] { From, Center, To };
            // The center color starts at 0.1, the lower turning point of the sweep.
            MyBackSettings.Gradient.Positions = new Single[] { 0, 0.1F, 1 };
            MyBackParams = new TDrawDataAdvanced(MyBackSettings);

            MyTimer = new Timer(); 
            MyTimer.Tick += new EventHandler(OnTimer);
            MyTimer.Interval = 10;
            // DesignMode is checked again in OnTimer, which stops the timer once it reports true.
            if (!DesignMode)
                MyTimer.Start();
            MyForward = true;
            // With MyForward true, this first step moves the center from 0.1 to about 0.11 and
            // paints once.
            OnTimer(this, System.EventArgs.Empty);
            this.Disposed += new EventHandler(TProgressBar_Disposed);
        }

        void TProgressBar_Disposed(object sender, EventArgs e)
        {
            this.Disposed -= new EventHandler(TProgressBar_Disposed);
            MyTimer.Tick -= new EventHandler(OnTimer);
            MyTimer.Dispose();
            MyTimer = null;
        }

        System.Drawing.Color FFrom;
        public Color From
        {
            get { return FFrom; }
            set { FFrom = value; }
        }
        
        System.Drawing.Color FCenter;
        public Color Center
        {
            get { return FCenter; }
            set { FCenter = value; }
        }

        System.Drawing.Color FTo;
        public Color To
        {
            get { return FTo; }
            set { FTo = value; }
        }

        void OnTimer(object sender, EventArgs e)
        {
            // Even in design mode, the current tick still steps and repaints once.
            if (DesignMode) MyTimer.Stop();
            MyBackParams.Gradient.Positions[1] += MyForward ? 0.01F : -0.01F;
            if (MyBackParams.Gradient.Positions[1] < 0.1F) MyForward = true;
            // The direction is checked after each step, so the center overshoots the limits
            // slightly. Going forward from about 0.90, it reaches about 0.91 and then turns back;
            // at the low end it turns near 0.09.
            if (MyBackParams.Gradient.Positions[1] > 0.9F) MyForward = false;
            this.Invalidate();
            // Refresh paints at once and does not wait for the message queue.
            this.Refresh();
        }

        protected override void OnPaint(PaintEventArgs e)
        {
            // The colors are read again on every paint, so a change to From, Center or To shows on
            // the next tick.
            MyBackParams.Gradient.Colors = new Color[] { From, Center, To };
            MyBackParams.Rect = new Rectangle(0, 0, this.Width, this.Height);
            TDrawRouting.DrawBackground(e.Graphics, MyBackParams);
        }
    }
}
