/*
 * A resizable zoom rectangle anchored at fLocation inside a host control. The mouse position
 * chooses a resize mode by hitting thin edge strips or square handles, and GetCursor maps that
 * mode to a cursor. SetNewSize resizes only when the mode combines a resize flag with mdCapture,
 * or is mdResizeXY alone. The new size is clamped between fMinSize and the active space, and the
 * control is invalidated. The minimum and normal sizes come from ratios passed to SetMinSize and
 * SetNormSize.
 */
using System;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using System.Drawing.Drawing2D;
using SydeMex.Common;

namespace SydeMex.WinForms.GridChart
{
    /// <summary>
    /// Внутренний класс, управляющий отображением и изменением размера элемента управления <see cref="TChartZoomPanel"/>
    /// </summary>
    internal class rsZoomFrame
    {
        [Flags]
        internal enum ZoomMode
        {
            mdUsual = 0x01,
            /// <summary>
            /// mdResize has the same value as mdResizeXY.
            /// </summary>
            mdResize = 0x2 | 0x4,

            mdResizeX = 0x02,
            mdResizeY = 0x04,
            mdResizeXY = mdResizeX | mdResizeY,

            mdCapture = 0x08,
        }



        /// <summary>
        /// Активное пространство</summary>
        /// <value>Возвращает активное пространство</value>
        public Rectangle ActiveSpace
        {
            get { return fActiveSpace; }
            // The space starts at fLocation. It is shrunk by that offset and by one handle size so
            // the handles stay inside the control. Only the size of the given rectangle is used.
            // For example, a 200×100 control with location (10,5) and handle 6 gives
            // (10,5,184,89).
            set { fActiveSpace = new Rectangle(fLocation.X, fLocation.Y, value.Width - fLocation.X - fHandler, value.Height - fLocation.Y - fHandler); }
        }

        /// <summary>
        /// Активная часть окна</summary>
        /// <value>Возвращает активную часть окна</value>
        public SizeF Size
        {
            get { return fSize; }
            set
            {
                PointF newPoint = new PointF(value.Width, value.Height);
                // Width and height are clamped through TCommon.Restrict, between the minimum size
                // and the active space dimensions, before the control repaints.
                TCommon.Restrict(ref newPoint, fMinSize.Width, fMinSize.Height, fActiveSpace.Width, fActiveSpace.Height);
                fSize = new SizeF(newPoint.X, newPoint.Y);
                fWinControl.Invalidate();
            }
        }

        public bool Capture
        {
            // Any mode other than exactly mdUsual counts as captured, including a resize mode
            // without the capture flag.
            get { return fMode != ZoomMode.mdUsual; }
            set
            {
                if (value)
                    fMode |= ZoomMode.mdCapture;
                else
                    fMode &= ~ZoomMode.mdCapture;
            }
        }

        public Size NormalSize 
        {
            get
            {
                return fNormSize;
            }
        }

        public Rectangle MinRect
        {
            get
            {
                return new Rectangle(fLocation, fMinSize);
            }
        }

        public Rectangle NormalRect
        {
            get { return new Rectangle(fLocation, fNormSize); }
        }

        public Size MinSize
        {
            get
            {
                return fMinSize;
            }
        }

        public Point Location
        {
            get { return fLocation; }
            set { fLocation = value; }
        }

        /// <summary>
        /// Прямоугольник зума</summary>
        /// <value>Возвращает pекущую позицию и размеры прямоугольника зума</value>
        public Rectangle MainRect
        {
            get { return new Rectangle(fLocation, new Size((int)Size.Width, (int)Size.Height)); }
        }

        /// <summary>
        /// Горизонтальная точка для чувствительной зоны</summary>
        /// <value>Возвращает горизонтальную точку для чувствительной зоны</value>
        public Point[] SensHorLine
        {
            get { return new Point[]{new Point(MainRect.Left, MainRect.Bottom), new Point(fActiveSpace.Right, MainRect.Bottom)}; }
        }

        /// <summary>
        /// Вертикальная точка для чувствительной зоны</summary>
        /// <value>Возвращает вертикальную точку для чувствительной зоны</value>
        public Point[] SensVertLine
        {
            get { return new Point[]{new Point(MainRect.Right, MainRect.Top), new Point(MainRect.Right, fActiveSpace.Bottom)}; }
        }

        public RectangleF SensX
        {
            // SensX, SensY and SensXY are thin strips 4 px wide along the right and bottom edges,
            // plus an 8×8 corner square.
            get { return new RectangleF(fLocation.X + fSize.Width - 2, fLocation.Y - 2, 2 * 2, fSize.Height - 2); }
        }

        public RectangleF SensY
        {
            get { return new RectangleF(fLocation.X - 2, fLocation.Y + fSize.Height - 2, fSize.Width - 2, 2 * 2); }
        }

        public RectangleF SensXY
        {
            get { return new RectangleF(fLocation.X + fSize.Width - 2 * 2, fLocation.Y + fSize.Height - 2 * 2, 4 * 2, 4 * 2); }
        }

