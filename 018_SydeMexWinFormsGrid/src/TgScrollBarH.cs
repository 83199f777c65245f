/*
 * A horizontal scroll bar for the grid that works out its own visibility, position, Maximum and
 * LargeChange from the grid's total cell-set size, its client size and the fixed-area boundary.
 * RefreshPosition decides whether each bar is needed and writes both results into the grid's
 * ScrollCalcSize. It then places itself from those values and sets its range. Tag keeps the
 * visibility the bar would want, even while it is hidden.
 */
using System;
using System.Windows.Forms;
using SydeMex.Common;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Горизонтальный ScrollBar сетки
    /// </summary>
    internal class TgScrollBarH : HScrollBar
    {
        /// <summary>
        /// Ссылка на сетку
        /// </summary>
        private TInternalGrid FGrid;
        /// <summary>
        /// Свойство ссылки на сетку
        /// </summary>
        public TInternalGrid Grid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGrid; }
        }
        /// <summary>
        /// Конструктор, вызывает inherited
        /// </summary>
        /// <param name="AGrid">Ссылка на сетку</param>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgScrollBarH(TInternalGrid AGrid)
        {
                FGrid = AGrid;
                this.SetStyle(ControlStyles.ResizeRedraw, true);
                this.VisibleChanged += new EventHandler(TgScrollBarH_VisibleChanged);
        }
        /// <summary>
        /// Вызывается при возникновении события VisibleChanged
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TgScrollBarH_VisibleChanged(object sender, EventArgs e)
        {
            // Tag mirrors visibility; RefreshPosition also writes the wanted state there when
            // automatic scroll bars are off and the bar is forced hidden.
            Tag = Visible;
        }
        /// <summary>
        /// Перерасчитывает все полосы прокрутки
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshPosition()
        {
            int xAll = 0;
            int yAll = 0;
            int h = 0;
            int maximum = 0;
            // Layout is suspended for the many property changes below and resumed at the end.
            SuspendLayout();

            bool v, h2;

            TgGridAxisDrawInfo xHorz = Grid.GridDrawInfo.Horz;
            TgGridAxisDrawInfo xVert = Grid.GridDrawInfo.Vert;
            // Overflow in pixels; a negative value means spare room.
            xAll = Grid.WidthAllCellSet - Grid.Width;
            yAll = Grid.HeightAllCellSet - Grid.Height;
            v = false;
            h2 = false;
            // Both bars show when one axis overflows and the other is short by less than the other
            // bar's thickness, since that bar would eat the room. Example: xAll = 5, yAll = -10,
            // bar height 17 gives both bars.
            if ((xAll >= 0) && (yAll >= -Grid.ScrollBarH.Height) || (xAll >= -Grid.ScrollBarV.Width)
                && (yAll >= 0))
            {
                v = true;
                h2 = true;
            }
            else if ((xAll >= 0) && (yAll < 0))
            {
                h2 = true;
            }
            else if ((xAll < 0) && (yAll >= 0))
            {
                v = true;
            }
            // The vertical bar's visibility and size are stored in the grid's shared
            // ScrollCalcSize.
            Grid.ScrollCalcSize.Horz.Visible = h2;
            Grid.ScrollCalcSize.Vert.Visible = v;
            Grid.ScrollCalcSize.Vert.Width = Grid.ScrollBarV.Width;
            Grid.ScrollCalcSize.Horz.Height = Grid.ScrollBarH.Height;
            Grid.FScrollCalcSize.Horz.Left = xHorz.FixedBoundary;
            Grid.FScrollCalcSize.Horz.Top = Grid.Height - Height;
            // The track starts after the fixed columns and loses the vertical bar's width when
            // that bar is visible.
            h = Grid.Width - xHorz.FixedBoundary;
            if (v)
            {
                h -= Grid.ScrollBarV.Width;
            }
            Grid.ScrollCalcSize.Horz.Width = h;

            // Narrows the flag by the grid's ScrollBars style; ScrollCalcSize.Horz.Visible above
            // keeps the unfiltered result.
            h2 = (h2) && ((TScrollStyle.ssBoth == Grid.ScrollBars) || (TScrollStyle.ssHorizontal == Grid.ScrollBars));


            h = Grid.WidthAllCellSet - Grid.Width;
            if (v)
            {
                h = h + Grid.ScrollBarV.Width;
            }
            h = Math.Max(h, 0);
            int LC = Grid.Width - xHorz.FixedBoundary;
            if (h2)
            {
                LC -= Grid.ScrollBarH.Height;
            }
            if (v)
            {
                LC -= Grid.ScrollBarV.Width;
            }
            LC = Math.Max(LC, 1);
            // In WinForms the largest reachable Value is Maximum - LargeChange + 1, so this makes
            // it equal h. Example: h = 200 and LC = 300 give Maximum 499 and Values 0 to 200.
            maximum = h + LC - 1;

            // Visible is only assigned when it changes, to avoid needless VisibleChanged events.
            if (Visible != h2)
            {
                Visible = h2;
            }
            Top = Grid.ScrollCalcSize.Horz.Top;
            Left = Grid.ScrollCalcSize.Horz.Left;
            Width = Grid.ScrollCalcSize.Horz.Width;

            // With automatic scroll bars off the bar stays hidden, and Tag records whether it
            // would have been shown.
            if (!Grid.VisualSettings.AutoScrollBars)
            {
                Visible = false;
                Tag = h2;
            }

            Maximum = maximum;
            LargeChange = LC;

            ResumeLayout();
            Invalidate();
        }
    }
}
