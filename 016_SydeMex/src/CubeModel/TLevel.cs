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
    /// A level of a control's hierarchy: the control's members of a cube level, whether the level is
    /// shown, and its text or date filter.
    /// </summary>
    public partial class TLevel : IDescriptionable
    {
        internal THierarchy FHierarchy;
        internal TCubeLevel FCubeLevel;
        internal TMeasures FMeasures;
        internal string FDisplayName;
        internal string FUniqueName;
        internal string FDescription;
        internal int FIndex;
        internal bool FVisible;
        internal TFilter FFilter;
        /// <summary>Top members (roots of a parent-child level, all members of a flat one).</summary>
        internal TMembers FMembers = new TMembers();
        /// <summary>Every member of the level by ID: the cube's members first, then the control's own.</summary>
        internal List<TMember> FAllMembers = new List<TMember>();
        internal bool FInitialized;

        internal TLevel(THierarchy hierarchy, TCubeLevel cubeLevel)
        {
            FHierarchy = hierarchy;
            FCubeLevel = cubeLevel;
            if (cubeLevel != null)
            {
                FDisplayName = cubeLevel.FDisplayName;
                FUniqueName = cubeLevel.FUniqueName;
                FDescription = cubeLevel.FDescription;
                FIndex = cubeLevel.fLevelIndex;
            }
        }

        /// <summary>The level of measures: one member per measure.</summary>
        internal TLevel(TMeasures measures)
        {
            FMeasures = measures;
            FDisplayName = "Measures";
            FUniqueName = "[Measures]";
            FVisible = true;
            FInitialized = true;
        }

        public THierarchy Hierarchy { get { return FHierarchy; } }

        public TCubeLevel CubeLevel { get { return FCubeLevel; } }

        public string DisplayName { get { return FDisplayName; } }

        public string UniqueName { get { return FUniqueName; } }

        public string Description { get { return FDescription; } }

        /// <summary>The level's position in the cube's list of levels.</summary>
        public int ID { get { return FCubeLevel != null ? FCubeLevel.fID : -1; } }

        /// <summary>The level's position in its hierarchy.</summary>
        public int Index { get { return FIndex; } }

        public TCustomOLAPControl Grid
        {
            get
            {
                if (FHierarchy != null) return FHierarchy.Grid;
                return FMeasures != null ? FMeasures.FGrid : null;
            }
        }

        public bool Initialized { get { return FInitialized; } }

        public TMembers Members
        {
            get
            {
                if (!FInitialized && FHierarchy != null)
                    FHierarchy.InitHierarchy(-1);
                return FMembers;
            }
        }

        /// <summary>The number of member IDs of the level (the size of its key space).</summary>
        public int CompleteMembersCount { get { return Math.Max(1, FAllMembers.Count); } }

        public bool Visible
        {
            get { return FVisible; }
            set
            {
                if (FVisible == value) return;
                FVisible = value;
                TCustomOLAPControl g = Grid;
                if (g != null && g.CellSet != null && !g.IsUpdating)
                {
                    g.CellSet.Rebuild();
#if !CYRITIA_WEB
                    // as a hierarchy's change: the chart's cell set tells the chart nothing itself
                    if (g.CellsetMode == TCellsetMode.cmChart)
                        g.EndChange(TGridEventType.geRebuildNodes);
#endif
                }
            }
        }

        /// <summary>The kind of the level's members (htMeasures for the level of measures).</summary>
        public THierarchyDataType LevelType
        {
            get
            {
                if (FMeasures != null) return THierarchyDataType.htMeasures;
                if (FCubeLevel != null) return FCubeLevel.FLevelType;
                return THierarchyDataType.htCommon;
            }
        }

        private TPagerSettings FPagerSettings;

        /// <summary>How the members of the level are split into pages.</summary>
        public TPagerSettings PagerSettings
        {
            get { return FPagerSettings ?? (FPagerSettings = new TPagerSettings()); }
        }

        public TTotalAppearance TotalAppearance
        {
            get { return FHierarchy != null ? FHierarchy.TotalAppearance : TTotalAppearance.taInvisible; }
        }

        /// <summary>The text or date filter of the level; null when none.</summary>
        public TFilter Filter
        {
            get { return FFilter; }
            set
            {
                FFilter = value;
                TCustomOLAPControl g = Grid;
                if (g != null && g.FFilteredLevels != null)
                {
                    if (value != null && !g.FFilteredLevels.Contains(this))
                        g.FFilteredLevels.Add(this);
                    if (value == null)
                        g.FFilteredLevels.Remove(this);
                }
            }
        }

        internal void AddMember(TMember m)
        {
            if (m.FID < 0 || m.FID >= FAllMembers.Count || FAllMembers[m.FID] != m)
            {
                m.FID = FAllMembers.Count;
                FAllMembers.Add(m);
            }
        }

        internal void RemoveMember(TMember m)
        {
            if (m.FID >= 0 && m.FID < FAllMembers.Count && FAllMembers[m.FID] == m)
                FAllMembers[m.FID] = null;
            FMembers.Remove(m);
        }

        /// <summary>The control's member of a member of the cube level.</summary>
        internal TMember GetMemberByCubeMember(TCubeMember m)
        {
            if (m == null) return null;
            if (!FInitialized && FHierarchy != null)
                FHierarchy.InitHierarchy(-1);
            if (m.FID >= 0 && m.FID < FAllMembers.Count)
            {
                TMember r = FAllMembers[m.FID];
                if (r != null && r.FCubeMember == m) return r;
            }
            return FindMember(m.FUniqueName);
        }

        /// <summary>The members of the level under the member (the member itself on this level), in their order.</summary>
        internal void MembersUnder(TMember m, List<TMember> into)
        {
            if (m.FLevel == this)
            {
                into.Add(m);
                return;
            }
            foreach (TMember c in m.FChildren) MembersUnder(c, into);
            foreach (TMember c in m.FNextLevelChildren) MembersUnder(c, into);
        }

        /// <summary>
        /// The members of the level in their order: Members on the first level (where the roots
        /// are), the members under the first level's members below it.
        /// </summary>
        internal List<TMember> OrderedMembers()
        {
            List<TMember> result = new List<TMember>();
            if (FHierarchy == null || FIndex == 0)
                result.AddRange(Members);
            else
                foreach (TMember m in FHierarchy.Levels[0].Members)
                    MembersUnder(m, result);
            return result;
        }

        public TMember GetMemberByID(int id)
        {
            if (id < 0 || id >= FAllMembers.Count) return null;
            return FAllMembers[id];
        }

        public TMember FindMember(string uniqueName)
        {
            if (!FInitialized && FHierarchy != null)
                FHierarchy.InitHierarchy(-1);
            foreach (TMember m in FAllMembers)
                if (m != null && m.FUniqueName == uniqueName) return m;
            return null;
        }

        public TMember FindMemberByName(string displayName)
        {
            foreach (TMember m in FAllMembers)
                if (m != null && string.Compare(m.FDisplayName, displayName, StringComparison.CurrentCultureIgnoreCase) == 0)
                    return m;
            return null;
        }

        /// <summary>
        /// A hierarchy of the same dimension made of this level alone (a level of a composite
        /// hierarchy taken out to pivot on its own); null if there is none.
        /// </summary>
        public THierarchy ConvertLevelToHierarchy()
        {
            if (FHierarchy == null || FCubeLevel == null || FHierarchy.FDimension == null) return null;
            TCubeHierarchy source = FCubeLevel.FSourceHierarchy;
            if (source == null || source == FHierarchy.FCubeHierarchy) return null;
            foreach (THierarchy h in FHierarchy.FDimension.Hierarchies)
                if (h.FCubeHierarchy == source || h.UniqueName == source.FUniqueName)
                    return h;
            return null;
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
