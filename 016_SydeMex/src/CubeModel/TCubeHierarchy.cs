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
    /// A hierarchy of the cube: a field of a table (simple), a field with a parent field
    /// (parent-child), or a chain of other hierarchies (composite, one level each). Its levels and
    /// members are filled when the cube reads its data.
    /// </summary>
    public partial class TCubeHierarchy
    {
        internal TCubeDimension FDimension;
        internal string FDisplayName;
        internal string FUniqueName;
        internal string FDescription;
        internal string FDisplayFolder;
        internal string FTotalCaption;
        internal string FDataTable;
        internal string FDisplayField;
        internal Type FDisplayFieldType;
        internal string FIDField;
        internal Type FIDFieldType;
        internal string FParentField;
        internal Type FParentFieldType;
        internal string FFormatString;
        internal THierarchyOrigin FOrigin = THierarchyOrigin.hoAttribute;
        internal THierarchyDataType FTypeOfMembers = THierarchyDataType.htCommon;
        internal TBIMembersType FBIMembersType = TBIMembersType.ltNone;
        internal bool FCalculatedByRows;
        internal TMemberIsNull FMemberIsNull = TMemberIsNull.nmUnknownMemberVisible;
        internal TMembersWithData FMembersWithData = TMembersWithData.dmNonLeafDataVisible;
        internal string FUnknownMemberName = "Unknown";
        internal TDiscretizationMethod FDiscretizationMethod = TDiscretizationMethod.dmNone;
        internal int FDiscretizationBucketCount;
        internal string FDiscretizationBucketFormat = "%{First} - %{Last}";
        internal TTotalAppearance FTotalAppearance = TTotalAppearance.taLast;
        internal bool FTakeFiltersIntoCalculations = true;
        internal List<string> FMDXLevelNames = new List<string>();
        internal TInfoAttributes FInfoAttributes = new TInfoAttributes();
        internal List<TCubeHierarchy> FChildrenList = new List<TCubeHierarchy>();
        internal TCubeLevels FLevels = new TCubeLevels();
        /// <summary>The relations from the fact table to the hierarchy's table (desktop cube).</summary>
        internal object FPathFromFactTable;

        public TCubeHierarchy()
        {
        }

        internal void Init(TCubeDimension dimension)
        {
            FDimension = dimension;
        }

        [Browsable(false)]
        public TCubeDimension Dimension { get { return FDimension; } }

        public string DisplayName
        {
            get { return FDisplayName; }
            set { FDisplayName = value; }
        }

        public string UniqueName
        {
            get { return FUniqueName; }
            set { FUniqueName = value; }
        }

        [DefaultValue(null)]
        public string Description
        {
            get { return FDescription; }
            set { FDescription = value; }
        }

        [DefaultValue(null)]
        public string DisplayFolder
        {
            get { return FDisplayFolder; }
            set { FDisplayFolder = value; }
        }

        [DefaultValue(null)]
        public string TotalCaption
        {
            get { return FTotalCaption; }
            set { FTotalCaption = value; }
        }

        public string DataTable
        {
            get { return FDataTable; }
            set { FDataTable = value; }
        }

        public string DisplayField
        {
            get { return FDisplayField; }
            set { FDisplayField = value; }
        }

        public Type DisplayFieldType
        {
            get { return FDisplayFieldType; }
            set { FDisplayFieldType = value; }
        }

        public string IDField
        {
            get { return FIDField; }
            set { FIDField = value; }
        }

        public Type IDFieldType
        {
            get { return FIDFieldType; }
            set { FIDFieldType = value; }
        }

        [DefaultValue(null)]
        public string ParentField
        {
            get { return FParentField; }
            set { FParentField = value; }
        }

        public Type ParentFieldType
        {
            get { return FParentFieldType; }
            set { FParentFieldType = value; }
        }

        [DefaultValue(null)]
        public string FormatString
        {
            get { return FFormatString; }
            set { FFormatString = value; }
        }

        public THierarchyOrigin Origin
        {
            get { return FOrigin; }
            set { FOrigin = value; }
        }

        public THierarchyDataType TypeOfMembers
        {
            get { return FTypeOfMembers; }
            set { FTypeOfMembers = value; }
        }

        [DefaultValue(TBIMembersType.ltNone)]
        public TBIMembersType BIMembersType
        {
            get { return FBIMembersType; }
            set { FBIMembersType = value; }
        }

        [DefaultValue(false)]
        public bool CalculatedByRows
        {
            get { return FCalculatedByRows; }
            set { FCalculatedByRows = value; }
        }

        [DefaultValue(TMemberIsNull.nmUnknownMemberVisible)]
        public TMemberIsNull MemberIsNull
        {
            get { return FMemberIsNull; }
            set { FMemberIsNull = value; }
        }

        [DefaultValue(TMembersWithData.dmNonLeafDataVisible)]
        public TMembersWithData MembersWithData
        {
            get { return FMembersWithData; }
            set { FMembersWithData = value; }
        }

        public string UnknownMemberName
        {
            get { return FUnknownMemberName; }
            set { FUnknownMemberName = value; }
        }

        public TDiscretizationMethod DiscretizationMethod
        {
            get { return FDiscretizationMethod; }
            set { FDiscretizationMethod = value; }
        }

        [DefaultValue(0)]
        public int DiscretizationBucketCount
        {
            get { return FDiscretizationBucketCount; }
            set { FDiscretizationBucketCount = value; }
        }

        public string DiscretizationBucketFormat
        {
            get { return FDiscretizationBucketFormat; }
            set { FDiscretizationBucketFormat = value; }
        }

        [DefaultValue(TTotalAppearance.taLast)]
        public TTotalAppearance TotalAppearance
        {
            get { return FTotalAppearance; }
            set { FTotalAppearance = value; }
        }

        [DefaultValue(true)]
        public bool TakeFiltersIntoCalculations
        {
            get { return FTakeFiltersIntoCalculations; }
            set { FTakeFiltersIntoCalculations = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TInfoAttributes InfoAttributes
        {
            get { return FInfoAttributes; }
        }

        /// <summary>The hierarchies a composite hierarchy is made of, one level each.</summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public List<TCubeHierarchy> ChildrenList
        {
            get { return FChildrenList; }
        }

        [Browsable(false)]
        public TCubeLevels Levels
        {
            get { return FLevels; }
        }

        /// <summary>True for a hierarchy of dates (a date field or a time BI hierarchy).</summary>
        [Browsable(false)]
        public bool IsDate
        {
            get
            {
                return FTypeOfMembers == THierarchyDataType.htDates || FBIMembersType != TBIMembersType.ltNone ||
                       (FDimension != null && FDimension.fDimensionType == TDimensionType.dtTime);
            }
        }

        /// <summary>
        /// A copy of the metadata (not the members), for a level hierarchy taken into another
        /// dimension's composite hierarchy.
        /// </summary>
        internal TCubeHierarchy Clone()
        {
            TCubeHierarchy h = (TCubeHierarchy)MemberwiseClone();
            h.FMDXLevelNames = new List<string>(FMDXLevelNames);
            h.FInfoAttributes = new TInfoAttributes();
            h.FInfoAttributes.AddRange(FInfoAttributes);
            h.FChildrenList = new List<TCubeHierarchy>(FChildrenList);
            h.FLevels = new TCubeLevels();
            h.FPathFromFactTable = null;
            return h;
        }

        internal void ClearMembers()
        {
            FLevels.Clear();
            FPathFromFactTable = null;
        }

        public TCubeMember FindMemberByUniqueName(string uniqueName)
        {
            foreach (TCubeLevel l in FLevels)
            {
                TCubeMember m;
                if (l.FUniqueNamesArray.TryGetValue(uniqueName, out m))
                    return m;
                foreach (TCubeMember mm in l.FAllMembers)
                    if (mm.FUniqueName == uniqueName) return mm;
            }
            return null;
        }

        /// <summary>
        /// Gives the members of a flat time BI hierarchy ranks in the time order of their dates, so
        /// that months or weekdays sort by calendar rather than by name.
        /// </summary>
        internal void BIFlat_UpdateRanksFor()
        {
            if (FBIMembersType == TBIMembersType.ltNone || FLevels.Count == 0) return;
            TCubeLevel level = FLevels[0];
            List<TCubeMember> list = new List<TCubeMember>(level.FAllMembers);
            list.Sort((a, b) =>
            {
                int c = a.FRank.CompareTo(b.FRank);
                if (c == 0) c = a.fBIDate.CompareTo(b.fBIDate);
                return c;
            });
            for (int i = 0; i < list.Count; i++)
                list[i].FRank = i;
        }

        public override string ToString()
        {
            return FDisplayName;
        }
    }
}
