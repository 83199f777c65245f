/*
 * Declares the internal zoom panel contract: ShowZoom shows it at a point, and X and Y zoom
 * factors are read separately, each with its own change event.
 */
namespace SydeMex.WinForms.GridChart
{
	using System.Drawing;
	using System.Runtime.CompilerServices;
	using SydeMex.Common;

	internal interface IChartZoomPanel
	{
		[MethodImpl(MethodImplOptions.NoInlining)]
		void ShowZoom(Point APoint);

		double ZoomX
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		double ZoomY
		{
			[MethodImpl(MethodImplOptions.NoInlining)]
			get;
		}

		event System.EventHandler OnZoomXChange;

		event System.EventHandler OnZoomYChange;
	}
}
