using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.Globalization;
using System.Web.UI;
using System.Web.UI.WebControls;
using SydeMex.CyriTia.Common;

namespace SydeMex.CyriTia.Web
{
  /// <summary>
  /// Describe all the settings required to print a RadarWeb OLAP cube.
  /// </summary>
  [TypeConverter(typeof(ExpandableObjectConverter))]
  [PersistChildren(false), ParseChildren(true)]
  public class TExportOptions : TExportOptionsBase
  {
    /// <summary>
    /// This constant is a single space, not an empty string.
    /// </summary>
    internal const string EmptyCell = " ";
    #region Default Parameters

    /// <summary>
    /// DefaultHeigth also serves as the default left and right page margin in Init.
    /// </summary>
    internal const int DefaultHeigth = 10;
    internal const int DefaultWidth = 32;
    internal const int TextBnd = 3;

    private const string __Title = "Title document";
    private const string __Author = "Author document";

    #endregion

    #region TExportOptions members

    #region Internal

    /// <summary>
    /// Browsable(false), together with internal access, keeps the selection out of the property
    /// grid.
    /// </summary>
    [Browsable(false)]
    internal Rectangle Selection
    {
      get { return _Selection; }
      set { _Selection = value; }
    }

    #endregion

    private Rectangle _Selection;
    private TMeasureUnits _Unit;
    private TOLAPExport _ExportGrid = null;
    private Color _BGColor;
    private Color _Border;
    private TCellCaptionView _CellCaptionView;
    private TCellMemberView _CellMemberView;
    private TCellMemberTotalView _CellMemberTotalView;
    private TCellGroupView _CellGroupView;
    private TCellDataView _CellDataView;
    private TCellDataTotalView _CellDataTotalView;
    private bool _WordWrap;
    private Size _Size;
    private TPredefinedPageSize _PageSize;
    private TPageOrientation _PageOrientation;
    private Padding _Padding;
    private TPageBreakMode _PageBreakeMode;

    #region Constructors

    /// <summary>
    /// Create an instance of the TExportOptions class.
    /// </summary>
    public TExportOptions()
    {
      // The default constructor leaves _ExportGrid null.
      Init();
    }
    /// <summary>
    /// Create an instance of the TExportOptions class..
    /// </summary>
    public TExportOptions(TOLAPExport AExportGrid)
    {
      // Init does not touch _ExportGrid, so storing the grid before Init is not overwritten.
      _ExportGrid = AExportGrid;
      Init();
    }

    #endregion

    /// <summary>
    /// Both constructors share these defaults. The DefaultValue attributes on the properties should
    /// match them, because designer and markup persistence skip a property whose value equals its
    /// DefaultValue.
    /// </summary>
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
      // Padding takes left, top, right, bottom. So the default margins are 10 on the left and
      // right and 30 at the top and bottom. They are in the unit set just below (millimetres), and
      // Unit's setter converts them if the unit changes later.
      _Padding = new Padding(DefaultHeigth, 30, DefaultHeigth, 30);
      _Unit = TMeasureUnits.muMM;
    }

