/*
 * Models a resizable zoom rectangle anchored at location inside a control. RefreshMode hit-tests
 * the mouse against thin strips and marker squares on the right edge, the bottom edge and the
 * bottom-right corner to pick a mode. That mode drives GetCursor and decides which dimension
 * SetNewSize changes. The Size setter clamps the new size between minSize and activeSpace, then
 * invalidates the control so it repaints. minSize and normalSize stay 0x0 until SetMinSize and
 * SetNormSize are called.
 */
using System;
using System.Drawing;
using System.Runtime.CompilerServices;
using System.Windows.Forms;
using SydeMex.Common;



namespace SydeMex.WinForms.GridChart
{
	internal class rsZoomFrame
	{
		/// <summary>
		/// mdResizeXY and mdResize both equal mdResizeX|mdResizeY (2|4=6). mdCapture (8) is OR-ed
		/// onto a resize mode while dragging, so a captured horizontal resize is 10.
		/// </summary>
		[Flags]
		internal enum ZoomMode
		{
			mdUsual = 1,
			mdResizeXY = 6,//110
			mdResizeX = 2,
			mdResizeY = 4,
			mdCapture = 8,//1000
			mdResize = 6
		}
		Rectangle activeSpace;
		Control control;
		TChartZoomPanel _ChartZoomPanel;
		SizeF size;
		Size minSize;
		Size normalSize;
		Point location;
        ZoomMode mode;
		int ind = 2;
		int activSqMeasure = 6;

		internal ZoomMode Mode
		{
          [MethodImpl(MethodImplOptions.NoInlining)]
          get
			{
				return mode;
			}
          [MethodImpl(MethodImplOptions.NoInlining)]
          set
			{
				mode = value;
			}
		}

		public Rectangle ActiveSpace
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {
				return activeSpace;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {

				// The incoming X and Y are ignored. The origin is location, and location plus
				// activSqMeasure is taken off the size so the frame and its marker fit. For
				// example, 400x300 with location (10,10) and a measure of 6 gives 384x284. Because
				// location is read here, changing Location later does not update activeSpace.
				this.activeSpace = new Rectangle(
					location.X,
					location.Y,
					value.Width - location.X - activSqMeasure,
					value.Height - location.Y - activSqMeasure);
			}
		}

		public SizeF Size
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return size;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set 
			{
                PointF apt = new PointF(value.Width, value.Height);
                // Clamps the width to minSize.Width..activeSpace.Width and the height the same way
                // before storing.
                TCommon.Restrict(ref apt, minSize.Width, minSize.Height, activeSpace.Width, activeSpace.Height);
				size = new SizeF(apt.X, apt.Y);

				this.control.Invalidate();
			}
		}

