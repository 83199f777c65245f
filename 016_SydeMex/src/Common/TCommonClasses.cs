#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{
    using System;
    using System.ComponentModel;

    /// <summary>
    /// The members take values from declaration order, so reordering or inserting members changes
    /// the numbers of the members that follow.
    /// </summary>
    internal enum TPivotTypeInner
    {
        Grid,
        Column,
        Row,
        Measure,
        Page,
        Tree,
        QuickFilter,
        Modificators,
        ModificatorsSettings,
    }

#if !CYRITIA_WEB
    internal delegate void TEventItemChange(object sender, TEventItemChangeArgs e);

    internal delegate void TEventColorChange(object sender, TEventColorChangeArgs e);

    internal delegate void TEventHandlerXmlReader(object sender, TEventHandlerXmlReaderArgs e);

    internal delegate void TEventRemoveItem(object sender, TEventRemoveItemArg e);

    internal delegate void TEventReorderItem(object sender, TEventReorderItemArg e);
#endif

    /// <summary>
    /// Takes two items of the same type and returns a bool, so the test between them can be
    /// supplied by the caller.
    /// </summary>
    internal delegate bool TTweans<T>(T Item1, T Item2);

    /// <summary>
    /// sdNone comes first, so a default-initialized value means no sorting.
    /// </summary>
    internal enum TSortingDirection
    {
        sdNone,
        sdAscending,
        sdDescending
    }

    /// <summary>
    /// The numbering starts at 1, so a default value of 0 matches no key.
    /// </summary>
    internal enum TSessionKey
    {
        OLAPCubePermanent = 1,
        OLAPCubeVariable = 2,
        olapgrid_cellcoordcol = 3,
        olapgrid_cellcoordrow = 4,
        olapgrid_heditor = 5,
        olapgrid_hierarchy = 6,
        olapgrid_sessionstate = 7,
        mdcube_sessionstate = 8,
        olapchart_scale = 9,
        olapgrid_contextmenu = 10,
        olapgrid_activebutton = 11
    }

    [Description("Types of color design - skins")]
#if !CYRITIA_WEB
    [TypeConverter(typeof(TEnumTypeConverter))]