    /// <summary>
    /// Measurement unit (only muMM allowed for PDF export).
    /// </summary>
    [NotifyParentProperty(true), DefaultValue(TMeasureUnits.muMM),
    Description("Unit"),
    TypeConverter(typeof(SydeMex.CyriTia.Web.Design.TEnumTypeConverter))]
    public TMeasureUnits Unit
    {
      get { return _Unit; }
      set
      {
        if (_Unit != value)
        {
          // The padding is converted before _Unit is overwritten because PaddingTo needs both the
          // old unit and the new one. Assigning _Unit first would make both units equal and leave
          // the numbers unconverted. When the unit does not change, the padding is left as it is.
          PagePadding = TExportCommon.PaddingTo(PagePadding, _Unit, value);
        }
        _Unit = value;
      }
    }
    /// <summary>
    /// Background color of all grid of RX OLAP.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(typeof(Color), "White"),
    TypeConverter(typeof(WebColorConverter))]
    public Color BGColor
    {
      get { return _BGColor; }
      set { _BGColor = value; }
    }
    /// <summary>
    /// Border color of all grid of RX OLAP.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(typeof(Color), "Black"),
    TypeConverter(typeof(WebColorConverter))]
    public Color Border
    {
      get { return _Border; }
      set { _Border = value; }
    }

    /// <summary>
    /// Description OLAP Cube.
    /// Describes the cells at the intersection of caption rows and columns.
    /// </summary>
    [NotifyParentProperty(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    DesignerSerializationVisibility
    (DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TCellCaptionView CellCaptionView
    {
      get { return _CellCaptionView; }
      set { _CellCaptionView = value; }
    }
    /// <summary>
    /// Description OLAP Cube. 
    /// Describes the cells containing row and column classifier names.It contains row and cell description 
    /// but they not row(column)  captions 
    /// </summary>
    [NotifyParentProperty(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    DesignerSerializationVisibility
    (DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TCellMemberView CellMemberView
    {
      get { return _CellMemberView; }
      set { _CellMemberView = value; }
    }
    /// <summary>
    /// Description OLAP Cube.
    /// Describes the total cells by column. This does not apply to cells,
    /// which describe total values in the data area.
    /// </summary>
    [NotifyParentProperty(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    DesignerSerializationVisibility
    (DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TCellMemberTotalView CellMemberTotalView
    {
      get { return _CellMemberTotalView; }
      set { _CellMemberTotalView = value; }
    }
    /// <summary>
    /// Describes the grouping cells in the columns area.  
    /// </summary>
    [NotifyParentProperty(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    DesignerSerializationVisibility
    (DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TCellGroupView CellGroupView
    {
      get { return _CellGroupView; }
      set { _CellGroupView = value; }
    }
    /// <summary>
    /// Description OLAP Cube.
    /// Describes cells at the intersection of data of cube of measurements in columns.
    /// </summary>
    [NotifyParentProperty(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    DesignerSerializationVisibility
    (DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TCellDataView CellDataView
    {
      get { return _CellDataView; }
      set { _CellDataView = value; }
    }
    /// <summary>
    /// Description OLAP Cube.
    /// Describes cells containing total values in the data area.
    /// </summary>
    [NotifyParentProperty(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    DesignerSerializationVisibility
    (DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TCellDataTotalView CellDataTotalView
    {
      get { return _CellDataTotalView; }
      set { _CellDataTotalView = value; }
    }
    /// <summary>
    /// If this property is <b>true</b> then a long text in cells will be splitted by lines.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(true)]
    public bool WordWrap
    {
      get { return _WordWrap; }
      set { _WordWrap = value; }
    }
    /// <summary>
    /// Size of export area (in pixels).
    /// </summary>
    [Browsable(false)]
    internal System.Drawing.Size SizePageInPixels
    {
      get
      {
        // The size is recomputed from the current page size and orientation on every read. This
        // means _Size can never be stale here, even though Init never sets it. Until PageSize or
        // PageOrientation is assigned, or this getter runs, _Size stays empty.
        SetSize(_PageSize);
        return _Size;
      }
    }

    private void SetSize(TPredefinedPageSize ApredefinedPageSize)
    {
      _Size = TExportCommon.PageTypeToSize(ApredefinedPageSize, _PageOrientation);
    }
    /// <summary>
    /// The page size (only custom for PDF export is allowed).
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(typeof(TPredefinedPageSize), "A4"),
    Description("Page size")]
    public TPredefinedPageSize PageSize
    {
      get { return _PageSize; }
      set
      {
        _PageSize = value;
        SetSize(value);
      }
    }
    /// <summary>
    /// The page orientation.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(TPageOrientation.poPortrait),
    Description("Page orientation"),
    TypeConverter(typeof(SydeMex.CyriTia.Web.Design.TEnumTypeConverter))]
    public TPageOrientation PageOrientation
    {
      get { return _PageOrientation; }
      set
      {
        _PageOrientation = value;
        // Orientation is one of the two inputs to PageTypeToSize, so the cached size is rebuilt
        // with the current page size. PageSize's setter does the same from the other side.
        SetSize(_PageSize);
      }
    }
    /// <summary>
    /// The page margins, relatively to the export area.
    /// </summary>
    [NotifyParentProperty(true)]
    public Padding PagePadding
    {
      get { return _Padding; }
      set { _Padding = value; }
    }
    /// <summary>
    /// Page brake mode for OLAP table.
    /// If table more than 1 page ApageBrakeMode parameter can show  way parceling pages:
    /// either on columns or on rows.
    /// </summary>
    [NotifyParentProperty(true),
    Browsable(true),
    DefaultValue(TPageBreakMode.pbColumns),
    TypeConverter(typeof(SydeMex.CyriTia.Web.Design.TEnumTypeConverter))]
    public TPageBreakMode PageBreakeMode
    {
      get { return _PageBreakeMode; }
      set { _PageBreakeMode = value; }
    }

    #region Internal

    #region Assign

    /// <summary>
    /// The cell view objects are copied into through their own Assign, so this instance keeps its
    /// own view objects rather than sharing them with AFO. The export grid, however, is shared by
    /// reference.
    /// </summary>
    internal void Assign(TExportOptions AFO)
    {
      Author = (string)AFO.Author.Clone();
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
      PageOrientation = AFO.PageOrientation;
      // Going through the PageSize setter also recomputes the cached size, using this instance's
      // current orientation.
      PageSize = AFO.PageSize;
      Unit = AFO.Unit;
      PagePadding = AFO.PagePadding;
      PrintColCaptions = AFO.PrintColCaptions;
      PrintRowCaptions = AFO.PrintRowCaptions;
      Title = AFO.Title;
      WordWrap = AFO.WordWrap;
    }

    #endregion

    #endregion

    #endregion

  }
  /// <summary>
  /// Describe settings of non-text formats required to print RadarWeb cubes grid.
  /// </summary>
  public class TFormatOptions
  {
  }

  /// <summary>
  /// Describe settings of CSV format required to print RadarWeb OLAP cube.
  /// </summary>
  [PersistChildren(false), ParseChildren(true)]
  public class TFormatOptionsCSV : TFormatOptions
  {
    #region TFormatOptionsCSV members
    private string _BreakSymbol;
    /// <summary>
    /// Create an instance of the TFormatOptionsCSV class..
    /// </summary>
    public TFormatOptionsCSV()
      : base()
    {
      // The separator is stored as given. The setter accepts any string, including empty or null.
      _BreakSymbol = ";";
    }
    /// <summary>
    /// Symbol between values.
    /// </summary>
    [NotifyParentProperty(true), DefaultValue(";")]
    public string BreakSymbol
    {
      get { return _BreakSymbol; }
      set { _BreakSymbol = value; }
    }

    #region Internal

    internal void Assign(TFormatOptionsCSV AFO)
    {
      // The field is written directly, so nothing beyond the value itself is copied.
      _BreakSymbol = AFO.BreakSymbol;
    }

    #endregion

    #endregion
  }

  /// <summary>
  /// Describe settings of HTML format required to print RadarWeb OLAP cube.
  /// </summary>
  [PersistChildren(false), ParseChildren(true)]
  public class TFormatOptionsHTML : TFormatOptions
  {
    #region TFormatOptionsHTML members
    private string _Charset;
    private string _Title;
    private int _Border;
    private int _CellPadding;
    private int _CellSpacing;

    /// <summary>
    /// Create an instance of the TFormatOptionsHTML class..
    /// </summary>
    public TFormatOptionsHTML()
      : base()
    {
      _Charset = "UTF-8";
      // The title default comes from the resource string, not from the literal in the DefaultValue
      // attribute.
      _Title = RadarUtils.GetResStr("exprt_Title_document");
      _Border = 1;
      _CellPadding = 1;
      _CellSpacing = 1;
    }
    /// <summary>
    /// Character set. Have full correspondence to Charset property in HTML Pages.
    /// </summary>
    [NotifyParentProperty(true), DefaultValue("UTF-8")]
    public string Charset
    {
      get { return _Charset; }
      set { _Charset = value; }
    }
    /// <summary>
    /// Title HTML Pages.
    /// </summary>
    [NotifyParentProperty(true), DefaultValue("Title document")]
    public string Title
    {
      get { return _Title; }
      set { _Title = value; }
    }
    /// <summary>
    /// Sets an attribute which value indicates whether or not the document should have a 3D border and also indicates the width 
    /// of such a border if it is to have one.
    /// </summary>
    [NotifyParentProperty(true), DefaultValue(1)]
    public int Border
    {
      get { return _Border; }
      set { _Border = value; }
    }
    /// <summary>
    /// Defines an attribute which value defines the amount of space between a cell border and its contents. If CellPadding 
    /// was set to 0 - cells will be fit snugly. 
    /// </summary>
    [NotifyParentProperty(true), DefaultValue(1)]
    public int CellPadding
    {
      get { return _CellPadding; }
      set { _CellPadding = value; }
    }
    /// <summary>
    /// Sets an attribute which value defines the amount of space between the cells in a table.
    /// </summary>
    [NotifyParentProperty(true), DefaultValue(1)]
    public int CellSpacing
    {
      get { return _CellSpacing; }
      set { _CellSpacing = value; }
    }

    #region Internal

    /// <summary>
    /// Each value goes through its property setter. None of these setters do any more work than
    /// storing the value.
    /// </summary>
    internal void Assign(TFormatOptionsHTML AFO)
    {
      Border = AFO.Border;
      CellPadding = AFO.CellPadding;
      CellSpacing = AFO.CellSpacing;
      Charset = AFO.Charset;
      Title = AFO.Title;
    }

    #endregion

    #endregion
  }

  /// <summary>
  /// Describe settings of Image format required to print RadarWeb OLAP cube.
  /// </summary>
  [PersistChildren(false), ParseChildren(true)]
  public class TFormatOptionsImage : TFormatOptions
  {
    #region TFormatOptionsImage members

    private int _Indent;
    /// <summary>
    /// Create an instance of the TFormatOptionsImage class..
    /// </summary>
    public TFormatOptionsImage()
      : base()
    {
      // PDF export uses the same default indent of 16. The setter applies no range check.
      _Indent = 16;
    }
    /// <summary>
    /// Set indent for non-typical grid hierarchy
    /// </summary>                                                                                    
    [NotifyParentProperty(true),
    Description("Indent for atypical hierarchy "),
    DefaultValue(16)]
    public int Indent
    {
      get { return _Indent; }
      set { _Indent = value; }
    }

    #region Internal

    internal void Assign(TFormatOptionsImage AFO)
    {
      // This copies only the indent, which is the sole setting of this format.
      _Indent = AFO.Indent;
    }

    #endregion

    #endregion
  }

  /// <summary>
  /// Describe settings of header section of the PDF format required to print RadarWeb OLAP cube.
  /// </summary>
  public class THeaderFormat : TTextFormat
  {
    #region Constructors

    /// <summary>
    /// Create an instance of the THeaderFormat class..
    /// </summary>
    public THeaderFormat()
      : base()
    {
      AlignText = System.Drawing.StringAlignment.Center;
      AlignLine = System.Drawing.StringAlignment.Center;
      Text = RadarUtils.GetResStr("exprt_ExportDataSlice");
    }

    #endregion

    /// <summary>
    /// Header string
    /// </summary>
    [NotifyParentProperty(true),
    Browsable(true),
    Description("Header of page"),
    DefaultValue("Export data slice")]
    public string Header
    {
      // Header is another name for the inherited Text, so setting either one changes the same
      // value.
      get { return base.Text; }
      set { base.Text = value; }
    }

    /// <summary>
    /// Header alignment.
    /// <c>Center alignment</c> is used default.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(System.Drawing.StringAlignment.Center)]
    public override System.Drawing.StringAlignment AlignText
    {
      get{return base.AlignText;}
      set{base.AlignText = value;}
    }

    /// <summary>
    /// Alignment of header line (horisontal on page).
    /// <c>Center alignment</c> is used default.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(System.Drawing.StringAlignment.Center)]
    public override System.Drawing.StringAlignment AlignLine
    {
      get{return base.AlignLine;}
      set{base.AlignLine = value;}
    }
  }
  /// <summary>
  /// Describe settings of page number segment of the PDF format required to print RadarWeb OLAP cube.
  /// </summary>
  public class TPageNumberFormat : TTextFormat
  {
    #region Constructors

    /// <summary>
    /// Create an instance of the TPageNumberFormat class..
    /// </summary>
    public TPageNumberFormat()
      : base()
    {
      // Only the text alignment is changed here, so the line alignment keeps the base class
      // default.
      AlignText = System.Drawing.StringAlignment.Far;
      Text = RadarUtils.GetResStr("exprt_PageSegmentFormat");
    }

    #endregion

    /// <summary>
    /// Page number format.
    /// </summary>
    [NotifyParentProperty(true),
    Browsable(true),
    Description("Format string for number of page"),
    DefaultValue("Page {0:D} from {1:D} ")]
    public string NumberFormat
    {
      // NumberFormat is another name for the inherited Text. The default text uses "D" specifiers,
      // which accept only integer arguments.
      get { return base.Text; }
      set { base.Text = value; }
    }

    /// <summary>
    /// Page number format.
    /// <c>Right alignment</c> is used default.
    /// </summary>
    [NotifyParentProperty(true),
    DefaultValue(System.Drawing.StringAlignment.Far)]
    public override System.Drawing.StringAlignment AlignText
    {
      get { return base.AlignText; }
      set { base.AlignText = value; }
    }
  }
  /// <summary>
  /// Describe settings of PDF format required to print RadarWeb OLAP cube.
  /// </summary>
  [PersistChildren(false), ParseChildren(true)]
  public class TFormatOptionsPDF : TFormatOptions
  {
    #region TFormatOptionsPDF members

    private THeaderFormat _Header;
    private TPageNumberFormat _PageNumber;
    private int _Indent;
    /// <summary>
    /// Create an instance of the TFormatOptionsPDF class..
    /// </summary>
    public TFormatOptionsPDF()
      : base()
    {
      _Indent = 16;
      _Header = new THeaderFormat();
      _PageNumber = new TPageNumberFormat();
    }
    /// <summary>
    /// Set indent for non-typical grid hierarchy
    /// </summary>                                                                                    
    [NotifyParentProperty(true),
    Description("Indent for atypical hierarchy "),
    DefaultValue(16)]
    public int Indent
    {
      get { return _Indent; }
      set { _Indent = value; }
    }
    /// <summary>
    /// Page header
    /// </summary>
    [NotifyParentProperty(true),
    Browsable(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    Description("Page header text"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public THeaderFormat Header
    {
      get { return _Header; }
      set { _Header = value; }
    }
    /// <summary>
    /// Page number
    /// </summary>
    [NotifyParentProperty(true),
    Browsable(true),
    PersistenceMode(PersistenceMode.InnerProperty),
    Description("Page bottom text"),
    DesignerSerializationVisibility(DesignerSerializationVisibility.Content),
    TypeConverter(typeof(ExpandableObjectConverter))]
    public TPageNumberFormat PageNumber
    {
      get { return _PageNumber; }
      set { _PageNumber = value; }
    }

    #region Internal

    internal void Assign(TFormatOptionsPDF AFO)
    {
      // Header and PageNumber are copied into the existing objects through their own Assign, so
      // this instance never shares them with AFO.
      Header.Assign(AFO.Header);
      Indent = AFO.Indent;
      PageNumber.Assign(AFO.PageNumber);
    }

    #endregion

    #endregion
  }

  /// <summary>
  /// Describe settings of Excel format required to print RadarWeb OLAP cube.
  /// </summary>
  [PersistChildren(false), ParseChildren(true)]
  public class TFormatOptionsXLS : TFormatOptions
  {
    #region TFormatOptionsXLS members

    private TOLAPExport _Export;
    private string _FormatData;
    private string _WorkSheetName;
    private string _PercentFormat;
    private string _NumberFormat;

    /// <summary>
    /// Formatting string for percent values of data area cells
    /// </summary>
    [NotifyParentProperty(true),
    Description("Formatting string for percent values of data area cells"),
    DefaultValue("")]
    public string PercentFormat
    {
      get
      {
        // An empty or null stored format falls back to one built from the export's culture.
        // Setting an empty string therefore restores the fallback. Without an export, the stored
        // value is returned as it is, which may be null or empty.
        if (String.IsNullOrEmpty(_PercentFormat) && _Export != null)
        {
          NumberFormatInfo nfi = _Export.CultureInfo.NumberFormat;
          // For example, a culture with "." as the percent decimal separator and "%" as the
          // percent symbol gives "#0.00%".
          return String.Format("#0{0}00{1}", 
            nfi.PercentDecimalSeparator, nfi.PercentSymbol);
        }
        return _PercentFormat;
      }
      set { _PercentFormat = value; }
    }

    /// <summary>
    /// Formatting string for digits values of data area cells
    /// </summary>
    [NotifyParentProperty(true),
    Description("Formatting string for digits values of data area cells"),
    DefaultValue("")]
    public string NumberFormat
    {
      get
      {
        // As with PercentFormat, an empty or null stored value falls back to the culture-based
        // format only when an export is attached. Otherwise the stored value is returned
        // unchanged.
        if (String.IsNullOrEmpty(_NumberFormat) && _Export != null)
        {
          System.Globalization.NumberFormatInfo nfi = _Export.CultureInfo.NumberFormat;
          // For example, a "," number decimal separator gives "#0,00" and a "." separator gives
          // "#0.00".
          return String.Format("#0{0}00", nfi.NumberDecimalSeparator);
        }
        return _NumberFormat;
      }
      set { _NumberFormat = value; }
    }

    /// <summary>
    /// Create an instance of the TFormatOptionsXLS class..
    /// </summary>
    public TFormatOptionsXLS()
      : base()
    {
      _FormatData = "0.00";
      // This empty value is the default stated in the DefaultValue attribute of
      // WorkSheetNameFormat.
      _WorkSheetName = String.Empty;
    }

    /// <summary>
    /// Chaining to the default constructor sets FormatData and the worksheet name before the export
    /// is attached. Only instances made through this constructor can use the culture-based
    /// fallbacks in PercentFormat and NumberFormat.
    /// </summary>
    internal TFormatOptionsXLS(TOLAPExport AExport) : this()
    {
      _Export = AExport;
    }
    /// <summary>
    /// Formatting string for data area cells
    /// </summary>
    [NotifyParentProperty(true),
    Description("Formatting string for data area cells"),
    DefaultValue("0.00")]
    public string FormatData
    {
      get { return _FormatData; }
      set { _FormatData = value; }
    }

    /// <summary>
    /// It is used as a name of worksheet, in which the selected data is exported. 
    /// </summary>
    [NotifyParentProperty(true),    
    DefaultValue(""),
    Description("Excel WorkSheet name format (using if not empty, overwise using \"exprt_Worksheet\" parameter from resources)")]
    public string WorkSheetNameFormat
    {
      get { return _WorkSheetName; }
      set { _WorkSheetName = value; }
    }

    #endregion
  }
}
