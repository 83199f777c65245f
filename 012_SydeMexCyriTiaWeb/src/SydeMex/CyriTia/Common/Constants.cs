namespace SydeMex.CyriTia.Common
{
#if !CYRITIA_WEB
    /// <summary>
    /// For internal use only
    /// </summary>
    internal enum Tags
    {
        /// <summary>
        /// Section tags are spaced tgStep apart. A section's base tag has low byte 00, its fields
        /// count up from 01, and its end marker is the base plus tgLast. For example, tgCubeLevel
        /// 0x1400 ends at 0x14FF and the next section starts at 0x1500. These numbers mark sections
        /// in saved state, so changing one makes streams written with the old number read as a
        /// different tag.
        /// </summary>
        tgStep = 0x100,
        /// <summary>
        /// This is the low byte of every end-of-section tag, so one section has room for fields
        /// 0x01 through 0xFE, 254 in all.
        /// </summary>
        tgLast = 0xFF,

        /// <summary>
        /// The list section sits in the single-byte range below tgStep. Because of that, tgList is
        /// 0, the value of default(Tags), and tgList_EOT shares 0xFF with tgLast. Enum.ToString and
        /// Enum.GetName may return either name for 0xFF, so code that needs one name must not rely
        /// on them.
        /// </summary>
        tgList = 0x00,
        tgList_Count = 0x01,
        tgList_ItemType = 0x02,
        tgList_Item = 0x03,
        tgList_EOT = 0xFF,

        /// <summary>
        /// From here, section bases start at 0xA00 and rise in tgStep increments. No tag in this
        /// enum falls between 0x100 and 0x9FF.
        /// </summary>
        tgDataColumn = 0xA00,
        tgDataColumn_DataType = 0xA01,
        tgDataColumn_ColumnName = 0xA02,
        tgDataColumn_Caption = 0xA03,
        tgDataColumn_SourceColumnName = 0xA04,
        tgDataColumn_SourceColumnFormat = 0xA05,
        tgDataColumn_Calculated = 0xA06,
        tgDataColumn_Size = 0xA07,
        tgDataColumn_BIType = 0xA08,
        tgDataColumn_IsBLOB = 0xA09,
        tgDataColumn_EOT = 0xAFF,

        tgDataIndex = 0xB00,
        tgDataIndex_IndexName = 0xB01,
        tgDataIndex_Ordinal = 0xB02,
        tgDataIndex_KeyColumn = 0xB03,
        tgDataIndex_Stream = 0xB04,
        tgDataIndex_EOT = 0xBFF,

        tgDataRelation = 0xC00,
        tgDataRelation_RelationName = 0xC01,
        tgDataRelation_ChildTable = 0xC02,
        tgDataRelation_ParentTable = 0xC03,
        tgDataRelation_ChildColumns = 0xC04,
        tgDataRelation_ParentColumns = 0xC05,
        tgDataRelation_EOT = 0xCFF,

        tgDataTable = 0xD00,
        tgDataTable_TableName = 0xD01,
        tgDataTable_OriginalTable = 0xD02,
        tgDataTable_Columns = 0xD03,
        tgDataTable_Indexes = 0xD04,
        tgDataTable_SelfRelationColumn = 0xD05,
        tgDataTable_DbStreamSize = 0xD06,
        tgDataTable_IncludeStreams = 0xD07,
        tgDataTable_DbStream = 0xD08,
        tgDataTable_MemoStream = 0xD09,
        tgDataTable_UsedInCube = 0xD0A,
        tgDataTable_LevelsCount = 0xD0B,
        tgDataTable_EOT = 0xDFF,

        tgDataSet = 0xE00,
        tgDataSet_WorkingDirectory = 0xE01,
        tgDataSet_Tables = 0xE02,
        tgDataSet_Relations = 0xE03,
        tgDataSet_EOT = 0xEFF,

        tgWorkingDirectory = 0xF00,
        tgWorkingDirectory_UseSystemTemp = 0xF01,
        tgWorkingDirectory_CustomDirectory = 0xF02,
        tgWorkingDirectory_RandomDirectory = 0xF03,
        /// <summary>
        /// This is 0xF00 plus tgLast. The next base, 0x1000, is the first one that needs four hex
        /// digits.
        /// </summary>
        tgWorkingDirectory_EOT = 0xFFF,

        tgInternalFactTable = 0x1000,
        tgInternalFactTable_RecordCount = 0x1001,
        tgInternalFactTable_LevelCount = 0x1002,
        tgInternalFactTable_MeasureCount = 0x1003,
        tgInternalFactTable_Row = 0x1004,
        tgInternalFactTable_DateCount = 0x1005,
        tgInternalFactTable_EOT = 0x10FF,

        tgPermanentCubeData = 0x1100,
        tgPermanentCubeData_Guid = 0x1101,
        tgPermanentCubeData_Dataset = 0x1102,
        tgPermanentCubeData_InternalFactTable = 0x1103,
        tgPermanentCubeData_FactTableName = 0x1104,
        tgPermanentCubeData_EOT = 0x11FF,

        tgVariableCubeData = 0x1200,
        tgVariableCubeData_Dimensions = 0x1201,
        tgVariableCubeData_Measures = 0x1202,
        tgVariableCubeData_LevelsList = 0x1203,
        tgVariableCubeData_Active = 0x1204,
        tgVariableCubeData_EOT = 0x12FF,

        tgInfoAttribute = 0x1300,
        tgInfoAttribute_SourceField = 0x1301,
        tgInfoAttribute_DisplayName = 0x1302,
        tgInfoAttribute_UniqueName = 0x1303,
        tgInfoAttribute_Description = 0x1304,
        tgInfoAttribute_FieldType = 0x1305,
        tgInfoAttribute_DisplayMode = 0x1306,
        tgInfoAttribute_EOT = 0x13FF,

        tgCubeLevel = 0x1400,
        tgCubeLevel_FirstLevelMembersCount = 0x1401,
        tgCubeLevel_DisplayName = 0x1402,
        tgCubeLevel_UniqueName = 0x1403,
        tgCubeLevel_Description = 0x1404,
        tgCubeLevel_MDXLevelIndex = 0x1405,
        tgCubeLevel_MembersCount = 0x1406,
        tgCubeLevel_LevelType = 0x1407,
        tgCubeLevel_FormatString = 0x1408,
        tgCubeLevel_SourceHierarchy = 0x1409,
        tgCubeLevel_FetchedCount = 0x140A,
        tgCubeLevel_ID = 0x140B,
        tgCubeLevel_InfoAttributeName = 0x140C,
        tgCubeLevel_BIMembersType = 0x140D,
        tgCubeLevel_InfoAttributeClass = 0x140E,
        tgCubeLevel_EOT = 0x14FF,

        /// <summary>
        /// Hierarchy fields run without gaps from 0x1501 to 0x1530, 48 tags in all. A new field
        /// takes 0x1531 and the section ends at 0x15FE at most.
        /// </summary>
        tgCubeHierarchy = 0x1500,
        tgCubeHierarchy_ChildrenCount = 0x1501,
        tgCubeHierarchy_NextLevelChildrenCount = 0x1502,
        tgCubeHierarchy_LeafMember = 0x1503,
        tgCubeHierarchy_Origin = 0x1504,
        tgCubeHierarchy_DisplayName = 0x1505,
        tgCubeHierarchy_UniqueName = 0x1506,
        tgCubeHierarchy_Description = 0x1507,
        tgCubeHierarchy_TotalCaption = 0x1508,
        tgCubeHierarchy_DisplayField = 0x1509,
        tgCubeHierarchy_ParentField = 0x150A,
        tgCubeHierarchy_IDField = 0x150B,
        tgCubeHierarchy_TypeOfMembers = 0x150C,
        tgCubeHierarchy_InfoAttributes = 0x150D,
        tgCubeHierarchy_CalculatedByRows = 0x150E,
        tgCubeHierarchy_Children = 0x150F,
        tgCubeHierarchy_FormatString = 0x1510,
        tgCubeHierarchy_MDXLevelNames = 0x1511,
        tgCubeHierarchy_DescriptionField = 0x1512,
        tgCubeHierarchy_DisplayFieldType = 0x1513,
        tgCubeHierarchy_ParentFieldType = 0x1514,
        tgCubeHierarchy_IDFieldType = 0x1515,
        tgCubeHierarchy_DisplayFolder = 0x1516,
        tgCubeHierarchy_DataTable = 0x1517,
        tgCubeHierarchy_MembersWithData = 0x1518,
        tgCubeHierarchy_MemberIsNull = 0x1519,
        tgCubeHierarchy_UnknownMemberName = 0x151A,
        tgCubeHierarchy_DiscretizationMethod = 0x151B,
        tgCubeHierarchy_DiscretizationBucketCount = 0x151C,
        tgCubeHierarchy_DiscretizationBucketFormat = 0x151D,
        tgCubeHierarchy_Alignment = 0x151E,
        tgCubeHierarchy_HierarchyAppearance = 0x151F,
        tgCubeHierarchy_TotalAppearance = 0x1520,
        tgCubeHierarchy_DenyResort = 0x1521,
        tgCubeHierarchy_DenyChangeTotalAppearance = 0x1522,
        tgCubeHierarchy_DenyRegroup = 0x1523,
        tgCubeHierarchy_DenyFilter = 0x1524,
        tgCubeHierarchy_DenyPopupOnCaptions = 0x1525,
        tgCubeHierarchy_DenyPopupOnLabels = 0x1526,
        tgCubeHierarchy_DenyHierarchyEditor = 0x1527,
        tgCubeHierarchy_DenySwapMembers = 0x1528,
        tgCubeHierarchy_NotVisible = 0x1529,
        tgCubeHierarchy_NotTakeFiltersIntoCalculations = 0x152A,
        tgCubeHierarchy_ShowEmptyLines = 0x152B,
        tgCubeHierarchy_BIType = 0x152C,
        tgCubeHierarchy_Levels = 0x152D,
        tgCubeHierarchy_MembersStream = 0x152E,
        tgCubeHierarchy_BaseNamedSetHierarchies = 0x152F,
        tgCubeHierarchy_DefaultMember = 0x1530,
        tgCubeHierarchy_EOT = 0x15FF,

        tgCubeMember = 0x1600,
        tgCubeMember_DisplayName = 0x1601,
        tgCubeMember_UniqueName = 0x1602,
        tgCubeMember_ShortName = 0x1603,
        tgCubeMember_Parent = 0x1604,
        tgCubeMember_Description = 0x1605,
        tgCubeMember_Ragged = 0x1606,
        tgCubeMember_ID = 0x1607,
        tgCubeMember_StringID = 0x1608,
        tgCubeMember_StringParentID = 0x1609,
        tgCubeMember_HideSystemGeneratedMember = 0x160A,
        tgCubeMember_Rank = 0x160B,
        tgCubeMember_LevelIndex = 0x160C,
        tgCubeMember_IsTotal = 0x160D,
        tgCubeMember_BIDate = 0x160E,
        tgCubeMember_InfoAttributes = 0x160F,
        tgCubeMember_IsLeaf = 0x1610,
        tgCubeMember_ChildrenCount = 0x1611,
        tgCubeMember_IsMDXCalculated = 0x1612,
        tgCubeMember_EOT = 0x16FF,

        tgMember = 0x1700,
        tgMember_UniqueName = 0x1701,
        tgMember_DisplayName = 0x1702,
        tgMember_ShortName = 0x1703,
        tgMember_Description = 0x1704,
        tgMember_MemberType = 0x1705,
        tgMember_Rank = 0x1706,
        tgMember_Visible = 0x1707,
        tgMember_Depth = 0x1708,
        tgMember_VirtualID = 0x1709,
        tgMember_ParentUniqueName = 0x170A,
        tgMember_Children = 0x170B,
        /// <summary>
        /// This value lies outside the run 0x1701–0x170B, and the values between are unnamed. A new
        /// member field must not take 0x1732, because it already means Filtered in saved data.
        /// </summary>
        tgMember_Filtered = 0x1732,
        tgMember_EOT = 0x17FF,

        tgCalculatedMember = 0x1800,
        tgCalculatedMember_Position = 0x1801,
        tgCalculatedMember_Expresion = 0x1802,
        tgCalculatedMember_Inherited = 0x1803,
        tgCalculatedMember_EOT = 0x18FF,

        tgGroupMember = 0x1900,
        tgGroupMember_Position = 0x1901,
        tgGroupMember_Deleteable = 0x1902,
        tgGroupMember_Inherited = 0x1903,
        tgGroupMember_EOT = 0x19FF,

        tgHierarchy = 0x1A00,
        tgHierarchy_UniqueMembersCount = 0x1A01,
        tgHierarchy_ChildrenCount = 0x1A02,
        tgHierarchy_NextLevelChildrenCount = 0x1A03,
        tgHierarchy_LeafMember = 0x1A04,
        tgHierarchy_StaticMembersCount = 0x1A05,
        tgHierarchy_StaticMember = 0x1A06,
        tgHierarchy_VirtualMember = 0x1A07,

        /// <summary>
        /// The second run of hierarchy fields starts at 0x1A1F, leaving 0x1A08–0x1A1E unnamed.
        /// Names from 0x1A20 to 0x1A37 are alphabetical, but the values are fixed, so a new field
        /// goes after 0x1A39 rather than in its alphabetical place.
        /// </summary>
        tgHierarchy_UniqueName = 0x1A1F,
        tgHierarchy_Alignment = 0x1A20,
        tgHierarchy_DenyChangeTotalAppearance = 0x1A21,
        tgHierarchy_DenyFilter = 0x1A22,
        tgHierarchy_DenyHierarchyEditor = 0x1A23,
        tgHierarchy_DenyPopupOnCaptions = 0x1A24,
        tgHierarchy_DenyPopupOnLabels = 0x1A25,
        tgHierarchy_DenyRegroup = 0x1A26,
        tgHierarchy_DenyResort = 0x1A27,
        tgHierarchy_DenySwapMembers = 0x1A28,
        tgHierarchy_DisplayName = 0x1A29,
        tgHierarchy_Filtered = 0x1A2A,
        tgHierarchy_FormatString = 0x1A2B,
        tgHierarchy_Apearance = 0x1A2C,
        tgHierarchy_Initialized = 0x1A2D,
        tgHierarchy_Intelligence = 0x1A2E,
        tgHierarchy_Levels = 0x1A2F,
        tgHierarchy_OverrideSortMethods = 0x1A30,
        tgHierarchy_ShowEmptyLines = 0x1A31,
        tgHierarchy_SortType = 0x1A32,
        tgHierarchy_NotTakeFiltersIntoCalculations = 0x1A33,
        tgHierarchy_TotalAppearance = 0x1A34,
        tgHierarchy_TotalCaption = 0x1A35,
        tgHierarchy_NotUnfetchedMembersVisibility = 0x1A36,
        tgHierarchy_NotVisible = 0x1A37,
        tgHierarchy_MembersStream = 0x1A38,
        tgHierarchy_DenyMultiselect = 0x1A39,
        tgHierarchy_EOT = 0x1AFF,

        tgDataRow = 0x1B00,
        tgDataRow_Ignore = 0x1B01,
        tgDataRow_NonLeafData = 0x1B02,
        tgDataRow_Data = 0x1B03,
        tgDataRow_EOT = 0x1BFF,

        tgCubeMeasure = 0x1C00,
        tgCubeMeasure_DisplayName = 0x1C01,
        tgCubeMeasure_DisplayFolder = 0x1C02,
        tgCubeMeasure_Expression = 0x1C03,
        tgCubeMeasure_UniqueName = 0x1C04,
        tgCubeMeasure_Description = 0x1C05,
        tgCubeMeasure_DefaultFormat = 0x1C06,
        tgCubeMeasure_IsKPI = 0x1C07,
        tgCubeMeasure_KPIStatusImageIndex = 0x1C08,
        tgCubeMeasure_AggregateFunction = 0x1C09,
        tgCubeMeasure_CalculatedByRows = 0x1C0A,
        tgCubeMeasure_SourceField = 0x1C0B,
        tgCubeMeasure_FieldType = 0x1C0C,
        tgCubeMeasure_DataTable = 0x1C0D,
        tgCubeMeasure_Visible = 0x1C0E,
        tgCubeMeasure_MeasureID = 0x1C0F,
        tgCubeMeasure_NotVisibleInTree = 0x1C10,
        tgCubeMeasure_EOT = 0x1CFF,

        /// <summary>
        /// Section bases jump from 0x1C00 to 0x5100. No tag in this enum uses 0x1D00–0x50FF.
        /// </summary>
        tgLevel = 0x5100,
        tgLevel_Depth = 0x5101,
        tgLevel_Filters = 0x5102,
        tgLevel_Index = 0x5103,
        tgLevel_PagerSettings = 0x5104,
        tgLevel_SortType = 0x5105,
        tgLevel_TotalCaption = 0x5106,
        tgLevel_Filter = 0x5107,     
        tgLevel_Visible = 0x5108,
        tgLevel_EOT = 0x51FF,

        tgFilter = 0x5200,
        tgFilter_BitmapURL = 0x5201,
        tgFilter_Name = 0x5202,
        tgFilter_Type = 0x5203,
        tgFilter_Condition = 0x5204,
        tgFilter_MeasureName = 0x5205,
        tgFilter_FirstValue = 0x5206,
        tgFilter_SecondValue = 0x5207,
        tgFilter_LevelName = 0x5208,
        tgFilter_EOT = 0x52FF,

        tgPagerSettings = 0x5300,
        tgPagerSettings_AllowPaging = 0x5301,
        tgPagerSettings_LinesInFrame = 0x5302,
        tgPagerSettings_EOT = 0x53FF,

        tgIntelligence = 0x5400,
        tgIntelligence_MeasuresCount = 0x5401,
        tgIntelligence_DisplayName = 0x5402,
        tgIntelligence_Expression = 0x5403,
        tgIntelligence_Type = 0x5404,
        tgIntelligence_Group = 0x5405,
        tgIntelligence_EOT = 0x54FF,

        tgDimension = 0x5500,
        tgDimension_NotVisible = 0x5501,
        tgDimension_UniqueName = 0x5502,
        tgDimension_Hierarchies = 0x5503,
        tgDimension_EOT = 0x55FF,

        tgMeasureShowMode = 0x5600,
        tgMeasureShowMode_Mode = 0x5601,
        tgMeasureShowMode_Visible = 0x5602,
        tgMeasureShowMode_Caption = 0x5603,
        tgMeasureShowMode_UniqueName = 0x5604,
        tgMeasureShowMode_BitmapUrl = 0x5605,
        tgMeasureShowMode_EOT = 0x56FF,

        tgMeasure = 0x5700,
        tgMeasure_UniqueName = 0x5701,
        tgMeasure_DefaultFormat = 0x5702,
        tgMeasure_Description = 0x5703,
        tgMeasure_DisplayFolder = 0x5704,
        tgMeasure_DisplayName = 0x5705,
        tgMeasure_Expression = 0x5706,
        tgMeasure_Function = 0x5707,
        tgMeasure_ID = 0x5708,
        tgMeasure_ShowModes = 0x5709,
        tgMeasure_Visible = 0x570A,
        tgMeasure_Filter = 0x570B,
        tgMeasure_NotVisibleInTree = 0x570C,
        tgMeasure_EOT = 0x57FF,

        /// <summary>
        /// Layout fields come in groups. Node lists are 01–03, axes are 04–06, and measure
        /// placement is 07–0A. The details axis with the X and Y measures is 0B–0D, and the colour,
        /// size and shape axes are 0E–10.
        /// </summary>
        tgLayout = 0x5800,
        tgLayout_RowNodes = 0x5801,
        tgLayout_ColumnNodes = 0x5802,
        tgLayout_PageNodes = 0x5803,

        tgLayout_RowAxis = 0x5804,
        tgLayout_ColumnAxis = 0x5805,
        tgLayout_PageAxis = 0x5806,

        tgLayout_MeasureLayout = 0x5807,
        tgLayout_MeasurePosition = 0x5808,
        tgLayout_ShowMeasureIfPossible = 0x5809,
        tgLayout_ShowMeasureModesIfPossible = 0x580A,

        tgLayout_DetailsAxis = 0x580B,
        tgLayout_XAxisMeasure = 0x580C,
        tgLayout_YAxisMeasures = 0x580D,

        tgLayout_ColorAxis = 0x580E,
        tgLayout_SizeAxis = 0x580F,
        tgLayout_ShapeAxis = 0x5810,

        tgLayout_EOT = 0x58FF,

        tgOLAPGrid = 0x5900,
        tgOLAPGrid_Measures = 0x5901,
        tgOLAPGrid_Dimensions = 0x5902,
        tgOLAPGrid_Layout = 0x5903,
        tgOLAPGrid_Mode = 0x5904,
        tgOLAPGrid_Cellset = 0x5905,
        tgOLAPGrid_Engine = 0x5906,
        tgOLAPGrid_MetadataGuid = 0x5907,
        tgOLAPGrid_FilteredHierarchies = 0x5908,
        tgOLAPGrid_XMLStream = 0x5909,
        tgOLAPGrid_HierarchiesDisplayMode = 0x590A,
        tgOLAPGrid_PivotingBehavior = 0x590B,
        tgOLAPGrid_EOT = 0x59FF,

        tgCellset = 0x5A00,
        tgCellset_OpenNodes = 0x5A01,
        tgCellset_ScrolledNodes = 0x5A02,
        tgCellset_SortingDirection = 0x5A03,
        tgCellset_SortedColumnIndex = 0x5A04,
        tgCellset_ExpandAllActions = 0x5A05,
        tgCellset_RowMetaMember = 0x5A06,
        tgCellset_ColMetaMember = 0x5A07,
        tgCellset_Comments = 0x5A08,
        tgCellset_DrillActions = 0x5A09,
        tgCellset_EOT = 0x5AFF,

        tgRequest = 0x5B00,
        tgRequest_Members = 0x5B01,
        tgRequest_Levels = 0x5B02,
        tgRequest_Measure = 0x5B03,
        tgRequest_MeasureMode = 0x5B04,
        tgRequest_EOT = 0x5BFF,

        tgLine = 0x5C00,
        tgLine_ID = 0x5C01,
        tgLine_Measure = 0x5C02,
        tgLine_Requests = 0x5C03,
        tgLine_Mode = 0x5C04,
        tgLine_CacheKey = 0x5C05,
        tgLine_Depthes = 0x5C06,
        tgLine_OriginalColumnType = 0x5C07,
        tgLine_LineDataType = 0x5C08,
        tgLine_CurrentMap = 0x5C09,
        tgLine_HierID = 0x5C0A,
        tgLine_EOT = 0x5CFF,

        tgMetaLine = 0x5D00,
        tgMetaline_ID = 0x5D01,
        tgMetaline_Levels = 0x5D02,
        tgMetaline_IdxArray = 0x5D03,
        tgMetaline_HierArray = 0x5D04,
        tgMetaline_Lines = 0x5D05,
        tgMetaline_Limit = 0x5D06,
        tgMetaLine_EOT = 0x5DFF,

        tgEngine = 0x5E00,
        tgEngine_Levels = 0x5E01,
        tgEngine_Metalines = 0x5E02,
        tgEngine_EOT = 0x5EFF,

        tgCubeDimension = 0x5F00,
        tgCubeDimension_DisplayName = 0x5F01,
        tgCubeDimension_UniqueName = 0x5F02,
        tgCubeDimension_Description = 0x5F03,
        tgCubeDimension_DimensionType = 0x5F04,
        tgCubeDimension_Hierarchies = 0x5F05,
        tgCubeDimension_KeyHierName = 0x5F06,
        tgCubeDimension_EOT = 0x5FFF,

        tgMeasures = 0x6000,
        tgMeasures_MembersStream = 0x6001,
        tgMeasures_EOT = 0x60FF,

        tgOLAPCube = 0x6100,
        tgOLAPCube_DataSet = 0x6101,
        tgOLAPCube_FactTableName = 0x6102,
        tgOLAPCube_Measures = 0x6103,
        tgOLAPCube_Dimensions = 0x6104,
        tgOLAPCube_LevelName = 0x6105,
        tgOLAPCube_InternalFactTable = 0x6106,
        tgOLAPCube_Active = 0x6107,
        tgOLAPCube_LevelsList = 0x6108,
        tgOLAPCube_EOT = 0x61FF,

        tgCommonStream = 0x6400,
        tgCommonStream_ProductID = 0x6401,
        tgCommonStream_VersionNumber = 0x6402,
        tgCommonStream_CompressionMethod = 0x6403,
        tgCommonStream_OLAPCube = 0x6404,
        tgCommonStream_UserData = 0x6405,
        tgCommonStream_GridState = 0x6406,
        tgCommonStream_EOT = 0x64FF,

        tgASPGridSessionState = 0x6500,
        tgASPGridSessionState_CubeId = 0x6501,
        tgASPGridSessionState_Length = 0x6502,
        tgASPGridSessionState_Stream = 0x6503,
        tgASPGridSessionState_EOT = 0x65FF,

        tgASPHierNode = 0x6600,
        tgASPHierNode_MemberName = 0x6601,
        tgASPHierNode_HasCustomMembers = 0x6602,
        tgASPHierNode_IsCustomMember = 0x6603,
        tgASPHierNode_Checked = 0x6604,
        tgASPHierNode_Expanded = 0x6605,
        tgASPHierNode_ParentName = 0x6606,
        tgASPHierNode_Children = 0x6607,
        tgASPHierNode_EOT = 0x66FF,

        tgASPHierNodes = 0x6700,
        tgASPHierNodes_Count = 0x6701,
        tgASPHierNodes_Frame1 = 0x6702,
        tgASPHierNodes_Frame2 = 0x6703,
        tgASPHierNodes_CurrentPage = 0x6704,
        tgASPHierNodes_ItemsInPage = 0x6705,
        tgASPHierNodes_TotalCount = 0x6706,
        tgASPHierNodes_EOT = 0x67FF,

        tgASPHierEditor = 0x6800,
        tgASPHierEditor_FilterString = 0x6801,
        tgASPHierEditor_HierarchyName = 0x6802,
        tgASPHierEditor_Root = 0x6803,
        tgASPHierEditor_ContextLevelName = 0x6804,
        tgASPHierEditor_EOT = 0x68FF,

        tgMDCubeSessionState = 0x6900,
        tgMDCubeSessionState_Stream = 0x6901,
        tgMDCubeSessionState_MDXSessionID = 0x6902,
        tgMDCubeSessionState_EOT = 0x69FF,

        tgMeasureFilter = 0x6A00,
        tgMeasureFilter_BitmapURL = 0x6A01,
        tgMeasureFilter_Condition = 0x6A02,
        tgMeasureFilter_FirstValue = 0x6A03,
        tgMeasureFilter_SecondValue = 0x6A04,
    	tgMeasureFilter_RestrictsTo = 0x6A05,
        tgMeasureFilter_EOT = 0x6AFF,

        tgPageState = 0x6B00,
        tgPageState_Scale = 0x6B01,
        tgPageState_EOT = 0x6BFF,

        tgLineMap = 0x6C00,
        tgLineMap_Map = 0x6C01,
        tgLineMap_EOT = 0x6CFF,

        tgMetaMember = 0x6D00,
        tgMetaMember_Level = 0x6D01,
        tgMetaMember_Member = 0x6D02,
        tgMetaMember_Drilled = 0x6D03,
        tgMetaMember_EOT = 0x6DFF,

        /// <summary>
        /// This is the highest value in the enum. Like the other section bases, its low byte is 00.
        /// </summary>
        tgDummy = 0xFF00,

    }
#endif

    /// <summary>
    ///  Enumeration that specifies the way CyriTia exports data to Excel format.
    /// </summary>
    public enum TrsShowAreasOLAPGrid
    {
        /// <summary>
        /// The header and data areas will be exported.
        /// </summary>
        rsAll = 0,
        /// <summary>
        /// The header area will be exported. The data area will be shown like a flat table, each row exported as
        /// single row of a table.
        /// </summary>
        rsPivot = 1,
        /// <summary>
        /// The data area without any header will be exported.
        /// </summary>
        rsDataOnly = 2,
        /// <summary>
        /// Only the column/row header area will be exported.
        /// </summary>
        rsTreeOnly = 3
    }
}
