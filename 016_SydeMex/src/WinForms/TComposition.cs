using System;

namespace SydeMex.WinForms
{
    /// <summary>
    /// The pages of one export. The compositor set before Compose decides how the exported cells
    /// are split into pages.
    /// </summary>
    internal class TComposition : TGlyphList<TPage>
    {
        private TCompositor _Compositor;

        public TComposition(TExportBase A)
            : base(A)
        {
        }

        public virtual void Compose()
        {
            // Compose needs a compositor assigned beforehand; the constructor does not set one.
            if (Compositor == null)
            {
                throw new ArgumentException("No compositor is set for the exported data");
            }

            Compositor.Compose();
        }

        public TCompositor Compositor
        {
            get { return _Compositor; }
            set { _Compositor = value; }
        }
    }
}
