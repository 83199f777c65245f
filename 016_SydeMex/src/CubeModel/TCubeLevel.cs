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
    /// A level of a cube hierarchy with the members the cube read. Every member gets an ID, its
    /// position in the level, and the controls key their data by these IDs.
    /// </summary>
    public partial class TCubeLevel
    {
        internal TCubeHierarchy FHierarchy;
        /// <summary>The hierarchy the level's data come from: the hierarchy itself, or a part of a composite one.</summary>
        internal TCubeHierarchy FSourceHierarchy;
        internal string FDisplayName;
        internal string FDescription;
        internal string FUniqueName;
        internal int fID = -1;
        internal int fLevelIndex;
        internal TCubeLevel fParentLevel;
        internal THierarchyDataType FLevelType = THierarchyDataType.htCommon;
        internal TInfoAttributes FInfoAttributes;

        /// <summary>Top members of the level (roots of a parent-child level).</summary>
        internal TCubeMembers FMembers = new TCubeMembers();
        /// <summary>All members of the level by ID.</summary>
        internal List<TCubeMember> FAllMembers = new List<TCubeMember>();
        internal Dictionary<string, TCubeMember> FUniqueNamesArray = new Dictionary<string, TCubeMember>();
        internal Dictionary<string, TCubeMember> FDatabaseIDs;
        internal int FMembersCount;

        // Desktop cube: where the level's data come from.
        internal string fDataTableName;
        internal object fDataTable;
        internal object fPathFromFactTable;
        internal int fIDField = -1;
        internal int fParentField = -1;
        internal int fDisplayField = -1;
        internal bool fProcessParentChild;
        internal bool fUseOnReadFactTable = true;

        // Discretization
        internal TBucketCollection fBuckets;
        internal List<TBucket> fRecordToBucketArray;
        internal bool fDiscreted;

        internal TCubeLevel(TCubeHierarchy hierarchy, TCubeHierarchy sourceHierarchy, string displayName, string description, string uniqueName)
        {
            FHierarchy = hierarchy;
            FSourceHierarchy = sourceHierarchy ?? hierarchy;
            FDisplayName = displayName;
            FDescription = description;
            FUniqueName = uniqueName;
            FInfoAttributes = FSourceHierarchy.FInfoAttributes;
            if (FSourceHierarchy.FTypeOfMembers == THierarchyDataType.htDates ||
                (FSourceHierarchy.FDisplayFieldType == typeof(DateTime) && FSourceHierarchy.FBIMembersType == TBIMembersType.ltNone))
                FLevelType = THierarchyDataType.htDates;
        }

        public TCubeHierarchy Hierarchy { get { return FHierarchy; } }

        public TCubeHierarchy SourceHierarchy { get { return FSourceHierarchy; } }

        public string DisplayName { get { return FDisplayName; } }

        public string Description { get { return FDescription; } }

        public string UniqueName { get { return FUniqueName; } }

        /// <summary>The position of the level in the cube's list of levels.</summary>
        public int ID { get { return fID; } }

        public int Index { get { return fLevelIndex; } }

        public TCubeMembers Members { get { return FMembers; } }

        internal IEnumerable<TCubeMember> FetchedMembers { get { return FAllMembers; } }

        internal Dictionary<string, TCubeMember> UniqueNamesArray { get { return FUniqueNamesArray; } }

        public int MembersCount { get { return FAllMembers.Count; } }

        public TInfoAttributes InfoAttributes { get { return FInfoAttributes; } }

        public TBIMembersType BIMembersType { get { return FSourceHierarchy.FBIMembersType; } }

        public string FormatString { get { return FSourceHierarchy.FFormatString; } }

        internal bool NeedDiscretization
        {
            get { return FSourceHierarchy.FDiscretizationMethod != TDiscretizationMethod.dmNone && !fDiscreted; }
        }

        /// <summary>Registers a new member: it gets the next ID and is found by its unique name.</summary>
        internal void RegisterMember(TCubeMember m)
        {
            m.FID = FAllMembers.Count;
            FAllMembers.Add(m);
            if (m.FUniqueName != null && !FUniqueNamesArray.ContainsKey(m.FUniqueName))
                FUniqueNamesArray.Add(m.FUniqueName, m);
        }

        internal void CreateDatabaseIDs()
        {
            FDatabaseIDs = new Dictionary<string, TCubeMember>();
        }

        public TCubeMember GetMemberByID(int id)
        {
            if (id < 0 || id >= FAllMembers.Count) return null;
            return FAllMembers[id];
        }

        public TCubeMember FindMemberByUniqueName(string uniqueName)
        {
            TCubeMember m;
            if (FUniqueNamesArray.TryGetValue(uniqueName, out m)) return m;
            return null;
        }

        internal TBucket RecordToBucket(int recordIndex)
        {
            if (fRecordToBucketArray == null || recordIndex < 0 || recordIndex >= fRecordToBucketArray.Count)
                return null;
            return fRecordToBucketArray[recordIndex];
        }

        /// <summary>
        /// Orders the roots and every list of children of a parent-child level by display name, so
        /// that a tree reads the same whatever order the rows came in.
        /// </summary>
        internal void SortFetchedMembersByHierarchy()
        {
            Comparison<TCubeMember> cmp = (a, b) => string.Compare(a.fDisplayName, b.fDisplayName, StringComparison.CurrentCulture);
            FMembers.Sort(cmp);
            foreach (TCubeMember m in FAllMembers)
                m.FChildren.Sort(cmp);
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
