/*
 * Mutable integer point that converts implicitly to and from System.Drawing.Point, so callers can
 * pass either form. Each conversion copies X and Y field by field, so later changes to one side do
 * not reach the other.
 */
using System.Drawing;

namespace SydeMex.WinForms.Grid
{
	internal class TPointClass
	{
		private int _X;
		private int _Y;
		public int X
		{
			// NoInlining keeps each accessor a real call that the JIT does not fold into its
			// callers.
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _X;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_X = value;
			}
		}

		public int Y
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			get
			{
				return _Y;
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
			set
			{
				_Y = value;
			}
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public TPointClass()
		{
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static implicit operator TPointClass(Point point)
		{
			// Every conversion from a Point creates a new instance, so converting the same Point
			// twice gives two distinct objects.
			return new TPointClass
			{
				X = point.X, 
				Y = point.Y
			};
		}

		[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
		public static implicit operator Point(TPointClass point)
		{
			// A null TPointClass throws NullReferenceException here; it does not yield
			// Point.Empty.
			return new Point
			{
				X = point.X, 
				Y = point.Y
			};
		}
	}
}
