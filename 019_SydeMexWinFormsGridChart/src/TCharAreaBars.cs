/*
 * Keeps bar-stack data per key, together with the largest positive sum and the smallest negative
 * sum across all stacks. Callers fill the map through Add or the indexer, then call RefreshData to
 * fold each stack's SummPositiv and SummNevative into MaxPositiv and MinNegativ. The extremes and
 * the map are reset separately: ClearData resets only the extremes, and Clear empties only the
 * map.
 */
namespace SydeMex.WinForms.GridChart
{
    using System.Collections.Generic;
    using SydeMex.CommonChart;
    using System;
    using System.Runtime.CompilerServices;

    /// <summary>
    /// Данніе для стека баров !TChartArea
    /// </summary>
    internal class TCharAreaBars
    {
        #region Fields
        /// <summary>
        /// Keyed by arbitrary objects; Add throws on a duplicate key, while the indexer setter
        /// replaces the entry.
        /// </summary>
        private Dictionary<object, TBarStackData> _Dict;
        /// <summary>
        /// Starts at 0 and only grows through Math.Max, so it never drops below zero until
        /// ClearData resets it.
        /// </summary>
        public double MaxPositiv;
        public double MinNegativ;
        #endregion

        #region Methods
        [MethodImpl(MethodImplOptions.NoInlining)]
        public TCharAreaBars()
        {
            _Dict = new Dictionary<object, TBarStackData>();
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void RefreshData(bool ClearBefor)
        {
            // Without clearing, the extremes carry over from earlier calls, so values from stacks
            // removed since then still count.
            if (ClearBefor)
                ClearData();
            foreach (TBarStackData bsd in _Dict.Values)
            {
                // Example: after clearing, stacks with positive sums 5 and 3 and negative sums -2
                // and -7 give MaxPositiv 5 and MinNegativ -7. If every negative sum is 0,
                // MinNegativ stays 0.
                MaxPositiv = Math.Max(MaxPositiv, bsd.SummPositiv);
                MinNegativ = Math.Min(MinNegativ, bsd.SummNevative);
            }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void ClearData()
        {
            MaxPositiv = 0;
            MinNegativ = 0;
        }
        #endregion

        #region Class

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal bool ContainsKey(object p)
        {
            return _Dict.ContainsKey(p);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Add(object p, TBarStackData p2)
        {
            _Dict.Add(p, p2);
        }

        public TBarStackData this[object index]
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get { return _Dict[index]; }
            [MethodImpl(MethodImplOptions.NoInlining)]
            set { _Dict[index] = value; }
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        internal void Clear()
        {
            _Dict.Clear();
        }
        #endregion
    }
}
