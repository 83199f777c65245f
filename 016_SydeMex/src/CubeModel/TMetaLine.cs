using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Text;
#if CYRITIA_WEB
using SydeMex.CyriTia.Common;
using TCustomOLAPControl = SydeMex.CyriTia.Web.TCustomOLAPGrid;
namespace SydeMex.CyriTia.Web
#else
using SydeMex.Common;
namespace SydeMex.WinForms
#endif
{
    /// <summary>
    /// The data of one set of levels: a line for each measure (and set of member depths), whose
    /// cells are keyed by the member IDs of those levels in mixed radix (GetLineIdx).
    /// </summary>
    [Serializable]
    public class TMetaLine
    {
        [NonSerialized]
        internal TCustomOLAPControl FGrid;
        [NonSerialized]
        internal List<TLevel> fLevels = new List<TLevel>();
        internal List<int> fLevelIndexes = new List<int>();
        [NonSerialized]
        internal Dictionary<string, TLine> fLines = new Dictionary<string, TLine>();
        [NonSerialized]
        internal TLine cache_line;

        internal TMetaLine(TCustomOLAPControl Grid, IList<int> LevelIndexes)
        {
            FGrid = Grid;
            fLevelIndexes.AddRange(LevelIndexes);
            foreach (int id in LevelIndexes)
                fLevels.Add(FindLevel(Grid, id));
        }

        public TMetaLine()
        {
        }

        private static TLevel FindLevel(TCustomOLAPControl grid, int id)
        {
            foreach (TDimension d in grid.Dimensions)
                foreach (THierarchy h in d.FHierarchies)
                {
                    if (h.FCubeHierarchy == null) continue;
                    foreach (TLevel l in h.Levels)
                        if (l.ID == id) return l;
                }
            return null;
        }

        /// <summary>The key of a cell: the member IDs in mixed radix of the levels' member counts.</summary>
        internal long GetLineIdx(IList<TMember> members)
        {
            long idx = 0, kpow = 1;
            for (int i = 0; i < members.Count; i++)
            {
                idx += members[i].FID * kpow;
                kpow *= fLevels[i].CompleteMembersCount;
            }
            return idx;
        }

        /// <summary>The member IDs of a cell key.</summary>
        internal int[] DecodeLineIdx(long idx)
        {
            int[] result = new int[fLevels.Count];
            for (int i = 0; i < fLevels.Count; i++)
            {
                long radix = fLevels[i].CompleteMembersCount;
                result[i] = (int)(idx % radix);
                idx /= radix;
            }
            return result;
        }

        /// <summary>
        /// Lines are kept per measure and member depths; the show mode changes only how the cells
        /// show the values, so all modes of a measure share one line.
        /// </summary>
        internal string GetKey(int HierID, TMeasure AMeasure, TMeasureShowMode Mode)
        {
            return HierID.ToString() + "|" + (AMeasure != null ? AMeasure.UniqueName : "");
        }

        /// <summary>The line last used if it is the one asked for; derived metalines make the others.</summary>
        internal virtual TLine GetLine(int HierID, TMeasure AMeasure, TMeasureShowMode Mode)
        {
            if (cache_line != null && cache_line.fHierID == HierID && cache_line.fMeasure == AMeasure)
                return cache_line;
            return null;
        }

        /// <summary>Drops the lines; they are read again when asked for.</summary>
        internal void ClearData()
        {
            foreach (TLine l in fLines.Values)
                l.ClearData();
            fLines.Clear();
            cache_line = null;
        }
    }
}
