#pragma warning disable 1591
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
using SydeMex.WinForms.Docking;
using System.Windows.Forms.VisualStyles;

namespace SydeMex.Common
{   
    enum SerializeAction
    {
        AfterRead
    }

    /// <summary>
    /// Implementers are expected to raise OnChanged when a setting changes, so listeners can react
    /// to the copy done by Assign.
    /// </summary>
    interface IOLAPSettingsBase : IAssignable
    {
        bool Standalone {get; set;}
        /// <summary>
        /// The flag limits the copy to the colour-related settings only.
        /// </summary>
        void Assign(object o, bool OnlyColored);
        event EventHandler OnChanged;
    }

    /// <summary>
    /// Time-level members run from the coarsest unit to the finest, after ltNone for ordinary
    /// levels.
    /// </summary>
    public enum TBIMembersType
    {
        ltNone,
        ltTimeYear,
        ltTimeHalfYear,
        ltTimeQuarter,
        ltTimeMonthLong,ltTimeMonthShort,ltTimeMonthNumber,
        ltTimeWeekOfYear,ltTimeDayOfYear,
        ltTimeDayOfMonth,
        ltTimeDayOfWeekLong,ltTimeDayOfWeekShort,
        ltTimeHour, ltTimeMinute,ltTimeSecond
    };

    public enum TDiscretizationMethod
    {
        dmNone,
        dmEqualRanges,
        dmEqualAreas
    }

    public enum TWritebackMethod
    {
        wmEqualAllocation,
        wmEqualIncrement,
        wmWeightedAllocation,
        wmWeightedIncrement
    }

    public enum THierarchyAppearance
    {
        haNormal,
        haATypical
    }

    public enum THierarchyOrigin
    {
        hoUnknown,
        hoAttribute,
        hoParentChild,
        hoUserDefined,
        hoNamedSet
    }

    /// <summary>
    /// Controls whether a total is placed before its members, after them, or not shown.
    /// </summary>
    public enum TTotalAppearance
    {
        taFirst,
        taLast,
        taInvisible
    }

    public enum TMembersWithData
    {
        dmLeafMembersOnly,
        dmNonLeafDataException,
        dmNonLeafDataHidden,
        dmNonLeafDataVisible
    }
    
    public enum TDrillThroughMethod
    {
        Unknown,
        PureFactTable,
        EntireSchemaMembers
    }

    public enum TMeasureFilterRestriction
    {
        mfrFactTable,
        mfrAggregatedValues
    }

    public enum TMemberType
    {
        mtUnknown, mtCommon, mtCalculated, mtMeasure, mtGroup, mtMeasureMode
    }

    /// <summary>
    /// The KPI modes select one part of a key performance indicator rather than a derived
    /// percentage or rank.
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

    public enum TMeasurePosition
    {
        mpFirst,
        mpLast
    }

    public enum TMemberIsNull
    {
        nmIgnoreRecord,
        nmRaiseException,
        nmUnknownMemberHidden,
        nmUnknownMemberVisible
    }
		
    /// <summary>
    /// General order lets a custom member sort among the ordinary members instead of being fixed at
    /// an end.
    /// </summary>
    public enum TCustomMemberPosition
    {
        cmpFirst,
        cmpLast,
        cmpGeneralOrder
    }
		
    public enum TMembersSortType
    {
        msTypeRelated,
        msNameAsc,
        msNameDesc
    }
    
    public enum TCellType
    {
        ctData,
        ctMember,
        ctLevel,
        ctNone,
        ctChart
    }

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

    public enum TGradientType
    {
        Continuous,
        Discrete
    }

    public enum TWidthUnit
    {
        Percent,
        Pixel        
    }

    /// <summary>
    /// None is pinned to zero so that a default-initialised marker draws nothing; the remaining
    /// members number on from it in declared order.
    /// </summary>
    public enum TMarkerType
    {
        /// <summary>
        /// No marker.
        /// </summary>
        None = 0,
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
    /// Unlike the value sorting direction, zero here means no sorting, so a default-initialised
    /// field is unsorted rather than ascending.
    /// </summary>
    internal enum TSortingDirection { sdNone = 0, sdAscending = 1, sdDescending = 2 }

    public enum TValueSortingDirection
    {
        /// <summary>
        /// Zero is ascending, so a default-initialised value always sorts ascending; there is no
        /// unsorted state here.
        /// </summary>
        sdAscending = 0, sdDescending = 1
    }
    /// <summary>
    /// The values are fixed so that stored settings keep meaning the same selection behaviour.
    /// </summary>
    public enum TSelectMode
    {
        /// <summary>
        /// щелкать нельзя
        /// </summary>
        None = 0,
        /// <summary>
        /// меняется цвет/шаблон
        /// </summary>
        ColorOnly = 1,
        /// <summary>
        /// меняется толщина/размер
        /// </summary>
        UseSize = 2
    }

    public enum TIntelligenceType
    {
        itCustom,
        itMemberToDate,
        itMemberGrowth
    }

    public enum OLAPGridMode
    {
        gmStandard,
        gmQueryResult,
    }

    public enum TDockElement
    {
        MainBack,
        ToolButton,
        PaneCaptionActive, PaneCaptionInactive, PaneStrip,
        TabActive, TabInactive, DocActive, DocInactive,
        FloatWindow,
        Splitter, MouseOverView
    }

