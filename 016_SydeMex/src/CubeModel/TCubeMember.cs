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
    /// A member the cube read: a distinct value of a level. Parent-child members have Children on the
    /// same level; members of a composite hierarchy have NextLevelChildren on the next level.
    /// </summary>
    public class TCubeMember
    {
        internal TCubeHierarchy FHierarchy;
        internal TCubeLevel FParentLevel;
        internal string fDisplayName;
        internal string FDescription;
        internal string FUniqueName;
        internal string FShortName;
        internal bool FIsLeaf;
        internal TCubeMember FParent;
        internal TCubeMembers FChildren = new TCubeMembers();
        internal TCubeMembers FNextLevelChildren = new TCubeMembers();
        internal int FID = -1;
        internal double FRank;
        internal int FMDXLevelIndex = -1;
        internal DateTime fBIDate;
        internal object _data;
        internal string FStringID;
        internal string FStringParentID;
        internal bool FHideSystemGeneratedMember;
        internal bool fIsTotal;

        internal TCubeMember(TCubeHierarchy hierarchy, TCubeLevel level, string displayName, string description,
            string uniqueName, string shortName, bool isLeaf, string parentUniqueName)
        {
            FHierarchy = hierarchy;
            FParentLevel = level;
            fDisplayName = displayName;
            FDescription = description;
            FUniqueName = uniqueName;
            FShortName = shortName;
            FIsLeaf = isLeaf;
            FStringParentID = string.IsNullOrEmpty(parentUniqueName) ? null : parentUniqueName;
            if (level != null)
                level.RegisterMember(this);
        }

        /// <summary>The member's position in its level.</summary>
        public int ID { get { return FID; } }

        public string DisplayName { get { return fDisplayName; } }

        /// <summary>The date of a BI (time) member.</summary>
        public DateTime BIDate { get { return fBIDate; } }

        public string Description { get { return FDescription; } }

        public string UniqueName { get { return FUniqueName; } }

        public string ShortName { get { return FShortName; } }

        public TCubeHierarchy Hierarchy { get { return FHierarchy; } }

        public TCubeLevel ParentLevel { get { return FParentLevel; } }

        public TCubeMember Parent { get { return FParent; } }

        public TCubeMembers Children { get { return FChildren; } }

        public TCubeMembers NextLevelChildren { get { return FNextLevelChildren; } }

        public double Rank { get { return FRank; } }

        public object Data { get { return _data ?? fDisplayName; } }

        /// <summary>The number of parents above the member (0 for a root).</summary>
        public int Depth
        {
            get
            {
                int d = 0;
                for (TCubeMember m = FParent; m != null; m = m.FParent)
                    if (m.FParentLevel == FParentLevel) d++;
                return d;
            }
        }

        /// <summary>The value of the member's info attribute, read from the cube's tables.</summary>
        public object GetAttributeValue(string attributeName)
        {
            TCyriTia cube = FHierarchy != null && FHierarchy.FDimension != null ? FHierarchy.FDimension.FCube : null;
            return cube == null ? null : cube.RetrieveInfoAttribute(this, attributeName);
        }

        internal void SetParent(TCubeMember parent)
        {
            FParent = parent;
        }

        /// <summary>
        /// The unique name built from the names of the member and of its parents on the same level:
        /// "[dim].[hier].[root].[..].[member]".
        /// </summary>
        internal string MakeQualifiedName()
        {
            StringBuilder sb = new StringBuilder(FShortName);
            for (TCubeMember m = FParent; m != null && m.FParentLevel == FParentLevel; m = m.FParent)
                sb.Insert(0, m.FShortName + Info.rsMemberDelimiter);
            string dim = FHierarchy != null && FHierarchy.FDimension != null ? FHierarchy.FDimension.FDisplayName : "";
            string hier = FHierarchy != null ? FHierarchy.FDisplayName : "";
            return Info.rsLeftBracket + dim + Info.rsRightBracket + Info.rsMemberDelimiter +
                   Info.rsLeftBracket + hier + Info.rsRightBracket + Info.rsMemberDelimiter + sb;
        }

        /// <summary>
        /// The control's member for this cube member on the given level of the control.
        /// </summary>
        internal TMember RetrieveGridMember(TLevel level)
        {
            return level.GetMemberByCubeMember(this);
        }

        public override string ToString()
        {
            return fDisplayName;
        }
    }
}
