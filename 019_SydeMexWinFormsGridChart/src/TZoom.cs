/*
 * Exposes chart zoom through IZoom: TZoom covers a single axis as a float, and TZoomXY covers both
 * axes as a PointF. Getters read Stretch, StretchMin and StretchMax from the axis lists and narrow
 * them to float. Setters reject a value that TCommon.InLine does not place between the axis
 * limits, throwing ArgumentException, then hand the value to the grid's DoScaleToValues with
 * ZoomChange. The members are explicit interface implementations, so callers reach them only
 * through IZoom.
 */
namespace SydeMex.WinForms.GridChart
{
    using System.Drawing;
    using SydeMex.CommonChart;
    using System;
    using System.Runtime.CompilerServices;

    internal class TZoom : IZoom<float>
    {
        #region Fields
        private TChartsInternalGrid _Grid;
        private TListAxis _LA;
        #endregion

        #region Internal
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TZoom(TChartsInternalGrid AGrid, TListAxis ALA)
        {
            _Grid = AGrid;
            _LA = ALA;
        }
        #endregion

        #region IZoom<float> Members
        float IZoom<float>.Zoom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (float)_LA.Stretch; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // The check runs before anything is applied, so a rejected value leaves the grid
                // untouched.
                if (!TCommon.InLine(value, _LA.StretchMin, _LA.StretchMax))
                    throw new ArgumentException("Unavaliable zoom!");
                switch (_LA.Direction)
                {
                    // Only the slot for this axis gets the value and the other gets NaN. For
                    // example, a vertical zoom of 2 calls DoScaleToValues(ZoomChange, NaN, 2). A
                    // direction other than these two triggers no call.
                    case TAxisDirection.Vertical: _Grid.DoScaleToValues(TChartsGAction.ZoomChange, double.NaN, value); break;
                    case TAxisDirection.Horizontal: _Grid.DoScaleToValues(TChartsGAction.ZoomChange, value, double.NaN); break;
                }
            }
        }

        float IZoom<float>.Min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (float)_LA.StretchMin; }
        }

        float IZoom<float>.Max
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return (float)_LA.StretchMax; }
        }
        #endregion
    }

    internal class TZoomXY : IZoom<PointF>
    {
        #region Fields

        private TChartsInternalGrid _Grid;

        #endregion

        #region Internal
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TZoomXY(TChartsInternalGrid AGrid)
        {
            _Grid = AGrid;
        }
        #endregion

        #region IZoom<PointF> Members
        PointF IZoom<PointF>.Zoom
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return
                    new PointF((float)_Grid.ListX.Stretch, (float)_Grid.ListY.Stretch);
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                // Both coordinates are checked before any change, so one out-of-range coordinate
                // rejects the whole point.
                if (!TCommon.InLine(value.X, _Grid.ListX.StretchMin, _Grid.ListX.StretchMax) ||
                     !TCommon.InLine(value.Y, _Grid.ListY.StretchMin, _Grid.ListY.StretchMax))
                    throw new ArgumentException("Unavaliable zoom!");
                // Both axes are scaled in a single call, with X first and Y second.
                _Grid.DoScaleToValues(TChartsGAction.ZoomChange, value.X, value.Y);
            }
        }

        PointF IZoom<PointF>.Min
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return
                    new PointF((float)_Grid.ListX.StretchMin, (float)_Grid.ListY.StretchMin);
            }
        }

        PointF IZoom<PointF>.Max
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return
                    new PointF((float)_Grid.ListX.StretchMax, (float)_Grid.ListY.StretchMax);
            }
        }
        #endregion
    }
}
