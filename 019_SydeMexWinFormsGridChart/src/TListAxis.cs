/*
 * Lays out one chart axis inside the internal charts grid. Top, Left and MinSizeFar derive the
 * axis position from the pivot row and column panels, the other axis, the scroll shifts and the
 * horizontal scroll bar. Init(bool) re-initializes the axis, then writes its width and stretch
 * into the grid's WidthPool and refreshes the scroll bars, with IsUpdate raised while it does so.
 * The three-argument constructor applies a label format at once. The two-argument one leaves that
 * to Init(TChartsInternalGrid), which takes the X or Y label settings from the chart according to
 * the axis direction.
 */
using SydeMex.CommonChart;
using SydeMex.Common;
using System.Windows.Forms;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.GridChart
{
    internal class TListAxis : TListAxisBase
    {
        #region Fields
        TChartsInternalGrid _ChartsGrid;
        #endregion

        #region Internal
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TListAxis(TChartsInternalGrid AChartsGrid, TAxisDirection ADirection, TSettingDirectedArbitrary ALabelFormat)
            : base(ADirection)
        {
            _ChartsGrid = AChartsGrid;
            Init(ALabelFormat);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TListAxis(TChartsInternalGrid AChartsGrid, TAxisDirection ADirection)
            : base(ADirection)
        {
            _ChartsGrid = AChartsGrid;
        }

        /// <summary>
        /// The space reserved before the axis: the row panel height for a horizontal axis, and the
        /// column panel width for a vertical one.
        /// </summary>
        public override int MinSizeFar
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Direction == TAxisDirection.Horizontal)
                    return _ChartsGrid.PTRows.Height;
                else
                    return _ChartsGrid.PTColumns.Width;
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Init(TChartsInternalGrid AGrid)
        {
            _ChartsGrid = AGrid;
            if (Direction == TAxisDirection.Horizontal)
                Init(_ChartsGrid.GridChart.OLAPChartSettings.AxisX.Label);
            else
                Init(_ChartsGrid.GridChart.OLAPChartSettings.AxisY.Label);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public override void Init(bool AClearBefor)
        {
            base.Init(AClearBefor);
            // IsUpdate stays true only while the pool and scroll bars are updated, and is cleared
            // at the end.
            IsUpdate = true;
            if (Direction == TAxisDirection.Vertical)
            {
                // A vertical axis sets the pool's start width from its own width and its Y zoom
                // from the stretch. A horizontal axis sets only the X zoom.
                _ChartsGrid.WidthPool.StartWidth = AxisSize.Width;
                _ChartsGrid.WidthPool.RememberAxisYWidth(false);
                _ChartsGrid.WidthPool.SetZoomY(GetStretch());
            }
            else
                _ChartsGrid.WidthPool.SetZoomX(GetStretch());

            // The scroll bars are refreshed only after the zoom for this direction has been set.
            _ChartsGrid.RefreshScrollBars();
            IsUpdate = false;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal override void BeforCumulInit()
        {
            base.BeforCumulInit();
        }
        #endregion

        internal override int Top
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Direction == TAxisDirection.Horizontal)
                {
                    // Example: ListX.MinSizeFar 30 plus ListY.Length 200 minus TopShift 50 gives
                    // 180. The limit is grid height 250 minus axis height 40 minus a visible
                    // scroll bar of 17, which gives 193. The smaller value, 180, is used. With
                    // TopShift 0 the sum is 230, so it is clamped to 193 and the axis stays inside
                    // the grid.
                    int res = _ChartsGrid.ListX.MinSizeFar;
                    res += _ChartsGrid.ListY.Length;
                    int tres = res - _ChartsGrid.TopShift;
                    int tres1 = _ChartsGrid.Height - _ChartsGrid.ListX.AxisSize.Height;
                    if (_ChartsGrid.HScrollBar.Visible)
                        tres1 -= _ChartsGrid.HScrollBar.Height;
                    if (tres1 < tres)
                        tres = tres1;
                    return tres;
                }
                else
                {
                    // A vertical axis starts below the row panel and moves up as TopShift grows.
                    int res = _ChartsGrid.PTRows.Height;
                    res -= _ChartsGrid.TopShift;
                    return res;
                }
            }
        }

        internal override int Left
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (Direction == TAxisDirection.Horizontal)
                {
                    // Example: Y axis width 60 plus ListY.MinSizeFar 80 minus LeftShift 20 places
                    // a horizontal axis at 120. A vertical axis uses ListY.MinSizeFar with no
                    // scroll shift.
                    int res = _ChartsGrid.ListY.AxisSize.Width;
                    res += _ChartsGrid.ListY.MinSizeFar;
                    res -= _ChartsGrid.LeftShift;
                    return res;
                }
                else
                    return _ChartsGrid.ListY.MinSizeFar;
            }
        }
    }
}
