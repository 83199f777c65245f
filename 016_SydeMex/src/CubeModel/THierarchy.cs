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
    /// A hierarchy as a control uses it: its levels and members, where it is pivoted, how its members
    /// are filtered, sorted and grouped, and its calculated members.
    /// </summary>
    public partial class THierarchy : IDescriptionable, IStreamedObject
    {
        internal TDimension FDimension;
        internal TCubeHierarchy FCubeHierarchy;
        internal string FUniqueName;
        internal TLevels FLevels = new TLevels();
        internal bool FFiltered;
        internal bool FVisible = true;
        internal bool FTakeFiltersIntoCalculations = true;
        internal bool FUnfetchedMembersVisible = true;
        internal bool FAllowFilter = true;
        internal bool FAllowHierarchyEditor = true;
        internal bool FAllowMultiselect = true;
        internal bool FAllowChangeTotalAppearance = true;
        internal bool FAllowResort = true;
        internal bool FAllowSwapMembers = true;
        internal bool FOverrideSortMethods;
        internal TMembersSortType FSortType = TMembersSortType.msTypeRelated;
        internal TTotalAppearance FTotalAppearance = TTotalAppearance.taLast;
        internal string FFormatString;
        internal THierarchyState FState = THierarchyState.hsNone;
        internal int FUpdateCounter;
        internal bool FInitEventFired;
        internal List<TMember> FCustomMembers = new List<TMember>();
        internal List<TIntelligence> FIntelligence = new List<TIntelligence>();
        /// <summary>The user moved members by hand; sorting keeps their order.</summary>
        internal bool FCustomOrder;

        internal THierarchy(TDimension dimension)
        {
            FDimension = dimension;
        }

        public TDimension Dimension { get { return FDimension; } }

        public TCubeHierarchy CubeHierarchy { get { return FCubeHierarchy; } }

        public TCustomOLAPControl Grid { get { return FDimension != null ? FDimension.FGrid : null; } }

        public string UniqueName
        {
            get { return FCubeHierarchy != null ? FCubeHierarchy.FUniqueName : FUniqueName; }
        }

        public string DisplayName { get { return FCubeHierarchy != null ? FCubeHierarchy.FDisplayName : FUniqueName; } }

        public string Description { get { return FCubeHierarchy != null ? FCubeHierarchy.FDescription : ""; } }

        public THierarchyOrigin Origin { get { return FCubeHierarchy != null ? FCubeHierarchy.FOrigin : THierarchyOrigin.hoUnknown; } }

        public THierarchyDataType TypeOfData { get { return FCubeHierarchy != null ? FCubeHierarchy.FTypeOfMembers : THierarchyDataType.htCommon; } }

        public bool IsDate { get { return FCubeHierarchy != null && FCubeHierarchy.IsDate; } }

        public TLevels Levels
        {
            get
            {
                if (FLevels.Count == 0) CreateLevels();
                return FLevels;
            }
        }

        /// <summary>Initialized once the members are read; active while on the rows, columns or page.</summary>
        public THierarchyState State
        {
            get
            {
                THierarchyState s = FState;
                TCustomOLAPControl g = Grid;
                if (g != null && g.FLayout != null &&
                    (g.FLayout.fRowAxis.Contains(this) || g.FLayout.fColumnAxis.Contains(this) || g.FLayout.fPageAxis.Contains(this)))
                    s |= THierarchyState.hsActive;
                return s;
            }
        }

        public bool Visible
        {
            get { return FVisible; }
            set { FVisible = value; }
        }

        /// <summary>True when a member of the hierarchy is hidden by a filter.</summary>
        public bool Filtered { get { return FFiltered; } }

        /// <summary>True when a level of the hierarchy has a text or date filter.</summary>
        public bool FilteredByLevelFilters
        {
            get
            {
                foreach (TLevel l in FLevels)
                    if (l.FFilter != null) return true;
                return false;
            }
        }

        /// <summary>Whether the hidden members are left out of the totals too.</summary>
        public bool TakeFiltersIntoCalculations
        {
            get { return FTakeFiltersIntoCalculations; }
            set
            {
                if (FTakeFiltersIntoCalculations == value) return;
                FTakeFiltersIntoCalculations = value;
                DataChanged();
            }
        }

        /// <summary>Whether members the control has not read yet count as visible.</summary>
        public bool UnfetchedMembersVisible
        {
            get { return FUnfetchedMembersVisible; }
            set { FUnfetchedMembersVisible = value; }
        }

        /// <summary>The time intelligences the measures can be shown with along this hierarchy.</summary>
        public List<TIntelligence> Intelligence { get { return FIntelligence; } }

        public bool AllowFilter { get { return FAllowFilter; } set { FAllowFilter = value; } }
        public bool AllowHierarchyEditor { get { return FAllowHierarchyEditor; } set { FAllowHierarchyEditor = value; } }
        public bool AllowMultiselect { get { return FAllowMultiselect; } set { FAllowMultiselect = value; } }
        public bool AllowChangeTotalAppearance { get { return FAllowChangeTotalAppearance; } set { FAllowChangeTotalAppearance = value; } }
        public bool AllowResort { get { return FAllowResort; } set { FAllowResort = value; } }
        public bool AllowSwapMembers { get { return FAllowSwapMembers; } set { FAllowSwapMembers = value; } }

        public string FormatString { get { return FFormatString; } set { FFormatString = value; } }

        public TTotalAppearance TotalAppearance
        {
            get { return FTotalAppearance; }
            set
            {
                if (FTotalAppearance == value) return;
                FTotalAppearance = value;
                Rebuild();
            }
        }

        /// <summary>The order of the members; msTypeRelated sorts numbers and dates by value.</summary>
        public TMembersSortType SortType
        {
            get { return FSortType; }
            set
            {
                if (FSortType == value) return;
                FSortType = value;
                FCustomOrder = false;
                Sort();
            }
        }

        /// <summary>When true the control's OnMemberSort event decides the order of the members; setting it sorts them again.</summary>
        public bool OverrideSortMethods
        {
            get { return FOverrideSortMethods; }
            set
            {
                if (FOverrideSortMethods == value) return;
                FOverrideSortMethods = value;
                Sort();
            }
        }

        #region Initialization

        internal void InitHierarchyProperties(TCubeHierarchy cubeHierarchy)
        {
            FCubeHierarchy = cubeHierarchy;
            FUniqueName = cubeHierarchy.FUniqueName;
            FTotalAppearance = cubeHierarchy.FTotalAppearance;
            FTakeFiltersIntoCalculations = cubeHierarchy.FTakeFiltersIntoCalculations;
            FFormatString = cubeHierarchy.FFormatString;
            CreateIntelligence();
        }

        /// <summary>
        /// The time intelligences of a time hierarchy, a group a level from the top: the growth
        /// against the level's previous period ("QoQ growth") and, above the lowest level, the
        /// period to date ("QTD"); the expression names the level.
        /// </summary>
        private void CreateIntelligence()
        {
            FIntelligence.Clear();
            if (!FCubeHierarchy.IsDate) return;
            TCubeLevels levels = FCubeHierarchy.FLevels;
            for (int i = 0; i < levels.Count; i++)
            {
                string name = levels[i].FDisplayName, p = name.Substring(0, 1).ToUpper();
                FIntelligence.Add(new TIntelligence(this, p + "o" + p + " growth", name, TIntelligenceType.itMemberGrowth, levels[i].FUniqueName));
                if (i < levels.Count - 1)
                    FIntelligence.Add(new TIntelligence(this, p + "TD", name, TIntelligenceType.itMemberToDate, levels[i].FUniqueName));
            }
        }

        private void CreateLevels()
        {
            if (FCubeHierarchy == null) return;
            FLevels.Clear();
            foreach (TCubeLevel cl in FCubeHierarchy.FLevels)
                FLevels.Add(new TLevel(this, cl));
        }

        /// <summary>Makes sure the hierarchy's members are read.</summary>
        internal void CheckInit()
        {
            InitHierarchy(-1);
        }

        /// <summary>
        /// Creates the control's members from the cube's members, links them into trees, sorts them
        /// and fires the control's OnInitHierarchy once. The desktop cube holds all members in
        /// memory, so every level is read whatever the depth asked for.
        /// </summary>
        public void InitHierarchy(int depth)
        {
            if (FCubeHierarchy == null) return;
            if (FLevels.Count == 0 || FLevels.Count != FCubeHierarchy.FLevels.Count) CreateLevels();
            bool created = false;
            foreach (TLevel l in FLevels)
            {
                if (l.FInitialized) continue;
                created = true;
                l.FAllMembers.Clear();
                l.FMembers.Clear();
                foreach (TCubeMember cm in l.FCubeLevel.FAllMembers)
                    l.FAllMembers.Add(new TMember(l, cm));
                l.FInitialized = true;
            }
            if (!created) return;
            // Links: parents and children on the same level, next-level children on the next.
            for (int i = 0; i < FLevels.Count; i++)
            {
                TLevel l = FLevels[i];
                TLevel next = i + 1 < FLevels.Count ? FLevels[i + 1] : null;
                foreach (TMember m in l.FAllMembers)
                {
                    if (m == null || m.FCubeMember == null) continue;
                    m.FChildren.Clear();
                    m.FNextLevelChildren.Clear();
                    foreach (TCubeMember c in m.FCubeMember.FChildren)
                    {
                        TMember gm = l.GetMemberByCubeMember(c);
                        if (gm != null) { gm.FParent = m; m.FChildren.Add(gm); }
                    }
                    if (next != null)
                        foreach (TCubeMember c in m.FCubeMember.FNextLevelChildren)
                        {
                            TMember gm = next.GetMemberByCubeMember(c);
                            if (gm != null) { gm.FParent = m; m.FNextLevelChildren.Add(gm); }
                        }
                }
                foreach (TCubeMember cm in l.FCubeLevel.FMembers)
                {
                    TMember gm = l.GetMemberByCubeMember(cm);
                    if (gm != null) l.FMembers.Add(gm);
                }
                foreach (TMember m in l.FMembers)
                    SetDepth(m, 0);
            }
            foreach (TMember m in FCustomMembers)
                InsertCustomMember(m);
            FState = THierarchyState.hsInitialized;
            SortMembers();
            if (!FInitEventFired && Grid != null)
            {
                FInitEventFired = true;
                Grid.EventInitHierarchy(this);
            }
        }

        private static void SetDepth(TMember m, int depth)
        {
            m.FDepth = depth;
            foreach (TMember c in m.FChildren)
                SetDepth(c, depth + 1);
        }

        /// <summary>Shows the first level when no level is shown.</summary>
        internal void DefaultInit()
        {
            InitHierarchy(-1);
            if (FLevels.Count > 0 && !FLevels.Any(l => l.FVisible))
                FLevels[0].FVisible = true;
        }

        /// <summary>Drops the control's members; they are made again from the cube when needed.</summary>
        internal void ClearMembers()
        {
            foreach (TLevel l in FLevels)
            {
                l.FAllMembers.Clear();
                l.FMembers.Clear();
                l.FInitialized = false;
            }
        }

        /// <summary>Back to the state of a new hierarchy: no filters, groups or calculated members.</summary>
        internal void ResetHierarchy()
        {
            FCustomMembers.Clear();
            ClearMembers();
            FFiltered = false;
            foreach (TLevel l in FLevels)
                l.FFilter = null;
            FState = THierarchyState.hsNone;
        }

        #endregion

        #region Members

        public TLevel FirstVisibleLevel()
        {
            foreach (TLevel l in Levels)
                if (l.FVisible) return l;
            return FLevels.Count > 0 ? FLevels[0] : null;
        }

        public TMember FindMemberByUniqueName(string uniqueName)
        {
            InitHierarchy(-1);
            foreach (TLevel l in FLevels)
            {
                TMember m = l.FindMember(uniqueName);
                if (m != null) return m;
            }
            return null;
        }

        public TMember FindMemberByName(string displayName)
        {
            InitHierarchy(-1);
            foreach (TLevel l in FLevels)
            {
                TMember m = l.FindMemberByName(displayName);
                if (m != null) return m;
            }
            return null;
        }

        /// <summary>True when the member belongs to this hierarchy.</summary>
        public bool Contains(TMember member)
        {
            return member != null && member.FLevel != null && member.FLevel.FHierarchy == this;
        }

        #endregion

        #region Sorting

        /// <summary>Sorts the members again and rebuilds the control's cells.</summary>
        public void Sort()
        {
            SortMembers();
            Rebuild();
        }

        internal void SortMembers()
        {
            if (FCustomOrder) return;
            Comparison<TMember> cmp = CompareMembers;
            foreach (TLevel l in FLevels)
            {
                l.FMembers.Sort(cmp);
                foreach (TMember m in l.FAllMembers)
                {
                    if (m == null) continue;
                    m.FChildren.Sort(cmp);
                    m.FNextLevelChildren.Sort(cmp);
                }
            }
        }

        private static int PositionOrder(TMember m)
        {
            TCustomMemberPosition p;
            if (m is TGroupMember) p = ((TGroupMember)m).FPosition;
            else if (m is TCalculatedMember) p = ((TCalculatedMember)m).FPosition;
            else return 1;
            if (p == TCustomMemberPosition.cmpFirst) return 0;
            if (p == TCustomMemberPosition.cmpLast) return 2;
            return 1;
        }

        internal int CompareMembers(TMember a, TMember b)
        {
            if (a == b) return 0;
            int pa = PositionOrder(a), pb = PositionOrder(b);
            if (pa != pb) return pa.CompareTo(pb);
            TCustomOLAPControl grid = Grid;
            if (FOverrideSortMethods && grid != null && grid.EventMemberSortAssigned)
            {
                TEventMemberSortArgs e = new TEventMemberSortArgs(a, b, FSortType);
                grid.EventMemberSort(e);
                return e.Result;
            }
            int r;
            if (FSortType == TMembersSortType.msTypeRelated)
            {
                // Time members (years, quarters, months...) sort by their rank, the calendar order,
                // after their parents (a quarter's rank is its number within its year);
                // in a hierarchy of several levels the level's source hierarchy gives their kind.
                if (a.FLevel != null && a.FLevel.FCubeLevel != null && a.FLevel.FCubeLevel.BIMembersType != TBIMembersType.ltNone)
                    r = a.FParent != null && b.FParent != null && a.FParent != b.FParent ? CompareMembers(a.FParent, b.FParent) : a.FRank.CompareTo(b.FRank);
                else
                {
                    object da = a.FCubeMember != null ? a.FCubeMember._data : null;
                    object db = b.FCubeMember != null ? b.FCubeMember._data : null;
                    if (da != null && db != null && !(da is string) && da.GetType() == db.GetType() && da is IComparable)
                        r = ((IComparable)da).CompareTo(db);
                    else
                        r = string.Compare(a.FDisplayName, b.FDisplayName, StringComparison.CurrentCulture);
                }
            }
            else
            {
                r = string.Compare(a.FDisplayName, b.FDisplayName, StringComparison.CurrentCulture);
                if (FSortType == TMembersSortType.msNameDesc) r = -r;
            }
            if (r == 0) r = a.FID.CompareTo(b.FID);
            return r;
        }

        #endregion

        #region Filtering

        /// <summary>Called when a member is shown or hidden.</summary>
        internal void MemberVisibilityChanged()
        {
            if (FUpdateCounter > 0) return;
            UpdateFilterState(true);
        }

        /// <summary>
        /// Recomputes whether a member is hidden and keeps the control's list of filtered
        /// hierarchies in step; rebuilds the cells when asked to.
        /// </summary>
        public void UpdateFilterState(bool rebuild)
        {
            bool filtered = false;
            foreach (TLevel l in FLevels)
            {
                foreach (TMember m in l.FAllMembers)
                    if (m != null && !m.FVisible) { filtered = true; break; }
                if (filtered) break;
            }
            FFiltered = filtered;
            TCustomOLAPControl grid = Grid;
            if (grid != null && grid.FFilteredHierarchies != null)
            {
                if (filtered && !grid.FFilteredHierarchies.Contains(this))
                    grid.FFilteredHierarchies.Add(this);
                if (!filtered && !FilteredByLevelFilters)
                    grid.FFilteredHierarchies.Remove(this);
            }
            if (rebuild)
                DataChanged();
        }

        /// <summary>
        /// Shows only the given members (with their ancestors and descendants).
        /// </summary>
        internal void DoSetFilter(IEnumerable<TMember> visibleMembers)
        {
            InitHierarchy(-1);
            List<TMember> keep = new List<TMember>(visibleMembers);
            BeginUpdate();
            try
            {
                foreach (TLevel l in FLevels)
                    foreach (TMember m in l.FAllMembers)
                    {
                        if (m == null) continue;
                        bool v = false;
                        foreach (TMember k in keep)
                            if (k.IsAncestorFor(m) || m.IsAncestorFor(k)) { v = true; break; }
                        m.FVisible = v;
                    }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Shows (or hides) every member of the hierarchy.</summary>
        internal void DoSetFilter(bool visible)
        {
            InitHierarchy(-1);
            BeginUpdate();
            try
            {
                foreach (TLevel l in FLevels)
                    foreach (TMember m in l.FAllMembers)
                        if (m != null) m.FVisible = visible;
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>Shows every member and removes the level filters.</summary>
        public void ResetFilter()
        {
            BeginUpdate();
            try
            {
                foreach (TLevel l in FLevels)
                {
                    foreach (TMember m in l.FAllMembers)
                        if (m != null) m.FVisible = true;
                    if (l.FFilter != null) l.Filter = null;
                }
            }
            finally
            {
                EndUpdate();
            }
        }

        /// <summary>
        /// Called when the hierarchy is first pivoted; the desktop cube has no default member, so
        /// every member stays visible.
        /// </summary>
        internal void ApplyDefaultFilter()
        {
        }

        /// <summary>
        /// The only member left visible on the first visible level, with all under it visible, or null when
        /// several (or none) are visible or some under it hidden; used to name the filter of the hierarchy.
        /// </summary>
        public TMember RetrieveFilteredMember()
        {
            TLevel l = FirstVisibleLevel();
            if (l == null) return null;
            TMember result = null;
            foreach (TMember m in l.Members)
                if (m.FVisible)
                {
                    if (result != null) return null;
                    result = m;
                }
            // the editor selects that member with all under it: it is no such filter while some under it are hidden
            if (result != null && FLevels.Any(x => x.FAllMembers.Any(m => m != null && !m.FVisible && result.IsAncestorFor(m)))) return null;
            return result;
        }

        #endregion

        #region Groups and calculated members

        /// <summary>
        /// Groups members of one level into a new member; the grouped members move under the group
        /// and the group's value is their aggregate.
        /// </summary>
        public TGroupMember CreateGroup(string displayName, TCustomMemberPosition position, IList<TMember> members)
        {
            InitHierarchy(-1);
            if (members == null || members.Count == 0) return null;
            TLevel level = members[0].FLevel;
            TGroupMember g = new TGroupMember(level, displayName, position);
            foreach (TMember m in members)
                g.FGroupedMembers.Add(m);
            FCustomMembers.Add(g);
            InsertCustomMember(g);
            SortMembers();
            DataChanged();
            return g;
        }

        /// <summary>
        /// Adds a member whose values the control's OnCalcMember event computes, under the parent
        /// member (on the given level) or among the level's top members when parent is null.
        /// </summary>
        public TCalculatedMember CreateCalculatedMember(string displayName, string description, TLevel level, TMember parent, TCustomMemberPosition position)
        {
            InitHierarchy(-1);
            if (level == null) level = FirstVisibleLevel();
            TCalculatedMember m = new TCalculatedMember(level, displayName, description, position);
            m.FParent = parent;
            FCustomMembers.Add(m);
            InsertCustomMember(m);
            SortMembers();
            DataChanged();
            return m;
        }

        private void InsertCustomMember(TMember m)
        {
            TLevel level = m.FLevel;
            level.AddMember(m);
            TGroupMember g = m as TGroupMember;
            if (g != null)
            {
                foreach (TMember gm in g.FGroupedMembers)
                {
                    TMembers sib = gm.SiblingsList;
                    if (sib != null) sib.Remove(gm);
                    if (!g.FChildren.Contains(gm)) g.FChildren.Add(gm);
                    gm.FParent = g;
                }
                m.FParent = null;
                if (!level.FMembers.Contains(m)) level.FMembers.Add(m);
                SetDepth(m, 0);
                return;
            }
            TMember parent = m.FParent;
            TMembers list = parent == null ? level.FMembers :
                (parent.FLevel == level ? parent.FChildren : parent.FNextLevelChildren);
            if (!list.Contains(m)) list.Add(m);
            m.FDepth = parent != null && parent.FLevel == level ? parent.FDepth + 1 : 0;
        }

        /// <summary>Removes a group (its members go back to their places) or a calculated member.</summary>
        internal void DeleteCustomMember(TMember m)
        {
            FCustomMembers.Remove(m);
            TGroupMember g = m as TGroupMember;
            if (g != null)
            {
                foreach (TMember gm in g.FGroupedMembers)
                {
                    gm.FParent = null;
                    if (gm.FCubeMember != null && gm.FCubeMember.FParent != null)
                        gm.FParent = FindMemberByUniqueName(gm.FCubeMember.FParent.FUniqueName);
                    TMembers list = gm.FParent == null ? gm.FLevel.FMembers :
                        (gm.FParent.FLevel == gm.FLevel ? gm.FParent.FChildren : gm.FParent.FNextLevelChildren);
                    if (!list.Contains(gm)) list.Add(gm);
                    SetDepth(gm, gm.FParent != null && gm.FParent.FLevel == gm.FLevel ? gm.FParent.FDepth + 1 : 0);
                }
            }
            else if (m.FParent != null)
            {
                m.FParent.FChildren.Remove(m);
                m.FParent.FNextLevelChildren.Remove(m);
            }
            m.FLevel.RemoveMember(m);
            SortMembers();
        }

        /// <summary>Puts the members into the group.</summary>
        public void MoveToGroup(TGroupMember group, IEnumerable<TMember> members)
        {
            foreach (TMember m in members)
            {
                if (m == group || group.FGroupedMembers.Contains(m)) continue;
                TMembers sib = m.SiblingsList;
                if (sib != null) sib.Remove(m);
                TGroupMember old = m.FParent as TGroupMember;
                if (old != null) { old.FGroupedMembers.Remove(m); old.FChildren.Remove(m); }
                group.FGroupedMembers.Add(m);
                group.FChildren.Add(m);
                m.FParent = group;
            }
            SortMembers();
            DataChanged();
        }

        /// <summary>Takes the members out of their groups, back to their places.</summary>
        public void MoveFromGroup(IEnumerable<TMember> members)
        {
            foreach (TMember m in members)
            {
                TGroupMember g = m.FParent as TGroupMember;
                if (g == null) continue;
                g.FGroupedMembers.Remove(m);
                g.FChildren.Remove(m);
                m.FParent = null;
                if (m.FCubeMember != null && m.FCubeMember.FParent != null)
                    m.FParent = FindMemberByUniqueName(m.FCubeMember.FParent.FUniqueName);
                TMembers list = m.FParent == null ? m.FLevel.FMembers :
                    (m.FParent.FLevel == m.FLevel ? m.FParent.FChildren : m.FParent.FNextLevelChildren);
                if (!list.Contains(m)) list.Add(m);
                if (g.FGroupedMembers.Count == 0) DeleteCustomMember(g);
            }
            SortMembers();
            DataChanged();
        }

        /// <summary>Removes the group; its members go back to their places.</summary>
        public void DeleteGroup(TGroupMember group)
        {
            DeleteCustomMember(group);
            DataChanged();
        }

        public void DeleteCalculatedMember(TCalculatedMember member)
        {
            DeleteCustomMember(member);
            DataChanged();
        }

        internal void DeleteGroups()
        {
            foreach (TMember m in FCustomMembers.ToArray())
                if (m is TGroupMember) DeleteCustomMember(m);
        }

        internal void DeleteCalculatedMembers()
        {
            foreach (TMember m in FCustomMembers.ToArray())
                if (m is TCalculatedMember) DeleteCustomMember(m);
        }

        #endregion

        #region Pivoting

        /// <summary>
        /// Whether this hierarchy may stand in the layout together with another: it may, also
        /// beside a composite hierarchy it is a part of (a chart's shape area takes Quarter while
        /// Date stands on its rows).
        /// </summary>
        internal bool DoAllowPivoting(THierarchy other)
        {
            return true;
        }

        /// <summary>Shows the levels of the hierarchy down to the given one.</summary>
        public void DetailsHierarchyTo(TLevel level)
        {
            if (level == null) return;
            foreach (TLevel l in Levels)
                l.FVisible = l.FIndex <= level.FIndex;
        }

        #endregion

        #region Update

        public void BeginUpdate()
        {
            FUpdateCounter++;
        }

        public void EndUpdate()
        {
            if (FUpdateCounter > 0) FUpdateCounter--;
            if (FUpdateCounter == 0)
                UpdateFilterState(true);
        }

        /// <summary>The cached data are dropped and the cells rebuilt.</summary>
        private void DataChanged()
        {
            TCustomOLAPControl grid = Grid;
            if (grid == null) return;
            if (grid.Engine != null) grid.Engine.Clear();
            Rebuild();
        }

        private void Rebuild()
        {
            TCustomOLAPControl grid = Grid;
            if (grid != null && grid.CellSet != null && !grid.IsUpdating)
            {
                grid.CellSet.Rebuild();
#if !CYRITIA_WEB
                // the chart's cell set tells the chart nothing by itself (the grid's tells it by
                // geRebuildNodes): a member hidden, sorted or grouped from a chart's menu shows
                if (grid.CellsetMode == TCellsetMode.cmChart)
                    grid.EndChange(TGridEventType.geRebuildNodes);
#endif
            }
        }

        #endregion

        #region IStreamedObject

        void IStreamedObject.WriteStream(BinaryWriter writer, object options)
        {
            TStreamUtils.WriteTag(writer, Tags.tgHierarchy);
            TStreamUtils.WriteString(writer, UniqueName, Tags.tgHierarchy_UniqueName);
            TStreamUtils.WriteInt32(writer, (int)FTotalAppearance, Tags.tgHierarchy_TotalAppearance);
            TStreamUtils.WriteInt32(writer, (int)FSortType, Tags.tgHierarchy_SortType);
            TStreamUtils.WriteBoolean(writer, !FTakeFiltersIntoCalculations, Tags.tgHierarchy_NotTakeFiltersIntoCalculations);
            StringBuilder levels = new StringBuilder();
            foreach (TLevel l in FLevels)
                levels.Append(l.FVisible ? '1' : '0');
            TStreamUtils.WriteString(writer, levels.ToString(), Tags.tgHierarchy_Levels);
            foreach (TLevel l in FLevels)
                foreach (TMember m in l.FAllMembers)
                    if (m != null && !m.FVisible && m.FCubeMember != null)
                        TStreamUtils.WriteString(writer, m.FUniqueName, Tags.tgHierarchy_Filtered);
            // the level filters, and the groups (with their members) and calculated members the user made
            foreach (TLevel l in FLevels)
                if (l.FFilter != null)
                {
                    TStreamUtils.WriteTag(writer, Tags.tgLevel_Filter);
                    TStreamUtils.WriteObject(writer, new object[] { l.FUniqueName, (int)l.FFilter.FFilterType, (int)l.FFilter.FFilterCondition, l.FFilter.FFirstValue, l.FFilter.FSecondValue });
                }
            foreach (TMember m in FCustomMembers)
            {
                TGroupMember g = m as TGroupMember;
                List<object> data = new List<object> { m.FLevel.FUniqueName, m.FDisplayName, (int)(g != null ? g.FPosition : ((TCalculatedMember)m).FPosition) };
                if (g != null)
                    data.AddRange(g.FGroupedMembers.Select(x => x.FUniqueName));
                else
                    data.Add(((TCalculatedMember)m).FExpression);
                TStreamUtils.WriteTag(writer, g != null ? Tags.tgGroupMember : Tags.tgCalculatedMember);
                TStreamUtils.WriteObject(writer, data);
            }
            TStreamUtils.WriteTag(writer, Tags.tgHierarchy_EOT);
        }

        void IStreamedObject.ReadStream(BinaryReader reader, object options)
        {
            TStreamUtils.CheckTag(reader, Tags.tgHierarchy);
            List<string> hidden = new List<string>();
            List<KeyValuePair<Tags, System.Collections.IList>> custom = new List<KeyValuePair<Tags, System.Collections.IList>>();
            string levels = null;
            for (Tags tag = TStreamUtils.ReadTag(reader); tag != Tags.tgHierarchy_EOT; tag = TStreamUtils.ReadTag(reader))
            {
                switch (tag)
                {
                    case Tags.tgHierarchy_UniqueName: FUniqueName = TStreamUtils.ReadString(reader); break;
                    case Tags.tgHierarchy_TotalAppearance: FTotalAppearance = (TTotalAppearance)TStreamUtils.ReadInt32(reader); break;
                    case Tags.tgHierarchy_SortType: FSortType = (TMembersSortType)TStreamUtils.ReadInt32(reader); break;
                    case Tags.tgHierarchy_NotTakeFiltersIntoCalculations: FTakeFiltersIntoCalculations = !TStreamUtils.ReadBoolean(reader); break;
                    case Tags.tgHierarchy_Levels: levels = TStreamUtils.ReadString(reader); break;
                    case Tags.tgHierarchy_Filtered: hidden.Add(TStreamUtils.ReadString(reader)); break;
                    case Tags.tgLevel_Filter:
                    case Tags.tgGroupMember:
                    case Tags.tgCalculatedMember:
                        custom.Add(new KeyValuePair<Tags, System.Collections.IList>(tag, (System.Collections.IList)TStreamUtils.ReadObject(reader)));
                        break;
                    default: TStreamUtils.SkipValue(reader); break;
                }
            }
            if (FCubeHierarchy == null && FDimension != null && FDimension.FCubeDimension != null)
                FCubeHierarchy = FDimension.FCubeDimension.FHierarchies.Find(FUniqueName);
            if (FCubeHierarchy == null) return;
            InitHierarchy(-1);
            if (levels != null)
                for (int i = 0; i < levels.Length && i < FLevels.Count; i++)
                    FLevels[i].FVisible = levels[i] == '1';
            foreach (string s in hidden)
            {
                TMember m = FindMemberByUniqueName(s);
                if (m != null) m.FVisible = false;
            }
            foreach (KeyValuePair<Tags, System.Collections.IList> c in custom)
            {
                TLevel l = FLevels.Find((string)c.Value[0]);
                if (l == null) continue;
                if (c.Key == Tags.tgLevel_Filter)
                {
                    l.Filter = new TFilter(l, (TOLAPFilterType)(int)c.Value[1], (TOLAPFilterCondition)(int)c.Value[2], (string)c.Value[3], (string)c.Value[4]);
                    continue;
                }
                TCustomMemberPosition position = (TCustomMemberPosition)(int)c.Value[2];
                TGroupMember g = c.Key == Tags.tgGroupMember ? new TGroupMember(l, (string)c.Value[1], position) : null;
                TMember m = (TMember)g ?? new TCalculatedMember(l, (string)c.Value[1], "", position) { FExpression = (string)c.Value[3] };
                if (g != null)
                    for (int i = 3; i < c.Value.Count; i++)
                        g.FGroupedMembers.Add(FindMemberByUniqueName((string)c.Value[i]));
                FCustomMembers.Add(m);
                InsertCustomMember(m);
            }
            if (custom.Count > 0) SortMembers();
            UpdateFilterState(false);
        }

        #endregion

        public override string ToString()
        {
            return DisplayName;
        }
    }
}
