/*
 * Keeps a clickable image inside a container, with a rectangle that takes the image's size.
 * Setting Image resizes the rectangle and repaints the container when the image reference changes.
 * Draw paints the image at natural size, but only when it overlaps the given area. Click passes a
 * mouse event to every handler subscribed to OnClick.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	internal class TAPImageButton : IPTPlacementGetSet
	{
		private IAPContainer FAPContainer;
		private Image FImage;
		public bool Focused;
		private Rectangle FRectangle= Rectangle.Empty;
		public Image Image
		{
			get
			{
				return FImage;
			}
			set
			{
				// References are compared before assigning, so the container repaints only on a
				// real change; a null image leaves the previous size in place.
				bool lp_change = !(FImage == value);
				FImage = value;
				if (value != null)
				{
					FRectangle.Size = value.Size;
				}

				if (lp_change)
				{
					FAPContainer.Invalidate();
				}
			}
		}

		public TAPImageButton(IAPContainer AContainer)
			: base()
		{
			FAPContainer = AContainer;
			Focused = false;
		}

		public int Top
		{
			get
			{
				return FRectangle.Y;
			}
			set
			{
				FRectangle.Y = value;
			}
		}

		public int Left
		{
			get
			{
				return FRectangle.X;
			}
			set
			{
				FRectangle.X = value;
			}
		}

		public int Width
		{
			get
			{
				return FRectangle.Width;
			}
			set
			{
				FRectangle.Width = value;
			}
		}

		public int Height
		{
			get
			{
				return FRectangle.Height;
			}
			set
			{
				FRectangle.Height = value;
			}
		}
		

		public Rectangle Bounds
		{
			get
			{
				return FRectangle;
			}
		}

		internal void Draw(Graphics graphics, Rectangle rectangle)
		{
			// The given rectangle is the area being repainted; a button outside it is skipped.
			if (!rectangle.IntersectsWith(Bounds))
				return;

			if (Image == null)
				return;

			graphics.DrawImage(Image, new Point(Left, Top));
		}

		private MouseEventHandler FOnClick;

		public event MouseEventHandler OnClick
		{
			add
			{
				// Handlers build up through Delegate.Combine, and Click calls all of them in the
				// order they were added.
				FOnClick = (MouseEventHandler)Delegate.Combine(FOnClick, value);
			}
			remove
			{
				FOnClick = (MouseEventHandler)Delegate.Remove(FOnClick, value);
			}
		}

		protected internal void Click(object sender, MouseEventArgs e)
		{
			if (FOnClick != null)
				FOnClick(sender, e);
		}


		internal void Dispose()
		{
			FAPContainer = null;
		}
	}
}
