using System;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
	/// <summary>
	/// EventArgsScale
	/// </summary>
	internal class EventArgsScale : EventArgs
	{
		/// <summary>
		/// EventArgsScale
		/// </summary>
		/// <param name="AZoomX">Zoom by horizontal</param>
		/// <param name="AZoomY">Zoom by vertical</param>
		public EventArgsScale(double AZoomX, double AZoomY):base()
		{
			// Zoom factors for each axis, passed through unchanged.
			ZoomX = AZoomX;
			ZoomY = AZoomY;
		}
		public double ZoomX;
		public double ZoomY;
	}
}
