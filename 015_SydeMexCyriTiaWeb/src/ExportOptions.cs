using System;
using System.ComponentModel;
using System.Web.UI;
using System.Drawing;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;
using SydeMex.CyriTia.Grid.Export;
using SydeMex.CyriTia.Web.Design;
using System.Runtime.CompilerServices;

namespace SydeMex.CyriTia.Web
{
    [PersistChildren(false)]
    [ParseChildren(true)]
    [TypeConverter(typeof(ExpandableObjectConverter))]
    public class TExportOptions : TExportOptionsBase
    {
        internal const string EmptyCell = " ";
        internal const int DefaultHeigth = 10, DefaultWidth = 32;
        internal const int TextBnd = 3;

        #region Locale
        private
#if !POST45
            const
#else
            readonly
#endif
            string 
            __Title = "Title document", 
            __Author = "Author document";
        #endregion

        private Rectangle _Selection;
        [Browsable(false)]
        internal Rectangle Selection
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Selection; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Selection = value; }
        }
        private TMeasureUnits _Unit;
        private TOLAPExport _ExportGrid;
        private Color _BGColor;
        private Color _Border;
        private TCellCaptionView _CellCaptionView;
        private TCellMemberView _CellMemberView;
        private TCellMemberTotalView _CellMemberTotalView;
        private TCellGroupView _CellGroupView;
        private TCellDataView _CellDataView;
        private TCellDataTotalView _CellDataTotalView;
        private Boolean _WordWrap;
        private Size _Size;
        private TPredefinedPageSize _PageSize;
        private TPageOrientation _PageOrientation;
        private Padding _Padding;
        private TPageBreakMode _PageBreakeMode;

        [MethodImpl(RadarUtils.MethodImpl)]
        public TExportOptions()
            : base()
        {
            Init();
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        public TExportOptions(TOLAPExport AExportGrid)
            : base()
        {
            _ExportGrid = AExportGrid;
            Init();
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        private void Init()
        {
            _BGColor = Color.White;
            _Border = Color.Black;
            _CellCaptionView = new TCellCaptionView();
            _CellDataTotalView = new TCellDataTotalView();
            _CellDataView = new TCellDataView();
            _CellGroupView = new TCellGroupView();
            _CellMemberTotalView = new TCellMemberTotalView();
            _CellMemberView = new TCellMemberView();
            _WordWrap = true;
            _PageSize = TPredefinedPageSize.csA4Page;
            _PageBreakeMode = TPageBreakMode.pbColumns;
            _PageOrientation = TPageOrientation.poPortrait;
            _Padding = new Padding(DefaultHeigth, 30, DefaultHeigth, 30);
            _Unit = TMeasureUnits.muMM;
        }

        [DefaultValue(TMeasureUnits.muMM)]
        [NotifyParentProperty(true)]
        [Description("Unit")]
        [TypeConverter(typeof(TEnumTypeConverter))]
        public TMeasureUnits Unit
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Unit; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set
            {
                if (_Unit != value)
                    PagePadding = TExportCommon.PaddingTo(PagePadding, _Unit, value);
                _Unit = value;
            }
        }

        [NotifyParentProperty(true)]
        [TypeConverter(typeof(WebColorConverter))]
        [DefaultValue(typeof(Color), "White")]
        public Color BGColor
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _BGColor; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _BGColor = value; }
        }

        [NotifyParentProperty(true)]
        [TypeConverter(typeof(WebColorConverter))]
        [DefaultValue(typeof(Color), "Black")]
        public Color Border
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Border; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Border = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TCellCaptionView CellCaptionView
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellCaptionView; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _CellCaptionView = value; }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [NotifyParentProperty(true)]
        public TCellMemberView CellMemberView
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellMemberView; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _CellMemberView = value; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        public TCellMemberTotalView CellMemberTotalView
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellMemberTotalView; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _CellMemberTotalView = value; }
        }

        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        public TCellGroupView CellGroupView
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellGroupView; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _CellGroupView = value; }
        }

        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        public TCellDataView CellDataView
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellDataView; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set
            {
                _CellDataView = value;
            }
        }

        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        public TCellDataTotalView CellDataTotalView
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellDataTotalView; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set
            {
                _CellDataTotalView = value;
            }
        }

        [DefaultValue(true)]
        [NotifyParentProperty(true)]
        public bool WordWrap
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _WordWrap; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _WordWrap = value; }
        }

        [Browsable(false)]
        internal Size SizePageInPixels
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get
            {
                SetSize(_PageSize);
                return _Size;
            }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        private void SetSize(TPredefinedPageSize ApredefinedPageSize)
        {
            _Size = TExportCommon.PageTypeToSize(ApredefinedPageSize, _PageOrientation);
        }

        [DefaultValue(typeof(TPredefinedPageSize), "A4")]
        [Description("Page size")]
        [NotifyParentProperty(true)]
        public TPredefinedPageSize PageSize
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _PageSize; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set
            {
                _PageSize = value;
                SetSize(value);
            }
        }

        [DefaultValue(TPageOrientation.poPortrait)]
        [Description("Page orientation")]
        [NotifyParentProperty(true)]
        [TypeConverter(typeof(TEnumTypeConverter))]
        public TPageOrientation PageOrientation
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _PageOrientation; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set
            {
                _PageOrientation = value;
                SetSize(_PageSize);
            }
        }

        [NotifyParentProperty(true)]
        public Padding PagePadding
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Padding; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Padding = value; }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(TPageBreakMode.pbColumns)]
        [TypeConverter(typeof(TEnumTypeConverter))]
        [Browsable(true)]
        public TPageBreakMode PageBreakeMode
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _PageBreakeMode; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _PageBreakeMode = value; }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        internal void Assign(TExportOptions AFO)
        {
            Author = (String)AFO.Author.Clone();
            BGColor = AFO.BGColor;
            Border = AFO.Border;
            CellCaptionView.Assign(AFO.CellCaptionView);
            CellDataTotalView.Assign(AFO.CellDataTotalView);
            CellDataView.Assign(AFO.CellDataView);
            CellGroupView.Assign(AFO.CellGroupView);
            CellMemberTotalView.Assign(AFO.CellMemberTotalView);
            CellMemberView.Assign(AFO.CellMemberView);
            _ExportGrid = AFO._ExportGrid;
            PageBreakeMode = AFO.PageBreakeMode;
            _Unit = AFO.Unit;
            PagePadding = AFO.PagePadding;
            PageOrientation = AFO.PageOrientation;
            PageSize = AFO.PageSize;
            PrintColCaptions = AFO.PrintColCaptions;
            PrintRowCaptions = AFO.PrintRowCaptions;
            Title = AFO.Title;
            WordWrap = AFO.WordWrap;
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TFormatOptionsCSV : TFormatOptions
    {
        private String _BreakSymbol;
        [MethodImpl(RadarUtils.MethodImpl)]
        public TFormatOptionsCSV()
        {
            _BreakSymbol = ";";
        }

        [DefaultValue(";")]
        [NotifyParentProperty(true)]
        public String BreakSymbol
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _BreakSymbol; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _BreakSymbol = value; }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        internal void Assign(TFormatOptionsCSV AFO)
        {
            _BreakSymbol = AFO.BreakSymbol;
        }
    }

    [PersistChildren(false)]
    [ParseChildren(true)]
    public class TFormatOptionsHTML : TFormatOptions
    {
        private String _Charset;
        private String _Title;
        private Int32 _Border, _CellPadding, _CellSpacing;
        [MethodImpl(RadarUtils.MethodImpl)]
        public TFormatOptionsHTML()
        {
            _Charset = "UTF-8";
            _Title = RadarUtils.GetResStr("exprt_Title_document");
            _Border = 1;
            _CellPadding = 1;
            _CellSpacing = 1;
        }

        [DefaultValue("UTF-8")]
        [NotifyParentProperty(true)]
        public String Charset
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Charset; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Charset = value; }
        }

        [DefaultValue("Title document")]
        [NotifyParentProperty(true)]
        public String Title
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Title; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Title = value; }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(1)]
        public Int32 Border
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Border; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Border = value; }
        }

        [NotifyParentProperty(true)]
        [DefaultValue(1)]
        public Int32 CellPadding
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellPadding; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _CellPadding = value; }
        }

        [DefaultValue(1)]
        [NotifyParentProperty(true)]
        public Int32 CellSpacing
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _CellSpacing; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _CellSpacing = value; }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        internal void Assign(TFormatOptionsHTML AFO)
        {
            Border = AFO.Border;
            CellPadding = AFO.CellPadding;
            CellSpacing = AFO.CellSpacing;
            Charset = AFO.Charset;
            Title = AFO.Title;
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TFormatOptionsImage : TFormatOptions
    {
        private Int32 _Indent;
        [MethodImpl(RadarUtils.MethodImpl)]
        public TFormatOptionsImage()
        {
            _Indent = 16;
        }
        [DefaultValue(16)]
        [NotifyParentProperty(true)]
        [Description("Indent for atypical hierarchy ")]
        public Int32 Indent
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Indent; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Indent = value; }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        internal void Assign(TFormatOptionsImage AFO)
        {
            _Indent = AFO.Indent;
        }
    }

    public class THeaderFormat : TTextFormat
    {
        [MethodImpl(RadarUtils.MethodImpl)]
        public THeaderFormat()
            : base()
        {
            AlignText = System.Drawing.StringAlignment.Center;
            AlignLine = System.Drawing.StringAlignment.Center;
            Text = RadarUtils.GetResStr("exprt_ExportDataSlice");
        }

        [DefaultValue("Export data slice")]
        [NotifyParentProperty(true)]
        [Browsable(true)]
        [Description("Header of page")]
        public String Header
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return Text; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { Text = value; }
        }

        [DefaultValue(System.Drawing.StringAlignment.Center)]
        [NotifyParentProperty(true)]
        public override System.Drawing.StringAlignment AlignText
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return base.AlignText; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { base.AlignText = value; }
        }

        [DefaultValue(System.Drawing.StringAlignment.Center)]
        [NotifyParentProperty(true)]
        public override System.Drawing.StringAlignment AlignLine
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return base.AlignLine; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { base.AlignLine = value; }
        }
    }

    public class TPageNumberFormat : TTextFormat
    {
        [MethodImpl(RadarUtils.MethodImpl)]
        public TPageNumberFormat()
        {
            AlignText = System.Drawing.StringAlignment.Far;
            Text = RadarUtils.GetResStr("exprt_PageSegmentFormat");
        }

        [DefaultValue("Page {0:D} from {1:D} ")]
        [Description("Format string for number of page")]
        [NotifyParentProperty(true)]
        [Browsable(true)]
        public String NumberFormat
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return Text; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { Text = value; }
        }

        [DefaultValue(System.Drawing.StringAlignment.Far)]
        [NotifyParentProperty(true)]
        public override System.Drawing.StringAlignment AlignText
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get
            {
                return base.AlignText;
            }
            [MethodImpl(RadarUtils.MethodImpl)]
            set
            {
                base.AlignText = value;
            }
        }
    }

    [PersistChildren(false)]
    [ParseChildren(true)]
    public class TFormatOptionsPDF : TFormatOptions
    {
        private THeaderFormat _Header;
        private TPageNumberFormat _PageNumber;
        private int _Indent;
        [MethodImpl(RadarUtils.MethodImpl)]
        public TFormatOptionsPDF()
        {
            _Indent = 16;

            _Header = new THeaderFormat();
            _PageNumber = new TPageNumberFormat();
        }

        [DefaultValue(16)]
        [NotifyParentProperty(true)]
        [Description("Indent for atypical hierarchy ")]
        public Int32 Indent
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Indent; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Indent = value; }
        }
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [NotifyParentProperty(true)]
        [Description("Page header text")]
        [Browsable(true)]
        public THeaderFormat Header
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _Header; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _Header = value; }
        }

        [NotifyParentProperty(true)]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
        [PersistenceMode(PersistenceMode.InnerProperty)]
        [TypeConverter(typeof(ExpandableObjectConverter))]
        [Browsable(true)]
        [Description("Page bottom text")]
        public TPageNumberFormat PageNumber
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _PageNumber; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _PageNumber = value; }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        internal void Assign(TFormatOptionsPDF AFO)
        {
            Header.Assign(AFO.Header);
            Indent = AFO.Indent;
            PageNumber.Assign(AFO.PageNumber);
        }
    }

    [ParseChildren(true)]
    [PersistChildren(false)]
    public class TFormatOptionsXLS : TFormatOptions
    {
        TOLAPExport _Export;
        String _FormatData;
        String _WorkSheetName;
        String _PercentFormat;
        String _NumberFormat;

        [Description("Formatting string for percent values of data area cells")]
        [NotifyParentProperty(true)]
        [DefaultValue("")]
        public String PercentFormat
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get
            {
                if (String.IsNullOrEmpty(_PercentFormat) && _Export != null)
                {
                    System.Globalization.NumberFormatInfo nfi = _Export.CultureInfo.NumberFormat;
                    return String.Format("#0{0}00{1}", nfi.PercentDecimalSeparator, nfi.PercentSymbol);
                }
                return _PercentFormat;
            }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _PercentFormat = value; }
        }

        [DefaultValue("")]
        [Description("Formatting string for digits values of data area cells")]
        [NotifyParentProperty(true)]
        public String NumberFormat
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get
            {
                if (String.IsNullOrEmpty(_NumberFormat) && _Export != null)
                {
                    System.Globalization.NumberFormatInfo nfi = _Export.CultureInfo.NumberFormat;
                    return String.Format("#0{0}00", nfi.NumberDecimalSeparator);
                }
                return _NumberFormat;
            }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _NumberFormat = value; }
        }

        [MethodImpl(RadarUtils.MethodImpl)]
        public TFormatOptionsXLS()
            : base()
        {
            _FormatData = "0.00";
            _WorkSheetName = string.Empty;
        }
        
        [MethodImpl(RadarUtils.MethodImpl)]
        internal TFormatOptionsXLS(TOLAPExport AExport)
            : this()
        {
            _Export = AExport;
        }
        
        [Description("Formatting string for data area cells")]
        [DefaultValue("0.00")]
        [NotifyParentProperty(true)]
        public String FormatData
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _FormatData; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _FormatData = value; }
        }

        [NotifyParentProperty(true)]
        [DefaultValue("")]
        [Description("Excel WorkSheet name format (using if not empty, overwise using \"exprt_Worksheet\" parameter from resources)")]
        public String WorkSheetNameFormat
        {
            [MethodImpl(RadarUtils.MethodImpl)]
            get { return _WorkSheetName; }
            [MethodImpl(RadarUtils.MethodImpl)]
            set { _WorkSheetName = value; }
        }
    }
}
