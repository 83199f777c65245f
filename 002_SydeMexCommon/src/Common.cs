#pragma warning disable 1591
using System;
using System.IO;
using System.Windows.Forms;
using System.Drawing;
#if !CYRITIA_WEB
using SydeMex.WinForms.Docking;
#endif
using System.Windows.Forms.VisualStyles;
#if !CYRITIA_WEB
using WeifenLuo.WinFormsUI.Docking;
#endif

#if CYRITIA_WEB
namespace SydeMex.CyriTia.Common
#else
namespace SydeMex.Common
#endif
{   
    enum SerializeAction
    {
        AfterRead,
        None
    }

    /// <summary>
    /// Implementers are expected to raise OnChanged when a setting changes, so listeners can react
    /// to the copy done by Assign.
    /// </summary>
#if !CYRITIA_WEB
    interface IOLAPSettingsBase : IAssignable
    {
        bool Standalone {get; set;}
        /// <summary>
        /// The flag limits the copy to the colour-related settings only.
        /// </summary>
        void Assign(object o, bool OnlyColored);
        event EventHandler OnChanged;
    }
#endif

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

    public enum TDrillThroughMethod
    {
        Unknown,
        PureFactTable,
        EntireSchemaMembers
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
		
    public enum TCellType
    {
        ctData,
        ctMember,
        ctLevel,
        ctNone,
        ctChart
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

#if !CYRITIA_WEB
    internal delegate TargetSerialization IntellegenceAttributeSelector(object sender);
#endif

    #region ClassesForEvents

#if !CYRITIA_WEB
    internal delegate void TEventAddItem(object sender, TEventAddItemArgs e);
#endif
    internal interface ITextProperty
    {
        string Text { get; set; }
    }

#if !CYRITIA_WEB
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
#endif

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

    internal enum TDimensionType { dtNormal, dtTime }
   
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
#if !CYRITIA_WEB
    internal interface ITDockPanel : IDockPanel
    {
        void LoadDockFrom(string fileName);
        void LoadDockFrom(Stream stream);
        void SaveAsXml(Stream stream);
        void SaveAsXml(string fileName);
        DeserializeDockContent DeserializeDockContent { get; set; }
    }
#endif
    #endregion
}

#pragma warning restore 1591
