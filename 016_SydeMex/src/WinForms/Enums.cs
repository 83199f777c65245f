using System;
using System.ComponentModel;

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Web
#else
namespace SydeMex.WinForms
#endif
{
    internal enum ScriptPosition
    {
        Normal = 0,
        Superscript = 1,
        Subscript = 2
    }

    public enum SelectionInfo
    {
        [Description("None")]
        None = 0,
        [Description("Auto show if necessary")]
        Auto = 1,
        [Description("Always visible")]
        Always = 2
    }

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

    /// <summary>
    /// Option bits packed into a 16-bit word. PrintErrorOptions (3072 = 1024 + 2048) is a two-bit
    /// field rather than a single flag, so read it with (value &amp; PrintErrorOptions) and not
    /// HasFlag.
    /// </summary>
    [Flags]
    internal enum SetupOptions : ushort
    {
        DraftQuality = 16,
        PaperOrientationInvalid = 64,
        Portrait = 2,
        PrintBlackWhite = 8,
        PrintCellNotes = 32,
        PrintErrorOptions = 3072,
        PrintNotesSheetEnd = 512,
        PrintPagesInRows = 1,
        SomeNotInitialised = 4,
        UseStartPageNumber = 128
    }

    public enum SizeMode
    {
        Increase = 0,
        Reduction = 1,
        Hill = 2,
        Pit = 3
    }

    internal enum TAdvancedPanelView
    {
        apvDefault = 0
    }

    [Description("Cell size determination mode")]
    public enum TAutoSizeCellsMode
    {
        [Description("None")]
        asNone = 0,
        [Description("All cells")]
        asAllCells = 1,
        [Description("Except column header")]
        asAllCellsExceptColumnHeader = 2
    }

    /// <summary>
    /// Each filter variant is its base state plus 2.
    /// </summary>
    internal enum TButtonState
    {
        bsUsial = 0,
        bsFocused = 1,
        bsUsialFilter = 2,
        bsFocusedFilter = 3
    }

#if !CYRITIA_WEB
    internal enum TCellsetMode
    {
        cmGrid = 0,
        cmChart = 1
    }
#endif

    /// <summary>
    /// The composite members are unions of the cell bits: gzCells 7 = Level|Column|Row,
    /// gzCellLevelCol 3 = Level|Column, gzCellLevelRow 5 = Level|Row. HasFlag(gzCells) needs all
    /// three bits set, while (zone &amp; gzCells) != 0 matches any one of them.
    /// </summary>
    [Flags]
    internal enum TChartGridZone
    {
        gzNone = 0,
        gzCellLevel = 1,
        gzCellColumn = 2,
        gzCellRow = 4,
        gzCells = 7,
        gzAxisX = 8,
        gzAxisY = 16,
        gzCharts = 32,
        gzEmptyCellUnderLeftMembers = 64,
        gzCellLevelCol = 3,
        gzCellLevelRow = 5
    }

    /// <summary>
    /// The values are not contiguous, so members cannot be enumerated by incrementing. Casting any
    /// other integer gives an unnamed value.
    /// </summary>
    public enum TCubeActionType
    {
        caURL = 1,
        caReport = 128,
        caDataSet = 8,
        caProprietary = 64,
        caRowset = 16,
        caStatement = 4,
        csDrillthrough = 256
    }

    public enum TDragCellType
    {
        dcReplace = 0,
        dcToGroup = 1,
        dcFromGroup = 2
    }

    public enum TDrawPartCell
    {
        dpcBackGround = 0,
        dpcTextOnly = 1,
        dpcAll = 2
    }

    public enum TEditMode
    {
        Usual = 0,
        InputEdit = 1
    }

    public enum TGridCells
    {
        Level = 0,
        Member = 1,
        MemberTotal = 2,
        Group = 3,
        Data = 4,
        DataTotal = 5,
        MouseOver = 6,
        MouseOverCellLevel = 7,
        MouseOverCellMember = 8,
        MouseOverCellData = 9
    }

    /// <summary>
    /// The values match the name IDs of the TrueType/OpenType 'name' table, so they must not be
    /// renumbered.
    /// </summary>
    internal enum TNameID
    {
        Copyright = 0,
        FontFamilyName = 1,
        FontSubfamilyName = 2,
        UniqueFontIdentifier = 3,
        FullFontName = 4,
        Version = 5,
        PostscriptName = 6,
        Trademark = 7
    }

    internal enum TOSVersion
    {
        Unknown = 0,
        Windows_XP_2001 = 1
    }

    public enum TPageBreakMode
    {
        [Description("Page in lines")]
        pbColumns = 0,
        [Description("Pages in rows")]
        pbRows = 1
    }

    public enum TPageOrientation
    {
        [Description("Landscape")]
        poLandscape = 0,
        [Description("Portrait")]
        poPortrait = 1
    }

    /// <summary>
    /// Members have explicit values, so obsolete entries keep their slots. Public enum constants
    /// are compiled into callers, so renumbering would break existing binaries.
    /// </summary>
    public enum TPivotElement
    {
        PivotTree = 0,
        [Obsolete("Use PivotList")]
        PivotColumn = 1,
        [Obsolete("Use PivotList")]
        PivotRow = 2,
        [Obsolete("Use PivotList")]
        PivotPage = 3,
        [Obsolete("Use PivotList")]
        PivotMeasureList = 4,
        PivotMeasureGroupList = 5,
        PivotHierarchyItem = 6,
        PivotMeasureItem = 7,
        PivotMeasurePosition = 8,
        ViewUnderMouse = 9,
        ViewTargetDrag = 10,
        PivotMeasure = 11,
        PivotMeasureGroup = 12,
        PivotMeasureGroupCreator = 13,
        ViewSeriesUnderMouse = 14,
        ModificatorContainer = 15,
        ModificatorContainers = 16,
        ModificatorSeparator = 17,
        ModificatorItem = 18,
        ModificatorCustom = 19
    }

    /// <summary>
    /// The composite members are unions of single bits. pptHierarchyPRP 7 = Col|Row|Page.
    /// pptPivotAny 791 = Tree 512 + ListListSeries 256 + Measure 16 + 7. pptChangerAny 507904 =
    /// Color|Size|Shape|Details|ColorFore and leaves out Main, List and MainSettings.
    /// pptChangerAnyMeasureOnly 311296 = ColorFore|Color|Size. pptChangerAnySetting 7864320 = the
    /// four bits from 524288 to 4194304.
    /// </summary>
    [Flags]
    internal enum TPivotPanelType
    {
        pptNone = 0,
        pptCol = 1,
        pptRow = 2,
        pptPage = 4,
        pptMeasurePlacement = 8,
        pptHierarchyPRP = 7,
        pptMeasure = 16,
        pptSeries = 32,
        pptListSeries = 64,
        pptNewListSeries = 128,
        pptListListSeries = 256,
        pptPivotAny = 791,
        pptTree = 512,
        pptGrid = 1024,
        pptChangerMain = 2048,
        pptChangerList = 4096,
        pptChangerMainSettings = 8192,
        pptChangerColor = 16384,
        pptChangerSize = 32768,
        pptChangerShape = 65536,
        pptChangerDetails = 131072,
        pptChangerColorFore = 262144,
        pptChangerAny = 507904,
        pptChangerAnyMeasureOnly = 311296,
        pptChangerColorSettings = 524288,
        pptChangerSizeSettings = 1048576,
        pptChangerDetailsSettings = 2097152,
        pptChangerShapeSettings = 4194304,
        pptChangerColorForeSettings = 524288,
        pptQuickFilter = 8388608,
        pptChangerAnySetting = 7864320
    }

    /// <summary>
    /// The values match the platform IDs of the TrueType/OpenType 'name' table.
    /// </summary>
    internal enum TPlatformID
    {
        Apple = 0,
        Macintosh = 1,
        ISO = 2,
        Microsoft = 3
    }

    /// <summary>
    /// Each underlying value equals the dots per inch, so a cast to int gives the resolution
    /// directly.
    /// </summary>
    public enum TPrintResolution
    {
        [Description("72 dpi")]
        pr72 = 72,
        [Description("300 dpi")]
        pr300 = 300,
        [Description("600 dpi")]
        pr600 = 600
    }

    internal enum TQFMode
    {
        None = 0,
        Measure = 1,
        Hierarchy = 2
    }

    internal enum TRegionMode
    {
        rmNone = 0,
        rmResize = 1
    }

    /// <summary>
    /// This is not a flags enum. ssBoth is its own value 8, not ssHorizontal|ssVertical (6), so
    /// compare with equality.
    /// </summary>
    public enum TScrollStyle
    {
        ssNone = 1,
        ssHorizontal = 2,
        ssVertical = 4,
        ssBoth = 8
    }

    /// <summary>
    /// Left, Center, Right and Justify alias the middle-row values 16, 32 and 64. Once a value is
    /// converted to a number, the alias cannot be told apart, and ToString may return either name.
    /// </summary>
    public enum TSerializedAlignment
    {
        TopLeft = 1,
        TopCenter = 2,
        TopRight = 4,
        MiddleLeft = 16,
        MiddleCenter = 32,
        MiddleRight = 64,
        BottomLeft = 256,
        BottomCenter = 512,
        BottomRight = 1024,
        NotSet = 0,
        Left = 16,
        Center = 32,
        Right = 64,
        Justify = 16
    }

    internal enum TSettingElement
    {
        Grid = 0,
        Panel = 1,
        Dock = 2,
        Pivot = 3,
        Chart = 4,
        Control = 5
    }

    internal enum TSpanDirect
    {
        rsLeft = 0,
        rsTop = 1,
        rsRight = 2,
        rsBottom = 3
    }

    [Flags]
    internal enum TSpanType
    {
        rsNone = 0,
        rsCaption = 1,
        rsMember = 2,
        rsTotal = 4,
        rsGroup = 8,
        rsData = 16,
        rsDataTotal = 32
    }

    /// <summary>
    /// wpAppearance 238 = 2+4+8+32+64+128, which is every bit except wpAxisLayout (1) and
    /// wpConditionalFormat (16). wpAll 255 sets all eight bits.
    /// </summary>
    [Flags]
    public enum TWriteProperty
    {
        wpAxisLayout = 1,
        wpPivotAppearance = 2,
        wpDockAppearance = 4,
        wpGridAppearance = 8,
        wpConditionalFormat = 16,
        wpChart = 32,
        wpControls = 64,
        wpChartState = 128,
        wpAppearance = 238,
        wpAll = 255
    }

    internal enum TargetSerialization
    {
        Usial = 0,
        Attached = 1,
        Auto = 2
    }

    internal enum TccCondition
    {
        ccUsual = 0,
        ccSelected = 1,
        ccFocused = 2,
        ccDragged = 3,
        ccSource = 4
    }

#if !CYRITIA_WEB
    public enum ToolboxButtons
    {
        Connect = 0,
        LoadSavedState = 1,
        SaveStateGroup = 2,
        SavePivot = 3,
        SaveData = 4,
        SaveAppearance = 5,
        SavePivotAndData = 6,
        SaveAll = 7,
        ExportGroup = 8,
        Undo = 9,
        Redo = 10,
        TogglePivot = 11,
        ZoomIn = 12,
        ZoomOut = 13,
        ZoomReset = 14,
        ZoomGroup = 15,
        PanelsGroup = 16,
        PanelsAllAreas = 17,
        PanelsPivotAndData = 18,
        PanelsDataOnly = 19,
        PanelsResetDefault = 20,
        PanelTree = 21,
        PanelColumn = 22,
        PanelRow = 23,
        PanelPage = 24,
        PanelQuickFilter = 25,
        PanelGrid = 26,
        PanelMeasure = 27,
        PanelModificator = 28,
        PanelModificatorSettings = 29,
        ApplyPalette = 30,
        ApplySkin = 31,
        Copy = 32,
        Print = 33,
        PrintPreview = 34,
        AnalysisGroup = 35
    }
#endif

    [Flags]
    internal enum TrsGridOptions
    {
        goRangeSelect = 1,
        goEditing = 2,
        goColSizing = 4,
        goAllBtnShow = 8
    }

    internal enum TrsGridState
    {
        gsNormal = 0,
        gsSelecting = 1,
        gsSelectingRows = 2,
        gsSelectingCols = 3,
        gsDrag = 4,
        gsColSizing = 5,
        gsOIPreview = 6,
        gsUpdating = 7
    }

    [Description("Measure panels position")]
    public enum TrsMeasurePos
    {
        [Description("Beginning of the row panel")]
        mpRowFirst = 0,
        [Description("End of the row panel")]
        mpRowLast = 1,
        [Description("Beginning of the column panel")]
        mpColFirst = 2,
        [Description("End of the column panel")]
        mpColLast = 3
    }

    /// <summary>
    /// There is no zero member, so default(TrsModeShowMembers) is unnamed. rsAllBtns 12 =
    /// rsAlwaysAllBtnsPSEUDO|rsAlwaysAllBtns.
    /// </summary>
    [Flags]
    internal enum TrsModeShowMembers
    {
        rsBtnNone = 1,
        rsBtnUnderMouse = 2,
        rsAlwaysAllBtnsPSEUDO = 4,
        rsAlwaysAllBtns = 8,
        rsAllBtns = 12
    }

    [Description("Pivot area display mode")]
    public enum TrsPivotStyle
    {
        [Description("Standart")]
        psStandart = 0,
        [Description("Modern")]
        psModern = 1
    }

    [Description("Pivot areas display mode")]
    public enum TrsPivotView
    {
        [Description("All")]
        rsAll = 0,
        [Description("Pivot")]
        rsPivot = 1,
        [Description("Data slice only")]
        rsDataOnly = 2
    }

    /// <summary>
    /// There is no zero member, so an empty combination has no name.
    /// </summary>
    [Flags]
    internal enum TrsTypePanel
    {
        tpToolBtn = 1,
        tpAreaPanel = 2,
        tpAreaBtn = 4,
        tpFilterBtn = 8
    }

    internal enum TrsTypeRegion
    {
        trCaptionFixed = 0,
        trColFixed = 1,
        trRowFixed = 2,
        trDataFloat = 3
    }
}
