/*
 * Renders a list of header/value pairs as a two-column image, one row per pair, where each side
 * may be a string or an Image. InitImage first measures every pair with GetSize to size _Bounds
 * and HeaderWidth. It then paints each row into a new bitmap through DrawValue, placing values 2
 * pixels right of the widest header and rows 2 pixels apart. AddLine appends a pair and grows the
 * bounds by that pair's measurements.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Text;
using System.Linq;
using SydeMex.Common;
using SydeMex.WinForms.GridChart;

namespace SydeMex.WinForms
{
    internal class TStackLines : TStackDrawData
    {
        /// <summary>
        /// Supplies the font and fore color used both to measure and to draw text; only the
        /// two-argument constructor sets it.
        /// </summary>
        private TDrawData FDrawData;
        /// <summary>
        /// Widest header measured so far; the value column starts at HeaderWidth + 2.
        /// </summary>
        private int m_HeaderWidth;
        internal List<ICellValue> _CellValues;
        internal List<System.Tuple<IDrawData, IDrawData>> _Tuples;

        public int HeaderWidth
        {
            get { return m_HeaderWidth; }
            private set { m_HeaderWidth = value; }
        }

        public TStackLines()
            : base()
        {
            _CellValues = new List<ICellValue>();
        }

        public TStackLines(TDrawData DrawData, IEnumerable<ICellValue> values)
            : this()
        {
            FDrawData = DrawData;
            _CellValues.AddRange(values);
        }

        protected override void InitImage()
        {
            // Adds one 2-pixel gap between each pair of adjacent rows; with zero or one row,
            // Math.Max keeps this at zero.
            _Bounds.Height += 2 * Math.Max(0, _CellValues.Count - 1);
            _Bounds.Width += 2;

            // The font is replaced before any measuring, so the measured sizes match what
            // DrawValue later draws.
            FDrawData.Font = new Font(FDrawData.Font.FontFamily, 17);

            List<Size> headerSizes = new List<Size>();
            List<Size> valueSizes = new List<Size>();
            foreach (ICellValue CellValue in _CellValues)
            {
                Size header = GetSize(CellValue.Header);
                Size value = GetSize(CellValue.Value);
                _Bounds.Height += Math.Max(header.Height, value.Height);
                _Bounds.Width = Math.Max(_Bounds.Width, header.Width + value.Width);
                this.HeaderWidth = Math.Max(this.HeaderWidth, header.Width);
                headerSizes.Add(header);
                valueSizes.Add(value);
            }
            // Example, starting from empty bounds: rows (header 40x20, value 60x25) and (50x18,
            // 30x18) give height 2+25+18=45, width max(2,100,80)=100, then 50+2+60=112.
            _Bounds.Width = Math.Max(_Bounds.Width, this.HeaderWidth + 2 + valueSizes.Select(v => v.Width).DefaultIfEmpty(0).Max());

            _Image = new Bitmap(_Bounds.Width, _Bounds.Height);
            Rectangle r = new Rectangle();
            Graphics graphics = Graphics.FromImage(_Image);

            // The size lists are consumed from the front in the same order as _CellValues, so
            // index 0 always belongs to the current pair.
            foreach (ICellValue CellValue in _CellValues)
            {
                r.X = 0;
                r.Width = headerSizes[0].Width;
                r.Height = headerSizes[0].Height;
                DrawValue(graphics, CellValue.Header, r);
                r.Width = valueSizes[0].Width;
                r.Height = valueSizes[0].Height;
                r.X = this.HeaderWidth + 2;
                DrawValue(graphics, CellValue.Value, r);
                // Continuing the example: row one sits at y=0 and row two at 0+25+2=27, ending at
                // 45, the bitmap height.
                r.Y = r.Y + Math.Max(headerSizes[0].Height, valueSizes[0].Height) + 2;
                headerSizes.RemoveAt(0);
                valueSizes.RemoveAt(0);
            }
        }

        /// <summary>
        /// Objects that are neither string nor Image draw nothing, matching GetSize returning
        /// Size.Empty for them.
        /// </summary>
        private void DrawValue(Graphics g, object obj, Rectangle r)
        {
            string s = obj as string;
            if (s != null)
            {
                g.TextRenderingHint = TextRenderingHint.SystemDefault;
                g.DrawString(s, this.FDrawData.Font, DrawCaches.GetBrush(this.FDrawData.ForeColor), r.X, r.Y);
                return;
            }

            Image img = obj as Image;
            if (img != null)
            {
                g.DrawImage(img, r);
                return;
            }
        }

        public override Rectangle Bounds
        {
            get
            {
                return base.Bounds;
            }
        }

        /// <summary>
        /// Grows the bounds by the row height and pair width, without adding the 2-pixel row gap.
        /// </summary>
        internal void AddLine(ICellValue aCellValue)
        {
            _CellValues.Add(aCellValue);
            Size header = GetSize(aCellValue.Header);
            Size value = GetSize(aCellValue.Value);
            _Bounds.Height += Math.Max(header.Height, value.Height);
            _Bounds.Width = Math.Max(_Bounds.Width, header.Width + value.Width);
            HeaderWidth = Math.Max(HeaderWidth, header.Width);
        }

        private Size GetSize(object a)
        {
            string s = a as string;
            if (s != null)
            {
                // Measures with the shared TDrawDataBase.Graphics; ToSize truncates fractional
                // widths and heights.
                return TDrawDataBase.Graphics.MeasureString(s, this.FDrawData.Font).ToSize();
            }

            Image img = a as Image;
            if (img != null)
            {
                return img.Size;
            }
            return Size.Empty;
        }
    }
}
