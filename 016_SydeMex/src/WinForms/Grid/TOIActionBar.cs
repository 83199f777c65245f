/*
 * Conditional action that draws a horizontal bar whose length follows the action's part, either on
 * a GDI+ surface or as a rectangle element on a PDF page. Both Draw methods ask the option's
 * convert handler for draw settings and an updated part. With no handler they use the stored part
 * and fill from the option's colours. Two slots of minimum and maximum cell sizes are kept, and
 * UseinOLAPGrid picks the slot that MaxCell, MinCell and the width override read.
 */
using System;
using System.Drawing;
using SydeMex.Common;
using System.Drawing.Drawing2D;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    class TOIActionBar: TOIAction<Color>, IOIDrawAble
    {
        /// <summary>
        /// Index 0 is the slot used when UseinOLAPGrid is true and index 1 otherwise; both slots
        /// start as Size.Empty.
        /// </summary>
        Size[] _SlotMaxSize;
        Size[] _SlotMinSize;
        int _SlotIndex;
        LinearGradientBrush Brush;
        public bool UseinOLAPGrid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SlotIndex == 0;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SlotIndex = value ? 0 : 1;
            }
        }
        public Size MaxCell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SlotMaxSize[_SlotIndex];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SlotMaxSize[_SlotIndex] = value;
            }
        }
        public Size MinCell
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return _SlotMinSize[_SlotIndex];
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                _SlotMinSize[_SlotIndex] = value;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TOIActionBar(TConditionalAction AOwner, TOIOptionValue AOptions, double AValue, double APart)
            : base(AOwner, AOptions, AValue, APart)
	    {
            _SlotIndex = 0;
            _SlotMaxSize = new Size[2] { Size.Empty, Size.Empty };
            _SlotMinSize = new Size[2] { Size.Empty, Size.Empty };
            _FormatKind = TFormatType.ChartBar;
	    }
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(Graphics g, Rectangle ARect)
        {
            TOIOptionValue j = (TOIOptionValue)this.Option;
            double PartReal = base.PartReal;
            // ConvertAction overwrites the local part only when a handler is attached; without one
            // it returns null settings.
            ISettings settings = j.ConvertAction(this, ref PartReal);
            double fSize;
            // Maps the part to between 5% and 100% of the width, so a zero part still shows a
            // sliver: part 0 gives 0.05, part 0.5 gives 0.525, part 1 gives 1.0.
            fSize = PartReal * 0.95 + 0.05;
            // When both sizes are set for the current slot, the bar is scaled against the minimum
            // cell width instead of the width of the passed rectangle.
            if (_SlotMinSize[_SlotIndex] != Size.Empty && _SlotMaxSize[_SlotIndex] != Size.Empty)
            {
                ARect.Width = MinCell.Width;
            }
            // Trace for a 100×20 rectangle at the origin with part 0.5: Inflate gives (3,3,94,14),
            // the shift moves X to 1, and the width becomes Convert.ToInt32(94 × 0.525) = 49.
            ARect.Inflate(-3, -3);
            ARect.X -= 2;
            ARect.Width = Convert.ToInt32(ARect.Width * fSize);
            // Without settings, the bar is filled with a gradient across the option's whole colour
            // array; the brush is created on each call and disposed right after use.
            if (settings == null)
            {
                Brush = new LinearGradientBrush(new Point(ARect.X - 1, ARect.Y), new Point(ARect.Right, ARect.Top), Color.Transparent, Color.Transparent);
                Brush.InterpolationColors = TGradientColor.ColorBlend(Option.Data);
                g.FillRectangle(Brush, ARect);
                Brush.Dispose();
            }
            else
            {
                // With settings, drawing goes through the shared background routine, using the bar
                // rectangle.
                TDrawDataAdvanced drawData = new TDrawDataAdvanced(settings);
                drawData.Rect = ARect;
                TDrawRouting.DrawBackground(g, drawData);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Draw(pdfPage APage, rectangleElement AElem)
        {
            TOIOptionValue j = (TOIOptionValue)this.Option;
            // Works in element-local coordinates built from the element's size; the page position
            // is added when the PDF element is built.
            Rectangle ARect = new Rectangle(0, 0, AElem.width, AElem.height);
            double PartReal = base.PartReal;
            ISettings settings = j.ConvertAction(this, ref PartReal);
            double fSize;
            fSize = PartReal * 0.95 + 0.05;
            if (_SlotMinSize[_SlotIndex] != Size.Empty && _SlotMaxSize[_SlotIndex] != Size.Empty)
            {
                ARect.Width = MinCell.Width;
            }
            ARect.Inflate(-2, -2);
            ARect.X-=3;
            ARect.Width = Convert.ToInt32(ARect.Width * fSize);
            rectangleElement Backg = new rectangleElement(AElem.coordX + 1, AElem.coordY + 2, AElem.coordX + ARect.Width, AElem.coordY + ARect.Height, new pdfColor(Option.ConvertTo(this, 0)), new pdfColor(Option.ConvertTo(this, 1)));
            // With settings, the second colour is the plain background, or the gradient's start
            // colour for other fill types; without settings it is Option.ConvertTo called with
            // part 1. The first colour is always Option.ConvertTo called with part 0.
            if (settings != null)
            {
                Color x;
                if (settings.FillType == TFillType.gtUsual)
                    x = settings.Background;
                else
                    x = settings.Gradient.From;
                Backg = new rectangleElement(AElem.coordX + 1, AElem.coordY + 2, AElem.coordX + ARect.Width, AElem.coordY + ARect.Height, new pdfColor(Option.ConvertTo(this, 0)), new pdfColor(x));
            }
            else
            {
                Backg = new rectangleElement(AElem.coordX + 1, AElem.coordY + 2, AElem.coordX + ARect.Width, AElem.coordY + ARect.Height, new pdfColor(Option.ConvertTo(this, 0)), new pdfColor(Option.ConvertTo(this, 1)));
            }
            APage.addElement(Backg);
        }

    }
}