		public bool Capture
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get
			{
				// Returns true for every mode except plain mdUsual, including resize modes that
				// lack the capture bit.
				if (Mode == ZoomMode.mdUsual)
					return false;
				else
					return true;
			}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set
			{
				// Only the capture bit is set or cleared; the resize bits are kept.
				if (value)
					mode |= ZoomMode.mdCapture;
				else
					mode &= ~ZoomMode.mdCapture;
			}
		}

		public Size NormalSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return normalSize;}
		}

		public Rectangle MinRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new Rectangle(location, minSize);}
		}

		public Rectangle NormalRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new Rectangle(location, normalSize);}
		}

		public Size MinSize
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return minSize;}
		}

		public Point Location
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return location;}
			[MethodImpl(MethodImplOptions.NoInlining)]
			set {location = value;}
		}

		public Rectangle MainRect
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new Rectangle(location, new Size((int)Size.Width, (int)Size.Height));}
		}

		public Point[] SensHorLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new Point[] {new Point(MainRect.Left, MainRect.Bottom), new Point (activeSpace.Right, MainRect.Bottom)};}
		}

		public Point[] SensVertLine
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new Point[] {new Point(MainRect.Right, MainRect.Top), new Point(MainRect.Right, activeSpace.Bottom) };}
		}

		public RectangleF SensX
		{
			// A strip 2*ind wide (4 px with ind=2) centred on the right edge.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new RectangleF(location.X + size.Width - ind, location.Y - ind, 2 * ind, size.Height - ind);}
		}

		public RectangleF SensY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new RectangleF(location.X - ind, location.Y + size.Height - ind, size.Width - ind, 2 * ind);}
		}

		public RectangleF SensXY
		{
			// A square 4*ind on each side, centred on the bottom-right corner.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new RectangleF(location.X + size.Width - 2 * ind, location.Y + size.Height - 2 * ind, 4 * ind, 4 * ind);}
		}

		public RectangleF RectSensX
		{
			// A marker square of activSqMeasure centred on the midpoint of the right edge;
			// activSqMeasure/2 uses integer division.
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new RectangleF(location.X + size.Width - activSqMeasure / 2, location.Y + size.Height / 2f - activSqMeasure / 2, activSqMeasure, activSqMeasure);}
		}

		public RectangleF RectSensY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new RectangleF(location.X + size.Width / 2f - activSqMeasure / 2, location.Y + size.Height - activSqMeasure / 2, activSqMeasure, activSqMeasure);}
		}

		public RectangleF RectSensXY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get {return new RectangleF(location.X + size.Width - activSqMeasure / 2, location.Y + size.Height - activSqMeasure / 2, activSqMeasure, activSqMeasure);}
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public rsZoomFrame(Point ALocation, Control AControl, TChartZoomPanel APanel)
		{
			control = AControl;
			location = ALocation;
			mode = ZoomMode.mdUsual;
			TRadiuses radiuses = APanel.Grid.GridChart.OLAPControlSettings.ZoomMarker.Radiuses;
			// The marker zone is at least 6 px, and grows to twice the largest configured marker
			// radius.
			activSqMeasure = Math.Max(activSqMeasure, radiuses.MaxLeft * 2);
			activSqMeasure = Math.Max(activSqMeasure, radiuses.MaxRight * 2);
			// Set last because the setter reads location and activSqMeasure.
			this.ActiveSpace = new Rectangle(control.Location, control.Size);
		}
		[MethodImpl(MethodImplOptions.NoInlining)]
		public void RefreshMode(Point mousePoint)
		{
			// The corner is tested first, so a point where the zones overlap resolves to
			// mdResizeXY.
			if (SensXY.Contains(mousePoint) || RectSensXY.Contains(mousePoint))
				mode = ZoomMode.mdResizeXY;
			else
				if (SensX.Contains(mousePoint) || RectSensX.Contains(mousePoint))
					mode = ZoomMode.mdResizeX;
				else
				if (SensY.Contains(mousePoint) || RectSensY.Contains(mousePoint))
					mode = ZoomMode.mdResizeY;
				else
					mode = ZoomMode.mdUsual;
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetMinSize(double AMinX, double AMinY, double AMaxX, double AMaxY, Size ASize)
		{
			// Scales the size by the min/max ratio. For example, AMinX 0.25, AMaxX 2 and width 400
			// give a width of 50.
			minSize = new Size(Convert.ToInt32(AMinX / AMaxX * ASize.Width), Convert.ToInt32(AMinY / AMaxY * ASize.Height));
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNormSize(double AMaxX, double AMaxY, Size ASize)
		{
			// The normal size is the control size divided by the maximum zoom. For example, AMaxX
			// 2 and width 400 give 200.
			normalSize = new Size(Convert.ToInt32(1 / AMaxX * ASize.Width), Convert.ToInt32(1 / AMaxY * ASize.Height));
		}

        [MethodImpl(MethodImplOptions.NoInlining)]
        public Cursor GetCursor()
		{
			switch(Mode)
			{
				case ZoomMode.mdResizeX:return Cursors.SizeWE;
				case ZoomMode.mdResizeY:return Cursors.SizeNS;
				case ZoomMode.mdResizeXY:return Cursors.SizeNWSE;
				default:return Cursors.Default;
			}
		}

		[MethodImpl(MethodImplOptions.NoInlining)]
		public void SetNewSize(Point AMousePoint, SizeF AZoomSize)
		{
			// Makes the point relative to the frame, so its X and Y become the new width and
			// height.
			AMousePoint.Offset(-location.X, -location.Y);
			switch (Mode)
			{
				// Only captured modes match, plus uncaptured mdResizeXY. Any other mode leaves the
				// size unchanged.
				case ZoomMode.mdResizeX | ZoomMode.mdCapture: this.Size = new SizeF(AMousePoint.X, AZoomSize.Height); break;
				case ZoomMode.mdResizeY | ZoomMode.mdCapture: this.Size = new SizeF(AZoomSize.Width, AMousePoint.Y);break;
				case ZoomMode.mdResizeXY | ZoomMode.mdCapture: this.Size = new SizeF(AMousePoint.X, AMousePoint.Y);break;
                case ZoomMode.mdResizeXY:
					this.Size = new SizeF(AMousePoint.X, AMousePoint.Y);break;
			}		
		}
	}
}
