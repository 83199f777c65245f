using System;
using System.Windows.Forms;
using System.Runtime.CompilerServices;
using SydeMex.Common;

namespace SydeMex.WinForms.Grid
{
    /// <summary>
    /// The filter button on a level header cell of the grid (018 TgSystemSpans.cs).
    /// </summary>
    internal class TgFilterGridButton : TgFilterButton, IDisposable
    {
        internal TSpanMember FCellSpan;


        [MethodImpl(MethodImplOptions.NoInlining)]
        public TgFilterGridButton(TOLAPControlGeneral AGrid, TSpanMember ACellSpan)
            : 
            base(AGrid)
        {
            FCellSpan = ACellSpan;
            FCol = FCellSpan.Col;
            FRow = FCellSpan.Row;
        }

        /// <summary>
        /// Returns cell space (internal)
        /// </summary>
        protected TSpanMember CellSpan
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                return FCellSpan;
            }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set
            {
                FCellSpan = value;
            }
        }

        /// <summary>
        /// Left button position coordinates
        /// </summary>
        public int LeftGRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (FCellSpan != null)
                {
                    // The button sits 3 pixels in from the span's top-left corner, or at (3, 3)
                    // when there is no span.
                    return FCellSpan.Left + 3;
                }
                else
                {
                    return 3;
                }
            }
        }

        /// <summary>
        /// Top button position coordinates
        /// </summary>
        public int TopGRID
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                if (FCellSpan != null)
                {
                    return FCellSpan.Top + 3;
                }
                else
                {
                    return 3;
                }
            }
        }

        /// <summary>
        /// Destructor
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public void Dispose()
        {
            GC.SuppressFinalize(this);
            Close(true);
        }

        /// <summary>
        /// Close
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        private void Close(bool disposing)
        {
            lock (this)
            {
                if (disposing)
                {
                    FCellSpan = null;
                }
            }
            base.Dispose();
        }
    }
}
