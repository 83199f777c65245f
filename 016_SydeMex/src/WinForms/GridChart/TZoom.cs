/*
 * Adapts one axis list to the IZoom<float> interface: the zoom is the axis stretch, bounded by its
 * StretchMin and StretchMax.
 */
using System;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TZoom : IZoom<float>
    {
		TListAxis FAxis;
		SliceChart FGrid;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TZoom(SliceChart AGrid, TListAxis ALA)
        {
            FGrid = AGrid;
			FAxis = ALA;
        }

		float IZoom<float>.Zoom 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				return (float) FAxis.Stretch;
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set
			{
                // A value outside the axis stretch range throws instead of being clamped, unlike
                // in the size managers.
                if(!TCommon.InLine(value, FAxis.StretchMin, FAxis.StretchMax))
					throw new ArgumentException("Unavaliable zoom!");

				// The axis direction picks which slot of the scale call carries the value, and the
				// other slot gets NaN. An axis that is neither horizontal nor vertical is left
				// unchanged.
				if(FAxis.Direction == TAxisDirection.adHorizontal)
					FGrid.DoScaleToValues(TChartsGAction.ZoomChange, value, double.NaN);
				else if(FAxis.Direction == TAxisDirection.adVertical)
					FGrid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, value);
			}
		}

		float IZoom<float>.Min 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get {  return (float) FAxis.StretchMin; }
		}

		float IZoom<float>.Max 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get { return (float) FAxis.StretchMax; }
		}
    }
}
