/*
 * Abstract base for glyphs attached to a TChartsInternalGrid that expose a placement rectangle.
 * Subclasses supply Left, Top, Width, Height and a two-argument Draw. Bounds is built from those
 * four values, and the three-argument Draw ignores ADrawThis and forwards to the two-argument one.
 */
using System.Drawing;
using SydeMex.Common;
using SydeMex.CommonChart;
using SydeMex.WinForms;

namespace SydeMex.WinForms.GridChart
{
    internal abstract class TPTGlyphContainer : TPTGlyphParented<TChartsInternalGrid>, IPTPlacement
    {
        public abstract int Height
        {
            get;
            protected set;
        }

        public abstract int Left
        {
            get;
        }

        public abstract int Top
        {
            get;
        }

        public abstract int Width
        {
            get;
            protected internal set;
        }

        public abstract void Draw(Graphics g, Rectangle Clip);

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TPTGlyphContainer(TChartsInternalGrid AChartGrid) : base(AChartGrid) { }

        /// <summary>
        /// Recomputed on every read, so it reflects the subclass values at that moment.
        /// </summary>
        public override Rectangle Bounds
        {
            [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
            get { return new Rectangle(this.Left, this.Top, this.Width, this.Height); }
        }

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public virtual void Draw(Graphics g, Rectangle Clip, TDrawThis ADrawThis)
        {
            this.Draw(g, Clip);
        }
    }
}