    /// <summary>
    /// The numeric values are not sequential and are kept explicitly, so they may be persisted or
    /// compared by number; a new condition needs its own unused value rather than a position in the
    /// list.
    /// </summary>
    public enum TOLAPFilterCondition
    {
        /// <summary>
        /// Equality tests sit in 1..2, ordering tests in 11..14, range tests in 21..22, text tests
        /// from 101 and top-N at 201; each negated form is its positive form plus one.
        /// </summary>
        fcEqual = 1,
        fcNotEqual = 2,
        fcStartsWith = 101,
        fcNotStartsWith = 102,
        fcEndsWith = 103,
        fcNotEndsWith = 104,
        fcContains = 111,
        fcNotContains = 112,
        fcLess = 11,
        fcNotLess = 12,
        fcGreater = 13,
        fcNotGreater = 14,
        fcBetween = 21,
        fcNotBetween = 22,
        fcFirstTen = 201
    }

    public enum TOLAPFilterType
    {
        ftOnValue,
        ftOnCaption,
        ftOnDate
    }

    internal delegate TargetSerialization IntellegenceAttributeSelector(object sender);

    /// <summary>
    /// Returns whether the two items count as a matching pair.
    /// </summary>
    internal delegate bool TTweans<T>(T Item1, T Item2);

    #region ClassesForEvents

    internal delegate void TEventAddItem(object sender, TEventAddItemArgs e);
    internal delegate void TEventReorderItem(object sender, TEventReorderItemArg e);
    internal delegate void TEventRemoveItem(object sender, TEventRemoveItemArg e);
    internal delegate void TEventColorChange(object sender, TEventColorChangeArgs e);
    internal delegate void TEventItemChange(object sender, TEventItemChangeArgs e);
    internal delegate void TEventHandlerXmlReader(object sender, TEventHandlerXmlReaderArgs e);
    internal interface ITextProperty
    {
        string Text { get; set; }
    }

    internal interface ISettingsColor
    {
        Color Background { get; set; }
        Color BorderColor { get; set; }
        TFillType FillType { get; set; }
        Color ForeColor { get; set; }
        TGradientColor Gradient { get; set; }
        TLines3D Lines3D { get; set; }
        Color Outer { get; set; }
        TGradientColorMarginal OutingLight { get; set; }
        TGradientColorMarginal InnerLight { get; set; }
        TGradientColorMarginal Shadow { get; set; }
    }

    internal interface IMediator//интерфейс действия, специфический для текущей ситуации
    {
        string Text { get; }
        Image Image { get; }
        Control Item { get; }
        bool IsExtracted { get; set; }
        TPivotTypeInner PanelType { get; }
    }

    internal interface IMinSizeable
    {
        Size MinSize { get; set; }
        Size MaxSize { get; set; }
    }
    #endregion
    #region watch it! More serialization actions are below!
    #region Sending data in streams (to database or file)
    /// <summary>
    /// Each stored value is preceded by one of these tags, held in a single byte, so the numeric
    /// order is part of the stream format: inserting, removing or reordering a member changes how
    /// existing streams are read back. New tags belong at the end, below 256.
    /// </summary>
    public enum TValueType : byte
    {
        Null = 0,
        /// <summary>
        /// Booleans carry their value in the tag itself, so False and True need no payload byte
        /// after them.
        /// </summary>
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

    interface IxmlGetBack
    {
        Object GetBack();
    }
    /// <summary>
    /// Correct is left false by the default struct value, so a header that was never filled in
    /// reads as invalid.
    /// </summary>
    public struct TCommonStreamProperties
    {
        public bool Correct;
        public Byte CompressionMethod;
        public string ProductID;
        public int Version;
        /// <summary>
        /// Size is 64-bit so that content larger than an int can hold is still described.
        /// </summary>
        public Int64 Size; //можно хранить как бинарные данные
    }

    /// <summary>
    /// Read must consume exactly the fields Write produced and in the same order, with the same
    /// options, or every value after it in the stream is misread.
    /// </summary>
    public interface IStreamedObject
    {
        void WriteStream(BinaryWriter writer, object options);
        void ReadStream(BinaryReader reader, object options);
    }
    #endregion

    
    #endregion
    #region Options for application

    /// <summary>
    /// The first two keys are pinned to 1 and 2; the rest follow on from 3 in declared order, so
    /// new keys belong at the end.
    /// </summary>
    internal enum TSessionKey
    {
        OLAPCubePermanent = 1,
        OLAPCubeVariable = 2,
        olapgrid_cellcoordcol,
        olapgrid_cellcoordrow,
        olapgrid_heditor,
        olapgrid_hierarchy,
        olapgrid_sessionstate,
        mdcube_sessionstate,
        olapchart_scale
    }

    internal enum TDimensionType { dtNormal, dtTime }
   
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
        ModificatorsSettings
    }

    internal interface IModificatorSource
    {
        string Caption { get; }
        string Value { get; }
        string Mask { get; }
        Font Font { get; }
        Font EditorFont { get; }

    }

    /// <summary>
    /// Dock layouts can be loaded from and saved to either a file or a stream, and
    /// DeserializeDockContent rebuilds each content item while a layout is loaded.
    /// </summary>
    internal interface ITDockPanel : IDockPanel
    {
        void LoadDockFrom(string fileName);
        void LoadDockFrom(Stream stream);
        void SaveAsXml(Stream stream);
        void SaveAsXml(string fileName);
        DeserializeDockContent DeserializeDockContent { get; set; }
    }
    #endregion
}

#pragma warning restore 1591