        public RectangleF RectSensX
        {
            // These handles are fHandler-sized squares centred on the right midpoint, the bottom
            // midpoint and the corner.
            get { return new RectangleF(fLocation.X + fSize.Width - fHandler / 2, fLocation.Y + fSize.Height / 2 - fHandler / 2, fHandler, fHandler); }
        }

        public RectangleF RectSensY
        {
            get { return new RectangleF(fLocation.X + fSize.Width / 2 - fHandler / 2, fLocation.Y + fSize.Height - fHandler / 2, fHandler, fHandler); }
        }

        public RectangleF RectSensXY
        {
            get { return new RectangleF(fLocation.X + fSize.Width - fHandler / 2, fLocation.Y + fSize.Height - fHandler / 2, fHandler, fHandler); }
        }

        private Rectangle fActiveSpace;
        private int fFrame = 2;
        /// <summary>
        /// The handle size is at least 6 and at least twice the largest left or right marker
        /// radius.
        /// </summary>
        private int fHandler = 6;
        private Control fWinControl;
        private TChartZoomPanel fChartZoomPanel;

        private SizeF fSize;
        private Size fNormSize;
        private Size fMinSize;
        private Point fLocation;
        private ZoomMode fMode;


        public rsZoomFrame(Point ALocation, Control AControl, TChartZoomPanel APanel)
        {
            fWinControl = AControl;
            fLocation = ALocation;
            fMode = ZoomMode.mdUsual;

            TRadiuses rr = APanel.Grid.OLAPControlSettings.ZoomMarker.Radiuses;
            fHandler = Math.Max(fHandler, rr.MaxLeft * 2);
            fHandler = Math.Max(fHandler, rr.MaxRight * 2);
            // Location and handle size must be set before this line, because the ActiveSpace
            // setter reads both.
            ActiveSpace = new Rectangle(fWinControl.Location, fWinControl.Size);
        }

        internal ZoomMode Mode
        {
            get { return fMode; }
            set { fMode = value; }
        }

        public void RefreshMode(Point mousePoint)
        {
            // The corner is tested first, so it wins where its zone overlaps an edge strip.
            if (SensXY.Contains(mousePoint) || RectSensXY.Contains(mousePoint))
            {
                fMode = ZoomMode.mdResizeXY;
            }
            else
                if (SensX.Contains(mousePoint) || RectSensX.Contains(mousePoint))
                {
                    fMode = ZoomMode.mdResizeX;
                }
                else
                    if (SensY.Contains(mousePoint) || RectSensY.Contains(mousePoint))
                    {
                        fMode = ZoomMode.mdResizeY;
                    }
                    else
                        fMode = ZoomMode.mdUsual;
        }

        public void SetMinSize(double AMinX, double AMinY, double AMaxX, double AMaxY, Size ASize)
        {
            // Each minimum is the ratio of minimum to maximum, scaled by the given size. For
            // example, min 1, max 4 and width 400 give 100. A zero maximum makes Convert.ToInt32
            // throw OverflowException.
            fMinSize = new Size(Convert.ToInt32(AMinX / AMaxX * ASize.Width), Convert.ToInt32(AMinY / AMaxY * ASize.Height));
        }
        public void SetNormSize(double AMaxX, double AMaxY, Size ASize)
        {
            // The normal size is the share 1/max of the given size. For example, max 4 and height
            // 200 give 50.
            fNormSize = new Size(Convert.ToInt32(1.0 / AMaxX * ASize.Width), Convert.ToInt32(1.0 / AMaxY * ASize.Height));
        }

        public Cursor GetCursor()
        {
            switch (Mode)
            {
                case ZoomMode.mdResizeX:
                    return Cursors.SizeWE;
                case ZoomMode.mdResizeY:
                    return Cursors.SizeNS;
                case ZoomMode.mdResizeXY:
                    return Cursors.SizeNWSE;
                default:
                    return Cursors.Default;
            }
        }

        public void SetNewSize(Point AMousePoint, SizeF AZoomSize)
        {
            // Making the point relative to the frame origin turns it directly into the new width
            // and height. Along an axis that is not being resized, the size is taken from
            // AZoomSize.
            AMousePoint.Offset(-fLocation.X, -fLocation.Y);
            switch (Mode)
            {
                case ZoomMode.mdResizeX | ZoomMode.mdCapture:
                    Size = new SizeF(AMousePoint.X, AZoomSize.Height);
                    break;

                case ZoomMode.mdResizeY | ZoomMode.mdCapture:
                    Size = new SizeF(AZoomSize.Width, AMousePoint.Y);
                    break;

                case ZoomMode.mdResizeX | ZoomMode.mdResizeY | ZoomMode.mdCapture:
                case ZoomMode.mdResizeXY:
                    Size = new SizeF(AMousePoint.X, AMousePoint.Y);
                    break;
            }
        }


    }
}
