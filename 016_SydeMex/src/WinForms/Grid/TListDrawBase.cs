/*
 * Lays out and paints a two-column list. An optional title (Value, either text or an image) sits
 * on top, followed by one row per cell value: the header plus ": " on the left and the value on
 * the right. The constructor only stores its inputs. Init measures every entry, builds one pair of
 * draw data per row with its rectangle, and sets Width, Height and HeaderWidth. Draw and IsEmpty
 * rely on those results, so Init has to run first. GetValuesAsString builds a plain-text form of
 * the same content without any layout.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;
using System.Linq;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    internal class TListDrawBase
    {
        protected ISettings Settings
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        protected Object Value
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        /// <summary>
        /// Appended to each header when it is measured, drawn and written as text, so all three use
        /// the same header string.
        /// </summary>
        public String __2DOTSPACE = ": ";
        /// <summary>
        /// Each pair holds the left (header) and right (value) draw data of one line. When Value is
        /// not null, the first pair carries the title in Item1.
        /// </summary>
        internal List<Tuple<SydeMex.Common.TDrawData, SydeMex.Common.TDrawData>> _Tuples = new List<Tuple<TDrawData, TDrawData>>();

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TListDrawBase(object value, IEnumerable<ICellValue> values, ISettings ASettings)
        {
            Settings = ASettings;
            Value = value;

            // A null sequence becomes an empty array, so later enumeration and Any() calls do not
            // have to test for null.
            if (values == null)
            {
                CellValues = new ICellValue[0];
            }
            else
            {
                CellValues = values;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal virtual void Init()
        {
            Rectangle rect = new Rectangle();
            var sizesHeaders = new List<Size>();
            var sizesValues = new List<Size>();
            Tuple<TDrawData, TDrawData> tuple;
            // The first pass measures every row. Height sums the row heights, Width keeps the
            // widest header-plus-value, and HeaderWidth keeps the widest header. For headers 50
            // and 70 wide with values 30 and 20, Width is max(80, 90) = 90 and HeaderWidth is 70.
            foreach (var CellValue in CellValues)
            {
                var sizeHeader = MeasureContent(CellValue.Header + __2DOTSPACE);
                var sizeValue = MeasureContent(CellValue.Value);

                Height += Math.Max(sizeHeader.Height, sizeValue.Height);
                Width = Math.Max(Width, sizeHeader.Width + sizeValue.Width);
                HeaderWidth = Math.Max(HeaderWidth, sizeHeader.Width);
                sizesHeaders.Add(sizeHeader);
                sizesValues.Add(sizeValue);
            }
            rect.Width = Math.Max(rect.Width, HeaderWidth);
            rect.Width = Math.Max(rect.Width, Width);
            tuple = new Tuple<TDrawData, TDrawData>(new TDrawData(Settings), new TDrawData(Settings));
            // The title is kept on one line. rect.Y moves down by its minimum height so that the
            // rows start below it, and Width grows if the title is wider than any row.
            if (Value != null)
            {
                this._Tuples.Add(tuple);
                tuple.Item1.AllowWrappingText = false;
                AssignContent(Value, tuple.Item1);
                rect.Y += Math.Max(tuple.Item1.MinSize.Height, 0);
                rect.Width = Math.Max(rect.Width, tuple.Item1.MinSize.Width);
                Width = Math.Max(Width, rect.Width);
            }


            // Clears the right side of the title pair, so only the title text or image is assigned
            // there.
            tuple.Item2.DrawingText = null;
            tuple.Item2.Image = null;
            foreach (var CellValue in CellValues)
            {
                tuple = new Tuple<TDrawData, TDrawData>(new TDrawData(Settings), new TDrawData(Settings));
                this._Tuples.Add(tuple);
                tuple.Item1.AllowWrappingText = false;
                tuple.Item2.AllowWrappingText = false;

                AssignContent(CellValue.Header + __2DOTSPACE, tuple.Item1);
                // Headers start at x 0 and values at x HeaderWidth, so every value lines up in one
                // column whatever the width of its own header.
                rect.X = 0;
                rect.Width = tuple.Item1.MinSize.Width;
                rect.Height = tuple.Item1.MinSize.Height;
                tuple.Item1.Rect = new Rectangle(rect.Location, rect.Size);

                AssignContent(CellValue.Value, tuple.Item2);
                rect.Width = tuple.Item2.MinSize.Width;
                rect.Height = tuple.Item2.MinSize.Height;
                rect.X = HeaderWidth;
                tuple.Item2.Rect = new Rectangle(rect.Location, rect.Size);

                // The step down uses the sizes from the first pass, taken from the front of the
                // lists in the same order, so CellValues must yield the same items in both loops.
                // A header 15 high beside a value 20 high moves the next row down by 20.
                rect.Y += Math.Max(sizesHeaders[0].Height, sizesValues[0].Height);

                sizesHeaders.RemoveAt(0);
                sizesValues.RemoveAt(0);
            }
            // Width is widened to the right edge of the last value placed. Height is then replaced
            // by rect.Y, which includes the title, so the sum taken in the first pass is not kept.
            Width = Math.Max(Width, rect.Right);
            Height = rect.Y;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        protected void AssignContent(Object p, IDrawData dd)
        {
            // Strings become text and images become an image. Any other type leaves the draw data
            // untouched.
            String text = p as String;
            if (text != null)
            {
                dd.DrawingText = text;
                return;
            }
            Image image = p as Image;

            if (image != null)
            {
                dd.Image = image;
                return;
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private Size MeasureContent(object content)
        {
            // Text is measured with the shared Graphics and Settings.Font. Content that is neither
            // a string nor an image measures as Size.Empty and adds nothing to the layout.
            string text = content as string;
            if (text != null)
            {
                return TDrawDataBase.Graphics.MeasureString(text, Settings.Font).ToSize();
            }

            Image image = content as Image;
            if (image != null)
            {
                return image.Size;
            }

            return Size.Empty;
        }

        public int Height
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        public int Width
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }
        public int HeaderWidth
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Draw(Graphics g)
        {
            // The rectangle starts at the origin, so the matrix is an identity translation. The
            // caller's transform is saved and restored around the drawing.
            var rect = new Rectangle(0, 0, Width, Height);
            var matr = new Matrix();
            matr.Translate(rect.X, rect.Y);

            var state = g.Transform;
            g.Transform = matr;

            foreach (var disp in this._Tuples)
            {
                DrawItem(g, disp.Item1);
                DrawItem(g, disp.Item2);
            }
            g.Transform = state;
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private void DrawItem(Graphics g, TDrawData drawData)
        {
            // Image entries are always drawn; text entries are drawn only when their TextSTART
            // passes IsFill.
            if (drawData.Image != null)
            {
                TDrawRouting.DrawTextImage(g, drawData);
                return;
            }
            if (drawData.TextSTART.IsFill())
                TDrawRouting.DrawTextImage(g, drawData);
        }

        public IEnumerable<ICellValue> CellValues
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get;
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            set;
        }

        public Boolean IsEmpty
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get
            {
                // The list is empty when it has no size, when it has neither a title nor rows, or
                // when its title is a string and it has no rows. A text title alone therefore
                // counts as empty, while an image title alone does not.
                if (Width == 0 || Height == 0)
                {
                    return true;
                }

                if (Value == null && (CellValues == null || !CellValues.Any()))
                {
                    return true;
                }

                String str = Value as String;

                if (str.IsNullOrEmpty() && (CellValues == null || !CellValues.Any()) && Value is String)
                {
                    return true;
                }

                if ((CellValues == null || !CellValues.Any()) && str != null && str.IsFill())
                {
                    return true;
                }

                return false;
            }

        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal Boolean IsStringsOnly()
        {
            // Gives false for a null or non-string title. Otherwise every row value must be null
            // or a string.
            return Value is String && CellValues.All(x => x.Value == null || x.Value is String);
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        internal String GetValuesAsString()
        {
            // With rows, a null title yields an empty string. Otherwise the title is followed by
            // one tab-indented line per row, so title "Sales" with row (Q1, 10) gives "Sales", a
            // newline, a tab, then "Q1: 10". Without rows, the result is the title's ToString, or
            // empty when the title is null.
            if (CellValues.Any())
            {
                if (Value == null)
                {
                    return String.Empty;
                }

                return Value + Environment.NewLine + "\t" + string.Join(Environment.NewLine + "\t", CellValues.Select(FormatCellValue).ToArray());
            }
            else
            {
                if (Value == null)
                {
                    return String.Empty;
                }
                return Value.ToString();
            }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        private string FormatCellValue(ICellValue cellValue)
        {
            // Uses string concatenation, so a null value leaves nothing after the ": " separator.
            return cellValue.Header + __2DOTSPACE + cellValue.Value;
        }
    }
}
