/*
 * Holds one fact table row: its cube members, measure values and any date values, with the dates
 * kept in a compact array that is reached through a per-level index map.
 */
using System;
using System.Web;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    internal class TInternalFactTableItem
    {
        internal bool fIgnore;
        internal TCubeMember[] fMembers;
        internal object[] fMeasures;
        private DateTime[] dates;
        /// <summary>
        /// Maps a level index to a slot in dates; the constructor stores the caller's array
        /// reference, so the map is shared with the caller and not copied.
        /// </summary>
        private int[] dateIndexes;
        
        [MethodImpl(MethodImplOptions.NoInlining)]
        internal TInternalFactTableItem(int MemberCount, int MeasureCount, int[] dateIndexes, int dateCount)
        {
            fMembers = new TCubeMember[MemberCount];
            fMeasures = new object[MeasureCount];
            // With a dateCount of zero no date array is made, and DateCount then reports 0.
            if (dateCount > 0)
            {
                dates = new DateTime[dateCount];
            }
            this.dateIndexes = dateIndexes;
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public DateTime GetDate(int levelIndex)
        {
            // For example, if dateIndexes[2] is 1, GetDate(2) reads dates[1].
            return dates[dateIndexes[levelIndex]];
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public void SetDate(int levelIndex, DateTime value)
        {
            dates[dateIndexes[levelIndex]] = value;
        }

        public int DateCount
        {
            [MethodImpl(MethodImplOptions.NoInlining)]
            get
            {
                // A null in either array means the row holds no dates.
                if (dateIndexes == null || dates == null)
                {
                    return 0;
                }
                return dates.Length;
            }
        }
    }
}
