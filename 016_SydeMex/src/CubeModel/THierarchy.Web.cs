#if CYRITIA_WEB
using System;
using System.Collections.Generic;
using System.Linq;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
    // The members of the hierarchies, levels and members that the web grid's menus and callbacks use.
    public partial class THierarchy
    {
        internal bool FShowEmptyLines;
        internal bool FAllowRegroup = true;
        internal bool FAllowPopupOnLevelCaptions = true;

        /// <summary>Whether members nested in others are shown when they have no data there.</summary>
        public bool ShowEmptyLines
        {
            get { return FShowEmptyLines; }
            set
            {
                if (FShowEmptyLines == value) return;
                FShowEmptyLines = value;
                Rebuild();
            }
        }

        /// <summary>Whether the user may group the members of the hierarchy.</summary>
        public bool AllowRegroup
        {
            get { return FAllowRegroup; }
            set { FAllowRegroup = value; }
        }

        /// <summary>Whether the captions of the hierarchy's levels have a context menu.</summary>
        public bool AllowPopupOnLevelCaptions
        {
            get { return FAllowPopupOnLevelCaptions; }
            set { FAllowPopupOnLevelCaptions = value; }
        }

        /// <summary>The measures are no hierarchy of the grid's dimensions (they have a level of their own).</summary>
        public bool IsMeasure
        {
            get { return false; }
        }

        /// <summary>The folder the hierarchy is shown in in the cube structure tree.</summary>
        public string DisplayFolder
        {
            get { return FCubeHierarchy != null ? FCubeHierarchy.DisplayFolder : null; }
        }

        /// <summary>
        /// A new group among the siblings of the member (on its level), made of the members given;
        /// with none, the group starts empty and the user moves members into it.
        /// </summary>
        public TGroupMember CreateGroup(string displayName, string description, TMember sibling, bool amongSiblings, IList<TMember> members)
        {
            if (members != null && members.Count > 0)
                return CreateGroup(displayName, TCustomMemberPosition.cmpGeneralOrder, members);
            if (sibling == null || sibling.FLevel == null) return null;
            InitHierarchy(-1);
            TGroupMember g = new TGroupMember(sibling.FLevel, displayName, TCustomMemberPosition.cmpGeneralOrder);
            g.FDescription = description;
            FCustomMembers.Add(g);
            InsertCustomMember(g);
            SortMembers();
            DataChanged();
            return g;
        }

        public void MoveToGroup(TGroupMember group, TMember member)
        {
            MoveToGroup(group, new TMember[] { member });
        }

        public void MoveFromGroup(TMember member)
        {
            MoveFromGroup(new TMember[] { member });
        }

        /// <summary>Takes every member out of the group; the group stays, empty.</summary>
        public void ClearGroup(TGroupMember group)
        {
            if (group == null) return;
            DeleteCustomMember(group);
            group.FGroupedMembers.Clear();
            group.FChildren.Clear();
            FCustomMembers.Add(group);
            InsertCustomMember(group);
            SortMembers();
            DataChanged();
        }
    }

    public partial class TLevel
    {
        /// <summary>The order of the members (of the level's hierarchy).</summary>
        public TMembersSortType SortType
        {
            get { return FHierarchy != null ? FHierarchy.SortType : TMembersSortType.msTypeRelated; }
            set { if (FHierarchy != null) FHierarchy.SortType = value; }
        }

        /// <summary>The measures, when this is the level of measures; null otherwise.</summary>
        public TMeasures Measures
        {
            get { return FMeasures; }
        }

        /// <summary>The members of the level by unique name.</summary>
        internal Dictionary<string, TMember> FUniqueNamesArray
        {
            get
            {
                Dictionary<string, TMember> d = new Dictionary<string, TMember>();
                foreach (TMember m in FAllMembers)
                    if (m != null && m.FUniqueName != null && !d.ContainsKey(m.FUniqueName))
                        d.Add(m.FUniqueName, m);
                return d;
            }
        }

        /// <summary>The groups of the level under the parent (at the level's top when null).</summary>
        public IList<TGroupMember> CreateGroupList(TMember parent)
        {
            List<TGroupMember> list = new List<TGroupMember>();
            TMembers members = parent == null ? FMembers : (parent.FLevel == this ? parent.FChildren : parent.FNextLevelChildren);
            foreach (TMember m in members)
                if (m is TGroupMember) list.Add((TGroupMember)m);
            if (parent != null && parent.FParent == null)
                foreach (TMember m in FMembers)
                    if (m is TGroupMember && !list.Contains((TGroupMember)m)) list.Add((TGroupMember)m);
            return list;
        }
    }

    public partial class TMember
    {
        /// <summary>
        /// The member's info attributes as a tooltip ("name: value" lines); only those the grid shows in
        /// tooltips when tooltipOnly, else all.
        /// </summary>
        public string ExtractAttributesAsTooltip(bool tooltipOnly)
        {
            if (FCubeMember == null || FLevel == null || FLevel.FCubeLevel == null || FLevel.Grid == null || FLevel.Grid.Cube == null)
                return "";
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            foreach (TInfoAttribute a in FLevel.FCubeLevel.InfoAttributes)
            {
                if (tooltipOnly && !a.IsDisplayModeAsTooltip) continue;
                object v = FLevel.Grid.Cube.RetrieveInfoAttribute(FCubeMember, a.DisplayName);
                if (sb.Length > 0) sb.Append('\n');
                sb.Append(a.DisplayName).Append(": ").Append(v == null ? "" : v.ToString());
            }
            return sb.ToString();
        }
    }

    public partial class TFilter
    {
        internal TMeasure FAppliesTo;
        internal string FMDXLevelName;

        /// <summary>A filter on the level; a value filter (ftOnValue) compares the values of the measure.</summary>
        public TFilter(TLevel level, TOLAPFilterType filterType, TMeasure appliesTo, TOLAPFilterCondition condition, string firstValue, string secondValue)
            : this(level, filterType, condition, firstValue, secondValue)
        {
            FAppliesTo = appliesTo;
        }

        /// <summary>The measure whose values a value filter compares.</summary>
        public TMeasure AppliesTo
        {
            get { return FAppliesTo; }
            set { FAppliesTo = value; }
        }

        /// <summary>The unique name of the level the page's filter dialog names (the filter's level by default).</summary>
        public string MDXLevelName
        {
            get { return FMDXLevelName ?? (FLevel != null ? FLevel.UniqueName : ""); }
            set { FMDXLevelName = value; }
        }

        internal string fMeasureName
        {
            get { return FAppliesTo != null ? FAppliesTo.UniqueName : ""; }
        }
    }

    public partial class TMeasureShowModes
    {
        /// <summary>The number of modes the grid shows.</summary>
        public int CountVisible
        {
            get { return VisibleModes.Count; }
        }
    }

    public partial class TMeasures
    {
        /// <summary>Adds the measures of the cube the grid does not list yet (before the grid is drawn).</summary>
        internal void InitMeasures()
        {
            if (FGrid != null && FGrid.Cube != null && FGrid.Cube.Active)
                FGrid.UpdateMeasures();
        }
    }

    public partial class TAxesLayout
    {
        internal bool FHideMeasureIfPossible;

        /// <summary>With one measure in one mode visible, the grid shows no row (column) of measure names.</summary>
        public bool HideMeasureIfPossible
        {
            get { return FHideMeasureIfPossible; }
            set
            {
                if (FHideMeasureIfPossible == value) return;
                FHideMeasureIfPossible = value;
                if (fGrid != null && fGrid.CellSet != null && !fGrid.IsUpdating)
                    fGrid.CellSet.Rebuild();
            }
        }
    }

    public partial class TCubeMeasure
    {
        internal int FKPIStatusImageIndex = -1;

        /// <summary>The set of pictures a KPI's status is shown with (-1: its value as a number).</summary>
        public int KPIStatusImageIndex
        {
            get { return FKPIStatusImageIndex; }
            set { FKPIStatusImageIndex = value; }
        }
    }

    public partial class TCubeLevel
    {
        /// <summary>The number of top members of the level (those of a parent-child hierarchy without a parent).</summary>
        internal int FFirstLevelMembersCount
        {
            get
            {
                int n = 0;
                foreach (TCubeMember m in Members)
                    if (m.FParent == null) n++;
                return n;
            }
        }
    }
}
#endif