#endif
    public enum TSkinType
    {
        Office,
        Gray,
        Blue,
        DarkBlue,
        ExtraRounded,
        Blend
    }

    [Description("Cell background filling type")]
    public enum TFillType
    {
        gtUsual,
        gtToBottom,
        gtToRight,
        gtCenterToEdge
    }

    [Description("The position of the image in the cell")]
    public enum TImagePosition
    {
        [Description("Left on text")]
        ipLeftOnText,
        [Description("Right on text")]
        ipRightOnText,
        [Description("Top on text")]
        ipTopOnText,
        [Description("Bottom on text")]
        ipBottomOnText,
        [Description("Under on text")]
        ipUnderText
    }

    public enum TShowMode
    {
        [Description("Hide")]
        smHide,
        [Description("Show")]
        smShow
    }

    public enum TGradientType 
    { 
        Continuous, 
        Discrete 
    }

    public enum TMarkerType
    {
        None,
        Bagel,
        SquareBorder,
        DiamondBorder,
        Cross,
        CrossBuck,
        UpTriangle,
        DownTriangle,
        LeftTriangle,
        RightTriangle,
        UpTriangle90,
        DownTriangle90,
        Arc,
        Bubble,
        Diamond,
        Square
    }

    /// <summary>
    /// параметры глубины сортировки значений сводной таблицы в OLAP-кубе
    /// </summary>
    public enum TValueSortingDirection
    {
        /// <summary>
        /// сортировка массива всех значений в порядке возрастания
        /// </summary>
        sdAscending,
        /// <summary>
        /// сортировка массива всех значений в порядке убывания
        /// </summary>
        sdDescending
    }
    public enum TTotalAppearance
    {
        taFirst,
        taLast,
        taInvisible
    }

    public enum THierarchyAppearance
    {
        haNormal,
        haATypical
    }

    public enum TMeasurePosition
    {
        mpFirst,
        mpLast
    }

    [Flags]
    public enum TStreamContent
    {
        None        = 0,
        CubeData    = 1,
        GridState   = 2,
        GridAppearance   = 4,
        /// <summary>
        /// All is the sum of the three single-bit flags, 1 + 2 + 4 = 7; a new content flag must
        /// take the next free power of two and be added here, or All will not include it.
        /// </summary>
        All         = CubeData + GridState + GridAppearance
    }

    /// <summary>
    /// stInherited is the first member and therefore the default value of this enum.
    /// </summary>
    public enum TFunction
    {
        stInherited,
        stCustomAggregated,
        stCalculated,
        stSum,
        stCount,
        stAverage,
        stMin,
        stMax,
        stVariance,
        stVarianceB,
        stStdDev,
        stStdDevB,
        stMedian,
        stDistinctCount
    }

    /// <summary>
    /// mtUnknown is the first member, so a member type that was never assigned reads as unknown.
    /// </summary>
    public enum TMemberType
    {
        mtUnknown,
        mtCommon,
        mtCalculated,
        mtMeasure,
        mtGroup,
        mtMeasureMode,
    }

    /// <summary>
    /// Defines how the values in the ValueAttribute-field relate to the aggregates for the corresponding hierarchy, if this hierarchy has
    /// any aggregations. The ValueAttribute-field's values may have different types and even beyond that might not be compatible with the
    /// values of the aggregates.
    /// </summary>
    public enum THierarchyDataType
    {
        htCommon,
        htNumbers,
        htStrings,
        htBytes,
        htDates,
        htMeasures
    }

    /// <summary>
    /// defines what Attribute this hierarchy has its roots in
    /// </summary>
    public enum THierarchyOrigin
    {
        hoUnknown,
        hoAttribute,
        hoParentChild,
        hoUserDefined,
        hoNamedSet
    }

    /// <summary>
    /// defines a state of hierarchy
    /// </summary>
    [Flags] 
    public enum THierarchyState
    {
        hsNone = 0,
        hsInitialized = 1,
        hsActive = 2,
        hsActiveExpanded = 4
    }

    /// <summary>
    /// Defines drill rules between OLAP-cube hierarchies
    /// </summary>
    [Flags]
    public enum TPossibleDrillActions
    {
        /// <summary>
        /// Nothing
        /// </summary>
        esNone = 0,
        /// <summary>
        /// Within current OLAP-cube hierarchy expand / collapse member
        /// </summary>
        esCollapsed = 1,
        /// <summary>
        /// Within current OLAP-cube hierarchy expand / collapse
        /// </summary>
        esParentChild = 2,
        /// <summary>
        /// Move to the next level of OLAP-cube hierarchy
        /// </summary>
        esNextLevel = 4,
        /// <summary>
        /// Move to the next OLAP-cube hierarchy
        /// </summary>
        esNextHierarchy = 8
    }

    /// <summary>
    /// Defines visible / hidden members having no data
    /// </summary>
    public enum TMembersWithData
    {
        /// <summary>
        /// Only members with data are visible
        /// </summary>
        dmLeafMembersOnly,
        /// <summary>
        /// Each OLAP-cube hierarchy has "unknown member". When this property is "dmNonLeafDataException" and no data is found
        /// for current "unknown member", then "ENotFound" exception is called
        /// </summary>
        dmNonLeafDataException,
        /// <summary>
        /// Each OLAP-cube hierarchy has "unknown member". When this property is "dmNonLeafDataHidden" and no data is found
        /// for current "unknown member", this member is hidden
        /// </summary>
        dmNonLeafDataHidden,
        /// <summary>
        /// Each OLAP-cube hierarchy has "unknown member". When this property is "dmNonLeafDataVisible" and no data is found
        /// for current "unknown member", this member is visible and "unknown member" caption is shown. This property value cannot be applied for pivotal tables
        /// </summary>
        dmNonLeafDataVisible
    }

    public enum TMemberIsNull
    {
        nmIgnoreRecord,
        nmRaiseException,
        nmUnknownMemberHidden,
        nmUnknownMemberVisible
    }

    public enum TMembersSortType
    {
        msTypeRelated,
        msNameAsc,
        msNameDesc
    }

    public enum TIntelligenceType
    {
        itCustom,
        itMemberToDate,
        itMemberGrowth
    }

    /// <summary>
    /// Defines comparison types
    /// </summary>
    public enum TOLAPFilterCondition
    {
        /// <summary>
        /// Equal
        /// </summary>
        fcEqual = 1,
        /// <summary>
        /// Not equal
        /// </summary>
        fcNotEqual = 2,
        /// <summary>
        /// Starts with
        /// </summary>
        fcStartsWith = 101,
        /// <summary>
        /// Does not starts with
        /// </summary>
        fcNotStartsWith = 102,
        /// <summary>
        /// Ends with
        /// </summary>
        fcEndsWith = 103,
        /// <summary>
        /// Does not ends with
        /// </summary>
        fcNotEndsWith = 104,
        /// <summary>
        /// Member caption contains text
        /// </summary>
        fcContains = 111,
        /// <summary>
        /// Member caption does not contain text
        /// </summary>
        fcNotContains = 112,
        /// <summary>
        /// Less then
        /// </summary>
        fcLess = 11,
        /// <summary>
        /// Not less then
        /// </summary>
        fcNotLess = 12,
        /// <summary>
        /// Greater then
        /// </summary>
        fcGreater = 13,
        /// <summary>
        /// Not greater then
        /// </summary>
        fcNotGreater = 14,
        /// <summary>
        /// Between
        /// </summary>
        fcBetween = 21,
        /// <summary>
        /// Not between
        /// </summary>
        fcNotBetween = 22,
        /// <summary>
        /// First 10 filter
        /// </summary>
        fcFirstTen = 201
    }

    /// <summary>
    /// Defines filter types
    /// </summary>
    public enum TOLAPFilterType
    {
        /// <summary>
        /// Filter on value
        /// </summary>
        ftOnValue,
        /// <summary>
        /// Filter on caption
        /// </summary>
        ftOnCaption,
        /// <summary>
        /// Filter on date
        /// </summary>
        ftOnDate
    }

    /// <summary>
    /// smSpecifiedByEvent is value 0 and therefore the default of this enum; the plain display
    /// mode, smNormal, is 1.
    /// </summary>
    public enum TMeasureShowModeType
    {
        smSpecifiedByEvent,
        smNormal,
        smPercentRowTotal,
        smPercentColTotal,
        smPercentParentRowItem,
        smPercentParentColItem,
        smRowRank,
        smColumnRank,
        smPercentGrandTotal,
        smKPIValue,
        smKPIGoal,
        smKPIStatus,
        smKPITrend,
        smKPIWeight
    }

    public enum TMeasureFilterRestriction
    {
        mfrFactTable,
        mfrAggregatedValues
    }

    /// <summary>
    /// The members take values from declaration order, so inserting or reordering them renumbers
    /// the event types that come after.
    /// </summary>
    public enum TGridEventType
    {
        geEndUpdate,
        geRebuildNodes,
        geAddCalculatedMember,
        geAddGroup,
        geDeleteCustomMember,
        geClearGroup,
        geMoveMemberToGroup,
        geMoveMemberFromGroup,
        geDrillAction,
        geSwapMember,
        gePivotAction,
        geFilterAction,
        geActiveChanged,
        geValueSortingChanged,
        geCancelHistory,
        geChangeCubeStructure,
        geAnalysisTypeChanged,
        geActiveSliceChanged
    }

    /// <summary>
    /// laNone sits in the middle of the list rather than at 0, so the default value is laRow, not
    /// laNone.
    /// </summary>
    public enum TLayoutArea
    {
        laRow,
        laColumn,
        laColor,
        laSize,
        laShape,
        laDetails,
        laTree,
        laNone,
        laColorFore,
        laPage
    }

    public enum TWidthUnit
    {
        Percent,
        Pixel
    }

    public enum TSelectMode
    {
        None,
        ColorOnly,
        UseSize
    }

    /// <summary>
    /// Horizontal starts at 0x1, not 0, so every member is a separate bit and none of them tests as
    /// "no direction".
    /// </summary>
    [Flags]
    public enum TTextDirection
    {
        Horizontal = 0x1,
        ToBottom = 0x2,
        ToTop = 0x4
    }

    public enum TWritebackMethod
    {
        wmEqualAllocation,
        wmEqualIncrement,
        wmWeightedAllocation,
        wmWeightedIncrement
    }

    /// <summary>
    /// CustomButton, MeasureButton and CommonButton come after the fixed export buttons, so each of
    /// these has a number that depends on how many members come before it.
    /// </summary>
    public enum TToolBoxButtonType
    {
        ConnectButton,
        SaveLayoutButton,
        LoadLayoutButton,
        IncScaleButton,
        DecScaleButton,
        ResetScaleButton,
        JPEGButton,
        CSVButton,
        HTMLButton,
        PDFButton,
        XLSButton,
        XLSXButton,
        TXTButton,
        XPSButton,
        CustomButton,
        MeasureButton,
        CommonButton,
        HideShowPanelsButton,
        FullScreenButton
    }

    /// <summary>
    /// полное перечисление возможных типов значений, которые могут
    /// храниться в ячейках данных сводной таблицы
    /// </summary>
    public enum TValueType : byte
    {
        Null,
        False,
        True,
        Byte,
        SByte,
        Int16,
        UInt16,
        Int32,
        UInt32,
        Int64,
        UInt64,
        Char,
        DateTime,

        Type,
        String,
        Guid,
        Object,

        Decimal,
        Double,
        Single,

        Binary,
        StreamedObject,
        TypedStreamedObject,
        Stream
    }

    /// <summary>
    /// Each basic point holds its own bit, so any set of points on a rectangle fits in one value
    /// and is tested with a bitwise AND.
    /// </summary>
    [Flags]
    internal enum TPointOnRectUsial
    {
        poNone = 0,
        poLeftTop = 1,
        poTopCenter = 2,
        poRightTop = 4,
        poRightCenter = 8,
        poRightBottom = 16,
        poBottomCenter = 32,
        poLeftBottom = 64,
        poLeftCenter = 128,
        /// <summary>
        /// The composite members are OR-combinations of the single-bit points: corners are 1 | 4 |
        /// 16 | 64 = 85, left and right centers are 128 | 8 = 136, top and bottom centers are 2 |
        /// 32 = 34, and all sides are 136 | 34 = 170.
        /// </summary>
        poAllCorners = (((poLeftTop | poRightTop) | poRightBottom) | poLeftBottom),
        poAllWidthSide = (poLeftCenter | poRightCenter),
        poAllHeightSide = (poTopCenter | poBottomCenter),
        poAllSide = (poAllWidthSide | poAllHeightSide),
    }
}
