using System;
using System.ComponentModel;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.CyriTia.Silverlight
#endif
{
#if !CYRITIA_WEB
    public enum HAlignment
    {
        NotSet = 0,
        Left = 1,
        Center = 2,
        Right = 3
    }
#endif

    public enum VAlignment
    {
        NotSet = 0,
        Top = 1,
        Center = 2,
        Bottom = 3
    }

#if !CYRITIA_WEB
    public enum ImagePosition
    {
        /// <summary>
        /// The descriptions are display text for the designer. The ordinal values are what gets
        /// stored.
        /// </summary>
        [Description("Left on text")]
        ipLeftOnText = 0,
        [Description("Right on text")]
        ipRightOnText = 1,
        [Description("Top on text")]
        ipTopOnText = 2,
        [Description("Bottom on text")]
        ipBottomOnText = 3
    }
#endif

    internal enum LargeClickDirection
    {
        Increase = 0,
        Decrease = 1
    }

#if !CYRITIA_WEB
    public enum RiaControlStyles
    {
        Office2003 = 0,
        WindowsXP = 1,
        BlueIce = 2,
        Gray = 3,
        Green = 4,
        Olive = 5,
        Simple = 6
    }
#endif

#if !CYRITIA_WEB
    public enum SeriesType
    {
        Scatter = 0,
        Line = 1,
        Column = 2,
        Bar = 3,
        Spline = 4,
        Pie = 5,
        Step = 6,
        Area = 7,
        StackedArea = 8,
        StackedBar = 9,
        StackedColumn = 10,
        StackedLine = 11,
        StackedArea100 = 12,
        StackedBar100 = 13,
        StackedColumn100 = 14,
        StackedLine100 = 15
    }
#endif

#if !CYRITIA_WEB
    public enum TCellType
    {
        ctData = 0,
        ctMember = 1,
        ctLevel = 2,
        ctNone = 3,
        ctChart = 4
    }
#endif

    internal enum TGridCellType
    {
        Data = 0,
        Member = 1,
        Levels = 2,
        DataTotal = 3,
        MemberTotal = 4,
        Chart = 5,
        None = 6
    }

    internal enum TGridZone
    {
        Data = 0,
        Rows = 1,
        Cols = 2,
        Levels = 3,
        XAxis = 4,
        YAxis = 5,
        LegendCol = 6,
        LegendRow = 7,
        LegendVal = 8,
        LegendFilter = 9,
        LegendColor = 10,
        LegendShape = 11,
        LegendSize = 12,
        LegendDetails = 13,
        LegendData = 14,
        LegendDataColor = 15,
        LegendDataShape = 16,
        LegendDataSize = 17
    }

#if !CYRITIA_WEB
    public enum TOLAPFilterCondition
    {
        /// <summary>
        /// These values are not contiguous but grouped by kind: equality 1-2, comparison 11-14,
        /// range 21-22, text 101-112 and top-N 201. Keep the numbers fixed when adding members.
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
#endif

#if !CYRITIA_WEB
    public enum TOLAPFilterType
    {
        ftOnValue = 0,
        ftOnCaption = 1,
        ftOnDate = 2
    }
#endif

    internal enum TPieState
    {
        No = 0,
        IsPresentPie = 1,
        IsAllPie = 2
    }

#if !CYRITIA_WEB
    /// <summary>
    /// Flags: the values are combined bitwise, so new members need new powers of two.
    /// </summary>
    [Flags]
    public enum TPossibleDrillActions
    {
        esNone = 0,
        esCollapsed = 1,
        esParentChild = 2,
        esNextLevel = 4,
        esNextHierarchy = 8
    }
#endif

    public enum TTrendType
    {
        /// <summary>
        /// The descriptions are resource keys, not display text.
        /// </summary>
        [Description("rsTrendLine")]
        Line = 0,
        [Description("rsTrendQuadratic")]
        Quadre = 1,
        [Description("rsTrendCubic")]
        Cubic = 2
    }

    /// <summary>
    /// This duplicates TTrendType member for member. Keep the two aligned if either changes.
    /// </summary>
    public enum TrendType
    {
        [Description("rsTrendLine")]
        Line = 0,
        [Description("rsTrendQuadratic")]
        Quadre = 1,
        [Description("rsTrendCubic")]
        Cubic = 2
    }

    public enum TickBarPlacement
    {
        Left = 0,
        Top = 1,
        Right = 2,
        Bottom = 3
    }

    public enum TickPlacement
    {
        None = 0,
        TopLeft = 1,
        BottomRight = 2,
        Both = 3
    }
}
