/*
 * Exposes both chart axes as one two-dimensional zoom, with X taken from the ListX stretch factor
 * and limits and Y from ListY.
 */
using System;
using System.Drawing;

using SydeMex.Common;
using SydeMex.CommonChart;

namespace SydeMex.WinForms.GridChart
{
    internal class TZoomXY : IZoom<PointF>
    {
		SliceChart FGrid;

        [System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]
        public TZoomXY(SliceChart AGrid)
        {
            FGrid = AGrid;
        }

		PointF IZoom<PointF>.Zoom 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get 
			{
				// The double stretch values are narrowed to float for the interface.
				return new PointF((float) FGrid.ListX.Stretch, (float) FGrid.ListY.Stretch);
			}

			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			set
			{
                // Both components must lie in their axis range. If either is out, an
                // ArgumentException is thrown before any scaling, so neither axis changes.
                if(!TCommon.InLine(value.X, FGrid.ListX.StretchMin, FGrid.ListX.StretchMax) ||
					!TCommon.InLine(value.Y, FGrid.ListY.StretchMin, FGrid.ListY.StretchMax))
					throw new ArgumentException("Unavaliable zoom!");

				// Both stretches go into a single scale call, so X and Y change together.
				FGrid.DoScaleToValues(TChartsGAction.ZoomChange, value.X, value.Y);
			}
		}

		PointF IZoom<PointF>.Min 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get { return new PointF((float) FGrid.ListX.StretchMin, (float) FGrid.ListY.StretchMin); }
		}

		PointF IZoom<PointF>.Max 
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.NoInlining)]

			get { return new PointF((float) FGrid.ListX.StretchMax, (float) FGrid.ListY.StretchMax); }
		}
    }
}
