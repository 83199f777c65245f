using System.Collections;
using System.Collections.Generic;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// A glyph that holds child items in order: a composition holds pages, a page rows and a row
    /// cells. Added glyphs get this list as their parent.
    /// </summary>
    internal class TGlyphList<T> : TGlyph, IEnumerable<T>
    {
        private readonly List<T> _Items = new List<T>();

        public TGlyphList(TExportBase AExport)
            : base(AExport)
        {
        }

        public void Add(T AItem)
        {
            TGlyph g = AItem as TGlyph;
            if (g != null)
                g.Parent = this;
            _Items.Add(AItem);
        }

        public void Clear()
        {
            _Items.Clear();
        }

        public int IndexOf(T AItem)
        {
            return _Items.IndexOf(AItem);
        }

        public int ItemsCount
        {
            get { return _Items.Count; }
        }

        public T this[int AIndex]
        {
            get { return _Items[AIndex]; }
        }

        public IEnumerator<T> GetEnumerator()
        {
            return _Items.GetEnumerator();
        }

        IEnumerator IEnumerable.GetEnumerator()
        {
            return _Items.GetEnumerator();
        }
    }
}
