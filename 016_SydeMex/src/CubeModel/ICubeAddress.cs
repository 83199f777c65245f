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
    /// The address of a cell of the cube: at most one member of each hierarchy, a measure and its
    /// show mode. A hierarchy with no member in the address is totalled over.
    /// </summary>
    public class ICubeAddress
    {
        internal TCustomOLAPControl FGrid;
        /// <summary>The members by the ID of their level, so equal addresses list them in the same order.</summary>
        internal SortedList<int, TMember> FLevelsAndMembers = new SortedList<int, TMember>();
        internal TMeasure FMeasure;
        internal TMeasureShowMode FMeasureMode;
        /// <summary>Any value a caller keeps with the address (part of its text key).</summary>
        internal object FTag;

        public ICubeAddress(TCustomOLAPControl grid)
        {
            FGrid = grid;
        }

        public ICubeAddress(TCustomOLAPControl grid, TMeasure measure, params TMember[] members)
            : this(grid)
        {
            Measure = measure;
            foreach (TMember m in members)
                AddMember(m);
        }

        public TCustomOLAPControl Grid { get { return FGrid; } }

        public TMeasure Measure
        {
            get { return FMeasure; }
            set
            {
                FMeasure = value;
                if (FMeasureMode != null && FMeasureMode.FMeasure != value)
                    FMeasureMode = null;
            }
        }

        /// <summary>The show mode of the measure; the plain value when null.</summary>
        public TMeasureShowMode MeasureMode
        {
            get
            {
                if (FMeasureMode == null && FMeasure != null)
                    return FMeasure.FShowModes[0];
                return FMeasureMode;
            }
            set { FMeasureMode = value; }
        }

        /// <summary>The position of the show mode in the measure's modes (0 for the plain value).</summary>
        internal int FModeID
        {
            get
            {
                TMeasureShowMode m = MeasureMode;
                return m == null || FMeasure == null ? 0 : Math.Max(0, FMeasure.FShowModes.IndexOf(m));
            }
        }

        public int LevelsCount { get { return FLevelsAndMembers.Count; } }

        public TLevel Levels(int index)
        {
            return FLevelsAndMembers.Values[index].FLevel;
        }

        public TMember Members(int index)
        {
            return FLevelsAndMembers.Values[index];
        }

        private static int LevelKey(TMember m)
        {
            return m.FLevel != null ? m.FLevel.ID : -1;
        }

        /// <summary>
        /// Puts the member into the address in place of any member of the same hierarchy.
        /// </summary>
        public void AddMember(TMember member)
        {
            if (member == null) return;
            if (member.FMemberType == TMemberType.mtMeasure && member.FMeasure != null)
            {
                Measure = member.FMeasure;
                return;
            }
            THierarchy h = member.FLevel != null ? member.FLevel.FHierarchy : null;
            for (int i = FLevelsAndMembers.Count - 1; i >= 0; i--)
            {
                TMember m = FLevelsAndMembers.Values[i];
                if (m.FLevel != null && m.FLevel.FHierarchy == h)
                    FLevelsAndMembers.RemoveAt(i);
            }
            FLevelsAndMembers[LevelKey(member)] = member;
        }

        /// <summary>Removes the member of the hierarchy, so the address totals over it.</summary>
        public void RemoveHierarchy(THierarchy hierarchy)
        {
            for (int i = FLevelsAndMembers.Count - 1; i >= 0; i--)
                if (FLevelsAndMembers.Values[i].FLevel.FHierarchy == hierarchy)
                    FLevelsAndMembers.RemoveAt(i);
        }

        public TMember GetMemberByHierarchy(THierarchy hierarchy)
        {
            foreach (TMember m in FLevelsAndMembers.Values)
                if (m.FLevel != null && m.FLevel.FHierarchy == hierarchy) return m;
            return null;
        }

        public bool HasMember(TMember member)
        {
            return FLevelsAndMembers.ContainsValue(member);
        }

        public ICubeAddress Clone()
        {
            ICubeAddress a = new ICubeAddress(FGrid);
            foreach (KeyValuePair<int, TMember> p in FLevelsAndMembers)
                a.FLevelsAndMembers.Add(p.Key, p.Value);
            a.FMeasure = FMeasure;
            a.FMeasureMode = FMeasureMode;
            return a;
        }

        /// <summary>True when the value comes from an expression rather than from the fact table.</summary>
        public bool IsCalculatedByExpression
        {
            get
            {
                if (FMeasure != null && !string.IsNullOrEmpty(FMeasure.FExpression) &&
                    (FMeasure.FCubeMeasure == null || FMeasure.FFunction == TFunction.stCalculated))
                    return true;
                foreach (TMember m in FLevelsAndMembers.Values)
                {
                    TCalculatedMember c = m as TCalculatedMember;
                    if (c != null && !string.IsNullOrEmpty(c.FExpression)) return true;
                }
                return false;
            }
        }

        /// <summary>True when a member of the address is a group or calculated member.</summary>
        internal bool HasCustomMembers
        {
            get
            {
                foreach (TMember m in FLevelsAndMembers.Values)
                    if (m.FCubeMember == null) return true;
                return false;
            }
        }

        /// <summary>The key of the set of levels of the address (its metaline).</summary>
        public string FLineID
        {
            get
            {
                StringBuilder sb = new StringBuilder();
                foreach (int id in FLevelsAndMembers.Keys)
                {
                    if (sb.Length > 0) sb.Append('.');
                    sb.Append(id);
                }
                return sb.ToString();
            }
        }

        /// <summary>
        /// The depths of the address's members in their parent-child trees, four bits each: the
        /// members of one line have the same depths.
        /// </summary>
        public int FHierID
        {
            get
            {
                int r = 0, i = 0;
                foreach (TMember m in FLevelsAndMembers.Values)
                {
                    r |= Math.Min(m.FDepth, 15) << (4 * i);
                    i = (i + 1) % 8;
                }
                return r;
            }
        }

        /// <summary>The key of the address's cell in its line.</summary>
        public long FLineIdx
        {
            get
            {
                long idx = 0, kpow = 1;
                foreach (TMember m in FLevelsAndMembers.Values)
                {
                    idx += m.FID * kpow;
                    kpow *= m.FLevel.CompleteMembersCount;
                }
                return idx;
            }
        }

        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            foreach (TMember m in FLevelsAndMembers.Values)
                sb.Append(m.FUniqueName).Append(';');
            if (FMeasure != null) sb.Append(FMeasure.FUniqueName);
            return sb.ToString();
        }
    }
}
