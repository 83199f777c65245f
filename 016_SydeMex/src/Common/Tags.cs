using System.Windows.Forms;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    /// <summary>
    /// Each stored object kind owns one block of 0x100 values. The block base names the object,
    /// base + 0x01 to base + 0xFE name its properties, and base + 0xFF (the _EOT member) marks the
    /// end of that object. The numbers are written into saved settings, so changing a value leaves
    /// data saved earlier carrying the old number. Only the numeric values matter, not the order of
    /// declaration. A new property takes a free offset inside its block, and a new object kind
    /// takes an unused block.
    /// </summary>
    internal enum Tags : int
    {
        /// <summary>
        /// Width of one block. For example, tgDataIndex 0x0B00 + tgStep gives 0x0C00, which is
        /// tgDataRelation. A tag splits into its block base (tag &amp; 0xFF00) and its offset (tag
        /// &amp; 0xFF). For example, 0x140F splits into 0x1400 (tgCubeLevel) and 0x0F
        /// (tgCubeLevel_MDXLevel).
        /// </summary>
        tgStep = 0x0100,
        /// <summary>
        /// Offset of the end marker inside every block, so base + tgLast equals that block's _EOT:
        /// 0x1400 + 0xFF = 0x14FF = tgCubeLevel_EOT. It shares the value 0xFF with tgList_EOT. When
        /// two members share a value, turning the number back into a name may yield either one, so
        /// ToString or Enum.GetName cannot tell them apart.
        /// </summary>
        tgLast = 0xFF,
        // [ 0x0000 - 0x0100)
        tgList = 0x0000,
        /// <summary>
        /// tgList is zero, which is also the default value of Tags, so an unset tag variable reads
        /// as tgList. The list block uses only offsets 0x01 to 0x03 before its end marker.
        /// </summary>
        tgList_Count = tgList + 0x01,
        tgList_ItemType = tgList + 0x02,
        tgList_Item = tgList + 0x03,
        /// <summary>
        /// Equals 0x00FF, the same number as tgLast.
        /// </summary>
        tgList_EOT = tgList + 0xFF,
        // [ 0x0A00 - 0x0B00)
        tgDataColumn = 0x0A00,
        /// <summary>
        /// 0x001 and 0x01 are the same offset; the extra digit changes nothing here or in tgDataRow
        /// and tgDimension.
        /// </summary>
        tgDataColumn_DataType = tgDataColumn + 0x001,
        tgDataColumn_ColumnName = tgDataColumn + 0x002,
        tgDataColumn_Caption = tgDataColumn + 0x003,
        tgDataColumn_SourceColumnName = tgDataColumn + 0x004,
        tgDataColumn_SourceColumnFormat = tgDataColumn + 0x005,
        tgDataColumn_Calculated = tgDataColumn + 0x006,
        tgDataColumn_Size = tgDataColumn + 0x007,
        tgDataColumn_BIType = tgDataColumn + 0x008,
        tgDataColumn_IsBLOB = tgDataColumn + 0x009,
        tgDataColumn_EOT = tgDataColumn + 0xFF,
        // [ 0x0B00 - 0x0C00)
        tgDataIndex = 0x0B00,
        tgDataIndex_IndexName = tgDataIndex + 0x01,
        tgDataIndex_Ordinal = tgDataIndex + 0x02,
        tgDataIndex_KeyColumn = tgDataIndex + 0x03,
        tgDataIndex_Stream = tgDataIndex + 0x04,
        tgDataIndex_EOT = tgDataIndex + 0xFF,
        // [ 0x0C00 - 0x0D00)
        tgDataRelation = 0x0C00,
        tgDataRelation_RelationName = tgDataRelation + 0x01,
        tgDataRelation_ChildTable = tgDataRelation + 0x02,
        tgDataRelation_ParentTable = tgDataRelation + 0x03,
        tgDataRelation_ChildColumns = tgDataRelation + 0x04,
        tgDataRelation_ParentColumns = tgDataRelation + 0x05,
        tgDataRelation_EOT = tgDataRelation + 0xFF,
        // [ 0x0D00 - 0x0E00)
        tgDataTable = 0x0D00,
        tgDataTable_TableName = tgDataTable + 0x01,
        tgDataTable_OriginalTable = tgDataTable + 0x02,
        tgDataTable_Columns = tgDataTable + 0x03,
        tgDataTable_Indexes = tgDataTable + 0x04,
        tgDataTable_SelfRelationColumn = tgDataTable + 0x05,
        tgDataTable_DbStreamSize = tgDataTable + 0x06,
        tgDataTable_IncludeStreams = tgDataTable + 0x07,
        tgDataTable_DbStream = tgDataTable + 0x08,
        tgDataTable_MemoStream = tgDataTable + 0x09,
        tgDataTable_UsedInCube = tgDataTable + 0x0A,
        tgDataTable_LevelsCount = tgDataTable + 0x0B,
        tgDataTable_EOT = tgDataTable + 0xFF,
        // [ 0x0E00 - 0x0F00)
        tgDataSet = 0x0E00,
        tgDataSet_WorkingDirectory = tgDataSet + 0x01,
        tgDataSet_Tables = tgDataSet + 0x02,
        tgDataSet_Relations = tgDataSet + 0x03,
        tgDataSet_EOT = tgDataSet + 0xFF,
        // [ 0x0F00 - 0x1000)
        tgWorkingDirectory = 0x0F00,
        tgWorkingDirectory_UseSystemTemp = tgWorkingDirectory + 0x01,
        tgWorkingDirectory_CustomDirectory = tgWorkingDirectory + 0x02,
        tgWorkingDirectory_RandomDirectory = tgWorkingDirectory + 0x03,
        tgWorkingDirectory_EOT = tgWorkingDirectory + 0xFF,
        // [ 0x1000 - 0x1100)
        tgInternalFactTable = 0x1000,
        tgInternalFactTable_RecordCount = tgInternalFactTable + 0x01,
        tgInternalFactTable_LevelCount = tgInternalFactTable + 0x02,
        tgInternalFactTable_MeasureCount = tgInternalFactTable + 0x03,
        tgInternalFactTable_Row = tgInternalFactTable + 0x04,
        tgInternalFactTable_DateCount = tgInternalFactTable + 0x05,
        tgInternalFactTable_EOT = tgInternalFactTable + 0xFF,
        // [ 0x1100 - 0x1200)
        tgPermanentCubeData = 0x1100,
        tgPermanentCubeData_Guid = tgPermanentCubeData + 0x01,
        tgPermanentCubeData_Dataset = tgPermanentCubeData + 0x02,
        tgPermanentCubeData_InternalFactTable = tgPermanentCubeData + 0x03,
        tgPermanentCubeData_FactTableName = tgPermanentCubeData + 0x04,
        tgPermanentCubeData_EOT = tgPermanentCubeData + 0xFF,
        // [ 0x1200 - 0x1300)
        tgVariableCubeData = 0x1200,
        tgVariableCubeData_Dimensions = tgVariableCubeData + 0x01,
        tgVariableCubeData_Measures = tgVariableCubeData + 0x02,
        tgVariableCubeData_LevelsList = tgVariableCubeData + 0x03,
        tgVariableCubeData_Active = tgVariableCubeData + 0x04,
        tgVariableCubeData_EOT = tgVariableCubeData + 0xFF,
        // [ 0x1300 - 0x1400)
        tgInfoAttribute = 0x1300,
        tgInfoAttribute_SourceField = tgInfoAttribute + 0x01,
        tgInfoAttribute_DisplayName = tgInfoAttribute + 0x02,
        tgInfoAttribute_UniqueName = tgInfoAttribute + 0x03,
        tgInfoAttribute_Description = tgInfoAttribute + 0x04,
        tgInfoAttribute_FieldType = tgInfoAttribute + 0x05,
        tgInfoAttribute_DisplayMode = tgInfoAttribute + 0x06,
        tgInfoAttribute_EOT = tgInfoAttribute + 0xFF,
        // [ 0x1400 - 0x1500)
        tgCubeLevel = 0x1400,
        /// <summary>
        /// Offsets run 0x01 to 0x0F with no gaps, so the next free offset is 0x10 (0x1410).
        /// </summary>
        tgCubeLevel_FirstLevelMembersCount = tgCubeLevel + 0x01,
        tgCubeLevel_DisplayName = tgCubeLevel + 0x02,
        tgCubeLevel_UniqueName = tgCubeLevel + 0x03,
        tgCubeLevel_Description = tgCubeLevel + 0x04,
        tgCubeLevel_MDXLevelIndex = tgCubeLevel + 0x05,
        tgCubeLevel_MembersCount = tgCubeLevel + 0x06,
        tgCubeLevel_LevelType = tgCubeLevel + 0x07,
        tgCubeLevel_FormatString = tgCubeLevel + 0x08,
        tgCubeLevel_SourceHierarchy = tgCubeLevel + 0x09,
        tgCubeLevel_FetchedCount = tgCubeLevel + 0x0A,
        tgCubeLevel_ID = tgCubeLevel + 0x0B,
        tgCubeLevel_InfoAttributeName = tgCubeLevel + 0x0C,
        tgCubeLevel_BIMembersType = tgCubeLevel + 0x0D,
        tgCubeLevel_InfoAttributeClass = tgCubeLevel + 0x0E,
        tgCubeLevel_MDXLevel = tgCubeLevel + 0x0F,
        tgCubeLevel_EOT = tgCubeLevel + 0xFF,
        // [ 0x1500 - 0x1600)
        tgCubeHierarchy = 0x1500,
        /// <summary>
        /// This block is the fullest, running from 0x01 up to 0x30 (tgCubeHierarchy_DefaultMember =
        /// 0x1530). Offsets 0x31 to 0xFE are still free.
        /// </summary>
        tgCubeHierarchy_ChildrenCount = tgCubeHierarchy + 0x01,
        tgCubeHierarchy_NextLevelChildrenCount = tgCubeHierarchy + 0x02,
        tgCubeHierarchy_LeafMember = tgCubeHierarchy + 0x03,
        tgCubeHierarchy_Origin = tgCubeHierarchy + 0x04,
        tgCubeHierarchy_DisplayName = tgCubeHierarchy + 0x05,
        tgCubeHierarchy_UniqueName = tgCubeHierarchy + 0x06,
        tgCubeHierarchy_Description = tgCubeHierarchy + 0x07,
        tgCubeHierarchy_TotalCaption = tgCubeHierarchy + 0x08,
        tgCubeHierarchy_DisplayField = tgCubeHierarchy + 0x09,
        tgCubeHierarchy_ParentField = tgCubeHierarchy + 0x0A,
        tgCubeHierarchy_IDField = tgCubeHierarchy + 0x0B,
        tgCubeHierarchy_TypeOfMembers = tgCubeHierarchy + 0x0C,
        tgCubeHierarchy_InfoAttributes = tgCubeHierarchy + 0x0D,
        tgCubeHierarchy_CalculatedByRows = tgCubeHierarchy + 0x0E,
        tgCubeHierarchy_Children = tgCubeHierarchy + 0x0F,
        tgCubeHierarchy_FormatString = tgCubeHierarchy + 0x10,
        tgCubeHierarchy_MDXLevelNames = tgCubeHierarchy + 0x11,
        tgCubeHierarchy_DescriptionField = tgCubeHierarchy + 0x12,
        tgCubeHierarchy_DisplayFieldType = tgCubeHierarchy + 0x13,
        tgCubeHierarchy_ParentFieldType = tgCubeHierarchy + 0x14,
        tgCubeHierarchy_IDFieldType = tgCubeHierarchy + 0x15,
        tgCubeHierarchy_DisplayFolder = tgCubeHierarchy + 0x16,
        tgCubeHierarchy_DataTable = tgCubeHierarchy + 0x17,
        tgCubeHierarchy_MembersWithData = tgCubeHierarchy + 0x18,
        tgCubeHierarchy_MemberIsNull = tgCubeHierarchy + 0x19,
        tgCubeHierarchy_UnknownMemberName = tgCubeHierarchy + 0x1A,
        tgCubeHierarchy_DiscretizationMethod = tgCubeHierarchy + 0x1B,
        tgCubeHierarchy_DiscretizationBucketCount = tgCubeHierarchy + 0x1C,
        tgCubeHierarchy_DiscretizationBucketFormat = tgCubeHierarchy + 0x1D,
        tgCubeHierarchy_Alignment = tgCubeHierarchy + 0x1E,
        tgCubeHierarchy_HierarchyAppearance = tgCubeHierarchy + 0x1F,
        tgCubeHierarchy_TotalAppearance = tgCubeHierarchy + 0x20,
        tgCubeHierarchy_DenyResort = tgCubeHierarchy + 0x21,
        tgCubeHierarchy_DenyChangeTotalAppearance = tgCubeHierarchy + 0x22,
        tgCubeHierarchy_DenyRegroup = tgCubeHierarchy + 0x23,
        tgCubeHierarchy_DenyFilter = tgCubeHierarchy + 0x24,
        tgCubeHierarchy_DenyPopupOnCaptions = tgCubeHierarchy + 0x25,
        tgCubeHierarchy_DenyPopupOnLabels = tgCubeHierarchy + 0x26,
        tgCubeHierarchy_DenyHierarchyEditor = tgCubeHierarchy + 0x27,
        tgCubeHierarchy_DenySwapMembers = tgCubeHierarchy + 0x28,
        tgCubeHierarchy_NotVisible = tgCubeHierarchy + 0x29,
        tgCubeHierarchy_NotTakeFiltersIntoCalculations = tgCubeHierarchy + 0x2A,
        tgCubeHierarchy_ShowEmptyLines = tgCubeHierarchy + 0x2B,
        tgCubeHierarchy_BIType = tgCubeHierarchy + 0x2C,
        tgCubeHierarchy_Levels = tgCubeHierarchy + 0x2D,
        tgCubeHierarchy_MembersStream = tgCubeHierarchy + 0x2E,
        tgCubeHierarchy_BaseNamedSetHierarchies = tgCubeHierarchy + 0x2F,
        tgCubeHierarchy_DefaultMember = tgCubeHierarchy + 0x30,
        tgCubeHierarchy_EOT = tgCubeHierarchy + 0xFF,
        // [ 0x1600 - 0x1700)
        tgCubeMember = 0x1600,
        tgCubeMember_DisplayName = tgCubeMember + 0x01,
        tgCubeMember_UniqueName = tgCubeMember + 0x02,
        tgCubeMember_ShortName = tgCubeMember + 0x03,
        tgCubeMember_Parent = tgCubeMember + 0x04,
        tgCubeMember_Description = tgCubeMember + 0x05,
        tgCubeMember_Ragged = tgCubeMember + 0x06,
        tgCubeMember_ID = tgCubeMember + 0x07,
        tgCubeMember_StringID = tgCubeMember + 0x08,
        tgCubeMember_StringParentID = tgCubeMember + 0x09,
        tgCubeMember_HideSystemGeneratedMember = tgCubeMember + 0x0A,
        tgCubeMember_Rank = tgCubeMember + 0x0B,
        tgCubeMember_LevelIndex = tgCubeMember + 0x0C,
        tgCubeMember_IsTotal = tgCubeMember + 0x0D,
        tgCubeMember_BIDate = tgCubeMember + 0x0E,
        tgCubeMember_InfoAttributes = tgCubeMember + 0x0F,
        tgCubeMember_IsLeaf = tgCubeMember + 0x10,
        tgCubeMember_ChildrenCount = tgCubeMember + 0x11,
        tgCubeMember_IsMDXCalculated = tgCubeMember + 0x12,
        tgCubeMember_Bytes = tgCubeMember + 0x13,
        tgCubeMember_EOT = tgCubeMember + 0xFF,
        // [ 0x1700 - 0x1800)
        tgMember = 0x1700,
        tgMember_UniqueName = tgMember + 0x01,
        tgMember_DisplayName = tgMember + 0x02,
        tgMember_ShortName = tgMember + 0x03,
        tgMember_Description = tgMember + 0x04,
        tgMember_MemberType = tgMember + 0x05,
        tgMember_Rank = tgMember + 0x06,
        tgMember_Visible = tgMember + 0x07,
        tgMember_Depth = tgMember + 0x08,
        tgMember_VirtualID = tgMember + 0x09,
        tgMember_ParentUniqueName = tgMember + 0x0A,
        tgMember_Children = tgMember + 0x0B,
        /// <summary>
        /// Jumps from offset 0x0B to 0x32, giving 0x1732. Offsets 0x0C to 0x31 are unused, and 0xFF
        /// stays reserved for tgMember_EOT.
        /// </summary>
        tgMember_Filtered = tgMember + 0x32,
        tgMember_EOT = tgMember + 0xFF,
        // [ 0x1800 - 0x1900)
        tgCalculatedMember = 0x1800,
        tgCalculatedMember_Position = tgCalculatedMember + 0x01,
        tgCalculatedMember_Expresion = tgCalculatedMember + 0x02,
        tgCalculatedMember_Inherited = tgCalculatedMember + 0x03,
        tgCalculatedMember_EOT = tgCalculatedMember + 0xFF,
        // [ 0x1900 - 0x1A00)
        tgGroupMember = 0x1900,
        tgGroupMember_Position = tgGroupMember + 0x01,
        tgGroupMember_Deleteable = tgGroupMember + 0x02,
        tgGroupMember_Inherited = tgGroupMember + 0x03,
        tgGroupMember_EOT = tgGroupMember + 0xFF,
        // [ 0x1A00 - 0x1B00)
        tgHierarchy = 0x1A00,
        tgHierarchy_UniqueMembersCount = tgHierarchy + 0x01,
        tgHierarchy_ChildrenCount = tgHierarchy + 0x02,
        tgHierarchy_NextLevelChildrenCount = tgHierarchy + 0x03,
        tgHierarchy_LeafMember = tgHierarchy + 0x04,
        tgHierarchy_StaticMembersCount = tgHierarchy + 0x05,
        tgHierarchy_StaticMember = tgHierarchy + 0x06,
        tgHierarchy_VirtualMember = tgHierarchy + 0x07,
        /// <summary>
        /// Jumps from offset 0x07 to 0x1F, giving 0x1A1F; offsets 0x08 to 0x1E are unused. The same
        /// property name sits at different offsets in different blocks. For example, DenyFilter is
        /// +0x22 here but +0x24 in tgCubeHierarchy, so an offset cannot be copied from one block to
        /// another.
        /// </summary>
        tgHierarchy_UniqueName = tgHierarchy + 0x1F,
        tgHierarchy_Alignment = tgHierarchy + 0x20,
        tgHierarchy_DenyChangeTotalAppearance = tgHierarchy + 0x21,
        tgHierarchy_DenyFilter = tgHierarchy + 0x22,
        tgHierarchy_DenyHierarchyEditor = tgHierarchy + 0x23,
        tgHierarchy_DenyPopupOnCaptions = tgHierarchy + 0x24,
        tgHierarchy_DenyPopupOnLabels = tgHierarchy + 0x25,
        tgHierarchy_DenyRegroup = tgHierarchy + 0x26,
        tgHierarchy_DenyResort = tgHierarchy + 0x27,
        tgHierarchy_DenySwapMembers = tgHierarchy + 0x28,
        tgHierarchy_DisplayName = tgHierarchy + 0x29,
        tgHierarchy_Filtered = tgHierarchy + 0x2A,
        tgHierarchy_FormatString = tgHierarchy + 0x2B,
        tgHierarchy_Apearance = tgHierarchy + 0x2C,
        tgHierarchy_Initialized = tgHierarchy + 0x2D,
        tgHierarchy_Intelligence = tgHierarchy + 0x2E,
        tgHierarchy_Levels = tgHierarchy + 0x2F,
        tgHierarchy_OverrideSortMethods = tgHierarchy + 0x30,
        tgHierarchy_ShowEmptyLines = tgHierarchy + 0x31,
        tgHierarchy_SortType = tgHierarchy + 0x32,
        tgHierarchy_NotTakeFiltersIntoCalculations = tgHierarchy + 0x33,
        tgHierarchy_TotalAppearance = tgHierarchy + 0x34,
        tgHierarchy_TotalCaption = tgHierarchy + 0x35,
        tgHierarchy_NotUnfetchedMembersVisibility = tgHierarchy + 0x36,
        tgHierarchy_NotVisible = tgHierarchy + 0x37,
        tgHierarchy_MembersStream = tgHierarchy + 0x38,
        tgHierarchy_DenyMultiselect = tgHierarchy + 0x39,
        tgHierarchy_EOT = tgHierarchy + 0xFF,
        // [ 0x1B00 - 0x1C00)
        tgDataRow = 0x1B00,
        tgDataRow_Ignore = tgDataRow + 0x001,
        tgDataRow_NonLeafData = tgDataRow + 0x002,
        tgDataRow_Data = tgDataRow + 0x003,
        tgDataRow_EOT = tgDataRow + 0xFF,
        // [ 0x1C00 - 0x1D00)
        tgCubeMeasure = 0x1C00,
        tgCubeMeasure_DisplayName = tgCubeMeasure + 0x01,
        tgCubeMeasure_DisplayFolder = tgCubeMeasure + 0x02,
        tgCubeMeasure_Expression = tgCubeMeasure + 0x03,
        tgCubeMeasure_UniqueName = tgCubeMeasure + 0x04,
        tgCubeMeasure_Description = tgCubeMeasure + 0x05,
        tgCubeMeasure_DefaultFormat = tgCubeMeasure + 0x06,
        tgCubeMeasure_IsKPI = tgCubeMeasure + 0x07,
        tgCubeMeasure_KPIStatusImageIndex = tgCubeMeasure + 0x08,
        tgCubeMeasure_AggregateFunction = tgCubeMeasure + 0x09,
        tgCubeMeasure_CalculatedByRows = tgCubeMeasure + 0x0A,
        tgCubeMeasure_SourceField = tgCubeMeasure + 0x0B,
        tgCubeMeasure_FieldType = tgCubeMeasure + 0x0C,
        tgCubeMeasure_DataTable = tgCubeMeasure + 0x0D,

        tgCubeMeasure_Visible = tgCubeMeasure + 0x0E,
        tgCubeMeasure_MeasureID = tgCubeMeasure + 0x0F,
        tgCubeMeasure_NotVisibleInTree = tgCubeMeasure + 0x10,
        /// <summary>
        /// 0x1CFF closes the last block before a gap: values 0x1D00 up to 0x50FF belong to no
        /// block.
        /// </summary>
        tgCubeMeasure_EOT = tgCubeMeasure + 0xFF,
        // [ 0x5100 - 0x5200)
        tgLevel = 0x5100,
        tgLevel_Depth = tgLevel + 0x01,
        tgLevel_Filters = tgLevel + 0x02,
        tgLevel_Index = tgLevel + 0x03,
        tgLevel_PagerSettings = tgLevel + 0x04,
        tgLevel_SortType = tgLevel + 0x05,
        tgLevel_TotalCaption = tgLevel + 0x06,
        tgLevel_Filter = tgLevel + 0x07,
        tgLevel_Visible = tgLevel + 0x08,
        tgLevel_EOT = tgLevel + 0xFF,
        // [ 0x5200 - 0x5300)
        tgFilter = 0x5200,
        tgFilter_BitmapURL = tgFilter + 0x01,
        tgFilter_Name = tgFilter + 0x02,
        tgFilter_Type = tgFilter + 0x03,
        tgFilter_Condition = tgFilter + 0x04,
        tgFilter_MeasureName = tgFilter + 0x05,
        tgFilter_FirstValue = tgFilter + 0x06,
        tgFilter_SecondValue = tgFilter + 0x07,
        tgFilter_LevelName = tgFilter + 0x08,
        tgFilter_EOT = tgFilter + 0xFF,
        // [ 0x5300 - 0x5400)
        tgPagerSettings = 0x5300,
        tgPagerSettings_AllowPaging = tgPagerSettings + 0x01,
        tgPagerSettings_LinesInFrame = tgPagerSettings + 0x02,
        tgPagerSettings_EOT = tgPagerSettings + 0xFF,
        // [ 0x5400 - 0x5500)
        tgIntelligence = 0x5400,
        tgIntelligence_MeasuresCount = tgIntelligence + 0x01,
        tgIntelligence_DisplayName = tgIntelligence + 0x02,
        tgIntelligence_Expression = tgIntelligence + 0x03,
        tgIntelligence_Type = tgIntelligence + 0x04,
        tgIntelligence_Group = tgIntelligence + 0x05,
        tgIntelligence_EOT = tgIntelligence + 0xFF,
        // [ 0x5500 - 0x5600)
        tgDimension = 0x5500,
        tgDimension_NotVisible = tgDimension + 0x001,
        tgDimension_UniqueName = tgDimension + 0x002,
        tgDimension_Hierarchies = tgDimension + 0x003,
        tgDimension_EOT = tgDimension + 0xFF,
        // [ 0x5600 - 0x5700)
        tgMeasureShowMode = 0x5600,
        tgMeasureShowMode_Mode = tgMeasureShowMode + 0x01,
        tgMeasureShowMode_Visible = tgMeasureShowMode + 0x02,
        tgMeasureShowMode_Caption = tgMeasureShowMode + 0x03,
        tgMeasureShowMode_UniqueName = tgMeasureShowMode + 0x04,
        tgMeasureShowMode_BitmapUrl = tgMeasureShowMode + 0x05,
        tgMeasureShowMode_EOT = tgMeasureShowMode + 0xFF,
        // [ 0x5700 - 0x5800)
        tgMeasure = 0x5700,
        tgMeasure_UniqueName = tgMeasure + 0x01,
        tgMeasure_DefaultFormat = tgMeasure + 0x02,
        tgMeasure_Description = tgMeasure + 0x03,
        tgMeasure_DisplayFolder = tgMeasure + 0x04,
        tgMeasure_DisplayName = tgMeasure + 0x05,
        tgMeasure_Expression = tgMeasure + 0x06,
        tgMeasure_Function = tgMeasure + 0x07,
        tgMeasure_ID = tgMeasure + 0x08,
        tgMeasure_ShowModes = tgMeasure + 0x09,
        tgMeasure_Visible = tgMeasure + 0x0A,
        tgMeasure_Filter = tgMeasure + 0x0B,
        tgMeasure_NotVisibleInTree = tgMeasure + 0x0C,
        tgMeasure_EOT = tgMeasure + 0xFF,
        // [ 0x5800 - 0x5900)
        tgLayout = 0x5800,
        tgLayout_RowNodes = tgLayout + 0x01,
        tgLayout_ColumnNodes = tgLayout + 0x02,
        tgLayout_PageNodes = tgLayout + 0x03,
        tgLayout_RowAxis = tgLayout + 0x04,
        tgLayout_ColumnAxis = tgLayout + 0x05,
        tgLayout_PageAxis = tgLayout + 0x06,
        tgLayout_MeasureLayout = tgLayout + 0x07,
        tgLayout_MeasurePosition = tgLayout + 0x08,
        tgLayout_ShowMeasureIfPossible = tgLayout + 0x09,
        tgLayout_ShowMeasureModesIfPossible = tgLayout + 0x0A,
        tgLayout_DetailsAxis = tgLayout + 0x0B,
        tgLayout_XAxisMeasure = tgLayout + 0x0C,
        tgLayout_YAxisMeasures = tgLayout + 0x0D,
        tgLayout_ColorAxis = tgLayout + 0x0E,
        tgLayout_SizeAxis = tgLayout + 0x0F,
        tgLayout_ShapeAxis = tgLayout + 0x10,
        tgLayout_ColorForeAxis = tgLayout + 0x11,
        tgLayout_EOT = tgLayout + 0xFF,
        // [ 0x5900 - 0x5A00)
        tgOLAPGrid = 0x5900,
        tgOLAPGrid_Measures = tgOLAPGrid + 0x01,
        tgOLAPGrid_Dimensions = tgOLAPGrid + 0x02,
        tgOLAPGrid_Layout = tgOLAPGrid + 0x03,
        tgOLAPGrid_Mode = tgOLAPGrid + 0x04,
        tgOLAPGrid_Cellset = tgOLAPGrid + 0x05,
        tgOLAPGrid_Engine = tgOLAPGrid + 0x06,
        tgOLAPGrid_MetadataGuid = tgOLAPGrid + 0x07,
        tgOLAPGrid_FilteredHierarchies = tgOLAPGrid + 0x08,
        tgOLAPGrid_XMLStream = tgOLAPGrid + 0x09,
        tgOLAPGrid_HierarchiesDisplayMode = tgOLAPGrid + 0x0A,
        tgOLAPGrid_PivotingBehavior = tgOLAPGrid + 0x0B,
        tgOLAPGrid_MaxTextLength = tgOLAPGrid + 0x0C,
        tgOLAPGrid_AnalysisType = tgOLAPGrid + 0x0D,
        tgOLAPGrid_FilterAreaVisible = tgOLAPGrid + 0x0E,
        tgOLAPGrid_ShowAreasMode = tgOLAPGrid + 0x0F,
        tgOLAPGrid_ShowModificationAreas = tgOLAPGrid + 0x10,
        tgOLAPGrid_ShowLegends = tgOLAPGrid + 0x11,
        tgOLAPGrid_IsSettingsEditable = tgOLAPGrid + 0x12,
        tgOLAPGrid_ShowToolbox = tgOLAPGrid + 0x13,
        tgOLAPGrid_ShowFilterGrid = tgOLAPGrid + 0x14,
        tgOLAPGrid_AllowScrolling = tgOLAPGrid + 0x15,
        tgOLAPGrid_StructureTreeWidth = tgOLAPGrid + 0x16,
        tgOLAPGrid_SupportEMail = tgOLAPGrid + 0x17,
        tgOLAPGrid_UsePreferredBrowserLanguage = tgOLAPGrid + 0x18,
        tgOLAPGrid_DelayPivoting = tgOLAPGrid + 0x19,
        tgOLAPGrid_UseFixedHeaders = tgOLAPGrid + 0x1A,
        tgOLAPGrid_CallbackController = tgOLAPGrid + 0x1B,
        tgOLAPGrid_CallbackAction = tgOLAPGrid + 0x1C,
        tgOLAPGrid_ExportController = tgOLAPGrid + 0x1D,
        tgOLAPGrid_ExportAction = tgOLAPGrid + 0x1E,
        tgOLAPGrid_ClientLibPath = tgOLAPGrid + 0x1F,
        tgOLAPGrid_Options = tgOLAPGrid + 0x20,
        tgOLAPGrid_Toolbox = tgOLAPGrid + 0x21,
        tgOLAPGrid_ChartsType = tgOLAPGrid + 0x22,
        tgOLAPGrid_JpegOptions = tgOLAPGrid + 0x23,
        tgOLAPGrid_PdfOptions = tgOLAPGrid + 0x24,
        tgOLAPGrid_XlsOptions = tgOLAPGrid + 0x25,
        tgOLAPGrid_XlsxOptions = tgOLAPGrid + 0x26,
        tgOLAPGrid_CsvOptions = tgOLAPGrid + 0x27,
        tgOLAPGrid_HtmlOptions = tgOLAPGrid + 0x28,
        tgOLAPGrid_AllowPaging = tgOLAPGrid + 0x29,
        tgOLAPGrid_EmptyCellString = tgOLAPGrid + 0x2A,
        tgOLAPGrid_LinesInPage = tgOLAPGrid + 0x2B,
        tgOLAPGrid_MaxRowsInGrid = tgOLAPGrid + 0x2C,
        tgOLAPGrid_MaxColumnsInGrid = tgOLAPGrid + 0x2D,
        tgOLAPGrid_UseCheckboxesInTree = tgOLAPGrid + 0x2E,
        tgOLAPGrid_Height = tgOLAPGrid + 0x2F,
        tgOLAPGrid_Width = tgOLAPGrid + 0x30,
        tgOLAPGrid_AllowDrilling = tgOLAPGrid + 0x31,
        tgOLAPGrid_AllowEditing = tgOLAPGrid + 0x32,
        tgOLAPGrid_AllowFiltering = tgOLAPGrid + 0x33,
        tgOLAPGrid_ClientCallbackFunction = tgOLAPGrid + 0x34,
        tgOLAPGrid_ErrorHandler = tgOLAPGrid + 0x35,
        tgOLAPGrid_MessageHandler = tgOLAPGrid + 0x36,
        tgOLAPGrid_ExpandDimensionsNode = tgOLAPGrid + 0x37,
        tgOLAPGrid_ExpandMeasuresNode = tgOLAPGrid + 0x38,
        tgOLAPGrid_HideDimensionNameIfPossible = tgOLAPGrid + 0x39,
        tgOLAPGrid_DrillthroughExportType = tgOLAPGrid + 0x3A,
        tgOLAPGrid_IgnoreGridPaging = tgOLAPGrid + 0x3B,
        tgOLAPGrid_CurrencyFormatString = tgOLAPGrid + 0x3C,
        tgOLAPGrid_DefaultLanguageCode = tgOLAPGrid + 0x3D,
        tgOLAPGrid_HierarchyEditorStyle = tgOLAPGrid + 0x3E,
        tgOLAPGrid_AllowResizing = tgOLAPGrid + 0x3F,
        /// <summary>
        /// Ends at 0x59FF. The highest grid property is tgOLAPGrid_AllowResizing at 0x593F, so new
        /// grid properties continue from offset 0x40.
        /// </summary>
        tgOLAPGrid_EOT = tgOLAPGrid + 0xFF,
        // [ 0x5A00 - 0x5B00)
        tgCellset = 0x5A00,
        tgCellset_OpenNodes = tgCellset + 0x01,
        tgCellset_ScrolledNodes = tgCellset + 0x02,
        tgCellset_SortingDirection = tgCellset + 0x03,
        tgCellset_SortedColumnIndex = tgCellset + 0x04,
        tgCellset_ExpandAllActions = tgCellset + 0x05,
        tgCellset_RowMetaMember = tgCellset + 0x06,
        tgCellset_ColMetaMember = tgCellset + 0x07,
        tgCellset_Comments = tgCellset + 0x08,
        tgCellset_DrillActions = tgCellset + 0x09,
        tgCellset_EOT = tgCellset + 0xFF,
        // [ 0x5B00 - 0x5C00)
        tgRequest = 0x5B00,
        tgRequest_Members = tgRequest + 0x01,
        tgRequest_Levels = tgRequest + 0x02,
        tgRequest_Measure = tgRequest + 0x03,
        tgRequest_MeasureMode = tgRequest + 0x04,
        tgRequest_EOT = tgRequest + 0xFF,
        // [ 0x5C00 - 0x5D00)
        tgLine = 0x5C00,
        tgLine_ID = tgLine + 0x01,
        tgLine_Measure = tgLine + 0x02,
        tgLine_Requests = tgLine + 0x03,
        tgLine_Mode = tgLine + 0x04,
        tgLine_CacheKey = tgLine + 0x05,
        tgLine_Depthes = tgLine + 0x06,
        tgLine_OriginalColumnType = tgLine + 0x07,
        tgLine_LineDataType = tgLine + 0x08,
        tgLine_CurrentMap = tgLine + 0x09,
        tgLine_HierID = tgLine + 0x0A,
        /// <summary>
        /// These two carry a different prefix but sit inside tgLine's block, at 0x5C0B and 0x5C0C.
        /// A new tgLine property must skip these offsets.
        /// </summary>
        tgMdLine_Indexes = tgLine + 0x0B,
        tgMdLine_Data = tgLine + 0x0C,
        tgLine_EOT = tgLine + 0xFF,
        // [ 0x6200 - 0x6300)
        tgLineData = 0x6200,
        tgLineData_Value = tgLineData + 0x01,
        tgLineData_FormattedValue = tgLineData + 0x02,
        tgLineData_EOT = tgLineData + 0xFF,
        // [ 0x6300 - 0x6400)
        tgOlapLineData = 0x6300,
        tgOlapLineData_Key = tgOlapLineData + 0x01,
        tgOlapLineData_Value = tgOlapLineData + 0x02,
        tgOlapLineData_EOT = tgOlapLineData + 0xFF,
        // [ 0x5D00 - 0x5E00)
        tgMetaLine = 0x5D00,
        tgMetaline_ID = tgMetaLine + 0x01,
        tgMetaline_Levels = tgMetaLine + 0x02,
        tgMetaline_IdxArray = tgMetaLine + 0x03,
        tgMetaline_HierArray = tgMetaLine + 0x04,
        tgMetaline_Lines = tgMetaLine + 0x05,
        tgMetaline_Limit = tgMetaLine + 0x06,
        tgMetaLine_EOT = tgMetaLine + 0xFF,
        // [ 0x5E00 - 0x5F00)
        tgEngine = 0x5E00,
        tgEngine_Levels = tgEngine + 0x01,
        tgEngine_Metalines = tgEngine + 0x02,
        tgEngine_EOT = tgEngine + 0xFF,
        // [ 0x5F00 - 0x6000)
        tgCubeDimension = 0x5F00,
        tgCubeDimension_DisplayName = tgCubeDimension + 0x01,
        tgCubeDimension_UniqueName = tgCubeDimension + 0x02,
        tgCubeDimension_Description = tgCubeDimension + 0x03,
        tgCubeDimension_DimensionType = tgCubeDimension + 0x04,
        tgCubeDimension_Hierarchies = tgCubeDimension + 0x05,
        tgCubeDimension_KeyHierName = tgCubeDimension + 0x06,
        tgCubeDimension_EOT = tgCubeDimension + 0xFF,
        // [ 0x6000 - 0x6100)
        tgMeasures = 0x6000,
        tgMeasures_MembersStream = tgMeasures + 0x01,
        tgMeasures_EOT = tgMeasures + 0xFF,
        // [ 0x6100 - 0x6200)
        tgOLAPCube = 0x6100,
        tgOLAPCube_DataSet = tgOLAPCube + 0x01,
        tgOLAPCube_FactTableName = tgOLAPCube + 0x02,
        tgOLAPCube_Measures = tgOLAPCube + 0x03,
        tgOLAPCube_Dimensions = tgOLAPCube + 0x04,
        tgOLAPCube_LevelName = tgOLAPCube + 0x05,
        tgOLAPCube_InternalFactTable = tgOLAPCube + 0x06,
        tgOLAPCube_Active = tgOLAPCube + 0x07,
        tgOLAPCube_LevelsList = tgOLAPCube + 0x08,
        tgOLAPCube_ExecutedQueries = tgOLAPCube + 0x09,
        tgOLAPCube_EOT = tgOLAPCube + 0xFF,
        // [ 0x6400 - 0x6500)
        tgCommonStream = 0x6400,
        tgCommonStream_ProductID = tgCommonStream + 0x01,
        tgCommonStream_VersionNumber = tgCommonStream + 0x02,
        tgCommonStream_CompressionMethod = tgCommonStream + 0x03,
        tgCommonStream_OLAPCube = tgCommonStream + 0x04,
        tgCommonStream_UserData = tgCommonStream + 0x05,
        tgCommonStream_GridState = tgCommonStream + 0x06,
        tgCommonStream_EOT = tgCommonStream + 0xFF,
        // [ 0x6500 - 0x6600)
        tgASPGridSessionState = 0x6500,
        tgASPGridSessionState_CubeId = tgASPGridSessionState + 0x01,
        tgASPGridSessionState_Length = tgASPGridSessionState + 0x02,
        tgASPGridSessionState_Stream = tgASPGridSessionState + 0x03,
        tgASPGridSessionState_EOT = tgASPGridSessionState + 0xFF,
        // [ 0x6600 - 0x6700)
        tgASPHierNode = 0x6600,
        tgASPHierNode_MemberName = tgASPHierNode + 0x01,
        tgASPHierNode_HasCustomMembers = tgASPHierNode + 0x02,
        tgASPHierNode_IsCustomMember = tgASPHierNode + 0x03,
        tgASPHierNode_Checked = tgASPHierNode + 0x04,
        tgASPHierNode_Expanded = tgASPHierNode + 0x05,
        tgASPHierNode_ParentName = tgASPHierNode + 0x06,
        tgASPHierNode_Children = tgASPHierNode + 0x07,
        tgASPHierNode_EOT = tgASPHierNode + 0xFF,
        // [ 0x6700 - 0x6800)
        tgASPHierNodes = 0x6700,
        tgASPHierNodes_Count = tgASPHierNodes + 0x01,
        tgASPHierNodes_Frame1 = tgASPHierNodes + 0x02,
        tgASPHierNodes_Frame2 = tgASPHierNodes + 0x03,
        tgASPHierNodes_CurrentPage = tgASPHierNodes + 0x04,
        tgASPHierNodes_ItemsInPage = tgASPHierNodes + 0x05,
        tgASPHierNodes_TotalCount = tgASPHierNodes + 0x06,
        tgASPHierNodes_EOT = tgASPHierNodes + 0xFF,
        // [ 0x6800 - 0x6900)
        tgASPHierEditor = 0x6800,
        tgASPHierEditor_FilterString = tgASPHierEditor + 0x01,
        tgASPHierEditor_HierarchyName = tgASPHierEditor + 0x02,
        tgASPHierEditor_Root = tgASPHierEditor + 0x03,
        tgASPHierEditor_ContextLevelName = tgASPHierEditor + 0x04,
        tgASPHierEditor_EOT = tgASPHierEditor + 0xFF,
        // [ 0x6900 - 0x6A00)
        tgMDCubeSessionState = 0x6900,
        tgMDCubeSessionState_Stream = tgMDCubeSessionState + 0x01,
        tgMDCubeSessionState_MDXSessionID = tgMDCubeSessionState + 0x02,
        tgMDCubeSessionState_EOT = tgMDCubeSessionState + 0xFF,
        // [ 0x6A00 - 0x6B00)
        tgMeasureFilter = 0x6A00,
        /// <summary>
        /// Shares property names with tgFilter at other offsets. Condition is +0x02 here (0x6A02)
        /// but +0x04 in tgFilter (0x5204).
        /// </summary>
        tgMeasureFilter_BitmapURL = tgMeasureFilter + 0x01,
        tgMeasureFilter_Condition = tgMeasureFilter + 0x02,
        tgMeasureFilter_FirstValue = tgMeasureFilter + 0x03,
        tgMeasureFilter_SecondValue = tgMeasureFilter + 0x04,
        tgMeasureFilter_RestrictsTo = tgMeasureFilter + 0x05,
        tgMeasureFilter_EOT = tgMeasureFilter + 0xFF,
        // [ 0x6B00 - 0x6C00)
        tgPageState = 0x6B00,
        tgPageState_Scale = tgPageState + 0x01,
        tgPageState_EOT = tgPageState + 0xFF,
        // [ 0x6C00 - 0x6D00)
        tgLineMap = 0x6C00,
        tgLineMap_Map = tgLineMap + 0x01,
        tgLineMap_EOT = tgLineMap + 0xFF,
        // [ 0x6D00 - 0x6E00)
        tgMetaMember = 0x6D00,
        tgMetaMember_Level = tgMetaMember + 0x01,
        tgMetaMember_Member = tgMetaMember + 0x02,
        tgMetaMember_Drilled = tgMetaMember + 0x03,
        tgMetaMember_EOT = tgMetaMember + 0xFF,
        // [ 0x6E00 - 0x6F00)
        tgDataIndexBTree = 0x6E00,
        // [0x6F00 - 0x7000 )
        tgExportOptions = 0x6F00,
        /// <summary>
        /// Follows tgDataIndexBTree at 0x6E00, which has only its base value and no properties or
        /// end marker.
        /// </summary>
        tgExportOptions_ShowLegend = tgExportOptions + 0x01,
        tgExportOptions_LegendOrientation = tgExportOptions + 0x02,
        tgExportOptions_LegendPlacement = tgExportOptions + 0x03,
        tgExportOptions_PagePadding = tgExportOptions + 0x04,
        tgExportOptions_BGColor = tgExportOptions + 0x05,
        tgExportOptions_Border = tgExportOptions + 0x06,
        tgExportOptions_Unit = tgExportOptions + 0x07,
        tgExportOptions_WordWrap = tgExportOptions + 0x08,
        tgExportOptions_PageOrientation = tgExportOptions + 0x09,
        tgExportOptions_HierarchiesDisplayMode = tgExportOptions + 0x0A,
        tgExportOptions_PageBreakeMode = tgExportOptions + 0x0B,
        tgExportOptions_CellCaptionView = tgExportOptions + 0x0C,
        tgExportOptions_CellMemberView = tgExportOptions + 0x0D,
        tgExportOptions_CellMemberTotalView = tgExportOptions + 0x0E,
        tgExportOptions_CellGroupView = tgExportOptions + 0x0F,
        tgExportOptions_CellDataView = tgExportOptions + 0x10,
        tgExportOptions_CellDataTotalView = tgExportOptions + 0x11,
        tgExportOptions_EOT = tgExportOptions + 0xFF,
        // [0x7000 - 0x7100 )
        tgPadding = 0x7000,
        tgPadding_Top = tgPadding + 0x01,
        tgPadding_Bottom = tgPadding + 0x02,
        tgPadding_Left = tgPadding + 0x03,
        tgPadding_Right = tgPadding + 0x04,
        tgPadding_EOT = tgPadding + 0xFF,
        // [0x7100 - 0x7200 )
        tgToolboxButton = 0x7100,
        tgToolboxButton_Text = tgToolboxButton + 0x01,
        tgToolboxButton_ButtonID = tgToolboxButton + 0x02,
        tgToolboxButton_PressedText = tgToolboxButton + 0x03,
        tgToolboxButton_Image = tgToolboxButton + 0x04,
        tgToolboxButton_PressedImage = tgToolboxButton + 0x05,
        tgToolboxButton_Tooltip = tgToolboxButton + 0x06,
        tgToolboxButton_ClientScript = tgToolboxButton + 0x07,
        tgToolboxButton_IsPressed = tgToolboxButton + 0x08,
        tgToolboxButton_Visible = tgToolboxButton + 0x09,
        tgToolboxButton_NeedSeparator = tgToolboxButton + 0x0A,
        tgToolboxButton_EOT = tgToolboxButton + 0xFF,
        // [0x7200 - 0x7300 )
        tgToolbox = 0x7200,
        tgToolbox_CustomButtons = tgToolbox + 0x01,
        tgToolbox_ConnectButton = tgToolbox + 0x02,
        tgToolbox_SaveLayoutButton = tgToolbox + 0x03,
        tgToolbox_LoadLayoutButton = tgToolbox + 0x04,
        tgToolbox_MDXQueryButton = tgToolbox + 0x05,
        tgToolbox_AddCalculatedMeasureButton = tgToolbox + 0x06,
        tgToolbox_ExportJPEGButton = tgToolbox + 0x07,
        tgToolbox_ExportCSVButton = tgToolbox + 0x08,
        tgToolbox_ExportXLSXButton = tgToolbox + 0x09,
        tgToolbox_ExportXLSButton = tgToolbox + 0x0A,
        tgToolbox_ExportHTMLButton = tgToolbox + 0x0B,
        tgToolbox_ExportPDFButton = tgToolbox + 0x0C,
        tgToolbox_AllAreasButton = tgToolbox + 0x0D,
        tgToolbox_ClearLayoutButton = tgToolbox + 0x0E,
        tgToolbox_DataAreaButton = tgToolbox + 0x0F,
        tgToolbox_PivotAreaButton = tgToolbox + 0x10,
        tgToolbox_ZoomOutButton = tgToolbox + 0x11,
        tgToolbox_ZoomInButton = tgToolbox + 0x12,
        tgToolbox_ResetZoomButton = tgToolbox + 0x13,
        tgToolbox_ModeButton = tgToolbox + 0x14,
        tgToolbox_DelayPivotingButton = tgToolbox + 0x15,
        tgToolbox_ResizingButton = tgToolbox + 0x16,
        tgToolbox_ButtonsOrder = tgToolbox + 0x17,
        tgToolbox_MeasurePlaceButton = tgToolbox + 0x18,
        tgToolbox_EOT = tgToolbox + 0xFF,
        // [0x7300 - 0x7400 )
        tgCellView = 0x7300,
        tgCellView_BackColor = tgCellView + 0x01,
        tgCellView_ForeColor = tgCellView + 0x02,
        tgCellView_Font = tgCellView + 0x03,
        tgCellView_AlignText = tgCellView + 0x04,
        tgCellView_AlignLine = tgCellView + 0x05,
        tgCellView_EOT = tgCellView + 0xFF,
        /// <summary>
        /// 0xFF00 lies above every block, in the otherwise unused range 0xFF00 to 0xFFFF, so it
        /// cannot equal any property tag. It is the largest value in the enum, so every tag fits in
        /// 16 bits.
        /// </summary>
        tgDummy = 0xFF00,

        // [0x7400 - 0x7500 )
        tgJpegExportOptions = 0x7400,
        /// <summary>
        /// Only offset 0x01 is used before the end marker 0x74FF.
        /// </summary>
        tgJpegExportOptions_Indent = tgJpegExportOptions + 0x01,
        tgJpegExportOptions_EOT = tgJpegExportOptions + 0xFF,
        // [0x7500 - 0x7600 )
        tgTextFormat = 0x7500,
        tgTextFormat_AlignText = tgTextFormat + 0x01,
        tgTextFormat_AlignLine = tgTextFormat + 0x02,
        tgTextFormat_ForeColor = tgTextFormat + 0x03,
        tgTextFormat_Text = tgTextFormat + 0x04,
        tgTextFormat_Font = tgTextFormat + 0x05,

        tgTextFormat_EOT = tgTextFormat + 0xFF,
        // [0x7600 - 0x7700 )
        tgExportOptionsPDF = 0x7600,
        tgExportOptionsPDF_Header = tgExportOptionsPDF + 0x01,
        tgExportOptionsPDF_PageNumber = tgExportOptionsPDF + 0x02,
        tgExportOptionsPDF_EOT = tgExportOptionsPDF + 0xFF,
        // [0x7700 - 0x7800 )
        tgExportOptionsXLS = 0x7700,
        tgExportOptionsXLS_PercentFormat = tgExportOptionsXLS + 0x01,
        tgExportOptionsXLS_NumberFormat = tgExportOptionsXLS + 0x02,
        tgExportOptionsXLS_FormatData = tgExportOptionsXLS + 0x03,
        tgExportOptionsXLS_WorkSheetNameFormat = tgExportOptionsXLS + 0x04,
        tgExportOptionsXLS_EOT = tgExportOptionsXLS + 0xFF,
        // [0x7800 - 0x7900 )
        tgExportOptionsHTML = 0x7800,
        tgExportOptionsHTML_Charset = tgExportOptionsHTML + 0x01,
        tgExportOptionsHTML_Title = tgExportOptionsHTML + 0x02,
        tgExportOptionsHTML_Border = tgExportOptionsHTML + 0x03,
        tgExportOptionsHTML_CellPadding = tgExportOptionsHTML + 0x04,
        tgExportOptionsHTML_CellSpacing = tgExportOptionsHTML + 0x05,
        tgExportOptionsHTML_EOT = tgExportOptionsHTML + 0xFF,
        // [0x7900 - 0x7A00 )
        tgExportOptionsCSV = 0x7900,
        tgExportOptionsCSV_BreakSymbol = tgExportOptionsCSV + 0x01,
        tgExportOptionsCSV_EOT = tgExportOptionsCSV + 0xFF,
        // [0x7A00 - 0x7B00 )
        tgHierarchyEditorStyle = 0x7A00,
        /// <summary>
        /// Sizes of the hierarchy editor, stored separately from the grid's own Width and Height
        /// tags at 0x5930 and 0x592F.
        /// </summary>
        tgHierarchyEditorStyle_ItemsInPage = tgHierarchyEditorStyle + 0x01,
        tgHierarchyEditorStyle_Width = tgHierarchyEditorStyle + 0x02,
        tgHierarchyEditorStyle_TreeHeight = tgHierarchyEditorStyle + 0x03,
        tgHierarchyEditorStyle_Resizable = tgHierarchyEditorStyle + 0x04,
        tgHierarchyEditorStyle_EOT = tgHierarchyEditorStyle + 0xFF,
        // [0x7B00 - 0x7C00 )
        tgMDXLevel = 0x7B00,
        tgMDXLevel_DisplayName = tgMDXLevel + 0x01,
        tgMDXLevel_Description = tgMDXLevel + 0x02,
        tgMDXLevel_UniqueName = tgMDXLevel + 0x03,
        tgMDXLevel_MembersCount = tgMDXLevel + 0x04,
        tgMDXLevel_CurrentMembersCount = tgMDXLevel + 0x05,
        tgMDXLevel_EOT = tgMDXLevel + 0xFF,

        // [0x7C00 - 0x7D00 )
        tgMyPair = 0x7C00,
        /// <summary>
        /// The last block, ending at 0x7CFF. A new block would start at 0x7D00, below tgDummy's
        /// 0xFF00.
        /// </summary>
        tgMyPair_Value = tgMyPair + 0x01,
        tgMyPair_Helper = tgMyPair + 0x02,

        tgMyPair_EOT = tgMyPair + 0xFF
    }
}
