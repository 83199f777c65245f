using System;
using System.Linq;
using System.Runtime.CompilerServices;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// Содержит в себе структуру 
    /// ограниченный область для отрисовки текста RectTextArea,
    /// границы прямоугольника, внутри коорого выводится одна строка текста RectTextOnceString,
    /// границы прямоугольника, внутри которого выводится целиком текст RectTextOnly,
    /// максимально возможный размер текста MaxTextSize, 
    /// минимально возможный размер текста MinTextSize,
    /// отступы для текста EdgeLeft и EdgeByImage,
    /// минимальный размер ячейки MinCellWidth, MinCellHeight
    /// </summary>
    internal class TEdgesTextCell : IDisposable
    {
        /// <summary>
        /// Each flag resets its own group of fields to zero, so callers can recompute only what has
        /// changed.
        /// </summary>
        public void ResetToZero(bool ATextAddons, bool ATextEdges, bool ATextOnce)
        {
            if (ATextAddons)
            {
                FEdgeLeft = 0;
                // Image offset: X widens the text edge and Y adds to its height, see SummEdgeWidth
                // and SummEdgeHeight.
                FEdgeByImage=new TPoint(0,0);
            }

            if (ATextOnce)
                FRectTextOnceString = new System.Drawing.Rectangle(0,0,0,0);

            if (ATextEdges)
            {
                FRectTextArea = new TRectangle(0, 0, 0, 0);
                FRectTextOnly = new System.Drawing.Rectangle(0, 0, 0, 0);
            }
        }
        /// <summary>
        /// Хранит ссылку на текущий грид
        /// </summary>
        internal TInternalGrid FGrid;

        /// <summary>
        /// Выделенная область, где может быть размещен текст
        /// </summary>
        private TRectangle FRectTextArea = new TRectangle();
        // границы прямоугольника, внутри которого выводится одна строка текста длиной FSizeTextMax, если весь текст не помещается в область
        private System.Drawing.Rectangle FRectTextOnceString = new System.Drawing.Rectangle();
        // границы прямоугольника, внутри которого выводится целиком текст, если есть возможность разместить его в FRectTextArea с минимально возможным размером шрифта
        private System.Drawing.Rectangle FRectTextOnly = new System.Drawing.Rectangle();
        // минимально возможный размер текста максимально длинной строки
        private Size FMinTextSize = new Size(0,0);
        // максимально возможный размер текста максимально длинной строки
        private Size FMaxTextSize = new Size(0,0);
        // отступ текста слева
        private int FEdgeLeft;

        internal TInternalGrid Grid
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FGrid; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TEdgesTextCell(TInternalGrid AGrid)
        {   
            FGrid = AGrid;
        }

        private System.Drawing.Size FMinCellSize = new System.Drawing.Size();

        private TPoint FEdgeByImage = new TPoint();
        public TPoint EdgeByImage
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FEdgeByImage; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FEdgeByImage = value; }
        }

        public int EdgeLeft
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FEdgeLeft; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FEdgeLeft = value; }
        }

        public Size MinTextSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FMinTextSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FMinTextSize = value; }
        }

        public Size MaxTextSize
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FMaxTextSize; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FMaxTextSize = value; }
        }

        public int MinCellWidth
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FMinCellSize.Width; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FMinCellSize.Width = value; }
        }

        public int MinCellHeight
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FMinCellSize.Height; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FMinCellSize.Height = value; }
        }

        public int SummEdgeWidth
        {
            // Left edge plus image offset plus 2 px, never negative; for example EdgeLeft 4 and
            // image X 16 give 22.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Math.Max(FEdgeLeft + FEdgeByImage.X + 2, 0); }
        }

        public int SummEdgeHeight
        {
            // Image Y offset plus 2 px, clamped at 0.
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return Math.Max(FEdgeByImage.Y + 2, 0); }
        }

        public TRectangle RectTextArea 
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FRectTextArea; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FRectTextArea = value; }
        }

        public System.Drawing.Rectangle RectTextOnceString
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FRectTextOnceString; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FRectTextOnceString = value; }
        }

        public System.Drawing.Rectangle RectTextOnly
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return FRectTextOnly; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { FRectTextOnly = value; } 
        }

        /// <summary>
        /// There are no unmanaged resources; this exists to satisfy IDisposable.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            
        }
    }
}
