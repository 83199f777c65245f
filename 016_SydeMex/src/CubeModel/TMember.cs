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
    /// A member as a control shows it: a cube member of a level of the control's hierarchy (or a
    /// group or calculated member the control made), with its visibility (filter) and its
    /// children.
    /// </summary>
    public partial class TMember : IDescriptionable
    {
        internal TLevel FLevel;
        internal TCubeMember FCubeMember;
        internal TMember FParent;
        internal TMembers FChildren = new TMembers();
        internal TMembers FNextLevelChildren = new TMembers();
        internal string FUniqueName;
        internal string FDisplayName;
        internal string FDescription;
        internal int FID = -1;
        internal double FRank;
        internal int FDepth;
        internal bool FVisible = true;
        internal bool FTag;
        internal TMemberType FMemberType = TMemberType.mtCommon;
        /// <summary>The measure of a member of the measures level.</summary>
        internal TMeasure FMeasure;

        internal TMember(TLevel level, TCubeMember cubeMember)
        {
            FLevel = level;
            FCubeMember = cubeMember;
            if (cubeMember != null)
            {
                FUniqueName = cubeMember.FUniqueName;
                FDisplayName = cubeMember.fDisplayName;
                FDescription = cubeMember.FDescription;
                FID = cubeMember.FID;
                FRank = cubeMember.FRank;
            }
        }

        internal TMember(TLevel level, string uniqueName, string displayName, string description)
        {
            FLevel = level;
            FUniqueName = uniqueName;
            FDisplayName = displayName;
            FDescription = description;
        }

        public TLevel Level { get { return FLevel; } }

        public TCubeMember CubeMember { get { return FCubeMember; } }

        public string UniqueName { get { return FUniqueName; } }

        public virtual string DisplayName
        {
            get { return FDisplayName; }
            set { FDisplayName = value; }
        }

        public string Description
        {
            get { return FDescription; }
            set { FDescription = value; }
        }

        /// <summary>The member's number in its level; data are keyed by it.</summary>
        public int ID { get { return FID; } }

        public double Rank { get { return FRank; } }

        public int Depth { get { return FDepth; } }

        public TMemberType MemberType { get { return FMemberType; } }

        /// <summary>The parent on the same level (parent-child) or on the level above (multilevel).</summary>
        public TMember Parent { get { return FParent; } }

        /// <summary>Children on the same level (parent-child hierarchies).</summary>
        public TMembers Children { get { return FChildren; } }

        /// <summary>Children on the next level (multilevel hierarchies).</summary>
        public TMembers NextLevelChildren { get { return FNextLevelChildren; } }

        public object Data { get { return FCubeMember != null ? FCubeMember.Data : FDisplayName; } }

        public bool IsLeaf { get { return FChildren.Count == 0 && FNextLevelChildren.Count == 0; } }

        /// <summary>
        /// False when a filter hides the member. Setting it updates the hierarchy's filter state.
        /// </summary>
        public bool Visible
        {
            get { return FVisible; }
            set
            {
                if (FVisible == value) return;
                FVisible = value;
                THierarchy h = FLevel != null ? FLevel.FHierarchy : null;
                if (h != null)
                    h.MemberVisibilityChanged();
            }
        }

        /// <summary>True when a filter hides the member.</summary>
        public bool Filtered
        {
            get { return !FVisible; }
            set { Visible = !value; }
        }

        /// <summary>The members of the same parent (or the level's top members).</summary>
        public TMembers SiblingsList
        {
            get
            {
                if (FParent != null)
                    return FParent.FLevel == FLevel ? FParent.FChildren : FParent.FNextLevelChildren;
                return FLevel != null ? FLevel.FMembers : null;
            }
        }

        /// <summary>
        /// The ancestor on the same level at the given depth (the member itself at its own depth);
        /// null when the member lies above that depth.
        /// </summary>
        internal TMember GetParentMember(int depth)
        {
            if (depth > FDepth) return null;
            TMember m = this;
            while (m != null && m.FDepth > depth)
                m = m.FParent;
            return m;
        }

        /// <summary>True when the member is m or one of its ancestors.</summary>
        public bool IsAncestorFor(TMember m)
        {
            for (; m != null; m = m.FParent)
                if (m == this) return true;
            return false;
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
