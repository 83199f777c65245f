/*
 * Vertical scroll bar of the grid that sizes itself from the grid's layout. RefreshPosition
 * compares the full cell set's size with the control's size to decide which bars are needed. It
 * writes the results into Grid.ScrollCalcSize, puts this bar on the right edge below the fixed
 * rows, and sets Maximum and LargeChange so the scroll range equals the hidden height. Tag follows
 * visibility, and mouse moves record the cursor's screen position.
 */
using System;
using System.Linq;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace SydeMex.WinForms.Grid
{
    internal class TgScrollBarV : VScrollBar
    {
        #region Класс объекта передвижения содержит вертикальный и горизонтальный скроллинги
        private TInternalGrid FGrid;

        private enum TScrollMode { smNormal, smSlowly };
        private TScrollMode _ScrollMode;
        #region marshall mouse
        /// <summary>
        /// Win32 SetCursorPos, which moves the cursor to screen coordinates.
        /// </summary>
        [DllImport("user32.dll", EntryPoint = "SetCursorPos")]
        [return: MarshalAsAttribute(UnmanagedType.Bool)]
        public static extern bool SetMousePosition(
            [In()] int x,
            [In()] int y);

        #endregion
        
        public TInternalGrid Grid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGrid; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgScrollBarV(TInternalGrid AGrid)
            : base()
        {

            FGrid = AGrid;
            _ScrollMode = TScrollMode.smNormal;
            MouseMove += TgScrollBarV_MouseMove;
            VisibleChanged += TgScrollBarV_VisibleChanged;
        }

        #region events
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TgScrollBarV_VisibleChanged(object sender, EventArgs e)
        {
            // Tag keeps the last visibility, which RefreshPosition may overwrite.
            Tag = Visible;
        }

        /// <summary>
        /// переменная для хранения последних координат мышы запоминаем их для корректной работы авторасширения скроллов
        /// </summary>
        private Point _LastMouse;

        [MethodImpl(MethodImplOptions.NoInlining)]
        private void TgScrollBarV_MouseMove(object sender, MouseEventArgs e)
        {
            // Control.MousePosition is in screen coordinates, unlike e.Location.
            _LastMouse = Control.MousePosition;
        }
        #endregion

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshPosition()
        {
            int dx, dy, LargeH, LargeV;
            bool LocalVisibleVert, LocalVisibleHorz;
            // данные сетки
            TgGridAxisDrawInfo LocalHoriz = Grid.GridDrawInfo.Horz;
            TgGridAxisDrawInfo LocalVert = Grid.GridDrawInfo.Vert;

            // default sizes
            dx = Grid.WidthAllCellSet - Grid.Width;
            // Positive dx or dy means the cell set overflows in that direction.
            dy = Grid.HeightAllCellSet - Grid.Height;

            // размеры скроллов
            LocalVisibleVert = false;
            LocalVisibleHorz = false;
            // Both bars are needed when one direction overflows and the other overflows once the
            // first bar takes its space. Example: dx=5, dy=-10, horizontal bar 17 high: -10 >=
            // -17, so both bars show.
            if ((dx >= 0 && dy >= -Grid.ScrollBarH.Height) ||
                (dx >= -Grid.ScrollBarV.Width && dy >= 0))
            {
                LocalVisibleVert = true;
                LocalVisibleHorz = true;
            }
            else
            { // если один из скроллов точно будет отображаться
                if (dx >= 0 && dy < 0)
                    LocalVisibleHorz = true;
                else if (dx < 0 && dy >= 0)
                    LocalVisibleVert = true;
            }

            Grid.ScrollCalcSize.Horz.Visible = LocalVisibleHorz;
            Grid.ScrollCalcSize.Vert.Visible = LocalVisibleVert;


            // настройки для отображения
            Grid.ScrollCalcSize.Vert.Width = Grid.ScrollBarV.Width;
            Grid.ScrollCalcSize.Horz.Height = Grid.ScrollBarH.Height;

            // вертикальный скролл
            Grid.ScrollCalcSize.Vert.Left = Grid.Width - Width;
            Grid.ScrollCalcSize.Vert.Top = LocalVert.FixedBoundary;

            LargeV = Grid.Height - LocalVert.FixedBoundary;
            if (LocalVisibleHorz)
                LargeV -= Grid.ScrollBarH.Height;

            Grid.ScrollCalcSize.Vert.Height = LargeV;

            // The vertical bar is also hidden unless ScrollBars allows vertical scrolling.
            LocalVisibleVert = LocalVisibleVert &&
                ((TScrollStyle.ssVertical == Grid.ScrollBars) ||
                (TScrollStyle.ssBoth == Grid.ScrollBars));

            // The hidden height, extended by the horizontal bar that covers the bottom rows, never
            // below 0.
            LargeH = Grid.HeightAllCellSet - Grid.Height;
            if (LocalVisibleHorz)
                LargeH += Grid.ScrollBarH.Height;

            LargeH = Math.Max(LargeH, 0);

            LargeV = Grid.Height - LocalVert.FixedBoundary;
            if (LocalVisibleVert)
                LargeV -= Grid.ScrollBarV.Width;
            if (LocalVisibleHorz)
                LargeV -= Grid.ScrollBarH.Height;
            // The page size, which is never below 1.
            LargeV = Math.Max(LargeV, 1);

            #region настройка Scroll вертикального грида
            if (Visible != LocalVisibleVert)
                Visible = LocalVisibleVert;
            Top = Grid.ScrollCalcSize.Vert.Top;
            Left = Grid.ScrollCalcSize.Vert.Left;
            Height = Grid.ScrollCalcSize.Vert.Height;

            // Hiding the bar raises VisibleChanged, which sets Tag to false. Tag is then set back
            // to the computed need, so this order matters.
            if (!Grid.VisualSettings.AutoScrollBars)
            {
                Visible = false;
                Tag = LocalVisibleVert;
            }
            // The highest reachable Value is Maximum - LargeChange + 1, which equals LargeH.
            // Example: LargeH=200 and LargeV=300 give Maximum 499, so the top Value is 200.
            Maximum = LargeH + LargeV - 1;
            LargeChange = LargeV;
            #endregion
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnScroll(ScrollEventArgs se)
        {
            base.OnScroll(se);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseDown(MouseEventArgs e)
        {
            base.OnMouseDown(e);
            // Each mouse press puts the bar back in normal scroll mode.
            _ScrollMode = TScrollMode.smNormal;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        protected override void OnMouseMove(MouseEventArgs e)
        {
            base.OnMouseMove(e);
        }

        #endregion
    }
}
