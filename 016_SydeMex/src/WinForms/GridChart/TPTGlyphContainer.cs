/*
 * Abstract glyph owned by a SliceChart that exposes its placement through four abstract
 * properties. Bounds is composed from those properties on every read. The Draw overload that takes
 * a TDrawThis argument ignores it and forwards to the two-argument Draw, which subclasses
 * implement.
 */
using System.Drawing;
using System.Windows.Forms;
using SydeMex.Common;
using SydeMex.CommonChart;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	internal abstract class TPTGlyphContainer: TPTGlyphParented<SliceChart>, IPTPlacement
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

		[MethodImpl(MethodImplOptions.NoInlining)]
		public TPTGlyphContainer(SliceChart AChartGrid)
			: base(AChartGrid)
		{}

		public override Rectangle Bounds
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// A new rectangle is built on every read, so changes to the underlying values show
				// up immediately.
				return new Rectangle(this.Left, this.Top, this.Width, this.Height);
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public virtual void Draw(Graphics g, Rectangle Clip, TDrawThis ADrawThis)
		{
			// ADrawThis does not affect drawing here; subclasses can override this overload to use
			// it.
			this.Draw(g, Clip);
		}
	}
}
