/*
 * Abstract base for positioned glyphs that hold an integer rectangle, a parent glyph and the
 * export object given at construction. Callers wrap edits in BeginUpdate and EndUpdate, and a
 * nesting counter lets only the outermost EndUpdate raise OnChanged through Changed. Setting Top,
 * Left, Width or Height directly raises no event.
 */
using System.Resources;
using System.Drawing;
using SydeMex.CyriTia;

namespace SydeMex.CyriTia.Web
{
    internal abstract class TGlyph
    {
        /// <summary>
        /// Depth of open BeginUpdate calls; zero means no batch is open.
        /// </summary>
        int _ChangeCount;
        TExportBase _Export;
        TGlyph _Parent;
        public TRectangle<int> _Bounds;
        public event TEventGlyphChanged OnChanged;
        public object Tag;

        public TExportBase ExportMain
        {
            get
            {
                return _Export;
            }
        }

        public TGlyph( TExportBase AExport )
            : base()
        {
            _Export = AExport;
            _ChangeCount = 0;
            _Bounds = new TRectangle<int>();
        }

        public void BeginUpdate()
        {
            _ChangeCount++;
        }

        public void EndUpdate()
        {
            // Pre-decrement tests the new depth, so after two nested BeginUpdate calls the first
            // EndUpdate leaves 1 and stays silent, and the second reaches 0 and notifies once.
            if (--_ChangeCount == 0)
            {
                Changed(this, new TEventGlyphChangedArgs());
            }
        }

        public System.Drawing.Rectangle Bounds
        {
            get
            {
                // Built fresh on each read from the four coordinate properties, so changing the
                // returned Rectangle leaves the glyph unchanged.
                return new System.Drawing.Rectangle(Left, Top, Width, Height);
            }
        }

        public int Top
        {
            get
            {
                return _Bounds.Y;
            }

            set
            {
                _Bounds.Y = value;
            }
        }

        public int Left
        {

            get
            {
                return _Bounds.X;
            }

            set
            {
                _Bounds.X = value;
            }
        }

        public int Width
        {

            get
            {
                return _Bounds.Width;
            }

            set
            {
                _Bounds.Width = value;
            }
        }

        public int Height
        {

            get
            {
                return _Bounds.Height;
            }

            set
            {
                _Bounds.Height = value;
            }
        }

        /// <summary>
        /// Zeroes all four coordinates without raising OnChanged.
        /// </summary>
        internal void ResetBounds()
        {
            Top = 0;
            Left = 0;
            Width = 0;
            Height = 0;
        }

        public TGlyph Parent
        {
            get
            {
                return _Parent;
            }

            set
            {
                _Parent = value;
            }
        }

        protected void Changed(object sender, TEventGlyphChangedArgs e)
        {
            // Skips raising when no handler is attached.
            if (OnChanged != null)
            {
                OnChanged(sender, e);
            }
        }
    }
}
