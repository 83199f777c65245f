/*
 * A transparent, user-painted control that shows one of three images as its background and resizes
 * itself to fit that image. Setting Image shows it. Hovering swaps in ImageActive and leaving
 * restores Image, but only when both images are set. Disabling swaps in ImageDisabled in the same
 * way. Each swap goes through the BackgroundImage override, which requests layout when the size
 * differs; OnLayout then copies the image's size onto the control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace SydeMex.WinForms
{
	class ImageButton : Control
	{
		public Image Image
		{
			get { return FInternalImage; }
			set
			{
				// Assigning the same reference again does nothing, so no redundant background
				// reset or layout happens.
				if (FInternalImage == value) return;
				FInternalImage = value;
				BackgroundImage = FInternalImage;
			}
		}

		public Image ImageDisabled
		{
			get { return FImageDisabled; }
			set
			{
				FImageDisabled = value;
			}
		}
		public Image ImageActive
		{
			get { return FImageActive; }
			set
			{
				FImageActive = value;
			}
		}

		SydeMex.Common.TDrawDataAdvanced FImgStyle;

		Image FInternalImage;
		Image FImageDisabled;
		Image FImageActive;
		AutoSizeMode FAutoSizeMode;

		public ImageButton()
		{
			// BackColor only accepts Transparent once SupportsTransparentBackColor is set, so this
			// must come before the assignment below.
			SetStyle(ControlStyles.UserPaint | ControlStyles.SupportsTransparentBackColor | ControlStyles.AllPaintingInWmPaint | ControlStyles.OptimizedDoubleBuffer, true);
			// None draws the image unscaled at the top-left, which matches the exact size sync in
			// OnLayout.
			BackgroundImageLayout = ImageLayout.None;
			BackColor = Color.Transparent;
			FImgStyle = new Common.TDrawDataAdvanced(new SydeMex.Common.TSettings());
			FImgStyle.TextGap = new Padding(0);

			FImgStyle.Background = Color.Transparent;
		}

		void Style_PropertyChanged(object sender, System.ComponentModel.PropertyChangedEventArgs e)
		{
		}

		protected override void OnMouseClick(MouseEventArgs e)
		{
			base.OnMouseClick(e);

			if (e.Clicks != 1) return;
			
		}

		protected override void OnMouseEnter(EventArgs e)
		{
			base.OnMouseEnter(e);

			if ((Image != null) && (ImageActive != null))
				BackgroundImage = ImageActive;
		}

		protected override void OnMouseLeave(EventArgs e)
		{
			base.OnMouseLeave(e);

			if ((Image != null) && (ImageActive != null))
				BackgroundImage = Image;
		}

		protected override void OnEnabledChanged(EventArgs e)
		{
			base.OnEnabledChanged(e);

			if ((Image != null) && (ImageDisabled != null))
				BackgroundImage = Enabled ? Image : ImageDisabled;

		}

		protected override void OnLayout(LayoutEventArgs levent)
		{
			base.OnLayout(levent);

			if (BackgroundImage != null)
			{
				// For example, a 32×24 image makes the control 32×24; any layout this raises then
				// finds matching sizes and stops.
				if (Width != BackgroundImage.Width) Width = BackgroundImage.Width;
				if (Height != BackgroundImage.Height) Height = BackgroundImage.Height;
			}
		}

		protected override void OnPaintBackground(PaintEventArgs pevent)
		{
			base.OnPaintBackground(pevent);
		}


		public override Image BackgroundImage
		{
			get
			{
				return base.BackgroundImage;
			}
			set
			{
				FImgStyle.Image = value;

				base.BackgroundImage = value;

				if (value != null)
				{
					// Layout is requested only on a size mismatch, so swapping between images of
					// equal size causes no layout pass.
					if ((Width != BackgroundImage.Width) || (Height != BackgroundImage.Height))
						PerformLayout();
				}
			}

		}

		internal AutoSizeMode AutoSizeMode
		{
			get { return FAutoSizeMode; }
			set { FAutoSizeMode = value; }
		}


	}
}
