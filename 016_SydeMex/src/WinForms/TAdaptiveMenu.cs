/*
 * A panel tied to an image icon that appears only when the cursor is over that icon. Show
 * positions it in a parent control, and Hide or ddMI_MouseUp remove it by clearing Parent.
 * TmrDelay fires once and hands over to TmrAnimation, which moves KoefImageTransparent toward 0.6
 * every 50 ms. DrawBitMap paints Image into IconRect with a fixed colour matrix.
 */
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Windows.Forms;
using SydeMex.Common;

namespace SydeMex.WinForms
{
    internal class TAdaptiveMenu 
        :TToolStripPanelBase 
    {
      public   Image Image;
      public float KoefImageTransparent
      {
          get { return FKoefImageTransparent; }
          set { FKoefImageTransparent = value; }
      }
      private float FKoefImageTransparent = 0.0f;


        private Timer FTmrDelay = new Timer();
      public Timer TmrDelay
      {
          get { return FTmrDelay; }
          set { FTmrDelay = value; }
      }

        private Timer FTmrAnimation = new Timer();
        public Timer TmrAnimation
        {
            get { return FTmrAnimation; }
            set { FTmrAnimation = value; }
        }

        private float FKoefImageTransparentOriginal = 0.6f;

        public TAdaptiveMenu(TSettings ToolTipSettings)
        {
            SetToolStrip(ToolTipSettings);
            InitTimers();
        }

        /// <summary>
        /// TmrDelay keeps the Timer's default interval here; only the animation timer gets one.
        /// </summary>
        private void InitTimers()
        {
            FTmrDelay.Tick += new EventHandler(FTmrDelay_Tick);
            FTmrAnimation.Interval = 50;
            FTmrAnimation.Tick += new EventHandler(FTmrAnimation_Tick);
        }

        private void FTmrDelay_Tick(object sender, EventArgs e)
        {
            FTmrDelay.Stop();
            FTmrAnimation.Start();
        }

        /// <summary>
        /// Each tick moves the coefficient 0.05 toward the 0.6 target and stops once it is within
        /// one step. Rising from 0.0, this takes about eleven ticks, or roughly half a second.
        /// </summary>
        private void FTmrAnimation_Tick(object sender, EventArgs e)
        {
            float fStep = 0.05f;
            if (Math.Abs(FKoefImageTransparentOriginal - FKoefImageTransparent) > fStep)
            {
                if (FKoefImageTransparentOriginal >= FKoefImageTransparent)
                    FKoefImageTransparent += fStep;
                else
                    FKoefImageTransparent -= fStep;
            }
            else
                FTmrAnimation.Stop();
        }


        internal void ddMI_MouseUp(object sender, MouseEventArgs e)
        {
            Parent = null;
        }

        Point iconLocation;

        /// <summary>
        /// Combines the location stored by the last Show call with Image's size, so Image must be
        /// set before this is read.
        /// </summary>
        public Rectangle IconRect
        {
            get { return new Rectangle(iconLocation, Image.Size); }
        }

        /// <summary>
        /// The cursor is converted to the parent's client coordinates so it can be compared with
        /// IconRect. iconLocation is stored before the empty check, so an empty point still moves
        /// IconRect to the origin without showing the panel.
        /// </summary>
        internal void Show(Point ALocation, Control AParent)
        {
            Point curLoc = AParent.PointToClient(Control.MousePosition);
            iconLocation = ALocation;
            if (ALocation == Point.Empty)
                return;
                if (IconRect.Contains(curLoc))
                {
                    Location = ALocation;
                    Parent = AParent;
                }
        }

        public void Hide()
        {
            Parent = null;
        }

        /// <summary>
        /// Matrix33 scales alpha to 10% and Matrix11 halves green, while the other entries stay
        /// identity. The whole source image is stretched into IconRect.
        /// </summary>
        public void DrawBitMap(Point loc, PaintEventArgs e)
        {
            ImageAttributes ia = new ImageAttributes();
            ColorMatrix cm = new ColorMatrix();
            cm.Matrix33 = 0.1f;
            cm.Matrix11 = 0.5f;
            ia.SetColorMatrix(cm, ColorMatrixFlag.Default, ColorAdjustType.Bitmap);

            e.Graphics.DrawImage(
                Image,
                IconRect,
                0, 0, Image.Width, Image.Height,
                GraphicsUnit.Pixel,
                ia);
        }
    }
}
